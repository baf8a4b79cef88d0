#region Using directives

using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using System.Security.Permissions;


using System.Collections.Generic;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System.Runtime.InteropServices;
#endregion Using directives


namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A common control for selection from a group of mutually exclusive options.
	/// </summary>
	[ToolboxBitmap( typeof( UltraTextEditor ), "ToolboxBitmaps.CLR2.UltraOptionSet.png" )]
	[ UltraLicenseAttribute("UltraOptionSet") ]
    [Designer("Infragistics.Win.UltraWinEditors.UltraOptionSetControlDesigner, Infragistics4.Win.v" + AssemblyVersion.MajorMinor + ".Design, Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKeyToken, typeof(IDesigner))]
    [LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[DefaultEvent("ValueChanged")]
	[DefaultProperty( "Items" ) ]
    [LocalizedDescription("LD_UltraOptionSet")]
	[DefaultBindingProperty( "Value" )]
	[LookupBindingProperties( "DataSource", "DisplayMember", "ValueMember", "Value" )]
	public class UltraOptionSet : UltraControlBase, Infragistics.Win.IProvidesEmbeddableEditor, IUltraLicensedComponent, System.ComponentModel.ISupportInitialize
	{
		#region Constants and Events

		private static readonly bool defaultUseMnemonics = false;
		
		private const int defaultCheckedIndex = -1;
		
		private static readonly object EVENT_VALUECHANGED = new object();
		private static readonly object EVENT_INITIALIZEDATAITEM = new object();

        /// <summary>
        /// Occurs when the checked item has been changed.
        /// </summary>
		[ LocalizedDescription("LD_UltraOptionEditor_E_ValueChanged") ]
		public event System.EventHandler ValueChanged
		{
			add
			{
				this.Events.AddHandler(EVENT_VALUECHANGED, value);
			}

			remove
			{
				this.Events.RemoveHandler(EVENT_VALUECHANGED, value);
			}
		}
		#endregion Constants and Events

		#region Private Members

        private Infragistics.Shared.UltraLicense license;

		private Infragistics.Win.OptionSetEditor optionSetEditor;

		private Infragistics.Win.ValueList internalValueList;

        private Infragistics.Win.UIElementBorderStyle borderStyle;

		private System.ComponentModel.Container components = null;
		
		private System.Drawing.Color transparentColor = System.Drawing.Color.Transparent;
		private bool useMnemonics = defaultUseMnemonics;

		private System.Drawing.Color backColorInternal = System.Drawing.Color.Empty;
		
        private UltraOptionSetUIElement mainElement;

		private int storedCheckedIndex = defaultCheckedIndex;

        private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;

		private Infragistics.Win.OptionSetEditor providedEditor = null;
		private Infragistics.Win.AppearanceHolder appearanceHolder = null;
		private UltraOptionSetControlOwnerInfo ownerInfo = null;

        private GlyphStyle glyphStyle;
        private GlyphInfoBase glyphInfo;
		private bool inInit;

		private OptionSetEditorUIAutomationStub optionSetEditorUIAutomationStub;

		#endregion Private Members

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the UltraOptionSet class.
		/// </summary>
		public UltraOptionSet() : base()
		{
	        try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraOptionSet), this) as Infragistics.Shared.UltraLicense;
			}
			catch(System.IO.FileNotFoundException)
			{
			}

			// This lets the control show a transparent BackColor.
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

        
			// This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
		}

		#endregion Constructor

		#region Methods

		#region InitializeComponent

        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion InitializeComponent

		#region OnKeyDown

		/// <summary>
		/// Called when a key is pressed and id is stored in KeyEventArgs.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			this.OwnerInfo.RaiseKeyDown(e);

			base.OnKeyDown(e);
		}
		#endregion OnKeyDown

		#region OnGotFocus

		/// <summary>
		/// Called when the control gets focus overridden to pass focus to sub-object
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnGotFocus(System.EventArgs e)
		{
            this.OptionSetEditor.Focus();

			this.OnEditorAccessibleEventOccurred( System.Windows.Forms.AccessibleEvents.Focus );

			base.OnGotFocus(e);

			if (this.UIElement != null)
				this.UIElement.DirtyChildElements(true);
		}
		#endregion OnGotFocus

		#region Dispose
		/// <summary>
		/// Disposes of the resources used by the control.
		/// </summary>
		/// <param name="disposing">Determines if the resources are to be disposed.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				// Null out the option set editors when they are no longer being used.
				//
				if ( null != this.optionSetEditor )
				{
					// The handler is detached before disposal so the disposed editor holds no
					// reference back to this control.
					this.optionSetEditor.ValueChanged -= new EventHandler( this.OptionEditor_ValueChanged );
					this.optionSetEditor.Dispose( ); 
					this.optionSetEditor = null;
				}
				if ( null != this.providedEditor )
				{
					this.providedEditor.Dispose( );
					this.providedEditor = null;
				}

				if ( null != this.mainElement )
				{
					this.mainElement.Dispose( );
					this.mainElement = null;
				}

				if ( null != this.internalValueList )
				{
					this.internalValueList.Dispose( );
					this.internalValueList = null;
				}
			}
			
			base.Dispose(disposing);
		}
		#endregion Dispose

		#region OnCreateControl
		/// <summary>
		/// Called when the control is actually to be created
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Once items exist, the first one gets the focus rectangle if none has it yet.
			if ( this.Items.Count > 0 && -1 == this.FocusedIndex )
				this.FocusedIndex = 0;

			// Sync the back color of the control.
			// 
			this.SyncBackColor( );
		}
		#endregion OnCreateControl

		#region ControlUIElement
		/// <summary>
		/// Returns a reference to the UI element of the control
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.mainElement == null )
				{
                    this.mainElement = new UltraOptionSetUIElement(this);
				}  
            
				return this.mainElement;
			}
		}
		#endregion ControlUIElement

		#region ProcessMnemonic
		/// <summary>
		/// Processes mnemonic characters. Overridden to support mnemonics
		/// in this control.
		/// </summary>
		/// <param name="ch">Key that is pressed.</param>
		/// <returns>True if the mnemonic was handled, otherwise false.</returns>
		[UIPermissionAttribute(SecurityAction.InheritanceDemand, Window=UIPermissionWindow.AllWindows)]
		[UIPermissionAttribute(SecurityAction.LinkDemand, Window=UIPermissionWindow.AllWindows)]
		protected override bool ProcessMnemonic(char ch)
		{
			// Without mnemonics or items, the key is passed to the base handling.
			if (this.UseMnemonics == false || this.ValueList.ValueListItems.Count == 0)
				return base.ProcessMnemonic (ch);

			int valueListCount = this.ValueList.ValueListItems.Count;

			for (int i = 0; i < valueListCount; i++)
			{
				string text = this.ValueList.ValueListItems[i].DisplayText;
				if (Control.IsMnemonic(ch, text))
				{
					// If Focus() fails, then return false before further altering the control's state.
					if (!this.Focus())
						return false;

					// make this option the checked one
					this.CheckedIndex = i;

					// in addition, the focus rect should have shifted to this item
					this.FocusedIndex = i;

					return true;
				}
			}                           

			return base.ProcessMnemonic (ch);
		}
		#endregion ProcessMnemonic

		#region IsInputChar
		/// <summary>
		/// Indicates whether this control makes use of char
		/// </summary>
		/// <param name="charCode">The character to test.</param>
		/// <returns>False if the Alt key is pressed, otherwise true.</returns>
		protected override bool IsInputChar(char charCode)
		{ 
			// If Alt is being pressed, it's not input to the control. 
			if ( ( Control.ModifierKeys & Keys.Alt ) == Keys.Alt )
				return false;

			return true;
		}
		#endregion IsInputChar

		#region CreateAccessibilityInstance
		/// <summary>
		/// This is overridden because it is our opinion that the default implementation of the accessibility server object
		/// can not fully expose the object to the flat interface, so we wrote a custom one.
		/// </summary>
		/// <returns>The accessible object of the control.</returns>
		/// <seealso cref="UltraOptionSetControlAccessibleObject"/>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraOptionSetControlAccessibleObject(this);
		}
		#endregion CreateAccessibilityInstance

		#region OnLeave
		/// <summary>
		/// Called when the control leaves focus. Guaranteed to be always called, as opposed to OnLostFocus.
		/// </summary>
		/// <param name="e">Contains event data.</param>
		protected override void OnLeave( EventArgs e )
		{
			this.UIElement.DirtyChildElements();


			base.OnLeave( e );
		}
		#endregion OnLeave

		#region CreateComponentRole
		
		/// <summary>
		/// Creates a component role associated with this instance of a control.
		/// </summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole( )
		{
			return new Infragistics.Win.UltraWinEditors.WinEditorsControlRole( this,
				StyleUtils.ComponentType.UltraOptionSet );
		}
		#endregion // CreateComponentRole
		
		#region BackColor
		/// <summary>
		/// Gets or sets the background color for the control.
		/// </summary>
		public override System.Drawing.Color BackColor
		{
			get
			{
				return base.BackColor;
			}

			set
			{
				// BackColorInternal keeps the value the user asked for. SyncBackColor then
				// overwrites base.BackColor with the color resolved from app style, Appearance and
				// that value.
				base.BackColor = value;
	            
				this.BackColorInternal = value;
			}
		}

		#endregion BackColor	

		#region OnChangeUICues
		/// <summary>
		/// Overriden. Called when the UI cues of the control have changed.
		/// </summary>
		protected override void OnChangeUICues( UICuesEventArgs e )
		{
			base.OnChangeUICues( e );

			if ( e.ChangeKeyboard && null != this.ControlUIElement )
				this.ControlUIElement.DirtyChildElements( true );
		}
		#endregion // OnChangeUICues

		#region ResetValueList
		/// <summary>
		/// Resets the ValueList object to the default value. Typically when shallow copying an editor, you need to make a deepcopy of ValueList object. Code in this form enables automatic deserializing of ValueList.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueList()
		{
            this.ValueList.Reset();
		}
	
		#endregion ResetValueList
		
        #region ResetBorderStyle

        /// <summary>
        /// Resets the BorderStyle property to its default value (UIElementBorderStyle.Default).
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetBorderStyle()
        {
            this.BorderStyle = Infragistics.Win.UIElementBorderStyle.Default;
        }

        /// <summary>
        /// Indicates whether the BorderStyle property should be persisted.
        /// </summary>
        /// <returns>True if the property value has changed from its default.</returns>
        protected bool ShouldSerializeBorderStyle()
        {
            return this.borderStyle != Infragistics.Win.UIElementBorderStyle.Default;
        }

        #endregion ResetBorderStyle

        #region OptionSetEditor

        internal Infragistics.Win.OptionSetEditor OptionSetEditor 
		{
			get
			{
				if ( null == optionSetEditor )
				{
					optionSetEditor = new Infragistics.Win.OptionSetEditor( this.OwnerInfo );

					this.optionSetEditor.ValueChanged += new EventHandler( this.OptionEditor_ValueChanged );
				}

				return optionSetEditor;
			}
		}
		#endregion OptionSetEditor
		
        #region OptionEditor_ValueChanged

        private void OptionEditor_ValueChanged(object sender, EventArgs e)
		{ 
			// get the string value for the option set
			Infragistics.Win.IValueList valList = this.ValueList;

			// The text of the currently selected item becomes the control's Text, so Text always
			// mirrors the checked option after a change.
			string newText = valList.GetText( this.ValueList.SelectedIndex );

			// set the text		
			if ( this.Text != newText  )
				base.Text = newText;

			// let any listeners know we've changed
			EventHandler eh = (EventHandler)this.Events[EVENT_VALUECHANGED];
			if  (eh != null )
				eh( this, e);
		}
		#endregion OptionEditor_ValueChanged

		#region IsDesignMode
		internal bool IsDesignMode
		{
			get
			{
				return this.DesignMode;
			}
		}
		#endregion IsDesignMode
		
        #region BorderStyleResolved

        internal Infragistics.Win.UIElementBorderStyle BorderStyleResolved 
        {
            get
            {
				return StyleUtils.GetResolvedBorderStyle( this,
					StyleUtils.GetMainRole( this ),
					this.borderStyle,
					Infragistics.Win.UIElementBorderStyle.Solid );
            }
        }
		#endregion BorderStyleResolved

        #region ImageTransparentColorResolved

		// Cached color that gets the image tranparent color and resolves itself to
		// transparent if not specified.
		//
		internal Color ImageTransparentColorResolved
		{
			get
			{
				object color;
				if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.ImageTransparentColor, out color))
				{
					color = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.ImageTransparentColor, ImageTransparentColor, Color.Transparent,  Color.Transparent );
				}
				return (Color)color;
			}
		}
		#endregion ImageTransparentColorResolved

		#region ShouldShowKeyboardCues

		internal bool ShouldShowKeyboardCues
		{
			get
			{
				return this.ShowKeyboardCues;
			}
		}
		#endregion // ShouldShowKeyboardCues
		
		#region ImageTransparentColor
		/// <summary>
		/// Determines transparent color for the displayed image.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor") ]
		[ LocalizedCategory("LC_Appearance") ]
		public System.Drawing.Color ImageTransparentColor

		{
			get
			{
				return this.transparentColor;
			}
			
			set
			{
				if (value != this.transparentColor)
				{	 
					this.transparentColor = value;

					StyleUtils.DirtyCachedPropertyVals( this );
					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.ImageTransparentColor );
				}
			}
		}

		#endregion ImageTransparentColor

		#region Value

		/// <summary>
		/// Value associated with the currently checked item.
		/// </summary>
		[ Bindable( true ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public object Value
		{
			get
			{
				return null != this.CheckedItem 
					? this.OptionSetEditor.GetDataFilteredDestinationValue(
					  this.CheckedItem.DataValue,
					  ConversionDirection.DisplayToEditor, this.OwnerInfo, this )
					: null;
			}

			set
			{
				// object.Equals handles null on either side, so assigning null when nothing is
				// checked is a no-op.
				if ( object.Equals( this.Value, value ) )
					return;

				Infragistics.Win.ValueListItem oldItem = this.CheckedItem;

				this.VerifyEditorIsInEditMode();

				if ( this.OptionSetEditor.IsInEditMode )
				{
					this.OptionSetEditor.Value = value;
				}
				else
				{
					int checkedIndex = -1;
					((Infragistics.Win.IValueList)this.ValueList).GetText( value, ref checkedIndex );
					this.ValueList.SelectedIndex = checkedIndex;
				}
				
				// Uncheck the old item if it becomes unchecked. Check the new new item as well.
				// 
				if ( null != oldItem && oldItem != this.CheckedItem )
					oldItem.CheckState = CheckState.Unchecked;

				if ( null != this.CheckedItem )
					this.CheckedItem.CheckState = CheckState.Checked;

				if ( null != this.UIElement )
					this.UIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.Value );
			}
		}
		#endregion Value	
	    
		#region CheckedItem

		/// <summary>
		/// Value list item that is currently checked.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Infragistics.Win.ValueListItem CheckedItem
		{
			get
			{
				this.VerifyCheckedIndex( );

				// A SelectedIndex of -1 means no item is checked.
				return this.ValueList.SelectedIndex == -1 ? null 
					: this.ValueList.ValueListItems[ this.ValueList.SelectedIndex ];
			}

			set
			{
				if ( this.CheckedItem == value )
					return;

				Infragistics.Win.ValueListItem oldItem = this.CheckedItem;
				
				this.VerifyEditorIsInEditMode();

                // A null value clears the selection. A non-null item that is not in the list
                // leaves the selection unchanged, and the check at the end then skips the
                // check-state update.
                if ( null == value && -1 != this.CheckedIndex )
                    this.ValueList.SelectedIndex = -1;
                else
                {
					for ( int i = 0; i < this.ValueList.ValueListItems.Count; i++ )
					{	
						if ( this.ValueList.ValueListItems[i].Equals( value ) )
						{
							this.ValueList.SelectedIndex = i;
							break;
						}
					}
                }

				// Uncheck the old item if it becomes unchecked. Check the new new item as well.
				// 
				// ----------------------------------------------------------------------------------
				if ( this.FocusedIndex == -1 && this.CheckedIndex > -1)
					this.FocusedIndex = this.CheckedIndex;

				// CheckState is written only when the requested item really became the checked
				// one. This keeps the items' check states consistent with SelectedIndex.
				if ( this.CheckedItem == value )
				{
					// Note that we cannot use this.ValueList.SelectedItem instead of CheckedItem.
					// If the ValueList is a datasource bound one, it may have not yet updated the 
					// SelectedItem. In that case, the SelectedItem would be the old one and the check
					// state of old one will be the one checked but since we have already set the value 
					// of the new one it will also have been changed back to unchecked.
					// 
					if ( null != oldItem )
						oldItem.CheckState = CheckState.Unchecked;

					if ( null != this.CheckedItem )
						this.CheckedItem.CheckState = CheckState.Checked;
				}
				// ----------------------------------------------------------------------------------

				this.NotifyPropChange( PropertyID.CheckedItem );
			}
		}

		#endregion CheckedItem

		#region CheckedIndex
	
		/// <summary>
		/// Index of the checked item.
		/// </summary>
		[ LocalizedDescription("LD_UltraOptionSet_P_CheckedIndex") ]
		[ LocalizedCategory("LC_Data") ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public int CheckedIndex
		{
			get
			{
				// The ValueList is not set up until after the BeginInit/EndInit pair, so
				// return the stored value during initialization.
				//
				if ( this.inInit )
					return this.storedCheckedIndex;

				this.VerifyCheckedIndex( );

				// The ValueList.SelectedIndex is the one representing the checked item.
				//
				return this.ValueList.SelectedIndex;
			}

			set
			{
				if ( this.CheckedIndex == value )
					return;

				// While initializing, the value is only recorded. The getter returns
				// storedCheckedIndex during init, so it reports the new value at once, and EndInit
				// applies it once the ValueList is set up.
				if ( this.inInit )
				{
					this.storedCheckedIndex = value;
					return;
				}

				this.VerifyEditorIsInEditMode();

				// Uncheck the old item if it becomes unchecked. Check the new new item as well.
				// 
				Infragistics.Win.ValueListItem oldItem = this.CheckedItem;
				
				if ( this.OptionSetEditor.IsInEditMode )
				{
					// Any index that doesn't name an item maps to a null editor value. With 3
					// items, both -1 and 5 become null; 1 becomes the DataValue of the second
					// item.
					object newValue = value == -1 || value > this.Items.Count - 1
						? null
						: this.ValueList.ValueListItems[value].DataValue;
					this.OptionSetEditor.Value = newValue;
				}
				else if ( value != this.ValueList.SelectedIndex )
				{
					this.ValueList.SelectedIndex = value;

					// If we change the selection directly then raise the ValueChanged event.
					// 
					EventHandler eh = (EventHandler)this.Events[EVENT_VALUECHANGED];
					if ( null != eh  )
						eh( this, EventArgs.Empty );
				}

				// ----------------------------------------------------------------------------------
				if ( this.FocusedIndex == -1 && this.CheckedIndex > -1)
					this.FocusedIndex = this.CheckedIndex;

				// The check states are updated only if the new index actually took effect. If the
				// list rejected or altered it, the old item keeps its check state.
				if ( this.CheckedIndex == value )
				{
					// Note that we cannot use this.ValueList.SelectedItem instead of CheckedItem.
					// If the ValueList is a datasource bound one, it may have not yet updated the 
					// SelectedItem. In that case, the SelectedItem would be the old one and the check
					// state of old one will be the one checked but since we have already set the value 
					// of the new one it will also have been changed back to unchecked.
					// 
					if ( null != oldItem )
						oldItem.CheckState = CheckState.Unchecked;

					if ( null != this.CheckedItem )
						this.CheckedItem.CheckState = CheckState.Checked;
				}
				// ----------------------------------------------------------------------------------

				this.NotifyPropChange( PropertyID.CheckedIndex );
			}
		}
		#endregion CheckedIndex

		#region FocusedIndex

		/// <summary>
		/// Index of the item with focus.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int FocusedIndex
		{
			get
			{
				return this.OptionSetEditor.FocusedIndex;
			}

			set
			{
				if ( value == this.FocusedIndex )
					return;

				this.OptionSetEditor.FocusedIndex = value;

				this.NotifyPropChange( PropertyID.FocusedIndex );
			}
		}
		#endregion FocusedIndex
		
		#region Items

		/// <summary>
		/// The collection of ValueListItems.
		/// </summary>
		[ LocalizedDescription("LD_UltraOptionSet_P_Items") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ Editor( "Infragistics.Win.UltraWinEditors.ItemsUITypeEditor, Infragistics4.Win.v" + AssemblyVersion.MajorMinor + ".Design, Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKeyToken, typeof(System.Drawing.Design.UITypeEditor) ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public Infragistics.Win.ValueListItemsCollection Items
		{
			get
			{
				return this.ValueList.ValueListItems;
			}
		}
		#endregion Items

		#region ValueList

		/// <summary>
		/// The ValueList that serves as the source of option items.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public Infragistics.Win.ValueList ValueList
		{
			get
			{
				// This is created lazily as a BindableValueList bound to this control's
				// BindingContext. All handlers are attached here, mirroring the setter.
				if ( null == this.internalValueList )
				{
					BindableValueList bindableValueList = new BindableValueList( );
					
					bindableValueList.BindingContextControl = this;

					bindableValueList.InitializeDataItem 
						+= new InitializeDataItemHandler( OnBindableValueListInitializeDataItem );

					this.internalValueList = bindableValueList;

					Infragistics.Win.IValueList valueList = this.internalValueList;
					valueList.Activate( this.OptionSetEditor );
					this.internalValueList.ListChanged += new Infragistics.Win.ValueListChangedEventHandler( ValueList_ListChanged );
					this.internalValueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					ICheckedItemList l = this.internalValueList;
					l.CheckStateChanged += new EditorCheckedListSettings.CheckStateChangedHandler( valueList_CheckStateChanged );
				}

				return this.internalValueList;
			}

			set
			{
				// A bound control owns its BindableValueList. Replacing it would drop the binding,
				// so this is refused while a DataSource is set.
				if ( this.IsBound )
					throw new InvalidOperationException( SR.GetString("LE_UltraOptionSet_ValueList_NotWhenBound") );

				if ( this.internalValueList == value )
					return;

				// Every handler attached to the old list is detached before switching, so the old
				// list no longer calls back into this control.
				if ( null != this.internalValueList )
				{
					this.internalValueList.ListChanged -= new Infragistics.Win.ValueListChangedEventHandler( ValueList_ListChanged );
					this.internalValueList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					ICheckedItemList l = this.internalValueList;
					if ( null != l )
						l.CheckStateChanged -= new EditorCheckedListSettings.CheckStateChangedHandler( valueList_CheckStateChanged );

					if ( this.internalValueList is BindableValueList )
						this.BindableValueList.InitializeDataItem -= new InitializeDataItemHandler( OnBindableValueListInitializeDataItem );
				}

				if ( null != value )
				{
					this.internalValueList = value;
                    Infragistics.Win.IValueList valueList = this.internalValueList;
                    valueList.Activate( this.OptionSetEditor );
					this.internalValueList.ListChanged += new Infragistics.Win.ValueListChangedEventHandler( ValueList_ListChanged );
					this.internalValueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					ICheckedItemList l = this.internalValueList;
					if ( null != l )
						l.CheckStateChanged += new EditorCheckedListSettings.CheckStateChangedHandler( valueList_CheckStateChanged );

					if ( this.internalValueList is BindableValueList )
						this.BindableValueList.InitializeDataItem += new InitializeDataItemHandler( OnBindableValueListInitializeDataItem );
				}
				else
				{
					// Setting null leaves the field empty. The next read of ValueList builds a
					// fresh BindableValueList, as CheckedItem below does at once.
					this.internalValueList = value;
				}

				// A newly assigned list starts with nothing checked, whatever its SelectedIndex
				// was.
				this.CheckedItem = null;

                this.ControlUIElement.DirtyChildElements(true);
                this.NotifyPropChange(PropertyID.ValueList);
			}
		}
		#endregion ValueList

		#region ItemAppearance

		/// <summary>
		/// Controls the object's appearance.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_UltraOptionSet_P_ItemAppearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase ItemAppearance
		{
			get
			{
				return this.ValueList.Appearance;
			}

			set
			{
				if ( this.ItemAppearance == value )
					return;
                
				if ( value != this.ValueList.Appearance )
					this.ValueList.Appearance = value;

				this.NotifyPropChange( PropertyID.ItemAppearance );
			}
		}
		#endregion ItemAppearance
		
		#region Appearance

		/// <summary>
		/// Controls the object's appearance.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ LocalizedDescription("LD_UltraOptionSet_P_Appearance") ]
		[ LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.AppearanceBase Appearance
		{
			get 
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
        
				return this.appearanceHolder.Appearance;

			}

			set
			{
				if (this.appearanceHolder == null ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance)
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					// Sync the back color of the control.
					// 
					this.SyncBackColor( );

					this.NotifyPropChange( Infragistics.Win.ColorPickerEditorPropertyIds.Appearance );
				}
			}
		}
		#endregion Appearance

		#region HasAppearance

		/// <summary>
		/// Retruns true if 'Appearance' object has been allocated. Useful in cases where allocating the Appearance object is expensive.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		public bool HasAppearance
		{
			get
			{
                return (this.appearanceHolder != null && this.appearanceHolder.HasAppearance);
			}
		}
		#endregion HasAppearance

        #region BorderStyle
		/// <summary>
		/// The style of border around the item.
		/// </summary>
		[ LocalizedDescription("LD_UltraOptionSet_P_BorderStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.borderStyle;
            }

            set
            {
                if (value != this.borderStyle)
                {
                    if (!Enum.IsDefined(typeof(Infragistics.Win.UIElementBorderStyle), value))
                    {
                        throw new InvalidEnumArgumentException("BorderStyle", (int)value, typeof(Infragistics.Win.UIElementBorderStyle));
                    }

                    this.borderStyle = value;					        
                    this.ControlUIElement.DirtyChildElements();
                    this.NotifyPropChange(PropertyID.BorderStyle);
                }
            }
        }
		#endregion BorderStyle
		
		#region IsInputKey
		/// <summary>
		/// Indicates whether the specified key is a regular input key or a special key that requires preprocessing.
		/// </summary>
		/// <param name="keyData">One of the Keys values.</param>
		/// <returns>True if the specified key is a regular input key; otherwise, false.</returns>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData) 
		{	
			return this.OptionSetEditor.IsInputKey( keyData );
		}
		#endregion IsInputKey

		#region UseMnemonics
		/// <summary>
		/// Whether mnemonics are enabled or not.
		/// </summary>
		[ LocalizedDescription("LD_UltraOptionSet_P_UseMnemonics") ]
		[ LocalizedCategory("LC_Behavior") ]
		public bool UseMnemonics
		{
			get
			{
				return this.useMnemonics;
			}

			set
			{
				if (value != this.useMnemonics)
				{
					this.useMnemonics = value;

					this.NotifyPropChange( PropertyID.UseMnemonics );

					// we need to rebuild the UI since the UI
					// element's text will need to be reformatted in response to
					// the change of the setting
					if (this.UIElement != null)
						this.UIElement.DirtyChildElements(true);
				}
			}
		}

        #region ShouldSerializeUseMnemonics

        /// <summary>
        /// Determines if the value of the property has been modified from its default value.
        /// </summary>
        /// <returns>True if the value has changed from its default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeUseMnemonics()
        {
            return this.UseMnemonics != defaultUseMnemonics;
        }
        #endregion ShouldSerializeUseMnemonics

        #region ResetUseMnemonics

        /// <summary>
        /// Resets the value of the property to the default value defined for the property (false).
        /// </summary>
        /// <remarks>
        /// <seealso cref="ShouldSerializeUseMnemonics"/>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetUseMnemonics()
        {
            this.UseMnemonics = defaultUseMnemonics;
        }
        #endregion ResetUseMnemonics
		
		#endregion UseMnemonics
        
		#region BackColorInternal
		/// <summary>
		/// This property is used internally for setting BackColor
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( typeof( Color ), "" )]
		public System.Drawing.Color BackColorInternal
		{
			get
			{
				return this.backColorInternal;
			}

			set
			{
				if (value != this.backColorInternal)
				{
					this.backColorInternal = value;
	                
					// Sync the back color of the control.
					// 
					this.SyncBackColor( );
				}
			}
		}
		#endregion BackColorInternal
		
        #region OnLeaveEditor
        /// <summary>
        /// Called when a provided embeddable editor that is exposed by a Control 
        /// is leaving the editor.
        /// </summary>
		/// <param name="editor">The sub-object providing the editor.</param>
		/// <remarks>
		/// <seealso cref="Editor"/>
		/// </remarks>
        public void OnLeaveEditor(Infragistics.Win.EmbeddableEditorBase editor)
		{
            if (this.OptionSetEditor.IsInEditMode)
			{
				this.Editor.ExitEditMode( false, true );
				this.ControlUIElement.DirtyChildElements();
			}
        }
		#endregion OnLeaveEditor

		#region OwnerInfo
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal Infragistics.Win.EmbeddableEditorOwnerBase OwnerInfo
		{
			get
			{
				if ( null == this.ownerInfo )
					this.ownerInfo = new UltraOptionSetControlOwnerInfo( this );

				return this.ownerInfo;
			}
		}
		#endregion OwnerInfo

		#region Editor
		/// <summary>
		/// Editor object for the control.
		/// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> The OptionSet control doesn't support the Editor object.</para>
        /// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public Infragistics.Win.EmbeddableEditorBase Editor
		{
			get
			{
				// This is a separate clone of the internal editor, made on first use. It is
				// exposed for embedding and is not the instance that draws this control.
				if ( null == this.providedEditor )
					this.providedEditor = this.OptionSetEditor.Clone( this.OwnerInfo ) as Infragistics.Win.OptionSetEditor;

				return this.providedEditor;
			}
		}
		#endregion Editor

		#region ResolveItemAppearance
		/// <summary>
		/// Resolves the specified _appearance, and available _borderStyle
		/// flags.
		/// </summary>
		/// <remarks>Resolves the 'Appearance' according to the 'Appearance' Resolution Order - <see cref="StyleUtils.GetResolutionOrder(UltraControlBase)"/> </remarks>
		/// <param name="appearance">AppearanceData instance to hold the merged 'Appearance' properties</param>
		/// <param name="requestedProps">Appearance properties to be resolved (AppearancePropFlags.FontData will also look for child font objects settings)</param>
		public void ResolveItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// first apply the ValueList Appearance
			if (this.ValueList.HasAppearance)
				this.ValueList.Appearance.MergeData(ref appearance, ref requestedProps);

			if (this.HasAppearance)
			{
				// The option set doesn't use the Appearance's background image for the items,
				// so don't resolve it from the control's Appearance.
				// 
				AppearancePropFlags bkClrFlags = requestedProps & ( AppearancePropFlags.ImageBackground );
				// ImageBackground is masked out only for the control Appearance merge and then
				// restored. ValueList appearance, merged earlier, can still supply it for the
				// items, and the flag is handed back still requested for later resolution.
				requestedProps &= ~( AppearancePropFlags.ImageBackground );
				this.Appearance.MergeData(ref appearance, ref requestedProps);
				requestedProps |= bkClrFlags;
			}

			// if the text hAlign is unspecified, set it to center
			if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign))
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign))
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			// if the image hAlign is unspecified, set it to center
			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}
		#endregion ResolveItemAppearance		
			
		#region ResolveAppearance
		/// <summary>
		/// Resolves the specified _appearance, and available _borderStyle flags.
		/// </summary>
		/// <remarks>
		/// <p class="body">Resolves the 'Appearance' according to the 'Appearance' Resolution Order - <see cref="StyleUtils.GetResolutionOrder(UltraControlBase)"/> </p>
		/// </remarks>
		/// <param name="appearance">AppearanceData instance to hold the merged 'Appearance' properties</param>
		/// <param name="requestedProps">Appearance properties to be resolved (AppearancePropFlags.FontData will also look for child font objects settings)</param>
		public void ResolveAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this );
			Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetMainRole( this );

			if ( order.UseStyleBefore && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );
			

			if ( null != this.appearanceHolder && this.appearanceHolder.HasAppearance
				&& order.UseControlInfo )
			{
				this.appearanceHolder.Appearance.MergeData( ref appearance, ref requestedProps );
			}
			
			if ( order.UseStyleAfter && null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, Infragistics.Win.AppStyling.RoleState.Normal );   

			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0 &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appearance.BackColorDisabled = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}
            
			if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0 &&
				! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}
		}
		#endregion // ResolveAppearance

		#region SubObjectPropChangeHandler

        /// <summary>
		/// Returns SubObjectPropChangeEventHandler delegate ( single instance )
		/// </summary>
        protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
                if (null == this.subObjectPropChangeHandler)
                    this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return subObjectPropChangeHandler;
			}
		}

        /// <summary>
		/// This method raises the PropChange event notification.
		/// </summary>
		/// <param name="propChangeInfo">Source of the event</param>
		protected void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			PropChangeInfo tmpPropChange = propChangeInfo.FindTrigger( null );
			// When the trigger is a change to the Items collection and its source is the checked
			// item, the check is cleared. This keeps CheckedItem pointing at a live item.
			if ( tmpPropChange.PropId.Equals( ValueListPropIds.Items ) )
			{
				ValueListItem vli = tmpPropChange.Source as ValueListItem;
				if ( null != vli && this.CheckedItem == vli )
					this.CheckedItem = null;
			}

			// Notifications are sent only once the control exists, so changes made during
			// construction don't trigger repaints.
			if ( this.Created )
			{
				PropertyID propId = PropertyID.Appearance;

				if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
					this.ControlUIElement.DirtyChildElements( );
				
				if ( propChangeInfo.Source == this.ValueList )
				{
					propId = PropertyID.ValueList;

					// Also dirty the child elements.
					//
					this.ControlUIElement.DirtyChildElements( );
				}

				this.NotifyPropChange( propId, propChangeInfo );
			}
		}
		#endregion SubObjectPropChangeHandler

		#region ResetAppearance


        /// <summary>
        /// Indicates whether the Appearance property should be persisted.
        /// </summary>
        /// <returns>True if the property value has changed from its default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeAppearance()
        {
            // This is false until an Appearance has been allocated, so reading it never creates
            // one.
            return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
        }

		/// <summary>
		/// Resets the value of a holder to the default value defined for the property.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ShouldSerializeAppearance"/>
		/// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();

				this.NotifyPropChange( Infragistics.Win.ColorPickerEditorPropertyIds.Appearance );

				this.Invalidate( );
			}
		}
		#endregion ResetAppearance		
		
		#region ResetItemAppearance

		
        /// <summary>
        /// Indicates whether the ItemAppearance property should be persisted.
        /// </summary>
        /// <returns>True if the property value has changed from its default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeItemAppearance()
        {
			return this.ValueList.HasAppearance && this.ValueList.Appearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the value of a holder to the default value defined for the property.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ShouldSerializeItemAppearance"/>
		/// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemAppearance()
		{
			if ( this.ValueList.HasAppearance )
			{
				this.ValueList.ResetAppearance();

				this.NotifyPropChange( PropertyID.ItemAppearance );

				this.Invalidate( );
			}
		}
		#endregion ResetItemAppearance
        
		#region GetItemText

		/// <summary>
		/// Returns text associated with the specified value list item.
		/// </summary>
		/// <param name="item">Item for which to return text.</param>
		public string GetItemText( object item )
		{
            return this.ValueList.GetItemText( item );
		}
		#endregion GetItemText

		#region VerifyCheckedIndex
		/// <summary>
		/// ValueList can shrink without SelectedIndex being adjusted. For example, with 4 items and
		/// SelectedIndex 3, removing two items leaves index 3 past the end, so it is reset to -1
		/// (nothing checked) before CheckedItem indexes into the collection.
		/// </summary>
		private void VerifyCheckedIndex( )
		{
			if ( this.ValueList.SelectedIndex >= this.ValueList.ValueListItems.Count )
				this.ValueList.SelectedIndex = -1;
		}
		#endregion VerifyCheckedIndex

		#region ResyncValueListContents
		private void ResyncValueListContents( )
		{
			if ( null == this.internalValueList )
				return;

			Infragistics.Win.ValueListItem checkedItem 
				= this.ValueList.SelectedItem as Infragistics.Win.ValueListItem;

			// The checked item is captured before ReSyncContents and looked up again by equality
			// afterwards. This keeps the same record checked even if its position moves. If the
			// item is gone, SelectedIndex stays wherever ReSyncContents left it, and
			// VerifyCheckedIndex clamps it later if it is out of range.
			this.internalValueList.ReSyncContents( );

			for ( int i = 0; i < this.ValueList.ValueListItems.Count; i++ )
			{
				if ( this.ValueList.ValueListItems[i].Equals( checkedItem ) )
				{
					this.ValueList.SelectedIndex = i;
					return;
				}
			}
		}
		#endregion ResyncValueListContents

		#region VerifyEditorIsInEditMode
		private void VerifyEditorIsInEditMode( )
		{
			if ( this.OptionSetEditor.IsInEditMode )
				return;

			if ( null != this.UIElement )
			{
				// If the control requires an update then update it now otherwise
				// the option checked state will not be taken into account for
				// further changes to the check state. Essentially the option will
				// be re-checked when the user checks the desired option.
				// 
				this.UIElement.DirtyChildElements( false );
				this.UIElement.VerifyChildElements( true );
			}
		}
		#endregion // VerifyEditorIsInEditMode

		#region OnAppStyleChanged
		internal void OnAppStyleChanged( )
		{
			this.SyncBackColor( );
		}
		#endregion // OnAppStyleChanged

		#region SyncBackColor
		private void SyncBackColor( )
		{
			// The resolved color is computed from the role, the resolution order, the Appearance
			// (only if one was allocated) and BackColorInternal, so the Appearance is not created
			// merely to read it.
			base.BackColor = Infragistics.Win.Utilities.ResolveControlBackColor(
				StyleUtils.GetRole( this, StyleUtils.Role.UltraOptionSet ), 
				StyleUtils.GetResolutionOrder( this ),
				this.HasAppearance ? this.Appearance : null,
				this.BackColorInternal );
		}
		#endregion // SyncBackColor

		#region Event Handlers

		#region ValueList_ListChanged
		private void ValueList_ListChanged( object sender, ValueListChangedEventArgs e )
		{
			// Verfiy that neither one of them is null so we don't sync contents
			// during initialization.
			//
			if ( null != this.mainElement && null != this.internalValueList )
			{
				this.ResyncValueListContents( );
				this.mainElement.DirtyChildElements( true );
			}
		}
		#endregion ValueList_ListChanged

		#endregion Event Handlers

		#region About

		/// <summary>
		/// About information about this UI element.
		/// </summary>
		[ DesignOnly(true) ]
        [ LocalizedDescription("LD_UltraOptionSet_P_About") ]
		[ LocalizedCategory("LC_Design") ]
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ ParenthesizePropertyName( true ) ]
		[ Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) ) ]
		public object About
		{
			get
			{
                return null;
			}

		}
		#endregion About

		#region IUltraLicensedComponent

		Shared.UltraLicense IUltraLicensedComponent.License
		{
            get { return this.license; }
		}

		#endregion

		#region BackgroundImage

		/// <summary>
		/// Gets or sets the value of BackgroundImage 
		/// </summary>
		/// <remarks>
		/// <para class="body">Use the BackgroundImage property of the <see cref="UltraControlBase.Appearance"/> object to set the background image on the control.</para>
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ Browsable( false ) ]
		public override System.Drawing.Image BackgroundImage
		{ 
			get{ return base.BackgroundImage;} 
			set{ base.BackgroundImage = value; }
		}

		#endregion BackgroundImage

		#region Text

		/// <summary>
		/// Gets or sets the value of Text 
		/// </summary>
		/// <remarks>
		/// <para class="body">Most Infragistics Editors do not support using the Text property. Use the <see cref="Value"/> property instead.</para>
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ] 
		[ Browsable( false ) ]
		public override string Text
		{ 
			get{ return base.Text;} 
			set
			{
				// We should not dirty the element if the value has not changed.
				if (this.Text == value)
					return;

				this.VerifyEditorIsInEditMode( );

				// It is possible that our VerifyEditorIsInEditMode method call above will call back in here 
				// with a null value.
				if (value == null)
					return;

				Infragistics.Win.IValueList valList = this.ValueList;
                if ( null != valList )
                {
                    // Use the approach the editor uses to get the text (the GetValue of the value list is going 
                    // to do roughly the same thing) but the idea here is this is more efficient than having to 
                    // call GetText so that will be skipped by get-value.
                    //
                    int textIndex = this.CheckedIndex;
                    // textIndex starts at the current CheckedIndex and is filled by GetValue with
                    // the index of the item whose text matches. A negative result means no match:
                    // Text becomes empty and SelectedIndex becomes that index, which clears the
                    // check.
                    object valueListValue = valList.GetValue(value, ref textIndex);

                    if (textIndex > -1)
                    {
                        // base.Text is set directly because assigning this.Text would re-enter
                        // this setter.
                        base.Text = value;	// call the base instead of the 'Text' or 'StoredText' to avoid getting a recursion
                    }
                    else
                    {
                        base.Text = string.Empty;
                    }

                    if (this.OptionSetEditor.IsInEditMode)
                    {
                        this.OptionSetEditor.Value = valueListValue;
                    }
                    else
                    {
                        this.ValueList.SelectedIndex = textIndex;
                    }
                }
			}
		}
		#endregion Text

		#region ForeColor

		/// <summary>
		/// Gets or sets the value of ForeColor 
		/// </summary>
		/// <remarks>
		/// <para class="body">Use the ForeColor property of the <see cref="UltraControlBase.Appearance"/> object to set the foreground color on the control.</para>
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ Browsable( false ) ]
		public override Color ForeColor
		{ 
			get{ return base.ForeColor;} 
			set{ base.ForeColor = value; }
		}

		#endregion ForeColor

		#region Font

		/// <summary>
		/// Gets or sets the value of Font 
		/// </summary>
		/// <remarks>
		/// <para class="body">Use the FontData and Appearance properties of the <see cref="UltraControlBase.Appearance"/> object to set the text rendering on the control.</para>
		/// </remarks>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ Browsable( false ) ]
		public override Font Font
		{ 
			get{ return base.Font;} 
			set{ base.Font = value; }
		}

		#endregion Font		

		#region ItemSpacingHorizontal
		
		/// <summary>
		/// Horizontal space between items in pixels.
		/// </summary>
		[ LocalizedDescription("LD_UltraOptionSet_P_ItemSpaceHorizontal") ]
		[ LocalizedCategory("LC_Appearance") ]
		public int ItemSpacingHorizontal
		{
			get
			{
				return this.OptionSetEditor.HorizontalItemSpacing;
			}
			set
			{
				if ( this.ItemSpacingHorizontal == value )
					return;

				this.OptionSetEditor.HorizontalItemSpacing = value;

				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.ItemSpacingHorizontal );
			}
		}
		#endregion ItemSpacingHorizontal
		
		#region ItemSpacingVertical
		
		/// <summary>
		/// Vertical space between items in pixels.
		/// </summary>
		[ LocalizedDescription("LD_UltraOptionSet_P_ItemSpacingVertical") ]
		[ LocalizedCategory("LC_Appearance") ]
		public int ItemSpacingVertical
		{
			get
			{
				return this.OptionSetEditor.VerticalItemSpacing;
			}
			set
			{
				if ( this.ItemSpacingVertical == value )
					return;

				this.OptionSetEditor.VerticalItemSpacing = value;
				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.ItemSpacingVertical );
			}
		}
		#endregion ItemSpacingVertical
				
		#region TextIndentation
		
		/// <summary>
		/// Horizontal indentation of the text of items with respect to the item borders.
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_TextIndentation")]
		[ LocalizedCategory("LC_Appearance") ]
		public int TextIndentation
		{
			get
			{
				return this.OptionSetEditor.TextIndentation;
			}
			set
			{
				if ( this.TextIndentation == value )
					return;

				this.OptionSetEditor.TextIndentation = value;
				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.TextIndentation );
			}
		}
		#endregion TextIndentation

		#region ItemOrigin
		
		/// <summary>
		/// Top left corner of the first item.
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_ItemOrigin")]
		[ LocalizedCategory("LC_Appearance") ]
		public System.Drawing.Point ItemOrigin
		{
			get
			{
				return this.OptionSetEditor.ItemOrigin;
			}
			set
			{
				if ( this.ItemOrigin == value )
					return;

				this.OptionSetEditor.ItemOrigin = value;
				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.ItemOrigin );
			}
		}
		#endregion ItemOrigin
        
		#region MinColumnWidth

		/// <summary>
        /// Minimum pixel width of each item (may be overridden for display purposes).
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_MinColumnWidth")]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue( 0 ) ]
		public int MinColumnWidth
      
		{
			get
			{
				return this.OptionSetEditor.MinColumnWidth;
			}

			set
			{
				if ( this.MinColumnWidth == value )
					return;

				this.OptionSetEditor.MinColumnWidth = value;
				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.MinColumnWidth );
			}
		}
		#endregion MinColumnWidth
		
		#region MaxColumnWidth
		/// <summary>
		/// Maximum pixel width of each column (for pixel-per-item truncation).
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_MaxColumnWidth")]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue( 0 ) ]
		public int MaxColumnWidth
		{
			get
			{
				return this.OptionSetEditor.MaxColumnWidth;
			}
			set
			{
				if ( this.MaxColumnWidth == value )
					return;

				this.OptionSetEditor.MaxColumnWidth = value;
				this.ControlUIElement.DirtyChildElements( true );

				this.NotifyPropChange( PropertyID.MaxColumnWidth );
			}
		}

		#endregion MaxColumnWidth

		#region ShouldSerialize/Reset Methods

		#region ShouldSerializeImageTransparentColor

		/// <summary>
		/// Determines if the property needs to be serialized.
		/// </summary>
		/// <returns>True if the property needs to be serialized.</returns>
		protected bool ShouldSerializeImageTransparentColor()
		{
			return this.transparentColor != System.Drawing.Color.Transparent;
		}

		/// <summary>
		/// Resets the ImageTransparentColor property to its default value (System.Drawing.Color.Transparent).
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = System.Drawing.Color.Transparent;
		}

		#endregion ShouldSerializeImageTransparentColor

		#region ShouldSerializeItemSpacingHorizontal
		/// <summary>
		/// Indicates whether the ItemSpacingHorizontal property should be persisted.
		/// </summary>
		/// <returns>True if the property value has changed from its default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeItemSpacingHorizontal()
		{
			return this.OptionSetEditor.ShouldSerializeHorizontalItemSpacing();
		}

		/// <summary>
		/// Resets the ItemSpacingHorizontal property to its default value (0).
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSpacingHorizontal()
		{
			this.ItemSpacingHorizontal = 0;
		}
		#endregion ShouldSerializeItemSpacingHorizontal
		
		#region ShouldSerializeItemSpacingVertical
		/// <summary>
		/// Indicates whether the ItemSpacingVertical property should be persisted.
		/// </summary>
		/// <returns>True if the property value has changed from its default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeItemSpacingVertical()
		{
			return this.OptionSetEditor.ShouldSerializeVerticalItemSpacing();
		}

		/// <summary>
		/// Resets the ItemSpacingVertical property to its default value (0).
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSpacingVertical()
		{
			this.ItemSpacingVertical = 0;
		}
		#endregion ShouldSerializeItemSpacingVertical
		
		#region ShouldSerializeItemOrigin
		/// <summary>
		/// Indicates whether the ItemOrigin property should be persisted.
		/// </summary>
		/// <returns>True if the property value has changed from its default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeItemOrigin()
		{
			return this.OptionSetEditor.ShouldSerializeItemOrigin();
		}

		/// <summary>
		/// Resets the ItemOrigin property to its default value (new Point( 0,0 )).
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemOrigin()
		{
			this.ItemOrigin = Point.Empty;
		}
		#endregion ShouldSerializeItemOrigin
		
		#region ShouldSerializeTextIndentation
		/// <summary>
		/// Indicates whether the TextIndentation property should be persisted.
		/// </summary>
		/// <returns>True if the property value has changed from its default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeTextIndentation()
		{
			return this.OptionSetEditor.ShouldSerializeTextIndentation();
		}

		/// <summary>
		/// Resets the TextIndentation property to 0.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTextIndentation()
		{
			this.TextIndentation = 0;
		}
		#endregion ShouldSerializeTextIndentation

		#region ShouldSerializeCheckedIndex

		/// <summary>
		/// Indicates whether the CheckedIndex property should be persisted.
		/// </summary>
		/// <returns>True if the property value has changed from its default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCheckedIndex()
		{
			// CheckedIndex returns the stored value during init, so serialization sees the pending
			// index.
			return this.CheckedIndex != UltraOptionSet.defaultCheckedIndex;
		}

        #endregion ShouldSerializeCheckedIndex

		#region ResetCheckedIndex

		/// <summary>
		/// Resets the CheckedIndex property to its default value (-1).
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckedIndex()
		{
			this.CheckedIndex = UltraOptionSet.defaultCheckedIndex;
		}
		#endregion ResetCheckedIndex

		#endregion ShouldSerialize/Reset Methods

		#endregion Methods

		#region Properties

		#region DefaultSize

		/// <summary>
		/// Gets the default size.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			get
			{
                // The default size is 96 by 32 pixels.
                return new Size(96, 32);
			}
		}
		#endregion DefaultSize

		#region UIElement

		/// <summary>
		/// The UIElement object associated with this control.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Infragistics.Win.UIElement UIElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}
		#endregion UIElement

		#region Interface Implementations

		#region ISupportInitialize
		/// <summary>
		/// Called by the designer when the control has started to initialize.
		/// </summary>
		public void BeginInit()
		{
			this.inInit = true;
		}

		/// <summary>
		/// Called by the designer when the control has finished initializing.
		/// </summary>
		public void EndInit()
		{
			// EndInit replays the stored index through the full setter, so selection, check states
			// and focus are applied once the list exists. The default of -1 is not replayed.
			this.inInit = false;

			// Now that initialization is completed, reassign any init'd values. 
			//
			if ( this.storedCheckedIndex != UltraOptionSet.defaultCheckedIndex )
			{
				this.CheckedIndex = this.storedCheckedIndex;
			}
		}
		#endregion ISupportInitialize

		#region IProvidesEmbeddableEditor implementation

        /// <summary>
        /// Data filter which will be applied to this editor.
        /// </summary>
        /// <remarks>
        /// <p class="body">If the DataFilter object is cloneable then the Editor's clone will be assigned a clone data filter when you assign DataFilter of the editor container (i.e grid).</p>
        /// <seealso cref="IEditorDataFilter"/>
        /// <seealso cref="IEditorDataFilter.Cloneable"/>
        /// <seealso cref="IEditorDataFilter.Clone"/>
        /// <seealso cref="EditorWithCombo.DataFilter"/>
        /// </remarks>
        [ LocalizedDescription("LD_UltraEditorControl_P_DataFilter"), DefaultValue( null ) ]
		public Infragistics.Win.IEditorDataFilter DataFilter
		{
			get
			{
				Infragistics.Win.IEditorDataFilter ret = this.Editor.DataFilter;

				return ret;
			}
			set
			{
				if ( this.DataFilter == value )
					return;

                // The filter is assigned to both the provided clone and the internal editor, so
                // the two convert values the same way.
                this.Editor.DataFilter = value;
                this.OptionSetEditor.DataFilter = value;

				this.NotifyPropChange( PropertyID.DataFilter );
			}
		}

		#endregion IProvidesEmbeddableEditor implementation

		#region OnEditorAccessibleEventOccurred

		/// <summary>
		/// Called when an accessibility event occurs.
		/// </summary>
		/// <param name="eventId">The ID of the event.</param>
		protected internal virtual void OnEditorAccessibleEventOccurred( System.Windows.Forms.AccessibleEvents eventId )
		{
			if ( !this.IsHandleCreated )
				return;

			switch ( eventId )
			{
				case System.Windows.Forms.AccessibleEvents.Selection:
					this.AccessibilityNotifyClients( eventId, this.AccessibleIndexCheckedItem );
					break;
				case System.Windows.Forms.AccessibleEvents.Reorder:
					this.AccessibilityNotifyClients( eventId, 0 );
					break;
				case System.Windows.Forms.AccessibleEvents.ValueChange:
					this.AccessibilityNotifyClients( eventId, this.AccessibleIndexCheckedItem );
					break;
				case System.Windows.Forms.AccessibleEvents.Focus:
					this.AccessibilityNotifyClients( eventId, this.AccessibleIndexFocusedItem );
					break;
			}
		}
		#endregion OnEditorAccessibleEventOccurred

		#region AccessibleIndexCheckedItem

		private int AccessibleIndexCheckedItem
		{
			get
			{
				// These indexes are the accessible child ids passed to AccessibilityNotifyClients:
				// 0 is the option set as a whole, 1 is a child item, and 2 is the focused child
				// item that is also the checked one.
				if ( null == this.CheckedItem )
					return 0; // This indicates focus is on the OptionSet itself as a whole.

				if ( !this.Focused )
					return 1; // 1 indicates a child item inside the option set.

				return 2; // 2 indicates the focused child item inside the option set which is the checked item.
			}
		}
		#endregion AccessibleIndexCheckedItem

		#region AccessibleIndexFocusedItem

		private int AccessibleIndexFocusedItem
		{
			get
			{
				// The same index is used for the focused and focused checked items.
				return 1;
			}
		}		
		#endregion AccessibleIndexFocusedItem

		#endregion Interface Implementations

		#region DataRelated

		#region DataBind

		/// <summary>
		/// Finalizes data binding for this control.
		/// </summary>
		public void DataBind( )
		{
			// Throw an exception if the control is not bound as that's the
			// only valid case where DataBind must be called.
			//
			if ( !this.ShouldSerializeDataSource( ) )
				throw new InvalidOperationException( SR.GetString("LE_UltraOptionSet_M_DataBind_NotBound") );

			this.BindableValueList.RefreshDataItems( );

			// The elements are rebuilt immediately so the refreshed items are drawn.
			if ( null != this.UIElement )
			{
				this.UIElement.DirtyChildElements( true );
				this.UIElement.VerifyChildElements( true );
			}
		}
		#endregion DataBind

		#region DataSource

		/// <summary>
		/// Determines the data source of the control. A data source is a component that connects to a database or to a list of the 
		/// underlying data, and is used whenever the control needs to display data.
		/// </summary>
		[ LocalizedCategory("LC_Data") ]
		[ RefreshProperties( RefreshProperties.All ) ]
		[ AttributeProvider( typeof( IListSource ) ) ]
		[ LocalizedDescription("LD_UltraOptionSet_P_DataSource") ]
		public object DataSource
		{
			get
			{
                return this.HasBindableValueList ? this.BindableValueList.DataSource : null;
			}
			set
			{
				// If the value list is not created, then there is no need to do any of the below
				// either. Setting it to null at this point has no effect other than just causing
				// the control to dirty and lazily create the BindableValueList thought the ValueList
				// getter.
				//
				if ( null == this.internalValueList && null == value )
					return;

				this.VerifyValueListIsBindable( );

				if ( this.DataSource == value )
					return;

				// Clear the value list items at design time if we are data binding by setting
				// the data source.
				//
				if ( this.DesignMode && null != this.internalValueList && !this.internalValueList.IsBound )
					this.internalValueList.ValueListItems.Clear( );

				this.BindableValueList.DataSource = value;

				this.NotifyPropChange( PropertyID.DataSource );
			}
		}

        #region ShouldSerializeDataSource

        /// <summary>
        /// Determines if the property needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDataSource()
        {
            return this.HasBindableValueList && null != this.DataSource;
		}

		/// <summary>
		/// Resets the DataSource property to its default value (null).
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDataSource( )
		{
            if (this.HasBindableValueList)
            {
                this.DataSource = null;
            }
		}
		#endregion ShouldSerializeDataSource

		#endregion DataSource

		#region DataMember

		/// <summary>
		/// Determines the data member DataSource (Infragistics.Win.IListSource implementing object) that the control should use as data source.
		/// </summary>
		[ Editor( "System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[ LocalizedCategory("LC_Data") ]
		[ RefreshProperties( RefreshProperties.All ) ]
		[ LocalizedDescription("LD_UltraOptionSet_P_DataMember") ]
		public string DataMember
		{
			get
			{
                return this.HasBindableValueList ? this.BindableValueList.DataMember : null;
			}
			set
			{
				// If the value list is not created, then there is no need to do any of the below
				// either. Setting it to null at this point has no effect other than just causing
				// the control to dirty and lazily create the BindableValueList thought the ValueList
				// getter.
				//
				if ( null == this.internalValueList && null == value )
					return;

				this.VerifyValueListIsBindable( );

				if ( this.DataMember == value )
					return;

				this.BindableValueList.DataMember = value;

				this.NotifyPropChange( PropertyID.DataMember );
			}
		}

        #region ShouldSerializeDataMember

        /// <summary>
        /// Determines if the property needs to be serialized.
        /// </summary>
        /// <returns>True if the property needs to be serialized.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeDataMember()
        {
            return this.HasBindableValueList && null != this.DataMember && this.DataMember.Length > 0;
		}

		/// <summary>
		/// Resets the DataMember property to its default value (string.Empty).
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDataMember( )
		{	
            if (this.HasBindableValueList)
            {
                this.DataMember = null;
            }
		}
		#endregion ShouldSerializeDataMember

		#endregion DataMember

		#region DisplayMember

        /// <summary>
        /// Sets the current DisplayMember (a member of a Infragistics.Win.IListSource implementing object designated by the DataSource property.)
        /// </summary>
        [DefaultValue( null )]
        [LocalizedCategory("LC_Data")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_UltraOptionSet_P_DisplayMember")]
        public string DisplayMember
        {
            get
            {
                return this.HasBindableValueList ? this.BindableValueList.DisplayMember : null;
            }
            set
            {
                // If the value list is not created, then there is no need to do any of the below
                // either. Setting it to null at this point has no effect other than just causing
                // the control to dirty and lazily create the BindableValueList thought the ValueList
                // getter.
                //
                if (null == this.internalValueList && null == value)
                    return;

                this.VerifyValueListIsBindable();

				// The member name is normalized before comparing, so equivalent spellings of the
				// same member are treated as no change.
				string newValue = value == null ? null : DataBindingUtils.StripMember( value );
				if ( this.DisplayMember == newValue )
					return;

				this.BindableValueList.DisplayMember = newValue;

				this.NotifyPropChange( PropertyID.DisplayMember );
			}
		}

		/// <summary>
		/// Event fired when a data bound item is initialized.
		/// </summary>
		[ LocalizedDescription("LD_UltraOptionSet_E_InitializeDataItem") ]
		public event Infragistics.Win.InitializeDataItemHandler InitializeDataItem
		{
			add
			{
				this.Events.AddHandler( EVENT_INITIALIZEDATAITEM, value );
			}

			remove
			{
				this.Events.RemoveHandler( EVENT_INITIALIZEDATAITEM, value );
			}
		}

		/// <summary>
		/// Sets data source and data member.
		/// </summary>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			this.DataSource = dataSource;
			this.DataMember = dataMember;
		}
		#endregion DisplayMember

		#region ValueMember

        /// <summary>
        /// Sets the current ValueMember (a member of a Infragistics.Win.IListSource implementing object designated by the DataSource property.)
        /// </summary>
        [DefaultValue( null )]
        [LocalizedCategory("LC_Data")]
        [Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
        [LocalizedDescription("LD_UltraOptionSet_P_ValueMember")]
        public string ValueMember
        {
            get
            {
                return this.HasBindableValueList ? this.BindableValueList.ValueMember : null;
            }
            set
            {
                // If the value list is not created, then there is no need to do any of the below
                // either. Setting it to null at this point has no effect other than just causing
                // the control to dirty and lazily create the BindableValueList thought the ValueList
                // getter.
                //
                if (null == this.internalValueList && null == value)
                    return;

                this.VerifyValueListIsBindable();

				string newValue = value == null ? null : DataBindingUtils.StripMember(value);
				if (this.ValueMember == newValue)
					return;

				this.BindableValueList.ValueMember = newValue;

				this.NotifyPropChange( PropertyID.ValueMember );
			}
		}
		#endregion ValueMember

		#region IsBound

		private bool IsBound
		{
			get
			{
				// The control counts as bound exactly when a non-null DataSource is set on a
				// bindable list.
				return this.ShouldSerializeDataSource( );
			}
		}
		#endregion // IsBound

		#region BindableValueList

        private Infragistics.Win.BindableValueList BindableValueList
        {
            get
            {
                // This is null whenever the current list is not a BindableValueList.
                return this.ValueList as Infragistics.Win.BindableValueList;
            }
        }
		#endregion BindableValueList

		#region FireInitializeDataItem

		/// <summary>
		/// Called when we have finished creating a ValueList item for a record
		/// in the data source. This is typically first time we need to create one
		/// for this record although the ValueList may mantain the list so it may
		/// not be initially created everytime the list is shown.
		/// </summary>
		/// <param name="e">Contains event data.</param>
		protected internal virtual void FireInitializeDataItem( Infragistics.Win.InitializeDataItemEventArgs e )
		{
			Infragistics.Win.InitializeDataItemHandler eh = (Infragistics.Win.InitializeDataItemHandler)this.Events[EVENT_INITIALIZEDATAITEM];
			if ( null != eh  )
				eh( this, e );
		}
		#endregion FireInitializeDataItem

		#region HasBindableValueList

        private bool HasBindableValueList
        {
            get
            {
                return this.internalValueList is Infragistics.Win.BindableValueList;
            }
        }
		#endregion HasBindableValueList

		#region Event Handlers

		#region OnBindableValueListInitializeDataItem

		private void OnBindableValueListInitializeDataItem( object sender, Infragistics.Win.InitializeDataItemEventArgs e )
		{
			this.FireInitializeDataItem( e );
		}
		#endregion OnBindableValueListInitializeDataItem

		#endregion Event Handlers

		#region VerifyValueListIsBindable

		/// <summary>
		/// Any non-bindable list is discarded by assigning null. The ValueList getter then creates
		/// a BindableValueList, so the data properties below always have one to write to.
		/// </summary>
		private void VerifyValueListIsBindable( )
		{
			if ( !this.HasBindableValueList )
				this.ValueList = null;
		}
		#endregion // VerifyValueListIsBindable

		#endregion DataRelated

		#region GlyphStyle
		/// <obsolete>GlyphStyle is being superseded by the GlyphInfo property.</obsolete>
		/// <summary>
		/// Depicts the look and feel of the glyph.
		/// </summary>
		[ LocalizedDescription("LD_UltraOptionSet_P_GlyphStyle") ]
		[ LocalizedCategory("LC_Appearance") ]   
		[Obsolete("The GlyphStyle property has been replaced by the GlyphInfo property.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GlyphStyle GlyphStyle
		{
			get
			{
				return this.glyphStyle;
			}
		
			set
			{
				if ( this.glyphStyle != value )
				{					
                    this.glyphStyle = value;

					StyleUtils.DirtyCachedPropertyVals( this );
					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.GlyphStyle );

					// The obsolete style is translated into the matching GlyphInfo, so setting
					// either property changes what is drawn.
					switch ( this.glyphStyle )
					{
						case GlyphStyle.Standard:
							this.ResetGlyphInfo();
							break;

						case GlyphStyle.Default:
							this.GlyphInfo = UIElementDrawParams.StandardRadioButtonGlyphInfo;
							break;

						case GlyphStyle.Office2007:
							this.GlyphInfo = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
							break;
					}
				}
			}
		}

		#region ShouldSerializeGlyphStyle

		/// <summary>
		/// Returns true if GlyphStyle property should be serialized. False otherwise.
		/// </summary>
		/// <returns>A Boolean value indicating whether to serialize the Glyph Style or not.</returns>
		protected bool ShouldSerializeGlyphStyle()
		{
			return this.glyphStyle != GlyphStyle.Standard;
		}

		/// <summary>
		/// Resets GlyphStyle property to the default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGlyphStyle()
		{
			this.GlyphStyle = GlyphStyle.Standard;
		}
		#endregion ShouldSerializeGlyphStyle

		#region GlyphStyleResolved

		internal GlyphStyle GlyphStyleResolved
		{
			get
			{
				object val;
				if ( ! StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.GlyphStyle,
					out val ) )
				{
					val = StyleUtils.CachePropertyValue( this,
						StyleUtils.CachedProperty.GlyphStyle,
						this.GlyphStyle,
						GlyphStyle.Standard,
						GlyphStyle.Standard );
				}

				return (GlyphStyle)val;
			}
		}
		#endregion // GlyphStyleResolved
		#endregion GlyphStyle

		#region GlyphInfo

		/// <summary>
		/// Specifies how the radio button is drawn.
		/// </summary>
        [Editor(@"Infragistics.Win.SupportDialogs.Glyphs.Design.RadioButtonGlyphInfoUITypeEditor, Infragistics4.Win.SupportDialogs.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.Version + ", Culture=neutral, PublicKeyToken=" + AssemblyVersion.PublicKeyToken, typeof(UITypeEditor))]
		public GlyphInfoBase GlyphInfo
		{
            get
            {
                return this.glyphInfo;
            }

            set
            {
                if (this.glyphInfo != value)
                {
                    this.glyphInfo = value;

					StyleUtils.DirtyCachedPropertyVals( this );
					this.ControlUIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.RadioButtonGlyphInfo );
                }
            }
		}

        #region ShouldSerializeGlyphInfo

		/// <summary>
		/// Returns true if the GlyphInfo property should be serialized.
		/// </summary>
		/// <returns>True if the GlyphInfo property should be serialized.</returns>
		protected bool ShouldSerializeGlyphInfo()
		{
			return ( null != this.glyphInfo );
		}
		#endregion ShouldSerializeGlyphInfo
        
		#region ResetGlyphInfo

		/// <summary>
		/// Resets GlyphInfo to a null reference.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetGlyphInfo()		
		{
			this.GlyphInfo = null;
		}
		#endregion ResetGlyphInfo       

        #region GlyphInfoResolved
        internal GlyphInfoBase GlyphInfoResolved
        {
            get
            {                
                object val;
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.RadioButtonGlyphInfo,
                    out val))
                {
                    val = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.RadioButtonGlyphInfo,
                        this.GlyphInfo,
                        null,
                        null);
                }

				// If the glyph info has not been explicitly specified then use the style
				// to obtain the glyph info.
				//
                if (null == val)
                {
                    switch (this.GlyphStyleResolved)
                    {
                        case GlyphStyle.Standard:
                            // We use null to indicate that the UIElementDrawParams setup the default
                            // value
                            break;
                        case GlyphStyle.Office2007:
							val = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
                            break;
                        case GlyphStyle.Default:
							val = UIElementDrawParams.StandardRadioButtonGlyphInfo;
                            break;
                    }
                }

                return (GlyphInfoBase)val;
            }
        }
        #endregion GlyphInfoResolved
		#endregion GlyphInfo

        #region OnTouchProviderRegistrationChanged

        /// <summary>
        /// Overriden. Raised when a UIElement which is registered with a <see cref="ITouchProviderClient"/> is unregistered.
        /// </summary>
        /// <param name="touchProvider">The client that had the element registered with it.</param>
        /// <param name="touchProviderListVersion">Version of the touch providers list. Zero if registered, 1 if unregistered.</param>
        /// <remarks>
        /// <p class="body">
        /// <seealso cref="OnTouchProviderStateChange"/> override for when a control implementing <see cref="ITouchProviderClient"/> state changes.
        /// </p>
        /// </remarks>
        protected internal override void OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
        {
            bool newValue = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this);
            this.OptionSetEditor.OnTouchMetricsChanged(newValue);
            // Touch metrics are pushed to both editors for the same reason.
            this.Editor.OnTouchMetricsChanged(newValue);
            base.OnTouchProviderRegistrationChanged(touchProvider, touchProviderListVersion);
        }
        #endregion //OnTouchProviderRegistrationChanged

        #region OnTouchProviderStateChange
        /// <summary>
        /// Overriden. Raised when a control implementing the <see cref="ITouchProviderClient"/> interface changes its TouchProviderState.
        /// </summary>
        /// <param name="invalidate">True if the control should be invalidated.</param>
        /// <remarks>
        /// <p class="body">
        /// The <see cref="UltraControlBase"/> passes the state change to its <see cref="UltraControlBase.UIElement"/> which passes it along its children elements.
        /// All <see cref="UIElement"/> objects which implement the <see cref="ITouchProviderClient"/> property will trigger this event
        /// and invalidate their respective children if necessary.
        /// </p>
        /// <seealso cref="OnTouchProviderRegistrationChanged"/> override for when a UIElement implementing <see cref="ITouchProviderClient"/> gets registered or unregistered.
        /// </remarks>
        protected internal override void OnTouchProviderStateChange(bool invalidate)
        {
            bool newValue = Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this);
            this.OptionSetEditor.OnTouchMetricsChanged(newValue);
            this.Editor.OnTouchMetricsChanged(newValue);
            base.OnTouchProviderStateChange(invalidate);
        }

        #endregion //OnTouchProviderStateChange

        #region valueList_CheckStateChanged

        private void valueList_CheckStateChanged( object sender
				  , EditorCheckedListSettings.CheckStateChangedEventArgs  e )
		{
			ValueListItem item = e.Item as ValueListItem;
			if ( null == item )
				return;

			// This mirrors item check states into the selection. Checking an item makes it the
			// checked one; unchecking the selected item leaves nothing checked. Unchecking any
			// other item is ignored.
			if ( item.CheckState == CheckState.Checked )
				this.CheckedItem = item;
			else if ( this.ValueList.SelectedItem == item )
				this.CheckedItem = null;
		}
		#endregion // valueList_CheckStateChanged

		#region Nested Class - UltraOptionSetControlAccessibleObject

		/// <summary>
		/// A custom AccessibleObject for the control. This class is necessary as it is the opinion of the 
		/// Infragistics Control Project Team that the default implementation provided by the operating
		/// system does not support the object model sufficiently so we wrote this custom handler.
		/// </summary>
		protected class UltraOptionSetControlAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject
		{
			private System.Windows.Forms.AccessibleObject editor;

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="ownerControl">The UltraOptionSet owner control.</param>
			public UltraOptionSetControlAccessibleObject(UltraOptionSet ownerControl) : base(ownerControl) {}

			/// <summary>
			/// The accessibility role of the object.
			/// </summary>
			public override System.Windows.Forms.AccessibleRole Role 
			{ 
				get 
				{ 
					if (this.Owner.AccessibleRole != System.Windows.Forms.AccessibleRole.Default)
						return this.Owner.AccessibleRole;
                    
					return System.Windows.Forms.AccessibleRole.List;
				} 
			}
            
			/// <summary>
			/// The selected child of the object.
			/// </summary>
			/// <param name="index">index of the child object</param>
			/// <returns>The child accessibility object.</returns>
			public override AccessibleObject GetChild(int index) 
			{
				// Used OwnerInfo.Control instead of directly referencing the owner because
				// the editor in the grid will return its Owner as a dummy control and that
				// causes all the other methods such as get_AccessibilityManager etc. to fail.
				//
				if ( index == 0 )
				{
					// Child 0 is the editor's accessible object. It is created once and reused, so
					// clients see the same object each time.
					if ( null == editor )
                        editor = ((UltraOptionSet)Owner).OptionSetEditor.CreateAccessibilityInstance( this, ((UltraOptionSet)Owner).OwnerInfo, (UltraOptionSet)Owner );

					return editor;
				}

				// Subtract for the last one.
				//
				index--;

				if( this.Owner.Focused && index == 0 )
					return this.GetFocused();

				index--;

				if (null != ((UltraOptionSet)Owner).CheckedItem && index == 0)
				{
					return this.GetSelected();
				}

				// Subtract for the last one.
				//
				index--;
                    
				return base.GetChild(index);
			}
        
			/// <summary>
			/// The count of child objects available for the object.
			/// </summary>
			/// <returns>Integer count of child objects.</returns>
			public override int GetChildCount()
			{	
				// 1 for the actual editor, plus the focused and the selected.
				//
				int ret = 1;

				if ( this.Owner.Focused )
					ret++;

				if ( ((UltraOptionSet)Owner).CheckedItem != null)
					ret++;

				return ret;
			}

			#region Value

			/// <summary>
			/// Value of the object.
			/// </summary>
			public override string Value
			{
				get
				{
					// GetChildCount is at least 1, so Value always delegates to the editor's
					// accessible object.
					if ( this.GetChildCount() > 0 )
						return this.GetChild(0).Value;
					else
						return base.Value;
				}
				set
				{
					if ( this.GetChildCount() > 0 )
						this.GetChild(0).Value = value;

					base.Value = value;
				}
			}
			#endregion Value

			/// <summary>
			/// The OptionSet accessibility object.  This method defaults to returning the focused child when any child has focus.
			/// </summary>
			/// <returns>AccessibleObject child object</returns>
			public override AccessibleObject GetFocused()
			{	
				return this.GetChild(0).GetFocused();
			}
            
			/// <summary>
			/// The OptionSet accessibility object.  This method defaults to returning the selected child when any child is selected.
			/// </summary>
			/// <returns>AccessibleObject child object</returns>
			public override AccessibleObject GetSelected()
			{		
				return this.GetChild(0).GetSelected();
			}
		}
		#endregion Nested Class - UltraOptionSetControlAccessibleObject

        #region OptionSetEditorUIAutomationStub

        internal class OptionSetEditorUIAutomationStub : Infragistics.Win.UIAutomation.Stubs.EditorControlUIAProviderStub
        {
            #region Constructor

            internal OptionSetEditorUIAutomationStub(UltraOptionSet ultraOptionSet, Infragistics.Win.EmbeddableEditorBase editor, Infragistics.Win.EmbeddableEditorOwnerBase editorOwner)
                :
                base(ultraOptionSet, editor, editorOwner)
            {

            }
            #endregion //Constructor

            #region Properties

            #region UltraOptionSet

            private UltraOptionSet UltraOptionSet
            {
                get { return this.UltraControl as UltraOptionSet; }
            }

            #endregion //UltraOptionSet

            #endregion //Properties
        }
        #endregion //OptionSetEditorUIAutomationStub

        #region CreateUIAutomationProvider

        /// <summary>
        /// Overriden. Returns the UIAutomation provider for this control.
        /// </summary>
        /// <param name="context">Context for which the provider is being requested.</param>
        /// <returns>Control's automation provider.</returns>
        /// <remarks>
        /// <para class="body">If the component does not support the specified context this method should call the base implementation to return the provider for the control's children elements.</para>
        /// </remarks>
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider(Object context)
        {
            if (context == this)
            {
                // The stub is created on the first request for this control and reused afterwards.
                if (this.optionSetEditorUIAutomationStub == null)
                	{
                        this.optionSetEditorUIAutomationStub = new OptionSetEditorUIAutomationStub(this, this.OptionSetEditor, this.ownerInfo);
                    }

                return this.optionSetEditorUIAutomationStub.Provider;
            }
            else
            {
                return base.CreateUIAutomationProvider(context);
            }
        }
        #endregion //CreateUIAutomationProvider

		#endregion Properties
	}	
}
