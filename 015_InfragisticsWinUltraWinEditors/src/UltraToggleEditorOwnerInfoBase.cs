using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraToggleEditorOwnerInfoBase Class

	/// <summary>
	/// Implementation of the <see cref="EmbeddableEditorOwnerBase"/> class for any 
	/// control that derives from <see cref="UltraToggleEditorBase"/>
	/// </summary>
	public class UltraToggleEditorOwnerInfoBase : EmbeddableEditorOwnerBase
	{
		#region Member Variables

		private Infragistics.Win.UltraWinEditors.UltraToggleEditorBase ultraToggleEditorBase = null;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraToggleEditorOwnerInfoBase"/> instance.
		/// </summary>
		/// <param name="toggleEditor">The derivative of <see cref="UltraToggleEditorBase"/> for which to create an editor owner</param>
		public UltraToggleEditorOwnerInfoBase( UltraToggleEditorBase toggleEditor )
		{
			this.ultraToggleEditorBase = toggleEditor;
		}

		#endregion Constructor

		#region Overrides

		#region DesignMode

		/// <summary>
		/// Returns true if the owner is in design mode
		/// </summary>
		public override bool DesignMode
		{
			get
			{
				return this.ToggleEditorBaseControl.IsDesignMode;
			}
		}

		#endregion DesignMode

		#region GetControl

		/// <summary>
		/// Returns the underlying UltraToggleEditorBase as the Control in question 
		/// </summary>
		/// <param name="ownerContext">Context of the request from the embeddable editor element</param>
		/// <returns></returns>
		public override System.Windows.Forms.Control GetControl(object ownerContext)
		{
			return this.ToggleEditorBaseControl;
		}

		#endregion GetControl

		#region GetDataType
		/// <summary>
		/// Returns the data type that should be supported
		/// </summary>
		/// <param name="ownerContext">Context of the request from the embeddable editor element</param>
		/// <returns></returns>
		public override Type GetDataType(object ownerContext)
		{
			// The editor always treats the value as bool, whatever the check state.
			return typeof( bool );
		}

		#endregion GetDataType

		#region GetSFormatInfo

		/// <summary>
		/// Used to retrieve the format information to use in a specified context.
		/// </summary>
		/// <param name="ownerContext">Context of the request from the embeddable editor element</param>
		/// <param name="format">[out]Returns the format string to be used by EmbeddableEditorBase-derived classes.  </param>
		/// <param name="provider">[out]Implementation of an IFormatProvider to retrieve a format.</param>
		public override void GetFormatInfo(
			object ownerContext,
			out string format,
			out System.IFormatProvider provider)
		{
			format = null;
			provider = null;
		}

		#endregion //GetFormatInfo

		#region  GetValue
		/// <summary>
		/// Called by embeddable editors when the underlying value is needed 
		/// </summary>
		/// <param name="ownerContext">Context of the request from the embeddable editor element</param>
		/// <returns></returns>
		public override object GetValue(object ownerContext)
		{
			// While the editor is editing, its live value is the source of truth. During the step
			// into edit mode the control's CheckState is used instead, because the editor's value
			// is not yet initialized.
			if ( this.ToggleEditorBaseControl.ToggleEditor.IsInEditMode && !this.ToggleEditorBaseControl.IsEnteringEditMode	)
				return this.ToggleEditorBaseControl.ToggleEditor.Value;
				
			// CheckState, not Checked, is returned, so the indeterminate state reaches the editor.
			return this.ToggleEditorBaseControl.CheckState;
		}
		#endregion GetValue 
	
		#region IsEnabled
		/// <summary>
		/// Called when embeddable editors need to know if the owner's editing capabilities are enabled 
		/// </summary>
		/// <param name="ownerContext">Context of the request from the embeddable editor element</param>
		/// <returns></returns>
		public override bool IsEnabled(object ownerContext)
		{
			return this.ToggleEditorBaseControl.Enabled;
		}
		#endregion IsEnabled

		#region ShouldDrawFocus
		/// <summary>
		/// Called when embeddable editors need to know if they should display focus indicators when they have focus 
		/// </summary>
		/// <param name="ownerContext">Context of the request from the embeddable editor element</param>
		/// <returns></returns>
		public override bool ShouldDrawFocus(object ownerContext)
		{
			return true;
		}

		#endregion ShouldDrawFocus

		#region IsNullable
		/// <summary>
		/// Called only by editorles embeddable editors. Tells the editorless embeddable editor owner if the value supports a null value.
		/// </summary>
		/// <param name="ownerContext">Context of the request from the embeddable editor element</param>
		/// <returns></returns>
		public override bool IsNullable(object ownerContext)
		{
			// Nullable is always reported, which pairs with the indeterminate CheckState returned
			// by GetValue.
			return true;
		}
		#endregion IsNullable

		#region ShowHotkeyPrefix
		/// <summary>
		/// Called when drawing it's text to determine if hotkey prefixes (‘&amp;’) are interpreted
		/// </summary>
		/// <param name="ownerContext">Context of the request from the embeddable editor element</param>
		/// <returns></returns>
		public override bool ShowHotkeyPrefix(object ownerContext)
		{
			// Hotkey prefixes are interpreted only when the control's UseMnemonics is set;
			// otherwise an ampersand is drawn as text.
			return (bool)this.ToggleEditorBaseControl.UseMnemonics;
		}
		#endregion ShowHotkeyPrefix

		#region GetGlyphInfo
		/// <summary>
		/// The GetGlyphInfo method allows derived classes to specify the Caption and ExpansionIndicator glyphs to be used in its elements.  
		/// </summary>
		/// <remarks>
		/// <para class="body">The GetGlyphInfo method allows derived classes to specify the Caption and ExpansionIndicator glyphs to be used in its elements.  This method will be calld by outlook bar group header elements and outlook bar VeryTitleAreaUIElement elements.  Using this method will result in the designated image being cached internaly by the UI element through a cal to GetGlyphInfoResolved instead of calling GetImage each time the containging object is reparsed.</para>
		/// </remarks>
		/// <param name="glyphType">The type of glyph being requested. <b>Caption</b> will result in a call that the GlyphInfo being returned up be used to draw a caption image.  <b>ExpansionIndicator</b> will res take in a call that indicates the GlyphInfo being returned will be used to draw an ExpansionIndicator</param>
		/// <param name="ownerContext">This parameter/argument is used to pass context information that the owner may need to generate a specific value. For example, instead of having a specific ListItem or Column property OutputContext can refer to the text generated for a specific ListItem or Column. It is also a very powerful way to isolate specific areas of the screen and have more specific logic for determining the embeddble editor type and settings.</param>
		/// <param name="glyphInfo">[out] Used to return the resolved GlyphInfo to be used by the UIElement generating this GlyphRequest</param>
		/// <returns>Returns true when the glyphInfo found is not null</returns>
		public override bool GetGlyphInfo( Infragistics.Win.GlyphType glyphType, object ownerContext, out Infragistics.Win.GlyphInfoBase glyphInfo )
		{
			// Only check box and radio button glyphs use the control's resolved glyph. A null glyph, or
			// any other glyph type, falls back to the base implementation.
			if ( glyphType == GlyphType.CheckBox ||
				 glyphType == GlyphType.RadioButton )
			{
				glyphInfo = this.ToggleEditorBaseControl.GlyphInfoResolved;
				if ( glyphInfo != null ) 
					return true;
			}

			return base.GetGlyphInfo( glyphType, ownerContext, out glyphInfo );
		}
		#endregion //GetGlyphInfo

		/// <summary>
		/// Called by embeddable editors when the owner support keyboard cues.
		/// </summary>
		/// <param name="ownerContext">Context of the request from the embeddable editor element</param>
		/// <returns></returns>
		public override bool ShowKeyboardCues(object ownerContext)
		{
			// A null control falls back to the base behavior instead of throwing.
			if ( this.ToggleEditorBaseControl != null )
				return this.ToggleEditorBaseControl.ShouldShowKeyboardCues;
			else
				return base.ShowKeyboardCues(ownerContext);
		}       

		#endregion Overrides

		#region Implementation
		internal UltraToggleEditorBase ToggleEditorBaseControl
		{
			get
			{
				return this.ultraToggleEditorBase;
			}
		}

		#region GetEditor

		/// <summary>
		/// Returns the editor we are going to be using
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.ToggleEditorBaseControl.Editor;
		}

		#endregion // GetEditor

		#region GetImageTransparentColor

		/// <summary>
		/// Returns the Transparent Color for the image
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override System.Drawing.Color GetImageTransparentColor(object ownerContext)
		{
			return this.ToggleEditorBaseControl.ImageTransparentColorResolved;
		}

		#endregion // GetImageTransparentColor

		#region GetEditorElement

		/// <summary>
		/// Returns the Editor Element
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			// Returns null before the control has built its element tree.
			UIElement parentElem = this.ToggleEditorBaseControl.UIElement;
			if ( parentElem == null )
				return null;
			
			// Returns the first embeddable descendant, which is the single editor element that
			// PositionChildElements adds.
			return parentElem.GetDescendant( typeof( Infragistics.Win.EmbeddableUIElementBase ) ) as Infragistics.Win.EmbeddableUIElementBase;
		}

		#endregion // GetEditorElement

		#region GetButtonStyle

		/// <summary>
		/// Returns the ButtonStyle
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="buttonStyle"></param>
		/// <returns></returns>
		public override bool GetButtonStyle(object ownerContext, out Infragistics.Win.UIElementButtonStyle buttonStyle)
		{
			// Always reports a style, so the control's resolved style is never overridden by
			// defaults.
			buttonStyle = this.ultraToggleEditorBase.ButtonStyleResolved;
			return true;
		}

		#endregion // GetButtonStyle
        
		#region AccessibilityNotifyClients

		/// <summary>
		/// This method notifies accessibility clients of an accessibility event from the point 
		/// of view of the owner of the editor. This method should be called instead of 
		/// AccessibilityObject.NotifyClients. Internally, the owner should just call owner's 
		/// NotifyEditorAccessibleEventOccurred method which in turn calls this method.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="eventId"></param>
		public override void AccessibilityNotifyClients( object ownerContext, AccessibleEvents eventId )
		{
			this.ultraToggleEditorBase.OnEditorAccessibleEventOccurred( eventId );
		}

		#endregion // AccessibilityNotifyClients
        
		#endregion Implementation
	}
	#endregion UltraToggleEditorOwnerInfoBase Class

}
