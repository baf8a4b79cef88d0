#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Base of the grid controls that serve as a drop-down list (<see cref="UltraCombo"/> and <see cref="UltraDropDown"/>):
	/// the list of rows looked up by value member and display member, the selected row and the showing of the drop-down.
	/// </summary>
	public abstract class UltraDropDownBase : UltraGridBase, IValueList, ISelectionManager
	{
		#region Member Variables

		private string displayMember = string.Empty;
		private string valueMember = string.Empty;
		private int dropDownWidth = -1;
		private Size preferredDropDownSize = Size.Empty;
		private ValueListItemMatchingMode itemMatchingMode = ValueListItemMatchingMode.Default;
		private Rectangle dropDownExclusionRect = Rectangle.Empty;
		private int itemImageSizeVersion;

		/// <summary>
		/// The row last selected from the list, or null.
		/// </summary>
		internal UltraGridRow selectedRow;

		/// <summary>
		/// The data value of the selected row (or the value that was set when no row matched).
		/// </summary>
		internal object selectedValue;

		/// <summary>
		/// The owner the list falls back to when an activating owner deactivates it.
		/// </summary>
		internal IValueListOwner valueListOwner;

		private IValueListOwner owner;
		private bool isDroppedDown;

		internal const int DefaultMaxDropDownItems = 8;
		internal const int DefaultMinDropDownItems = 1;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraDropDownBase"/>.
		/// </summary>
		protected UltraDropDownBase( )
		{
		}

		#endregion Constructor

		#region Properties

		#region DisplayMember

		/// <summary>
		/// Returns or sets the key of the column whose text is shown for a row of the list.
		/// </summary>
		[ LocalizedDescription("LD_UltraDropDownBase_P_DisplayMember") ]
		[ LocalizedCategory("LC_Data") ]
		[ DefaultValue("") ]
		public string DisplayMember
		{
			get { return this.displayMember; }
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( value != this.displayMember )
				{
					this.displayMember = value;
					this.NotifyPropChange( PropertyIds.DisplayMember );
				}
			}
		}

		#endregion DisplayMember

		#region ValueMember

		/// <summary>
		/// Returns or sets the key of the column whose cell value is the data value of a row of the list.
		/// </summary>
		[ LocalizedDescription("LD_UltraDropDownBase_P_ValueMember") ]
		[ LocalizedCategory("LC_Data") ]
		[ DefaultValue("") ]
		public string ValueMember
		{
			get { return this.valueMember; }
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( value != this.valueMember )
				{
					this.VerifyValueMember( value );
					this.valueMember = value;
					this.NotifyPropChange( PropertyIds.ValueMember );
				}
			}
		}

		#endregion ValueMember

		#region DisplayMemberResolved / ValueMemberResolved

		/// <summary>
		/// The display member, or the resolved value member when no display member is set.
		/// </summary>
		internal string DisplayMemberResolved
		{
			get
			{
				if ( this.displayMember.Length > 0 )
					return this.displayMember;

				return this.ValueMemberResolved;
			}
		}

		/// <summary>
		/// The value member, or the key of the first column of the first band when none is set.
		/// </summary>
		internal string ValueMemberResolved
		{
			get
			{
				if ( this.valueMember.Length > 0 )
					return this.valueMember;

				UltraGridColumn column = this.FirstColumn;
				return null != column ? column.Key : string.Empty;
			}
		}

		private UltraGridColumn FirstColumn
		{
			get
			{
				if ( this.IsDisposed || null == this.DisplayLayout )
					return null;

				BandsCollection bands = this.DisplayLayout.SortedBands;
				UltraGridBand band = bands.Count > 0 ? bands[0] : null;

				if ( null == band || band.Columns.Count == 0 )
					return null;

				return band.Columns[0];
			}
		}

		#endregion DisplayMemberResolved / ValueMemberResolved

		#region SelectedRow

		/// <summary>
		/// Returns or sets the selected row of the list.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraGridRow SelectedRow
		{
			get
			{
				// A row that has been removed from the list is no longer the selection.
				if ( null != this.selectedRow && this.selectedRow.Disposed )
					this.selectedRow = null;

				return this.selectedRow;
			}
			set
			{
				this.SelectedItemChangeHelper( ComboSelectedItemChangeContext.SelectedRow, value );
			}
		}

		#endregion SelectedRow

		#region Drop-down size

		/// <summary>
		/// Returns or sets the width of the drop-down in pixels; -1 sizes it to the columns.
		/// </summary>
		[ LocalizedDescription("LD_UltraDropDownBase_P_DropDownWidth") ]
		[ DefaultValue(-1) ]
		public int DropDownWidth
		{
			get { return this.dropDownWidth; }
			set
			{
				if ( value < -1 )
					throw new ArgumentOutOfRangeException( "value", value, SR.GetString( "LER_ValueTooLow", "DropDownWidth", -1 ) );

				if ( value != this.dropDownWidth )
				{
					this.dropDownWidth = value;
					this.ReCalculateDropDownSize( true, false );
				}
			}
		}

		/// <summary>
		/// The size the drop-down was last given, or empty while it has not been shown.
		/// </summary>
		internal Size PreferredDropDownSize
		{
			get { return this.preferredDropDownSize; }
		}

		#endregion Drop-down size

		#region ItemMatchingMode

		/// <summary>
		/// Returns or sets how a data value is matched against the values of the rows.
		/// </summary>
		[ LocalizedDescription("LD_UltraDropDownBase_P_ItemMatchingMode") ]
		[ DefaultValue(ValueListItemMatchingMode.Default) ]
		public ValueListItemMatchingMode ItemMatchingMode
		{
			get { return this.itemMatchingMode; }
			set { this.itemMatchingMode = value; }
		}

		#endregion ItemMatchingMode

		#region Owner / IsDroppedDown

		/// <summary>
		/// The owner that activated the list, or null.
		/// </summary>
		internal IValueListOwner Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// True while the drop-down is shown.
		/// </summary>
		[ Browsable(false) ]
		public bool IsDroppedDown
		{
			get { return this.isDroppedDown; }
		}

		/// <summary>
		/// True while a row is being activated by a mouse click in the drop-down; the list keeps its scroll position then.
		/// </summary>
		internal bool IsActivatingRowByMouse
		{
			get { return this.isDroppedDown && Control.MouseButtons != MouseButtons.None; }
		}

		#endregion Owner / IsDroppedDown

		#region Overridables

		/// <summary>
		/// Whether the list may be changed by the user; the base list is never read only.
		/// </summary>
		protected virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The auto-complete state of the editor that edits through this list, or null.
		/// </summary>
		internal virtual EditorWithCombo.AutoCompleteInfo AutoCompleteInfo
		{
			get { return null; }
		}

		internal override HeaderClickAction HeaderClickActionDefault
		{
			// Clicking a header of a drop-down sorts its rows.
			get { return HeaderClickAction.SortSingle; }
		}

		#endregion Overridables

		#endregion Properties

		#region Methods

		#region Matching

		/// <summary>
		/// Returns true when the two data values are the same value; with a matching mode other than
		/// OptimalForCPU, values of different types also match when their texts are equal.
		/// </summary>
		internal static bool DoesDataValueMatch( object value1, object value2, ValueListItemMatchingMode matchingMode )
		{
			if ( value1 is DBNull )
				value1 = null;

			if ( value2 is DBNull )
				value2 = null;

			if ( null == value1 || null == value2 )
				return null == value1 && null == value2;

			if ( object.Equals( value1, value2 ) )
				return true;

			if ( matchingMode == ValueListItemMatchingMode.OptimalForCPU || value1.GetType( ) == value2.GetType( ) )
				return false;

			return string.Equals( value1.ToString( ), value2.ToString( ) );
		}

		/// <summary>
		/// Returns true when the texts are equal, ignoring case; with partial, when text2 starts with text1.
		/// </summary>
		internal bool DoesTextMatch( string text1, string text2, bool partial )
		{
			if ( null == text1 || null == text2 )
				return null == text1 && null == text2;

			if ( partial )
				return text2.StartsWith( text1, StringComparison.CurrentCultureIgnoreCase );

			return string.Equals( text1, text2, StringComparison.CurrentCultureIgnoreCase );
		}

		private UltraGridColumn GetColumn( string key )
		{
			if ( null == key || key.Length == 0 || null == this.DisplayLayout )
				return null;

			BandsCollection bands = this.DisplayLayout.SortedBands;
			UltraGridBand band = bands.Count > 0 ? bands[0] : null;

			if ( null == band || !band.Columns.Exists( key ) )
				return null;

			return band.Columns[key];
		}

		private object GetRowValue( UltraGridRow row )
		{
			UltraGridColumn column = this.GetColumn( this.ValueMemberResolved );
			return null != row && null != column ? row.Cells[column].Value : null;
		}

		private string GetRowText( UltraGridRow row )
		{
			UltraGridColumn column = this.GetColumn( this.DisplayMemberResolved );
			return null != row && null != column ? row.Cells[column].Text : null;
		}

		#endregion Matching

		#region SelectedItemChangeHelper

		/// <summary>
		/// Changes the selected row from a new index, row, value or text, and tells the owner and the
		/// RowSelected handlers when the row changed.
		/// </summary>
		internal virtual void SelectedItemChangeHelper( ComboSelectedItemChangeContext context, object newData )
		{
			if ( null == this.DisplayLayout || this.DisplayLayout.Disposed )
				return;

			IValueList valueList = this;
			int index = -1;
			UltraGridRow newRow = null;
			object newValue = null;

			switch ( context )
			{
				case ComboSelectedItemChangeContext.SelectedIndex:
					index = (int)newData;
					if ( index >= 0 && index < this.Rows.Count )
						newRow = this.Rows[index];
					newValue = this.GetRowValue( newRow );
					break;

				case ComboSelectedItemChangeContext.SelectedRow:
					newRow = newData as UltraGridRow;
					newValue = this.GetRowValue( newRow );
					break;

				case ComboSelectedItemChangeContext.Value:
				case ComboSelectedItemChangeContext.ListChangedValue:
					valueList.GetText( newData, ref index );
					if ( index >= 0 )
						newRow = this.Rows[index];
					newValue = newData;
					break;

				case ComboSelectedItemChangeContext.Text:
				case ComboSelectedItemChangeContext.ListChangedText:
					newValue = valueList.GetValue( newData as string, ref index );
					if ( index >= 0 )
						newRow = this.Rows[index];
					break;
			}

			this.selectedValue = newValue;

			if ( newRow == this.selectedRow )
				return;

			this.selectedRow = newRow;

			if ( null != newRow && this.ActiveRow != newRow )
				this.ActiveRow = newRow;

			if ( null != this.owner )
				this.owner.OnSelectedItemChanged( );

			this.FireRowSelected( new RowSelectedEventArgs( this, newRow ) );
		}

		#endregion SelectedItemChangeHelper

		#region Hooks for derived controls

		/// <summary>
		/// Called when the list the control is bound to has changed.
		/// </summary>
		internal virtual void FireListChanged( )
		{
			// The texts and values of the rows may have changed, so the drop-down is sized anew.
			this.ReCalculateDropDownSize( false, false );
		}

		/// <summary>
		/// Selects the row matching the text before the drop-down is shown, unless a row index is given.
		/// </summary>
		internal virtual void SetSelectedIndexBeforeDroppingDown( string text, ref int index )
		{
			IValueList valueList = this;

			if ( index < 0 && null != text && text.Length > 0 )
				valueList.GetValue( text, ref index );

			valueList.SelectedItemIndex = index;
		}

		/// <summary>
		/// Called before a new value member is taken.
		/// </summary>
		internal virtual void VerifyValueMember( string newValue )
		{
		}

		/// <summary>
		/// Filters the rows to those that match the typed text; the base list does not filter and returns -1.
		/// </summary>
		internal virtual int FilterAutoCompleteItems( string text, AutoSuggestFilterMode filterMode, bool apply )
		{
			return -1;
		}

		/// <summary>
		/// Called when the mouse is released over the drop-down; by default the drop-down closes.
		/// </summary>
		internal virtual void ProcessMouseUp( MouseMessageInfo msgInfo, out bool closeDropDown )
		{
			closeDropDown = true;
		}

		/// <summary>
		/// Fires the event that tells that the drop-down was closed.
		/// </summary>
		protected virtual void FireAfterCloseUp( )
		{
		}

		/// <summary>
		/// Fires the event that tells that the drop-down was shown.
		/// </summary>
		protected virtual void FireAfterDropDown( )
		{
		}

		/// <summary>
		/// Fires the event before the drop-down is shown; returns true when a handler cancels it.
		/// </summary>
		protected virtual bool FireBeforeDropDown( )
		{
			return false;
		}

		/// <summary>
		/// Fires the event that tells that a row was selected.
		/// </summary>
		protected virtual void FireRowSelected( RowSelectedEventArgs e )
		{
		}

		#endregion Hooks for derived controls

		#region Drop-down

		/// <summary>
		/// Sizes the drop-down anew from its width setting and its rows, and resizes it when it is shown.
		/// </summary>
		internal void ReCalculateDropDownSize( bool widthChanged, bool heightChanged )
		{
			if ( !this.isDroppedDown )
				return;

			Size size = this.CalculateDropDownSize( this.dropDownExclusionRect );

			if ( size == this.preferredDropDownSize )
				return;

			this.preferredDropDownSize = size;

			Control ownerControl = null != this.owner ? this.owner.Control : null;
			if ( null != ownerControl )
				DropDownManager.ResetDropDownPositionAndSize( ownerControl, new Rectangle( DropDownManager.GetDropDownScreenRect( ownerControl ).Location, size ), this.dropDownExclusionRect );
		}

		private Size CalculateDropDownSize( Rectangle exclusionRect )
		{
			int width = this.dropDownWidth;

			// Sized to the visible columns, but never narrower than the edit portion.
			if ( width < 0 )
			{
				width = 0;
				BandsCollection bands = null != this.DisplayLayout ? this.DisplayLayout.SortedBands : null;
				UltraGridBand band = null != bands && bands.Count > 0 ? bands[0] : null;

				if ( null != band )
				{
					foreach ( UltraGridColumn column in band.Columns )
					{
						if ( !column.Hidden )
							width += column.Width;
					}
				}

				width += SystemInformation.VerticalScrollBarWidth + 4;
				width = Math.Max( width, exclusionRect.Width );
			}

			int rowHeight = this.Font.Height + 4;
			int rowCount = Math.Max( DefaultMinDropDownItems, Math.Min( DefaultMaxDropDownItems, this.Rows.Count ) );

			// One extra row for the column headers, plus the borders.
			int height = ( rowCount + 1 ) * rowHeight + 4;

			return new Size( width, height );
		}

		private void OnDropDownClosed( object sender, EventArgs e )
		{
			if ( !this.isDroppedDown )
				return;

			this.isDroppedDown = false;

			if ( null != this.owner )
				this.owner.OnCloseUp( );

			this.FireAfterCloseUp( );
		}

		/// <summary>
		/// Scrolls the row scroll region so that the selected row is shown.
		/// </summary>
		internal void ScrollSelectedRowIntoView( bool scrollToTop )
		{
			UltraGridRow row = this.SelectedRow;

			if ( null == row || null == this.ActiveRowScrollRegion )
				return;

			this.ActiveRowScrollRegion.ScrollRowIntoView( row );
		}

		/// <summary>
		/// Marks the sizes of the item images as changed, so they are measured again.
		/// </summary>
		internal void BumpItemImageSizeVersion( )
		{
			this.itemImageSizeVersion++;
		}

		#endregion Drop-down

		#endregion Methods

		#region IValueList

		void IValueList.Activate( IValueListOwner owner )
		{
			this.owner = owner;
		}

		void IValueList.DeActivate( IValueListOwner owner )
		{
			if ( this.owner == owner )
				this.owner = this.valueListOwner;
		}

		void IValueList.CloseUp( )
		{
			if ( !this.isDroppedDown )
				return;

			Control ownerControl = null != this.owner ? this.owner.Control : null;
			DropDownManager.CloseDropDown( ownerControl );

			// The manager calls back OnDropDownClosed; this covers an owner that is already gone.
			this.OnDropDownClosed( this, EventArgs.Empty );
		}

		bool IValueList.DropDown( Rectangle cellAreaInScreenCoords, int index, string text )
		{
			if ( this.isDroppedDown || null == this.owner || null == this.owner.Control )
				return false;

			if ( this.FireBeforeDropDown( ) )
				return false;

			this.SetSelectedIndexBeforeDroppingDown( text, ref index );

			this.dropDownExclusionRect = cellAreaInScreenCoords;
			this.preferredDropDownSize = this.CalculateDropDownSize( cellAreaInScreenCoords );

			Control dropDownControl = this.ControlForGridDisplay;
			dropDownControl.Size = this.preferredDropDownSize;

			this.isDroppedDown = true;

			DropDownManager.DropDown( this.owner.Control, dropDownControl, this.owner.EditControl,
				new EventHandler( this.OnDropDownClosed ), cellAreaInScreenCoords, this.preferredDropDownSize,
				new Point( cellAreaInScreenCoords.Left, cellAreaInScreenCoords.Bottom ), false );

			this.ScrollSelectedRowIntoView( false );
			this.FireAfterDropDown( );

			return true;
		}

		string IValueList.GetText( object dataValue, ref int index )
		{
			RowsCollection rows = this.Rows;

			// The last found index is tried first.
			if ( index >= 0 && index < rows.Count && DoesDataValueMatch( dataValue, this.GetRowValue( rows[index] ), this.itemMatchingMode ) )
				return this.GetRowText( rows[index] );

			for ( int i = 0; i < rows.Count; i++ )
			{
				if ( DoesDataValueMatch( dataValue, this.GetRowValue( rows[i] ), this.itemMatchingMode ) )
				{
					index = i;
					return this.GetRowText( rows[i] );
				}
			}

			index = -1;
			return null;
		}

		string IValueList.GetText( int index )
		{
			RowsCollection rows = this.Rows;
			return index >= 0 && index < rows.Count ? this.GetRowText( rows[index] ) : null;
		}

		object IValueList.GetValue( string text, ref int index )
		{
			return ((IValueList)this).GetValue( text, ref index, 0, false );
		}

		object IValueList.GetValue( string text, ref int index, int beginAtIndex, bool partial )
		{
			RowsCollection rows = this.Rows;

			for ( int i = Math.Max( 0, beginAtIndex ); i < rows.Count; i++ )
			{
				if ( this.DoesTextMatch( text, this.GetRowText( rows[i] ), partial ) )
				{
					index = i;
					return this.GetRowValue( rows[i] );
				}
			}

			index = -1;
			return null;
		}

		object IValueList.GetValue( int index )
		{
			RowsCollection rows = this.Rows;
			return index >= 0 && index < rows.Count ? this.GetRowValue( rows[index] ) : null;
		}

		bool IValueList.IsDroppedDown
		{
			get { return this.isDroppedDown; }
		}

		int IValueList.ItemCount
		{
			get { return this.Rows.Count; }
		}

		void IValueList.MoveFirstItemLastItem( bool last )
		{
			int count = this.Rows.Count;

			if ( count > 0 )
				((IValueList)this).SelectedItemIndex = last ? count - 1 : 0;
		}

		void IValueList.MoveNextItemPreviousItem( bool previous )
		{
			this.MoveSelectedIndex( previous ? -1 : 1 );
		}

		void IValueList.ScrollPageUpPageDown( bool pageUp )
		{
			this.MoveSelectedIndex( pageUp ? -DefaultMaxDropDownItems : DefaultMaxDropDownItems );
		}

		private void MoveSelectedIndex( int delta )
		{
			int count = this.Rows.Count;

			if ( count == 0 )
				return;

			IValueList valueList = this;
			int index = valueList.SelectedItemIndex < 0 ? ( delta > 0 ? 0 : count - 1 ) : valueList.SelectedItemIndex + delta;
			valueList.SelectedItemIndex = Math.Max( 0, Math.Min( count - 1, index ) );
		}

		void IValueList.ResolveItemAppearance( int itemIndex, ref AppearanceData appData, ref AppearancePropFlags flags, ComponentRole componentRole )
		{
			// The rows of the list draw with the layout's own appearances; the edit portion adds none.
		}

		int IValueList.SelectedItemIndex
		{
			get
			{
				UltraGridRow row = this.SelectedRow;
				return null != row ? row.Index : -1;
			}
			set
			{
				this.SelectedItemChangeHelper( ComboSelectedItemChangeContext.SelectedIndex, value );
			}
		}

		bool IValueList.ShouldDisplayImage
		{
			get { return false; }
		}

		bool IValueList.ShouldDisplayText
		{
			get { return true; }
		}

		bool IValueList.SortByValue
		{
			get { return false; }
		}

		#endregion IValueList

		#region ISelectionManager

		// The rows of the list are picked one at a time: activating or selecting a row makes it the selected row.

		bool ISelectionManager.ActivateItem( ISelectableItem item )
		{
			UltraGridRow row = item as UltraGridRow;

			if ( null == row )
				return true;

			this.ActiveRow = row;

			// True tells the strategy that the row could not be activated.
			return this.ActiveRow != row;
		}

		bool ISelectionManager.SelectItem( ISelectableItem item, bool forceToggle )
		{
			UltraGridRow row = item as UltraGridRow;

			if ( null == row )
				return false;

			this.SelectedRow = row;
			return this.SelectedRow == row;
		}

		bool ISelectionManager.SelectRange( ISelectableItem item, bool forceToggle )
		{
			return ((ISelectionManager)this).SelectItem( item, forceToggle );
		}

		bool ISelectionManager.UnselectItem( ISelectableItem item, bool forceToggle )
		{
			return false;
		}

		bool ISelectionManager.UnselectRange( ISelectableItem item, bool forceToggle )
		{
			return false;
		}

		ISelectionStrategy ISelectionManager.GetSelectionStrategy( ISelectableItem item )
		{
			UltraGridRow row = item as UltraGridRow;
			ISelectionStrategyProvider provider = null != row ? row.Band : null;

			return null != provider ? provider.SelectionStrategyRow : null;
		}

		Control ISelectionManager.GetControl( )
		{
			return this.ControlForGridDisplay;
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection( ISelectableItem item )
		{
			return item is UltraGridRow;
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded( ISelectableItem item )
		{
			return false;
		}

		ISelectableItem ISelectionManager.GetPivotItem( ISelectableItem item )
		{
			return this.SelectedRow;
		}

		void ISelectionManager.SetPivotItem( ISelectableItem item, bool isRangeSelect )
		{
		}

		ISelectableItem ISelectionManager.ItemNearestPoint( Point point, ISelectableItem item )
		{
			UIElement root = null != this.DisplayLayout ? this.DisplayLayout.UIElement : null;
			UIElement element = null != root ? root.ElementFromPoint( point ) : null;
			UltraGridRow row = null != element ? element.GetContext( typeof( UltraGridRow ) ) as UltraGridRow : null;

			return null != row ? row : item;
		}

		void ISelectionManager.OnMouseUp( ref MouseMessageInfo msgInfo )
		{
			// A click in the shown list picks the row and, unless the list says otherwise, closes it.
			bool closeDropDown;
			this.ProcessMouseUp( msgInfo, out closeDropDown );

			if ( closeDropDown && this.isDroppedDown )
			{
				if ( null != this.owner )
					this.owner.OnSelectionChangeCommitted( );

				((IValueList)this).CloseUp( );
			}
		}

		bool ISelectionManager.OnDragStart( ISelectableItem item, Point mousePosition )
		{
			return false;
		}

		void ISelectionManager.OnDragMove( ref MouseMessageInfo msgInfo )
		{
		}

		void ISelectionManager.OnDragEnd( bool cancelled )
		{
		}

		void ISelectionManager.DoDragScrollHorizontal( int timerInterval )
		{
		}

		void ISelectionManager.DoDragScrollVertical( int timerInterval )
		{
		}

		bool ISelectionManager.DoesDragNeedScrollHorizontal( Point mouseLocation, ref int timerInterval )
		{
			return false;
		}

		bool ISelectionManager.DoesDragNeedScrollVertical( Point mouseLocation, ref int timerInterval )
		{
			return false;
		}

		void ISelectionManager.EnterSnakingMode( ISelectableItem item )
		{
		}

		void ISelectionManager.SetInitialSelection( ISelectableItem item )
		{
		}

		void ISelectionManager.ClearInitialSelection( )
		{
		}

		void ISelectionManager.TranslateItem( ref ISelectableItem item )
		{
		}

		#endregion ISelectionManager
	}
}
