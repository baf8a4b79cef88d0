using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using AutoCompleteMode = Infragistics.Win.AutoCompleteMode;

namespace Infragistics.Win.UltraWinEditors
{
	#region UltraComboEditor

	/// <summary>
	/// A drop down list editor where the data can be selected from drop down list.
	/// </summary>
	/// <remarks>
	/// <p class="body">The items shown in the drop-down are provided by the <see cref="ValueList"/>. Items can be added manually through the <see cref="Items"/> collection, or the list can be bound to a data source through the <see cref="DataSource"/>, <see cref="DataMember"/>, <see cref="DisplayMember"/> and <see cref="ValueMember"/> properties.</p>
	/// <p class="body">The editor also supports a most-recently-used list, auto completion, sorting and checked item lists.</p>
	/// </remarks>
	/// <seealso cref="UltraTextEditor"/>
	[ ToolboxBitmapAttribute(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraComboEditor.png") ]
	[UltraLicense("UltraComboEditor")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[ Designer( "Infragistics.Win.UltraWinEditors.UltraComboEditorDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner) ) ]
	[ DefaultProperty("Text") ]
	[ DefaultEvent("ValueChanged") ]
	[ LocalizedDescription("LD_UltraComboEditor") ] 
	[DefaultBindingProperty("Value")] 
	[LookupBindingProperties("DataSource", "DisplayMember", "ValueMember", "Value")]
	public class UltraComboEditor : TextEditorControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{
		#region Member variables

		// embeddable element variables
		private const UIElementBorderStyle defaultBorderStyle = UIElementBorderStyle.Default;
		private const int				   defaultMaxLength = 32767;
		private const ButtonAlignment	   defaultDropDownButtonAlignment = ButtonAlignment.Default;
		private const DropDownListAlignment	   defaultDropDownListAlignment = DropDownListAlignment.Default;
		private const ButtonDisplayStyle   defaultDropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
		private const ValueListSortStyle   defaultSortStyle = ValueListSortStyle.None;
		private const DropDownStyle		   defaultDropDownStyle = DropDownStyle.DropDown;
		private const UIElementButtonStyle defaultButtonStyle = UIElementButtonStyle.Default;
		private const EmbeddableElementDisplayStyle defaultDisplayStyle = EmbeddableElementDisplayStyle.Default;
		private const bool				   defaultAlwaysInEditMode = false;
		private const bool				   defaultNullable = false;
		
		private bool suppressSelectionChanged = false;
		private bool limitToList = false;
		internal int cachedSelectedIndex = -1;
		private bool syncWithCurrencyManager = false;
		private AutoCompleteMode autoCompleteMode = AutoCompleteMode.Default;
		private CheckedListSettings checkedListSettings = null;
		private bool shouldDisposeValueList = false;
		private CurrencyManager currencyManager = null;
		private bool isSynchingWithCurrencyManager = false;
		private AutoSuggestFilterMode autoCompleteFilterMode = AutoSuggestFilterMode.Default;
		private UltraLicense license = null;
		private AppearanceHolder buttonAppearance = null;

		private static readonly object EVENT_SELECTIONCHANGECOMMITTED = new object();
		private static readonly object EVENT_SELECTIONCHANGED = new object();
		private static readonly object EVENT_BEFOREDROPDOWN = new object();
		private static readonly object EVENT_AFTERDROPDOWN = new object();
		private static readonly object EVENT_AFTERCLOSEUP = new object();
		private static readonly object EVENT_INITIALIZEDATAITEM = new object();
		private static readonly object EVENT_ITEMNOTINLIST = new object();
		
		#endregion // Member variables

		#region Constructor

		/// <summary>
		/// <see cref="UltraComboEditor"/> constructor.
		/// </summary>
		public UltraComboEditor() : base()
		{
			// licensing
			try
			{
				// A missing licence file leaves the licence null instead of failing construction.
				this.license = LicenseManager.Validate(typeof(UltraComboEditor), this) as UltraLicense;
			}
			catch (FileNotFoundException)
			{
			}

			this.SetStyle(ControlStyles.Selectable, true);

			this.DropDownListWidth	   = this.DefaultDropDownListWidth;
			this.MaxDropDownItems	   = this.DefaultMaxDropDownItems;
			this.DropDownListAlignment = DropDownListAlignment.Default;
			this.maxMRUItems		   = this.DefaultMaxMRUItems;
			this.hasMRUList			   = this.DefaultHasMRUList;
			this.dropdownStyle		   = this.DefaultDropDownStyle;

			this.mainElement = new UltraComboEditorUIElement( this );

			// monitor events from the interal editor
			this.EditorWithCombo.SelectionChangeCommitted += this.SelectionChangeCommittedEventHandler;
			this.EditorWithCombo.SelectionChanged += this.SelectionChangedEventHandler;
			this.EditorWithCombo.BeforeDropDown += this.BeforeDropDownEventHandler;
			this.EditorWithCombo.AfterCloseUp += this.AfterCloseUpEventHandler;
			this.EditorWithCombo.AfterDropDown += this.AfterDropDownEventHandler;
		}

		#endregion //Constructor

		#region Delegates

		/// <summary>
		/// Delegate for handling the <see cref="ItemNotInList"/> event.
		/// </summary>
		public delegate void ItemNotInListEventHandler(object sender, ValidationErrorEventArgs e);

		#endregion // Delegates

		#region Protected Methods for accessing internal member variables.

		/// <summary>
		/// Gets the combo editor.
		/// </summary>
		protected internal EditorWithCombo EditorWithCombo
		{
			get { return this.ControlEditor as EditorWithCombo; }
		}

		/// <summary>
		/// Returns the combo editor provided by this instance to other controls.
		/// </summary>
		protected internal EditorWithCombo EditorWithComboCopy
		{
			get { return this.ProvidedEditor as EditorWithCombo; }
		}

		#endregion  // Protected Methods for accessing internal member variables.

		#region Private Properties

		/// <summary>
		/// Returns the main element associated with this instance.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get 
			{ 
				return (UltraComboEditorUIElement)this.mainElement; 
			}
		}

		#endregion Private Properties

		#region Public Properties

		#region DropDownResizeHandleStyle

		/// <summary>
		/// Determines the resize handle style of the dropdown list.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[DefaultValue(DropDownResizeHandleStyle.None)]
		public virtual Win.DropDownResizeHandleStyle DropDownResizeHandleStyle
		{
			get
			{
				if ( null == this.valueList )
					return DropDownResizeHandleStyle.None;

				return this.ValueList.DropDownResizeHandleStyle;
			}
			set
			{
				if (!Enum.IsDefined(
					typeof(Infragistics.Win.DropDownResizeHandleStyle), value))
					throw new InvalidEnumArgumentException("DropDownResizeHandleStyle",
						(int)value, typeof(Infragistics.Win.DropDownResizeHandleStyle));

				if ( this.ValueList.DropDownResizeHandleStyle != value )
				{
					this.ValueList.DropDownResizeHandleStyle = value;
					SafeDirtyChildElements( );
				
					this.NotifyPropChange( PropertyID.DropDownResizeHandleStyle );
				}
			}
		}
		/// <summary>
		/// Occurs when the user begins to resize the dropdown using the resize handle.
		/// </summary>
		public event EventHandler BeforeDropDownResizeStart;

		private EventHandler BeforeDropDownResizeHandler
		{
			get
			{
				if ( this.beforeDropDownResizeHandler == null )
					this.beforeDropDownResizeHandler = new EventHandler( this.OnBeforeDropDownResizeBegin );

				return this.beforeDropDownResizeHandler;
			}
		}

		private void OnBeforeDropDownResizeBegin( object sender, EventArgs e )
		{
			this.OnBeforeDropDownResizeStart( EventArgs.Empty );
		}

		/// <summary>
		/// Fires the <see cref="BeforeDropDownResizeStart"/> event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnBeforeDropDownResizeStart( EventArgs e )
		{
			if ( this.BeforeDropDownResizeStart != null )
				this.BeforeDropDownResizeStart( this, e );
		}

		/// <summary>
		/// Occurs after the user resizes the dropdown using the resize handle.
		/// </summary>
		public event EventHandler AfterDropDownResize;

		private EventHandler AfterDropDownResizeHandler
		{
			get
			{
				if ( this.afterDropDownResizeHandler == null )
					this.afterDropDownResizeHandler = new EventHandler( this.OnAfterDropDownResizeComplete );

				return this.afterDropDownResizeHandler;
			}
		}

		private void OnAfterDropDownResizeComplete( object sender, EventArgs e )
		{
			this.OnAfterDropDownResize( EventArgs.Empty );
		}

		/// <summary>
		/// Fires the <see cref="AfterDropDownResize"/> event
		/// </summary>
		/// <param name="e">Event arguments</param>
		protected virtual void OnAfterDropDownResize( EventArgs e )
		{
			if ( this.AfterDropDownResize != null )
				this.AfterDropDownResize( this, e );
		}

		#endregion	// DropDownResizeHandleStyle

		#region EditorCreate/InitializeControl Handlers

		/// <summary>
		/// Creates an instance of an EditorWithText-based object to be used
		/// in the custom editor.
		/// </summary>
		/// <returns>An instance of an EditorWithCombo</returns>
		protected override EditorWithText CreateEditorWithText()
		{
			return new EditorWithCombo();
		}

		/// <summary>
		/// Creates an instance of an EditorWithText-based object to be used
		/// in the custom editor.
		/// </summary>
		/// <param name="owner">The owner for the editor.</param>
		/// <returns> An instance of an <see cref="EditorWithCombo"/>.</returns>
		protected override EditorWithText CreateEditorWithText(EmbeddableEditorOwnerBase owner)
		{
			return new EditorWithCombo(owner);
		}

		/// <summary>
		/// Creates a new owner object.
		/// </summary>
		/// <returns>A new <see cref="EditorWithComboOwner"/>.</returns>
		protected override Infragistics.Win.EmbeddableEditorOwnerBase CreateOwner()
		{
			return new EditorWithComboOwner( this );
		}

		#endregion EditorCreate/InitializeControl Handlers

		#region SelectionChangeCommitted

		/// <summary>
		/// Occurs after an item is selected from the drop down list.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_SelectionChangeCommitted")]
		public event System.EventHandler SelectionChangeCommitted
		{
			add    { this.Events.AddHandler( UltraComboEditor.EVENT_SELECTIONCHANGECOMMITTED, value ); }
			remove { this.Events.RemoveHandler( UltraComboEditor.EVENT_SELECTIONCHANGECOMMITTED, value ); }
		}

		#endregion //SelectionChangeCommitted

		#region SelectionChanged
		
		/// <summary>
		/// Occurs when the selection changes.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_SelectionChanged")]
		public event System.EventHandler SelectionChanged
		{
			add    { this.Events.AddHandler( UltraComboEditor.EVENT_SELECTIONCHANGED, value ); }
			remove { this.Events.RemoveHandler( UltraComboEditor.EVENT_SELECTIONCHANGED, value ); }
		}

		#endregion //SelectionChanged

		#region BeforeDropDown

		/// <summary>
		/// Occurs before the drop down is about to be displayed.
		/// </summary>
		[ LocalizedDescription("LD_UltraComboEditor_E_BeforeDropDown") ]
		public event System.ComponentModel.CancelEventHandler BeforeDropDown
		{
			add    { this.Events.AddHandler( UltraComboEditor.EVENT_BEFOREDROPDOWN, value ); }
			remove { this.Events.RemoveHandler( UltraComboEditor.EVENT_BEFOREDROPDOWN, value ); }
		}

		#endregion //BeforeDropDown
		
		#region AfterDropDown

		/// <summary>
		/// Occurs after the drop down is displayed.
		/// </summary>
		[ LocalizedDescription("LD_UltraComboEditor_E_AfterDropDown") ]
		public event System.EventHandler AfterDropDown
		{
			add    { this.Events.AddHandler( UltraComboEditor.EVENT_AFTERDROPDOWN, value ); }
			remove { this.Events.RemoveHandler( UltraComboEditor.EVENT_AFTERDROPDOWN, value ); }
		}

		#endregion //AfterDropDown
		
		#region AfterCloseUp

		/// <summary>
		/// Occurs after the drop down is closed.
		/// </summary>
		[ LocalizedDescription("LD_UltraComboEditor_E_AfterCloseUp") ]
		public event System.EventHandler AfterCloseUp
		{
			add    { this.Events.AddHandler( UltraComboEditor.EVENT_AFTERCLOSEUP, value ); }
			remove { this.Events.RemoveHandler( UltraComboEditor.EVENT_AFTERCLOSEUP, value ); }
		}
		#endregion //AfterCloseUp

		#region ItemNotInList

		/// <summary>
		/// Occurs when the input text is not being in list
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_ItemNotInList")]
		public event ItemNotInListEventHandler ItemNotInList
		{
			add { this.Events.AddHandler(UltraComboEditor.EVENT_ITEMNOTINLIST, value); }
			remove { this.Events.RemoveHandler(UltraComboEditor.EVENT_ITEMNOTINLIST, value); }
		}

		#endregion //ItemNotInList

		#region InitializeDataItem

		/// <summary>
		/// Occurs when a data item of the bound value list is initialized.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_E_InitializeDataItem")]
		public event InitializeDataItemHandler InitializeDataItem
		{
			add { this.Events.AddHandler(UltraComboEditor.EVENT_INITIALIZEDATAITEM, value); }
			remove { this.Events.RemoveHandler(UltraComboEditor.EVENT_INITIALIZEDATAITEM, value); }
		}
		#endregion //InitializeDataItem

		#region Accessibility Notify

		private bool hasNeverEnteredEditModeBefore = true;

		/// <summary>
		/// Called by editor when an accessible event occurs.
		/// </summary>
		/// <param name="eventId">The accessible event.</param>
		protected internal override void OnEditorAccessibleEventOccurred( AccessibleEvents eventId )
		{
			if ( !base.IsHandleCreated )
				return;

			switch ( eventId )
			{
				case AccessibleEvents.Selection:

					this.AccessibilityNotifyClients( eventId, 1 );

					break;
				default:

					base.OnEditorAccessibleEventOccurred( eventId );

					break;
			}
		}

		#endregion // Accessibility Notify
		
		#endregion //Public Properties
		
		#region Private Fields

		private ButtonDisplayStyle	dropdownButtonDisplayStyle = ButtonDisplayStyle.Always;
		private ButtonAlignment		dropdownButtonAlignment;
		private DropDownStyle		dropdownStyle;
		private bool				hasMRUList;
		private int					maxMRUItems;
		private object[]			mruList = null;
		private ValueList			valueList = null;
		private UIElementButtonStyle buttonStyle;
		private object lastValidValue = null;

		private EventHandler selectionChangeCommittedEventHandler = null;
		private EventHandler selectionChangedEventHandler = null;
		private System.ComponentModel.CancelEventHandler beforeDropDownEventHandler = null;
		private EventHandler afterDropDownEventHandler = null;
		private EventHandler afterCloseUpEventHandler = null;
		private EventHandler beforeDropDownResizeHandler = null;
		private EventHandler afterDropDownResizeHandler = null;

		#endregion // Private Fields

		#region Properties

		#region DropDownListWidth
		/// <summary>
		/// The width of the drop-down in pixels.
		/// </summary>
		/// <remarks>
		/// <p class="body">Values less than -1 are not allowed. Changing the width closes the drop-down if it is open.</p>
		/// </remarks>		
		[LocalizedDescription("LD_UltraComboEditor_P_DropDownListWidth")]
		[LocalizedCategory("LC_Behavior")]
		public int DropDownListWidth
		{
			get
			{
				return this.ValueList.DropDownListWidth;
			}

			set
			{
				if ( this.ValueList.DropDownListWidth != value )
				{
					// -1 is the lowest allowed width; 0 is the default.
					if ( value < -1 )
						throw new ArgumentException( SR.GetString("LE_V2_Exception_2") );

					this.ValueList.DropDownListWidth = value;
					
					// A new width does not apply to an open list, so it is closed.
					if ( this.EditorWithCombo.IsDroppedDown )
						this.EditorWithCombo.CloseUp( );

					this.NotifyPropChange( PropertyID.DropDownListWidth );
				}
			}
		}
		#endregion //DropDownListWidth 

		#region KeyboardSearchInterval

		/// <summary>
		/// Determines the time out used for keyboard searches.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraComboEditor_P_KeyboardSearchInterval")]
		[DefaultValue( 1000 )]
		public int KeyboardSearchInterval
		{
			get
			{
				return ( this.InternalEditor as EditorWithCombo ).KeyboardSearchInterval;
			}
			set
			{
				// The interval must be positive; the external editor is updated too but only the
				// internal editor's change raises a notification.
				if ( value <= 0 )
					throw new ArgumentOutOfRangeException( "value", SR.GetString("LE_ArgumentOutOfRangeException_KeyboardSearchInterval") );

				EditorWithCombo ewc;

				if ( this.HasExternalEditor )
				{
					ewc = this.ExternalEditor as EditorWithCombo;

					if ( ewc != null && ewc.KeyboardSearchInterval != value )
						ewc.KeyboardSearchInterval = value;
				}

				ewc = this.InternalEditor as EditorWithCombo;

				if ( ewc != null && ewc.KeyboardSearchInterval != value )
				{
					ewc.KeyboardSearchInterval = value;

					this.NotifyPropChange( PropertyID.KeyboardSearchInterval );
				}
			}
		}

		#endregion KeyboardSearchInterval	

		#region DataBind
		/// <summary>
		/// Reloads the valuelist data items from the DataSource and DataMember if bound.
		/// </summary>
		/// <exception cref="InvalidOperationException">DataSource not set</exception>
		/// <exception cref="NotSupportedException">When the <see cref="ValueList"/> property is not BindableValueList</exception>
		public void DataBind()
		{
			this.VerifySupportsDataBinding();

			// Rebinding needs a data source; an unbound list throws.
			if ( !this.ShouldSerializeDataSource() )
				throw new InvalidOperationException(  SR.GetString("LE_UltraComboEditor_M_DataBind_NotBound") );

			this.BindableValueList.RefreshDataItems();
	
			if (this.UIElement != null)
			{
				this.UIElement.DirtyChildElements(true);
				this.UIElement.VerifyChildElements(true);
			}			
		}
		#endregion //DataBind

		#region DataSource
		/// <summary>
		/// Gets/Sets the data source that the combo is bound to.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this property to specify the data source of a combo, for example a <b>DataSet</b>, <b>DataTable</b>, <b>DataView</b>, an array or any other list object.</p>
		/// <p class="body"> Setting this property to null will discontinue the data binding.</p>
		/// <seealso cref="DataBind"/>
		/// <seealso cref="DataMember"/>
		/// <seealso cref="DisplayMember"/>
		/// <seealso cref="ValueMember"/>
		/// <seealso cref="ResetDataSource"/>
		/// </remarks>
		/// <exception cref="NotSupportedException">When the <see cref="ValueList"/> property is not BindableValueList</exception>
		[ LocalizedDescription("LD_UltraComboEditor_P_DataSource") ] 
		[ LocalizedCategory("LC_Data") ]
		[ RefreshProperties(RefreshProperties.All) ]
		[ AttributeProvider(typeof(IListSource)) ]
		public object DataSource
		{
			get
			{
				return null != this.BindableValueList ? this.BindableValueList.DataSource : null;
			}
			set
			{
				// don't bother if the value is null and the valuelist is not yet initialized
				// don't bother if they match
				if ( this.valueList == null && value == null ||
					 this.DataSource == value )
					return;

				VerifySupportsDataBinding();

				// The Disposed hook is moved from the old data source to the new one so a disposed
				// source unhooks the currency manager events.
				IComponent disposableDataSource = this.BindableValueList.DataSource as IComponent;
				if ( disposableDataSource != null )
					disposableDataSource.Disposed -= this.disposableDataSource_Disposed;

				// Position events are detached from the currency manager of the old source before
				// the source changes, then attached again for the new source.
				this.HookDataSourceEvents( false );
				this.currencyManager = null;

				this.BindableValueList.DataSource = value;

				disposableDataSource = this.BindableValueList.DataSource as IComponent;
				if ( disposableDataSource != null )
					disposableDataSource.Disposed += this.disposableDataSource_Disposed;

				this.HookDataSourceEvents( true );

				this.NotifyPropChange(PropertyID.DataSource);
			}
		}

		/// <summary>
		/// Returns true if the DataSource should be serialized since a value list has been
		/// instantiated and a DataSource set.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public bool ShouldSerializeDataSource( )
		{
			return null != this.valueList && null != this.DataSource;
		}

		/// <summary>
		/// Reset the DataSource to null.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetDataSource( )
		{
			if ( this.valueList != null )
				this.DataSource = null;
		}

		#endregion // DataSource

		#region DataMember
		/// <summary>
		/// Gets/Sets the data member that the combo is bound to.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the data source contains multiple lists (like a DataSet), the DataMember specifies which of the lists to bind to.</p>
		/// <seealso cref="DataBind"/>
		/// <seealso cref="DataSource"/>
		/// <seealso cref="DisplayMember"/>
		/// <seealso cref="ValueMember"/>
		/// <seealso cref="ResetDataMember"/>
		/// </remarks>
		/// <exception cref="NotSupportedException">When the <see cref="ValueList"/> property is not BindableValueList</exception>
		[ RefreshProperties(RefreshProperties.All) ]
		[ Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[ LocalizedDescription("LD_UltraComboEditor_P_DataMember") ] 
		[ LocalizedCategory("LC_Data") ]
		public string DataMember
		{
			get
			{
				return null != this.BindableValueList ? this.BindableValueList.DataMember : null;
			}
			set
			{
				// don't bother if the value is null and the valuelist is not yet initialized
				// don't bother if they match
				if ( this.valueList == null && value == null ||
					 this.DataMember == value )
					return;

				this.VerifySupportsDataBinding();

				this.HookDataSourceEvents( false );
				this.currencyManager = null;

				this.BindableValueList.DataMember = value;

				this.HookDataSourceEvents( true );

				this.NotifyPropChange(PropertyID.DataMember);
			}
		}

		/// <summary>
		/// Returns true if the DataMember should be serialized since a value list has been
		/// instantiated and a DataMember set.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeDataMember()
		{
			return null != this.valueList && null != this.DataMember && this.DataMember.Length != 0;
		}

		/// <summary>
		/// Reset the DataMember to null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDataMember()
		{
			if ( this.valueList != null )
				this.DataMember = null;
		}
		#endregion // DataMember

		#region DisplayMember

		/// <summary>
		/// Indicates which property should be displayed for a data bound combo.
		/// </summary>
		/// <seealso cref="ValueMember"/>
		/// <seealso cref="DataSource"/>
		/// <seealso cref="DataBind"/>
		/// <seealso cref="DataMember"/>
		/// <seealso cref="ValueList"/>
		/// <exception cref="NotSupportedException">When the <see cref="ValueList"/> property is not BindableValueList</exception>
		[ DefaultValue(null) ]
		[ Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[ LocalizedDescription("LD_UltraComboEditor_P_DisplayMember") ] 
		[ LocalizedCategory("LC_Data") ]
		public string DisplayMember
		{
			get
			{
				return null != this.BindableValueList ? this.BindableValueList.DisplayMember : null;
			}
			set
			{
				// don't bother if the value is null and the valuelist is not yet initialized
				if ( this.valueList == null && value == null )
					return;
				
				string strippedValue = value == null ? null : DataBindingUtils.StripMember( value );
				
				if ( this.DisplayMember == strippedValue )
					return;

				this.VerifySupportsDataBinding();

				this.BindableValueList.DisplayMember = strippedValue;

				this.NotifyPropChange(PropertyID.DisplayMember);
			}
		}
		#endregion //DisplayMember

		#region SetDataBinding

		/// <summary>
		/// Wrapper setting for both the DataSource and DataMember.
		/// </summary>
		/// <seealso cref="DataSource"/>
		/// <seealso cref="DataMember"/>
		/// <seealso cref="DataBind"/>
		/// <exception cref="NotSupportedException">When the <see cref="ValueList"/> property is not BindableValueList</exception>
		public void SetDataBinding( object dataSource, string dataMember )
		{
			this.VerifySupportsDataBinding();

			this.DataSource = dataSource;
			this.DataMember = dataMember;
		}

		#endregion // SetDataBinding

		#region ValueMember

		/// <summary>
		/// Indicates which property should be used for the Value property for a data bound combo.
		/// </summary>
		/// <seealso cref="DataBind"/>
		/// <seealso cref="DataSource"/>
		/// <seealso cref="DataMember"/>
		/// <seealso cref="DisplayMember"/>
		/// <seealso cref="ValueList"/>
		/// <exception cref="NotSupportedException">When the <see cref="ValueList"/> property is not BindableValueList</exception>
		[ DefaultValue(null) ]
		[ Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing")]
		[ LocalizedDescription("LD_UltraComboEditor_P_ValueMember") ] 
		[ LocalizedCategory("LC_Data") ]
		public string ValueMember
		{
			get
			{
				return null != this.BindableValueList ? this.BindableValueList.ValueMember : null;
			}
			set
			{
				// don't bother if the value is null and the valuelist is not yet initialized
				if ( this.valueList == null && value == null )
					return;
				
				string strippedValue = value == null ? null : DataBindingUtils.StripMember( value );
				
				if ( this.ValueMember == strippedValue )
					return;

				this.VerifySupportsDataBinding();

				this.BindableValueList.ValueMember = strippedValue;

				this.NotifyPropChange(PropertyID.ValueMember);
			}
		}
		#endregion //ValueMember

		#region Data Binding Helpers

		private BindableValueList BindableValueList
		{
			get
			{
				return this.ValueList as BindableValueList;
			}
		}

		// Propagate the initialize data item event.
		//
		private void OnBindableValueListInitializeDataItem( object sender, InitializeDataItemEventArgs e )
		{
			this.FireInitializeDataItem( e );
		}

		private void VerifySupportsDataBinding()
		{
			if ( ! ( this.ValueList is BindableValueList ) )
				throw new NotSupportedException( SR.GetString("LE_BindingNotSupported") );
		}

		#endregion //Data Binding Helpers

		#region Items
		/// <summary>
		/// Returns the collection of items contained in the combo dropdown list.
		/// </summary>
		/// <remarks>
		/// <p class="body">The list used by the editor is provided by the ValueList.</p>
		/// <seealso cref="ValueList"/>
		/// <seealso cref="ValueListItemsCollection"/>
		/// <seealso cref="ValueListItem"/>
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[ LocalizedDescription("LD_UltraComboEditor_P_Items") ]
		[ LocalizedCategory("LC_Data") ]
		[ Editor("Infragistics.Win.UltraWinEditors.ItemsUITypeEditor, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)) ]
		public virtual ValueListItemsCollection Items
		{
			get { return this.ValueList.ValueListItems; }
		}
		#endregion //Items

		#region LimitToList
		/// <summary>
		/// Returns/sets whether the value for the combo must exist in the ValueList.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_LimitToList")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(false)]
		public bool LimitToList
		{
			get
			{
				return this.limitToList;
			}

			set
			{
				if (value != this.limitToList)
				{
					this.limitToList = value;

					this.NotifyPropChange( PropertyID.LimitToList );
				}
			}
		}
		#endregion //LimitToList

		#region MaxDropDownItems

		/// <summary>
		/// Returns/sets the maximum number of items that will be displayed in the drop down.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is the equivalent of calling ValueList.MaxDropDownItems.</p>
		/// <seealso cref="ValueList"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_MaxDropDownItems")]
		[LocalizedCategory("LC_Appearance")]
		public int MaxDropDownItems
		{
			get
			{
				return this.ValueList.MaxDropDownItems;
			}

			set
			{
				if ( this.ValueList.MaxDropDownItems != value )
				{
					// Allowed range is 1 to 100 items; the default is 8.
					if (value < 1 || value > 100)
						throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_14"),
						value, SR.GetString("LE_V2_Exception_15"));

					this.ValueList.MaxDropDownItems = value;					
					this.NotifyPropChange( PropertyID.MaxDropDownItems );
				}
			}
		}
		#endregion //MaxDropDownItems

		#region DropDownButtonDisplayStyle

		/// <summary>
		/// Returns/sets whether the drop-down button is displayed and when.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ResetDropDownButtonDisplayStyle"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonDisplayStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ButtonDisplayStyle DropDownButtonDisplayStyle
		{
			get
			{
				return this.dropdownButtonDisplayStyle;
			}

			set
			{
				if(!Enum.IsDefined(typeof(ButtonDisplayStyle), value))
					throw new InvalidEnumArgumentException("DropDownButtonDisplayStyle", (int)value, typeof(ButtonDisplayStyle));

                // The editors and the field are compared separately because the editors may differ
                // from the field, for example after an external editor was attached.
                if ( value != this.EditorWithCombo.ButtonDisplayStyle )
                {
                    this.EditorWithCombo.ButtonDisplayStyle = value;
                    
                    if (this.HasExternalEditor)
                        this.EditorWithComboCopy.ButtonDisplayStyle = value;
                }

				if (this.dropdownButtonDisplayStyle != value)
				{
					this.dropdownButtonDisplayStyle = value;
					this.SafeDirtyChildElements();
					this.NotifyPropChange( PropertyID.DropDownButtonDisplayStyle );
				}
			}
		}
		#endregion //DropDownButtonDisplayStyle

		#region ButtonStyle

		/// <summary>
		/// Returns/sets the button style for the combo.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ResetButtonStyle"/>
		/// </remarks>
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
				if(this.buttonStyle != value)
				{
					if(!Enum.IsDefined(typeof(UIElementButtonStyle), value))
						throw new InvalidEnumArgumentException("ButtonStyle", (int)value, typeof(UIElementButtonStyle));

					this.buttonStyle = value;
					this.SafeDirtyChildElements();
					this.NotifyPropChange( PropertyID.ButtonStyle );
				}
			}
		}
		#endregion //ButtonStyle

		#region DropDownButtonAlignment
		/// <summary>
		/// Returns/sets the alignment of the dropdown button within the embeddable element.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ResetDropDownButtonAlignment"/>
		/// </remarks>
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
				if(!Enum.IsDefined(typeof(ButtonAlignment), value))
					throw new InvalidEnumArgumentException("DropDownButtonAlignment", (int) value, typeof(ButtonAlignment));

                if ( value != this.EditorWithCombo.ButtonAlignment )
                {
                    this.EditorWithCombo.ButtonAlignment = value;
                    
                    if (this.HasExternalEditor)
                        this.EditorWithComboCopy.ButtonAlignment = value;
                }

				if (this.dropdownButtonAlignment != value)
				{
					this.dropdownButtonAlignment = value;
					this.SafeDirtyChildElements();
					this.NotifyPropChange( PropertyID.DropDownButtonAlignment );
				}
			}
		}
		#endregion //DropDownButtonAlignment

		#region DropDownListAlignment

		/// <summary>
		/// Returns/sets the way that the drop down list will be aligned with the edit control.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ResetDropDownListAlignment"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_DropDownListAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public DropDownListAlignment DropDownListAlignment
		{
			get
			{
				return this.ValueList.DropDownListAlignment;
			}

			set
			{
				if ( this.ValueList.DropDownListAlignment != value )
				{
					if(!Enum.IsDefined(typeof(DropDownListAlignment), value))
						throw new InvalidEnumArgumentException("DropDownListAlignment", (int)value, typeof(DropDownListAlignment));

					this.ValueList.DropDownListAlignment = value;
					
					// The alignment is applied on the next drop-down, so an open list is closed.
					if ( this.EditorWithCombo.IsDroppedDown )
						this.EditorWithCombo.CloseUp( );

					this.NotifyPropChange( PropertyID.DropDownListAlignment );
				}
			}
		}
		#endregion //DropDownListAlignment

		#region DroppedDown
		/// <summary>
		/// Gets/Sets a value indicating whether the drop down is dropped down or not.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DroppedDown
		{
			get
			{
				return this.EditorWithCombo.IsDroppedDown;
			}

			set
			{
				if ( this.DroppedDown != value )
				{
					if ( value )
						this.DropDown();
					else
						this.CloseUp( );

					this.NotifyPropChange( PropertyID.DroppedDown );
				}
			}
		}
		#endregion //DroppedDown

		#region SortStyle

		/// <summary>
		/// Returns/sets the sort style for the dropdown list.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ResetSortStyle"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_SortStyle")]
		[LocalizedCategory("LC_Behavior")]
		public virtual ValueListSortStyle SortStyle
		{
			get
			{
				return this.ValueList.SortStyle;
			}

			set
			{
				if ( this.ValueList.SortStyle != value )
				{
					if(!Enum.IsDefined(typeof(ValueListSortStyle), value))
						throw new InvalidEnumArgumentException("SortStyle", (int)value, typeof(ValueListSortStyle));

					// The drop-down is closed before sorting so an open list is not reordered
					// under the user.
					if ( this.EditorWithCombo.IsDroppedDown )
						this.EditorWithCombo.CloseUp( );

					this.ValueList.SortStyle = value;

					// Sorting reorders the items, so the cached index is refreshed from the list.
					this.cachedSelectedIndex = this.ValueList.SelectedIndex;
				
					this.NotifyPropChange( PropertyID.SortStyle );
				}
			}					
		}
		#endregion //SortStyle

		#region DropDownStyle

		/// <summary>
		/// Returns/sets the drop down style for the combo.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ResetDropDownStyle"/>
		/// </remarks>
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
				if ( this.dropdownStyle != value )
				{
					if(!Enum.IsDefined(typeof(DropDownStyle), value))
						throw new InvalidEnumArgumentException("DropDownStyle", (int)value, typeof(DropDownStyle));

					this.dropdownStyle = value;
					
					// Changing the style while editing would leave the editor in the old style, so
					// edit mode is ended first.
					if ( this.Editor.IsInEditMode )
						this.Editor.ExitEditMode( true, true );

					this.SafeDirtyChildElements();
					this.NotifyPropChange( PropertyID.DropDownStyle );
				}
			}
		}
		#endregion //DropDownStyle

		#region HasMRUList
		
		/// <summary>
		/// Indicates whether the combo maintains a most-recently-used list.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ResetHasMRUList"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_HasMRUList")]
		[LocalizedCategory("LC_Behavior")]
		public virtual bool HasMRUList
		{
			get
			{
				return this.hasMRUList;
			}

			set
			{
                if ( value != this.EditorWithCombo.HasMRUList )
                {
                    this.EditorWithCombo.HasMRUList = value;
                    
                    if (this.HasExternalEditor)
                        this.EditorWithComboCopy.HasMRUList = value;
                }

				if ( this.hasMRUList != value )
				{
					this.hasMRUList = value;
					this.NotifyPropChange( PropertyID.HasMRUList );
				}
			}
		}
		#endregion //HasMRUList

		#region MRUList

		/// <summary>
		/// Returns/sets the array of items that are in the MRU portion of the list.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ResetMRUList"/>
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]		
		[ Editor(typeof(MRUListUIEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		[ TypeConverter(typeof(Infragistics.Win.UltraWinEditors.MRUListTypeConverter)) ]
		[LocalizedDescription("LD_UltraComboEditor_P_MRUList")]
		[LocalizedCategory("LC_Data")]
		public virtual object[] MRUList
		{
			get
			{
				return this.mruList;
			}

			set
			{
				if ( this.mruList != value )
				{
					this.mruList = value;
					this.NotifyPropChange( PropertyID.MRUList );
				}
			}
		}
		#endregion //MRUList

		#region MaxMRUItems
		/// <summary>
		/// Returns/sets the maximum number of items that will go into the MRU list.  
		/// </summary>
		/// <remarks>
		/// <seealso cref="ResetMaxMRUItems"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_MaxMRUItems")]
		[LocalizedCategory("LC_Behavior")]
		public virtual int MaxMRUItems
		{
			get
			{
				return this.maxMRUItems;
			}
			
			set
			{
                if ( value != this.EditorWithCombo.MaxMRUItems )
                {
                    this.EditorWithCombo.MaxMRUItems = value;
                    
                    if (this.HasExternalEditor)
                        this.EditorWithComboCopy.MaxMRUItems = value;
                }

				if ( this.maxMRUItems != value )
				{
					this.maxMRUItems = value;
					this.NotifyPropChange( PropertyID.MaxMRUItems );
				}
			}
		}
		#endregion //MaxMRUItems
		
		#region UIElement

		/// <summary>
		/// Returns the main element associated with this instance.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraComboEditorUIElement UIElement
		{
			get
			{
				return this.mainElement as UltraComboEditorUIElement;
			}
		}

		#endregion //UIElement

		#region ValueList

		/// <summary>
		/// Gets/Sets the ValueList object associated with the control.
		/// </summary>
		/// <remarks>
		/// <seealso cref="ResetItems"/>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ValueList ValueList
		{
			get
			{
				// The list is created on demand and recreated if the previous one was disposed,
				// but not while this control is itself disposing, so disposal cannot bring a new
				// list back to life.
				if ( null == this.valueList || 
					 (((DisposableObject)this.valueList).Disposed && !this.IsDisposed && !this.Disposing ) )
				{
					BindableValueList list = new BindableValueList( );
					list.BindingContextControl = this;
					list.InitializeDataItem += new InitializeDataItemHandler( this.OnBindableValueListInitializeDataItem );
					
					this.valueList = list;

					// monitor the valuelist property for changes for propegation to editors
					this.valueList.InitAppearances( this.Appearances );
					// Only a list created here is owned and disposed by this control; a list
					// assigned through the setter stays owned by the caller.
					this.shouldDisposeValueList = true;
					list.ListChanged += new ValueListChangedEventHandler( this.ValueList_ListChanged );
					list.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					list.BeforeDropDownResizeStart += this.BeforeDropDownResizeHandler;
					list.AfterDropDownResize += this.AfterDropDownResizeHandler;
				}					
				
				// Set the MRUListProvider here since the valuelist may have been assigned
				// through deserialization or another code path.
				//
				this.valueList.MRUListProvider = this.EditorWithCombo;

				// Apply checked list setttings.
				this.ApplyCheckedListSettings( this.valueList );

				return this.valueList;
			}

			set
			{
				if ( this.valueList == value )
					return;

				// Can't assign to this object while the current list is bound.
				if ( this.valueList != null && this.valueList.IsBound )
					throw new InvalidOperationException( SR.GetString( "LE_UltraComboEditor_SetValueListWhenBound" ) );

				// The value is read before the old list goes away and reapplied after, so the
				// selection is looked up again in the new list; a value absent from it leaves no
				// selection.
				object curValue = this.Value;

				// Event handlers are unhooked from the old list and it is disposed only if this
				// control created it.
				this.DisposeValueList( );
				
				// monitor the valuelist property for changes for propegation to editors
				this.valueList = value;
				
				this.Value = curValue;
				
				if ( null != this.valueList )
				{
					this.valueList.ListChanged += new ValueListChangedEventHandler( this.ValueList_ListChanged );
					this.valueList.InitAppearances( this.Appearances );
					this.valueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.valueList.BeforeDropDownResizeStart += this.BeforeDropDownResizeHandler;
					this.valueList.AfterDropDownResize += this.AfterDropDownResizeHandler;
				}

				this.NotifyPropChange( PropertyID.ValueList );
			}
		}
		#endregion //ValueList

		#region DefaultSize

		/// <summary>
		/// Returns the default size for the control
		/// </summary>
		[Browsable(false)]
		protected override Size DefaultSize
		{
			get
			{
				return new Size( EditorWithTextDropDownControlBase.defaultDropDownBasedControlWidth,
					EditorWithTextDropDownControlBase.defaultDropDownBasedControlHeight );
			}
		}
		#endregion //DefaultSize

		#region AutoComplete

		/// <summary>
		/// <b>DEPRECATED:</b> Obsolete. Please use the AutoCompleteMode property.
		/// An optional property which, if true, will complete the user input 
		/// without displaying a list.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_AutoComplete")]
		[LocalizedCategory("LC_Behavior")]
		[Obsolete("This property has been deprecated; use the AutoCompleteMode property instead.", false)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public bool AutoComplete
		{
			get { return this.AutoComplete_Legacy; }
			set { this.AutoComplete_Legacy = value; }
		}

		internal bool AutoComplete_Legacy
		{
			get
			{
				// Append is the only mode the legacy flag maps to; setting false selects None, not
				// Default.
				return this.autoCompleteMode == AutoCompleteMode.Append;
			}
			set
			{
				this.AutoCompleteMode = value ? AutoCompleteMode.Append : AutoCompleteMode.None;
			}
		}

        /// <summary>
        /// Returns false.
        /// </summary>
        /// <returns>Always false.</returns>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAutoComplete( )
		{
			// Since this is obsolete/backward compatibility property, we shouldn't
			// serialize it.
			// 
			return false;
		}

        /// <summary>
        /// Resets the value of the <see cref="AutoComplete"/>
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAutoComplete( )
		{
			this.AutoComplete_Legacy = false;
		}

		#endregion // AutoComplete

		#region AutoCompleteMode

		/// <summary>
		/// Determines the auto completion behavior when typing text in the editor.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_AutoCompleteMode")]
		[LocalizedCategory("LC_Behavior")]
		public AutoCompleteMode AutoCompleteMode
		{
			get
			{
				return this.autoCompleteMode;
			}
			set
			{
				if (value != this.autoCompleteMode)
				{
					if (!Enum.IsDefined(typeof(AutoCompleteMode), value))
						throw new InvalidEnumArgumentException("AutoCompleteMode", (int)value, typeof(AutoCompleteMode));

					this.autoCompleteMode = value;
					this.NotifyPropChange( PropertyID.AutoCompleteMode );
				}
			}
		}

		/// <summary>
		/// Returns None if AutoCompleteMode is Default. Otherwise returns the value of AutoCompleteMode.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AutoCompleteMode AutoCompleteModeResolved
		{
			get
			{
				// Default resolves to None.
				return this.autoCompleteMode == AutoCompleteMode.Default ? AutoCompleteMode.None : this.autoCompleteMode;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AutoCompleteMode"/> property is not set to its default value.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeAutoCompleteMode()
		{
			return AutoCompleteMode.Default != this.autoCompleteMode;
		}

		/// <summary>
		/// Resets the <see cref="AutoCompleteMode"/> property to its default value.
		/// </summary>
		public void ResetAutoCompleteMode()
		{
			this.AutoCompleteMode = AutoCompleteMode.Default;
		}

		#endregion // AutoCompleteMode 

		#region AutoSuggestFilterMode

		/// <summary>
		/// Determines whether the filtering should include all items that contain what's typed or only the ones that start with it.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_AutoSuggestFilterMode")]
		[LocalizedCategory("LC_Behavior")]
		public AutoSuggestFilterMode AutoSuggestFilterMode
		{
			get
			{
				return this.autoCompleteFilterMode;
			}
			set
			{
				if ( value != this.autoCompleteFilterMode )
				{
					if ( !Enum.IsDefined( typeof( AutoSuggestFilterMode ), value ) )
						throw new InvalidEnumArgumentException( "AutoSuggestFilterMode", (int)value, typeof( AutoSuggestFilterMode ) );

					this.autoCompleteFilterMode = value;

					this.NotifyPropChange( PropertyID.AutoSuggestFilterMode );
				}
			}
		}

		/// <summary>
		/// Returns StartsWith if AutoSuggestFilterMode is default.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public AutoSuggestFilterMode AutoSuggestFilterModeResolved
		{
			get
			{				
				// Default resolves to StartsWith.
				return AutoSuggestFilterMode.Default == this.autoCompleteFilterMode 
					? AutoSuggestFilterMode.StartsWith : this.autoCompleteFilterMode;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="AutoSuggestFilterMode"/> property is not set to its default value.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeAutoSuggestFilterMode()
		{
			return AutoSuggestFilterMode.Default != this.autoCompleteFilterMode;
		}

		/// <summary>
		/// Resets the <see cref="AutoSuggestFilterMode"/> property to its default value.
		/// </summary>
		public void ResetAutoSuggestFilterMode()
		{
			this.AutoSuggestFilterMode = AutoSuggestFilterMode.Default;
		}

		#endregion // AutoSuggestFilterMode 

		#region CheckedListSettings Property

		/// <summary>
		/// Holds the settings that control the display of check boxes in the drop-down list and whether the editor value is provided by the checked items.
		/// </summary>
		[LocalizedDescription("LD_UltraComboEditor_P_CheckedListSettings")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CheckedListSettings CheckedListSettings
		{
			get
			{
				if ( null == this.checkedListSettings )
				{
					this.checkedListSettings= new CheckedListSettings( this );

					this.checkedListSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.checkedListSettings;
			}
		}

		/// <summary>
		/// Returns a value indicating whether the object should be serialized or not.
		/// </summary>
		/// <returns>True if this instance should be serialized and false otherwise.</returns>
		protected bool ShouldSerializeCheckedListSettings( )
		{
			return null != this.checkedListSettings && this.checkedListSettings.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the property to its default state
		/// </summary>
		public void ResetCheckedListSettings( )
		{
			if ( null != this.checkedListSettings )
				this.checkedListSettings.Reset( );
		}

		internal bool IsValueProvidedByCheckedItems
		{
			get
			{
				return null != this.checkedListSettings 
					&& this.checkedListSettings.EditorValueSource == EditorWithComboValueSource.CheckedItems
					&& CheckStyle.None != this.checkedListSettings.CheckBoxStyle;
			}
		}

		#endregion // CheckedListSettings Property

		#region IProvidesEmbeddableEditor Implementation

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			get
			{
				IProvidesEmbeddableEditor ipee = (IProvidesEmbeddableEditor) this;

				// The cast of this is never null, so this always returns ProvidedEditor.
				return null != ipee ? this.ProvidedEditor : null;
			}
		}

        /// <summary>
        /// see base class definition for more information.
        /// </summary>
        protected override void OnCreateControl() 
        {
            this.PropertyChanged += this.PropertyChangedHandler;

			// Size the control based on its content.
			//
			this.AutoSizeControl( );

            // The control is sized from its content before base creation so the first layout uses
            // the right height.
            base.OnCreateControl();

            // Activate the valuelist
			//
			((IValueList)this.ValueList).Activate( this.EditorWithCombo );

			// The ListChanged handler is attached again here; an existing subscription from the
			// ValueList getter or setter remains, so the handler can run more than once per
			// change.
			this.ValueList.ListChanged += new ValueListChangedEventHandler( this.ValueList_ListChanged );
        }

		/// <summary>
		/// Handlers are removed before disposal so a disposed list cannot call back into this
		/// control.
		/// </summary>
		private void DisposeValueList( )
		{
			// ValueList is read through the property here; since valueList is non-null and not
			// disposed the getter returns the same instance rather than creating one.
			if ( null != this.valueList && ! this.ValueList.Disposed )
			{
				this.ValueList.ListChanged -= new ValueListChangedEventHandler( this.ValueList_ListChanged );
                this.ValueList.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.valueList.BeforeDropDownResizeStart -= this.BeforeDropDownResizeHandler;
				this.valueList.AfterDropDownResize -= this.AfterDropDownResizeHandler;
				BindableValueList aBVL = this.BindableValueList;
				if ( aBVL != null )
					aBVL.InitializeDataItem -= new InitializeDataItemHandler( this.OnBindableValueListInitializeDataItem );

			}

			// Dispose it only if this combo was allowed to create the value list object (when the
			// ValueList propety was not assigned by the user).
			//
			if ( null != this.valueList && this.shouldDisposeValueList )
			{
				this.valueList.Dispose( );
				this.valueList = null;
				this.shouldDisposeValueList = false;
			}
		}

		/// <summary>
		/// Disposes of the resources used by the control.
		/// </summary>
		/// <param name="disposing">If true, managed resources are released as well.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				this.HookDataSourceEvents( false );

				this.DisposeValueList( );

				if ( null != this.checkedListSettings )
				{
					this.checkedListSettings.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.checkedListSettings = null;
				}
			}

			// The list, data source events and settings are released before base disposal.
			base.Dispose( disposing );
		}

		/// <summary>
        /// Determines if the key is a key that the control will process.
        /// </summary>
        /// <param name="keyData">The key to check.</param>
        /// <returns>True if the key will be processed.</returns>
        protected override bool IsInputKey( Keys keyData )
        {
			if ( this.DropDownStyle == DropDownStyle.DropDown )
			{
				// In DropDown style Tab and Shift+Tab are claimed as input keys so the editor sees
				// them before form navigation.
				if ( keyData == Keys.Tab || keyData == ( Keys.Shift | Keys.Tab ) )
					return true;
			}

            return this.EditorWithCombo.IsInputKey( keyData );
        }

		/// <summary>
		/// Raises the GotFocus event.
		/// </summary>
		/// <param name="e">EventArgs that contains the event data.</param>
		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus (e);

			// Don't activate the editor on focus if the flag is set.
			//
			if ( this.dontEnterEditModeOnFocus )
				return;

			// If the editor is not in edit mode, then enter into edit mode.
			//
			if ( !this.EditorWithCombo.IsInEditMode )
			{
				// Get the editor with combo element that will be put in edit mode. The element
				// may not be there if the child elements have not been verified yet.
				//
				EditorWithComboUIElement ewcElem = this.UIElement.GetDescendant( typeof( EditorWithComboUIElement ) ) as EditorWithComboUIElement;
				if ( null != ewcElem )
					this.EditorWithCombo.EnterEditMode( ewcElem );
			}
			
			// Give the editor focus if it's in edit mode. Exit edit mode if it can't take focus.
			//
			if ( this.EditorWithCombo.IsInEditMode && ( this.EditorWithCombo.CanFocus ) &&
				! this.EditorWithCombo.Focus() )
			{
				this.EditorWithCombo.ExitEditMode(false, true);
			}
		}

		/// <summary>
		/// Raises the KeyDown event.
		/// </summary>
		/// <param name="e">A KeyEventArgs that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);

			if ( e.Handled )
				return;

			// In DropDownList style there is no text box to receive keys, so input keys are
			// forwarded to the owner.
			if ( this.DropDownStyle == DropDownStyle.DropDownList && this.IsInputKey( e.KeyData ) )
				this.Owner.RaiseKeyDown( e );
		}

		/// <summary>
		/// Fires the KeyPress event.
		/// </summary>
		/// <param name="e">A KeyPressEventArgs that contains the event data.</param>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress (e);

			if ( e.Handled )
				return;

			// Key presses are forwarded only in DropDownList style for the same reason.
			if ( this.DropDownStyle == DropDownStyle.DropDownList )
				this.Owner.RaiseKeyPress( e );
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Finds the first item in the valuelist that starts with the specified string.
		/// </summary>
		/// <param name="s">The string to be found.</param>
		/// <returns>The zero-based index of the first item found, or -1 if no match is found</returns>
		public virtual int FindString( string s )
		{
			return this.ValueList.FindString( s );
		}

		/// <summary>
		/// Finds the first item in the valuelist that starts with the specified string.
		/// </summary>
		/// <param name="s">String to search</param>
		/// <param name="startIndex">The zero-based index of the item before the first item to be searched. Set to -1 to search from the beginning of the control.</param>
		/// <returns>The zero-based index of the first item found, or -1 if no match is found</returns>
		public virtual int FindString( string s, int startIndex )
		{
			return this.ValueList.FindString( s, startIndex );
		}

		/// <summary>
		/// Finds the first item in the valuelist that exactly matches the specified string.
		/// </summary>
		/// <param name="s">The string to be found.</param>
		/// <returns>The zero-based index of the first item found, or -1 if no match is found</returns>
		public virtual int FindStringExact( string s )
		{
			return this.ValueList.FindStringExact( s );
		}

		/// <summary>
		/// Finds the first item in the valuelist that exactly matches the specified string.
		/// </summary>
		/// <param name="s">String to search.</param>
		/// <param name="startIndex">The zero-based index of the item before the first item to be searched. Set to -1 to search from the beginning of the control.</param>
		/// <returns>The zero-based index of the first item found, or -1 if no match is found</returns>
		public virtual int FindStringExact( string s, int startIndex )
		{
			return this.ValueList.FindStringExact( s, startIndex );
		}

		/// <summary>
		/// Retrieves the height of an item in the list.
		/// </summary>
		/// <param name="index">The zero-based index of the item.</param>
		/// <returns>The height of the specified item in pixels.</returns>
		public int GetItemHeight( int index )
		{
			return this.ValueList.GetItemHeight( index );
		}

		/// <summary>
		/// Retrieves the displayed text of the item in the list.
		/// </summary>
		/// <param name="item">A <see cref="ValueListItem"/> or any other list object.</param>
		/// <returns>Returns a string containing the display text of the specified item.</returns>
		public string GetItemText( object item )
		{
			return this.ValueList.GetItemText( item );
		}

		/// <summary>
		/// Resets the MRU drop-down list to its default state (no items).
		/// </summary>
		/// <remarks>
		/// <seealso cref="MRUList"/>
		/// </remarks>
		public void ResetMRUList()
		{
			this.MRUList = null;
		}

		/// <summary>
		/// Opens the dropdown portion of the control.
		/// </summary>
		/// <returns>True if the drop down was actually dropped down.</returns>
		public bool DropDown()
		{
			// Dropping down requires edit mode, which is entered on focus; if focus does not
			// produce edit mode the call returns false without dropping.
			this.Focus();

			if (!this.EditorWithCombo.IsInEditMode)
				return false;

			bool dropped = this.EditorWithCombo.DropDown();

			// A null current cursor would leave no pointer over the list, so the default cursor is
			// set once the list is shown.
			if (dropped && Cursor.Current == null)
				Cursor.Current = Cursors.Default;

			return dropped;
		}

		/// <summary>
		/// Closes the dropdown portion of the control.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraComboEditor.AfterCloseUp"/>
		/// <seealso cref="UltraComboEditor.BeforeDropDown"/>
		/// <seealso cref="DropDown"/>
		/// </remarks>
		public void CloseUp()
		{
			if (!this.EditorWithCombo.IsInEditMode)
				return;

			this.EditorWithCombo.CloseUp();
		}

		/// <summary>
		/// Resynchronizes the contents of the valuelist.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is equivalent to calling ValueList.ReSyncContents( ).</p>
		/// <seealso cref="Items"/>
		/// <seealso cref="ValueList"/>
		/// </remarks>
		public virtual void RefreshList()
		{
			this.ValueList.ReSyncContents( );
		}
		#endregion //Public Methods

		#region IsItemInList

		/// <summary>
		/// Determines whether the current text is contained in the drop-down list.
		/// </summary>
		/// <returns>True if the item is in the list.</returns>		
		public bool IsItemInList()
		{
			// With checked items the value is a list, so "in list" means any item is checked, not
			// a text match.
			if ( this.IsValueProvidedByCheckedItems )
				return this.Value != null;

			return this.IsItemInList( this.Text );
		}

		/// <summary>
		/// Determines whether the specified item is contained in the drop-down list.
		/// </summary>
		/// <param name="displayText">The item string to check against the list.</param>
		/// <returns>True if the item is in the list.</returns>		
		public bool IsItemInList( string displayText )
		{
			// GetValue reports a match through the index; -1 means the text matches no item.
			int index = -1;
			object val = ((IValueList)this.ValueList).GetValue( displayText, ref index );
			if ( -1 == index )
				return false;

			return true;
		}

		internal bool IsItemInList( string displayText, out object val )
		{
			int index = -1;
			val = ((IValueList)this.ValueList).GetValue( displayText, ref index );
			if ( -1 == index )
				return false;

			return true;
		}

		#endregion //IsItemInList 

		#region SetCheckState

		/// <summary>
		/// Sets the check state of the items in the valuelist.
		/// </summary>
		/// <param name="value">A <see cref="CheckState"/> value used to set the states of the items.</param>
		public void SetCheckState(CheckState value)
		{
			this.ValueList.SetCheckState( value );
		}

		/// <summary>
		/// Sets the check state of the items in the valuelist.
		/// </summary>
		/// <param name="value">A <see cref="CheckState"/> value used to set the states of the items.</param>
		/// <param name="items">A collection of <see cref="ValueListItem"/> objects.</param>
		public void SetCheckState( List<ValueListItem> items, CheckState value)
		{
			this.ValueList.SetCheckState( items, value );
		}

		/// <summary>
		/// Sets the check state of the items in the valuelist.
		/// </summary>
		/// <param name="value">A <see cref="CheckState"/> value used to set the states of the items.</param>
		/// <param name="items">An array of <see cref="ValueListItem"/> objects.</param>
		public void SetCheckState( ValueListItem[] items, CheckState value)
		{
			this.ValueList.SetCheckState( items, value );
		}

		#endregion  //SetCheckState

		#region Text
		/// <summary>
		/// Gets/Sets the Text property for this instance.
		/// </summary>
		/// <remarks>
		/// <p class="body">When setting this property, the control tries to find a matching item in the valuelist. Under the DropDownList style, text that doesn't match an item clears the edit area.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_Text")]
		[LocalizedCategory("LC_Data")]
		[Bindable(BindableSupport.Yes)]
		public override string Text
		{
			get
			{
				// When the value comes from checked items the text is built from the checked
				// values joined by the resolved list separator, not taken from the edit area.
				if ( IsValueProvidedByCheckedItems )
				{
					ICheckedItemList checkedList = this.ValueList;
					return checkedList.GetText( checkedList.Value, this.checkedListSettings.ListSeparatorResolved );
				}

				// Outside edit mode the stored text is used, with null turned into string.Empty so
				// the getter never returns null on this path.
				if ( !this.EditorWithCombo.IsInEditMode )
				{
					string text = this.GetText( );
					if ( text == null )
						text = string.Empty;

					return text;
				}

				return this.EditorWithCombo.CurrentEditText;
			}
			set
			{
				// With checked items as the value source, setting text is handed to the
				// checked-list settings, which map the text to checked items; none of the
				// single-selection logic below applies.
				if ( IsValueProvidedByCheckedItems )
				{
					this.checkedListSettings.SetControlTextHelper( value );
					return;
				}

				bool textModified = false;
				int oldSelectedIndex = this.cachedSelectedIndex;

				try
				{
					// Just identify if the value is different than what the GetText is returning.
					// This way a subsequent SetValue(Value) will work as expected.
					if ( value == this.GetText() ) 
						return;

					textModified = true;

					// The text is converted into a data value through the data filter before any
					// lookup, so a filter that maps display text to stored values is honoured by
					// both branches below.
					object dataValueAndFilteredValue = this.EditorWithCombo.GetDataFilteredDestinationValue( value, 
						ConversionDirection.EditorToOwner, this.Owner, this );

					// If the editor is in edit mode then just set the editor value. 
					//
					if ( this.EditorWithCombo.IsInEditMode )
					{
						// In edit mode only the editor value is set and the method returns; the
						// finally block still sets Modified and notifies, but ValueChanged and
						// TextChanged are left to the editor's own change path.
						this.EditorWithCombo.SetEditorValueInternal( dataValueAndFilteredValue );
						return;
					}

					// Update the cachedSelectedIndex by figuring out the index of the item from the text.
					//
					IValueList vl = this.ValueList;
					int selectedIndex = -1;
					// A null converted value is not looked up, leaving the index at -1 so the text
					// is treated as not in the list.
					if ( null != dataValueAndFilteredValue )
						vl.GetText( dataValueAndFilteredValue, ref selectedIndex );
					this.cachedSelectedIndex = selectedIndex;

					// DropDownList cannot show text that matches no item, so unmatched text clears
					// the edit area instead of being stored.
					if ( this.DropDownStyle == DropDownStyle.DropDownList 
						&& this.cachedSelectedIndex == -1 )
					{
						this.SetText( string.Empty );
						return;
					}

					this.SetText( value );
				}
				finally
				{
					if ( textModified )
					{
						this.Modified = true;

						// Out of edit mode nothing else raises these events, so they are raised
						// here in the order ValueChanged, TextChanged, then SelectionChanged when
						// the index moved.
						if ( !this.EditorWithCombo.IsInEditMode )
						{
							this.FireValueChanged( new EventArgs() );

							base.OnTextChanged(new EventArgs());

							// Check if selection changed
							if ( oldSelectedIndex != this.cachedSelectedIndex )
								this.FireSelectionChanged( new EventArgs() );
						}

						this.NotifyPropChange( PropertyID.Text );
					
						// Dirty the elements cache in case it is being displayed.
						//
						this.SafeDirtyChildElements();
					}
				}
			}
		}
		#endregion //Text
		
		#region Value
		/// <summary>
		/// Gets/Sets the Value property for this instance.
		/// </summary>
		/// <remarks>
		/// <p class="body">In combination with the <see cref="ValueMember"/> and <see cref="DisplayMember"/> properties, the value of each item can be mapped to any field of a bound list source.</p>
		/// </remarks>
		[LocalizedDescription("LD_UltraComboEditor_P_Value")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Bindable(BindableSupport.Yes)]
		public override object Value
		{
			get
			{
				if ( IsValueProvidedByCheckedItems )
				{
					ICheckedItemList checkedList = this.ValueList;
					return checkedList.Value;
				}

				// While entering edit mode, use the current text display rather than the edit text.
				//
				string displayText = this.EditorWithCombo.IsInEditMode && !this.EditorWithCombo.IsEnteringEditMode ? this.EditorWithCombo.CurrentEditText : this.GetText();
				
				// No selection and no text means "no value": string.Empty for a non-nullable
				// editor, null otherwise, so callers never see null unless Nullable is set.
				if ( -1 == cachedSelectedIndex && string.IsNullOrEmpty( displayText ) )
				{
					// Return empty string if the editor is not nullable.
					if (!Nullable)
					{
						return string.Empty;
					}
					else
					{
						return null;
					}
				}
				else if ( this.EditorWithCombo.IsInEditMode && !this.EditorWithCombo.IsEnteringEditMode )
				{
					// If the value failed validation then return null.
					//
					if ( this.EditorWithCombo.IsValid )
						return this.EditorWithCombo.Value;
					return null;
				}
				else
				{
                    // With no cached index the text may still name an item (for example after the
                    // list was filled later), so the text is looked up again here and the index
                    // cached when a match is found.
                    if ( -1 == cachedSelectedIndex )
					{
						// DropDownList cannot hold free text, so an unmatched selection always
						// reads as null in that style.
						if ( this.DropDownStyle == DropDownStyle.DropDownList )
							return null;

						bool canBeNull = false;
						string textValue = this.GetText( );
						// In the designer, or when no text exists, the text is returned directly
						// without a list lookup; null is turned into string.Empty only for a
						// non-nullable editor.
						if ( DesignMode || textValue == null )
						{
							if ( ! this.Nullable && null == textValue )
								return string.Empty;

							return textValue;
						}

						IValueList vl = this.ValueList;
						if ( null != vl )
						{
							int tempIndex = -1;
							object dataValueAndFilteredValue = this.EditorWithCombo.GetDataFilteredDestinationValue( textValue, 
								ConversionDirection.EditorToOwner, out canBeNull, this.Owner, this );
							// canBeNull is reused here as the success flag of the filter; the list
							// is searched only when the conversion succeeded, otherwise tempIndex
							// stays -1 and the raw text is returned.
							if ( canBeNull ) // true indicates successful filtering
								vl.GetText( dataValueAndFilteredValue, ref tempIndex );

							if ( -1 == tempIndex )
								return textValue;

							this.cachedSelectedIndex = tempIndex;
						}
						else
							return textValue;
					}

					// The selected item's data value is converted back through the data filter
					// (display to editor) so the getter returns values in the same form the setter
					// accepts.
					object dataValue = null != this.SelectedItem ? this.SelectedItem.DataValue : null;

					bool successfulConversion = false;
					string editTextRepresentation = null;
					return this.EditorWithCombo.GetDataFilteredDestinationValue( dataValue, ConversionDirection.DisplayToEditor, out successfulConversion, 
						this.Owner, this, out editTextRepresentation, false, false );
				}
			}
			set
			{
				if ( IsValueProvidedByCheckedItems )
				{
					ICheckedItemList checkedList = this.ValueList;
					checkedList.Value = value as System.Collections.IList;
					return;
				}

				// The compare uses the resolved Value rather than the raw field, so assigning a
				// value equal to what the getter already reports returns before any conversion,
				// text sync or event; with a non-nullable editor and nothing selected, assigning
				// string.Empty is therefore a no-op.
				if ( object.Equals( value, this.Value ) )
					return;

				string oldDisplayText = this.GetText();
				int oldSelectedIndex = this.cachedSelectedIndex;

				// Clearing to null or DBNull when nothing is selected and no text is shown would
				// change nothing visible, so it returns here before any ValueChanged or
				// TextChanged event is raised.
				if ( null == value || value == DBNull.Value )
				{
					if ( -1 == oldSelectedIndex && ( null == oldDisplayText ||  0 == oldDisplayText.Length ) )
						return;
				}

				// In edit mode the embedded editor owns the value; it is handed over unconverted
				// and the editor's own change path updates the cached index and text later, so
				// none of the steps below run.
				if ( this.EditorWithCombo.IsInEditMode )
				{
					this.EditorWithCombo.Value = value;
					return;
				}

				// Out of edit mode the value is first passed through the data filter (editor to
				// display), so the index lookup below compares against the list's data values and
				// not the caller's raw form.
				// Only the data filter is applied (no automatic conversion, which would turn the
				// value into its item's text), as the getter does in the other direction.
				bool successfulConversion;
				string validMessage;
				value = this.EditorWithCombo.GetDataFilteredDestinationValue( value, ConversionDirection.EditorToDisplay, 
					out successfulConversion, this.Owner, this, out validMessage, false, false );

				// A value with no matching item yields -1; SynchronizeText then decides whether
				// the edit area shows the value's own text (DropDown) or nothing (DropDownList).
				this.cachedSelectedIndex = this.GetIndexFromDataValue( value );
				
				// Synchronize the contents of the edit area with the Value.
				//
				this.SynchronizeText( value );

				// This runs after the index is cached, because the currency manager position is
				// derived from cachedSelectedIndex; calling it earlier would move the binding to
				// the previous row.
				SynchWithCurrencyManagerHelper();

				// Dirty the elements cache in case it is being displayed.
				//
				this.SafeDirtyChildElements();

				// ValueChanged is raised for every assignment that gets this far, while
				// TextChanged and SelectionChanged are raised only when the shown text or the
				// cached index actually differ from the snapshots taken on entry.
				this.FireValueChanged( new EventArgs() );

				if ( this.GetText() != oldDisplayText )
					base.OnTextChanged( new EventArgs() );

				// Check if selection changed
				if ( oldSelectedIndex != this.cachedSelectedIndex )
					this.FireSelectionChanged( new EventArgs() );
				
				this.NotifyPropChange( PropertyID.Value );
			}
		}
		#endregion //Value

		#region SelectedItem
		/// <summary>
		/// Gets/Sets the selected item in the dropdown list.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public ValueListItem SelectedItem
		{
			// While editing, the item comes from the editor's index; otherwise the cached index is
			// first clamped so a shrunken list yields null instead of an index error.
			get
			{
				if ( this.EditorWithCombo.IsInEditMode && !this.EditorWithCombo.IsEnteringEditMode )
				{
					int index = this.EditorWithCombo.SelectedIndex;

					if ( index != -1 )
						return this.Items[ index ];

					return null;
				}

				// Confirm that the cached index doesn't exceed the limits of the collection
				this.VerifySelectedIndex( ref this.cachedSelectedIndex );

				if ( -1 == this.cachedSelectedIndex )
					return null;

				return this.Items[ this.cachedSelectedIndex ];
			}

			set
			{
				int oldSelectedIndex = this.cachedSelectedIndex;
				string oldDisplayText = this.GetText();

				// Items.IndexOf returns -1 for an item not in this list, which clears the
				// selection.
				int newSelIndex = null == value ? -1 : this.Items.IndexOf( value );

				if ( this.EditorWithCombo.IsInEditMode && !this.EditorWithCombo.IsEnteringEditMode )
				{
					this.EditorWithCombo.SelectedIndex = newSelIndex;
					return;
				}

				// Clearing an already empty selection returns early without syncing text or
				// raising events.
				if ( value == null )
				{
					//reset
					if ( this.cachedSelectedIndex != -1 )
						this.cachedSelectedIndex = -1;
					else
						return;
				}
				else
				{
					this.cachedSelectedIndex = this.Items.IndexOf( value );
				}

				this.SynchronizeText();

				// Check if selection changed
				if ( oldSelectedIndex != this.cachedSelectedIndex )
				{
					this.FireValueChanged( new EventArgs() );
					this.FireSelectionChanged( new EventArgs() );

					if ( oldDisplayText != this.GetText() )
						base.OnTextChanged( new EventArgs() );

					this.NotifyPropChange( PropertyID.SelectedItem );
				}

				// Dirty the elements cache in case it is being displayed.
				//
				this.SafeDirtyChildElements();

			}
		}
		#endregion //SelectedItem 

		#region SelectedIndex
		/// <summary>
		/// Gets/sets the index specifying the currently selected item in the dropdownlist. 
		/// </summary>
		/// <remarks>
		/// <seealso cref="ValueListItem"/>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int SelectedIndex
		{
			get
			{
				// While in edit mode, return the editor's selected index.
				if ( this.EditorWithCombo.IsInEditMode && 
					 !this.EditorWithCombo.IsEnteringEditMode && !this.hasNeverEnteredEditModeBefore )
					 return this.EditorWithCombo.SelectedIndex;

				return this.cachedSelectedIndex;
			}

			set
			{
				// In edit mode the index goes to the editor unchecked and its change path updates
				// the cached index.
				if ( this.EditorWithCombo.IsInEditMode )
				{
					this.EditorWithCombo.SelectedIndex = value;
					return;
				}
				
				// Out of edit mode the value is clamped by VerifySelectedIndex, so any
				// out-of-range index clears the selection instead of throwing.
				if ( value == this.cachedSelectedIndex )
					return;
			
				int oldSelectedIndex = this.cachedSelectedIndex;
				string oldDisplayText = this.GetText();
				int newSelIndex = value;

				this.VerifySelectedIndex( ref newSelIndex );
			
				this.cachedSelectedIndex = newSelIndex;
				this.SynchronizeText();

				if ( oldSelectedIndex != this.cachedSelectedIndex )
				{
					this.FireValueChanged( new EventArgs() );
					this.FireSelectionChanged( new EventArgs() );

					if ( oldDisplayText != this.GetText() )
						base.OnTextChanged( new EventArgs() );
				}

				// Dirty the elements cache in case it is being displayed.
				//
				this.SafeDirtyChildElements();

				this.NotifyPropChange( PropertyID.SelectedIndex );
			}
		}
		#endregion //SelectedIndex 

		#region CheckedItems
		/// <summary>
		/// Retreives a collection of currently 'checked' items within the DropDown.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public CheckedValueListItemsCollection CheckedItems
		{
			get { return this.ValueList.CheckedItems; }
		}
		#endregion //CheckedItems

		#region ButtonStyleResolved

		internal UIElementButtonStyle ButtonStyleResolved
		{
			get
			{ 
				return StyleUtils.GetResolvedButtonStyle( this, StyleUtils.GetMainRole( this ), this.buttonStyle, UIElementButtonStyle.WindowsVistaButton );
			}
		}

		#endregion // ButtonStyleResolved

		#endregion // Properties

		#region Methods

		#region ResetDropDownListWidth

		/// <summary>
		/// Resets the <see cref="DropDownListWidth"/> to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListWidth()	
		{
			this.DropDownListWidth = this.DefaultDropDownListWidth;
		}
		#endregion // ResetDropDownListWidth

		#region ResetDropDownButtonAlignment

		/// <summary>
		/// Resets the <see cref="DropDownButtonAlignment"/> to its default value (ButtonAlignment.Default).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonAlignment()	
		{
			this.DropDownButtonAlignment = ButtonAlignment.Default;
		}
		#endregion // ResetDropDownButtonAlignment

		#region ResetDropDownListAlignment

		/// <summary>
		/// Resets the <see cref="DropDownListAlignment"/> to its default value (DropDownListAlignment.Default).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListAlignment()	
		{
			this.DropDownListAlignment = DropDownListAlignment.Default;
		}
		#endregion // ResetDropDownListAlignment

		#region ResetDropDownButtonDisplayStyle

		/// <summary>
		/// Resets the <see cref="DropDownButtonDisplayStyle"/> to its default value (ButtonDisplayStyle.Always).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownButtonDisplayStyle()	
		{
			this.DropDownButtonDisplayStyle = ButtonDisplayStyle.Always;
			this.SafeDirtyChildElements();
		}
		#endregion // ResetDropDownButtonDisplayStyle

		#region ResetButtonStyle

		/// <summary>
		/// Resets the <see cref="ButtonStyle"/> to its default value (UIElementButtonStyle.Default).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonStyle()	
		{
			this.ButtonStyle = UIElementButtonStyle.Default;
			this.SafeDirtyChildElements();
		}
		#endregion // ResetButtonStyle

		#region ResetMaxDropDownItems

		/// <summary>
		/// Resets the <see cref="MaxDropDownItems"/> to its default value (DefaultMaxDropDownItems).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxDropDownItems()	
		{
			this.MaxDropDownItems = this.DefaultMaxDropDownItems;
		}
		#endregion // ResetMaxDropDownItems

		#region ResetSortStyle

		/// <summary>
		/// Resets the <see cref="SortStyle"/> to its default value (ValueListSortStyle.None).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSortStyle()	
		{
			this.SortStyle = ValueListSortStyle.None;
		}
		#endregion // ResetSortStyle

		#region ResetDropDownStyle

		/// <summary>
		/// Resets the <see cref="DropDownStyle"/> to its default value (DropDownStyle.DropDown).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownStyle()	
		{
			this.DropDownStyle = this.DefaultDropDownStyle;
			this.SafeDirtyChildElements();
		}
		#endregion // ResetDropDownStyle

		#region ResetHasMRUList

		/// <summary>
		/// Resets the <see cref="HasMRUList"/> to its default value (false).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHasMRUList()	
		{
			this.HasMRUList = this.DefaultHasMRUList;
		}
		#endregion // ResetHasMRUList

		#region ResetMaxMRUItems

		/// <summary>
		/// Resets the <see cref="MaxMRUItems"/> to its default value (5).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxMRUItems()	
		{
			this.MaxMRUItems = this.DefaultMaxMRUItems;
		}
		#endregion // ResetMaxMRUItems

		#region ShouldSerialize
		/// <summary>
		/// Returns true if the <see cref="DropDownListWidth"/> property is not the default value.
		/// </summary>
		/// <returns>Boolean - returns true if the property
		/// is not equal to the default value (0).</returns>
		protected bool ShouldSerializeDropDownListWidth()
		{
			return !(this.DropDownListWidth == this.DefaultDropDownListWidth);
		}

		/// <summary>
		/// Returns true if the <see cref="DropDownButtonAlignment"/> property is not the default value.
		/// </summary>
		/// <returns>Boolean - returns true if the property
		/// is not equal to the default value (ButtonAlignment.Default).</returns>
		protected bool ShouldSerializeDropDownButtonAlignment()
		{
			return ButtonAlignment.Default != this.dropdownButtonAlignment;
		}

		/// <summary>
		/// Returns true if the <see cref="DropDownListAlignment"/> property is not the default value.
		/// </summary>
		/// <returns>Boolean - returns true if the property
		/// is not equal to the default value (DropDownListAlignment.Default).</returns>
		protected bool ShouldSerializeDropDownListAlignment()
		{
			return DropDownListAlignment.Default != this.DropDownListAlignment;
		}

		/// <summary>
		/// Returns true if the <see cref="DropDownButtonDisplayStyle"/> property is not the default value.
		/// </summary>
		/// <returns>Boolean - returns true if the property
		/// is not equal to the default value (ButtonDisplayStyle.Always).</returns>
		protected bool ShouldSerializeDropDownButtonDisplayStyle()
		{
			return ButtonDisplayStyle.Always != this.dropdownButtonDisplayStyle;
		}

		/// <summary>
		/// Returns true if the <see cref="ButtonStyle"/> property is not the default value.
		/// </summary>
		/// <returns>Boolean - returns true if the property
		/// is not equal to the default value (UIElementButtonStyle.Default).</returns>
		protected bool ShouldSerializeButtonStyle()
		{
			return UIElementButtonStyle.Default != this.buttonStyle;
		}

		/// <summary>
        /// Returns false if the valuelist is bound as otherwise the items are reloaded from the data source upon deserialize and the items would be doubled.
        /// </summary>
        /// <returns>Boolean - returns false if the valuelist is data bound, items are serialized otherwise.</returns>
		protected virtual bool ShouldSerializeItems( )
		{
			if ( this.ShouldSerializeDataSource() )
				return false;

			return this.Items.Count > 0;
		}

		/// <summary>
		/// Returns true if the <see cref="MaxDropDownItems"/> property is not the default value (DefaultMaxDropDownItems).
		/// </summary>
		/// <returns>Boolean - returns true if the property
		/// is not equal to the default value.</returns>
		protected bool ShouldSerializeMaxDropDownItems()
		{
			return !(this.MaxDropDownItems == this.DefaultMaxDropDownItems);
		}

		/// <summary>
		/// Returns true if the <see cref="SortStyle"/> property is not the default value (ValueListSortStyle.None).
		/// </summary>
		/// <returns>Boolean - returns true if the property
		/// is not equal to the default value (ValueListSortStyle.None).</returns>
		protected bool ShouldSerializeSortStyle()
		{
			return ValueListSortStyle.None != this.SortStyle;
		}

		/// <summary>
		/// Returns true if the <see cref="DropDownStyle"/> property is not the default value (DropDownStyle.DropDown).
		/// </summary>
		/// <returns>Boolean - returns true if the property
		/// is not equal to the default value (DropDownStyle.DropDown).</returns>
		protected bool ShouldSerializeDropDownStyle()
		{
			return this.DefaultDropDownStyle != this.dropdownStyle;
		}

		/// <summary>
		/// Returns true if the <see cref="HasMRUList"/> property is not the default value (false).
		/// </summary>
		/// <returns>Boolean - returns true if the property
		/// is not equal to the default value (false).</returns>
		protected bool ShouldSerializeHasMRUList()
		{
			return this.DefaultHasMRUList != this.hasMRUList;
		}
		/// <summary>
		/// Returns true if the <see cref="MaxMRUItems"/> property is not the default value (5).
		/// </summary>
		/// <returns>Boolean - returns true if the property
		/// is not equal to the default value (5).</returns>
		protected bool ShouldSerializeMaxMRUItems()
		{
			return this.DefaultMaxMRUItems != this.maxMRUItems;
		}

		/// <summary>
		/// Returns true if the array of MRUlist items (if any) need to be persisted.
		/// </summary>
		/// <returns>Boolean - returns true if there are
		/// items in the MRU list.</returns>
		protected bool ShouldSerializeMRUList()
		{
			return this.mruList != null && 0 < this.mruList.Length;
		}
		#endregion // ShouldSerialize

		#region Internal methods

		// internal methods
		//
		internal void InternalOnLeave()
		{
			this.OnLeave( new EventArgs() );
		}

		/// <summary>
		/// Synchronizes the properties of the provided editor with the internal editor.
		/// </summary>
		protected internal virtual void SynchronizeEditorProperties()
		{
            EditorWithComboCopy.ButtonAlignment = this.EditorWithCombo.ButtonAlignment;
            EditorWithComboCopy.ButtonDisplayStyle = this.EditorWithCombo.ButtonDisplayStyle;

            // Sync the editor copy's mru list properties. Otherwise settings on
            // the control are not honored if the control is attached to an external editor.
            //
            EditorWithComboCopy.HasMRUList = this.EditorWithCombo.HasMRUList;
            EditorWithComboCopy.MaxMRUItems = this.EditorWithCombo.MaxMRUItems;
        }

		internal string GetValueListItemDisplayString( ValueListItem item )
		{
			if ( null == item )
				return string.Empty;

			// Items without display text show their data value converted to a string.
			if ( null == item.DisplayText || string.Empty == item.DisplayText )
				return Shared.Serialization.Utils.ConvertToString( item.DataValue, true );

			return item.DisplayText;
		}

		/// <summary>
		/// Any index below -1 or at or past Count becomes -1; with 3 items, 3 and -2 both become -1
		/// while 0 to 2 stay.
		/// </summary>
		internal void VerifySelectedIndex( ref int newValue )
		{
			if ( -1 > newValue || newValue > this.Items.Count - 1 ) 
				newValue = -1;
		}

		// Looks up the index of the item based on its data value.
		//
		internal int GetIndexFromDataValue( object dataValue )
		{
			IValueList vl = this.ValueList;
			if ( null == vl )
				return -1;

			int index = -1;
			string tempText = vl.GetText( dataValue, ref index );

            return index;
		}

		/// <summary>
		/// Handle displaying of text based on current settings.
		/// </summary>
		internal void SynchronizeText( )
		{
			this.SynchronizeText( null );
		}

		internal void SynchronizeText( object currentValue )
		{
			IValueList vl = this.ValueList;
			if ( null == vl )
				return;

			object valText = null;
			if ( null != this.DataFilter )
			{
				// With a data filter, no selection shows empty text and a selection shows its
				// value after filtering from owner to editor.
				if ( -1 == this.cachedSelectedIndex )
					valText = string.Empty;
				else 
				{
					// Apply the data filter on the current value.
					//
					valText = this.EditorWithCombo.GetDataFilteredDestinationValue( vl.GetValue( this.cachedSelectedIndex ), ConversionDirection.OwnerToEditor, this.Owner, this );
				}
			}

			string val;
			bool canBeNull = false;

			// The filtered text is used only when the editor reports it handles owner-to-editor
			// conversion; otherwise the list's own text is used.
			if ( null != this.DataFilter 
				&& DefaultableBoolean.True == this.EditorWithCombo.CanHandleConversionInternal( ConversionDirection.OwnerToEditor ) )
			{
				val = (string)valText;

				if ( this.DropDownStyle == DropDownStyle.DropDown )
				{
					// In DropDown style a value with no matching item is still shown, as filtered
					// text or, if filtering fails, the editor's own conversion.
					if ( ( -1 == this.cachedSelectedIndex ) && ( null != currentValue ) )
					{
						val = (string)this.EditorWithCombo.GetDataFilteredDestinationValue( currentValue, ConversionDirection.OwnerToEditor, out canBeNull, this.Owner, this );
						if ( !canBeNull )
							val = this.EditorWithCombo.DataValueToText( currentValue, this.Owner, null );
					}
				}
				else
				{
					// In DropDownList style an unmatched string value shows as empty, since free
					// text is not allowed.
					if ( -1 == this.cachedSelectedIndex && currentValue is string )
						val = string.Empty;
				}
			}
			else
			{
				val = -1 == this.cachedSelectedIndex ? string.Empty : vl.GetText( this.cachedSelectedIndex );

				if ( this.DropDownStyle == DropDownStyle.DropDown )
				{
					// Use our data filter to get the text instead of the valuelist's get text
					// since our data filter may be different than the valuelist's.
					//
					if ( -1 == this.cachedSelectedIndex && null != currentValue )
						val = this.EditorWithCombo.DataValueToText( currentValue, this.Owner, null );
				}
				else
				{
					if ( -1 == this.cachedSelectedIndex && currentValue is string ) 
						val = string.Empty;
				}
			}

			this.SetText( val );
		}

		internal void SafeDirtyChildElements()
		{
			// The UIElement may be null if the child elements have not been created yet.
			//
			if ( null != this.UIElement )
			{
				this.UIElement.DirtyChildElements( true );
			}
		}
		
		// Determines whether the currently selected item's data value has changed
		// since the last selected item.
		//
		internal bool HasSelectedItemDataValueChanged( int lastSelectedIndex )
		{
			// Out-of-range indexes count as no selection, so a shrunken list compares as null
			// rather than throwing.
			object oldDataValue = 
				lastSelectedIndex == -1 || lastSelectedIndex >= this.Items.Count ?
				null : this.Items[ lastSelectedIndex ].DataValue;

			object currentDataValue =
				cachedSelectedIndex == -1 || cachedSelectedIndex >= this.Items.Count ?
				null : this.Items[ cachedSelectedIndex ].DataValue;
			
			// This is a reference comparison: boxed values that are equal but are separate objects
			// count as changed.
			return oldDataValue != currentDataValue;
		}
		#endregion Internal methods

		#region ItemAppearance

		/// <summary>
		/// Used to customize the appearance of items in the drop-down list.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraComboEditor_P_ItemAppearance")]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase ItemAppearance
		{
			get { return this.ValueList.Appearance; }
			set
			{
				if ( value != this.ValueList.Appearance )
				{
					this.ValueList.Appearance = value;

					this.NotifyPropChange( PropertyID.ItemAppearance );
				}
			}
		}
		#endregion //ItemAppearance

		#region ResetItemAppearance

		/// <summary>
		/// Resets the <see cref="ItemAppearance"/> property to its default state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetItemAppearance()
		{
			if ( this.HasItemAppearance )
			{
				this.ValueList.ResetAppearance();
				this.NotifyPropChange( PropertyID.ItemAppearance );
			}
		}
		#endregion  //ResetItemAppearance
		#region ResetItems

		/// <summary>
		/// Clears the <see cref="Items"/> collection.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public virtual void ResetItems()
		{
			this.Items.Clear();
		}

		#endregion  //ResetItems

		#region HasItemAppearance

		/// <summary>
		/// Returns true if an <see cref="ItemAppearance"/> is available.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasItemAppearance
		{
			get { return null != this.ItemAppearance; }
		}

		#endregion //HasItemAppearance
		#region ShouldSerializeItemAppearance

		/// <summary>
		/// Returns true if the <see cref="ItemAppearance"/> property should be persisted
		/// </summary>
		protected bool ShouldSerializeItemAppearance()
		{
			return this.HasItemAppearance && this.ItemAppearance.ShouldSerialize();
		}

		#endregion //ShouldSerializeItemAppearance

		#region ResolveItemAppearance

		/// <summary>
		/// Resolves the items appearance object to use.
		/// </summary>
		/// <param name="appearance">Unresolved appearance values</param>
		/// <param name="requestedProps">Flags marked as 'true' for the appearance values that are required to be resolved.</param>
		/// <remarks>
		/// <p class="body">The appearance of the value list is merged first, then defaults are applied to the properties that are still unresolved.</p>
		/// <seealso cref="ValueListItem"/>
		/// </remarks>
		public void ResolveItemAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// update appearance values based on the value list
			//
			if ( this.ValueList.HasAppearance )
				this.ValueList.Appearance.MergeData( ref appearance, ref requestedProps );

			// Set the defaults if they weren't set.
			//
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// Defaults apply only to requested properties the merged appearance left unset,
				// and each is cleared from the request so later resolvers skip it.
				appearance.BackColor = SystemColors.Window;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}
			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appearance.BackColorDisabled = SystemColors.Window;
				requestedProps = requestedProps & ~ AppearancePropFlags.BackColorDisabled;
			}
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
			if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = SystemColors.ControlDark;
				requestedProps = requestedProps & ~ AppearancePropFlags.ForeColorDisabled;
			}
			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = SystemColors.WindowText;
				requestedProps = requestedProps & ~ AppearancePropFlags.BorderColor;
			}
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps = requestedProps & ~ AppearancePropFlags.TextHAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~ AppearancePropFlags.TextVAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps = requestedProps & ~ AppearancePropFlags.ImageHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~ AppearancePropFlags.ImageVAlign;
			}

			// Resolve any remaining font settings.
			//
			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}
		#endregion //ResolveItemAppearance

		#region ResolveButtonAppearance

		/// <summary>
		/// Resolves the button appearance object to use.
		/// </summary>
		/// <param name="appearance">Unresolved appearance values</param>
		/// <param name="requestedProps">Flags marked as 'true' for the appearance values that are required to be resolved.</param>
		/// <remarks>
		/// <p class="body">The <see cref="ButtonAppearance"/> is merged first, then defaults are applied to the properties that are still unresolved.</p>
		/// </remarks>
		public void ResolveButtonAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps)
		{
			// update appearance values based on the button appearance
			//
			if ( this.HasButtonAppearance )
				this.ButtonAppearance.MergeData( ref appearance, ref requestedProps );

			#region BorderColor3DBase

			if ( ( requestedProps & AppearancePropFlags.BorderColor3DBase ) != 0 && 
				! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = SystemColors.Control;
				requestedProps = requestedProps & ~ AppearancePropFlags.BorderColor3DBase;
			}

			#endregion BorderColor3DBase
			#region TextAlign

			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Center;
				requestedProps = requestedProps & ~ AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~ AppearancePropFlags.TextVAlign;
			}

			#endregion TextAlign
			#region ImageAlign

			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Center;
				requestedProps = requestedProps & ~ AppearancePropFlags.ImageHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 && 
				 ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps & ~ AppearancePropFlags.ImageVAlign;
			}

