using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using Infragistics.Win.Touch;
using System.Windows.Automation;
using System.Security;

namespace Infragistics.Win
{
	#region ToggleEditorBase

	/// <summary>
	/// Base class for embeddable checkbox and radio button editors.
	/// </summary>
	public abstract class ToggleEditorBase : EmbeddableEditorBase
	{
		#region Private Variables

		// Made these private and made the derived classes use HasHotTrackingAppearance and
		// HasCheckedAppearance properties to check if the appearance was initialized rather than
		// comparing it with null.
		//
		private AppearanceHolder checkedAppearanceHolder;
		private AppearanceHolder indeterminateAppearanceHolder;
		private AppearanceHolder hotTrackingAppearanceHolder;
		
		private EditCheckStyle		style;
		private CheckState			checkState;

		// Keep track of whether the checkState is allowed to fire ValueChanged.
		//
		private bool				checkStateShouldFireValueChanged = true;

		private string				text = "";
        
		// 4/14/06 - tri-state checkbox
		// Made threestate internal so it can be accessed by UltraCheckEditorUIAProvider.
		//
		internal bool				threeState;
		
		// 11/12/04 
		// Added CheckAlign which is the alignment of the
		// check bot or radio button relative to the label
		//
		private ContentAlignment	checkAlign = ContentAlignment.MiddleLeft;
		
		// 4/8/05 - NAS 5.2 Extend Editor Partial Rendering
		// Added ButtonStateDirty flag that gets set to true when we set the CheckState and
		// when its true, we get the CheckState from the editor instead of from its owner
		// when rendering (in other words when calling ActualCheckState). Then when we
		// apply the Value, the CheckState gets propagated back to the owner and consequently
		// UnDirty this flag.
		//
		internal bool			buttonStateDirty = false;

		// Made GlyphType a public property so the UIElement that's displaying the
		// toggle editor can find out the glpyh type and draw accordingly. A use case
		// scenario for this is the image containers. An toggle editor (radio button or
		// check box) can be dropped into an image container and image container's non-client
		// area element needs to draw like radio buttons and check boxes instead of as stand
		// alone image or button.
		// Made glyph type read-only because there's no point in letting the editor change the
		// glyph type when its dropped into an owner.
		//
		private GlyphType glyphType;

		#endregion // Private Variables

		#region Internal Abstract Properties
		/// <summary>
		/// This decides whether SetNextState and the accessible and automation toggles cycle
		/// through Indeterminate.
		/// </summary>
		internal abstract bool IsThreeState { get; }

		// 12/7/05 v5.3 Combo Buttons
		// We need to make this internal now, since we now share a lot of behavior in
		// EmbeddableUIElementBase for all object's based on this editor.
		//
		internal abstract string SharedObjectName { get; }

		#endregion // Internal Abstract Properties
	
		#region Events

		/// <summary>
		/// Occurs before the <see cref="CheckState"/> changes. Setting the <see cref="System.ComponentModel.CancelEventArgs.Cancel"/> property to true will cancel the CheckState change.
		/// </summary>
		/// <seealso cref="CheckState"/>
		/// <seealso cref="EmbeddableEditorBase.BeforeEditorButtonDropDown"/>
		public event BeforeCheckStateChangedHandler BeforeCheckStateChanged; 

		/// <summary>
		/// Occurs after the <see cref="CheckState"/> property has changed
		/// </summary>
		/// <seealso cref="CheckState"/>
		/// <seealso cref="EmbeddableEditorBase.AfterEditorButtonCloseUp"/>
		public event AfterCheckStateChangedHandler AfterCheckStateChanged;		
 
		/// <summary>
		/// Occurs after the <see cref="CheckState"/> changes but before <see cref="AfterCheckStateChanged"/>. Allows validation of the CheckState.
		/// </summary>
		/// <seealso cref="CheckState"/>
		/// <seealso cref="AfterCheckStateChanged"/>
		public event ValidateCheckStateHandler ValidateCheckState;

		/// <summary>
		/// Occurs before the <see cref="CheckState"/> changes. Setting the <see cref="System.ComponentModel.CancelEventArgs.Cancel"/> property to true will cancel the CheckState change.
		/// </summary>
		/// <param name="sender">Refers to the <see cref="ToggleEditorBase"/> instance that is firing this event.</param>
		/// <param name="e">Event arguments</param>
		/// <seealso cref="CheckState"/>
		/// <seealso cref="AfterCheckStateChanged"/>
		/// <seealso cref="EmbeddableEditorBase.BeforeEditorButtonDropDown"/>
		public delegate void BeforeCheckStateChangedHandler( object sender, System.ComponentModel.CancelEventArgs e );

		/// <summary>
		/// Occurs after the <see cref="CheckState"/> property has changed
		/// </summary>
		/// <param name="sender">Refers to the <see cref="ToggleEditorBase"/> instance that is firing this event.</param>
		/// <param name="e">Event arguments</param>
		/// <seealso cref="CheckState"/>
		/// <seealso cref="BeforeCheckStateChanged"/>
		public delegate void AfterCheckStateChangedHandler( object sender, System.EventArgs e );

		/// <summary>
		/// Occurs after the <see cref="CheckState"/> changes but before <see cref="AfterCheckStateChanged"/>. Allows validation of the CheckState.
		/// </summary>
		/// <param name="sender">Refers to the <see cref="ToggleEditorBase"/> instance that is firing this event.</param>
		/// <param name="e">Event arguments</param>
		/// <seealso cref="CheckState"/>
		/// <seealso cref="BeforeCheckStateChanged"/>
		/// <seealso cref="AfterCheckStateChanged"/>
		public delegate void ValidateCheckStateHandler( object sender, ValidateCheckStateEventArgs e );

		#endregion Events
 
		#region Constructor

		/// <summary>
		/// Initializes an instance of ToggleEditorBase with the specified default values.
		/// </summary>
		/// <param name="glyphType">Drawing mode of the Toggle - Regular Radio Button or a Checkbox</param>
		/// <remarks>		  
		/// <p class="body">
		/// For information on the syntax for constructors, see the .NET Framework SDK documentation for the EmbeddableEditorBase class.
		/// </p></remarks>
		/// <seealso cref="GlyphType"/>
		public ToggleEditorBase (GlyphType glyphType) : this (glyphType, null)
		{
		}

		/// <summary>
		/// Initializes an instance of ToggleEditorBase with the specified default values.
		/// </summary>
		/// <param name="glyphType">Drawing mode of the Toggle - Regular Radio Button or a Checkbox</param>
		/// <param name="defaultOwner">Optional owner. If this parameter is specified, it can 
		/// be used by the editor when generating appearance information.
		/// </param>
		/// <remarks>		  
		/// <p class="body">
		/// For information on the syntax for constructors, see the .NET Framework SDK documentation for the EmbeddableEditorBase class.
		/// </p></remarks>
		/// <seealso cref="GlyphType"/>
		public ToggleEditorBase (GlyphType glyphType, EmbeddableEditorOwnerBase defaultOwner) : base( defaultOwner )
		{
			// The shared object name comes from an abstract property that the derived class
			// supplies, and it is read during base construction.
			this.EditorSharedObjectName = this.SharedObjectName;

			// Made GlyphType a public property so the UIElement that's displaying the
			// toggle editor can find out the glpyh type and draw accordingly. A use case
			// scenario for this is the image containers. An toggle editor (radio button or
			// check box) can be dropped into an image container and image container's non-client
			// area element needs to draw like radio buttons and check boxes instead of as stand
			// alone image or button.
			// Made glyph type read-only because there's no point in letting the editor change the
			// glyph type when its dropped into an owner.
			//
			this.glyphType = glyphType;
		}

		#endregion // Constructor

		/// <summary>
		/// Called when a property of a sub object has changed. The sub object could be a AppearanceBase.
		/// </summary>
		/// <param name="propChange"></param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// If our appearance object was modified, fire a notification
			//
			if ( this.HasCheckedAppearance && propChange.Source == this.checkedAppearanceHolder.RootAppearance )
				this.NotifyPropChange( CheckEditorPropertyIds.CheckedAppearance, propChange );
			else if ( this.HasHotTrackingAppearance && propChange.Source == this.hotTrackingAppearanceHolder.RootAppearance )
				this.NotifyPropChange( CheckEditorPropertyIds.HotTrackingAppearance, propChange );
			else if ( this.HasIndeterminateAppearance && propChange.Source == this.indeterminateAppearanceHolder.RootAppearance )
				this.NotifyPropChange( CheckEditorPropertyIds.IndeterminateAppearance, propChange );

