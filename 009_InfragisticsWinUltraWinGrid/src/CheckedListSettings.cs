/*
 * Holds the checked-list settings of one UltraCombo: the column that stores each row's check state
 * and when header check box changes raise ValueChanged. The constructor subscribes to the combo's
 * rows collection and to its InitializeRowsCollection event, and OnDispose removes those handlers.
 * OnRowsCollectionDataChanged is the main path: it dirties the combo's checked rows, compares them
 * with the snapshot in lastValues, and raises CheckStateChanged, ValueChanged and text change
 * notifications. SetCheckState writes a CheckState into a row through FromCheckState, and
 * ToCheckState reads it back. SetControlTextHelper turns typed text into a list of value-member
 * values.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinGrid;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
	/// An object that holds settings for CheckListSettings settings.
    /// </summary>
	public partial class CheckedListSettings : EditorCheckedListSettings, ISerializable
	{
		#region Private Variables

		/// <summary>
		/// Null until set or deserialized; the CheckStateMember getter turns null into an empty
		/// string.
		/// </summary>
		private string checkStateMember;
		/// <summary>
		/// Values of the checked rows as of the previous data change notification; null before the
		/// first one. A new checked rows collection is detected by comparing against it.
		/// </summary>
		private List<object> lastValues;
		private HeaderCheckBoxEventFiring headerCheckBoxEventFiring;
		/// <summary>
		/// Set only by the internal constructor; the deserialization constructor leaves it null,
		/// which OnDispose checks for.
		/// </summary>
		private UltraCombo ultraCombo;

		#endregion // Private Variables

		#region Constructor

		internal CheckedListSettings( UltraCombo ultraCombo )
		{
			this.controlText = string.Empty;

			// A null combo is rejected here, before any handler is attached.
			if ( null == ultraCombo )
				throw new ArgumentNullException( "ultraCombo" );

            this.ultraCombo = ultraCombo;

            RowsCollection rows = this.ultraCombo.Rows;

			// These handlers are removed again in OnDispose, or by OnRowsCollectionDisposed when
			// this collection is disposed. A later rows collection is hooked through
			// OnInitializeRowsCollection.
			rows.DataChanged += new DataChangedHandler( this.OnRowsCollectionDataChanged );
			rows.SubObjectDisposed += new SubObjectDisposedEventHandler( this.OnRowsCollectionDisposed );
			this.ultraCombo.InitializeRowsCollection += new InitializeRowsCollectionEventHandler( this.OnInitializeRowsCollection );
		}

		#endregion // Constructor

		#region Base Class Overrides

		internal bool IsValueProvidedByCheckedItemList
		{
			get
			{
				// True only when the combo resolves a check state column and the editor value
				// comes from the checked items. Either condition alone is not enough.
				return null != ultraCombo.CheckStateColumn
					&& this.EditorValueSource == EditorWithComboValueSource.CheckedItems;
			}
		}

		#endregion // Base Class Overrides

		#region Public Properties

		#region CheckStateMember

		/// <summary>
		/// Specifies the name of the field that holds the check state for the rows 
		/// in the drop down. Default is an empty string. UltraCombo will consider rows
		/// that have non-zero check state as checked. Only applicable when the editor 
		/// value is provided by the checked items.
		/// </summary>
		[ Editor( "System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", "System.Drawing.Design.UITypeEditor, System.Drawing" ) ]
		[ LocalizedDescription( "LD_CheckedListSettings_P_CheckStateMember")]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public string CheckStateMember
		{
			get
			{
				if ( null != this.checkStateMember )
					return this.checkStateMember;

				return string.Empty;
			}
			set
			{
				if ( value != this.checkStateMember )
				{
					// Validation runs before the field is assigned, so a member that equals the
					// value member throws and the old member stays in place.
					this.VerifyCheckStateColumn( PropertyIds.CheckStateMember, ultraCombo.ValueMemberResolved, value );

                    this.checkStateMember = value;

					// The set of checked rows depends on which column holds the state, so all of
					// it is recomputed after the column changes.
					this.ultraCombo.CheckedRows.DirtyAll( );

					this.NotifyPropChange( PropertyIds.CheckStateMember );
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="CheckStateMember"/> property is 
		/// not empty or not nothing.
		/// </summary>
		protected bool ShouldSerializeCheckStateMember( )
		{
			// Null and the empty string both count as the default, so neither is serialized.
			return null != this.checkStateMember && 0 != this.checkStateMember.Length;
		}

		/// <summary>
		/// Resets the <see cref="CheckStateMember"/> property to its default value 
		/// which is an empty string.
		/// </summary>
		public void ResetCheckStateMember( )
		{
			// Assigning null goes through the setter; a null member skips validation and the
			// getter reports it as an empty string.
			this.CheckStateMember = null;
		}

		#endregion // CheckStateMember

		#region HeaderCheckBoxEventFiring

		/// <summary>
		/// Specifies when UltraCombo will fire <see cref="UltraCombo.ValueChanged"/> event
		/// as a result of header check box state changing. In case the value of the 
		/// property is <see cref="UltraWinGrid.HeaderCheckBoxEventFiring.Default"/> then 
		/// the setting in <see cref="UltraCombo.ComboEventFiring"/> will take affect. 
		/// Alternatively you can manually change the items in the <see cref="UltraCombo.CheckedRows"/> 
		/// collection to fire those events.
		/// </summary>
		public HeaderCheckBoxEventFiring HeaderCheckBoxEventFiring
		{
			get
			{
				return this.headerCheckBoxEventFiring;
			}
			set
			{
				if ( value != this.headerCheckBoxEventFiring )
				{
					this.headerCheckBoxEventFiring = value;

					this.NotifyPropChange( PropertyIds.HeaderCheckBoxEventFiring );
				}
			}
		}

		/// <summary>
		/// Returns true if <see cref="HeaderCheckBoxEventFiring"/> property is 
		/// not set to its default enum value.
		/// </summary>
		protected bool ShouldSerializeHeaderCheckBoxEventFiring( )
		{
			return HeaderCheckBoxEventFiring.Default != this.headerCheckBoxEventFiring;
		}

		/// <summary>
		/// Resets the <see cref="HeaderCheckBoxEventFiring"/> property to its default value 
		/// which is <see cref="UltraWinGrid.HeaderCheckBoxEventFiring.Default"/>.
		/// </summary>
		public void ResetHeaderCheckBoxEventFiring( )
		{
			this.HeaderCheckBoxEventFiring = UltraWinGrid.HeaderCheckBoxEventFiring.Default;
		}

		#endregion // HeaderCheckBoxEventFiring 

		#region ShouldSerialize

		/// <summary>
		/// Returns true if any of the properties of this object have non-default values.
		/// </summary>
		/// <returns>True if any of the properties of this object have non-default values.</returns>
		public override bool ShouldSerialize( )
		{
			// The first true result ends the check, so base.ShouldSerialize is called only when
			// both local properties are at their defaults.
			return ShouldSerializeCheckStateMember( )
				|| ShouldSerializeHeaderCheckBoxEventFiring( )
				|| base.ShouldSerialize( );
		}

		#endregion // ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets the properties of this object to their default values.
		/// </summary>
		public override void Reset()
		{
			this.ResetCheckStateMember( );
			this.ResetHeaderCheckBoxEventFiring( );
			
			base.Reset( );
		}

		#endregion // Reset

		#endregion // Public Properties
		
		#region Methods

		#region OnRowsCollectionDataChanged

		/// <summary>
		/// Raised by the rows collection for cell and list changes; e may carry a row, a column
		/// key, list change arguments, or a mix of these.
		/// </summary>
		private void OnRowsCollectionDataChanged( object sender, DataChangedEventArgs e )
		{
			UltraGridColumn checkStateColumn = this.ultraCombo.CheckStateColumn;

			if ( null == checkStateColumn )
				return;

			// In this mode, OnHeaderCheckStateChangeComplete raises the events once after the
			// whole header change, so the per-row notifications it causes are skipped.
			if ( HeaderCheckBoxEventFiring.OnHeaderCheckboxValueChange == 
				this.headerCheckBoxEventFiring && checkStateColumn.IsProcessingHeaderCheckStateChange )
				return;

			ListChangedEventArgs listChangedArgs = e.ListChangedArgs;

			UltraGridLayout layout = this.ultraCombo.DisplayLayout;
			// List notifications that arrive while the layout is setting a cell value are ignored.
			if ( null != listChangedArgs && null != layout && layout.IsInSetCellValue )
				return;


			string columnKey = e.ColumnKey;

			// Keys are matched ignoring case, so a key of "Checked" matches a column keyed
			// "checked".
			bool isCheckStateColumn = string.Equals( columnKey, checkStateColumn.Key, StringComparison.InvariantCultureIgnoreCase );


			// True for any list change other than ItemChanged, such as a reset or an added,
			// deleted or moved item. The value is passed on to DirtyCheckedRowsCollection.
			bool isUnsyncedValueList = null != listChangedArgs
				&& ListChangedType.ItemChanged != listChangedArgs.ListChangedType;

			// True only when a property descriptor was deleted, meaning a field left the list
			// schema.
			bool isRowRemovingOrDeletingEvent = null != listChangedArgs
				&& ListChangedType.PropertyDescriptorDeleted == listChangedArgs.ListChangedType;

			bool isCheckStateColRemoveEvt = isCheckStateColumn && isRowRemovingOrDeletingEvent;

			// Nothing is done for a cell change in another column that carries no list change
			// arguments.
			if ( isCheckStateColumn || null != listChangedArgs )
			{
				CheckedRowsCollection oldCheckedRows = this.ultraCombo.CheckedRows;
				this.ultraCombo.DirtyCheckedRowsCollection( isUnsyncedValueList );
				
				// Computed right after the checked rows are dirtied and before lastValues is
				// replaced, so it compares the current checked rows with the previous snapshot. On
				// the first call lastValues is null.
				bool newCheckedRows = ! oldCheckedRows.Equals( this.lastValues );

				// A deleted-field event never counts as a check state change. Otherwise a change
				// needs either an ItemChanged list event or an explicit row.
				bool checkStateChanged = isCheckStateColumn && ! isCheckStateColRemoveEvt
					&& ( ( null != listChangedArgs && ListChangedType.ItemChanged == listChangedArgs.ListChangedType )
					|| null != e.Row );

				// The values are copied into a new list so that later changes to the checked rows
				// don't alter the snapshot.
				this.lastValues = new List<object>( oldCheckedRows.Values );

				if ( checkStateChanged )
				{
					UltraGridRow row = e.Row;
					// Without an explicit row, the row is taken from the ItemChanged indexes.
					// Example: OldIndex 3, NewIndex 3 and 5 rows give rows[3]. NewIndex -1 or 5
					// gives no row, and then no CheckStateChanged is fired.
					if ( null == row && null != listChangedArgs
						&& ListChangedType.ItemChanged == listChangedArgs.ListChangedType )
					{
						RowsCollection rows = sender as RowsCollection;
						if ( null != rows )
						{
							int oldIndex = listChangedArgs.OldIndex;
							int newIndex = listChangedArgs.NewIndex;
							if ( oldIndex == newIndex && newIndex >= 0 && newIndex < rows.Count )
								row = rows[newIndex];
						}
					}

					if ( null != row )
						this.ultraCombo.FireCheckStateChanged( row );
				}

				// The editor in edit mode takes precedence: its ValueChanged is raised when it
				// takes its value from checked items; otherwise the combo's own event is fired.
				UltraGridComboEditor textBoxEditor = this.ultraCombo.EditorInEditMode;
				bool checkValuesIsValueListProperty = null != textBoxEditor 
					&& textBoxEditor.InternalIsValueProvidedByCheckedItems;

				bool checkItemsIsValueListProperty = this.IsValueProvidedByCheckedItemList;

				if ( ( checkValuesIsValueListProperty || checkItemsIsValueListProperty )
					&& newCheckedRows )
				{
					if ( null != textBoxEditor && checkValuesIsValueListProperty )
						textBoxEditor.InternalRaiseValueChangedEvent( );
					else if ( checkItemsIsValueListProperty )
						this.ultraCombo.FireEvent( ComboEventIds.ValueChanged, EventArgs.Empty );

					// Text changes only when the checked rows changed, and RaiseTextChangedEvent
					// raises the combo's event only if the built text differs from the cached
					// text.
					this.RaiseTextChangedEvent( );
				}

				// If a field was removed then call DirtyChildElements on the combo's
				// element so the rows get verified again.
				if ( isRowRemovingOrDeletingEvent )
				{
					UIElement ultraComboElement = this.ultraCombo.UIElement;
					if ( null != ultraComboElement )
						ultraComboElement.DirtyChildElements( true );
				}

				// Be sure to end the row edit on a changed row.
				if ( isCheckStateColumn )
				{
					// Only a row passed with the event and flagged DataChanged is ended.
					UltraGridRow row = e.Row;
					if ( null != row && row.DataChanged )
						row.EndEdit();
				}
			}
		}
		#endregion // OnRowsCollectionDataChanged

		#region OnDispose

		/// <summary>
		/// Called when this object is being disposed of. Overridden from base.
		/// </summary>
		protected override void OnDispose( )
		{
			// Nothing was subscribed when the combo is null, so there is nothing to remove.
			if ( null == this.ultraCombo )
				return;

			RowsCollection rows = this.ultraCombo.Rows;
			if ( null != rows )
			{
				// A freshly created delegate removes the earlier subscription because delegates
				// compare by target and method.
				rows.DataChanged -= new DataChangedHandler( this.OnRowsCollectionDataChanged );
				rows.SubObjectDisposed -= new SubObjectDisposedEventHandler( this.OnRowsCollectionDisposed );
			}
			this.ultraCombo.InitializeRowsCollection -= new InitializeRowsCollectionEventHandler( this.OnInitializeRowsCollection );		

			base.OnDispose( );
		}
		#endregion // OnDispose
		
		#region SetControlText

		/// <summary>
		/// The text last built by RaiseTextChangedEvent. SetControlTextHelper does nothing when the
		/// given text equals it.
		/// </summary>
		private string controlText = string.Empty;

		internal void SetControlTextHelper( string value )
		{
            // Null is treated as empty text.
            value = null == value ? string.Empty : value;

			if ( value != this.controlText )
			{
				UltraGridBand band = this.ultraCombo.DisplayLayout.BandZero;

				if ( null != band )
				{
					ColumnsCollection columns = band.Columns;

					string displayMemberResolved = this.ultraCombo.DisplayMemberResolved;

					string valueMemberResolved = this.ultraCombo.ValueMemberResolved;

					UltraGridColumn displayMemberColumn = columns.Exists( displayMemberResolved )
						? columns[displayMemberResolved] : null;

					UltraGridColumn valueMemberColumn = columns.Exists( valueMemberResolved )
						? columns[valueMemberResolved] : null;

					if ( null != displayMemberColumn && null != valueMemberResolved )
					{
						// The separator is trimmed, and each character of it acts as a separator.
						// Example: ", " splits "Red, Blue,,red" into "Red", " Blue" and "red";
						// empty pieces are dropped.
						string listSeparator = this.ListSeparatorResolved.Trim( );

						string[] trimmedStrings = value.Split(
							listSeparator.ToCharArray( ), StringSplitOptions.RemoveEmptyEntries );

						// Keep track of the unique display text values.
						//
						Dictionary<string, object> uniqueStringValuesMapByInvariantStrings
							= new Dictionary<string, object>( StringComparer.InvariantCultureIgnoreCase );

						// Pieces are trimmed and deduplicated ignoring case, so the example above
						// leaves the keys "Red" and "Blue".
						foreach ( string str in trimmedStrings )
						{
							string trimmed = str.Trim( );
							if ( ! uniqueStringValuesMapByInvariantStrings.ContainsKey( trimmed ) )
								uniqueStringValuesMapByInvariantStrings.Add( trimmed, null );
						}

						// Go through the rows and try to set the Value of the combo
						// by gather value member values of the rows corresponding to the 
						// unique display text values.
						//
						RowsCollection rows = this.ultraCombo.Rows;
						// The count of split pieces, 3 in the example, and not the count of keys.
						// Scanning stops early only when that many rows have matched.
						int numOfUniqueStrings = trimmedStrings.Length;
						int numOfUniqueStringsFound = 0;
						List<object> valueList = new List<object>( numOfUniqueStrings );
						foreach ( UltraGridRow row in rows )
						{
							string cellText = row.GetCellText( displayMemberColumn );

							// Remove succeeds at most once per key, so only the first row whose
							// display text matches (ignoring case) adds its value-member value.
							// The values are collected in row order.
							if ( uniqueStringValuesMapByInvariantStrings.Remove( cellText ) )
							{
								numOfUniqueStringsFound++;

								object cellValue = row.GetCellValue( valueMemberColumn );
								valueList.Add( cellValue );
							}

							if ( numOfUniqueStringsFound == numOfUniqueStrings )
								break;
						}

						ICheckedItemList checkedItemList = this.ultraCombo;
						// The combo value is replaced by the collected values. A list of no values
						// is still assigned.
						checkedItemList.Value = valueList;
					}
				}
			}
		}
		#endregion // SetControlText

		#region SetCheckState

		internal bool SetCheckState( UltraGridRow row, System.Windows.Forms.CheckState checkState, bool checkExistingValue, bool fireDataChanged )
		{
			// With no CheckStateMember the column is null, so the overload below returns false
			// without changing anything.
			UltraGridColumn checkStateColumn = string.IsNullOrEmpty( this.checkStateMember )
				? null : this.ultraCombo.CheckStateColumn;

			return SetCheckState( row, checkStateColumn, checkState, checkExistingValue, fireDataChanged );
		}

		internal bool SetCheckState( UltraGridRow row, UltraGridColumn checkStateColumn, System.Windows.Forms.CheckState checkState, bool checkExistingValue, bool fireDataChanged )
		{
			// A null row or column returns false before any cell, element or header is touched.
			if ( null == row || null == checkStateColumn )
				return false;

			bool retVal = false;

			if ( ! checkStateColumn.IsBound )
			{
				retVal = this.SetCheckState_Unbound( row, checkStateColumn, checkState, checkExistingValue, fireDataChanged );
			}
			else
			{
				// When the stored state already equals the requested one, true is returned without
				// writing, invalidating or updating the header check box.
				if ( checkExistingValue )
				{
					object cellValue = row.GetCellValue( checkStateColumn );
					CheckState existingCheckState = ToCheckState( checkStateColumn, cellValue );
					if ( checkState == existingCheckState )
						return true;
				}

				// The CheckState is converted to the column's data type first, for example "True"
				// for a string column.
				object val = CheckedListSettings.FromCheckState( checkStateColumn, checkState );
				retVal = row.SetCellValue( checkStateColumn, val, true, false, fireDataChanged );				
			}

			// The cell is repainted only when the value was set and the drop down is open.
			if ( retVal && this.ultraCombo.IsDroppedDown )
				row.InvalidateCellAllRegions( checkStateColumn, true, true );

			// The combo's child elements are dirtied and the header check box is refreshed on
			// every call that gets past the null checks, even if setting the value failed.
			UIElement ultraComboElement = this.ultraCombo.UIElement;
			if ( null != ultraComboElement )
				ultraComboElement.DirtyChildElements( true );

			checkStateColumn.UpdateHeaderCheckBox( row.ParentCollection );

			return retVal;
		}

		private bool SetCheckState_Unbound( UltraGridRow row, UltraGridColumn checkStateColumn, System.Windows.Forms.CheckState checkState, bool checkExistingValue, bool fireDataChanged )
		{
			if ( null == row || null == checkStateColumn )
				return false;

			// An unbound column stores the CheckState value itself through the cell, without
			// FromCheckState.
			UltraGridCell cell = row.Cells[checkStateColumn];

			if ( checkExistingValue )
			{
				object cellValue = cell.Value;
				CheckState existingCheckState = ToCheckState( checkStateColumn, cellValue );
				if ( checkState == existingCheckState )
					return true;
			}

			return cell.SetValueInternal( checkState, true, false, false, fireDataChanged );
		}

		#endregion // SetCheckState

		#region RaiseTextChangedEvent

		internal void RaiseTextChangedEvent( )
		{
			// The text is built from the combo's value read as an IList; a value that is not an
			// IList is passed as null.
			string listSeparator = this.ListSeparatorResolved;
			ICheckedItemList checkedItemList = ultraCombo;
			string text = checkedItemList.GetText( ultraCombo.Value as IList, listSeparator );
            
			// The comparison is ordinal, so a change in case alone still raises the event.
			if ( ! string.Equals( text, this.controlText ) )
			{
				this.controlText = text;

				this.ultraCombo.RaiseTextChangedEvent( );
			}
		}

		#endregion // RaiseTextChangedEvent

		#region ToCheckState

		internal static CheckState ToCheckState( UltraGridColumn checkStateColumn, object cellValue )
		{
			// With no column the state is Indeterminate.
			if ( null == checkStateColumn )
				return CheckState.Indeterminate;

			Type dataType = checkStateColumn.DataType;

			// String columns accept two spellings. First, the column's formatted true and false
			// (bool gives "True" and "False"), ignoring case, so "true" gives Checked. Second, the
			// CheckState names, so "indeterminate" gives Indeterminate. Any other non-empty text
			// falls through to conversion below.
			if ( typeof( string ) == dataType && cellValue is string )
			{
				string cellValueStr = (string)cellValue;

				if ( ! string.IsNullOrEmpty( cellValueStr ) )
				{
					string trueStr = true.ToString( checkStateColumn.FormatInfo );
					string falseStr = false.ToString( checkStateColumn.FormatInfo );
					if ( string.Equals( cellValueStr, trueStr, StringComparison.InvariantCultureIgnoreCase )
						|| string.Equals( cellValueStr, falseStr, StringComparison.InvariantCultureIgnoreCase ) )
					{
						// Like the match above, this comparison ignores case.
						return string.Equals( cellValueStr, trueStr, StringComparison.InvariantCultureIgnoreCase )
							? CheckState.Checked : CheckState.Unchecked;
					}
					else
					{
						string checkedStr = CheckState.Checked.ToString( );
						string uncheckedStr = CheckState.Unchecked.ToString( );
						string indeterminateStr = CheckState.Indeterminate.ToString( );
						bool matchesChecked = string.Equals( cellValueStr, checkedStr, StringComparison.InvariantCultureIgnoreCase );
						bool matchesUnchecked = string.Equals( cellValueStr, uncheckedStr, StringComparison.InvariantCultureIgnoreCase );
						bool matchesIndeterminate = string.Equals( cellValueStr, indeterminateStr, StringComparison.InvariantCultureIgnoreCase );
						if ( matchesChecked || matchesUnchecked || matchesIndeterminate )
						{
							if ( matchesChecked )
								return CheckState.Checked;
							else if ( matchesUnchecked )
								return CheckState.Unchecked;
							else
								return CheckState.Indeterminate;
						}
					}
				}
				else
				{
					// return indeterminate for empty string
					return CheckState.Indeterminate;
				}
			}

			// After conversion: null or DBNull gives Indeterminate, a CheckState is returned as
			// is, a true bool gives Checked, and any other value gives Unchecked.
			object valueAsDataType = checkStateColumn.ConvertValueToDataType( cellValue );
			return ! CheckedListSettings.IsNull( valueAsDataType )
				? valueAsDataType is CheckState
				  ? (CheckState)valueAsDataType
				  : valueAsDataType is bool && (bool)valueAsDataType
					? CheckState.Checked : CheckState.Unchecked
				: CheckState.Indeterminate;
		}

		#endregion // ToCheckState

		#region FromCheckState

		internal static object FromCheckState( UltraGridColumn checkStateColumn, System.Windows.Forms.CheckState checkState )
		{
			// With no column the CheckState enum value Indeterminate is returned, whatever the
			// requested state.
			if ( null == checkStateColumn )
				return CheckState.Indeterminate;

			Type dataType = checkStateColumn.DataType;
			if ( typeof( CheckState ) == dataType )
				return checkState;

			// For a string column, Checked gives the formatted true ("True"), Unchecked gives the
			// formatted false, and Indeterminate gives null. ToCheckState maps each of these back
			// to the same state.
			if ( typeof( string ) == dataType )
			{
				string trueStr = true.ToString( checkStateColumn.FormatInfo );
				string falseStr = false.ToString( checkStateColumn.FormatInfo );

				switch ( checkState )
				{
					case CheckState.Checked:
						return trueStr;
					case CheckState.Unchecked:
						return falseStr;
					default:
						// return null in this case so they get db null.
						// 
						return null;
				}
			}

			// For any other data type the column converts the CheckState value itself.
			object valueAsDataType = checkStateColumn.ConvertValueToDataType( checkState );

			return valueAsDataType;
		}

		#endregion // FromCheckState

		#region IsNull

		internal static bool IsNull( object value )
		{
			// Both a null reference and DBNull count as no value.
			return null == value || DBNull.Value == value;
		}

		#endregion // IsNull

		#region VerifyCheckStateColumn

		/// <summary>
		/// Checks the stored member against the given value member.
		/// </summary>
		internal void VerifyCheckStateColumn( PropertyIds? propId, string valueMemberResolved )
		{
			this.VerifyCheckStateColumn( propId, valueMemberResolved, this.checkStateMember );
		}

		internal void VerifyCheckStateColumn( PropertyIds? propId, string valueMemberResolved, string checkStateMember )
		{
			// When a property id is given and the combo is initializing, the check is skipped. A
			// call with no property id is checked even during initialization.
			if ( propId.HasValue && this.ultraCombo.Initializing )
				return;

			// An empty value member or check state member can't collide, so nothing is checked.
			if ( string.IsNullOrEmpty( valueMemberResolved ) || string.IsNullOrEmpty( checkStateMember ) )
				return;

			// Names are compared ignoring case: a value member of "Id" with a check state member
			// of "id" throws. The message depends on which property was being set.
			if ( string.Equals( valueMemberResolved, checkStateMember, StringComparison.InvariantCultureIgnoreCase ) )
			{
				string msg = propId.HasValue && PropertyIds.ValueMember == propId.Value
					? Shared.SR.GetString( "UltraCombo_E_ValueMemberCannotEqualCheckStateMember",
						valueMemberResolved )
					: propId.HasValue && PropertyIds.CheckStateMember == propId.Value
					? Shared.SR.GetString( "CheckedListSettings_E_CheckStateMemberCannotEqualValueMember", 
						valueMemberResolved )
					: Shared.SR.GetString( "UltraCombo_E_ValueMemberAndCheckStateMemberAreSame",
						valueMemberResolved );

				throw new Exception( msg );
			}
		}

		#endregion // VerifyCheckStateColumn

		#region HookUpEvents

		private void OnInitializeRowsCollection( object sender, InitializeRowsCollectionEventArgs e )
		{
			UltraCombo uc = sender as UltraCombo;
			// Notifications raised by other combos are ignored.
			if ( uc == this.ultraCombo )
			{
				RowsCollection rows = e.Rows;
				if ( null != rows )
				{
					DataChangedHandler dataChangedHandler = new DataChangedHandler( this.OnRowsCollectionDataChanged );
					// Removing the handler before adding it keeps a single subscription, even when
					// the constructor already hooked this rows collection.
					rows.DataChanged -= dataChangedHandler;
					rows.DataChanged += dataChangedHandler;

					SubObjectDisposedEventHandler subObjectDisposedHandler = new SubObjectDisposedEventHandler( this.OnRowsCollectionDisposed );
					rows.SubObjectDisposed -= subObjectDisposedHandler;
					rows.SubObjectDisposed += subObjectDisposedHandler;
				}
			}
		}

		private void OnRowsCollectionDisposed( SubObjectBase notifier )
		{
			RowsCollection rows = notifier as RowsCollection;
			if ( null != rows )
			{
				// The handlers are detached from the disposed collection, and the checked rows are
				// dirtied with true, the flag also used for list changes other than ItemChanged.
				rows.DataChanged -= new DataChangedHandler( this.OnRowsCollectionDataChanged );
				rows.SubObjectDisposed -= new SubObjectDisposedEventHandler( this.OnRowsCollectionDisposed );

				this.ultraCombo.DirtyCheckedRowsCollection( true );
			}
		}

		#endregion // HookUpEvents

		#region OnHeaderCheckStateChangeComplete

		internal void OnHeaderCheckStateChangeComplete( CheckState newValue )
		{
			// Acts only in the mode where OnRowsCollectionDataChanged skipped the per-row
			// notifications, and only when the value comes from checked items.
			if ( this.IsValueProvidedByCheckedItemList
				&& HeaderCheckBoxEventFiring.OnHeaderCheckboxValueChange == this.HeaderCheckBoxEventFiring )
			{
				// Refresh only the contents of the checked rows collection.
				// 
				CheckedRowsCollection checkedRows = this.ultraCombo.CheckedRows;
				// Only the contents of the checked rows are refreshed here, not the whole
				// collection.
				checkedRows.DirtyCheckedRows( );

				// A null row is passed because the header change affects the rows as a group and
				// not a single row.
				this.ultraCombo.FireCheckStateChanged( null );
				this.ultraCombo.FireEvent( ComboEventIds.ValueChanged, EventArgs.Empty);

				this.ultraCombo.RaiseTextChangedEvent( );
			}
		}

		#endregion // OnHeaderCheckStateChangeComplete

		#endregion	// Methods

		#region DataChangedEventArgs Private Class

		/// <summary>
		/// Carries the arguments of the rows collection's DataChanged event; the row and the list
		/// change arguments may be null, and the column key may be empty.
		/// </summary>
		internal class DataChangedEventArgs : EventArgs
		{
			private UltraGridRow row = null;
			private ListChangedEventArgs listChangedArgs = null;
			private string columnKey = string.Empty;

			internal DataChangedEventArgs( UltraGridRow row, string columnKey, ListChangedEventArgs listChangedArgs )
			{
				this.row = row;
				this.columnKey = columnKey;
				this.listChangedArgs = listChangedArgs;
			}

			internal UltraGridRow Row
			{
				get { return this.row; }
			}

			internal string ColumnKey
			{
				get { return this.columnKey; }
			}

			internal ListChangedEventArgs ListChangedArgs
			{
				get { return this.listChangedArgs; }
			}
		}

		internal delegate void DataChangedHandler( object sender, DataChangedEventArgs e );

		#endregion // DataChangedEventArgs Private Class

		#region Serialization

		/// <summary>
		/// Constructor used when deserializing objects. Added for Visual Studio 2005.
		/// </summary>
		protected CheckedListSettings( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Only the CheckStateMember entry is read here. Other entries are passed to the base
			// constructor and are otherwise ignored by this loop.
			SerializationInfoEnumerator siter = info.GetEnumerator( );
			while ( siter.MoveNext( ) )
			{
				SerializationEntry entry = siter.Current;
				string name = entry.Name;

				switch ( name )
				{
					case "CheckStateMember":
						this.checkStateMember = (string)Shared.Serialization.Utils.DeserializeProperty( entry,
							typeof( string ), this.checkStateMember );
						break;
				}
			}
		}

		/// <summary>
		/// Called when the object is being serialized.
		/// </summary>
		[ SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// An empty member is not written, so a deserialized instance keeps a null member,
			// which the getter reports as an empty string.
			if ( this.ShouldSerializeCheckStateMember( ) )
				Shared.Serialization.Utils.SerializeProperty( info, "CheckStateMember", this.checkStateMember );

			base.GetObjectData( info, context );
		}

		#endregion // Serialization
    }
}
