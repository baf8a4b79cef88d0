using System;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Shared;
using System.Drawing;

namespace Infragistics.Win.UltraDataGridView 
{
	#region UltraComboEditorColumn

	/// <summary>
	/// <see cref="UltraDataGridView.UltraComboEditorColumn"/> lets you create a column that has all 
	/// of the features of the <b>UltraComboEditor</b>.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// You can interact with an <b>UltraComboEditorColumn</b> in the same 
	/// manner as you would an <b>UltraComboEditor</b>. For example, you
	/// specify its editing style, <see cref="UltraDataGridView.UltraTextDropDownEditorColumnBase.ValueList"/>, most-recently used 
	/// (MRU) lists, and various drop-down features. When a user clicks on a cell 
	/// within this column, the drop-down button for the column will appear. 
	/// When the user selects an item from the list of choices, the cell will take
	/// on that value.
	/// </p>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.HasMRUList"/>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.MaxDropDownItems"/>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.MaxMRUItems"/>
	/// <seealso cref="UltraDataGridView.UltraTextDropDownEditorColumnBase.ValueList"/>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.AfterCloseUp"/>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.AfterDropDown"/>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.BeforeDropDown"/>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.DropDownListAlignment"/>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.DropDownListWidth"/>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.DropDownStyle"/>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.DropDownButtonAlignment"/>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.DropDownButtonDisplayStyle"/>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.MRUList"/>
	/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.SortStyle"/>
	/// </remarks>
	[System.Drawing.ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraComboEditor.png")]
	public class UltraComboEditorColumn : UltraTextDropDownEditorColumnBase
	{
		#region Private Members
			
		/// <summary>
		/// Created lazily by the ValueList getter, which also hooks SubObjectPropChanged; any
		/// replacement must unhook that handler from the old list first.
		/// </summary>
		private ValueList valueList;
		/// <summary>
		/// Stored only on the column, not pushed to the editor; ColumnOwner.MustSelectFromList
		/// reads it to decide whether typed text must match a list item.
		/// </summary>
		private DropDownStyle dropDownStyle;

		/// <summary>
		/// Keys for the column's Events list. Each event is stored under its own key object, so
		/// handlers for one event never fire for another.
		/// </summary>
		private static readonly object EVENT_AFTERCLOSEUP = new object();
		private static readonly object EVENT_AFTERDROPDOWN = new object();
		private static readonly object EVENT_BEFOREDROPDOWN = new object();
			
		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of UltraComboEditorColumn.
		/// </summary>
		public UltraComboEditorColumn() : base()
		{
		}

		/// <summary>
		/// Initializes a new instance of UltraComboEditorColumn.
		/// </summary>
		public UltraComboEditorColumn( System.ComponentModel.IContainer container ) : base( container )
		{
		}

		#endregion Constructor

		#region EventHandlers

		/// <summary>
		/// Invoked after the drop-down portion has been displayed.
		/// </summary>
		[ LocalizedDescription("LD_UltraComboEditorColumn_E_AfterDropDown") ]
		public event System.EventHandler AfterDropDown
		{
			add
			{
				this.Events.AddHandler( UltraComboEditorColumn.EVENT_AFTERDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraComboEditorColumn.EVENT_AFTERDROPDOWN, value );
			}
		}

		/// <summary>
		/// Invoked after the drop-down portion has been dismissed.
		/// </summary>
		[ LocalizedDescription("LD_UltraComboEditorColumn_E_AfterCloseUp") ]
		public event System.EventHandler AfterCloseUp
		{
			add
			{
				this.Events.AddHandler( UltraComboEditorColumn.EVENT_AFTERCLOSEUP, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraComboEditorColumn.EVENT_AFTERCLOSEUP, value );
			}
		}

		/// <summary>
		/// Invoked when the list is about to be dropped down.
		/// </summary>
		[ LocalizedDescription("LD_UltraComboEditorColumn_E_BeforeDropDown") ]
		public event System.ComponentModel.CancelEventHandler BeforeDropDown
		{
			add
			{
				this.Events.AddHandler( UltraComboEditorColumn.EVENT_BEFOREDROPDOWN, value );
			}
			remove
			{
				this.Events.RemoveHandler( UltraComboEditorColumn.EVENT_BEFOREDROPDOWN, value );
			}
		}

		/// <summary>
		/// Re-raises the editor's event with the column as sender, so handlers attached to the
		/// column see the column rather than the editor.
		/// </summary>
		private void EditorWithCombo_AfterCloseUp( object sender, System.EventArgs e )
		{
			this.OnAfterCloseUp( e );
		}

		private void EditorWithCombo_AfterDropDown( object sender, System.EventArgs e )
		{
			this.OnAfterDropDown( e );
		}

		private void EditorWithCombo_BeforeDropDown( object sender, System.ComponentModel.CancelEventArgs e )
		{
			// The same CancelEventArgs instance is passed on, so setting Cancel in a column
			// handler reaches the editor and can stop the drop-down.
			this.OnBeforeDropDown( e );		
		}

		#endregion EventHandlers
		
		#region Methods (Protected)

		#region CreateEditor

		/// <summary>
		/// The editor is built around this column's owner. InitializeEditor and every editor-backed
		/// property rely on it being an EditorWithCombo, because EditorWithCombo casts with "as"
		/// and yields null otherwise.
		/// </summary>
		protected override EmbeddableEditorBase CreateEditor()
		{
			return new EditorWithCombo( (EmbeddableEditorOwnerBase)this.Owner );
		}

		#endregion CreateEditor

		#region InitializeEditor

		protected override void InitializeEditor()
		{
			// Base initialization runs first so the editor exists before the forwarding handlers
			// are attached to it.
			base.InitializeEditor();

			this.EditorWithCombo.AfterCloseUp += new EventHandler( this.EditorWithCombo_AfterCloseUp );
			this.EditorWithCombo.AfterDropDown += new EventHandler( this.EditorWithCombo_AfterDropDown );
			this.EditorWithCombo.BeforeDropDown += new CancelEventHandler( this.EditorWithCombo_BeforeDropDown );
		}

		#endregion InitializeEditor

		#region CreateOwner

		/// <summary>
		/// Called to create an instance of the 'ColumnOwner' object
		/// </summary>
		protected override UltraColumnBase.ColumnOwner CreateOwner( )
		{
			// Returns the nested owner type, which supplies the column's ValueList and the
			// DropDownList rule to the editor.
			return new UltraComboEditorColumn.ColumnOwner( this );
		} 

		#endregion CreateOwner

		#region Dispose

		/// <summary>
		/// Called when the columns are about to be disposed
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Removing a freshly created delegate works because delegate equality compares target
			// and method; without these lines the editor would keep a reference to this column
			// after disposal.
			this.EditorWithCombo.AfterCloseUp -= new EventHandler( this.EditorWithCombo_AfterCloseUp );
			this.EditorWithCombo.AfterDropDown -= new EventHandler( this.EditorWithCombo_AfterDropDown );
			this.EditorWithCombo.BeforeDropDown -= new CancelEventHandler( this.EditorWithCombo_BeforeDropDown );

			// Only unhooks when a list was ever created or assigned. Reading ValueList here would
			// create a new list just to drop it.
			if ( null != this.valueList )
			{
				this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				this.valueList = null;
			}

			base.Dispose( disposing );
		}

		#endregion Dispose

		#region ResolveAppearancePhase

		/// <summary>
		/// Called only when a caller is requesting the column to fill-in the properties for an appearance. In derived columns, this allows the column to implement logic for determining the correct appearance, depending on what feature is requesting the appearance.
		/// </summary>
		/// <param name="requestedProps">
		/// Bit mask containing one or more members of the <see cref="AppearancePropFlags">AppearancePropFlags Enumeration</see>, listing the specific appearance properties that the caller wants to get.<br />
		/// Initial value should be ignored. Implementation is required to set before exiting. Implementation may choose to ignore this parameter (e.g. if it always resolves all properties) or it may use this to optimize performance.
		/// </param>
		/// <param name="area">The portion of the cell whose appearance information will be used</param>
		/// <param name="customArea">A custom area. This will only be specified if 'area' is set to EmbeddableEditorArea.Custom</param>
		/// <param name="phase">One of the enum values specifying the phase of an appearance resolution e.g. ActiveRow, SelectedRow cell, EditMode etc</param>
		protected internal override void ResolveAppearancePhase( object ownerContext, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			EmbeddableEditorArea area, 
			bool hotTracking, 
			string customArea, 
			UltraColumnBase.AppearancePhase phase )
		{
			// Only the drop-down portion gets fixed window colors; every other area goes through
			// the base resolution.
			if ( area == EmbeddableEditorArea.DropDown )
			{
				// A property is filled only if it is still requested and unset; clearing its flag
				// afterwards tells later phases it is resolved.
				if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.BackColor ) )
				{
					appearance.BackColor = SystemColors.Window;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}

				if ( ShouldSetAppearanceProp( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor ) )
				{
					appearance.ForeColor = SystemColors.WindowText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}
			}
			else
			{
				// we want this to go down the heirarchy of the basic editor resolution
				base.ResolveAppearancePhase( ownerContext, 
					ref appearance, 
					ref requestedProps, 
					area, 
					hotTracking, 
					customArea, 
					phase );
			}
		}

		#endregion ResolveAppearancePhase

		#region InitializeFrom
		/// <summary>
		/// Copies one instance of the Column into another
		/// </summary>
		/// <param name="source">Source object</param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			// Copy properties from another instance

			base.InitializeFrom( source );
			// When the source is another column type, only what the base class copies is taken
			// over.
			UltraComboEditorColumn sourceColumn = source as UltraComboEditorColumn;
			if ( sourceColumn == null )
				return;

			this.DropDownListAlignment = sourceColumn.DropDownListAlignment;
			this.DropDownListWidth = sourceColumn.DropDownListWidth;
			// Copied through the field, which has the same effect as the setter because the setter
			// just stores the value.
			this.dropDownStyle = sourceColumn.dropDownStyle;
			this.HasMRUList = sourceColumn.HasMRUList;
			this.MaxDropDownItems = sourceColumn.MaxDropDownItems;
			// The array is cloned so the two columns do not share one MRU array. A null source
			// list also clears this column's list.
			if ( sourceColumn.MRUList != null )
				this.MRUList = sourceColumn.MRUList.Clone() as object[];
			else if ( this.MRUList != null )
				this.MRUList = null;
			this.SortStyle = sourceColumn.SortStyle;
			this.DropDownButtonAlignment = sourceColumn.DropDownButtonAlignment;
			this.DropDownButtonDisplayStyle = sourceColumn.DropDownButtonDisplayStyle;

			// ValueList is assigned last so the settings copied above still reach this column's
			// own list. Assigning it makes both columns share the source's list instance.
			try
			{
				this.ValueList = sourceColumn.ValueList;
			}
			catch ( NotSupportedException )
			{
				// derived columns may not support setting the value list
			}
		}
		#endregion InitializeFrom

		#endregion Methods (Protected)

		#region Methods (Virtual)

		#region Methods (Virtual, Protected)

		#region OnBeforeDropDown

		/// <summary>
		/// Raises the <see cref="UltraDataGridView.UltraComboEditorColumn.AfterCloseUp"/> event
		/// </summary>
		protected virtual void OnAfterCloseUp(EventArgs e)
		{
			// The delegate is read at raise time, so handlers added or removed during the raise
			// take effect on the next call.
			EventHandler eventHandler = (EventHandler)this.Events[ UltraComboEditorColumn.EVENT_AFTERCLOSEUP ];

			if( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="UltraDataGridView.UltraComboEditorColumn.AfterDropDown"/> event
		/// </summary>
		protected virtual void OnAfterDropDown(EventArgs e)
		{
			EventHandler eventHandler = (EventHandler)this.Events[ UltraComboEditorColumn.EVENT_AFTERDROPDOWN ];

			if( eventHandler != null )
				eventHandler( this, e );
		}

		/// <summary>
		/// Raises the <see cref="UltraDataGridView.UltraComboEditorColumn.BeforeDropDown"/> event
		/// </summary>
		protected virtual void OnBeforeDropDown(EventArgs e)
		{
			// The parameter is typed EventArgs. If it is not a CancelEventArgs, a fresh one is
			// passed, and a Cancel set on it has no effect on the caller.
			CancelEventHandler eventHandler = (CancelEventHandler)this.Events[ UltraComboEditorColumn.EVENT_BEFOREDROPDOWN ];

			if( eventHandler != null )
				eventHandler( this, e as CancelEventArgs ?? new CancelEventArgs() );
		}

		#endregion OnBeforeDropDown

		#endregion Methods (Virtual, Protected)

		#endregion Methods (Virtual)

		#region Properties (Protected)

		#region EditorWithCombo
		
		/// <summary>
		/// Null when the editor is not an EditorWithCombo. Every property below that goes through
		/// it would then throw NullReferenceException.
		/// </summary>
		private EditorWithCombo EditorWithCombo
		{
			get
			{
				return this.Editor as EditorWithCombo;
			}
		}

		#endregion EditorWithCombo

		#endregion Properties (Protected)

		#region Properties (Public)


		#region DropDownButtonAlignment

		/// <summary>
		/// Determines where the drop down button is aligned on the column.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextDropDownEditorColumnBase_P_DropDownButtonAlignment") ]
		[ LocalizedCategory("LC_Appearance") ]
		[DefaultValue( ButtonAlignment.Right )]
		public ButtonAlignment DropDownButtonAlignment 
		{

			get 
			{
				return this.EditorWithCombo.ButtonAlignment;
			}

			set 
			{				
				// Writing only on a change skips a needless redraw of the cell elements.
				if ( value != this.EditorWithCombo.ButtonAlignment ) 
				{
					this.EditorWithCombo.ButtonAlignment = value;
					this.SafeDirtyChildElements( );
				}
			}		
		}

		#endregion DropDownButtonAlignment

		#region DropDownButtonDisplayStyle

		/// <summary>
		/// Gets or sets the display style of the drop down button.
		/// </summary>
		[ LocalizedDescription("LD_UltraTextDropDownEditorColumnBase_P_DropDownButtonDisplayStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		[DefaultValue( ButtonDisplayStyle.Always )]
		public ButtonDisplayStyle DropDownButtonDisplayStyle
		{
			get 
			{
				return this.EditorWithCombo.ButtonDisplayStyle;
			}

			set 
			{
				if ( value !=  this.EditorWithCombo.ButtonDisplayStyle ) 
				{
					this.EditorWithCombo.ButtonDisplayStyle = value;
					this.SafeDirtyChildElements(); 
				}
			}
		}


		#endregion DropDownButtonDisplayStyle

		#region DropDownListAlignment

		/// <summary>
		/// Gets or sets the alignment of the drop-down list relative to the edited cell.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.DropDownListWidth"/>
		/// </remarks>
		[ LocalizedDescription("LD_UltraComboEditorColumn_P_DropDownListAlignment") ]
		[ LocalizedCategory("LC_Appearance") ]
		[DefaultValue( Infragistics.Win.DropDownListAlignment.Right )]
		public DropDownListAlignment DropDownListAlignment 
		{

			// Reading this creates the ValueList if none exists yet, so a plain read has a side
			// effect.
			get 
			{
				return this.ValueList.DropDownListAlignment;
			}
			
			set
			{
				if ( this.ValueList.DropDownListAlignment != value ) 
				{
					// An open drop-down is closed so it is not left shown with the old alignment.
					this.ValueList.DropDownListAlignment = value;
					// close up the combo since we are changing these properties
					if ( this.EditorWithCombo.IsDroppedDown )
						this.EditorWithCombo.CloseUp();
				}
			}		
		}

		#endregion DropDownListAlignment

		#region DropDownListWidth

		/// <summary>
		/// Gets or sets the value of the width of drop-down window. 
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.DropDownListWidth"/>
		/// </remarks>
		[ LocalizedDescription("LD_UltraComboEditorColumn_P_DropDownListWidth") ]
		[ LocalizedCategory("LC_Appearance") ]
		[DefaultValue( -1 )]
		public int DropDownListWidth
		{
			get 
			{
				return this.ValueList.DropDownListWidth;
			}

			set
			{
				// Written unconditionally with no range check; -1 is the declared default.
				this.ValueList.DropDownListWidth = value;
			}
		}

		#endregion DropDownListWidth

		#region DropDownStyle

		/// <summary>
		/// Gets or sets whether the column is a DropDown combo column Or a DropDownList combo column.
		/// </summary>
		[ LocalizedDescription("LD_UltraComboEditorColumn_P_DropDownStyle") ]
		[ LocalizedCategory("LC_Behavior") ]
		[DefaultValue( Infragistics.Win.DropDownStyle.DropDown )]
		public DropDownStyle DropDownStyle
		{
			get
			{
				return this.dropDownStyle;
			}
			set
			{
				this.dropDownStyle = value;
			}
		}
			
		#endregion DropDownStyle

		#region HasMRUList

		/// <summary>
		/// Determines if the drop-down button displays the specified items in the <see cref="UltraDataGridView.UltraComboEditorColumn.MRUList"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The settings for this property control how the drop-down button field presents its most-recently used list. There are two settings for the property: <b>False</b> indicates that the drop-down displays the <see cref="UltraDataGridView.UltraTextDropDownEditorColumnBase.ValueList"/> associated with the <b>DropDown</b>. <b>True</b> causes the drop-down button to display the items in the <see cref="UltraDataGridView.UltraComboEditorColumn.MRUList"/>.
		/// </p>
		/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.HasMRUList"/>
		/// <seealso cref="UltraDataGridView.UltraTextDropDownEditorColumnBase.ValueList"/>
		/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.MRUList"/>
		/// </remarks>
		[ LocalizedDescription("LD_UltraComboEditorColumn_P_HasMRUList") ]
		[ LocalizedCategory("LC_Behavior") ]
		[DefaultValue(false)]
		public virtual bool HasMRUList
		{
			get	
			{
				return this.EditorWithCombo.HasMRUList;
			}

			set
			{
				if ( value != this.EditorWithCombo.HasMRUList ) 
				{
					this.EditorWithCombo.HasMRUList = value;
				}
			}
		}

		#endregion HasMRUList

		#region MaxDropDownItems

		/// <summary>
		/// Specifies the maximum number of items the drop-down list will display.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.MaxDropDownItems"/>
		/// </remarks>
		[ LocalizedDescription("LD_UltraComboEditorColumn_P_MaxDropDownItems") ]
		[ LocalizedCategory("LC_Appearance") ]
		[DefaultValue(8)]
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
					this.ValueList.MaxDropDownItems = value;
				}
			}
		}
			
		#endregion MaxDropDownItems

		#region MaxMRUItems

		/// <summary>
		/// Determines the maximum number of items that will be displayed in the drop down before the drop down's scrollbar is activated.
		/// </summary>
		/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.MaxDropDownItems"/>
		[ LocalizedDescription("LD_UltraComboEditorColumn_P_MaxMRUItems") ]
		[ LocalizedCategory("LC_Behavior") ]
		[DefaultValue(10)]
		public virtual int	MaxMRUItems
		{
			get
			{
				return this.EditorWithCombo.MaxMRUItems;
			}

			set
			{
				if ( value != this.EditorWithCombo.MaxMRUItems) 
				{
					this.EditorWithCombo.MaxMRUItems = value;
				}
			}
		}

		#endregion MaxMRUItems

		#region MRUList

		/// <summary>
		/// The array of the most recently used items. Will be object array with an element set to a DBNull.Value for each null item.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This array can contain a combination of values that translate into non-text items in the drop-down list. This property is maintained internally and updated when an end-user selects or enters a new item, and therefore should 
		/// not need to be manipulated in code.
		/// </p>
		/// <p class="body">
		/// If you assign an array to this property, the array values should be object instances that are valid for the associated 
		/// <see cref="Infragistics.Win.ValueListItem"/> objects in the <see cref="UltraDataGridView.UltraTextDropDownEditorColumnBase.ValueList"/> object contained in the column. 
		/// </p>
		/// <p class="body">
		/// You can also set any <see cref="Infragistics.Win.ValueListItem.DataValue"/> property value in the <b>DropDown</b> to another type of object, and the 
		/// object will be displayed in the text portion of the <b>UltraComboEditorColumn</b> when specified as the active item as well as in the drop-down 
		/// button list by setting the <see cref="UltraDataGridView.UltraComboEditorColumn.HasMRUList"/> property to <b>True</b>.
		/// </p>
		/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.MRUList"/>
		/// <seealso cref="Infragistics.Win.ValueListItem"/>
		/// <seealso cref="UltraDataGridView.UltraTextDropDownEditorColumnBase.ValueList"/>
		/// <seealso cref="UltraDataGridView.UltraComboEditorColumn.HasMRUList"/>
		/// </remarks>
		[ LocalizedDescription("LD_UltraComboEditorColumn_P_MRUList") ]
		[ LocalizedCategory("LC_Behavior") ]
		public virtual object[]	MRUList
		{
			get
			{
				return this.EditorWithCombo.MRUList;
			}
			set
			{
				// This compares array references, not contents; assigning a new array with equal
				// items still replaces the list.
				if ( this.EditorWithCombo.MRUList != value )
				{
					this.EditorWithCombo.MRUList = value;
				}
			}
		}

		/// <summary>
		/// ShouldSerialize method for MRUList.
		/// </summary>
		/// <returns>True if a non zero items exists in the internal collection.</returns>
		protected bool ShouldSerializeMRUList() 
		{
			// Checks the editor's internal collection rather than the MRUList array, so no array
			// is built just to count it.
			return this.EditorWithCombo.InternalMRUList.Count > 0;
		}

		/// <summary>
		/// Reset for the MRUList
		/// </summary>
		public void ResetMRUList()
		{
			this.EditorWithCombo.InternalMRUList.Clear();
		}

		#endregion MRUList

		#region SortStyle

		/// <summary>
		/// Gets or sets the sorting style applied to the drop-down list.
		/// </summary>
		/// <value>One of <see cref="Infragistics.Win.ValueListSortStyle">ValueListSortStyle</see> members. The default value is <b>None</b>.</value>
		[ LocalizedDescription("LD_UltraComboEditorColumn_P_SortStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		[DefaultValue( ValueListSortStyle.None )]
		public virtual ValueListSortStyle SortStyle
		{
			get
			{	
				return this.ValueList.SortStyle;
			}
			set
			{
				// The list is closed before the sort order changes, so an open list is never
				// re-sorted while shown.
				if ( this.ValueList.SortStyle != value )
				{
					// close up before changing
					if ( this.EditorWithCombo.IsDroppedDown )
						this.EditorWithCombo.CloseUp();
					this.ValueList.SortStyle = value;
				}
			}
		}

		#endregion SortStyle
		
		#region ValueList

		/// <summary>
		/// The list of values shown on the drop-down.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This list contains values that correspond to non-text items in the combo list. You can 
		/// specify valid objects in the <see cref="Infragistics.Win.ValueListItem.DataValue"/> property for 
		/// each <b>ValueListItem</b> object contained in the <see cref="Infragistics.Win.ValueList.ValueListItems"/> property. 
		/// </p>
		/// <p class="body">
		/// For example, you can assign an integer value to the <see cref="Infragistics.Win.ValueListItem.DataValue"/> 
		/// property that may represent an enumeration. When the drop-down is visible, the <see cref="Infragistics.Win.ValueListItem.DisplayText"/> 
		/// for that ValueListItem is displayed in the drop-down, while the <b>DataValue</b> is not visible 
		/// to the user. 
		/// </p>
		/// <p class="body">
		/// When a 
		/// user selects an item in the list, the cell is set to that value, but the edit portion of the combo 
		/// will display the text of the selected object and not the value itself.
		/// </p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraComboEditorColumn_P_ValueList") ]
		[ LocalizedCategory("LC_Behavior") ]
		public virtual ValueList ValueList
		{
			get
			{
				// Lazy creation means the getter never returns null, and the property-change hook
				// is attached exactly once per created list.
				if ( null == this.valueList )
				{
					this.valueList = new ValueList();
					this.valueList.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
				}

				return this.valueList;
			}
			set
			{
				// Only the old list is unhooked. An assigned list is not hooked here, and a null
				// assignment makes the next read create a fresh list.
				if ( null != this.valueList )
				{
					this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;
				}

				this.valueList = value;

				// Forces cells to rebuild their elements so they show the new list.
				this.SafeDirtyChildElements( );
			}
		}
            
		#endregion

		#endregion Properties (Public)

		#region ColumnOwner subclass

		/// <summary>
		/// Implements the object that contains the various properties on the Column e.g. MaxLength, Format, etc.
		/// </summary>
		protected class ColumnOwner : UltraTextDropDownEditorColumnBase.ColumnOwner
		{
			#region Constructor

			/// <summary>
			/// Creates a new instance of the <see cref="UltraComboEditorColumn.ColumnOwner"/> class.
			/// </summary>
			/// <param name="column">The column to which the owner belongs.</param>
			public ColumnOwner( UltraComboEditorColumn column ) : base ( column )
			{
			}

			#endregion Constructor

			#region Private Properties

			private UltraComboEditorColumn UltraComboEditorColumn
			{
				get
				{
					return this.Column as UltraComboEditorColumn;
				}
			}

			#endregion Private Properties
			
			#region Public Methods

			/// <summary>
			/// The 'ValueList' to which the column is bound
			/// </summary>
			/// <param name="ownerContext">The context in which this method is called. For example a DataRowView instance whose properties the control wants to look at</param>
			public override IValueList GetValueList( object ownerContext )
			{
				// The same column-level list is used for every row; ownerContext is ignored.
				return this.UltraComboEditorColumn.ValueList;
			}

			/// <summary>
			/// Determines whether the user must select an item from the list
			/// </summary>
			/// <param name="ownerContext">The context in which this method is called. For example a DataRowView instance whose properties the control wants to look at</param>
			public override bool MustSelectFromList( object ownerContext )
			{
				// Only DropDownList restricts input to list items; DropDown lets the user type
				// free text.
				return this.UltraComboEditorColumn.DropDownStyle == Win.DropDownStyle.DropDownList;
			}

			#endregion Public Methods
		}

		#endregion ColumnOwner subclass
	}

	#endregion UltraComboEditorColumn
}