			// The base handler runs for every change, including those already mapped above.
			base.OnSubObjectPropChanged(propChange);
		}

		#region OnAfterEnterEditMode

		/// <summary>
		/// Called after the editor has actually entered edit mode.
		/// </summary>
		protected override void OnAfterEnterEditMode()
		{
			// Initialize the check state from the editor since some of the keyboard handling
			// may use it.
			//
			this.checkState = ((EmbeddableToggleUIElementBase)this.ElementBeingEdited).GetOwnerCheckState( true );

			base.OnAfterEnterEditMode();
		}

		#endregion // OnAfterEnterEditMode

		#region CanEditType

		/// <summary>
		/// Returns true if the editor is capable of displaying the value of the specified type.
		/// </summary>
		/// <param name="type">Type of the value to be edited.</param>
		/// <returns>True if the editor can edit a value of the specified type.</returns>
		public override bool CanEditType( Type type )
		{

			// With a DataFilter present, any type is accepted, on the assumption that the filter
			// handles the conversion.
			if ( this.DataFilter != null )
				return true;

			// In addition to bool, we'll also allow the types that can all be converted to bool
			if ( typeof( bool ) == type )
				return true;

			// We'll even allow string, so that the "True" and "Yes" might potentially be translatable
			// in an overriden derived class.
			if ( typeof( String ) == type )
				return true;
			
			// CheckState values are stored directly, which is the only bound type that can keep
			// the indeterminate state without DBNull.
			if ( typeof( CheckState ) == type )
				return true;
			
			// A null type skips the converter lookup and is rejected.
			if ( null != type )
			{
				TypeConverter converter = TypeDescriptor.GetConverter( type );

				if ( null != converter )
				{
					// 08-30-01
					// Added CanConvertTo check here to avoid an unlikely error when InitializeEditorWithValue
					// tried to convert to this type. This can occur when the editor class is assigned for a
					// particular type, but there is no converter to that type, eg. int->DateTime.
					// (BRs 1416,1418)
					if ( converter.CanConvertTo( typeof( bool ) ) )
						return true;
				}
			}

			return false;
		}

		#endregion //CanEditType

		#region OnOwnerKeyUp

		// 9/18/02
		// Override OnOwnerKeyUp to handle the SpaceBar after/when the
		// control lost and regained focus, while still in edit mode. This
		// is required so that keyboard handling works with cell activation
		// NowAllowed.
		//
		/// <summary>
		/// Notification from the editor owner that key has been released.
		/// </summary>
		/// <param name="e">Key event args</param>
		protected override void OnOwnerKeyUp( KeyEventArgs e )
		{
			base.OnOwnerKeyUp( e );

			// Any key release reaches this point, but only the Space key triggers SetNextState.
			// IsInputKey only asks for Space to be delivered in edit mode.
			if ( e.KeyCode == Keys.Space )
				this.SetNextState( );
		}

		#endregion //OnOwnerKeyUp

		#region CanFocus

		/// <summary>
		/// Indicates if the editor can be focused.
		/// </summary>
		public override bool CanFocus
		{
			get
			{
				// Always return false since the embeddable toggle elements can't be focused.
				// We want the base cell element to have the focusrect drawn around it 
				// if enabled.
				//
				return false;
			}
		}

		#endregion //CanFocus

		#region CanRenderType

		/// <summary>
		/// Returns true if the editor can be used to render the supplied type.
		/// </summary>
		/// <param name="type">The type to check against.</param>
		/// <returns>True if the editor can be used to render a value of the specified type.</returns>
		public override bool CanRenderType( Type type )
		{
			// Added CanRenderType method. For now as a quick fix, we'll just return
			// whatever CanEditType returns because if editor can edit the type then 
			// it should be able to render it too.
			//
			return this.CanEditType( type );
		}

		#endregion //CanRenderType

		#region Focus

		/// <summary>
		/// Sets the which control has input focus.
		/// </summary>
		/// <returns>True if successful, false otherwise.</returns>
		/// <remarks>This method is called in response to an attempt to set input focus programmatically.
		/// It has no effect on tabbing.</remarks>
		public override bool Focus()
		{
			// We don't support focusing these embeddable editors.
			return false;
		}

		#endregion //Focus

		#region Focused

		/// <summary>
		/// Returns whether the editor has input focus.
		/// </summary>
		public override bool Focused
		{
			get
			{
				// The focus rect needs to be drawn even if the focus is on the owner itself
				// and no edit mode is involved.
				// 
				EmbeddableUIElementBase elem = this.ElementBeingEdited;
				// Outside edit mode there is no element, so no focus is reported.
				if ( null == elem )
					return false;

				// Focus is reported from the owner's own focus drawing decision, so the focus
				// rectangle appears even when the owner holds focus without editing.
				return elem.Owner.ShouldDrawFocus( elem.OwnerContext );
			}
		}

		#endregion //Focused

		#region GetSize

		/// <summary>
		/// Returns the size of the editor.
		/// </summary>
		/// <param name="sizeInfo">Properties structure that is initialized with editor's non-appearance properties and will be modified.</param>
		/// <returns>The size of the editor.</returns>
		protected override Size GetSize( ref EditorSizeInfo sizeInfo )
		{
			EmbeddableEditorOwnerBase owner = sizeInfo.Owner;
			object ownerContext = sizeInfo.OwnerContext;
			
			Size size;
            // Use the structure - don't create the primary appearance object for no reason
            AppearanceData data = new AppearanceData();
            // The font style flags are requested as well as the name and size. Without them, the
            // measuring font would fall back to the default style and bold or italic text would be
            // measured too narrow.
            AppearancePropFlags requestedProps = AppearancePropFlags.FontName |
                                                    AppearancePropFlags.ImageHAlign |
                                                    AppearancePropFlags.Image |
                                                    // Need to get these appearance props because 
                                                    // otherwise they are reset to the Windows defaults
                                                    AppearancePropFlags.FontBold |
                                                    AppearancePropFlags.FontItalic |
                                                    AppearancePropFlags.FontUnderline |
                                                    AppearancePropFlags.FontStrikeout |
                                                    AppearancePropFlags.FontSize;

            owner.ResolveAppearance( ownerContext, ref data, ref requestedProps, EmbeddableEditorArea.Text );

			Font tempFont = null;

			Font font = owner.GetControl( ownerContext ).Font;
            if (data.HasFontData)
            {
                // The created font is kept separately so that only a font made here is disposed.
                // The control's own font is never disposed.
                tempFont = data.CreateFont(font);

                if (tempFont != null)
                    font = tempFont;
            }
			Graphics graphics = owner.GetCachedGraphics( ownerContext );

            // Size.Ceiling rounds the measured string up to whole pixels, so fractional widths
            // never cut off text.
            size = Size.Ceiling(DrawUtility.MeasureString(graphics, this.Text, font, owner, ownerContext));

			// If maximum width is specified, limit the size to that width.			
			if ( sizeInfo.MaxTextWidth > 0 )
				size.Width = Math.Min( sizeInfo.MaxTextWidth, size.Width );

			// Dispose the font created with data
			//
			if ( null != tempFont )
				tempFont.Dispose( );

			owner.ReleaseCachedGraphics( graphics );

            // The glyph width is added only for the CheckBox style. For other styles, only the
            // text and image are measured.
            if (this.Style == EditCheckStyle.CheckBox)
			{
                Control owningControl = owner.GetControl(ownerContext);
                IUltraControlElement owningControlElement = owningControl as IUltraControlElement;
                ControlUIElementBase mainElement = (owningControlElement != null) ? owningControlElement.MainUIElement : null;
                Size glyphSize = UIElementDrawParams.GetGlyphSize(this.glyphType, owner, ownerContext, mainElement);

				// One extra pixel separates the glyph from the text. For example, a 13×13 glyph
				// with text 40×15 gives 54×15, before the padding below.
				size.Width += glyphSize.Width + 1;
				size.Height = Math.Max( size.Height,  glyphSize.Height+1);
			}

			// Image
			if ( null != data.Image )
			{
                Image image = data.GetImage(owner.GetImageList(ownerContext));

				if ( null != image )
				{
                    // An image aligned to the centre shares horizontal space with the text, so
                    // only its height can grow the size.
                    if (data.ImageHAlign != HAlign.Center)
                    {
                        size.Width += image.Width;
                    }

					size.Height = Math.Max( size.Height, image.Height );
				}
			}

			// Four pixels are added on each axis for padding. Continuing the example, 54×15
			// becomes 58×19.
			size.Width += 4;
			size.Height += 4;

			// When touch metrics are enabled, use TouchHitTestMinSize for the height and width of the element
			// so that it doesn't get too small on touch devices.
			// 
			bool isTouchMetricsEnabled = this.AreTouchMetricsEnabled( owner, ownerContext );

			if ( isTouchMetricsEnabled )
			{
				// Under touch metrics, each dimension is raised to at least the touch element size
				// but never reduced.
				Size touchElementSize = Infragistics.Win.Touch.TouchUtilities.GetTouchElementSize();

				size.Width = Math.Max( size.Width, touchElementSize.Width );

				size.Height = Math.Max( size.Height, touchElementSize.Height );
			}

			return size;
		}