			#endregion ImageAlign

			// Resolve any remaining font settings.
			//
			this.ResolveRemainingFontSettings( ref appearance, ref requestedProps );
		}
		#endregion //ResolveButtonAppearance

		#region ResolveSelectedTextAppearance

		internal bool ResolveSelectedTextAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// First merge the control's regular appearance.
			//
			this.MergeAppearance( ref appearance, ref requestedProps );

			// If the control is not focused, uses the DropDown style, is dropped down or is
			// displayed as a filter operator, the text is not drawn as selected.
			//
			if ( ! this.Focused || DropDownStyle.DropDown == this.DropDownStyle || this.EditorWithCombo.IsDroppedDown 
				|| DisplayStyleResolved == EmbeddableElementDisplayStyle.FilterOperator )
				return false;

			appearance.BackColor = SystemColors.Highlight;
			requestedProps = requestedProps & ~ AppearancePropFlags.BackColor;

			appearance.ForeColor = SystemColors.HighlightText;
			requestedProps = requestedProps & ~ AppearancePropFlags.ForeColor;

			return true;
		}

		#endregion // ResolveSelectedTextAppearance

		#region ButtonAppearance

		/// <summary>
		/// Used to customize the appearance of the combo's dropdown button.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[LocalizedDescription("LD_UltraComboEditor_P_ButtonAppearance")]
		[ LocalizedCategory("LC_Appearance") ]
		public AppearanceBase ButtonAppearance
		{
			get
			{
				if ( null == this.buttonAppearance )
				{
					// Create a new AppearanceHolder
					//
					this.buttonAppearance = new AppearanceHolder();

					this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// set the collection to ensure the appearance instance is active
				//
				this.buttonAppearance.Collection = this.Appearances;

				return this.buttonAppearance.Appearance;
			}

			set
			{
				// A holder without an appearance is always assigned, even when the value appears
				// equal.
				if ( null == this.buttonAppearance || !this.buttonAppearance.HasAppearance || value != this.buttonAppearance.Appearance )
				{
					// Create a new AppearanceHolder
					//
					if ( null == this.buttonAppearance )
					{
						this.buttonAppearance = new AppearanceHolder();

						this.buttonAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					// set the collection to ensure the appearance instance is active
					//
					this.buttonAppearance.Collection = this.Appearances;

					// apply the new appearance
					//
					this.buttonAppearance.Appearance = value;

					this.mainElement.Invalidate();

					this.NotifyPropChange( PropertyID.ButtonAppearance );
				}
			}
		}
		#endregion //ButtonAppearance

		#region HasButtonAppearance

		/// <summary>
		/// Returns true if a <see cref="ButtonAppearance"/> has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasButtonAppearance
		{
			get { return null != this.buttonAppearance; }
		}

		#endregion //HasButtonAppearance
		#region ShouldSerializeButtonAppearance

		/// <summary>
		/// Returns true if the <see cref="ButtonAppearance"/> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeButtonAppearance()
		{
			return this.HasButtonAppearance && this.buttonAppearance.ShouldSerialize();
		}
		#endregion //ShouldSerializeButtonAppearance

		#region ResetButtonAppearance

		/// <summary>
		/// Resets the <see cref="ButtonAppearance"/> property.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetButtonAppearance()
		{
			if ( this.HasButtonAppearance )
			{
				// reset the appearance holder
				//
				this.buttonAppearance.Reset();

				// mark the control to be repainted
				this.SafeDirtyChildElements();

				this.NotifyPropChange( PropertyID.ButtonAppearance );
			}

		}
		#endregion //ResetButtonAppearance

		#region SubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object, such as an appearance, has changed
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			if(this.Created)
			{
                // Size of the editor may have changed, the control should resize itself
                // to fit the new settings
                //
                if ( null != propChangeInfo.FindPropId( AppearancePropIds.FontData ) ) 
                {
                    this.AutoSizeControl();
                }

				// update the cache so the new setting is used
				//
				this.SafeDirtyChildElements();

				// resize if the FontData or the resolved font metrics have been modified
				if ( (AppearancePropIds)propChangeInfo.PropId == AppearancePropIds.FontData )
					this.AutoSizeControl();

				// propegate changes through to the internal editor
				//
				if ( this.ValueList == propChangeInfo.Source )
				{
					// If a property of the appearance data was modified, notify that the
					// ItemAppearance has changed, otherwise notify that the ValueList has changed.
					//
					if ( null != propChangeInfo.Trigger && propChangeInfo.Trigger.PropId is AppearancePropIds )
						this.NotifyPropChange( PropertyID.ItemAppearance, propChangeInfo.Trigger );
					else
						this.NotifyPropChange( PropertyID.ValueList, propChangeInfo.Trigger );
				}

				if ( propChangeInfo.PropId is AppearancePropIds )
				{
					if ( this.Appearance == propChangeInfo.Source )
					{
						this.NotifyPropChange( PropertyID.Appearance, propChangeInfo );

						// Bump the valuelists version since appearance can effect content.
						//
						Infragistics.Win.ValueList ddList = this.valueList;
						if ( null != ddList )
							ddList.BumpContentsVersion( );
					}
					else if ( this.ButtonAppearance == propChangeInfo.Source  )
					{
						this.NotifyPropChange( PropertyID.ButtonAppearance, propChangeInfo );
					}
                    else if ( this.NullTextAppearance == propChangeInfo.Source )
                    {
                        this.NotifyPropChange( PropertyID.NullTextAppearance, propChangeInfo );
                    }
				}

				if ( this.HasAppearance && this.controlAppearance.RootAppearance == propChangeInfo.Source )
					this.SyncBackColor( );

				if ( this.checkedListSettings == propChangeInfo.Source )
				{
					// The element is dirtied only while closed and alive, to avoid rebuilding
					// under an open list or after disposal.
					if ( ! this.DroppedDown && ! this.IsDisposed && ! this.Disposing )
						this.UIElement.DirtyChildElements( true );

					this.NotifyPropChange( PropertyID.CheckedListSettings, propChangeInfo );
				}
			}

		}

		#endregion //SubObjectPropChanged

		#region OnDropDown 

		#region SelectionChangeCommittedEventHandler

		/// <summary>
		/// An internal EventHandler that manages the firing of the SelectionChangeCommitted event.
		/// </summary>
		protected EventHandler SelectionChangeCommittedEventHandler
		{
			get
			{
				if (this.selectionChangeCommittedEventHandler == null)
					this.selectionChangeCommittedEventHandler = new EventHandler(this.OnSelectionChangeCommitted);

				return this.selectionChangeCommittedEventHandler;
			}
		}

		/// <summary>
		/// An internal EventHandler that manages the firing of the SelectionChanged event.
		/// </summary>
		protected EventHandler SelectionChangedEventHandler
		{
			get
			{
				if (this.selectionChangedEventHandler == null)
					this.selectionChangedEventHandler = new EventHandler(this.OnSelectionChanged);

				return this.selectionChangedEventHandler;
			}
		}

		#endregion //SelectionChangeCommittedEventHandler

		#region OnSelectionChangeCommitted
		private void OnSelectionChangeCommitted( object sender, System.EventArgs args )
		{
			this.OnSelectionChangeCommitted( args );
		}

		/// <summary>
		/// Fires the SelectionChangeCommitted event.
		/// </summary>
		/// <param name="args">An EventArgs that contains the event data.</param>
		protected virtual void OnSelectionChangeCommitted(EventArgs args)
		{
			this.FireSelectionChangeCommitted( args );
		}

		/// <summary>
		/// Raises the SelectionChangeCommitted event.
		/// </summary>
		/// <param name="e">EventArgs that contains the event data.</param>
		protected internal virtual void FireSelectionChangeCommitted(EventArgs e)
		{
			EventHandler handler = (EventHandler)this.Events[ UltraComboEditor.EVENT_SELECTIONCHANGECOMMITTED ];
			if ( handler != null )
				handler( this, e );
		}

		#endregion //OnSelectionChangeCommitted

		#region OnSelectionChanged

		private void OnSelectionChanged(object sender, System.EventArgs args)
		{
			this.OnSelectionChanged( args );
		}

		/// <summary>
		/// Fires the SelectionChanged event.
		/// </summary>
		/// <param name="args">An EventArgs that contains the event data.</param>
		protected virtual void OnSelectionChanged(EventArgs args)
		{
            this.cachedSelectedIndex = this.EditorWithCombo.SelectedIndex;

			// The event is suppressed while the selected index is transferred to the valuelist in OnEnter.
			//
			if ( !this.suppressSelectionChanged )
				this.FireSelectionChanged( args );
		}

		/// <summary>
		/// Raises the SelectionChanged event.
		/// </summary>
		/// <param name="e">EventArgs that contains the event data.</param>
		protected internal virtual void FireSelectionChanged(EventArgs e)
		{
			EventHandler handler = (EventHandler)this.Events[ UltraComboEditor.EVENT_SELECTIONCHANGED ];
			if ( handler != null )
				handler( this, e );
		}

		/// <summary>
		/// Fires the ItemNotInList event.
		/// </summary>
		/// <param name="e">A <see cref="ValidationErrorEventArgs"/> object that contains the event data.</param>
		protected internal virtual void FireItemNotInList(ValidationErrorEventArgs e)
		{
			ItemNotInListEventHandler handler = (ItemNotInListEventHandler)this.Events[UltraComboEditor.EVENT_ITEMNOTINLIST];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Fires the InitializeDataItem event.
		/// </summary>
		/// <param name="e">A <see cref="InitializeDataItemEventArgs"/> object that contains the event data.</param>
		protected internal virtual void FireInitializeDataItem(InitializeDataItemEventArgs e)
		{
			InitializeDataItemHandler handler = (InitializeDataItemHandler)this.Events[UltraComboEditor.EVENT_INITIALIZEDATAITEM];
			if (handler != null)
				handler(this, e);
		}
		#endregion //OnSelectionChanged

		#region OnValidating

		/// <summary>
		/// Called when validation is taking place.  
		/// </summary>
		/// <remarks>
		/// <p class="body">If the text is not in the list, the ItemNotInList event is fired. When <see cref="LimitToList"/> is true, the focus is retained by default.</p>
		/// </remarks>
		/// <param name="e">A <see cref="System.ComponentModel.CancelEventArgs">CancelEventArgs</see> that contains the event data.</param>
		protected override void OnValidating( System.ComponentModel.CancelEventArgs e )
		{
			// Validation fires ItemNotInList for unmatched text; focus is kept by default only
			// when LimitToList is set, and the handler may change both RetainFocus and Beep.
			if (!this.IsItemInList())
			{
				ValidationErrorEventArgs args = new ValidationErrorEventArgs(this.lastValidValue, this.Text);
				args.Beep = false;

				// If LimitToList property is set then retain the focus by default but
				// allow developer to set it to false in ItemNotInList event handler.
				//
				if (this.LimitToList)
					args.RetainFocus = true;
				else
					args.RetainFocus = false;

				this.FireItemNotInList(args);

				if (args.Beep)
					Microsoft.VisualBasic.Interaction.Beep();

				if (args.RetainFocus)
					e.Cancel = true;
			}

			// A cancelled validation skips the base handler and only runs the helper with false.
			if ( e.Cancel )
			{
				this.OnValidatingHelper( e, false );
				return;
			}

			// Call the base method.
			//
			base.OnValidating( e );
		}
		#endregion //OnValidating

		#region OnValueChanged

		/// <summary>
		/// Called when the value of the editor is initially set or changes.
		/// </summary>
		/// <param name="args">An EventArgs that contains the event data.</param>
		protected override void OnValueChanged( EventArgs args ) 
		{
			// With checked items as the value source the edit text is the separator-joined list;
			// the control text is copied from it without pushing it back through the checked-list
			// settings (the false argument), so the checks are not re-applied.
			if ( this.IsValueProvidedByCheckedItems )
			{
				string oldText = this.GetText( );
				string newText = this.Editor.CurrentEditText;
				bool textModified = ! string.Equals( oldText, newText );

				this.FireValueChanged( EventArgs.Empty );
				
				if ( textModified )
				{
					this.SetText( newText );
					this.CheckedListSettings.SetControlTextHelper( newText, false );

					base.OnTextChanged( EventArgs.Empty );
				}

				return;
			}

			string oldDisplayText = this.GetText();

            EditorWithCombo ewc = this.EditorWithCombo;
            EditorWithCombo ipeCopyOfEC = ( null != ewc && ewc.IsInEditMode ) ? ewc : null;
            EditorWithCombo.AutoCompleteInfo ewcAutoCompleteInfo = null != ipeCopyOfEC ? ipeCopyOfEC.AutoCompleteModeInfo : null;
            // While the filtered suggestion drop-down is processing typed text, the control text
            // simply mirrors the edit text; running the index lookup below would snap the text to
            // a list item mid-typing.
            if ( null != ewcAutoCompleteInfo && ewcAutoCompleteInfo.IsFilteredDropDownVisible && ewcAutoCompleteInfo.IsProcessingTextChanged )
            {
                // Sync up the text with the edit text while the filtered drop-down is processing text changes.
                //
                string editText = ipeCopyOfEC.CurrentEditText;
                this.SetText( editText );

                if ( ! string.Equals( editText, oldDisplayText ) )
                    this.OnTextChanged( EventArgs.Empty );
				
				FireValueChanged( EventArgs.Empty );
				
                return;
            }

			// The old index is captured before the sync so HasSelectedItemDataValueChanged can
			// compare the previous item's data value with the new one.
			int oldSelectedIndex = this.cachedSelectedIndex;

			// Sync up with the editor's selected index.
			//
            if ( cachedSelectedIndex != this.EditorWithCombo.SelectedIndex )
                cachedSelectedIndex = this.EditorWithCombo.SelectedIndex;

            // Call GetDataFilteredDestinationValue in case there is a data filter.
            //
			object selectedDataValueBasedOnText = this.EditorWithCombo.IsValid ? 
				this.EditorWithCombo.GetDataFilteredDestinationValue( this.EditorWithCombo.Value, ConversionDirection.EditorToDisplay, this.Owner, this ) : null;
			
			// If the drop down style is drop down list, then look up the value in the valuelist.
			//
			if ( this.DropDownStyle == DropDownStyle.DropDownList )
			{
				if ( null == selectedDataValueBasedOnText )
					this.cachedSelectedIndex = -1;
				else
				{
					IValueList vl = this.ValueList;
					vl.GetText( selectedDataValueBasedOnText, ref this.cachedSelectedIndex );
				}
			}
			
			this.SynchronizeText( selectedDataValueBasedOnText );
			this.SynchWithCurrencyManagerHelper();
			
			// Determine whether the data value of the selected item has changed.
			//
			if ( this.HasSelectedItemDataValueChanged( oldSelectedIndex ) )
			{
				this.Modified = true;
				this.FireValueChanged( args );
			}
			else if ( this.DropDownStyle == DropDownStyle.DropDown && oldDisplayText != this.GetText() )
			{
				// If the text has indeed been changed then set the Modified to true.
				//
				this.Modified = true;
				this.FireValueChanged( args );
			}

			// Text changes are reported separately from value changes, so selecting an item with
			// equal data value but different text still raises TextChanged.
			if ( oldDisplayText != this.GetText() )
			{
				this.Modified = true;
				this.OnTextChanged( new EventArgs() );
			}
		}
		#endregion //OnValueChanged 

		#region ValueList_ListChanged

		private void ValueList_ListChanged( object sender, ValueListChangedEventArgs e )
		{
			try
			{
				IValueList vl = this.ValueList;
				if ( null != vl )
				{
					// Resync the selected index with the displayed text if the list changed.
					//
					string currentText = this.GetText( );
					// A cached index outside the item range counts as no selection, giving empty
					// text for the comparison.
					string selectedItemText = this.cachedSelectedIndex >= 0 && this.cachedSelectedIndex < this.Items.Count
						? vl.GetText( this.cachedSelectedIndex ) : string.Empty;

					// When the list changes under the shown text, the index is looked up again
					// from the text; text with no matching item leaves -1.
					if ( currentText != selectedItemText )
					{
						int index = -1;
						vl.GetValue( currentText, ref index );
						this.cachedSelectedIndex = index;
					}
				}
			}
			finally
			{
				this.SafeDirtyChildElements( );
			}
		}

		#endregion // ValueList_ListChanged

		#region BeforeDropDown Event
		private void OnBeforeDropDown(object sender, System.ComponentModel.CancelEventArgs args)
		{
			// Don't bother firing the event for non-focused controls
			//
			if ( !this.Focused )
			{
				// Unfocused controls cancel the drop-down so the list is only shown for the
				// control being edited.
				args.Cancel = true;
				return;
			}

			this.OnBeforeDropDown(args);
		}

		/// <summary>
		/// Called before the dropdown portion of the editor is displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">Fires the <see cref="BeforeDropDown"/> event, which can be cancelled to prevent the drop-down from being displayed.</p>
		/// <seealso cref="AfterDropDown"/>
		/// <seealso cref="AfterCloseUp"/>
		/// <seealso cref="DropDown"/>
		/// </remarks>
		protected virtual void OnBeforeDropDown(System.ComponentModel.CancelEventArgs args)		
		{
			this.FireBeforeDropDown (args);
		}
		#endregion //OnBeforeDropDown

		#region EventHandler for AfterDropDown
		private void OnAfterDropDown(object sender, System.EventArgs args)
		{
			this.OnAfterDropDown( args );
		}

		#endregion //EventHandler for AfterDropDown	
		#region OnAfterDropDown

		/// <summary>
		/// Called when the dropdown portion of the editor has been opened.
		/// </summary>
		/// <param name="args">An EventArgs object containing event data related to this event.</param>
		protected virtual void OnAfterDropDown (EventArgs args)
		{
			this.FireAfterDropDown (args);
		}
		#endregion //OnAfterDropDown

		#region EventHandler for AfterCloseUp
		private void OnAfterCloseUp(object sender, System.EventArgs args)
		{
			this.OnAfterCloseUp( args );
		}

		#endregion //EventHandler for AfterCloseUp	
		#region OnAfterCloseUp

		/// <summary>
		/// Called when the dropdown portion of the editor has been closed.
		/// </summary>
		/// <param name="args">An EventArgs object containing event data related to this event.</param>
		protected virtual void OnAfterCloseUp (EventArgs args)
		{
			this.FireAfterCloseUp (args);
		}
		#endregion //OnAfterCloseUp

		#region OnBeforeExitEditMode 

		/// <summary>
		/// Called right before the editor exits edit mode. Event args provide
		/// the option of canceling the event which will keep the editor in edit mode.
		/// </summary>
		/// <param name="args">A <see cref="BeforeExitEditModeEventArgs"/> containing the event data.</param>
		protected override void OnBeforeExitEditMode( 
			BeforeExitEditModeEventArgs args )   
		{	
			if (!this.IsDisposed)
			{
                // Under suggest modes the editor can end with no selection after filtering; the
                // cached index is cleared to match so leaving edit mode does not restore a stale
                // item.
                if (autoCompleteMode == AutoCompleteMode.Suggest || autoCompleteMode == AutoCompleteMode.SuggestAppend)
                {
                    EditorWithCombo ewc = this.EditorWithCombo;

                    // Keep the cachedSelectedIndex in sync with the editor when it has no selection.
					//
                    if ( ewc.SelectedIndex == -1 && cachedSelectedIndex != -1 )
						cachedSelectedIndex = -1; 
                }
            }

			base.OnBeforeExitEditMode (args);

			// If the editor is being cancelled then return
			//
			if ( args.Cancel )
				return;

			// Set the mru list on combo to the one on the embeddable editor.
			//
			this.mruList = this.EditorWithCombo.MRUList;
		}
		#endregion //OnBeforeExitEditMode

		#region OnAfterEnterEditMode

		/// <summary>
		/// Called to indicate that the editor has entered edit mode.
		/// </summary>
		/// <param name="args">An EventArgs containing the event data.</param>
		protected override void OnAfterEnterEditMode( EventArgs args )
		{
			// Propagate the max mru items to the editor
			if (this.MaxMRUItems != this.EditorWithCombo.MaxMRUItems)
			{
				this.EditorWithCombo.MaxMRUItems = this.MaxMRUItems;

                if (this.HasExternalEditor)
                    this.EditorWithComboCopy.MaxMRUItems = this.MaxMRUItems;
            }

			// Propagate the HasMRUList setting to the editor
			if (this.HasMRUList != this.EditorWithCombo.HasMRUList)
			{
				this.EditorWithCombo.HasMRUList = this.HasMRUList;

                if (this.HasExternalEditor)
                    this.EditorWithComboCopy.HasMRUList = this.HasMRUList;
            }

			// Propagate the dropdown button alignment
			if (this.DropDownButtonAlignment != this.EditorWithCombo.ButtonAlignment)
			{
				this.EditorWithCombo.ButtonAlignment = this.DropDownButtonAlignment;
				
                if (this.HasExternalEditor)
                    this.EditorWithComboCopy.ButtonAlignment = this.DropDownButtonAlignment;
			}

			// Propagate the button display style
			if (this.DropDownButtonDisplayStyle != this.EditorWithCombo.ButtonDisplayStyle)
			{
				this.EditorWithCombo.ButtonDisplayStyle = this.DropDownButtonDisplayStyle;
				
                if (this.HasExternalEditor)
                    this.EditorWithComboCopy.ButtonDisplayStyle = this.DropDownButtonDisplayStyle;
			}

			// Set the mru list here because the combo may need to be deserialized for the mru list
			// to be restored.
			//
			this.EditorWithCombo.MRUList = this.mruList;

			// The flag blocks edit entry on focus while the text box option is changed, then is
			// restored.
			if ( this.AlwaysInEditMode )
			{
				bool oldDontEnterEditMode = this.dontEnterEditModeOnFocus;
				this.dontEnterEditModeOnFocus = true;

				this.ControlEditor.TextBox.HideSelection = false;
				
				this.dontEnterEditModeOnFocus = oldDontEnterEditMode;
			}

            // The inner text box takes the control's accessible name so tools read the same name.
            if ( this.DropDownStyle == DropDownStyle.DropDown )
                this.ControlEditor.TextBox.AccessibleName = this.AccessibilityObject.Name;

			this.Update( );

			// Fire the Control's AfterEnterEditMode
			this.FireAfterEnterEditMode ( args );

			// SelectedIndex reads from the editor only after the first completed entry into edit
			// mode; before that the editor's index has never been synced and the cached index is
			// used.
			if ( this.hasNeverEnteredEditModeBefore)
				this.hasNeverEnteredEditModeBefore = false;
		}
		#endregion // OnAfterEnterEditMode

		#region FireBeforeDropDown

		/// <summary>
		/// Raises the BeforeDropDown Event.
		/// </summary>
		/// <param name="e">A System.ComponentModel.CancelEventArgs that contains the event data.</param>
		protected internal virtual void FireBeforeDropDown(System.ComponentModel.CancelEventArgs e)
		{
			// Fire the event
			System.ComponentModel.CancelEventHandler handler = (System.ComponentModel.CancelEventHandler)this.Events[ UltraComboEditor.EVENT_BEFOREDROPDOWN ];

			if (handler != null)
				handler(this, e);
		}
		#endregion //FireBeforeDropDown

		#region FireAfterDropDown

		/// <summary>
		/// Raises the AfterDropDown event.
		/// </summary>
		/// <param name="e">A EventArgs containing the event data.</param>
		protected internal virtual void FireAfterDropDown (EventArgs e)
		{
			EventHandler handler = (EventHandler)this.Events[ UltraComboEditor.EVENT_AFTERDROPDOWN ];

			if (handler != null)
				handler( this, e );
		}

		#endregion //FireAfterDropDown
		#region FireAfterCloseUp

		/// <summary>
		/// Raises the AfterCloseUp event.
		/// </summary>
		/// <param name="e">A EventArgs containing the event data.</param>
		protected internal virtual void FireAfterCloseUp (EventArgs e)
		{
			EventHandler handler = (EventHandler)this.Events[ UltraComboEditor.EVENT_AFTERCLOSEUP ];

			if (handler != null)
				handler( this, e );
		}
		#endregion //FireAfterCloseUp

		#endregion //OnDropDown 

		#region Default Methods Properties And Event Handlers

		/// <summary>
		/// An internal EventHandler that manages the firing of the BeforeDropDown event.
		/// </summary>
		protected System.ComponentModel.CancelEventHandler BeforeDropDownEventHandler
		{
			get
			{
				if (this.beforeDropDownEventHandler == null)
					this.beforeDropDownEventHandler = new CancelEventHandler(this.OnBeforeDropDown);

				return this.beforeDropDownEventHandler;
			}
		}

		/// <summary>
		/// An internal EventHandler that manages the firing of the AfterDropDown event.
		/// </summary>
		protected EventHandler AfterDropDownEventHandler
		{
			get
			{
				if ( null == this.afterDropDownEventHandler )
					this.afterDropDownEventHandler = new EventHandler( this.OnAfterDropDown );

				return this.afterDropDownEventHandler;
			}
		}

		/// <summary>
		/// An internal EventHandler that manages the firing of the AfterCloseUp event.
		/// </summary>
		protected EventHandler AfterCloseUpEventHandler
		{
			get
			{
				if (this.afterCloseUpEventHandler == null)
					this.afterCloseUpEventHandler = new EventHandler(this.OnAfterCloseUp);

				return this.afterCloseUpEventHandler;
			}
		}

		/// <summary>Default value of the <see cref="DropDownListWidth"/> property.</summary>
		protected internal virtual int		DefaultDropDownListWidth			{ get{ return 0;} }
		/// <summary>Default value of the <see cref="HasMRUList"/> property.</summary>
		protected internal virtual bool		DefaultHasMRUList					{ get{ return false; } }
		/// <summary>Default value of the <see cref="MaxMRUItems"/> property.</summary>
		protected internal virtual int		DefaultMaxMRUItems					{ get{ return 5; } }
		/// <summary>Default value of the <see cref="MaxDropDownItems"/> property.</summary>
		protected internal virtual int		DefaultMaxDropDownItems				{ get{ return 8; } }
		/// <summary>Default value of the <see cref="DropDownStyle"/> property.</summary>
		protected internal virtual DropDownStyle	DefaultDropDownStyle					{ get{ return DropDownStyle.DropDown;} }

		#endregion //Default Methods Properties And Event Handlers 

		#region About (DesignOnly)
		/// <summary>
		/// Displays product information at design time.
		/// </summary>
		[ LocalizedCategory("LC_Design") ]
		[ Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor)) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ DesignOnly(true) ]
		[ LocalizedDescription("LD_UltraComboEditor_P_About") ]
		[ ParenthesizePropertyName(true) ]
		public object About
		{
			get
			{
				return null;
			}
		}
		#endregion //About (DesignOnly)

		#region IUltraLicensedComponent Members
		UltraLicense IUltraLicensedComponent.License
		{
			get { return license; }
		}
		#endregion

		#region OnEnter/OnLeave

		/// <summary>
		/// OnEnter. Overridden to synch the valuelist selection to the
		/// cachedSelectedIndex.
		/// </summary>
		protected override void OnEnter(EventArgs e)
		{
			try 
			{
				// Set the selected index without firing SelectionChanged.
				this.suppressSelectionChanged = true;
				// Copying the cached index into the list raises the editor's SelectionChanged; the
				// flag keeps that internal sync from surfacing as a user event.
				this.ValueList.SelectedIndex = this.cachedSelectedIndex;
			}
			finally 
			{
				this.suppressSelectionChanged = false;
			}

			// The last valid value is recorded on entry so ItemNotInList can report what the
			// control held before the user typed an unmatched entry.
			if ( this.IsValueProvidedByCheckedItems )
			{
				object val = this.Value;
				// An empty checked set keeps the previous valid value instead of replacing it with
				// null.
				this.lastValidValue = null != val ? val : this.lastValidValue;
			}
			else
			{
				object val;
				if ( this.IsItemInList( this.Text, out val ) )
					this.lastValidValue = val;
			}

			base.OnEnter(e);
		
			// If we are currently in edit mode then dirty the element.
			//
			if ( null != this.EditorWithCombo.ElementBeingEdited
				&& this.EditorWithCombo.DropDownStyle == DropDownStyle.DropDownList )
			{
				this.EditorWithCombo.ElementBeingEdited.DirtyChildElements();
			}
			
		}
		#endregion // OnEnter/OnLeave 

		#region CreateAccessibilityInstance

		/// <summary>
		/// Creates a new accessibility object for this instance of the <see cref="UltraComboEditor"/>.
		/// </summary>
		/// <returns>New accessibility object.</returns>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance()
		{
			return new UltraComboEditor.UltraComboEditorAccessibleObject( this );
		}

		#endregion // CreateAccessibilityInstance

		#region CreateComponentRole

		/// <summary>
		/// Creates the component role used for application styling.
		/// </summary>
		/// <returns>A new component role.</returns>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraComboEditor );
		}

		#endregion // CreateComponentRole

		#region GetText

		/// <summary>
		/// Returns the text of the control.
		/// </summary>
		/// <returns>The current text.</returns>
		protected override string GetText()
		{
			// GetText clears the stored text when nothing is checked, or when DropDownList has no
			// selection, so stale text is never returned.
			if ( this.IsValueProvidedByCheckedItems )
			{
				if ( this.CheckedItems.Count == 0 )
					this.textValue = string.Empty;

				return base.GetText();
			}

			if ( this.DropDownStyle == DropDownStyle.DropDownList && -1 == this.cachedSelectedIndex )
				this.textValue = string.Empty;

			return base.GetText();
		}

		#endregion // GetText

		#region UltraComboEditorAccessibleObject class

		/// <summary>
		/// Provides the accessible object for the <see cref="UltraComboEditor"/> control.
		/// </summary>
		protected class UltraComboEditorAccessibleObject : EditorButtonControlBase.EditorButtonControlAccessibleObject
		{
			#region Constructor

			/// <summary>
			/// Initializes a new instance of the <see cref="UltraComboEditor.UltraComboEditorAccessibleObject"/> class.
			/// </summary>
			/// <param name="ownerControl">Owner control.</param>
			public UltraComboEditorAccessibleObject( UltraComboEditor ownerControl )
				: base( ownerControl )
			{
			}

			#endregion // Constructor

			#region Base Class Overrides

			#region GetChild

			/// <summary>
			/// Gets the accessibility object of a child control.
			/// </summary>
			/// <param name="index">The child control index.</param>
			/// <returns>AccessibleObject at the specified index.</returns>
			public override AccessibleObject GetChild( int index )
			{
                // Child 0 is the base child; when an item is selected child 1 is that item, and
                // later indexes are shifted by two for child controls.
                if ( 0 == index )
                    return base.GetChild( 0 );

                index--;

                if ( 0 == index && ((UltraComboEditor)this.Owner).SelectedIndex >= 0 )
                    return this.GetSelected();

                index--;

                return this.GetChildControlAccessibleObject( index ); 
			}

			#endregion //GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the number of children in the specified <see cref="UltraComboEditor"/>.
			/// </summary>
			/// <returns>Number of children in UltraComboEditor.</returns>
			public override int GetChildCount()
			{
				int childCount = base.GetChildCount();

				// The selected item adds one child, matching GetChild's layout.
				if ( ((UltraComboEditor)this.Owner).SelectedIndex >= 0 )
					childCount++;

				return childCount;
			}

			#endregion //GetChildCount

			#endregion // Base Class Overrides
		}
		#endregion // UltraComboEditorAccessibleObject

        #region	--- SyncWithCurrencyManager Related Stuff ---

        #region SyncWithCurrencyManager

        /// <summary>
		/// When set to true, synchronizes the selection with the position of the data source's CurrencyManager.
		/// </summary>
		[ LocalizedDescription( "LD_UltraComboEditor_P_SyncWithCurrencyManager" ) ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ DefaultValue( false ) ]
		public bool SyncWithCurrencyManager
		{
			get
			{
				return this.syncWithCurrencyManager;
			}
			set
			{
				if ( this.syncWithCurrencyManager == value )
					return;

				this.syncWithCurrencyManager = value;

				this.NotifyPropChange( PropertyID.SyncWithCurrencyManager );
			}
		}

		/// <summary>
		/// Pushes the selection to the currency manager; the guard flag stops the resulting
		/// PositionChanged from feeding back into SynchFromCurrencyManagerHelper.
		/// </summary>
		private void SynchWithCurrencyManagerHelper( )
		{
			if ( this.isSynchingWithCurrencyManager )
				return;

			if ( this.SyncWithCurrencyManager && this.ValueList.IsBound )
			{
				this.isSynchingWithCurrencyManager = true;

				try
				{
					BindableValueList bvl = this.ValueList as BindableValueList;

					if ( null != bvl )
					{
						CurrencyManager currMgr = this.CurrencyManager;

						if ( null != currMgr )
						{
							// The list index is used rather than the item index, because sorting
							// can make the two differ; no selection maps to position -1.
							int position = -1 == this.cachedSelectedIndex
								? -1 : bvl.ValueListItems[this.cachedSelectedIndex].ListIndex;
						
							currMgr.Position = position;
						}
					}
				}
				finally
				{
					this.isSynchingWithCurrencyManager = false;
				}
			}
		}

        #endregion // SyncWithCurrencyManager

		#region RaiseTextChanged

		internal void RaiseTextChanged()
		{
			this.OnTextChanged( EventArgs.Empty );
		}

		#endregion // RaiseTextChanged

        #region ApplyCheckedListSettings

        internal virtual void ApplyCheckedListSettings( Infragistics.Win.ValueList valueList )
        {
            if ( null != this.checkedListSettings && null != valueList )
            {
                valueList.CheckBoxStyle = this.checkedListSettings.CheckBoxStyle;
                valueList.CheckBoxAlignment = checkedListSettings.CheckBoxAlignment;
            }
        }

        #endregion // ApplyCheckedListSettings

		#region HookDataSourceEvents

		private void HookDataSourceEvents( bool attach )
		{
			HookDataSourceEvents( attach, this.CurrencyManager );
		}

		private void HookDataSourceEvents( bool attach, CurrencyManager currencyManager )
		{
			if ( null == currencyManager )
				return;

			if ( attach )
			{
				currencyManager.PositionChanged += new EventHandler( currencyManager_PositionChanged );
			}
			else
			{
				currencyManager.PositionChanged -= new EventHandler( currencyManager_PositionChanged );
			}
		}

		private void currencyManager_PositionChanged( object sender, EventArgs e )
		{
			this.SynchFromCurrencyManagerHelper( );
		}

		/// <summary>
		/// Pulls the selection from the currency manager position; the shared flag stops the
		/// SelectedIndex change below from pushing the position back.
		/// </summary>
		private void SynchFromCurrencyManagerHelper( )
		{
			if ( this.isSynchingWithCurrencyManager )
				return;

			if ( this.SyncWithCurrencyManager && this.ValueList.IsBound )
			{
				this.isSynchingWithCurrencyManager = true;

				try
				{
					BindableValueList bvl = this.ValueList as BindableValueList;

					if ( null != bvl )
					{
						CurrencyManager currMgr = this.CurrencyManager;

						if ( null != currMgr )
						{
							// The item is found by its source list index and then translated to
							// its index in the item collection, which can differ when the list is
							// sorted.
							ValueListItem item = bvl.GetItemWithListIndex( currMgr.Position );
						
							int selIndex = bvl.ValueListItems.IndexOf( item );

							if ( this.SelectedIndex != selIndex )
								this.SelectedIndex = selIndex;
						}
					}
				}
				finally
				{
					this.isSynchingWithCurrencyManager = false;
				}
			}
		}

		private void disposableDataSource_Disposed( object sender, EventArgs e )
		{
			// A disposed source no longer raises position events, so they are detached.
			this.HookDataSourceEvents( false );
		}

		private CurrencyManager CurrencyManager
		{
			get
			{
				// The currency manager is resolved lazily once a binding context and data source
				// exist, and then cached in the field.
				if ( null == this.currencyManager && null != this.BindingContext && null != this.DataSource )
				{
					try
					{
						this.currencyManager = DataBindingUtils.GetCurrencyManager( this.BindingContext, 
							this.DataSource, this.DataMember );
					}
					catch ( ArgumentException )
					{
					}
				}

				return this.currencyManager;
			}
		}

		/// <summary>
		/// Raises the BindingContextChanged event and rehooks the currency manager events.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnBindingContextChanged(EventArgs e)
		{
			// The old manager is read from the field first; reading the property then may resolve
			// a new one, and when they differ the events move from old to new and the selection is
			// pulled from the new position.
			CurrencyManager oldMgr = this.currencyManager, newMgr = this.CurrencyManager;

			if ( oldMgr != newMgr )
			{
				this.HookDataSourceEvents( false, oldMgr );
				this.HookDataSourceEvents( true );

				// Sync from the new currency manager.
				//
				this.SynchFromCurrencyManagerHelper( );
			}

			base.OnBindingContextChanged (e);
		}
		#endregion // HookDataSourceEvents

		#region RestorePreviousSelection

		internal override void RestorePreviousSelection()
		{
			if (this.wasLastValidationCancelled)
			{
				base.RestorePreviousSelection();
			}
			else if (this.ControlEditor.SupportsSelectableText && this.ControlEditor.IsInEditMode)
			{
				this.SelectAll();
			}
		}

		#endregion RestorePreviousSelection

		#region Extension

        #region IgnoreDiacritics
        /// <summary>
        /// Optional boolean property that indicates whether to ignore diacritical
        /// characters (i.e. accent marks) when searching for matching items in the auto
        /// suggestions drop-down.
        /// </summary>
        [LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription( "LD_UltraComboEditor_P_AutoCompleteIgnoreDiacritics" )]
		[ DefaultValue( false ) ]
        public bool AutoCompleteIgnoreDiacritics
		{
			get
			{
				return this.EditorWithCombo.AutoCompleteIgnoreDiacritics;
			}
			set
			{
                // Sync up the provided editor's copy of the value as well.
                // 
                bool changed = false;
                // Both editors are updated and one notification is raised if either changed.
                if ( EditorWithComboCopy.AutoCompleteIgnoreDiacritics != value ) 
                {
                    EditorWithComboCopy.AutoCompleteIgnoreDiacritics = value;
                    changed = true;
                }

                if ( EditorWithCombo.AutoCompleteIgnoreDiacritics != value ) 
                {
				    this.EditorWithCombo.AutoCompleteIgnoreDiacritics = value;
                    changed = true;
                }

                if ( changed )
				    this.NotifyPropChange( PropertyID.IgnoreDiacritics );
			}
		}
		
		/// <summary>
		/// Determines whether to serialize the <see cref="AutoCompleteIgnoreDiacritics"/> property.
		/// </summary>
		/// <returns>Returns true or false depending upon whether to serialize the <see cref="AutoCompleteIgnoreDiacritics"/> property.</returns>
		protected bool ShouldSerializeIgnoreDiacritics( )
		{
			return this.AutoCompleteIgnoreDiacritics;
		}

		/// <summary>
		/// Resets the <see cref="AutoCompleteIgnoreDiacritics"/> property back to its default value.
		/// </summary>
		public void ResetIgnoreDiacritics( )
		{
			this.AutoCompleteIgnoreDiacritics = false;
		}
        #endregion // IgnoreDiacritics

		#endregion // Extension

		#endregion // SyncWithCurrencyManager Related Stuff

		#endregion //Methods
	}

	#endregion //UltraComboEditor 

}
