using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	///   Default implementation of the <see cref="EmbeddableEditorBase"/> owner interface which can be used by an <see cref="EditorWithText"/> to override all owner methods.
	/// </summary>
	/// <remarks>	
	/// <p class="body">The <see cref="EmbeddableEditorOwnerBase"/> is a base class which is implemented for use by controls that expose embeddable editor components like the <see cref="EditorWithText"/>.</p>
	/// <p class="body">Using the <b>DefaultEditorOwner</b> and the <see cref="DefaultEditorOwnerSettings"/> an <b>EditorWithText's</b> owner settings can be changed giving the same 
	/// functionality as if the editor were installed on a control like the <see cref="UltraGridColumn"/>. You can use this object to temporarily override the editor settings.</p>
	/// <p class="body">A common example would be putting the editor on a <b>record</b> and using a default editor to dynamically set the <b>Value</b> list of the editors. 
	/// It is also possible to modify many other settings of the editor more easily than making changes directly on the <b>EditorWithText</b>.</p>
	/// <seealso cref="EmbeddableEditorBase"/>
	/// <seealso cref="DefaultEditorOwnerSettings"/>
	/// <seealso cref="EditorWithText"/>
	/// <seealso cref="UltraWinEditors.UltraWinEditorsNamespaceDoc"/>
	/// </remarks>
	public class DefaultEditorOwner : EmbeddableEditorOwnerBase
	{
		/// <summary>
		/// Null until supplied through the constructor or the Settings property; every getter below
		/// checks it and falls back to an empty or default answer, so a null settings object is a
		/// supported state.
		/// </summary>
		private DefaultEditorOwnerSettings settings;

		/// <summary>
		/// Creates a new DefaultEditorOwner object with the given settings
		/// </summary>
		/// <param name="settings">Settings for how the control behaves and displays</param>
		/// <returns>A new DefaultEditorOwner object</returns>
		public DefaultEditorOwner( DefaultEditorOwnerSettings settings )
		{
			// The instance is kept as given, not copied, so later changes to the settings object
			// are seen by every following query from the editor.
			this.settings = settings;
		}

		/// <summary>
		/// Creates a new DefaultEditorOwner object with default settings
		/// </summary>
		/// <returns>A new DefaultEditorOwner object</returns>
		public DefaultEditorOwner( ) 
		{
		}

		/// <summary>
		/// Gets/Sets the settings used by the default editor owner.
		/// </summary>
		public DefaultEditorOwnerSettings Settings 
		{
			get
			{
				return this.settings;
			}
			set
			{
				this.settings = value;
			}
		}

		/// <summary>
		/// Determines if the "owner" is allowing the control to operate in Design Mode only 
		/// </summary>
		/// <remarks>
		/// <para class="body"><see cref="EmbeddableEditorBase"/> use this property as an indication of whether to allow dynamic state
		/// changes in the "owner" of the controls. For example: whether to allow the value of an UltraGridCell to be 
		/// changed in an UltraGrid or to allow Drag and Drop operations from a control.</para>
		/// <para class="body">To allow the control to function in every State the "owner" should return False for this property.</para>
		/// <para class="body">To allow the control to work in Design Mode only,, the "owner" should return True.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool DesignMode
		{
			get 
			{
				return false;
			}
		}

		/// <summary>
		/// Returns the current value of the owner for use in the editor control. 
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <returns>The value from the owner to use in the editor</returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object GetValue(object ownerContext) 
		{
			return null;
		}

		/// <summary>
		/// Returns the editor for the specified owner context. The default owner always returns null.
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <returns>Always null.</returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		public override EmbeddableEditorBase GetEditor(object ownerContext) 
		{
			return null;
		}

		/// <summary>
		/// Returns supported data type.
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <returns>Returns a <b>Type</b> object that specifies the data type applicable to the editor control. </returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		/// <seealso cref="System.Type"/>
		public override System.Type GetDataType(object ownerContext) 
		{
			// A null DataType means "not set" and lets the base owner decide, so settings only
			// override the type when one is given.
			if( this.settings != null && settings.DataType != null)
				return this.settings.DataType;
			
			return base.GetDataType(ownerContext);
		}

		/// <summary>
		/// Returns the embeddable UI element associated with the owner. The default owner always returns null.
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <returns>Always null.</returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		public override EmbeddableUIElementBase GetEditorElement( object ownerContext ) 
		{
			return null;
		}

		/// <summary>
		/// Returns the owners <b>ValueList</b>.
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <returns>An <see cref="IValueList"/> object which is used to provide a description and return display value</returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override IValueList GetValueList(object ownerContext) 
		{
			if( this.settings != null)
				return this.settings.ValueList;	

			return null;
		}

		/// <summary>
		/// Loads the passed properties with format information.
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <param name="format">The currently set format string.</param>
		/// <param name="provider">May be null. Contains optional <see cref="IFormatProvider"/> for currently customized formatting methods.</param>
		/// <seealso cref="System.Type"/>
		/// <seealso cref="EmbeddableEditorBase"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void GetFormatInfo(object ownerContext, out System.String format, out System.IFormatProvider provider )
		{
			if( this.settings != null)
			{
				// Both values come straight from settings even when null; a null format or
				// provider here means the editor uses its own default formatting.
				format = this.settings.Format;
				provider = this.settings.FormatProvider;
			}
			else
			{
				format = null;
				provider = null;
			}
		}

		/// <summary>
		/// Returns information used to set the <see cref="EmbeddableTextBoxWithButtons.MaskInput" />, 
		/// <see cref="EmbeddableTextBoxWithButtons.MaskDataMode" />, <see cref="EmbeddableTextBoxWithButtons.MaskDisplayMode" />
		/// and <see cref="EmbeddableTextBoxWithButtons.MaskClipMode" /> properties for an a <see cref="EmbeddableTextBoxWithButtons"/>.
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <param name="mask">The mask to use. This is the settings for <see cref="EmbeddableTextBoxWithButtons.MaskInput" />.</param>
		/// <param name="dataMode">The individual data mode for the mask position. Specifies how the literal is treated when the value is retrieved from the control using the Value property. This is the settings for <see cref="EmbeddableTextBoxWithButtons.MaskDataMode" />.</param>
		/// <param name="displayMode">The individual display mode for the mask position. Specifies how the literal is treated when the control's text is changed. This is the settings for <see cref="EmbeddableTextBoxWithButtons.MaskDisplayMode" />.</param>
		/// <param name="clipMode">The individual clip mode for the mask position. Specifies how the literal is treated when the text is set, but not cleared, using the Clear method. This is the settings for <see cref="EmbeddableTextBoxWithButtons.MaskClipMode" />.</param>
		/// <returns>Returns a <b>Boolean</b> indicating whether mask information has been supplied.</returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool GetMaskInfo( object ownerContext, out System.String mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode)
		{
			// A null mask means no mask information, and the modes are then ignored even if they
			// were set. An empty string counts as a supplied mask, because only null is tested.
			if(this.settings != null && settings.MaskInput != null )
			{
				mask = this.settings.MaskInput;
				dataMode = this.settings.MaskDataMode;
				displayMode = this.settings.MaskDisplayMode;
				clipMode = this.settings.MaskClipMode;
				return true;
			}
			else
			{
				// Out parameters must be assigned on every path; Raw is a placeholder that callers
				// should disregard when the method returns false.
				mask = null;

				dataMode = UltraWinMaskedEdit.MaskMode.Raw;
				displayMode = UltraWinMaskedEdit.MaskMode.Raw;
				clipMode = UltraWinMaskedEdit.MaskMode.Raw;
				return false;
			}
		}

		/// <summary>
		/// Used to set the <see cref="EmbeddableTextBoxWithButtons.MaxLength" /> Property.
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <param name="maxLength">The maximum number of characters that can be entered in the text box. This is the settings for <see cref="EmbeddableTextBoxWithButtons.MaxLength" />.</param>
		/// <returns>Returns a <b>Boolean</b> indicating whether max length information has been supplied.</returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool GetMaxLength( object ownerContext, out System.Int32 maxLength)
		{
			// Zero and negative values both mean "no limit supplied", so MaxLength only takes
			// effect when it is at least 1.
			if(this.settings != null && settings.MaxLength > 0 )
			{
				maxLength = this.settings.MaxLength;
				return true;
			}
			else
			{
				// The zero is a placeholder and is only meaningful together with the false return.
				maxLength = 0;
				return false;
			}			
		}

		/// <summary>
		/// Returns the maximum value used to validate the value of an <see cref="EditorWithText"/>.
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <returns>Returns an <see cref="System.Object"/> to use to validate the value.</returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object GetMaxValue( object ownerContext) 
		{
			// A null result means no upper bound from this owner.
			if(this.settings != null)				
				return this.settings.MaxValue;
			else
				return null;

		}

		/// <summary>
		/// Returns the minimum value used to validate the value of an <see cref="EditorWithText"/>.
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <returns>Returns an <see cref="System.Object"/> to use to validate the value.</returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override object GetMinValue( object ownerContext) 
		{
			// A null result means no lower bound from this owner.
			if(this.settings != null)				
				return this.settings.MinValue;
			else
				return null;
		}

		/// <summary>
		/// Used to return an <see cref="UIElementButtonStyle"/> used by the buttons in the UI element of an <see cref="EditorWithText"/>.
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <param name="buttonStyle">Receives the button style from the settings, or Default if none is set.</param>
		/// <returns>Returns a <b>Boolean</b> indicating whether a button style has been supplied.</returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		/// <remarks>
		/// <para class="body">For Appearance information see <see cref="UIElementButtonStyle"/>.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool GetButtonStyle( object ownerContext, out UIElementButtonStyle buttonStyle) 
		{
			// Default is treated as "not set", so a settings object whose ButtonStyle is Default
			// reports nothing and the editor keeps its own style.
			if( this.settings != null && this.settings.ButtonStyle != UIElementButtonStyle.Default)
			{
				buttonStyle = this.settings.ButtonStyle;
				return true;
			}
			else
			{
				buttonStyle = UIElementButtonStyle.Default;
				return false;
			}
		}

		/// <summary>
		/// Used to set the ImageTransparentColor Property.
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <returns>Returns a <see cref="Color"/> to use when a transparency color has been specified.</returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Drawing.Color GetImageTransparentColor(object ownerContext) 
		{
			// Color.Empty is the unset sentinel from the settings field; Transparent is returned
			// in that case so callers always get a usable color rather than Empty.
			if( this.settings != null 
				&& this.settings.ImageTransparentColor != Color.Empty )
				return this.settings.ImageTransparentColor;
			else
				return Color.Transparent;
		}

		/// <summary>
		/// Returns a <b>ScrollBars</b> enumeration value that specifies which scroll bars should appear on 
		/// a multi-line editor.
		/// </summary>
		/// <param name="ownerContext">The object context to use. This parameter should always be byte passed from the owner.</param>
		/// <returns>Returns a <b>ScrollBars</b> enumeration value.</returns>
		/// <seealso cref="EmbeddableEditorBase"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override System.Windows.Forms.ScrollBars GetTextBoxScrollBars(object ownerContext)
		{	
			// ScrollBars.None is also the field's default, so an untouched settings object and a
			// missing one give the same result.
			if(this.settings != null)				
				return this.settings.TextBoxScrollbars;
			else
				return ScrollBars.None;
		}
		
		/// <summary>
		/// Returns a combined <see cref="ValueConstraint" /> that represents the constraints defined on the <see cref="Infragistics.Win.EmbeddableEditorBase"/>
		/// and the <see cref="ValueConstraint" /> stored in the <see cref="DefaultEditorOwnerSettings"/> class.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This method overrides the <see cref="EmbeddableEditorOwner.GetConstraints" /> and creates a new <see cref="ValueConstraint" /> 
		/// object which is then returned from the method. This new <b>ValueConstraint</b> object contains the combined restrictions
		/// defined by the <see cref="ValueConstraint" /> of the base <b>DefaultEditorOwner</b> object as well as the <b>ValueConstraint</b>
		/// defined by the <see cref="ValueConstraint" /> property of the <see cref="DefaultEditorOwnerSettings"/> class. When determining
		/// restrictions on the values, both the editor's <see cref="ValueConstraint" /> and the <b>ValueConstraint</b> defined on the 
		/// <b>DefaultEditorOwnerSettings</b> are taken into account.
		/// </para>
		/// </remarks>
		/// <seealso cref="ValueConstraint" />
		/// <seealso cref="Infragistics.Win.EmbeddableEditorOwner.GetConstraints" />
		public override ValueConstraint GetConstraints(object ownerContext)
		{
			// A new instance is built on every call, so callers can keep or change the result
			// without touching either the settings constraint or the base constraint.
			ValueConstraint constraintAll	= new	ValueConstraint();

			// HasValueConstraint is tested instead of reading ValueConstraint, whose getter would
			// create and store an empty constraint as a side effect.
			if (this.settings != null && this.settings.HasValueConstraint)
				constraintAll.Merge(this.settings.ValueConstraint);

			// The settings constraint is merged first and the base constraint second; any
			// difference in how Merge treats repeated restrictions follows this order.
			ValueConstraint constraint	= base.GetConstraints( ownerContext );
			
			// merge user and base control constraints
			if (null != constraint)
				constraintAll.Merge(constraint);

			// Never null; with no settings constraint and a null base constraint this is an empty
			// ValueConstraint.
			return constraintAll;
		}
	
	
	}



}