		#endregion // GetSize

		#region IsInputKey

		/// <summary>
		/// Determines editor should be notified of a particular key prior to default handling
		/// </summary>
		/// <param name="keyData">Key constant to check.</param>
		/// <returns>True if the editor should be notified, false otherwise.</returns>
		/// <remarks>This method should return true for any key that the editor is expecting to handle. Keys
		/// that return true will be passed to the editor via the Key* methods.</remarks>
		public override bool IsInputKey( Keys keyData )
		{
			if ( this.IsInEditMode && Keys.Space == keyData )
				return true;

			return false;
		}

		#endregion //IsInputKey

		#region IsValid

		/// <summary>
		/// Returns whether the contents of the editor are valid.
		/// </summary>
		/// <remarks>
		/// IsValid is always true while the editor is in edit mode, since the user cannot enter text in an invalid format.
		/// </remarks>
		public override bool IsValid
		{
			get
			{
				// Outside edit mode, asking for validity throws NotSupportedException instead of
				// returning a value.
				if ( !this.IsInEditMode )
					throw new NotSupportedException( Shared.SR.GetString("LE_System.NotSupportedException_5") );

				return true;
			}
		}
		#endregion

		#region Value
		/// <summary>
		/// Returns/sets the contents of the editor as it is pertinent to the owner's value.
		/// </summary>
		public override object Value
		{
			get
			{
				// Pass along in the EmbeddableEditorOwnerBase parameter because if we don't the
				// exception will be thrown in the in the value filter.
				//
				// The datatype here would be the datatype of the value filter not the
				// editor. So first convert to the editor type and then apply data filter
				// using GetDataFilteredDestinationValue method instead.
				//
				EmbeddableUIElementBase elem = this.ElementBeingEdited;
				EmbeddableEditorOwnerBase owner = null != elem ? elem.Owner : null;
				object ownerContext = null != elem ? elem.OwnerContext : null;
				// The editor's state is converted to the owner's form first, and the data filter
				// is applied after that. Owner and context are null when nothing is being edited.
				return this.GetDataFilteredDestinationValue( ConversionDirection.EditorToOwner, owner, ownerContext );
			}

			set
			{
				// Pass along in the EmbeddableEditorOwnerBase parameter because if we don't the
				// exception will be thrown in the in the value filter.
				//
				EmbeddableUIElementBase elem = this.ElementBeingEdited;
				EmbeddableEditorOwnerBase owner = null != elem ? elem.Owner : null;
				object ownerContext = null != elem ? elem.OwnerContext : null;
				// The incoming value goes through the owner-to-editor data filter before it is
				// mapped to a CheckState.
				value = this.GetDataFilteredDestinationValue( value, ConversionDirection.OwnerToEditor, owner, ownerContext );

                SetEditorValueInternal(value);
			}
		}

		/// <summary>
		/// This method was added to centralize the code we use to set our editor's value from within the Value set method.
		/// It should be the only method you need to modify if you want to invalidate the combo elements without
		/// refreshing, for example 
		/// </summary>
		/// <param name="newVal">The value to set our editor to. If this differs from the current value a propchange notification will occur</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetEditorValueInternal(object newVal)
		{
			CheckState checkState = this.CheckState;

			// The computed state replaces the value read above. Null and DBNull map to
			// Indeterminate, and values that cannot be converted map to Unchecked.
			checkState = CalculateCheckState( newVal, this, ElementBeingEdited.Owner, ElementBeingEdited.OwnerContext );

			if ( this.CheckState != checkState )
			{
				// Prevent the ValueChanged from firing when we set the checkState property.
				//
				this.checkStateShouldFireValueChanged = false;
				this.CheckState = checkState;				
				this.checkStateShouldFireValueChanged = true;

				// ValueChanged is raised whenever the computed state differed from the old one,
				// even if a BeforeCheckStateChanged handler cancelled the assignment.
				this.RaiseValueChangedEvent();
			}
		}

		#endregion //Value

		#region CurrentEditText
		/// <summary>
		/// Returns the text value for the editor.
		/// </summary>
		public override string CurrentEditText
		{
			// Need to pass in the owner and ownerContext for possible use
			// by the app via the events on the Infragistics.Win.UltraEditor class
			//
			get 
			{
				EmbeddableUIElementBase elem = this.ElementBeingEdited;
				// This reads the element's owner without a null check, so it is meant to be used
				// while an element is being edited.
				return this.DataValueToText( this.Value, elem.Owner, elem.OwnerContext );
			}
		}
		#endregion

		#region Property: CheckedAppearance

