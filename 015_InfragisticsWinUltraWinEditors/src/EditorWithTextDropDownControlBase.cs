#region Using directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A base class for Ultra controls that use an embeddable editor with an edit portion and a drop down.
	///<para class="body">The element class for this class is EditorWithTextDropDownControlUIElementBase</para>
	///</summary>
	public abstract class EditorWithTextDropDownControlBase : TextEditorControlBase, IProvidesEmbeddableEditor
	{
		#region Constants
		/// <summary>
		/// Default size is 144 by 21 pixels, returned by DefaultSize.
		/// </summary>
		internal static readonly int defaultDropDownBasedControlWidth = 144;
		internal static readonly int defaultDropDownBasedControlHeight = 21;

		private const UIElementBorderStyle defaultBorderStyle = UIElementBorderStyle.Default;
		private const int defaultMaxLength = 32767;
		private const ButtonAlignment defaultDropDownButtonAlignment = ButtonAlignment.Right;
		private const DropDownListAlignment defaultDropDownListAlignment = DropDownListAlignment.Default;
		private const ButtonDisplayStyle defaultDropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
		private const DropDownStyle defaultDropDownStyle = DropDownStyle.DropDown;
		private const UIElementButtonStyle defaultButtonStyle = UIElementButtonStyle.Default;
		private const EmbeddableElementDisplayStyle defaultDisplayStyle = EmbeddableElementDisplayStyle.Default;
		private const bool defaultAlwaysInEditMode = false;
		private const bool defaultNullable = false;
		#endregion // Constants

		#region Member Variables

		private AppearanceHolder buttonAppearance = null;

		private ButtonAlignment dropdownButtonAlignment = defaultDropDownButtonAlignment;

		private ButtonDisplayStyle dropdownButtonDisplayStyle = defaultDropDownButtonDisplayStyle;
		private DropDownStyle dropdownStyle = defaultDropDownStyle;
		private UIElementButtonStyle buttonStyle = defaultButtonStyle;

		private static readonly object EVENT_SELECTIONCHANGECOMMITTED = new object();
		private static readonly object EVENT_SELECTIONCHANGED = new object();
		private static readonly object EVENT_BEFOREDROPDOWN = new object();
		private static readonly object EVENT_AFTERDROPDOWN = new object();
		private static readonly object EVENT_AFTERCLOSEUP = new object();

		#region SelectionChangeCommittedEventHandler

		private EventHandler selectionChangeCommittedEventHandler = null;

		#endregion // SelectionChangeCommittedEventHandler
		#region SelectionChangedEventHandler

		private EventHandler selectionChangedEventHandler = null;

		#endregion // SelectionChangedEventHandler
		#region BeforeDropDownEventHandler

		private CancelEventHandler beforeDropDownEventHandler = null;

		#endregion // BeforeDropDownEventHandler
		#region AfterDropDownEventHandler

		private EventHandler afterDropDownEventHandler = null;

		#endregion // AfterDropDownEventHandler
		#region AfterCloseUpEventHandler

		private EventHandler afterCloseUpEventHandler = null;

		#endregion // AfterCloseUpEventHandler

        #endregion // Member Variables

		#region Events

		#region SelectionChangeCommitted

			/// <summary>
			/// Occurs when the user changes the selection and commits it (e.g. by pressing enter or tab).
			/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_SelectionChangeCommitted")]
		public virtual event System.EventHandler SelectionChangeCommitted
		{
			add { this.Events.AddHandler( EVENT_SELECTIONCHANGECOMMITTED, value ); }
			remove { this.Events.RemoveHandler( EVENT_SELECTIONCHANGECOMMITTED, value ); }
		}

		#endregion // SelectionChangeCommitted
		#region SelectionChanged
	
			/// <summary>
			/// Occurs when the value of SelectedItem or SelectedText changes.
			/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_SelectionChanged")]
		public virtual event System.EventHandler SelectionChanged
		{
			add { this.Events.AddHandler( EVENT_SELECTIONCHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_SELECTIONCHANGED, value ); }
		}

		#endregion // SelectionChanged
		#region BeforeDropDown

			/// <summary>
			/// Occurs before the drop down for an editor in 'DropDownList', 'DropDown' or 'DropDownValidate' mode opens.
			/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_BeforeDropDown")]
		public event CancelEventHandler BeforeDropDown
		{
			add { this.Events.AddHandler( EVENT_BEFOREDROPDOWN, value ); }
			remove { this.Events.RemoveHandler( EVENT_BEFOREDROPDOWN, value ); }
		}

		#endregion // BeforeDropDown
		#region AfterDropDown
		
			/// <summary>
			/// Occurs after the drop down portion of an editor in 'DropDownList', 'DropDown' or 'DropDownValidate' mode opens.
			/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_AfterDropDown")]
		public event System.EventHandler AfterDropDown
		{
			add { this.Events.AddHandler( EVENT_AFTERDROPDOWN, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERDROPDOWN, value ); }
		}

		#endregion // AfterDropDown
		#region AfterCloseUp

			/// <summary>
			/// Occurs after the drop down portion of an editor in 'DropDownList', 'DropDown' or 'DropDownValidate' mode closes.
			/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_AfterCloseUp")]
		public event System.EventHandler AfterCloseUp
		{
			add { this.Events.AddHandler( EVENT_AFTERCLOSEUP, value ); }
			remove { this.Events.RemoveHandler( EVENT_AFTERCLOSEUP, value ); }
		}

		#endregion // AfterCloseUp
			
		#endregion  // Events

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the EditorWithTextDropDownControlBase class.
        /// </summary>
		protected EditorWithTextDropDownControlBase( ) : base( )
		{
			// The control must be selectable so that gaining focus can start edit mode.
			this.SetStyle( ControlStyles.Selectable, true );

			// The dedicated editor's events are relayed through the cached handler instances, so
			// the same delegates can later be removed.
			ControlEditor.SelectionChanged += this.SelectionChangedEventHandler;
			ControlEditor.BeforeDropDown += this.BeforeDropDownEventHandler;
			ControlEditor.AfterCloseUp += this.AfterCloseUpEventHandler;
			ControlEditor.AfterDropDown += this.AfterDropDownEventHandler;
		}

		#endregion // Constructors

		#region Base overrides

		#region MainElement

			/// <summary>
			/// Overridden. Returns the top ControlUIElementBase object.
			/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// Created lazily on first access, so any member touching ControlUIElement builds
				// the element tree.
				if ( null == this.mainElement )
					this.mainElement = new EditorWithTextDropDownControlUIElementBase( this );

				return this.mainElement as ControlUIElementBase;
			}
		}
		#endregion // MainElement

		#region Control

		#region DropDownButtonDisplayStyle

		/// <summary>
			///	Determines when the drop down button appears in the editor element.		
			/// </summary>
			/// <value>The default value is <b>ButtonDisplayStyle.Always</b></value>
			/// <remarks>
			/// <p class="body">When set to <b>Never</b>, the drop down button is not included in the editor.</p>
			/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public Infragistics.Win.ButtonDisplayStyle DropDownButtonDisplayStyle
		{
			get
			{
				return this.dropdownButtonDisplayStyle;
			}

			set
			{
				if ( this.dropdownButtonDisplayStyle != value )
				{
					this.dropdownButtonDisplayStyle = value;

					// Only the display style Never removes the button from the editors; every
					// other style keeps it included.
					if ( this.HasInternalEditor )
						((EditorWithTextAndDropDownBase)this.InternalEditor).IncludeDropDownButton = ( ButtonDisplayStyle.Never != value);

					if ( this.HasExternalEditor )
						((EditorWithTextAndDropDownBase)this.ExternalEditor).IncludeDropDownButton = ( ButtonDisplayStyle.Never != value );

					this.ControlUIElement.DirtyChildElements( true );
					this.NotifyPropChange(PropertyID.DropDownButtonDisplayStyle);
				}
			}
		}

		#endregion // DropDownButtonDisplayStyle
		#region ButtonStyle

		/// <summary>
		/// Determines the appearance of the button (i.e.  the down arrow) on the editor button.
		/// </summary>
		/// <value>The default is <b>UIElementButtonStyle.Default</b></value>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}

			set
			{
				if ( this.buttonStyle != value )
				{
					this.buttonStyle = value;

					// we need to do this since all the style related properties
					// are cached on the element
					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.ButtonStyle );
				}
			}
		}
		#endregion // ButtonStyle
		#region DropDownButtonAlignment

		/// <summary>
		///	Determines the alignment of the button in the element as it relates to the edit portion of the editor element.		
		/// </summary>
		/// <value>The default is <b>ButtonAlignment.Right</b></value>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public ButtonAlignment DropDownButtonAlignment
		{
			get
			{
				return this.dropdownButtonAlignment;
			}

			set
			{
				if ( this.dropdownButtonAlignment != value )
				{
					this.dropdownButtonAlignment = value;

					// Set the alignment on the control dedicated editor too.
					//
					((EditorWithTextAndDropDownBase)this.ControlEditor).ButtonAlignment = value;

					// Also set the alignment on the provided editor.
					//
					((EditorWithTextAndDropDownBase)this.ProvidedEditor).ButtonAlignment = value;

					this.ControlUIElement.DirtyChildElements( true );
					this.NotifyPropChange( PropertyID.DropDownButtonAlignment );
				}
			}
		}

		#endregion // DropDownButtonAlignment
		#region DropDownStyle

		/// <summary>
		/// Returns or sets a value that determines the behavior of the drop-down window and whether new values can only be selected or can typed in as well.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_DropDownStyle")]
		[LocalizedCategory("LC_Behavior")]
		public virtual DropDownStyle DropDownStyle
		{
			get
			{
				return this.dropdownStyle;
			}

			set
			{
				if ( value != this.dropdownStyle )
				{
					this.dropdownStyle = value;

					// A style change ends any edit in progress and applies the pending value,
					// because the edit session was set up for the old style.
					if ( this.Editor.IsInEditMode )
						this.Editor.ExitEditMode( true, true );

					this.ControlUIElement.DirtyChildElements( true );
					this.NotifyPropChange(PropertyID.DropDownStyle);
				}
			}
		}

		#endregion // DropDownStyle
		#region Other Control Properties and Methods

		[Browsable( false )]
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
				return new Size( 
					defaultDropDownBasedControlWidth,
					defaultDropDownBasedControlHeight 
				);
			}
		}

		#endregion // Other Control Properties and Methods 
				
		#endregion // Control

		#endregion // Base overrides

		#region Methods		
		#region Dispose

		protected override void Dispose( bool disposing ) 
		{
			// The element is disposed only when disposing is true.
			if ( !disposing )
				return;
			
			if ( !this.ControlUIElement.Disposed )
				this.ControlUIElement.Dispose();

			base.Dispose( disposing );
		}

		#endregion // Dispose
		#region IsInputKey

		protected override bool IsInputKey( Keys keyData )
		{					
			// The && binds tighter than ||, so F4, Tab and Shift+Tab are always input keys, and
			// Escape is one only while the internal editor is dropped down. This lets
			// OnEditorKeyDown see these keys instead of dialog navigation.
			if ( ( keyData == Keys.F4 || keyData == Keys.Escape && this.InternalEditor.IsDroppedDown )
				|| keyData == Keys.Tab || keyData == ( Keys.Tab | Keys.Shift ) )
			{
				return true;
			}

			// Every other key is an input key only if the control editor says so.
			return ( this.ControlEditor.IsInputKey( keyData ) );
		}

		#endregion // IsInputKey
		#region IsInputChar

		protected override bool IsInputChar( char charCode )
		{
			// Alt combinations stay out of the editor so mnemonics and menu access keys still
			// work.
			if ( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			return true;
		}

		#endregion // IsInputChar
		#region OnGotFocus

		protected override void OnGotFocus( EventArgs e )
		{
			base.OnGotFocus( e );

			if ( this.dontEnterEditModeOnFocus )
				return;

			if( !this.ControlEditor.IsInEditMode )
			{
				// Edit mode needs the editor element. If the element tree has not been built yet,
				// nothing happens here and OnEnter retries after verifying the elements.
				EditorWithTextAndDropDownUIElementBase editorElem = this.GetControlUIElement().GetDescendant( 
					typeof( EditorWithTextAndDropDownUIElementBase ) ) as EditorWithTextAndDropDownUIElementBase;

				if ( null != editorElem )
					this.ControlEditor.EnterEditMode( editorElem );
			}

			// If the editor can not take focus, exit edit mode without losing focus.
			//
			if ( ControlEditor.IsInEditMode && ControlEditor.CanFocus && ! ControlEditor.Focus( ) )
			{
				this.ControlEditor.ExitEditMode( false, true );
			}	
		}
        
		#endregion // OnGotFocus
		#region OnEnter

		protected override void OnEnter( EventArgs e ) 
		{
			base.OnEnter (e);

			if ( this.dontEnterEditModeOnFocus )
				return;

			// Mark the control ui element dirty and verify the children. In case someone sets the
			// editor property in enter or focus events, then the element will end up having stale
			// editor reference.
			//
			this.ControlUIElement.DirtyChildElements( true );
			this.ControlUIElement.VerifyChildElements( true );

			// If verifying didn't create the child elements, then update the control.
			//
			if ( 0 == this.ControlUIElement.ChildElements.Count )
				this.Update( );

			// Enter the edit mode.
			//
			EditorWithTextAndDropDownUIElementBase editorElem = this.ControlUIElement.GetDescendant( 
				typeof( EditorWithTextAndDropDownUIElementBase ) ) as EditorWithTextAndDropDownUIElementBase;
			if ( null != editorElem && ! this.ControlEditor.IsInEditMode )
				this.ControlEditor.EnterEditMode( editorElem );
		}

		#endregion // OnEnter
		#region OnLeave

		protected override void OnLeave( EventArgs e )
		{
			// If user doesn't want to always be in the edit mode, then exit the edit mode here
			//
			if ( this.ControlEditor.IsInEditMode && !this.AlwaysInEditMode )
				this.ControlEditor.ExitEditMode( false, true );

			// Mark the ui element dirty.
			//
			this.ControlUIElement.DirtyChildElements( true );

			base.OnLeave( e );
		}

		#endregion // OnLeave
		#region OnKeyDown

		protected override void OnKeyDown( KeyEventArgs e )
		{
			base.OnKeyDown( e );
		}
		
		#endregion // OnKeyDown
		#region OnKeyPress

		protected override void OnKeyPress( KeyPressEventArgs e )
		{
			base.OnKeyPress( e );
        }

		#endregion // OnKeyPress
		#region DropDown

			/// <summary>
			///	Gives the control input focus and drops down the list associated with the current editor.
			/// </summary>
			/// <returns>False if the editor is not in edit mode; otherwise the result of dropping down the editor.</returns>
        public bool DropDown( )
        {
			// Give the control input focus.
			//
			this.Focus( );

            if ( ! this.ControlEditor.IsInEditMode )
                return false;

			return this.ControlEditor.DropDown( );
		}

		#endregion // DropDown
		#region CloseUp

		/// <summary>
		///	Closes up the list associated with the current editor if it is dropped down. 
		/// </summary>
		public void CloseUp()
		{
            // CloseUp does nothing outside edit mode.
            if ( ! this.ControlEditor.IsInEditMode )
                return;

			this.ControlEditor.CloseUp( );
		}

		#endregion // CloseUp	
		#endregion // Methods
		
		#region Properties
		#region Text - Override

		#region Value

		/// <summary>
		/// Gets or sets the value associated with the control.
		/// </summary>
		[
		LocalizedDescription("LD_EditorWithTextDropDownControlBase_P_Value"),
		LocalizedCategory("LC_Data"),		
		DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden),
		Browsable( false ),
		Bindable( true ),
		]	
		public override object Value
		{
			get 
			{
				object val;
				// A derived class can supply its own value by returning true, for example a typed
				// value that is not the text.
				bool isValOverriden = this.InternalGetValue( out val );
				if ( isValOverriden )
					return val;

				// If the Value is null and the Text is empty string, then return null.
				//
				if ( this.Nullable && 0 == this.Text.Length )
					return null;

				// Return Text as is if the Text can be an empty string (e.g. UltraTextEditor) or
				// the user has not explicitly set Nullable to false.
				//
				return this.Text;
			}

			set 
			{
				// When a derived class does not store the value itself, it goes into Text: null
				// and DBNull both become an empty string, and other values are formatted by the
				// control editor for this owner.
				bool success = this.InternalSetValue( value );
				if ( !success )
				{
					if ( null != value && DBNull.Value != value )
						this.Text = this.ControlEditor.DataValueToText( value, this.Owner, null );
					else
						this.Text = string.Empty;
				}

				// Need to cause the element to get dirty, since the element's dirtyness 
				// depends on the editor's text
				// 
				if ( null != this.ControlUIElement )
					this.ControlUIElement.DirtyChildElements( );

				// We need to do this so the appearance
				// will resolve on base controls
				this.NotifyPropChange( PropertyID.Value );
			}	
		}
		
		#endregion // Value

		#endregion // Text - Override

		#region Text - Hiddening & Overriding & Shoulding & Resetting
		
		#region TextChanged event & Obsoleting it

			/// <summary>
			/// Obsolete. Please use ValueChanged event instead.
			/// </summary>
		[ Browsable( false ), EditorBrowsable( EditorBrowsableState.Never ) ] // can't access anymore as we override Text property and hide it from designer.
		public new event System.EventHandler TextChanged
		{
			add { base.TextChanged += value; }
			remove { base.TextChanged -= value; }
		}

		#endregion // TextChanged event & Obsoleting it
		
		#endregion // Text - Hiddening & Overriding & Shoulding & Resetting
				
		#region ButtonStyleResolved
		internal UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				// An unset button style falls back to the control's style role, and then to
				// WindowsCommandDefaultToAppearanceButtonStyle.
				return StyleUtils.GetResolvedButtonStyle( this, 
					StyleUtils.GetMainRole( this ), this.buttonStyle, 
					UIElementButtonStyle.WindowsCommandDefaultToAppearanceButtonStyle );
			}
		}
		#endregion ButtonStyleResolved

		#region ResetDropDownButtonAlignment

		/// <summary>
		/// Resets the property to its default value which is Right.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDropDownButtonAlignment( )
		{
			this.DropDownButtonAlignment = defaultDropDownButtonAlignment;
		}

		#endregion // ResetDropDownButtonAlignment
		#region ResetDropDownButtonDisplayStyle
		/// <summary>
		/// Resets the property to its default value which is Always. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDropDownButtonDisplayStyle( )
		{
			// Unlike the property setter, this reset writes the field directly, so it sends no
			// property-change notice.
			this.dropdownButtonDisplayStyle = defaultDropDownButtonDisplayStyle;

			if ( this.HasInternalEditor )
				((EditorWithTextAndDropDownBase)this.InternalEditor).IncludeDropDownButton = ( ButtonDisplayStyle.Never != defaultDropDownButtonDisplayStyle );

			if ( this.HasExternalEditor )
				((EditorWithTextAndDropDownBase)this.ExternalEditor).IncludeDropDownButton = ( ButtonDisplayStyle.Never != defaultDropDownButtonDisplayStyle );

			this.ControlUIElement.DirtyChildElements( true );
		}

		#endregion // ResetDropDownButtonDisplayStyle
		#region ResetDropDownStyle

		/// <summary>
		/// Resets the property to its default value which is DropDown.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDropDownStyle( )
		{
			// The property setter already dirties the elements when the style changes; this call
			// also covers the case where the style is already the default.
			this.DropDownStyle = defaultDropDownStyle;

			mainElement.DirtyChildElements( true );
		}

		#endregion // ResetDropDownStyle
		#region ResetButtonStyle
		/// <summary>
		/// Resets the property to its default value which is Default.
		/// The default is UIElementButtonStyle.Default.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonStyle( )
		{
			// The field is written directly, so no ButtonStyle property-change notice is raised.
			this.buttonStyle = defaultButtonStyle;
			this.ControlUIElement.DirtyChildElements( true );
		}

		#endregion // ResetButtonStyle
		#region Shoulding Methods
		
		#region ShouldSerializeDropDownButtonAlignment

		/// <summary>
		/// Returns a boolean indicating whether the property needs to be serialized
		/// </summary>
		/// <returns>True if the property is not set to its default value.</returns>
		protected bool ShouldSerializeDropDownButtonAlignment( ) 
		{
			return this.dropdownButtonAlignment != defaultDropDownButtonAlignment;
		}

		#endregion // ShouldSerializeDropDownButtonAlignment
		#region ShouldSerializeDropDownButtonDisplayStyle
		/// <summary>
		/// Returns a boolean indicating whether the property needs to be serialized
		/// </summary>
		/// <returns>True if property value needs to be serialized since it is not set to its default
		/// value</returns>
		protected bool ShouldSerializeDropDownButtonDisplayStyle( ) 
		{
			return this.dropdownButtonDisplayStyle != defaultDropDownButtonDisplayStyle;
		}
		#endregion // ShouldSerializeDropDownButtonDisplayStyle
		#region ShouldSerializeButtonStyle

		/// <summary>
		/// Returns a boolean indicating whether the property needs to be serialized
		/// </summary>
		/// <returns>True if the property is not set to its default value.</returns>
		protected bool ShouldSerializeButtonStyle()
		{
			return ( this.buttonStyle != defaultButtonStyle );
		}

		#endregion // ShouldSerializeButtonStyle
		#region ShouldSerializeDropDownStyle
		/// <summary>
		/// Returns a boolean indicating whether the property needs to be serialized
		/// </summary>
		/// <returns>True if the property is not set to its default value.</returns>
		protected bool ShouldSerializeDropDownStyle()
		{
			return ( this.dropdownStyle != defaultDropDownStyle );		
		}

		#endregion // ShouldSerializeDropDownStyle 
		#endregion // Shoulding Methods

		#endregion // Properties		

		#region Privates/Internals
		#region InternalOnLeave

		internal void InternalOnLeave( )
		{
			// Lets callers outside the focus system run the same leave logic.
			this.OnLeave( new EventArgs( ) );
		}

		#endregion // InternalOnLeave
		#region ResolveButtonAppearance

		/// <summary>
		/// Resolves the appearance of the drop down button.
		/// </summary>
		/// <param name="appearance">AppearanceData object that needs to be populated.</param>
		/// <param name="requestedProps">Flags specifying the appearance properties to be resolved.</param>
		public void ResolveButtonAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// Merge in any new property settings from the button appearance.
			//
			if ( this.HasButtonAppearance )
				this.ButtonAppearance.MergeData ( ref appearance, ref requestedProps );

			// Set border colors
			// 
			if ( 0 != ( AppearancePropFlags.BorderColor3DBase & requestedProps ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ))
			{
				// There's no border so set it to control color
				//
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps = (AppearancePropFlags)(requestedProps & ~( AppearancePropFlags.BorderColor3DBase) ) ;	
			}

			// Get the text HAlign's default
			// 
			if ( 0 != ( AppearancePropFlags.TextHAlign & requestedProps ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ))
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps = (AppearancePropFlags)(requestedProps & ~( AppearancePropFlags.TextHAlign) ) ;	
			}

			// Get the text VAlign's default
			// 
			if ( 0 != ( AppearancePropFlags.TextVAlign & requestedProps ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = (AppearancePropFlags)(requestedProps & ~( AppearancePropFlags.TextVAlign) ) ;	
			}

			// Get the image's HAlign
			// 
			if ( 0 != ( AppearancePropFlags.ImageHAlign & requestedProps ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign) )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps = (AppearancePropFlags)(requestedProps & ~( AppearancePropFlags.ImageHAlign) );	
			}

			// Get the image's VAlign
			// 
			if ( 0 != ( AppearancePropFlags.ImageVAlign & requestedProps ) &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign))
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = (AppearancePropFlags)(requestedProps & ~( AppearancePropFlags.ImageVAlign) ) ;	
			}

			// Resolve anything that has not been found so far from the current font.
			//
			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );		
		}
		#endregion // ResolveButtonAppearance

		#endregion // Privates/Internals

		#region Public/Private
		#region ButtonAppearance

		/// <summary>
		/// Returns or sets the appearance object used to define the formatting/display characteristics for the button
		/// </summary>
		/// <remarks>
		///	<p class="body">If not set, this property returns a default Appearance object with all properties unset.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				// The holder is created on first read, so reading ButtonAppearance makes
				// HasButtonAppearance true even if nothing is set.
				if ( null == this.buttonAppearance )
				{
					this.buttonAppearance = new AppearanceHolder();

					this.buttonAppearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The collection is reassigned on every read so the holder always resolves against
				// the control's current Appearances.
				this.buttonAppearance.Collection = this.Appearances;
				return this.buttonAppearance.Appearance;
			}

			set
			{
				// Assignment goes ahead when there is no holder, the holder has no appearance, or
				// the value differs.
				if ( null == this.buttonAppearance || !this.buttonAppearance.HasAppearance || value != this.buttonAppearance.Appearance )
				{
					// Need to add the property change listener
					//
					if ( null == buttonAppearance ) 
					{
						this.buttonAppearance = new AppearanceHolder();
						this.buttonAppearance.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.buttonAppearance.Collection = this.Appearances;
					this.buttonAppearance.Appearance = value;

					this.ControlUIElement.Invalidate();
				}
			}
		}

		#endregion // ButtonAppearance
		#region HasButtonAppearance
		
			/// <summary>
			/// Indicates whether the ButtonAppearance property has been set to a custom appearance
			/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonAppearance
		{
			get
			{
				// This checks only that a holder exists, not that any property is set;
				// ShouldSerializeButtonAppearance asks the holder itself.
				return ( null != this.buttonAppearance );
			}
		}

		#endregion // HasButtonAppearance
		#region ShouldSerializeButtonAppearance
		/// <summary>
		/// Returns true if ButtonAppearance needs to be serialized
		/// </summary>
		/// <returns>True if the button appearance needs to be serialized.</returns>
		protected bool ShouldSerializeButtonAppearance()
		{
			return ( this.HasButtonAppearance && this.buttonAppearance.ShouldSerialize() );
		}

		#endregion // ShouldSerializeButtonAppearance
		#region ResetButtonAppearance

		/// <summary>
		/// Resets the ButtonAppearance property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetButtonAppearance( )
		{
			if ( this.HasButtonAppearance )
			{
				// The holder is reset but kept, so HasButtonAppearance stays true afterwards.
				buttonAppearance.Reset( );

				// Dirty the ui element as well.
				//
				this.ControlUIElement.DirtyChildElements( );
			}
		}

		#endregion // ResetButtonAppearance

		#region SelectionChangeCommittedEventHandler

		/// <summary>
		/// Returns a SelectionChangeCommitted event handler that can
		/// be used to subscribe and unsubscribe to the editor.
		/// </summary>
		protected System.EventHandler SelectionChangeCommittedEventHandler
		{
			get
			{
				// Each handler is created once and cached, so a handler passed to the editor for
				// subscribing equals the one later passed for unsubscribing.
				if ( null == this.selectionChangeCommittedEventHandler )
					this.selectionChangeCommittedEventHandler = new System.EventHandler( this.OnSelectionChangeCommitted );

				return this.selectionChangeCommittedEventHandler;
			}
		}

		private void OnSelectionChangeCommitted( object sender, EventArgs args ) 
		{
			this.OnSelectionChangeCommitted( args );
		}

		/// <summary>
		/// Called when SelectionChangeCommitted event is generated by the dedicated editor.
		/// </summary>
		/// <param name="args">EventArgs.</param>
		protected virtual void OnSelectionChangeCommitted( EventArgs args ) 
		{
			this.FireSelectionChangeCommitted( args );
		}

		/// <summary>
		/// Fires SelectionChangeCommitted event.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected internal virtual void FireSelectionChangeCommitted( EventArgs e )
		{
			// Handlers are held in the control's Events list and keyed by the static objects
			// above; a null entry means nobody subscribed.
			EventHandler eh = (EventHandler)this.Events[ EVENT_SELECTIONCHANGECOMMITTED ];
			if ( null != eh )
				eh( this, e );
		}

		#endregion // SelectionChangeCommittedEventHandler
		#region SelectionChangedEventHandler

		/// <summary>
		/// Returns a SelectionChanged event handler that can
		/// be used to subscribe and unsubscribe to the editor.
		/// </summary>
		protected System.EventHandler SelectionChangedEventHandler
		{
			get
			{
				if ( null == this.selectionChangedEventHandler )
					this.selectionChangedEventHandler = new System.EventHandler( this.OnSelectionChanged );

				return this.selectionChangedEventHandler;
			}
		}

		private void OnSelectionChanged( object sender, EventArgs args ) 
		{
			this.OnSelectionChanged( args );
		}

		/// <summary>
		/// Called when SelectionChanged event is generated by the dedicated editor.
		/// </summary>
		/// <param name="args">EventArgs.</param>
		protected virtual void OnSelectionChanged( EventArgs args ) 
		{
			this.FireSelectionChanged( args );
		}

		/// <summary>
		/// Fires SelectionChanged event.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected internal virtual void FireSelectionChanged( EventArgs e )
		{
			EventHandler eh = (EventHandler)this.Events[ EVENT_SELECTIONCHANGED ];
			if ( null != eh )
				eh( this, e );
		}

		#endregion // SelectionChangedEventHandler
		#region OnValueChanged

		protected override void OnValueChanged( EventArgs args )
		{
			// Text is kept as edit text, so a valid non-null value is converted through the editor
			// and owner. If a Nullable control converts to an empty edit text, the stored text
			// becomes null instead of an empty string.
			if ( this.ControlEditor.IsValid && null != this.ControlEditor.Value )
			{
				// Since the Control.Text is the edit text we need to convert to the edit text.
				// 
				this.SetText( this.ControlEditor.DataValueToText( this.ControlEditor.Value, this.Owner, null ) );					

				if ( this.ControlEditor.CurrentEditText == string.Empty && this.Nullable )
					this.SetText( null );

				// TextChanged is raised directly because SetText is used here rather than the Text
				// setter.
				base.OnTextChanged( new EventArgs() );	
			}
			// When a data filter handles the conversion, only clear the stored text so
			// the user's input is kept.
			//
			else if ( null != this.DataFilter && Infragistics.Win.DefaultableBoolean.True == this.ControlEditor.CanHandleConversionInternal( Infragistics.Win.ConversionDirection.EditorToDisplay ) )
			{
				this.textValue = string.Empty;
			}
			else
				this.Text = string.Empty;

			// Modified is set and ValueChanged fires on every path, including the cleared ones.
			this.Modified = true;

			this.FireValueChanged( args );
		}

		#endregion // OnValueChanged
		#region BeforeDropDownEventHandler

		/// <summary>
		/// Returns a BeforeDropDown event handler that can
		/// be used to subscribe and unsubscribe to the editor.
		/// </summary>
		protected System.ComponentModel.CancelEventHandler BeforeDropDownEventHandler
		{
			get
			{
				if ( null == this.beforeDropDownEventHandler )
					this.beforeDropDownEventHandler = new System.ComponentModel.CancelEventHandler( this.OnBeforeDropDown );

				return this.beforeDropDownEventHandler;
			}
		}

		private void OnBeforeDropDown( object sender, System.ComponentModel.CancelEventArgs args ) 
		{
			this.OnBeforeDropDown( args );
		}

		/// <summary>
		/// Called when BeforeDropDown is generated by the dedicated editor.
		/// </summary>
		/// <param name="args">EventArgs</param>
		protected virtual void OnBeforeDropDown( System.ComponentModel.CancelEventArgs args ) 
		{
			this.FireBeforeDropDown( args );
		}

		/// <summary>
		/// Fires BeforeDropDown event.
		/// </summary>
		/// <param name="e">CancelEventArgs.</param>
		protected internal virtual void FireBeforeDropDown( System.ComponentModel.CancelEventArgs e )
		{
			// A BeforeDropDown subscriber can set Cancel on the shared args, which the editor
			// receives back.
			System.ComponentModel.CancelEventHandler eh = (System.ComponentModel.CancelEventHandler)this.Events[
				EVENT_BEFOREDROPDOWN ];
			if ( null != eh )
				eh( this, e );
		}

		#endregion // BeforeDropDownEventHandler 
		#region AfterDropDownEventHandler

		/// <summary>
		/// Returns an AfterDropDown event handler that can
		/// be used to subscribe and unsubscribe to the editor.
		/// </summary>
		protected System.EventHandler AfterDropDownEventHandler
		{
			get
			{
				if ( null == this.afterDropDownEventHandler )
					this.afterDropDownEventHandler = new System.EventHandler( this.OnAfterDropDown );

				return this.afterDropDownEventHandler;
			}
		}

		private void OnAfterDropDown( object sender, System.EventArgs args ) 
		{
			this.OnAfterDropDown( args );
		}

		/// <summary>
		/// Called when AfterDropDown is generated by the dedicated editor.
		/// </summary>
		/// <param name="args">EventArgs</param>
		protected virtual void OnAfterDropDown( System.EventArgs args ) 
		{
			this.FireAfterDropDown( args );
		}

		/// <summary>
		/// Fires AfterDropDown event.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected internal virtual void FireAfterDropDown( EventArgs e )
		{
			System.EventHandler eh = (System.EventHandler)this.Events[
				EVENT_AFTERDROPDOWN ];
			if ( null != eh )
				eh( this, e );
		}

		#endregion // AfterDropDownEventHandler
		#region AfterCloseUpEventHandler

		/// <summary>
		/// Returns an AfterCloseUp event handler that can
		/// be used to subscribe and unsubscribe to the editor.
		/// </summary>
		protected System.EventHandler AfterCloseUpEventHandler
		{
			get
			{
				if ( null == this.afterCloseUpEventHandler )
					this.afterCloseUpEventHandler = new System.EventHandler( this.OnAfterCloseUp );

				return this.afterCloseUpEventHandler;
			}
		}

		private void OnAfterCloseUp( object sender, System.EventArgs args ) 
		{
			this.OnAfterCloseUp( args );
		}

		/// <summary>
		/// Called when AfterCloseUp is generated by the dedicated editor.
		/// </summary>
		/// <param name="args">EventArgs</param>
		protected virtual void OnAfterCloseUp( System.EventArgs args ) 
		{
			this.FireAfterCloseUp( args );
		}

		/// <summary>
		/// Fires AfterCloseUp event.
		/// </summary>
		/// <param name="e">EventArgs.</param>
		protected internal virtual void FireAfterCloseUp( EventArgs e )
		{
			System.EventHandler eh = (System.EventHandler)this.Events[
				EVENT_AFTERCLOSEUP ];
			if ( null != eh )
				eh( this, e );
		}

		#endregion // AfterCloseUpEventHandler

		#region OnEditorKeyDown

		// Handle navigation keys
		//
		protected override void OnEditorKeyDown( KeyEventArgs args )
		{
			// Control-level KeyDown handlers run first, and any of them can set Handled to stop
			// F4, Escape and Tab processing.
			this.OnKeyDown( args );

			// If somebody handles the key in the OnKeyDown, we shouldn't handle the 
			// key any further
			//
			if ( args.Handled )
				return;

			// F4 toggles the list: it closes an open list and opens a closed one.
			if ( args.KeyData == Keys.F4 )
			{
				if ( this.ControlEditor.IsDroppedDown )
					this.ControlEditor.CloseUp( );
				else
					this.ControlEditor.DropDown( );
            
				args.Handled = true;
				return;
			}

			// Escape is consumed only while the list is open; otherwise it goes on to the text box
			// listener.
			if ( args.KeyData == Keys.Escape && this.ControlEditor.IsDroppedDown )
			{
				this.ControlEditor.CloseUp( );
				args.Handled = true;
				return;
			}

			// Handle Tab Keys here
			//
			bool handled = false;

			if ( args.KeyData == Keys.Tab || args.KeyData == ( Keys.Tab | Keys.Shift ) )
			{
				handled = true;

				if ( this.ControlEditor.IsInEditMode && ! this.AlwaysInEditMode )
				{
					// While a color picker's drop-down is open, Tab returns here without leaving
					// edit mode or moving focus, so the drop-down keeps the key.
					ColorPickerEditor colorPickerEditor = this.ControlEditor as ColorPickerEditor;
					if ( null != colorPickerEditor && colorPickerEditor.IsDroppedDown )
						return;

					this.ControlEditor.ExitEditMode( false, true );
				}

				// Shift is read from the live keyboard state, not from args.KeyData.
				bool forward = true;

				if ( ( Control.ModifierKeys & Keys.Shift ) == Keys.Shift )
					forward = false;

				// Check whether the control is inside a user control.
				//
				try
				{
					// The dontEnterEditModeOnFocus flag keeps OnGotFocus and OnEnter from
					// re-entering edit mode during this refocus, so the dialog key can move focus
					// on. The finally block clears the flag even on an early return or an
					// exception.
					if ( TextEditorControlBase.IsOnUserControl( this ) )
					{
						this.dontEnterEditModeOnFocus = true;

						// If focus cannot be taken, the Tab is dropped and args.Handled stays
						// false.
						if ( ! this.Focus( ) )
							return;

						// Inside a user control, the container's dialog-key handling chooses the
						// next control instead of SetFocusToNextControl.
						args.Handled = this.ProcessDialogKey( args.KeyData );
						return;
					}
				}
				finally
				{
					this.dontEnterEditModeOnFocus = false;
				}

				this.SetFocusToNextControl( forward );
			}  


			// Tab and Shift+Tab never reach the text box listener, even when focus did not move.
			if ( handled )
				return;			
			
			IEmbeddableTextBoxListener listener = this.ControlEditor;
            
			listener.OnKeyDown( args );
		}

		#endregion // OnEditorKeyDown
		#region OnEditorMouseDown

		private void OnEditorMouseDown( object sender, EmbeddableMouseDownEventArgs e )
		{
			try
			{
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				this.bypassMouseHandlingValue = false;
			}
		}

		#endregion // OnEditorMouseDown
		#region OnEditorMouseUp

		private void OnEditorMouseUp( object sender, EmbeddableMouseEventArgs e )
		{
			try
			{
				this.bypassMouseHandlingValue = true;
			}
			finally
			{
				this.bypassMouseHandlingValue = false;
			}
		}

		#endregion // OnEditorMouseUp

		#region CreateOwner

		protected override EmbeddableEditorOwnerBase CreateOwner( )
		{
			// The owner created here is what the embedded editor uses to read values and
			// appearances from this control.
			return new EditorWithTextDropDownControlOwnerBase( this );
		}

		#endregion // CreateOwner
		#endregion // Public/Private
		
		#region Internal Properties

		#region InternalSetValue

		internal virtual bool InternalSetValue( object newVal )
		{
			return false;
		}

		#endregion // InternalSetValue
		#region InternalGetValue

		internal virtual bool InternalGetValue( out object val )
		{
			val = null;
			return false;
		}

		#endregion // InternalGetValue

		#endregion // Internal Properties

	}
}
