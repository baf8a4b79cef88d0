using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Infragistics.Shared;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using Infragistics.Win.Layout;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridColumn
	
	/// <summary>
	/// Class that represents a visual column in the grid, serving as a template of sorts for adding cells to rows.
	/// </summary>
	public partial class UltraGridColumn : 
		KeyedSubObjectBase,
		ISerializable, 
		IValueListsCollectionProvider,
		Layout.ILayoutChildItem,
		IGridBagConstraint,
		IEditType,
		IFormulaProviderEx,
		IProvideRowLayoutColumnInfo
	{		
		#region IsCursorOverCell

		/// <summary>
		/// Hit-tests the current mouse position against this column's cell in the given row. True
		/// only when the element under the cursor is that cell, the cursor lies inside its clip
		/// rect, and the cell sits in the intersection of the given row and column scroll regions.
		/// Null regions fall back to the layout's active ones.
		/// </summary>
		internal bool IsCursorOverCell( UltraGridRow row, 
			RowScrollRegion rowScrollRegion,
			ColScrollRegion colScrollRegion )
		{
			// Check to see if the cursor position is over this cell. If this is 
			// about to be the active cell then whack out the button.
			//
			Point mousePos = Cursor.Position;

			// Use the layout Grid's editor container control
			mousePos = this.Layout.Grid.EditorContainerControl.PointToClient( mousePos );
			
			// default to the active cell and column scroll regions if
			// null ones were specified
			//
			if ( null == rowScrollRegion )
				rowScrollRegion = this.Layout.ActiveRowScrollRegion;

			// Null regions are replaced before the comparison below, so a caller passing null is
			// matched against the active row and column regions, not against any region.
			if ( null == colScrollRegion )
				colScrollRegion = this.Layout.ActiveColScrollRegion;

			// Get the grid element
			//
			UIElement gridUIElement = this.Layout.GetUIElement(false, false);
			// With no grid element there is nothing to hit-test, so the cursor counts as not over
			// the cell.
			if ( null == gridUIElement )
				return false;

			// The point was converted to the editor container's client coordinates above, so it
			// must be tested against elements in that same space.
			UIElement elem = gridUIElement.ElementFromPoint(mousePos);

			// The deepest element under the cursor is often a child of the cell, such as text or a
			// button, so walk up to the owning cell element.
			if (elem != null && !(elem is CellUIElementBase))
				elem = elem.GetAncestor(typeof(CellUIElementBase));

			CellUIElementBase cell = elem as CellUIElementBase;
			// Both column and row must match; the same column appears in every row and the same
			// row holds every column.
			if ( cell != null && this == cell.Column && row == cell.Row )
			{
				// If the cell's clip rect doesn't contain the mouse position
				// then we haven't hit the cell
				//
				if ( cell.ClipRect.Contains( mousePos ) )
				{
					// Now we've got to make sure that this is the actual cell
					// that's on the correct scroll region boundary since a
					// different column in a different column scroll region could
					// be positioned in a similar location.
					//
					RowColRegionIntersectionUIElement rowColRegionUIElement =
						(RowColRegionIntersectionUIElement)
						cell.GetAncestor( typeof( RowColRegionIntersectionUIElement ) );

					// The same cell can be drawn once per scroll region intersection. Comparing by
					// reference to both regions rejects a copy of this cell shown in another
					// region at a similar screen position.
					if ( null != rowColRegionUIElement &&
						colScrollRegion == rowColRegionUIElement.ColScrollRegion &&
						rowScrollRegion == rowColRegionUIElement.RowScrollRegion )
						return true;
						
				}
			}

			// Otherwise it's false
			//
			return false;
		}
		
		#endregion IsCursorOverCell

		#region ShouldBtnElementBeCreated
		/// <summary>
		/// Decides whether a cell of this column in the given row and regions gets a button
		/// element. Only button and edit button styles qualify. The active cell in the active
		/// regions always gets one; otherwise ButtonDisplayStyle decides.
		/// </summary>
		internal bool ShouldBtnElementBeCreated( UltraGridRow row,
			RowScrollRegion rowScrollRegion, ColScrollRegion colScrollRegion )
		{
			// first check if this a button or edit button column.
			//
			if ( !this.IsColumnStyleButton( row ) && !this.IsColumnStyleEditButton( row ) )
				return false;

			// Here we are checking the active region, not the active cell.
			// We should create the button elements for as many active
			// rows in different col and row scroll regions as possible.
			bool inActiveRegions = (rowScrollRegion == this.Layout.ActiveRowScrollRegion) &&
				(colScrollRegion == this.Layout.GetActiveColScrollRegion( false ) );

			// If this is the active cell then show it always
			if ( inActiveRegions && row.Cells.HasCell( this )
				&& this.Layout.ActiveCell == row.Cells[ this ] )
				return true;

			// Any ButtonDisplayStyle value not handled below leaves this false, so no button is
			// created for it.
			bool shouldCreate = false;

			switch ( this.ButtonDisplayStyle )
			{
				case ButtonDisplayStyle.OnMouseEnter:
					// Depends on the live cursor position, so the answer can change on every mouse
					// move without any property change.
					if ( this.IsCursorOverCell( row, rowScrollRegion, colScrollRegion ) &&
						// Cells should not be checked for activation but rather the columns.
						//
						Activation.Disabled != row.GetCellActivationResolved( this ) )
						shouldCreate = true;
					break;

				// Shown in every row and region regardless of activation, unlike the other two
				// modes, which hide the button when the cell resolves to Disabled.
				case ButtonDisplayStyle.Always:
					shouldCreate = true;
					break;

				// Needs both the active row and the active regions, so the active row seen through
				// a non-active scroll region gets no button.
				case ButtonDisplayStyle.OnRowActivate:
					// If we're in the active region, then it only be created 
					// if the row is the active row.
					//
					shouldCreate = inActiveRegions && this.Layout.ActiveRow == row;

					// Cells should not be checked for activation but rather the columns.
					//
					shouldCreate = shouldCreate && 
						!( ( Activation.Disabled == row.GetCellActivationResolved( this ) ) );
					break;
			}

			return shouldCreate;
		}
		#endregion // ShouldBtnElementBeCreated

		#region CanCellEnterEditMode
		/// <summary>
		/// Same as the two-argument overload with isEnteringFromTemplate false, so an open modeless
		/// row edit template blocks edit mode.
		/// </summary>
		internal bool CanCellEnterEditMode( UltraGridRow row )
		{
			return this.CanCellEnterEditMode(row, false);
		}

		/// <summary>
		/// True when the cell may show an editor. Checks, in order: an open modeless row edit
		/// template, that the editor accepts the row's data type (image renderer in the filter row
		/// instead), and the resolved activation, which must not be Disabled or NoEdit.
		/// </summary>
		internal bool CanCellEnterEditMode( UltraGridRow row, bool isEnteringFromTemplate )
		{
			// If the row edit template is active and is using the modeless display mode,
			// then we don't want to activate the cell, so just return false.
			if (false == isEnteringFromTemplate)
			{
				UltraGridRowEditTemplate rowEditTemplate = row.RowEditTemplateResolved;
				// Only a modeless template that is currently shown blocks; modal and hidden
				// templates fall through to the normal checks.
				if (rowEditTemplate != null && rowEditTemplate.DisplayMode == RowEditTemplateDisplayMode.Modeless && rowEditTemplate.IsShown)
					return false;
			}

			EmbeddableEditorBase editor = null;

			// Filter rows hold filter operands rather than column data, so the data type check is
			// skipped for them.
			if ( !row.IsFilterRow )
			{
				editor = this.GetEditor( row );

				// The CanEditType check should always be performed.
				// 
				{
					Type dataType = EditorOwnerInfo.GetDataType( row );

					// With no editor the type check is skipped and activation alone decides.
					if ( null != editor )
					{
						// Editors can now determine whether they can even handle a specified
						// type.
						//
						if ( !editor.CanEditType( dataType ) )
							return false;
					}
				}
			}
			else
			{
				// Don't allow editing of image render in filter row.
				// 
				EmbeddableEditorBase ed = this.GetEditor( row );
				// An image renderer in the filter row cannot take an operand, so editing is
				// refused whatever the activation.
				if ( ed is EmbeddableImageRenderer )
					return false;
			}

			// Check the cell's activation - we don't want to put up an editor
			// if the cell can't be activated.
			//
			Activation activation = row.GetCellActivationResolved( this );
			// ActivateOnly also yields true here; only Disabled and NoEdit block entering edit
			// mode.
			if ( ( Activation.Disabled == activation ) ||
				( Activation.NoEdit == activation ) )
			{
				return false;
			}

			return true;
		}
		#endregion CanCellEnterEditMode

		#region CanBeModified
		/// <summary>
		/// True when a value may be written to this column's cell in the row. An active formula
		/// blocks all writes. An existing cell object decides for itself; otherwise activation must
		/// be exactly AllowEdit, and a read-only column accepts values only in add rows whose data
		/// column has no expression.
		/// </summary>
		internal bool CanBeModified( UltraGridRow row )
		{
			// Formula results are computed, so no row may change them, including add rows.
			if (this.HasActiveFormula)
				return false;

			// Just call the cell's CanBeModified if the cell exists.
			//
			if ( row.HasCell( this ) )
				return row.Cells[this].CanBeModified;

			// Stricter than CanCellEnterEditMode: ActivateOnly refuses modification here even
			// though it allows entering edit mode.
			if ( Activation.AllowEdit != row.GetCellActivationResolved( this ) )
				return false;
			
			// If this column is readonly, we need to allow entering edit mode on add rows
			// for this column because grid gives preferential treatment to add rows and
			// lets you supply values for readonly columns in add rows.
			// 
			return !this.IsReadOnly || ((row.IsAddRow || row.IsTemplateAddRow) && !DataColumnHasExpression);
		}

		/// <summary>
		/// True when the bound data column has a non-empty Expression. Null when unbound or
		/// unresolved counts as no expression. Such a column stays read-only even in add rows.
		/// </summary>
		internal bool DataColumnHasExpression
		{
			get
			{
				System.Data.DataColumn dataColumn = GetDataColumn();
				string expression = dataColumn != null ? dataColumn.Expression : null;

				return expression != null && expression.Length > 0;
			}
		}
		#endregion

		#region ToString

		/// <summary>
		/// Overriden. Retuns the text that represents this column.
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			// Gives "Column#" plus the index when the key is null or empty, else the key, with "
			// [hidden]" appended when the header is hidden. Example: an unkeyed hidden column at
			// index 3 gives "Column#3 [hidden]".
			System.Text.StringBuilder strRet = new System.Text.StringBuilder( );

			if ( null == this.Key || this.Key.Length <= 0 )
			{
				strRet.Append( "Column#" );
				strRet.Append( this.Index );
			}
			else
				strRet.Append( this.Key );

			if ( this.Header.Hidden )
				strRet.Append( " [hidden]" );

			return strRet.ToString( );
		}
		#endregion // ToString

		#region TempSortIndicator
		internal SortIndicator TempSortIndicator
		{
			get
			{
				return this.tempSortIndicator;
			}

			set
			{
				this.tempSortIndicator = value;
			}
		}
		#endregion TempSortIndicator

		#region ClickSortIndicator
		/// <summary>
		/// Applies a header click to sorting. Returns true when the click was consumed, including
		/// clicks that are ignored because the indicator is Disabled. Returns false only when the
		/// band's header click action is not a sort action.
		/// </summary>
		internal bool ClickSortIndicator( )
		{
			// Let the click on the group-by row take priority 
			//
			if ( SortIndicator.None != sortIndicator && this.IsGroupByColumn )
			{
				// A sorted group-by column hands the click to the group-by button, and the header
				// click action is not consulted.
				this.ClickGroupByButton( );
				return true;
			}

			bool reset = true;
			
			
			// The band's resolved action decides whether header clicks sort at all, and whether a
			// click adds to the sorted columns or replaces them.
			HeaderClickAction headerClickAction = this.band.HeaderClickActionResolved;
			
			// First let's determine if we support sorting.
			// 
			switch ( headerClickAction )
			{
				case HeaderClickAction.SortSingle:

					if ( SortIndicator.Disabled == this.Header.SortIndicator )
						return true;

					break;

				case HeaderClickAction.SortMulti:

					// This will detemine whether Shift was used
					// in conjunction and we should reset the
					// 'sorted' column collection.
					//
					if ( ( Control.ModifierKeys & Keys.Shift ) != 0 )
					{
						// Shift held with SortMulti keeps the existing sorted columns and adds or
						// updates this one; without Shift the sort is reset to this column alone.
						reset = false;
					}
								
					if ( SortIndicator.Disabled == this.Header.SortIndicator )
						return true;

					break;

				default:
					
					// We're not supporting sorting.
					//
					return false;
			}

			// Cycle: None goes to the resolved initial direction, Ascending to Descending, and
			// Descending back to Ascending at run time. At design time Descending goes to None, so
			// the designer can clear a sort.
			SortIndicator newSortIndicator = SortIndicator.None;

			switch ( this.header.SortIndicator )
			{
				// check what the current sort indicator is and advance to 
				// the next one.
				//
				case SortIndicator.Ascending :
                    newSortIndicator = SortIndicator.Descending;
					break;
				case SortIndicator.None :
					// Get the resolved InitialSortDirection and use the SortIndicator
					// based on that insead of always setting the ascending sort indicator
					//
					
					newSortIndicator = this.GetResolvedSortIndicatorBasedOnInitSortDirection( );
					break;
				case SortIndicator.Descending :
					// If we're in Design Mode then we don't support the tri-state
					//
					if ( this.Layout.Grid.DesignMode )
						newSortIndicator = SortIndicator.None;
					else
						newSortIndicator = SortIndicator.Ascending;
					break;
			}

			// Called even when the indicator did not change, so a reset from a non-Shift
			// multi-sort click still clears the other sorted columns.
			band.SortedColumns.SetSortedColumn( this, newSortIndicator, false, reset, true );

			return true;
		}

		/// <summary>
		/// Resolves the first sort direction for an unsorted column: this column's
		/// InitialSortDirection, then the band override, then the layout override. A fully NotSet
		/// chain gives Ascending, as does an explicit Ascending.
		/// </summary>
		private SortIndicator GetResolvedSortIndicatorBasedOnInitSortDirection( )
		{
			// Get the effective InitialSortDirection
			//
			SortDirection direction = SortDirection.NotSet;
			if ( SortDirection.NotSet != this.InitialSortDirection )
				direction = this.InitialSortDirection;
			else if ( SortDirection.NotSet != this.Band.Override.InitialSortDirection )
				direction = this.Band.Override.InitialSortDirection;
			else
				direction = this.GetGrid( ).DisplayLayout.Override.InitialSortDirection;
			
			// Every direction other than NotSet and Ascending maps to Descending.
			SortIndicator retVal;
			
			// If it's either Ascending or not set return the ascending sort indicator otherwise
			// return the descending sort indicator
			//
			if ( SortDirection.NotSet == direction || SortDirection.Ascending == direction )
				retVal = SortIndicator.Ascending;
			else
				retVal = SortIndicator.Descending;
			
			return retVal;
		}
		#endregion ClickSortIndicator

		#region ISerializable interface members

		/// <summary>
		/// ISerilizable interface member. Called when serizlizing this object.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermissionAttribute(SecurityAction.Demand,
			 SerializationFormatter = true)]		
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// save the property categories for easier access
			//
 			PropertyCategories categories = (context.Context is PropertyCategories) ? 
				(PropertyCategories)context.Context : PropertyCategories.All;

			if ( this.ShouldSerializeCellActivation( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CellActivation", this.CellActivation );

			// AutoCompleteMode
            if ( this.ShouldSerializeAutoCompleteMode( ) )
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AutoCompleteMode", this.AutoCompleteMode );

            // AutoSizeEdit
			if ( this.ShouldSerializeAutoSizeEdit( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AutoSizeEdit", this.AutoSizeEdit );

            // ButtonDisplayStyle
			if ( this.ShouldSerializeButtonDisplayStyle( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ButtonDisplayStyle", this.ButtonDisplayStyle );

            // CharacterCasing
			if ( this.ShouldSerializeCharacterCasing( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CharacterCasing", this.CharacterCasing );

			// CellAppearance
			//
			if ( this.ShouldSerializeCellAppearance( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "CellAppearanceHolder", this.cellAppearanceHolder );

			// CellMultiLine
			//
			if ( this.ShouldSerializeCellMultiLine( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "CellMultiLine", this.CellMultiLine );

			// CellSpan
			//
            if ( this.ShouldSerializeColSpan( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ColSpan", this.ColSpan );

			// DataType
			//
            // It is better to just serialize the Type FullName instead of using the Type's TypeConverter, which
            // may not match the data type of the data retrieved from the data source.
            if (this.ShouldSerializeDataType())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DataType", this.DataType.FullName);

			// MaxLength
			//
            if ( this.ShouldSerializeMaxLength( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaxLength", this.MaxLength );

			// Header
			//
			if ( this.ShouldSerializeHeader( ) )
				// Pass the actual Header, not its placeholder
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Header", this.Header);

			// Hidden
			//
			if ( this.ShouldSerializeHidden( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Hidden", this.hidden );

			// HiddenWhenGroupBy
			//
			if ( this.ShouldSerializeHiddenWhenGroupBy( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "HiddenWhenGroupBy", this.HiddenWhenGroupBy );

			// Key
			//
			if ( this.IsBound || this.ShouldSerializeKey( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Key", this.Key );

			// Tag
			//
			this.SerializeTag( info );

			// Level
			//
			if ( this.ShouldSerializeLevel( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Level", this.Level );

			// LockedWidth
			//
            if ( this.ShouldSerializeLockedWidth( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "LockedWidth", this.LockedWidth );

			// MaskClipMode
			//
            if ( this.ShouldSerializeMaskClipMode( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaskClipMode", this.MaskClipMode );

			// MaskDataMode
			//
            if ( this.ShouldSerializeMaskDataMode( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaskDataMode", this.MaskDataMode );

			// MaskDisplayMode
			//
            if ( this.ShouldSerializeMaskDisplayMode( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaskDisplayMode", this.MaskDisplayMode );

			// MaskInput
			//
            if ( this.ShouldSerializeMaskInput( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaskInput", this.MaskInput );

			// MinWidth
			//
            if ( this.ShouldSerializeMinWidth( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MinWidth", this.MinWidth );

			// MaxWidth
			//
            if ( this.ShouldSerializeMaxWidth( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaxWidth", this.MaxWidth );

			// Nullable
			//
            if ( this.ShouldSerializeNullable( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Nullable", this.Nullable );

			// PromptChar
			//
            if ( this.ShouldSerializePromptChar( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "PromptChar", this.PromptChar );

			// PadChar
			//
            if ( this.ShouldSerializePadChar( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "PadChar", this.PadChar );

			// ProportionalResize
			//
            if ( this.ShouldSerializeProportionalResize( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ProportionalResize", this.ProportionalResize );

			// Style
			//
            if ( this.ShouldSerializeStyle( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Style", this.Style );

			// TabStop
			//
            if ( this.ShouldSerializeTabStop( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TabStop", this.TabStop );

			// Filtering
			//
            if ( this.ShouldSerializeAllowRowFiltering( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AllowRowFiltering", this.AllowRowFiltering );

            // AllowRowSummaries
			//
			if ( this.ShouldSerializeAllowRowSummaries( ) )
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AllowRowSummaries", this.AllowRowSummaries );

			// AutoSizeMode
			//
            if ( this.ShouldSerializeAutoSizeMode( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AutoSizeMode", this.AutoSizeMode );

			// NullText
			//
            if ( this.ShouldSerializeNullText( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NullText", this.NullText );

			// CellDisplayStyle
			//
            if ( this.ShouldSerializeCellDisplayStyle( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CellDisplayStyle", this.CellDisplayStyle );

			// ValueLists
			//
            if ( this.ShouldSerializeValueList( ) && 
				( categories & PropertyCategories.ValueLists ) == PropertyCategories.ValueLists )
            {
				// Check to see if this is one of the UltraDropDowns.  If so
				// then get the control name and set it.
				//
				if ( this.ValueList is UltraDropDown )
				{
					// A drop-down control is stored by name, not by value, and must be matched to
					// a control of that name when the layout is loaded.
					UltraDropDown dropdown = (UltraDropDown)this.ValueList;
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ValueListControl", dropdown.Name );
				}
					// Serialize ValueListId if it's in the Layout's ValueLists collection. Other-
					// wise serialize the whole value list.
					//
				else if ( this.ValueList is ValueList )
				{
					// A value list the layout's ValueLists holds is written by id, so it is shared
					// when reloaded. Otherwise, including an id of zero or no band or layout, the
					// whole list is written inline.
					Infragistics.Win.ValueList vl = (Infragistics.Win.ValueList)this.ValueList;
					if ( vl.InternalID == 0 
						|| this.band == null || this.band.Layout == null 
						|| ! this.band.Layout.ValueLists.Contains( vl ) )
						Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ValueList", vl );
					else
						Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ValueListId", vl.InternalID );
				}
				// If ValueList is null and ValueListId is set, that means the user specified the value
				// list using ValueListId so serialize that again.
				//
				else if ( null == this.ValueList )
				{
					// With no live value list, the unresolved id or control name remembered from
					// an earlier load is written back so saving again keeps the link. The id wins
					// when both are set.
					if ( this.valueListId != 0 )
						Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ValueListId", this.valueListId );
					else if ( this.valueListControlName != null )
						Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ValueListControl", this.valueListControlName );
				}
            }

			// VertScrollBar
			//
            if ( this.ShouldSerializeVertScrollBar( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "VertScrollBar", this.VertScrollBar );

			// Width
			//
			if ( this.ShouldSerializeWidth( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Width", this.Width );

			// Other misc properties
			//
			if ( this.ShouldSerializeSortIndicator( ) )
				info.AddValue( "SortIndicator", (int)this.sortIndicator );

			// Written from the field, not the property, so only a value set on this column is
			// stored and not one resolved from band or layout overrides.
			if ( this.ShouldSerializeInitialSortDirection( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "InitialSortDirection", this.initialSortDirection );
			
			if ( this.ShouldSerializeFormat( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Format", this.format );
			
			if ( this.ShouldSerializeAllowGroupBy( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AllowGroupBy", this.allowGroupBy );
			
			// Bound columns are placed by their data source, so only unbound columns need their
			// relative position restored.
			if ( !this.IsBound ) 
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "UnboundRelativePosition", this.UnboundRelativePosition );


			// Always write this value, since we need to know it when we de-serialize.
			Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "IsBound", this.IsBound );


			// Masked Input
			//
			// MaskLiteralsAppearance
            if ( this.ShouldSerializeMaskLiteralsAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MaskListeralsAppearanceHolder", this.maskLiteralsAppearanceHolder );

			#region CellButtonAppearance

			if ( this.ShouldSerializeCellButtonAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CellButtonAppearanceHolder", 
					this.cellButtonAppearanceHolder );
			#endregion //CellButtonAppearance

			#region ValueConstraints
			// Serialize the default values of the constraint properties of the column
			//
			// - MinValue
			//
			if ( this.ShouldSerializeMinValue( ) )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "MinValue", this.MinValue );

			// - MaxValue
			//
			if ( this.ShouldSerializeMaxValue( ) )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "MaxValue", this.MaxValue );
			#endregion

			// EditorControl
			if ( this.ShouldSerializeEditorControl( ) || this.IsInDesigner)
			{
				// A live editor control is stored by name; when none is attached, a name kept from
				// an earlier load is written so it survives a save.
				Control editorControl = this.EditorControl;
				if (editorControl != null)
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EditorControlName", editorControl.Name );
				// load from file - editorControl will be null, but we want to keep our reference
				else if (this.editorControlName != null)
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EditorControlName", this.editorControlName );
			}

			// EditorComponent
			System.ComponentModel.Component editorComponent = this.EditorComponent;
			// The editor component is stored by name only. A Control's name wins over an
			// INamedComponent name, then any remembered name, and a component with neither is not
			// written.
			Infragistics.Win.INamedComponent named = editorComponent as Infragistics.Win.INamedComponent;
			System.Windows.Forms.Control ctrl = editorComponent as System.Windows.Forms.Control;
			if ( ctrl != null )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EditorComponentName", ctrl.Name );
			else if (named != null)
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EditorComponentName", named.Name );
			else if ( !String.IsNullOrEmpty(this.editorComponentName) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "EditorComponentName", this.editorComponentName );

			// EditorComponent Settings
			if (this.ShouldSerializeUseEditorMaskSettings())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "UseEditorMaskSettings", this.UseEditorMaskSettings);

			//RowLayoutColumnInfo
			if ( ShouldSerializeRowLayoutColumnInfo() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "RowLayoutColumnInfo", rowLayoutColumnInfo );

			//DefaultCellValue
			if (this.ShouldSerializeDefaultCellValue())
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty(info, "DefaultCellValue", this.defaultAddRowCellValue );

			// ShowInkButton
			//
			if ( this.ShouldSerializeShowInkButton() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowInkButton", this.ShowInkButton );

			// SerializeShowCalculatingText
			//
			if ( this.ShouldSerializeShowCalculatingText() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowCalculatingText", this.ShowCalculatingText );

			// FormulaErrorAppearance
			//
			if ( this.ShouldSerializeFormulaErrorAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FormulaErrorAppearance", this.formulaErrorAppearanceHolder );

			// Formula
			//
			if ( this.ShouldSerializeFormula() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Formula", this.Formula );

			// FormulaErrorValue
			//
			if ( this.ShouldSerializeFormulaErrorValue() )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "FormulaErrorValue", this.formulaErrorValue );

			// MergedCellContentArea
			//
			if ( this.ShouldSerializeMergedCellContentArea() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MergedCellContentArea", this.MergedCellContentArea );

			// MergedCellStyle
			//
			if ( this.ShouldSerializeMergedCellStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MergedCellStyle", this.MergedCellStyle );

			// MergedCellEvaluationType
			//
			if ( this.ShouldSerializeMergedCellEvaluationType() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MergedCellEvaluationType", this.MergedCellEvaluationType );

			// MergedCellAppearance
			//
			if ( this.ShouldSerializeMergedCellAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MergedCellAppearance", this.mergedCellAppearanceHolder );

			// SupportDataErrorInfo
			//
			if ( this.ShouldSerializeSupportDataErrorInfo() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SupportDataErrorInfo", this.supportDataErrorInfo );

			// FilterEvaluationTrigger
			//
			if ( this.ShouldSerializeFilterEvaluationTrigger() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FilterEvaluationTrigger", this.FilterEvaluationTrigger );

			// FilterOperandStyle
			//
			if ( this.ShouldSerializeFilterOperandStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FilterOperandStyle", this.FilterOperandStyle );

			// FilterOperatorDefaultValue
			//
			if ( this.ShouldSerializeFilterOperatorDefaultValue() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FilterOperatorDefaultValue", this.FilterOperatorDefaultValue );

			// FilterOperatorDropDownItems
			//
			if ( this.ShouldSerializeFilterOperatorDropDownItems() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FilterOperatorDropDownItems", this.FilterOperatorDropDownItems );

			// FilterOperatorLocation
			//
			if ( this.ShouldSerializeFilterOperatorLocation() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FilterOperatorLocation", this.FilterOperatorLocation );

			// FilterCellAppearance
			//
			if ( this.ShouldSerializeFilterCellAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FilterCellAppearance", this.filterCellAppearanceHolder );

			// FilterOperatorAppearance
			//
			if ( this.ShouldSerializeFilterOperatorAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FilterOperatorAppearance", this.filterOperatorAppearanceHolder );

			// FilterComparisonType
			//
			if ( this.ShouldSerializeFilterComparisonType() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FilterComparisonType", this.filterComparisonType );

			// FilterClearButtonVisible
			//
			if ( this.ShouldSerializeFilterClearButtonVisible() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FilterClearButtonVisible", this.filterClearButtonVisible );

			// MinLength
			//
			if ( this.ShouldSerializeMinLength( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MinLength", this.MinLength );

			// MaxValueEcxclusive
			//
			if ( this.ShouldSerializeMaxValueExclusive() )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "MaxValueExclusive", this.MaxValueExclusive );

			// MinValueEcxclusive
			//
			if ( this.ShouldSerializeMinValueExclusive() )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "MinValueExclusive", this.MinValueExclusive );

			// RegexPattern
			//
			if ( this.ShouldSerializeRegexPattern() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "RegexPattern", this.RegexPattern );

			// XsdSuppliedConstraints
			//
			if ( this.XsdSuppliedConstraints != 0 )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "XsdSuppliedConstraints", this.XsdSuppliedConstraints );

			// GroupByMode
			//
			if ( this.ShouldSerializeGroupByMode( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupByMode", this.GroupByMode );

			// SortComparisonType
			//
			if ( this.ShouldSerializeSortComparisonType( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SortComparisonType", this.SortComparisonType );

			// ColumnChooserCaption
			//
			if ( this.ShouldSerializeColumnChooserCaption( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ColumnChooserCaption", this.columnChooserCaption );

			// ExcludeFromColumnChooser
			//
			if ( this.ShouldSerializeExcludeFromColumnChooser( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ExcludeFromColumnChooser", this.excludeFromColumnChooser );

			// HiddenWhenGroupByOverride
			//
			if ( this.ShouldSerializeHiddenWhenGroupByOverride( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "HiddenWhenGroupByOverride", this.hiddenWhenGroupByOverride );

			// CellClickAction
			//
			if ( this.ShouldSerializeCellClickAction( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CellClickAction", this.cellClickAction );

			// TabIndex
			//
			if ( this.ShouldSerializeTabIndex( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TabIndex", this.tabIndex );

			// InvalidValueBehavior
			//
			if ( this.ShouldSerializeInvalidValueBehavior( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "InvalidValueBehavior", this.InvalidValueBehavior );

			// IgnoreMultiCellOperation
			//
			if ( this.ShouldSerializeIgnoreMultiCellOperation( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "IgnoreMultiCellOperation", this.IgnoreMultiCellOperation );

			// ValueBasedAppearance
			//
			if ( this.ShouldSerializeValueBasedAppearance( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ValueBasedAppearance", this.ValueBasedAppearance );

			// ImeMode
			//
			if ( this.ShouldSerializeImeMode( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ImeMode", this.ImeMode );

			// ReserveSortIndicatorSpaceWhenAutoSizing
			//
			if ( this.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ReserveSortIndicatorSpaceWhenAutoSizing", this.reserveSortIndicatorSpaceWhenAutoSizing );
			
			// GroupByRowConnectorAppearance
			//
			if ( this.ShouldSerializeGroupByRowConnectorAppearance( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupByRowConnectorAppearance", this.groupByRowConnectorAppearanceHolder );

			// GroupByRowAppearance
			//
			if ( this.ShouldSerializeGroupByRowAppearance( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupByRowAppearance", this.groupByRowAppearanceHolder );

            // FilterOperandDropDownItems
            //
			if ( this.ShouldSerializeFilterOperandDropDownItems( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FilterOperandDropDownItems", this.FilterOperandDropDownItems );

			// SortComparer
			//
			if ( null != this.SortComparer 
				&& Infragistics.Shared.Serialization.Utils.IsSafelyInfragisticsSerializable( this.SortComparer.GetType( ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "SortComparer", this.SortComparer );

			// GroupByComparer
			//
			if ( null != this.GroupByComparer 
				&& Infragistics.Shared.Serialization.Utils.IsSafelyInfragisticsSerializable( this.GroupByComparer.GetType( ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupByComparer", this.GroupByComparer );

			// GroupByEvaluator
			//
			if ( null != this.GroupByEvaluator 
				&& Infragistics.Shared.Serialization.Utils.IsSafelyInfragisticsSerializable( this.GroupByEvaluator.GetType( ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupByEvaluator", this.GroupByEvaluator );

			// RowFilterComparer
			//
			if ( null != this.RowFilterComparer 
				&& Infragistics.Shared.Serialization.Utils.IsSafelyInfragisticsSerializable( this.RowFilterComparer.GetType( ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "RowFilterComparer", this.RowFilterComparer );

			// MergedCellEvaluator
			//
			if ( null != this.MergedCellEvaluator 
				&& Infragistics.Shared.Serialization.Utils.IsSafelyInfragisticsSerializable( this.MergedCellEvaluator.GetType( ) ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "MergedCellEvaluator", this.MergedCellEvaluator );
            
            // FilterComparisonStyle
			//
			if ( this.ShouldSerializeFilterComparisonStyle( ) )
                Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "FilterComparisonStyle", this.filterComparisonStyle );

			// AutoSuggestFilterMode
			// 
			if (this.ShouldSerializeAutoSuggestFilterMode())
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "AutoSuggestFilterMode", this.AutoSuggestFilterMode);

			// TipStyleCell
			//
			if ( this.ShouldSerializeTipStyleCell( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TipStyleCell", this.TipStyleCell );

			// CustomFilterDialogCaption
			//
			if ( this.ShouldSerializeCustomFilterDialogCaption( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "CustomFilterDialogCaption", this.customFilterDialogCaption );

			// HiddenWhenParentGroupCollapsed
			//
			if ( this.ShouldSerializeHiddenWhenParentGroupCollapsed( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "HiddenWhenParentGroupCollapsed", this.hiddenWhenParentGroupCollapsed );

			// AutoEditMode
			//
			if ( this.ShouldSerializeAutoEditMode( ) )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AutoEditMode", this.autoEditMode );


		}
		#endregion // ISerializable interface members
	#endregion // UltraGridColumn
	}
}