		/// <summary>
		/// Gets/sets the appearance for the editor used for the checked state
		/// </summary>
		public AppearanceBase CheckedAppearance
		{
			get
			{
				if ( this.checkedAppearanceHolder == null )
				{
					this.checkedAppearanceHolder = new AppearanceHolder();
                    // The holder is created lazily and subscribed once, so changes inside the
                    // appearance reach OnSubObjectPropChanged. Reading the getter alone creates
                    // the holder.
                    this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return checkedAppearanceHolder.Appearance;
			}

			set
			{
				// A change is notified only when the holder is new, empty, or gets a different
				// appearance. Assigning the same instance again is silent.
				if ( this.checkedAppearanceHolder == null || !this.checkedAppearanceHolder.HasAppearance || value != this.checkedAppearanceHolder.Appearance )
				{
					if ( this.checkedAppearanceHolder == null )
					{
						this.checkedAppearanceHolder = new AppearanceHolder();
						this.checkedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.checkedAppearanceHolder.Appearance = value;
					
					// 4/14/06 for 6.1 GroupBox element
					// Use the appearance prop id.
					// 
					this.NotifyPropChange( CheckEditorPropertyIds.CheckedAppearance );
				}
			}
		} 

		#endregion Property: CheckedAppearance

		#region HotTrackingAppearance

		/// <summary>
		/// Gets/sets the hot tracking appearance that will be applied when the editor is in hot tracking state.
		/// </summary>
		public AppearanceBase HotTrackingAppearance
		{
			get
			{
				if ( null == this.hotTrackingAppearanceHolder )
				{
					this.hotTrackingAppearanceHolder = new AppearanceHolder();
					this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.hotTrackingAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.hotTrackingAppearanceHolder 
					|| !this.hotTrackingAppearanceHolder.HasAppearance 
					|| value != this.hotTrackingAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackingAppearanceHolder )
					{
						this.hotTrackingAppearanceHolder = new AppearanceHolder();
						this.hotTrackingAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.hotTrackingAppearanceHolder.Appearance = value;

					this.NotifyPropChange( CheckEditorPropertyIds.HotTrackingAppearance );
				}
			}
		}

		#endregion // HotTrackingAppearance

		#region IndeterminateAppearance

		/// <summary>
		/// Gets/sets the appearance that will be applied when the editor is in the indeterminate state.
		/// </summary>
		public AppearanceBase IndeterminateAppearance
		{
			get
			{
				if ( null == this.indeterminateAppearanceHolder )
				{
					this.indeterminateAppearanceHolder = new AppearanceHolder();
					this.indeterminateAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.indeterminateAppearanceHolder.Appearance;
			}
			set
			{
				if ( null == this.indeterminateAppearanceHolder 
					|| !this.indeterminateAppearanceHolder.HasAppearance 
					|| value != this.indeterminateAppearanceHolder.Appearance )
				{
					if ( null == this.indeterminateAppearanceHolder )
					{
						this.indeterminateAppearanceHolder = new AppearanceHolder();
						this.indeterminateAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.indeterminateAppearanceHolder.Appearance = value;

					this.NotifyPropChange( CheckEditorPropertyIds.IndeterminateAppearance );
				}
			}
		}

		#endregion // IndeterminateAppearance

		#region HasHotTrackingAppearance

		/// <summary>
		/// Returns true if the hot tracking appearance has been intialized.
		/// </summary>
		public bool HasHotTrackingAppearance
		{
			get 
			{ 
				// A holder that exists but is empty counts as not set. Reading the appearance
				// getter alone does not make this true.
				return null != this.hotTrackingAppearanceHolder
					&& this.hotTrackingAppearanceHolder.HasAppearance;
			}
		}

		#endregion // HasHotTrackingAppearance

		#region HasCheckedAppearance

		/// <summary>
		/// Returns true if the checked appearance has been intialized.
		/// </summary>
		public bool HasCheckedAppearance
		{
			get 
			{ 
				return null != this.checkedAppearanceHolder
					&& this.checkedAppearanceHolder.HasAppearance;
			}
		}

		#endregion // HasCheckedAppearance

		#region HasIndeterminateAppearance

		/// <summary>
		/// Returns true if the indeterminate appearance has been intialized.
		/// </summary>
		public bool HasIndeterminateAppearance
		{
			get 
			{ 
				return null != this.indeterminateAppearanceHolder
					&& this.indeterminateAppearanceHolder.HasAppearance;
			}
		}

		#endregion // HasIndeterminateAppearance
		
		#region Text

		/// <summary>
		///  Gets or sets the text associated with the control.
		/// </summary>
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		#endregion Text

		#region Style

		/// <summary>
		/// Gets/sets the EditCheckStyle for the editor.
		/// </summary>
		public EditCheckStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{ 
				this.style = value;
			}
		}

		#endregion Style

		#region CheckAlign

		/// <summary>
		/// Gets/sets the alignment of the check box or radio button relative to the text.
		/// </summary>
		public ContentAlignment CheckAlign
		{
			get
			{
				return checkAlign;
			}
			set
			{ 
				checkAlign = value;
			}
		}

		#endregion CheckAlign
		#region WantsOwnerKeyEvents
		/// <summary>
		/// Specifies whether the editor wants ALL the owner's KeyDown events
		/// </summary>
		/// <remarks>
		/// This property should be overridden to return true from the editors that need to handle owner's OnKeyDown events
		/// </remarks>
		protected override bool WantsOwnerKeyEvents
		{
			// I noticed that if you put a checkbox editor in a cell and 
			// licked on it, started editing the cell and while in edit mode
			// clicked on the check box and then pressed SPACE key, the value
			// wasn't getting toggled. Code in SetNextState which toggles the checkbox
			// value based on keyboard state (whether it was activated using
			// keyboard (TAB key or UP and DOWN arrows)). So we just need to 
			// override WantsOwnerKeyEvents and return true.
			//
			get { return true; }
		}

		#endregion WantsOwnerKeyEvents
		#region CheckState

		/// <summary>
		/// Returns/sets the checked state of the editor.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <see cref="BeforeCheckStateChanged"/> event if you need to run code before the value of the CheckState property changes. In the event you 
		/// may check the current checked state using the CheckState property. If you want to cancel the change, set
		/// the <see cref="System.ComponentModel.CancelEventArgs.Cancel"/> property off the event argument.</p>
		/// <p class="body">Use the <see cref="ValidateCheckState"/> event if you need to code to run after the value of the CheckState property changes but 
		/// before it is stored away in internal variables of the editor. After the event, the editor will store away what's set in the 
		/// <see cref="ValidateCheckStateEventArgs.NewCheckState"/> property of the event in its internal variables.</p>
		/// <p class="body">To tie your own code to the CheckState property modifications, handle the 
		/// <see cref="AfterCheckStateChanged"/> event. It is fired after the CheckState property has been modified which means after 
		/// BeforeCheckStateChanged and ValidateCheckState events.</p>
		/// <p class="note"><b>Note: </b> Setting this property to a value different from the current value will fire a <see cref="EmbeddableEditorBase.ValueChanged"/> 
		/// event.</p>
		/// </remarks>
		/// <seealso cref="BeforeCheckStateChanged"/>
		/// <seealso cref="ValidateCheckState"/>
		/// <seealso cref="AfterCheckStateChanged"/>
		/// <seealso cref="Value"/>
		/// <seealso cref="EmbeddableEditorBase.AutoSaveValue"/>
		/// <seealso cref="EmbeddableEditorBase.ValueChanged"/>
		public CheckState CheckState
		{
			get
			{
				return this.checkState;
			}
			
			set
			{
				if ( value != this.checkState )
				{
                    // 10/24/05 v5.3 DateTime Editing Previews
					// Set this flag so the PreviewElement can dirty the dropdown button when processing
					// this propchange notification.
					//
					this.buttonStateDirty = true;

					try
					{
						CancelEventArgs e = new CancelEventArgs( false );
						this.OnBeforeCheckStateChanged( e );
						if ( e.Cancel )
							return;

						CheckState oldState = this.checkState;
						// Added ValidateCheckState event.
						// 
						ValidateCheckStateEventArgs vcsea = new ValidateCheckStateEventArgs( value );
						this.OnValidateCheckState( vcsea );

						// The stored state is whatever the ValidateCheckState handlers left in
						// NewCheckState, which may differ from the value being assigned. For
						// example, assigning Checked while a handler sets NewCheckState to
						// Unchecked stores Unchecked.
						this.checkState = vcsea.NewCheckState;

						// Added checkStateShouldFireValueChanged member variable. We want the ValueChanged
						// event to fire when the user interacts with the check box. However the ValueChanged
						// event shouldn't be getting fired when the derived classes (UltraCombo and UltraDropDown)
						// change the value of the check state programatically which they do for internal
						// syncronization purposes.
						//
						if ( this.checkStateShouldFireValueChanged && this.checkState != oldState )
							this.RaiseValueChangedEvent();
						
						// 11/22/04 - Exit Edit Mode
						//
						EmbeddableUIElementBase elem = this.ElementBeingEdited;
						// The elements are dirtied so the glyph repaints with the new state. When
						// the element is in the middle of drawing, the flag passed in is false.
						if ( null != elem )
							elem.DirtyChildElements( ! elem.IsDrawing );

						// AfterCheckStateChanged fires after ValueChanged and after the elements
						// are dirtied, so its handlers see the stored, validated state.
						this.OnAfterCheckStateChanged( );
					}
					finally
					{
						// buttonStateDirty stays true only while the change is being processed,
						// including during the Before, Validate and After handlers. While it is
						// set, the state is read from the editor rather than from the owner. It is
						// cleared here even when a handler throws.
						this.buttonStateDirty = false;
					}
				}
			}
		}

		#endregion CheckState

		#region ResolveAppearance

		/// <summary>
		/// Calculates the effective appearance for given properties
		/// </summary>
		/// <param name="appearance">The appearance.</param>
		/// <param name="requestedProps">The requested props.</param>
		/// <param name="hotTracking">true if hot tracking is in effect.</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking )
		{
			// Call the overload
			//
			this.ResolveAppearance( ref appearance, ref requestedProps, hotTracking, this.CheckState );
		}

		/// <summary>
		/// Calculates the effective appearance for given properties taking into account the checkState.
		/// </summary>
		/// <param name="appearance">The appearance.</param>
		/// <param name="requestedProps">The requested props.</param>
		/// <param name="hotTracking">true if hot tracking is in effect.</param>
		/// <param name="checkState">if true checked appearance will be used; if indeterminate, indeterminate
		/// appearance will be used.</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking, CheckState checkState )
		{
			// Hot tracking is merged first. MergeData fills only the requested properties and
			// clears their flags, so hot tracking takes priority over the checked and
			// indeterminate appearances for any property both define.
			if ( hotTracking && this.HasHotTrackingAppearance )
				this.HotTrackingAppearance.MergeData( ref appearance, ref requestedProps );

			// Unchecked has no state appearance. Only Checked and Indeterminate add one.
			if ( checkState == CheckState.Checked && this.HasCheckedAppearance )
				this.CheckedAppearance.MergeData( ref appearance, ref requestedProps );
			else if ( checkState == CheckState.Indeterminate && this.HasIndeterminateAppearance )
				this.IndeterminateAppearance.MergeData( ref appearance, ref requestedProps );
		}
		
		#endregion // ResolveAppearance

		#region SetNextState

		// 4/8/05 - NAS 5.2 Extend Editor w/Editor Button
		// Moved this method into ToggleEditorBase so it can be reused
		// for other toggle editors.
		//
		internal void SetNextState()
		{
			CheckState newState;

			// 4/8/05 - NAS 5.2 Extend Editor w/Editor Button
			// Do the editability check and the allow-all-up check.
			//
			bool allowChange = true;
			EmbeddableUIElementBase elem = this.ElementBeingEdited;

			if ( null != elem )
			{
				EmbeddableEditorOwnerBase owner = elem.Owner;
				if ( null != owner )
				{
					object ownerContext = elem.OwnerContext;

					// if we are read-only, do not allow our state to change
					//
					if ( elem.Owner.IsReadOnly( ownerContext ) )
						allowChange = false;
					else
					{
						bool allowAllUp = true;
						// The key is passed by reference. On success, GetExtendedInfo replaces it
						// with the owner's setting, which is then unboxed as a bool.
						object objAllowAllUp = "AllowAllUp";

						// 4/7/05 - NAS 5.2 Extend Editor w/Editor Button
						// Use GetExtendedInfo method instead of having to create new appearance
						// objects. When appearance objects aren't initialized, GetExtendedInfo
						// is an efficient way of getting to the extended info.
						//
						if ( owner.GetExtendedInfo( ownerContext, ref objAllowAllUp ) )
							allowAllUp = (bool)objAllowAllUp;

						// if we don't allow all states to be up, then don't allow us to toggle
						if ( !allowAllUp )
						{
							CheckState ownerState = this.GetOwnerCheckState( owner, ownerContext );
							if ( ownerState == CheckState.Checked )
								allowChange = false;
						}
					}
				}
			}

			// Get the new state from the ToggleEditorBase.CalculateNextState method
			// instead of hardcoding the logic here.
			// 
			if ( null != elem && elem.Editor == this )
			{
				// 4/8/05 - NAS 5.2
				// Use GetOwnerCheckState instead since the buttonStateDirty will ensure
				// that we get the unupdated editor's checkState instead of the owners.
				//
				newState = ( (EmbeddableToggleUIElementBase)elem ).GetOwnerCheckState( );
			}
			else
			{
				newState = this.CheckState;
			}

			if ( allowChange )
			{
				newState = CalculateNextState( newState, this.IsThreeState );
			}
			else
			{
				// When the change is blocked, the current editor state is assigned back. No
				// visible change results, but the path through SetEditorValueInternal still runs.
				newState = this.CheckState;
			}
			
			// With no element being edited, nothing is applied at all. The state is only computed.
			if ( null != elem )
			{
				this.SetNextState(newState);

				// ElementBeingEdited is read again because handlers fired during the value change
				// may have ended edit mode.
				elem = this.ElementBeingEdited;
				if ( null != elem )
					elem.DirtyChildElements( ! elem.IsDrawing );
			}
		}

		#endregion	// SetNextState
    
		#region SetNextState

		internal void SetNextState( CheckState newState )
		{
			// 4/6/05 - NAS 5.2 Extend Editor w/Editor Button
			// Use the SetEditorValueInternal instead of direct assignment to the
			// CheckState which will cause the extra operations of showing drop down
			// for the flat toggle editor.
			//
			this.SetEditorValueInternal( newState );
		}

		#endregion // SetNextState

		#region CalculateNextState

		// Added flat toggle editor. Moved the state cycling logic into the editor.
		//
		internal static CheckState CalculateNextState( CheckState currentState, bool isThreeState )
		{
			// This is shared by keyboard toggling and the accessible DefaultAction text, so both
			// follow the same cycle for two-state and three-state editors.
			return Utilities.GetNextCheckState( currentState, isThreeState );
		}

		// Added flat toggle editor. Made this method an internal static method.
		// Moved it into ToggleEditorBase and removed the conversion going on when
		// converting nullable bools to checkstate since EmbeddableEditorBase
		// already handles that in TryConvert method.
		//
		internal static CheckState CalculateCheckState( object value, ToggleEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// Null and DBNull are the only inputs that give Indeterminate directly. Any later
			// conversion that yields nothing falls through to Unchecked.
			if ( value == null || value is System.DBNull )
				return CheckState.Indeterminate;

			if ( value is CheckState )
				return (CheckState)value;

			if ( value is bool )
				return (bool)value ? CheckState.Checked : CheckState.Unchecked;

			// See if value can be converted to CheckState or bool. Pass in owner and
			// ownerContext. 
			object tmp = editor.ValueToDataValue( value, typeof( CheckState ), owner, ownerContext );
			if ( null != tmp )
				return (CheckState)tmp;

			tmp = editor.ValueToDataValue( value, typeof( bool ), owner, ownerContext );
			if ( tmp is bool )
				return (bool)tmp ? CheckState.Checked : CheckState.Unchecked;

			// This is the fallback for values with no conversion at all, for example an arbitrary
			// object. It gives Unchecked, not Indeterminate.
			return CheckState.Unchecked;
		}

		#endregion // CalculateNextState

		#region OnDispose

		/// <summary>
		/// Called when editor is being disposed. Derived classes must override this 
		/// method and release any resources they have.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != checkedAppearanceHolder)
			{
				this.checkedAppearanceHolder = null;
			}

			if ( null != indeterminateAppearanceHolder)
			{
				this.indeterminateAppearanceHolder = null;
			}

			if ( null != hotTrackingAppearanceHolder)
			{
				this.hotTrackingAppearanceHolder = null;
			}

			base.OnDispose();
		}

		#endregion // OnDispose

		#region ShouldSerializeXXX methods

		/// <summary>
		/// Returns whether the HotTrackingAppearance should be serialized.
		/// </summary>
		/// <remarks>Returns whether the HotTrackingAppearance should be serialized.</remarks>
		public bool ShouldSerializeHotTrackingAppearance()
		{	
			// The holder must exist and have an appearance before it is asked, which avoids
			// creating one only in order to serialize it.
			return this.HasHotTrackingAppearance && this.hotTrackingAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Returns whether the CheckedAppearance should be serialized.
		/// </summary>
		/// <remarks>Returns whether the CheckedAppearance should be serialized.</remarks>
		public bool ShouldSerializeCheckedAppearance()
		{	
			return this.HasCheckedAppearance && this.checkedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Returns whether the IndeterminateAppearance should be serialized.
		/// </summary>
		/// <remarks>Returns whether the IndeterminateAppearance should be serialized.</remarks>
		public bool ShouldSerializeIndeterminateAppearance()
		{	
			return this.HasIndeterminateAppearance && this.indeterminateAppearanceHolder.ShouldSerialize();
		}


		#region ResetXXX methods

		/// <summary>
		/// Resets CheckedAppearance to its default value.
		/// </summary>
		/// <remarks>Resets the CheckedAppearance to its default value.</remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckedAppearance()
		{
			if ( this.HasCheckedAppearance )
			{
				this.checkedAppearanceHolder.Reset();
				// All three resets notify with the general Appearance id, not the id of the
				// specific appearance.
				this.NotifyPropChange( CheckEditorPropertyIds.Appearance );
				// Only the element being edited is repainted. Other elements pick up the change
				// from the notification.
				if ( null != this.ElementBeingEdited )
					this.ElementBeingEdited.Invalidate( );
			}
		}
		

		/// <summary>
		/// Resets HotTrackingAppearance to its default value
		/// </summary>
		/// <remarks>Resets the HotTrackingAppearance to its default value</remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackingAppearance()
		{
			if ( this.HasHotTrackingAppearance )
			{
				this.hotTrackingAppearanceHolder.Reset();
				this.NotifyPropChange( CheckEditorPropertyIds.Appearance );
				if ( null != this.ElementBeingEdited )
					this.ElementBeingEdited.Invalidate( );
			}
		}


		/// <summary>
		/// Resets IndeterminateAppearance to its default value.
		/// </summary>
		/// <remarks>Resets the IndeterminateAppearance to its default value.</remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetIndeterminateAppearance()
		{
			if ( this.HasIndeterminateAppearance )
			{
				this.indeterminateAppearanceHolder.Reset();
				this.NotifyPropChange( CheckEditorPropertyIds.Appearance );
				if ( null != this.ElementBeingEdited )
					this.ElementBeingEdited.Invalidate( );
			}
		}
		#endregion

		#endregion // ShouldSerializeXXX methods

		#region OnBeforeExitEditMode

		/// <summary>
		/// Called before edit mode is exited.
		/// </summary>
        /// <param name="cancel">if true, editor remains in edit mode</param>
		/// <param name="forceExit">if true, editor is being forced to exit edit mode(i.e. a cell or the control is being disposed off)</param>
        /// <param name="applyChanges">If true, Value will be applied to the owner</param>
		protected override void OnBeforeExitEditMode( ref bool cancel, bool forceExit, bool applyChanges )
		{
			base.OnBeforeExitEditMode( ref cancel, forceExit, applyChanges );
		}

		#endregion  // OnBeforeExitEditMode

		#region InitializeFrom

		/// <summary>
		/// Initializes this instance from the specified source editor's properties. This method
		/// is used by EmbeddableEditorBase's Clone and CloneNonOwnerDependent methods to initialize
		/// a new instance so the new instance's properties are initialized to the source's properties
		/// allowing it to faithfully clone the source.
		/// </summary>
		/// <param name="source">Source editor</param>
		/// <seealso cref="EmbeddableEditorBase.InitializeFromInternal"/>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			base.InitializeFrom( source );

			// The copy runs only when the source is a CheckEditor. For other sources, only the
			// base properties are copied.
			CheckEditor sourceObj = source as CheckEditor;
			if ( null == sourceObj )
				return;

			// copy CheckEditor properties - make sure any public properties
			// that move existing objects to our control don't get called
			//
			this.text = sourceObj.text;
			this.style = sourceObj.style;
			this.checkAlign = sourceObj.checkAlign;
			this.threeState = sourceObj.threeState;

			// if the property's been touched, let's create a new object for the clone
			//
			if ( sourceObj.HasCheckedAppearance )
			{
				// Reading the getter makes sure the holder exists before InitializeFrom copies
				// into it. The local variable itself is not used.
				AppearanceBase appearance = this.CheckedAppearance;
				this.checkedAppearanceHolder.InitializeFrom( sourceObj.checkedAppearanceHolder );
			}
			else
				this.ResetCheckedAppearance();

			if ( sourceObj.HasHotTrackingAppearance )
			{
				AppearanceBase appearance = this.HotTrackingAppearance;
				this.hotTrackingAppearanceHolder.InitializeFrom( sourceObj.hotTrackingAppearanceHolder );
			}
			else
				this.ResetHotTrackingAppearance();

			// if the property's been touched, let's create a new object for the clone
			//
			if ( sourceObj.HasIndeterminateAppearance )
			{
				AppearanceBase appearance = this.IndeterminateAppearance;
				this.indeterminateAppearanceHolder.InitializeFrom( sourceObj.indeterminateAppearanceHolder );
			}
			else
				this.ResetIndeterminateAppearance();
		}

		#endregion // InitializeFrom

		#region GetEditorValue

        /// <summary>
		/// Returns the current value stored in the editor.
		/// </summary>
		/// <returns>Current value</returns>
		protected override object GetEditorValue()
		{
			// it always derives its value from the checkState
			//
			return this.checkState;
		}

		#endregion // GetEditorValue

		#region GetAutoConvertedDestinationValue

        /// <summary>
        /// Returns autoconverted value bases on the specified conversion direction (input or output)
        /// </summary>
        /// <param name="direction">Converting to the editor or from the editor</param>
        /// <param name="sourceVal">source value to convert</param>
        /// <param name="destinationType">Expected type of the returned value.</param>
        /// <param name="isValidConversion">Returns indicator as to whether we know how to try the conversion or not</param>
        /// <returns>Autoconverted value</returns>
        /// <remarks>This is only called when value is being converted, and no cussomer means(i.e. valueconvert event or value filters, or value converters) are successful</remarks>
		/// <param name="ownerContext">The context in which the owner is being supplied</param>
		/// <param name="owner">The owner of the editor.</param>
		protected override object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext )
        {
            if (direction == ConversionDirection.EditorToOwner)
            {
                isValidConversion = true;

                if (sourceVal is CheckState)
                {
                    CheckState newState = (CheckState) sourceVal;

                    // When the owner's data type is itself CheckState, the state is passed through
                    // unchanged, so Indeterminate is kept instead of becoming DBNull.
                    if (owner != null &&
                        typeof(CheckState) == owner.GetDataType( ownerContext )) 
                    {
                        return newState;
                    }

                    if (CheckState.Indeterminate == newState)
                    {
                        // For other data types, Indeterminate is written back as DBNull converted
                        // to the destination type. Checked and Unchecked become true and false,
                        // converted to the owner's type.
                        return ValueToDataValue(System.DBNull.Value, destinationType, owner, ownerContext ); 
                    }
                    else
                    if (CheckState.Checked == newState)
                    {
                        return ValueToDataValue(true, owner, ownerContext); 
                    }
                    else
					{
                        return ValueToDataValue(false, owner, ownerContext); 
					}

                }
                else if (null == sourceVal || sourceVal == System.DBNull.Value || sourceVal is bool)
                {
                    // Going to a CheckState destination, null and DBNull give Indeterminate and
                    // bools map directly. Any other destination falls through to the general
                    // conversion below.
                    if (destinationType == typeof(CheckState))
                    {
                        if (null == sourceVal || sourceVal == System.DBNull.Value)
                            return CheckState.Indeterminate;
                        else
                            return ((bool) sourceVal) ? CheckState.Checked : CheckState.Unchecked;
                    }

                }

                // This converts to the owner's data type, not to destinationType. If that gives
                // null, the base class conversion is used instead.
                object val = ValueToDataValue(sourceVal, owner.GetDataType( ownerContext ), owner, ownerContext); 
                if (val != null)
                {
                    return val;
                }

                return base.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext); 
            }
            else
			{
                // The owner-to-editor direction is left entirely to the base class.
                // CalculateCheckState handles the editor-side mapping.
                return base.GetAutoConvertedDestinationValue(direction, sourceVal, destinationType, out isValidConversion, owner, ownerContext); 
			}
        }

        #endregion // GetAutoConvertedDestinationValue

		#region GetOwnerCheckState

		/// <summary>
		/// Returns the checked state as determined by the specified owner object and owner context.
		/// </summary>
		/// <param name="owner">Owning object.</param>
		/// <param name="ownerContext">Owner context.</param>
		/// <returns>Returns the check state based on the DataValue</returns>
		/// <seealso cref="GetOwnerCheckState( object, EmbeddableEditorOwnerBase, object )"/>
		public CheckState GetOwnerCheckState( EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			object val = this.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, owner, ownerContext );
			return this.GetOwnerCheckState( val, owner, ownerContext );
		}


