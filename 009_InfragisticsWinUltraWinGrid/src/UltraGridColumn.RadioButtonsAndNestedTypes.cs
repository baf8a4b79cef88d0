/*
 * Keeps radio-button cells exclusive and holds helper types for UltraGridColumn. When a cell
 * becomes checked, SynchronizeRadioButtons unchecks the cell last recorded for its scope, which is
 * the band or the parent rows collection, through a weak reference. It falls back to scanning that
 * scope's rows when no recorded cell is still checked. The other members are an appearance cache
 * reset keyed to the band's version counter, a traversal callback that measures the widest text
 * for column auto-sizing, and a type converter that writes columns as constructor calls and hides
 * properties for drop-down grids.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	public partial class UltraGridColumn
	{
		#region SynchronizeRadioButtons

		/// <summary>
		/// Afterwards the column's recorded last-checked cell points at this row's cell.
		/// </summary>
		internal void SynchronizeRadioButtons( UltraGridRow row )
		{
			// Work goes on only if the column is styled as a radio button, by band or by rows
			// collection, or the row resolves a RadioButtonEditor for it.
			if ( this.Style != ColumnStyle.RadioButtonByBand
				&& this.style != ColumnStyle.RadioButtonByRowsCollection
				&& !( row.GetEditorResolved( this ) is RadioButtonEditor ) )
				return;

			bool isChecked;
			bool hasState = GetCellRadioButtonState( row, this, out isChecked );
			// Nothing is cleared unless this row's cell now reads boolean true, so unchecking a
			// cell leaves the others alone.
			if ( !hasState || !isChecked )
				return;

			bool foundLastChecked = false;
			UltraGridCell lastCheckedCell = this.GetLastCheckedRadioButtonCell( row, this );
			// Fast path: the recorded cell for the scope is cleared only if it still reads true. A
			// missing or no longer checked record leaves foundLastChecked false and forces the
			// full scan.
			if ( null != lastCheckedCell )
			{
				hasState = GetCellRadioButtonState( lastCheckedCell.Row, lastCheckedCell.Column, out isChecked );
				if ( hasState && isChecked )
				{
					foundLastChecked = true;
					// The recorded cell can belong to this very row, for example when the same
					// cell is set to true twice; clearing it would undo the new check.
					if ( lastCheckedCell.Row != row )
						lastCheckedCell.Value = false;
				}
			}

			// Slow path: visit every data row in the band, or every row in the parent collection,
			// and set each other checked cell to false.
			if ( !foundLastChecked )
			{
				IEnumerable rows;
				switch ( this.Style )
				{
					case ColumnStyle.RadioButtonByBand:
						rows = row.Band.GetRowEnumerator( GridRowType.DataRow );
						break;
					case ColumnStyle.RadioButtonByRowsCollection:
					// Any style other than RadioButtonByBand, including a plain column that only
					// resolves a RadioButtonEditor, is scoped to the parent collection.
					default:
						rows = row.ParentCollection;
						break;
				}

				foreach ( UltraGridRow otherRow in rows )
				{
					if ( row != otherRow )
					{
						// Rows whose cell is not a radio button or holds a non-bool value are
						// skipped.
						hasState = GetCellRadioButtonState( otherRow, this, out isChecked );
						if ( hasState && isChecked )
							otherRow.SetCellValue( this, false );
					}
				}
			}

			// The WeakReference does not keep the cell alive; GetLastCheckedRadioButtonCell()
			// reads this record back.
			this.lastCheckedRadioButtonCellRef = new WeakReference( row.Cells[ this ] );
		}

		#endregion SynchronizeRadioButtons

		#region GetCellRadioButtonState

		/// <summary>
		/// Returns false with value false when the resolved editor is not a RadioButtonEditor or
		/// the value is not a bool; otherwise returns true with the bool.
		/// </summary>
		private static bool GetCellRadioButtonState( UltraGridRow row, UltraGridColumn column, out bool value )
		{
			value = false;

			EmbeddableEditorBase editor = row.GetEditorResolved( column );
			if ( !( editor is RadioButtonEditor ) )
				return false;

			UltraGridCell cell = row.GetCellIfAllocated( column );
			object cellValue;
			// While the cell is in edit mode the editor's pending Value is read instead of the
			// stored value, so an edit not yet committed already counts.
			if ( null != cell && cell.IsInEditMode )
				cellValue = editor.Value;
			else
				cellValue = row.GetCellValue( column );

			if ( !( cellValue is bool ) )
				return false;

			value = (bool)cellValue;
			return true;
		}

		#endregion GetCellRadioButtonState

		#region GetLastCheckedRadioButtonCell

		/// <summary>
		/// Returns null when nothing has been recorded; the as-cast also turns a non-cell target
		/// into null.
		/// </summary>
		internal UltraGridCell GetLastCheckedRadioButtonCell( )
		{
			if ( null == this.lastCheckedRadioButtonCellRef )
				return null;

			return GridUtils.GetWeakReferenceTarget( this.lastCheckedRadioButtonCellRef ) as UltraGridCell;
		}

		/// <summary>
		/// Chooses the record by the column's Style: the column's own record for RadioButtonByBand,
		/// otherwise the one kept by the row's parent rows collection.
		/// </summary>
		internal UltraGridCell GetLastCheckedRadioButtonCell( UltraGridRow row, UltraGridColumn column )
		{
			switch ( column.Style )
			{
				case ColumnStyle.RadioButtonByBand:
					return this.GetLastCheckedRadioButtonCell( );
				case ColumnStyle.RadioButtonByRowsCollection:
				default:
					return row.ParentCollection.GetLastCheckedRadioButtonCell( );
			}
		}

		#endregion GetLastCheckedRadioButtonCell

		#region VerifyCellAppearanceCacheVersion

		/// <summary>
		/// Both cached appearances are dropped whenever the band's CellAppearanceCacheVersion
		/// differs from the version last verified for this column.
		/// </summary>
		private void VerifyCellAppearanceCacheVersion( )
		{
			UltraGridBand band = this.Band;
			if ( band.CellAppearanceCacheVersion != this.lastVerifiedCellAppearanceCacheVersion )
			{
				this.cellAppearanceCache = null;
				this.selectedCellAppearanceCache = null;
			}
		}

		#endregion VerifyCellAppearanceCacheVersion

		#region AppearanceCache

		/// <summary>
		/// Pairs an AppearanceData with an AppearancePropFlags mask held in unresolvedProps.
		/// </summary>
		private sealed class AppearanceCache
		{
			internal AppearanceData data;
			internal AppearancePropFlags unresolvedProps;
		}

		#endregion AppearanceCache

		#region TraverseRowsCallback

		/// <summary>
		/// Row traversal callback that tracks the widest cell or summary text of one column. Each
		/// callback returns false once a limit is reached.
		/// </summary>
		internal class TraverseRowsCallback : IRowCallback, IRowsCollectionCallback
		{
			private UltraGridBand band;
			private UltraGridColumn column;
			/// <summary>
			/// nRows and maxRowsCollections are limits where 0 means no limit; maxWidth applies
			/// only when positive.
			/// </summary>
			private int nRows;
			private int calculatedRowCount;
			/// <summary>
			/// Running maximum, read by the code that created the callback once traversal ends.
			/// </summary>
			internal int width;
			private int maxWidth;
			private Graphics gr;
			private StringFormat stringFormat;
			private int maxRowsCollections;
			private int traversedRowsCollections;
			private RowsCollection lastRowsCollection;
			private AutoResizeColumnWidthOptions autoResizeColumnOptions;

			internal TraverseRowsCallback( UltraGridColumn column, Graphics gr, StringFormat stringFormat,
				int nRows, int maxWidth, int maxRowsCollections, AutoResizeColumnWidthOptions autoResizeColumnOptions )
			{
				this.nRows = nRows;
				this.calculatedRowCount = 0;
				this.band = column.Band;
				this.column = column;
				this.width = 0;
				this.maxWidth = maxWidth;
				this.gr = gr;
				this.stringFormat = stringFormat;
				this.maxRowsCollections = maxRowsCollections;
				this.autoResizeColumnOptions = autoResizeColumnOptions;
			}

			bool IRowsCollectionCallback.ProcessRowsCollection( RowsCollection rows )
			{
				// A collection is counted only when it is not a trivial descendant of the previous
				// one, so such a chain of descendants adds one to the count.
				if ( null == this.lastRowsCollection || !rows.IsTrivialDescendantOf( this.lastRowsCollection ) )
					this.traversedRowsCollections++;

				this.lastRowsCollection = rows;

				// Summary text is measured per collection, only when IncludeSummaryRows is set.
				if ( 0 != ( this.autoResizeColumnOptions & AutoResizeColumnWidthOptions.IncludeSummaryRows ) )
					this.width = Math.Max( this.width, this.column.CalculateMaxSummaryTextWidth( this.maxWidth, rows ) );

				// With maxRowsCollections 2, the third distinct collection is still measured for
				// summaries before false is returned.
				if ( 0 != this.maxRowsCollections && this.traversedRowsCollections > this.maxRowsCollections )
					return false;

				return true;
			}

			bool IRowCallback.ProcessRow( UltraGridRow row )
			{
				// Group-by rows are neither measured nor counted, so they never use up the nRows
				// budget.
				if ( row is UltraGridGroupByRow )
					return true;

				this.calculatedRowCount++;

				// Cell text is measured only when IncludeCells is set; the row is still counted
				// either way.
				if ( 0 != ( this.autoResizeColumnOptions & AutoResizeColumnWidthOptions.IncludeCells ) )
					this.width = Math.Max( this.width, this.column.CalculateCellTextWidth( row, this.gr, this.stringFormat, this.maxWidth ) );

				// With maxWidth 200 and a cell measuring 250, width becomes 200 and traversal
				// stops, since nothing wider can matter.
				if ( this.maxWidth > 0 && this.width > this.maxWidth )
				{
					this.width = this.maxWidth;
					return false;
				}

				// With nRows 50, measuring the 50th data row ends the traversal.
				if ( 0 != this.nRows && this.calculatedRowCount >= this.nRows )
					return false;

				return true;
			}
		}

		#endregion TraverseRowsCallback

		#region UltraGridColumnTypeConverter

		/// <summary>
		/// Type converter for UltraGridColumn.
		/// </summary>
		public sealed class UltraGridColumnTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type.
			/// </summary>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				// InstanceDescriptor support lets the designer write a column as a constructor
				// call.
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the given value object to the specified type.
			/// </summary>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				// A null destinationType throws before any conversion is tried.
				if ( destinationType == null )
					throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_20" ) );

				if ( destinationType == typeof( InstanceDescriptor ) && value is UltraGridColumn )
				{
					UltraGridColumn column = (UltraGridColumn)value;
					ConstructorInfo ctor;

					// -1 marks no band, no group, or absence from the list; these indexes choose
					// the constructor overload below.
					int sortedIndex = null != column.Band ? column.Band.SortedColumns.IndexOf( (IKeyedSubObject)column ) : -1;
					int groupIndex = null != column.Group ? column.Group.Columns.IndexOf( (IKeyedSubObject)column ) : -1;
					int unboundPosition = column.UnboundRelativePosition;

					object valueListKey = null;
					IValueList valueList = column.ValueList;
					// The value list key is taken in this order: a ValueList's InternalID, an
					// UltraDropDown's Name, a stored control name, then a nonzero stored id.
					// Otherwise it stays null.
					if ( valueList is ValueList )
						valueListKey = ( (ValueList)valueList ).InternalID;
					else if ( valueList is UltraDropDown )
						valueListKey = ( (UltraDropDown)valueList ).Name;
					else if ( null != column.valueListControlName && column.valueListControlName.Length > 0 )
						valueListKey = column.valueListControlName;
					else if ( 0 != column.valueListId )
						valueListKey = column.valueListId;

					// The branch that covers every nonnegative index wins. For example, a grouped
					// but unsorted column uses the six-parameter overload, and smaller overloads
					// still receive unboundPosition and valueListKey even when they are -1 or
					// null.
					if ( groupIndex >= 0 && sortedIndex >= 0 )
						ctor = typeof( UltraGridColumn ).GetConstructor( new Type[] { typeof( string ), typeof( int ), typeof( object ), typeof( int ), typeof( int ), typeof( int ), typeof( int ), typeof( SortIndicator ), typeof( bool ) } );
					else if ( groupIndex >= 0 )
						ctor = typeof( UltraGridColumn ).GetConstructor( new Type[] { typeof( string ), typeof( int ), typeof( object ), typeof( int ), typeof( int ), typeof( int ) } );
					else if ( sortedIndex >= 0 )
						ctor = typeof( UltraGridColumn ).GetConstructor( new Type[] { typeof( string ), typeof( int ), typeof( object ), typeof( int ), typeof( SortIndicator ), typeof( bool ) } );
					else if ( null != valueListKey )
						ctor = typeof( UltraGridColumn ).GetConstructor( new Type[] { typeof( string ), typeof( int ), typeof( object ) } );
					else if ( unboundPosition >= 0 )
						ctor = typeof( UltraGridColumn ).GetConstructor( new Type[] { typeof( string ), typeof( int ) } );
					else
						ctor = typeof( UltraGridColumn ).GetConstructor( new Type[] { typeof( string ) } );

					// If reflection finds no matching constructor, ctor is null and the base
					// converter handles the value.
					if ( null != ctor )
					{
						// The argument arrays follow the same branch order, so each one matches
						// its overload's parameter types. Passing false marks the descriptor
						// incomplete, so the serializer also writes the remaining properties.
						if ( groupIndex >= 0 && sortedIndex >= 0 )
							return new InstanceDescriptor( ctor, new object[] { column.Key, unboundPosition, valueListKey, column.Group.InternalID, groupIndex, column.Level, sortedIndex, column.SortIndicator, column.isGroupByColumn }, false );

						if ( groupIndex >= 0 )
							return new InstanceDescriptor( ctor, new object[] { column.Key, unboundPosition, valueListKey, column.Group.InternalID, groupIndex, column.Level }, false );

						if ( sortedIndex >= 0 )
							return new InstanceDescriptor( ctor, new object[] { column.Key, unboundPosition, valueListKey, sortedIndex, column.SortIndicator, column.isGroupByColumn }, false );

						if ( null != valueListKey )
							return new InstanceDescriptor( ctor, new object[] { column.Key, unboundPosition, valueListKey }, false );

						if ( unboundPosition >= 0 )
							return new InstanceDescriptor( ctor, new object[] { column.Key, unboundPosition }, false );

						return new InstanceDescriptor( ctor, new object[] { column.Key }, false );
					}
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}

			/// <summary>
			/// Returns the properties of the column, leaving out those that don't apply to drop down columns.
			/// </summary>
			public override PropertyDescriptorCollection GetProperties( ITypeDescriptorContext context, object value, Attribute[] attributes )
			{
				PropertyDescriptorCollection properties = base.GetProperties( context, value, attributes );
				UltraGridColumn column = value as UltraGridColumn;

				// Only columns whose layout belongs to an UltraDropDownBase get the reduced list;
				// all other columns get the base collection unchanged.
				if ( null != properties && null != column && null != column.band
					&& null != column.band.Layout && column.band.Layout.Grid is UltraDropDownBase )
				{
					// The first pass counts the kept properties to size the array exactly; the
					// second copies them in their original order.
					int count = 0;
					for ( int i = 0; i < properties.Count; i++ )
					{
						if ( !FilterOutProperty( properties[ i ] ) )
							count++;
					}

					PropertyDescriptor[] filtered = new PropertyDescriptor[ count ];
					int index = 0;
					for ( int i = 0; i < properties.Count; i++ )
					{
						if ( !FilterOutProperty( properties[ i ] ) )
						{
							filtered[ index ] = properties[ i ];
							index++;
						}
					}

					return new PropertyDescriptorCollection( filtered );
				}

				return properties;
			}

			/// <summary>
			/// Matches on DisplayName rather than Name; true hides the property from a drop-down
			/// column's property list.
			/// </summary>
			private static bool FilterOutProperty( PropertyDescriptor pd )
			{
				switch ( pd.DisplayName )
				{
					case "AllowGroupBy":
					case "AutoEdit":
					case "AutoSizeEdit":
					case "ButtonDisplayStyle":
					case "CellActivation":
					case "CellButtonAppearance":
					case "HiddenWhenGroupBy":
					case "MaskClipMode":
					case "MaskDataMode":
					case "MaskDisplayMode":
					case "MaskInput":
					case "MaskLiteralsAppearance":
					case "MaxDate":
					case "MinDate":
					case "MaxValue":
					case "MinValue":
					case "Nullable":
					case "PromptChar":
					case "TabStop":
					case "ValueList":
					case "VertScrollBar":
					case "FieldLenMin":
					case "MaxValueExclusive":
					case "MinValueExclusive":
					case "RegexPattern":
					case "FilterCellAppearance":
					case "FilterCellAppearanceActive":
					case "FilterClearButtonAppearance":
					case "FilterClearButtonLocation":
					case "FilterEvaluationTrigger":
					case "FilterOperandStyle":
					case "FilterOperatorAppearance":
					case "FilterOperatorDefaultValue":
					case "FilterOperatorDropDownItems":
					case "FilterOperatorLocation":
					case "AllowRowSummaries":
					case "CellClickAction":
						return true;
					default:
						return false;
				}
			}
		}

		#endregion UltraGridColumnTypeConverter
	}

	/// <summary>
	/// Holds a source column with a width and a visible position, all starting at null or zero.
	/// </summary>
	internal class ColumnCloneData
	{
		internal UltraGridColumn clonedFromCol;
		internal int width;
		internal int visiblePosition;

		internal ColumnCloneData( )
		{
			this.clonedFromCol = null;
			this.width = 0;
			this.visiblePosition = 0;
		}
	}

	internal class ChapteredColumnType
	{
	}
}
