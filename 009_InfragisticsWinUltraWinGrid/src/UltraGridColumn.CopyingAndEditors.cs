using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Soap;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Reflection;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using Infragistics.Win.AppStyling;

using System.Runtime.CompilerServices;

using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	#region UltraGridColumn

	/// <summary>
	/// Represents a column displayed in an UltraGrid.
	/// </summary>
	/// <remarks>
	/// <p class="body">A grid band will typically contain <see cref="UltraGridColumn">UltraGridColumn</see> objects as members of the grid's <see cref="UltraGridColumnsCollection">Columns</see> collection.  
	/// If the grid's <see cref="RowScrollType">RowScrollType</see> is set to ColumnsCollection, the grid's rows may only contain cells that correspond to columns in the columns collection.  
	/// If the grid's <see cref="RowScrollType">RowScrollType</see> is not set to ColumnsCollection then each row's <see cref="UltraGridRow.Cells">Cells</see> collection can also be used to store unique cell values which don't correspond to standard columns.
	/// </p>
	/// <seealso cref="UltraGridColumnsCollection">Columns Collection Object></seealso>
	/// <seealso cref="UltraGridCell">Cells Collection Object</seealso>
	/// <seealso cref="UltraGrid.DisplayLayout"></seealso>
	/// <seealso cref="UltraGridBand"></seealso>
	/// <seealso cref="UltraGridBand.Columns"></seealso>
	/// <seealso cref="UltraGrid.RowScrollType"></seealso>
	/// </remarks>
    public partial class UltraGridColumn : KeyedSubObjectBase,
        ISerializable,
        IValueListsCollectionProvider
        , ILayoutChildItem
        , IGridBagConstraint
        , IEditType
        , IFormulaProviderEx
        , IProvideRowLayoutColumnInfo
    {
        #region InitializeFrom

        /// <summary>
        /// Initializes this UltraGridColumn by copying the properties from the 'source' UltraGridColumn.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="propCat"></param>

        internal void InitializeFrom(UltraGridColumn source, PropertyCategories propCat)
        {
			// 11/09/04
			// If we're deserializing, then add the source to deserializedColumnsToActualColumnsMap
			// so that if this column is used as a band's start row column we can set it to the
			// actual column and not a clone of it. This could happen when a layout is serialized
			// and deserialized using Layout.InitializeFrom and Layout.CloneFrom
			// specified. NOTE: Deserialzation from xml and binary stream handled by 
			// layout's OnSerializedDeserialized.
			UltraGridBase grid = this.GetGrid();

			if ( grid != null && grid.deserializedColumnsToActualColumnsMap != null )
				grid.deserializedColumnsToActualColumnsMap[ source ] = this;
		
            // If the source and the destination columns are bound to different columns
            // in different data sources and we copy data type then we can run into
            // problems.
            //
            Type oldDataType = this.dataType;
            // Snapshot of the bound state before CopyState overwrites it. Layout-owned columns
            // restore these flags below, and the data type is restored whenever this column was
            // bound.
            bool oldBound = this.bound;
            bool oldCachedIsChaptered = this.cachedIsChaptered;

            // CopyState copies the source's bound flag, cached chaptered flag and data type. Those
            // three values are only provisional until the checks that follow.
            this.CopyState( source );

            // If the source and the destination columns are bound to different columns
            // in different data sources and we copy data type then we can run into
            // problems.
            //
            if ( null != this.Band && null != this.Band.Layout )
            {
                // If we are multiple source display layouts, then clear up the cachedIsChaptered flag
                // and bound flag. This is necessary beacuse the way the code gets into 
                // this method is InitializeFrom -> child display layout's InitLevelInfo ->
                // child display layout's band initialize -> band's use sorted indices -> band's column
                // and for row layout columns are shared among the display layouts.
                //
                if ( this.Band.Layout.IsDisplayLayout || this.Band.Layout.IsPrintLayout || this.Band.Layout.IsExportLayout )
                {
                    // Display, print and export layouts keep this column's own bound and chaptered
                    // flags. Copying them from a source that is bound elsewhere would misreport
                    // how this column is bound.
                    this.bound = oldBound;
                    this.cachedIsChaptered = oldCachedIsChaptered;
                }
            }
            
            // A bound column keeps its own data type even when the source's data type differs.
            // Copying it over would mismatch the data source field this column is bound to.
            if ( oldBound )
                this.dataType = oldDataType;

            // The width and whether it was explicitly set are copied together, so HasWidthSet
            // always describes the width that was copied.
            this.hasWidthSet = source.HasWidthSet;
            this.width = source.width;

            this.relativeOrigin = source.RelativeOrigin;
           
			// 6/1/04 - v4.2 - Row/cell sizing changes
			// Also initialize the injected format and formatInfo properties.
			//
			this.Format				= source.format;
			// The format string goes through the Format property, but formatInfo is written
			// straight to the field. That way the format info supplied by the source is kept as it
			// is.
			this.formatInfo			= source.formatInfo;

			// 1/24/02
			// Added Formula property on the Columns. When formula exists for a particular
			// column, the formula cells will display the result of evaluating the formula.
			// 
			this.Formula			= source.Formula;
			// The formula goes through the Formula property, but the error value is written
			// directly to the field.
			this.formulaErrorValue	= source.formulaErrorValue;

			// Reset synchronized width to 0 so that it is not applied with the old groupreference.
			this.synchronizedWidth		= 0;

			// Each appearance holder follows the same rule. If the source holds an appearance,
			// this holder is filled from it. If not, any appearance this column already has is
			// reset. Either way the target ends up matching the source.
			if( null != source.cellAppearanceHolder && source.cellAppearanceHolder.HasAppearance )
			{
				#region Task past 11/20/2004

				// Touch this.CellAppearance property so the column gets added as a child
				// to the grid's synchronized appearances.
				//
				AppearanceBase tmpApp = this.CellAppearance;

				#endregion Task past 11/20/2004
                
                // The holder is copied only after the CellAppearance property has been read, so
                // the holder already exists before InitializeFrom is called on it.
                this.cellAppearanceHolder.InitializeFrom( source.cellAppearanceHolder );
            }
			else if (this.cellAppearanceHolder != null && cellAppearanceHolder.HasAppearance)
			{
				// The source has no cell appearance, so this column's leftover one is cleared
				// rather than kept.
				this.cellAppearanceHolder.Reset();
			}

            if( null != source.cellButtonAppearanceHolder && source.cellButtonAppearanceHolder.HasAppearance )
			{
				#region Task past 11/20/2004
                				
				// Touch this.CellButtonAppearance property so the column gets added as a child
				// to the grid's synchronized appearances.
				//
				AppearanceBase tmpApp = this.CellButtonAppearance;

				#endregion Task past 11/20/2004

                // The holder exists here because the CellButtonAppearance property was read just
                // above.
                this.cellButtonAppearanceHolder.InitializeFrom( source.cellButtonAppearanceHolder );
            }
			else if (this.cellButtonAppearanceHolder != null && cellButtonAppearanceHolder.HasAppearance)
			{
				this.cellButtonAppearanceHolder.Reset();
			}

			if( null != source.maskLiteralsAppearanceHolder && source.maskLiteralsAppearanceHolder.HasAppearance )
			{
				#region Task past 11/20/2004

				// Reading the property adds the column to the grid's synchronized appearances and
				// creates the holder that the next line fills.
				AppearanceBase tmpApp = this.MaskLiteralsAppearance;

				#endregion Task past 11/20/2004

				this.maskLiteralsAppearanceHolder.InitializeFrom( source.maskLiteralsAppearanceHolder );
			}
			else if ( this.maskLiteralsAppearanceHolder != null && maskLiteralsAppearanceHolder.HasAppearance)
			{
				this.maskLiteralsAppearanceHolder.Reset();
			}

			// 5/4/05
			// Added formulaErrorAppearanceHolder to be able to customize the formula error
			// related indicators based on the type of bad formula result.
			//
			if ( null != source.formulaErrorAppearanceHolder && source.formulaErrorAppearanceHolder.HasAppearance )
			{
				#region Task past 11/20/2004

				// This read creates the holder and registers it before the copy below.
				AppearanceBase tmpApp = this.FormulaErrorAppearance;

				#endregion Task past 11/20/2004

				this.formulaErrorAppearanceHolder.InitializeFrom( source.formulaErrorAppearanceHolder );
			}
			else if ( null != this.formulaErrorAppearanceHolder && this.formulaErrorAppearanceHolder.HasAppearance )
			{
				this.formulaErrorAppearanceHolder.Reset( );
			}
		
            if ( null != source.mergedCellAppearanceHolder && source.mergedCellAppearanceHolder.HasAppearance )
            {
                // This read creates the holder before it is initialized from the source.
                AppearanceBase tmpApp = this.MergedCellAppearance;

                this.mergedCellAppearanceHolder.InitializeFrom( source.mergedCellAppearanceHolder );
            }
            else if ( null != this.mergedCellAppearanceHolder && this.mergedCellAppearanceHolder.HasAppearance )
            {
                this.mergedCellAppearanceHolder.Reset( );
            }

			// 6/24/05 - Filter Row
			// Clone the filter row area appearances holders as well.
			//
			if ( null != source.filterCellAppearanceHolder && source.filterCellAppearanceHolder.HasAppearance )
			{
				// This read creates the holder before it is initialized from the source.
				AppearanceBase tmpApp = this.FilterCellAppearance;

				this.filterCellAppearanceHolder.InitializeFrom( source.filterCellAppearanceHolder );
			}
			else if ( null != this.filterCellAppearanceHolder && this.filterCellAppearanceHolder.HasAppearance )
			{
				this.filterCellAppearanceHolder.Reset( );
			}
            
            if ( null != source.filterOperatorAppearanceHolder && source.filterOperatorAppearanceHolder.HasAppearance )
			{
				// This read creates the holder before it is initialized from the source.
				AppearanceBase tmpApp = this.FilterOperatorAppearance;

				this.filterOperatorAppearanceHolder.InitializeFrom( source.filterOperatorAppearanceHolder );
			}
			else if ( null != this.filterOperatorAppearanceHolder && this.filterOperatorAppearanceHolder.HasAppearance )
			{
				this.filterOperatorAppearanceHolder.Reset( );
			}
            
            // The header is given the same property categories, so it copies the same subset of
            // settings as the column.
            this.Header.InitializeFrom( source.Header, propCat );

            // Value lists are copied only when the caller asks for the ValueLists category.
            // Otherwise this column keeps its current value list.
            if ( 0 != ( propCat & PropertyCategories.ValueLists) )
			{
				// A source with no live list still passes on its id and control name. That lets
				// the list be resolved later by name instead of by reference.
				if ( null == source.ValueList )
				{
					// 5/14/02
					// Copy value list id.
					//
					this.valueListId = source.valueListId;
					this.valueListControlName = source.valueListControlName;

					this.ValueList = ( Infragistics.Win.IValueList )null;
				}
				else if ( null != source.ValueList as UltraDropDown || null != source.ValueList as UltraCombo )
				{
					// Drop-down and combo controls are shared by reference and never cloned,
					// because they are form controls rather than data.
					this.ValueList = source.ValueList;
				}
				else if ( null != source.ValueList as Infragistics.Win.ValueList )
				{
					// Get the root value lists from layout.ValueLists instead.
					//
					Infragistics.Win.ValueList vlist = (Infragistics.Win.ValueList)source.ValueList;
					// The value list collection of this column's own layout is searched. A list
					// belonging to the source's layout is not reused directly.
					UltraGridBand band = this.band;
					UltraGridLayout layout = null != band ? band.Layout : null;

					// A non-zero InternalID means the list may already exist in this layout. A
					// match requires the same id and the same key.
					if ( null != layout && 0 != vlist.InternalID )
					{
						bool foundValueList = false;

						// Search the grid's value list to see if the value list with the same id
						// is already added to the grid. 
						//
						foreach ( Infragistics.Win.ValueList listinst in layout.ValueLists )
						{
							// When both the id and the key match, the existing instance is reused.
							// This keeps a single shared list per layout instead of a duplicate.
							if ( listinst.InternalID == vlist.InternalID && listinst.Key == vlist.Key )
							{
								this.ValueList = listinst;
								foundValueList = true;
								break;
							}
						}

						if ( ! foundValueList )
						{
							try
							{
								// When no match is found, a clone is used. If cloning throws, the
								// column falls back to sharing the source's list instance.
								this.ValueList = ((Infragistics.Win.ValueList)source.ValueList).Clone();
							}
							catch (Exception)
							{
								this.ValueList = vlist;
							}
						}
					}
					else if ( 0 == vlist.InternalID || null == layout ||
						! layout.ValueLists.Contains( vlist ) )
                    {
						try
						{
							// This branch handles an id of zero, no layout, or a list not in the
							// layout's collection. The clone is used, with the same fallback to
							// sharing the source instance if cloning throws.
							this.ValueList = ((Infragistics.Win.ValueList)source.ValueList).Clone();
						}
						catch (Exception)
						{
							this.ValueList = vlist;
						}
					}
					else
					{
						// The list is already a member of this layout's collection, so it is
						// shared as it is.
						this.ValueList = vlist;
                	}
				}
			}

            
			// 5/3/02
			if ( null != source.ValueBasedAppearance )
			{
                // The value-based appearance is cloned so that the two columns do not share one
                // instance. A condition-based appearance is then pointed at this column as its
                // formula provider, so its conditions evaluate against this column and not the
                // source.
                this.ValueBasedAppearance = source.ValueBasedAppearance.Clone() as Infragistics.Win.IValueAppearance;

                ConditionValueAppearance valueApp = this.ValueBasedAppearance as ConditionValueAppearance;

                if (valueApp != null)
                    valueApp.ApplyFormulaProvider(this);
			}
			else
				this.ValueBasedAppearance = null;

            
            // EditorWithMask
            // -------------------------------------------------------------
            this.maskInputString = source.MaskInput;
           
            // Clear cached parsed mask values as well.
            //
            this.ClearCachedParsedMask( );
            // -------------------------------------------------------------

            if ( source.ShouldSerializeTag( ) )
            {
                // The tag is copied only when the source would serialize one. A default tag on the
                // source leaves this column's tag untouched.
                this.tagValue = source.Tag;
            }

            // Copy over the ForceApplyResources property as well.
            //
            this.ForceApplyResources = source.ForceApplyResources;
            
            // 03/22/07 Copy the Embeddable Editor settings
			this.embeddableEditor = source.embeddableEditor;

            // Use the 'Internal' setter to avoid accessing the XsdSuppliedConstraints and setting the xsdSuppliedContraints to the clone member.
            // Analysis:  because we are cloning the internal 'xsdSuppliedConstraints' we do not want to override the assignment of this member
            // field during the assignment of the EditorControl - via the SetConstraintFromXmlSupplied method.
            this.InternalSetEditorControl(source.editorControl);

			// Clone the editor control and editor component names as well.
			//
			this.editorControlName = source.editorControlName;

            // The editor control is set before the constraint and XSD constraints below. Those
            // fields are assigned last so the setter calls cannot overwrite them.
            this.InternalSetEditorComponent(source.editorComponent);

			// Clone the editor control and editor component names as well.
			//
			this.editorComponentName = source.editorComponentName;

            this.defaultAddRowCellValue = source.defaultAddRowCellValue;

			this.useEditorMaskSettings = source.useEditorMaskSettings;
            
			// The constraint is copied after the editor control and component have been set.
			this.Constraint.InitializeFrom( source.Constraint, false );
			// The XSD-supplied constraints are taken as a direct field copy from the source, after
			// the editor setters have run.
			this.xsdSuppliedConstraints = source.xsdSuppliedConstraints;

			// Set this flag so the new number processor is used when cloning over this column.
			//
			this.defaultEditorDirtyFlag = true;

			// Bump the version number.
			//
			this.verifyEditorVersionNumber++;

			// v5.2 RowLayout Support 3/11/05
			//
			if ( null != source.rowLayoutColumnInfo )
				this.RowLayoutColumnInfo.InitializeFrom( source.rowLayoutColumnInfo );
			else if ( null != this.rowLayoutColumnInfo )
				this.rowLayoutColumnInfo.Reset( );

            
			// Added RowLayout appearnace holder objects to the list of appearnace holders in
			// use so that we can reinitialize the masterData's parents in the grid when 
			// te color schemes are changed.
			//
			if ( null != source.groupByRowConnectorAppearanceHolder && source.groupByRowConnectorAppearanceHolder.HasAppearance )
			{
				// This read creates and registers the holder before it is copied.
				AppearanceBase tmpApp = this.GroupByRowConnectorAppearance;

				this.groupByRowConnectorAppearanceHolder.InitializeFrom( source.groupByRowConnectorAppearanceHolder );
			}
			else if ( null != this.groupByRowConnectorAppearanceHolder && this.groupByRowConnectorAppearanceHolder.HasAppearance )
			{
				this.groupByRowConnectorAppearanceHolder.Reset( );
			}

			// v5.2 B - RowLayout Configuration - 1/6/05
			//
			if ( null != source.groupByRowAppearanceHolder && source.groupByRowAppearanceHolder.HasAppearance )
			{
				// This read creates and registers the holder before it is copied.
				AppearanceBase tmpApp = this.GroupByRowAppearance;

				this.groupByRowAppearanceHolder.InitializeFrom( source.groupByRowAppearanceHolder );
			}
			else if ( null != this.groupByRowAppearanceHolder && this.groupByRowAppearanceHolder.HasAppearance )
			{
				this.groupByRowAppearanceHolder.Reset( );
			}
		}

        #endregion // InitializeFrom
		
        #region CopyState

        // CopyState - this also gets called in the in the copy constructor,
        // thus it's a private method and only deals with a subset of the
        // available properties
        //
        private void CopyState( UltraGridColumn source ) 
        {
			// Moved the setting of these properties here from ISerializable constructor so they can be
			// used for cloning and clearcaching the band min and max col widths.
			//
			this.minWidth = source.minWidth;
			// The minimum and maximum widths are copied together so the pair stays consistent.
			this.maxWidth = source.maxWidth;

            // The Level change notification is raised only when the level actually differs, which
            // avoids needless property change notifications.
            if (this.level != source.Level)
            {
                this.level = source.Level;
                this.NotifyPropChange(PropertyIds.Level);
            }

            this.colSpan = source.ColSpan;
            this.promptChar = source.PromptChar;
            this.padChar = source.PadChar;
            // The data type is copied unconditionally here. InitializeFrom may restore the old one
            // afterwards for bound columns.
            this.dataType = source.DataType;
            this.style = source.Style;
			this.autoSizeEdit = source.AutoSizeEdit;
            this.activation = source.CellActivation;
            
            this.CharacterCasing = source.CharacterCasing;
            
            this.maskClipMode = source.MaskClipMode;
            this.maskDataMode = source.MaskDataMode;
            this.maskDisplayMode = source.MaskDisplayMode;
            
            this.nullable = source.Nullable;
            // The sort indicator and initial sort direction are set through the internal setters
            // rather than the public properties.
            this.InternalSetSortIndicator( source.SortIndicator );
            this.InternalSetInitialSortDirection( source.InitialSortDirection );
            this.tabStop = source.TabStop;
			// v5.3 multiline cells
			this.cellMultiLine = source.CellMultiLine;
            
            this.buttonDisplayStyle = source.ButtonDisplayStyle;
            
            // 9/30/02 if the new mode was not set, convert the old one and use
			// that instead of 0.
			this.autoCompleteMode = source.AutoCompleteMode != AutoCompleteMode.Default ? source.AutoCompleteMode : 
									source.AutoEdit_Legacy ? AutoCompleteMode.Default : AutoCompleteMode.None;

			this.autoCompleteFilterMode = source.autoCompleteFilterMode;

            this.proportionalResize = source.ProportionalResize;
            
			this.hidden = source.hidden;
			this.hiddenWhenGroupBy = source.HiddenWhenGroupBy;
			this.LockedWidth = source.LockedWidth;
			this.vertScrollBar = source.VertScrollBar;
            
            // 1/3/03 - Optimizations
            //
            // Copy over the bound flag as well
            //
            this.bound = source.IsBound;
            // The bound and chaptered flags are copied here. InitializeFrom may put the previous
            // values back for layout-owned columns.
            this.cachedIsChaptered = source.cachedIsChaptered;

			// 5/8/08 - NA2008 V2
			// If we're within the constructor, we don't need to bump the hierarchy version
			if (this.isGroupByColumn != source.isGroupByColumn && this.Band != null)
				this.BumpGroupByHierarchyVersion();

			// For unbound columns make the AllowGroupBy property default to false.
			// Updated the default of this.allowGroupBy in the constructor and the
			// ISerializable constructor.
			// 
            this.InternalSetIsGroupByColumn( source.isGroupByColumn );
			this.allowGroupBy = source.allowGroupBy;

			this.groupByEvaluator = source.groupByEvaluator;
			// The comparers and evaluators are shared by reference, not cloned.
			this.comparer = source.comparer;
			this.rowFilterComparer = source.rowFilterComparer;

			// v5.2 GroupBy Row Extras 4/12/05
			//
			this.groupByComparer = source.groupByComparer;
    
			this.nullText = source.nullText;
			this.allowRowFiltering = source.allowRowFiltering;
			this.allowRowSummaries = source.allowRowSummaries;

			this.autoSizeMode = source.autoSizeMode;

			this.cellDisplayStyle = source.cellDisplayStyle;

			// 8/13/04 - WM5 ink button
			//
			this.showInkButton = source.showInkButton;

			// 5/25/05 NAS 5.2 Calculating Text
			// Also added showCalculatingText property for the Calculating Text feature.
			// 
			this.showCalculatingText = source.showCalculatingText;

			// Merged cell settings.
			//
			this.mergedCellContentArea  = source.mergedCellContentArea ;
			// The merged-cell settings are copied as a set: content area, evaluator, style and
			// evaluation type.
			this.mergedCellEvaluator    = source.mergedCellEvaluator   ;
			this.mergedCellStyle        = source.mergedCellStyle       ;

			this.mergedCellEvaluationType = source.mergedCellEvaluationType;

			this.supportDataErrorInfo = source.supportDataErrorInfo;

			// The filter row settings are all copied together.
			this.filterEvaluationTrigger = source.filterEvaluationTrigger;
            this.filterOperandStyle = source.filterOperandStyle;
            this.filterOperatorDefaultValue = source.filterOperatorDefaultValue;
            this.filterOperatorDropDownItems = source.filterOperatorDropDownItems;
            this.filterOperatorLocation = source.filterOperatorLocation; 
            this.filterComparisonType = source.filterComparisonType;
			this.filterClearButtonVisible = source.filterClearButtonVisible;

			this.groupByMode = source.groupByMode;

			// 4/14/03 - Optimizations
			//
			this.sortComparisonType = source.sortComparisonType;

			// 7/7/03 - Optimizations
			// Copy over column chooser properties from source to the dest.
			//
			this.columnChooserCaption = source.columnChooserCaption;
			this.excludeFromColumnChooser = source.excludeFromColumnChooser;
			// The hidden-when-group-by override is copied along with the column chooser settings.
			this.hiddenWhenGroupByOverride = source.hiddenWhenGroupByOverride;

			this.customFilterDialogCaption = source.customFilterDialogCaption;

			this.tabIndex = source.tabIndex;

			// Obsolete out invalidDataBehavior in favor of InvalidValueBehavior.
			//
			this.invalidValueBehavior = source.invalidValueBehavior;

			// Merged Cells
			//
			this.ignoreMultiCellOperation = source.ignoreMultiCellOperation;

			// Copy the spell checker property.
			//
			if ( null != source.spellChecker )
				this.spellChecker = source.spellChecker;

			// Added CellClickAction property. It determines wheather a cell should enter edit mode
			// or get selected when clicked.
			//
			this.cellClickAction = source.cellClickAction;

			// Copy the ime mode property.
			//
			this.ImeMode = source.ImeMode;

			this.hiddenWhenParentGroupCollapsed = source.hiddenWhenParentGroupCollapsed;

			// NAS v8.3 - CEditor/Enter Edit Mode Switch for the Row
			this.autoEditMode = source.autoEditMode;
        }

        #endregion // CopyState

        // 1/9/02
        // Moved from band to column
        #region FindDropDownFromName
        private UltraDropDown FindDropDownFromName(string ctrlName)
        {
            //
            // 8/22/01
            // First search within the control hierarchy of our grid.
            //
            UltraDropDown ctrl = null;
            // Any exception raised during the search is swallowed, and the method returns whatever
            // was found so far, possibly null.
            try
            {
                // First, search with our parents
                //
                UltraGridBase grid = (null != this.Layout ? this.Layout.Grid : null);
                // The first pass searches each ancestor container of the grid, one level at a time
                // and without recursion. The closest ancestor that contains a match wins.
                if ( grid != null )
                {
                    for( Control curCtrl = ((Control)grid).Parent; curCtrl != null; curCtrl = curCtrl.Parent )
                    {
                        // The method returns as soon as any ancestor level yields a match.
                        if (curCtrl.Controls != null)
                            ctrl = this.SearchForDropDownWithName( curCtrl.Controls, ctrlName, false );
                        if (ctrl != null)
                            return ctrl;
                    }		
                }
            
                // Use the root grid's parent as the starting point for the recursive search
                //
                Control rootCtrl = GridUtils.GetRootControlForSearching( null != this.Layout ? this.Layout.Grid : null );

                // If no match was found among the ancestors, a full recursive search runs from the
                // root control.
                if (rootCtrl != null)
                    ctrl = this.SearchForDropDownWithName( rootCtrl.Controls, ctrlName, true );
            }
            catch(Exception)
            {
            }
            return ctrl;
        }

        
        /// <summary>
        /// This returns the first control in the collection that is a drop-down with exactly this
        /// name, using a case-sensitive, ordinal comparison. Child collections are searched only
        /// when recursive is true. Returns null when nothing matches or the collection is null.
        /// </summary>
        private UltraDropDown SearchForDropDownWithName(Control.ControlCollection controls, string name, bool recursive)
        {
            if (controls == null)
                return null;
			
            UltraDropDown ctrl = null;

            foreach (Control curControl in controls) 
            {
                // A direct match at this level is returned before any of its own children are
                // searched.
                if (curControl is UltraDropDown && curControl.Name.Equals(name))
                {
                    return (UltraDropDown)curControl;
                }
                else
                {
                    // Search the children
                    //
                    if (curControl.Controls.Count > 0 & recursive)
                    {
                        // Recursion stops at the first subtree that yields a match, and later
                        // siblings are not searched.
                        ctrl = this.SearchForDropDownWithName( curControl.Controls, name, true );
                        if (ctrl != null)
                            break; // We're done here..
					}
                }
            }
            return ctrl;
        }
        #endregion // FindDropDownFromName
        
		#region UnboundRelativePosition

		/// <summary>
		/// Gives the position of an unbound column among the unbound columns, or -1 for a bound
		/// column. For example, with 5 bound columns, the column at index 7 gets position 2. This
		/// assumes bound columns come first in the collection. Without a band, the last computed
		/// value is returned.
		/// </summary>
		internal int UnboundRelativePosition
		{
			get
			{
				if ( this.IsBound )
					return -1;

				if ( null == this.band )
					return this.unboundRelativePosition;

				// The result is cached so it can still be returned after the column has been
				// detached from its band.
				this.unboundRelativePosition = this.Index - this.band.Columns.BoundColumnsCount;

				return this.unboundRelativePosition;
			}
		}

		#endregion // UnboundRelativePosition

		#region EditorOwnerInfo

		internal EmbeddableEditorOwnerInfo EditorOwnerInfo
		{
			get 
			{
				// Created lazily, and a single instance is kept for the lifetime of the column.
				if ( null == this.editorOwnerInfo )
					this.editorOwnerInfo = new EmbeddableEditorOwnerInfo( this );

				return this.editorOwnerInfo; 
			}
		}

		#endregion // EditorOwnerInfo

		#region EMBEDDABLE_EDITOR_TYPE_SUB_CLASS_FACTORY_METHODS

		#region GetDefaultEditorWithCombo

		internal EditorWithCombo GetDefaultEditorWithCombo()
		{
			// Created lazily, with no owner, and reused on every call.
			if ( null == this.defaultEditorWithCombo )
				this.defaultEditorWithCombo = new EditorWithCombo( );

			return this.defaultEditorWithCombo;
		}

		#endregion // GetDefaultEditorWithCombo

		#region GetCachedEditor

		/// <summary>
		/// Returns a cached editor for the specified column style or creates a new editor and returns it.
		/// </summary>
		/// <param name="desiredEditorType"></param>
		/// <param name="style"></param>
		/// <param name="defOwnerSettings"></param>
		/// <returns></returns>
		private EmbeddableEditorBase GetCachedEditor( Type desiredEditorType, ColumnStyle style, out Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings defOwnerSettings )
		{
			// If we already created an editor for the given style then return it, otherwise create a new editor.
			//
			EmbeddableEditorBase ret = this.lastCachedStyleEditor;
			// Only one editor is cached: the one for the most recent style. It is reused only when
			// the style and editor type match and the cached editor still has default owner
			// settings. Otherwise a new editor replaces the cache.
			if ( null != ret && style == this.lastCachedStyle && ret.GetType( ) == desiredEditorType )
			{
				Infragistics.Win.UltraWinEditors.DefaultEditorOwner prevOwner = ret.DefaultOwner as Infragistics.Win.UltraWinEditors.DefaultEditorOwner;
				if ( null != prevOwner && null != prevOwner.Settings )
				{
					defOwnerSettings = prevOwner.Settings;
					return ret;
				}
			}

			// The cached editor was not reusable, so a fresh owner and settings object are built.
			ret = null;

			defOwnerSettings = new Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings( );

			Infragistics.Win.UltraWinEditors.DefaultEditorOwner newOwner = new Infragistics.Win.UltraWinEditors.DefaultEditorOwner( defOwnerSettings );

			// An editor type not listed here leaves ret null. That null is still cached and
			// returned.
			if ( typeof(Infragistics.Win.DateTimeEditor) == desiredEditorType )			
				ret = new Infragistics.Win.DateTimeEditor( newOwner );
			else if ( typeof(Infragistics.Win.EditorWithMask) == desiredEditorType ) 
				ret =  new Infragistics.Win.EditorWithMask( newOwner );
			else if ( typeof(Infragistics.Win.FontNameEditor) == desiredEditorType ) 
				ret = new Infragistics.Win.FontNameEditor( newOwner );
			else if ( typeof(Infragistics.Win.ColorPickerEditor) == desiredEditorType )
				ret = new Infragistics.Win.ColorPickerEditor( newOwner );
			else if ( typeof(Infragistics.Win.EmbeddableImageRenderer) == desiredEditorType )
				ret = new Infragistics.Win.EmbeddableImageRenderer( newOwner );
			else if ( typeof(Infragistics.Win.TimeZoneEditor) == desiredEditorType )
				ret = new Infragistics.Win.TimeZoneEditor( newOwner );
			else if ( typeof(Infragistics.Win.EditorWithCombo) == desiredEditorType )
				ret = new Infragistics.Win.EditorWithCombo( newOwner );
			else if ( typeof(Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor) == desiredEditorType )
				ret = new Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor( ColumnStyle.FormattedTextEditor == style, newOwner );
			else if ( typeof(Infragistics.Win.TrackBarEditor) == desiredEditorType )
				ret = new Infragistics.Win.TrackBarEditor( newOwner );
			else if ( typeof(Infragistics.Win.RadioButtonEditor) == desiredEditorType )
				ret = new Infragistics.Win.RadioButtonEditor( newOwner );

			// The editor for one style replaces the editor for the previous style. Switching
			// styles back and forth therefore creates a new editor on each switch.
			this.lastCachedStyleEditor = ret;
			this.lastCachedStyle = style;

			return ret;
		}

		#endregion // GetCachedEditor

		#region GetDefaultEditor

		internal EmbeddableEditorBase GetDefaultEditor( UltraGridRow row )
		{				
			// The underlying type is used so that a nullable data type resolves to its base type
			// for the checks at the end.
			Type type = Infragistics.Win.Utilities.GetUnderlyingType( this.DataType );

			ColumnStyle resolvedStyle = this.GetStyleResolved( row );
		
			// this is done to support existing property
			// heros in VB and C++ that used Edit instead of
			// the new EditButton. We need to do this also 
			// in the painter and element and physical editor
			// factories and functions are written
			//
			if ( ColumnStyle.Default == this.style && ColumnStyle.Edit == resolvedStyle )
			{
				// When the column style is Default but resolves to Edit, it is treated as Default.
				// That lets the data type and value list choose the editor below.
				resolvedStyle = ColumnStyle.Default;				
			}
		
			EmbeddableEditorBase ret = null;
		
			switch ( resolvedStyle )
			{
			case ColumnStyle.Edit:
			case ColumnStyle.EditButton:				
				// The masked editor is used only for single-line cells that have a mask.
				// Multi-line cells always get the plain text editor.
				ret = this.HasMask && ! this.IsCellMultiLine ? this.Layout.EditorWithMask : this.Layout.EditorWithText;
				break;

			case ColumnStyle.TriStateCheckBox:
				ret = this.Layout.CheckEditorTriState;
				break;
			case ColumnStyle.CheckBox:
				ret = this.Layout.CheckEditor;
				break;
			case ColumnStyle.DropDownCalendar:
				ret = this.Layout.DateTimeEditor;
				break;
			
				// Radio Button by Band
			case ColumnStyle.RadioButtonByBand:
			case ColumnStyle.RadioButtonByRowsCollection:
				ret = this.Layout.RadioButtonEditor;
				break;
			

			case ColumnStyle.Date:
			case ColumnStyle.DateWithoutDropDown:
			case ColumnStyle.DateWithSpin:

			case ColumnStyle.DateTime:
			case ColumnStyle.DateTimeWithoutDropDown:
			case ColumnStyle.DateTimeWithSpin:

			case ColumnStyle.Time:
			case ColumnStyle.TimeWithSpin:
			{
				Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings ownerSettings;

				EmbeddableEditorBase editorBase = this.GetCachedEditor( typeof(Infragistics.Win.DateTimeEditor), resolvedStyle, out ownerSettings );

				Infragistics.Win.DateTimeEditor dateTimeEditor = (Infragistics.Win.DateTimeEditor)editorBase;

				// The cached editor is shared across calls, so the button and mask settings are
				// reset to their defaults here before each style applies its own overrides.
				dateTimeEditor.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
				dateTimeEditor.SetSpinButtonDisplayStyle( Infragistics.Win.ButtonDisplayStyle.Never );
				dateTimeEditor.SpinButtonAlignment = Infragistics.Win.ButtonAlignment.Right;

				// The mask is cleared first so that Date styles keep no mask left over from a
				// DateTime or Time style.
				ownerSettings.MaskInput = null;

				// MaskInputRules
				if ( ColumnStyle.DateTime == resolvedStyle || ColumnStyle.DateTimeWithoutDropDown == resolvedStyle 
					|| ColumnStyle.DateTimeWithSpin == resolvedStyle )
				{
					// DateTime styles get a combined date and time mask. Plain Date styles have no
					// mask input set here.
					ownerSettings.MaskInput = "{date} {time}";
				}

				if ( ColumnStyle.Time == resolvedStyle || ColumnStyle.TimeWithSpin == resolvedStyle )
				{
					ownerSettings.MaskInput = "{time}";
				}

				if ( ColumnStyle.DateWithoutDropDown == resolvedStyle ||
					ColumnStyle.DateTimeWithoutDropDown == resolvedStyle ||
					ColumnStyle.Time == resolvedStyle ||
					ColumnStyle.TimeWithSpin == resolvedStyle )
				{
					// Styles without a drop-down, and the Time styles, hide the calendar button.
					dateTimeEditor.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
				}

				if ( ColumnStyle.DateWithSpin == resolvedStyle || 
					ColumnStyle.TimeWithSpin == resolvedStyle ||
					ColumnStyle.DateTimeWithSpin == resolvedStyle )
				{
					// Spin styles replace the drop-down button with a spin button on the right.
					dateTimeEditor.DropDownButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Never;
					dateTimeEditor.SetSpinButtonDisplayStyle( Infragistics.Win.ButtonDisplayStyle.Always );
					dateTimeEditor.SpinButtonAlignment = Infragistics.Win.ButtonAlignment.Right;
				}

				ret = dateTimeEditor;
				break;
			}				

			case ColumnStyle.Double:
			case ColumnStyle.DoubleWithSpin:
			case ColumnStyle.DoubleNonNegative:
			case ColumnStyle.DoubleNonNegativeWithSpin:
			case ColumnStyle.DoublePositive:
			case ColumnStyle.DoublePositiveWithSpin:
			{
				Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings ownerSettings;

				EmbeddableEditorBase editorBase = this.GetCachedEditor( typeof(Infragistics.Win.EditorWithMask), resolvedStyle, out ownerSettings );

				Infragistics.Win.EditorWithMask editorWithMask = (Infragistics.Win.EditorWithMask)editorBase;

				bool dblIsNegativeVal = ( ColumnStyle.Double == resolvedStyle || ColumnStyle.DoubleWithSpin == resolvedStyle );

				// Signed styles allow negatives. For example, Double gives "{double:-9}", while
				// DoublePositive gives "{double:9}".
				ownerSettings.MaskInput = "{double:" + ( dblIsNegativeVal ? "-" : "" ) + "9}";
													
				// Spin buttons are turned off first, because the cached editor may still have them
				// from a previous WithSpin style.
				editorWithMask.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.None;

				// The constraint is cleared before the Positive or NonNegative minimum is applied,
				// so that an earlier minimum does not carry over.
				ownerSettings.ValueConstraint = null;

				if ( ColumnStyle.DoublePositive == resolvedStyle || ColumnStyle.DoublePositiveWithSpin == resolvedStyle )
				{
					// Positive excludes zero. NonNegative, below, allows zero.
					ownerSettings.ValueConstraint.MinExclusive = 0.0D;                          				
				}
				else if ( ColumnStyle.DoubleNonNegative == resolvedStyle || ColumnStyle.DoubleNonNegativeWithSpin == resolvedStyle )
				{
					ownerSettings.ValueConstraint.MinInclusive = 0.0D;
				}

				if ( ColumnStyle.DoubleWithSpin == resolvedStyle || ColumnStyle.DoublePositiveWithSpin == resolvedStyle || 
					ColumnStyle.DoubleNonNegativeWithSpin == resolvedStyle )
				{
					editorWithMask.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.OnRight;
				}

				editorWithMask.TabNavigation = Infragistics.Win.MaskedEditTabNavigation.NextControl;

				ret = editorWithMask;
				break;
			}				

			case ColumnStyle.Integer:
			case ColumnStyle.IntegerWithSpin:
			case ColumnStyle.IntegerPositive:
			case ColumnStyle.IntegerPositiveWithSpin:
			case ColumnStyle.IntegerNonNegative:
			case ColumnStyle.IntegerNonNegativeWithSpin:
			{
				Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings ownerSettings;

				EmbeddableEditorBase editorBase = this.GetCachedEditor( typeof(Infragistics.Win.EditorWithMask), resolvedStyle, out ownerSettings );

				Infragistics.Win.EditorWithMask editorWithMask = (Infragistics.Win.EditorWithMask)editorBase;

				bool intIsNegativeVal = ( ColumnStyle.Integer == resolvedStyle || ColumnStyle.IntegerWithSpin == resolvedStyle );
					
				// This gives ten digit positions, with a leading "-" only for the signed Integer
				// styles. For example, IntegerPositive gives "nnnnnnnnnn".
				ownerSettings.MaskInput = ( intIsNegativeVal ? "-" : "" ) + "nnnnnnnnnn";
				
				editorWithMask.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.None;

				ownerSettings.ValueConstraint = null;

				if ( ColumnStyle.IntegerPositive == resolvedStyle || ColumnStyle.IntegerPositiveWithSpin == resolvedStyle )
				{
					// Positive excludes zero. NonNegative allows zero.
					ownerSettings.ValueConstraint.MinExclusive = 0;                          				
				}
				else if ( ColumnStyle.IntegerNonNegative == resolvedStyle || ColumnStyle.IntegerNonNegativeWithSpin == resolvedStyle )
				{
					ownerSettings.ValueConstraint.MinInclusive = 0;
				}

				if ( ColumnStyle.IntegerWithSpin == resolvedStyle || ColumnStyle.IntegerPositiveWithSpin == resolvedStyle || 
					ColumnStyle.IntegerNonNegativeWithSpin == resolvedStyle )
				{
					editorWithMask.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.OnRight;
				}

				ret = editorWithMask;            
				break;
			}
			
			case ColumnStyle.Currency:
			case ColumnStyle.CurrencyNonNegative:
			case ColumnStyle.CurrencyPositive:
			{

				Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings ownerSettings;

				EmbeddableEditorBase editorBase = this.GetCachedEditor( typeof(Infragistics.Win.EditorWithMask), resolvedStyle, out ownerSettings );

				Infragistics.Win.EditorWithMask editorWithMask = (Infragistics.Win.EditorWithMask)editorBase;

				bool isCurrencyNeg = ( ColumnStyle.Currency == resolvedStyle);

				// Only the plain Currency style allows negatives, through "{currency:-9}".
				ownerSettings.MaskInput = "{currency:" + (isCurrencyNeg ? "-" : "") + "9}"; 
					
				editorWithMask.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.None;

				ownerSettings.ValueConstraint = null;

				if ( ColumnStyle.CurrencyPositive == resolvedStyle )
				{
					// This Decimal constructor builds zero with a scale of one, so the value is
					// 0.0 in decimal.
					ownerSettings.ValueConstraint.MinExclusive = new Decimal(0, 0, 0, false, 1);                         				
				}
				else if ( ColumnStyle.CurrencyNonNegative == resolvedStyle )
				{
					ownerSettings.ValueConstraint.MinInclusive = new Decimal(0, 0, 0, false, 1);
				}

				editorWithMask.TabNavigation = Infragistics.Win.MaskedEditTabNavigation.NextControl;

				ret = editorWithMask;
                
				break;
			}
			
			case ColumnStyle.Color:
			{
				Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings ownerSettings;

				ret = this.GetCachedEditor( typeof(Infragistics.Win.ColorPickerEditor), resolvedStyle, out ownerSettings );
				break;
			}
			
			case ColumnStyle.Image:
			{
				Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings ownerSettings;

				EmbeddableEditorBase editorBase = this.GetCachedEditor( typeof(Infragistics.Win.EmbeddableImageRenderer), resolvedStyle, out ownerSettings );

				Infragistics.Win.EmbeddableImageRenderer embeddableImageRenderer = (Infragistics.Win.EmbeddableImageRenderer)editorBase;
				
				// The plain Image style turns the shadow off. ImageWithShadow leaves the
				// renderer's own setting in place.
				embeddableImageRenderer.DrawBorderShadow = false;

				ret = embeddableImageRenderer;
				break;
			}
			
			case ColumnStyle.ImageWithShadow:
			{
				Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings ownerSettings;

				EmbeddableEditorBase editorBase = this.GetCachedEditor( typeof(Infragistics.Win.EmbeddableImageRenderer), resolvedStyle, out ownerSettings );

				Infragistics.Win.EmbeddableImageRenderer embeddableImageRenderer = (Infragistics.Win.EmbeddableImageRenderer)editorBase;

				ret = embeddableImageRenderer;
				break;
			}
			
			case ColumnStyle.TimeZone:
			{
				Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings ownerSettings;

				ret = this.GetCachedEditor( typeof(Infragistics.Win.TimeZoneEditor), resolvedStyle, out ownerSettings );
				break;
			}

		    case ColumnStyle.Font:
			    {
                    Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings ownerSettings;

                    ret = this.GetCachedEditor(typeof(Infragistics.Win.FontNameEditor), resolvedStyle, out ownerSettings );					
                    break;
			    }

            case ColumnStyle.URL:
            case ColumnStyle.FormattedText:
            case ColumnStyle.FormattedTextEditor:
            {
                Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings ownerSettings;

				EmbeddableEditorBase editorBase = this.GetCachedEditor( typeof(Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor), resolvedStyle, out ownerSettings );

                bool forURLStyle = ColumnStyle.URL == resolvedStyle;

                Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor editor = (Infragistics.Win.FormattedLinkLabel.FormattedLinkEditor)editorBase;

                // URL and the two formatted-text styles share one editor type. Only how the value
                // is treated differs.
                if ( forURLStyle )
				    editor.TreatValueAs = Infragistics.Win.TreatValueAs.URL;
                else
				    editor.TreatValueAs = Infragistics.Win.TreatValueAs.FormattedText;

                ret = editor;

                break;
            }
        
            case ColumnStyle.TrackBar:
            {
                Infragistics.Win.UltraWinEditors.DefaultEditorOwnerSettings ownerSettings;

                ret = this.GetCachedEditor( typeof(Infragistics.Win.TrackBarEditor), resolvedStyle, out ownerSettings );
                break;
            }

			case ColumnStyle.Default:
			case ColumnStyle.DropDown:
			case ColumnStyle.DropDownList:
			case ColumnStyle.DropDownValidate:
			case ColumnStyle.Button:
				// These styles pick no editor here. They fall through to the data-type checks
				// below.
				break;
			}

			if ( null == ret )
			{
				// 10/8/04
				// If the column has active formulas then return the EditorWithText. We need the EditorWithText
				// for example so we can copy cell contents into the cell. We don't have a mechanism specified
				// for custom editors to handle copy cell contents.
				//
				if ( this.HasActiveFormula )										
					ret = this.Layout.EditorWithText;
				
				else if ( null != this.GetValueList( row ) )					
					ret = this.GetDefaultEditorWithCombo();
				
					// 8/21/02 added IsCellMultiLine
				else if ( this.HasMask && ! this.IsCellMultiLine )
					ret = this.Layout.EditorWithMask;
				else
				{
					if ( typeof(string) == type )
					{
						ret = this.Layout.EditorWithText;
					}

					else if ( typeof(bool) == type )
					{
						ret = this.Layout.CheckEditor;
					}
				
					else if ( typeof(System.DateTime) == type )
					{
						ret = this.Layout.DateTimeEditor;
					}
				
					else if ( typeof(System.Drawing.Color) == type )
					{
						ret = this.Layout.ColorPickerEditor;
					}
				
					else if ( typeof(System.Drawing.Image) == type ||
							  typeof(System.Drawing.Image).IsAssignableFrom( type ) )
					{
						// Image types return right away. Any type assignable to Image, such as a
						// Bitmap, uses the image renderer.
						return this.Layout.ImageRenderer;									
					}
					else
					{
						// Any other data type uses the plain text editor, so a non-null editor is
						// always returned from this fallback.
						ret = this.Layout.EditorWithText;
					}
				}
			}

			return ret;
		}

		#endregion // GetDefaultEditor

		// Added support for Editor Control. You can now specify cell editor independent of the 
		// embeddable editor assigned to the column.
		//
		#region DirtyDefaultEditor

		internal void DirtyDefaultEditor( )
		{
			this.defaultEditorDirtyFlag = true;

			this.verifyEditorVersionNumber++;

			// Added support for Editor Control. You can now specify cell editor independent 
			// of the embeddable editor assigned to the column. So reset the last cached embeddable
			// editor.
			//
			this.lastEmbeddableEditor = null;

			// Bump the cell child element version number of the layout so cell elements can know 
			// if the child elements in them are up to date or not.
			//
			if ( null != this.Layout )
			{
				// The cache version is bumped so that cell elements built with the previous editor
				// know their child elements are out of date.
				this.Layout.BumpCellChildElementsCacheVersion( );
				this.Layout.DirtyGridElement( );
			}
		}

		#endregion // DirtyDefaultEditor

		// Added IsEditorAppropriate method on the column. It checks to see if the given editor is
		// appropriate for the column data type.
		//
		#region IsEditorAppropriate

		internal bool IsEditorAppropriate( Infragistics.Win.EmbeddableEditorBase editor )
		{
			// A column with no band or no layout accepts any editor, including null.
			if ( null == this.Band || null == this.Band.Layout )
				return true;

			if ( null != editor )
			{
				Type dataType = this.DataType;

				return IsEditorAppropriate( editor, dataType );
			}

			// When the column has a layout, a null editor is never appropriate.
			return false;
		}

		#endregion // IsEditorAppropriate
		#endregion // EMBEDDABLE_EDITOR_TYPE_SUB_CLASS_FACTORY_METHODS
	}

	#endregion // UltraGridColumn
}