		/// <summary>
		/// Returns the checked state as determined by the specified value converted to data value and owner context.
		/// </summary>
		/// <param name="val"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public CheckState GetOwnerCheckState( object val, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			// Implemented code to handle alternate internal values.
			// Moved the existing code into GetOwnerCheckStateHelper method.
			//
			bool valid;
			// The helper accepts CheckState, null or DBNull, bool and parsable strings. For
			// anything else it reports invalid, and the enum and TypeConverter fallbacks below are
			// tried.
			CheckState retValue = this.GetOwnerCheckStateHelper( val, owner, ownerContext, out valid );

			if ( valid )
				return retValue;

			// If the value is an enum, then try converting the value to enum and
			// see if it's a checked state or not.
			// 
			Type ownerDataType = null != owner
				? owner.GetDataType( ownerContext )
				: null;

			// For an enum-typed owner column, the raw value is first turned into that enum so that
			// the helper can use it directly. Enum.ToObject throws for values of unsuitable type,
			// and that exception is swallowed so the converter path is still tried.
			if ( null != ownerDataType && ownerDataType.IsEnum )
			{
				try
				{
					retValue = this.GetOwnerCheckStateHelper( 
						Enum.ToObject( ownerDataType, val ), 
						owner, ownerContext, out valid );
					if ( valid )
						return retValue;
				}
				catch ( Exception )
				{
				}
			}

			// By this point val is not null, because the helper already returned valid for null.
			// The value's own converter decides whether it can be read as a bool.
			TypeConverter converter = TypeDescriptor.GetConverter( val.GetType( ) );

			if ( null != converter && converter.CanConvertTo( typeof( bool ) ) )
			{
				try
				{
					bool boolVal = (bool)converter.ConvertTo( val, typeof( bool ) );

					return boolVal ? CheckState.Checked : CheckState.Unchecked;
				}
				catch
				{
					// Return indeterminate if conversion fails.
					//
					return CheckState.Indeterminate;
				}
			}
			else
			{
				// Return indeterminate if conversion fails.
				// 
				return CheckState.Indeterminate;
			}
		}

		/// <summary>
		/// Helper to get to the check state.
		/// </summary>
		/// <param name="val"></param>
		/// <param name="owner"></param>
		/// <param name="ownerContext"></param>
		/// <param name="isValid"></param>
		/// <returns></returns>
		private CheckState GetOwnerCheckStateHelper( object val, EmbeddableEditorOwnerBase owner, object ownerContext,
			out bool isValid )
		{
			isValid = true;
			if ( val is CheckState )
				return (CheckState)val;
			else if ( null == val || val == System.DBNull.Value )
				return CheckState.Indeterminate;
			else if ( val is bool )
			{
				if ( false == (bool)val )
					return CheckState.Unchecked;
				else
					return CheckState.Checked;
			}
			if ( val is String )
			{
				try
				{
					IFormatProvider formatProvider = null;
					String formatString = null;
					// The owner supplies the format provider for the parse. The format string is
					// fetched but not used.
					owner.GetFormatInfo( ownerContext, out formatString, out formatProvider );

					String str = val as String;
					// Not Distinguishing Between Checkbox Up/Down and Null States.
					//
					bool boolValue = Convert.ToBoolean( str, formatProvider );
					return boolValue ? CheckState.Checked : CheckState.Unchecked;
				}
				catch ( Exception )
				{
					// If not a valid string then return the inidication to the caller via the out
					// param isValid.
					//
					isValid = false;
					return CheckState.Indeterminate;
				}
			}
			else
			{
				isValid = false;
				return CheckState.Indeterminate;
			}

		}

		#endregion // GetOwnerCheckState

		// Added BeforeCheckStateChanged and ValidateCheckState events.
		// The ValidateCheckState event can be used to validate the new checked state.
		// 

		#region OnBeforeCheckStateChanged

		/// <summary>
		/// Called before check state changes.
		/// </summary>
		/// <param name="args"></param>
		protected void OnBeforeCheckStateChanged( CancelEventArgs args )
		{
			if ( null != this.BeforeCheckStateChanged )
			{
				this.BeforeCheckStateChanged( this, args );

				// When a change is cancelled, the elements are dirtied so the glyph repaints in
				// its old state, because the interaction may already have shown the new one.
				if ( args.Cancel )
				{
					// If the event was canceled, dirty the child elements of the element being
					// edited so the elements are refreshed.
					//
					EmbeddableUIElementBase ta = this.ElementBeingEdited;
					if ( null != ta )
						ta.DirtyChildElements( ! ta.IsDrawing );
				}
			}
		}

		#endregion // OnBeforeCheckStateChanged

		#region OnValidateCheckState

		/// <summary>
		/// Called before Check State changes to allow you to validate the new value.
		/// </summary>
		/// <param name="args"></param>
		protected void OnValidateCheckState( ValidateCheckStateEventArgs args )
		{
			if ( null != this.ValidateCheckState && null != this.ValidateCheckState )
				this.ValidateCheckState( this, args );
		}

		#endregion // OnValidateCheckState

		#region OnAfterCheckStateChanged

		/// <summary>
		/// Called after check state changes.
		/// </summary>
		protected void OnAfterCheckStateChanged( )
		{
			if ( null != this.AfterCheckStateChanged )
				this.AfterCheckStateChanged( this, EventArgs.Empty );
		}

		#endregion // OnAfterCheckStateChanged
		
		#region GlyphType

		// Made GlyphType a public property so the UIElement that's displaying the
		// toggle editor can find out the glpyh type and draw accordingly. A use case
		// scenario for this is the image containers. An toggle editor (radio button or
		// check box) can be dropped into an image container and image container's non-client
		// area element needs to draw like radio buttons and check boxes instead of as stand
		// alone image or button.
		//
		/// <summary>
		/// Returns the glyph type of the toggle editor.
		/// </summary>
		public GlyphType GlyphType
		{
			get
			{
				return this.glyphType;
			}
		}

		#endregion // GlyphType

		#region UIAutomationProviderStub

		/// <summary>
		/// Implementation of IToggleProvider for ToggleEditorBase derived editors.
		/// </summary>
		[SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Methods were already refactored to make cyclomatic complexity still at 12 (it is an easy type of switch that is easily understood)." )]
		[SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Complexity is due to some methods being required for many inheritence levels." )]
		[SuppressMessage( "Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "False rule violations.")]
		[SuppressMessage( "Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "False rule violations." )]
		[SuppressMessage( "Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "False rule violations." )]
		[SuppressMessage( "Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "editor", Justification = "Copied property name from Microsoft's AutomationPeer class for consistency." )]
        [SuppressMessage("Microsoft.Maintainability", "CA1508:AvoidDeadConditionalCode", Justification="Bolstering against null exceptions...just in case, for no known reason.")]
		protected abstract class ToggleEditorBaseUIAutomationProviderStub : EmbeddableEditorUIAProviderStub,
			System.Windows.Automation.Provider.IToggleProvider,
			System.Windows.Automation.Provider.IInvokeProvider
		{
			#region Constructor

			internal ToggleEditorBaseUIAutomationProviderStub( UIAutomation.Stubs.FragmentUIAProviderStub parent, UIAutomation.Stubs.FragmentRootUIAProviderStub fragmentRoot, ToggleEditorBase editor, EmbeddableEditorOwnerBase editorOwner, object editorOwnerContext )
				: base( parent, fragmentRoot, editor, editorOwner, editorOwnerContext )
			{
			}

			#endregion //Constructor

			#region Properties

			#region Public Properties

			#region ToggleEditorBase

			/// <summary>
			/// Returns the <see cref="ToggleEditorBase"/> represented by this provider.
			/// </summary>
			public ToggleEditorBase ToggleEditorBase
			{
				get { return (ToggleEditorBase)this.Editor; }
			}

			#endregion //ToggleEditorBase

			#endregion //Public Properties

			#region Private Properties

			#region CurrentCheckState

			private CheckState CurrentCheckState
			{
				get
				{
					ToggleEditorBase editor = this.Editor as ToggleEditorBase;
					// In edit mode, the live editor state is reported. Otherwise the state is
					// worked out from the owner's value, so automation can read a cell that is not
					// being edited.
					if ( this.IsInEditMode )
						return editor.CheckState;

					object value = editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.EditorOwner, this.EditorOwnerContext );
					return Infragistics.Win.ToggleEditorBase.CalculateCheckState( value, editor, this.EditorOwner, this.EditorOwnerContext );
				}
			}

			#endregion //CurrentCheckState

			#endregion //Private Properties

			#endregion //Properties

			#region Methods

			#region Public Methods

			#region GetDefaultName

			/// <summary>
			/// Gets the name of the associated editor.
			/// </summary>
			/// <returns>The name.</returns>
			protected internal override string GetDefaultName()
			{
				return this.ToggleEditorBase.Text;
			}

			#endregion //GetDefaultName

			#endregion //Public Methods

			#region Interface Implementations

			#region IToggleProvider

			void System.Windows.Automation.Provider.IToggleProvider.Toggle()
			{
				// Try and enter edit mode automatically. This will not work in all cases, such as when toggling in an unbound
				// cell, and the developer can restrict it from unbound cells (or even other cells) if he wants to.
				if ( !this.IsInEditMode )
					this.ToggleEditorBase.EnterEditMode( this.UIElement );

				if ( !this.IsInEditMode )
					throw new NotSupportedException( "Cannot toggle while not in edit mode." );

				// The three-state cycle here is Checked, then Unchecked, then Indeterminate, then
				// Checked. It sets CheckState directly, so the AllowAllUp and read-only checks in
				// SetNextState do not apply.
				if ( this.ToggleEditorBase.IsThreeState )
				{
					switch ( this.CurrentCheckState )
					{
						case CheckState.Checked:
							this.ToggleEditorBase.CheckState = CheckState.Unchecked;
							break;

						case CheckState.Unchecked:
							this.ToggleEditorBase.CheckState = CheckState.Indeterminate;
							break;

						case CheckState.Indeterminate:
							this.ToggleEditorBase.CheckState = CheckState.Checked;
							break;
					}
				}
				else
				{
					// In two-state mode, an Indeterminate state matches no case and is left
					// unchanged.
					switch ( this.CurrentCheckState )
					{
						case CheckState.Unchecked:
							this.ToggleEditorBase.CheckState = CheckState.Checked;
							break;

						case CheckState.Checked:
							this.ToggleEditorBase.CheckState = CheckState.Unchecked;
							break;
					}
				}
			}

			System.Windows.Automation.ToggleState System.Windows.Automation.Provider.IToggleProvider.ToggleState
			{
				get
				{
					switch ( this.CurrentCheckState )
					{
						case CheckState.Unchecked: return System.Windows.Automation.ToggleState.Off;
						case CheckState.Checked: return System.Windows.Automation.ToggleState.On;
						// Every state other than Unchecked and Checked is reported as
						// Indeterminate.
						default: return System.Windows.Automation.ToggleState.Indeterminate;
					}
				}
			}

			#endregion //IToggleProvider

			#region IInvokeProvider

			void System.Windows.Automation.Provider.IInvokeProvider.Invoke()
			{
				// Note: We are calling the IToggleProvider.Toggle method here because the standard states that
				// Invoke should perform the default action. The default action in this case is the same action
				// as toggling. If we want to change the behavior later, like actually open an embedded combo dropdown
				// for example, we will want to change .Invoke and keep .Toggle as-is.

				// Check if the element is enabled.
				if ( !this.GetIsEnabled() )
					throw new System.Windows.Automation.ElementNotEnabledException();

				( (System.Windows.Automation.Provider.IToggleProvider)this ).Toggle();
			}

			#endregion //IInvokeProvider
			#endregion // Interface Implementations

			#endregion // Methods
		}

		#endregion // UIAutomationProviderStub

		#region UIAutomationAccessibleObject

		/// <summary>
		/// <see cref="EmbeddableEditorAccessibleObject"/> derived class for the <see cref="ToggleEditorBase"/> editors.
		/// </summary>
		protected abstract class ToggleEditorAccessibleObjectBase : EmbeddableEditorBase.EmbeddableEditorAccessibleObject
		{
			#region Constructor

			/// <summary>
			/// Creates an accessbile object for a <see cref="ToggleEditorBase"/> editor.
			/// </summary>
			/// <param name="parent">The parent accessible object.</param>
			/// <param name="editor">The <see cref="ToggleEditorBase"/> editor.</param>
			/// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> object that owns that editor.</param>
			/// <param name="ownerContext">The owner context of the editor.</param>
			public ToggleEditorAccessibleObjectBase( AccessibleObject parent, ToggleEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext )
				: base( parent, editor, owner, ownerContext )
			{
			}

			#endregion //Constructor

			#region Base Overrides

			#region State

			/// <summary>
			/// Gets the state of this accessible object. 
			/// </summary>
			/// <value></value>
			/// <returns>
			/// One of the <see cref="T:System.Windows.Forms.AccessibleStates"/> values.
			/// </returns>
			/// <exception cref="T:System.Security.Permissions.SecurityPermission">
			/// for the ability to access information provided by the accessible application. Associated enumeration: <see cref="F:System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode"/>.
			/// </exception>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = base.State;

					// Unchecked adds no flag. Checked maps to Checked and Indeterminate maps to
					// Mixed, on top of the base state.
					switch ( this.CurrentCheckState )
					{
						case CheckState.Checked:
							state |= AccessibleStates.Checked;
							break;

						case CheckState.Indeterminate:
							state |= AccessibleStates.Mixed;
							break;
					}

					return state;
				}
			}

			#endregion //State

			#region Name

			/// <summary>
			/// Gets or sets a string representing the name of this control.
			/// </summary>
			/// <value></value>
			/// <returns>The name of the <see cref="T:System.Windows.Forms.AccessibleObject"/>. If null, the accessible object uses the inherited name of the parent control.
			/// </returns>
			public override string Name
			{
				get
				{
					string name = base.Name;
					if ( null == name )
					{
						ToggleEditorBase editor = this.Editor as ToggleEditorBase;

						// When no name is set, the editor text is used with its mnemonic markers
						// removed, so "&Save" is read as "Save".
						if ( null != editor )
							name = Utilities.StripMnemonics( editor.Text );
					}

					return name;
				}
				set
				{
					base.Name = value;
				}
			}

			#endregion //Name

			#region DefaultAction

			/// <summary>
			/// Retrieves a string that describes the default action of the object. Not all objects have a default action.
			/// </summary>
			/// <value></value>
			/// <returns>A description of the default action for an object. For example, the default action for a button representing "Print" might be "Click".</returns>
			/// <exception cref="T:System.Security.Permissions.SecurityPermission">
			/// for the ability to access information provided by the accessible application. Associated enumeration: <see cref="F:System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode"/>.
			/// </exception>
			public override string DefaultAction
			{
				get
				{
					ToggleEditorBase editor = this.Editor as ToggleEditorBase;
					CheckState currentState = this.CurrentCheckState;

					// The action text describes the state the next toggle would produce, so a
					// checked two-state box offers "uncheck".
					switch ( ToggleEditorBase.CalculateNextState( currentState, editor.IsThreeState ) )
					{
						case CheckState.Unchecked: return Shared.SR.GetString( "AccessibleActionUncheck" );
						case CheckState.Indeterminate: return Shared.SR.GetString( "AccessibleActionSetIndeterminate" );
					}

					return Shared.SR.GetString( "AccessibleActionCheck" );
				}
			}

			#endregion //DefaultAction

			#endregion //Base Overrides

			#region Methods

			#region DoDefaultAction

			/// <summary>
			/// Performs the default action on this accessible object.
			/// </summary>
			/// <exception cref="T:System.Security.Permissions.SecurityPermission">
			/// for the ability to access information provided by the accessible application. Associated enumeration: <see cref="F:System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode"/>.
			/// </exception>
			/// <filterpriority>2</filterpriority>
			public override void DoDefaultAction()
			{
				// The default action does nothing if edit mode cannot be entered. Unlike the
				// automation Toggle, it throws nothing.
				if ( !this.EnterEditMode() )
					return;

				ToggleEditorBase editor = this.Editor as ToggleEditorBase;
				// SetNextState is used here, so the read-only and AllowAllUp rules apply to this
				// action as they do to the keyboard.
				editor.SetNextState();
			}

			#endregion //DoDefaultAction

			#endregion //Methods

			#region Private Properties

			#region CurrentCheckState

			private CheckState CurrentCheckState
			{
				get
				{
					ToggleEditorBase editor = this.Editor as ToggleEditorBase;
					if ( this.IsInEditMode )
						return editor.CheckState;

					object value = editor.GetDataFilteredDestinationValue( ConversionDirection.OwnerToEditor, this.Owner, this.OwnerContext );
					return ToggleEditorBase.CalculateCheckState( value, editor, this.Owner, this.OwnerContext );
				}
			}

			#endregion //CurrentCheckState

			#endregion //Private Properties
		}

		#endregion // UIAutomationAccessibleObject
	}

	#endregion ToggleEditorBase
}
