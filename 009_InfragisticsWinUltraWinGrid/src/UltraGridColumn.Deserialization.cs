/*
 * Rebuilds a grid column from a SerializationInfo. The deserializing constructor first resets the
 * column and clears its band reference, then walks every serialized entry, matching its name
 * against known setting names and storing the converted value in a field or through a property.
 * Names that match no case are skipped. When several names feed one setting (FieldLen and
 * MaxLength, MinDate and MinValue, Case and CharacterCasing), the entry read last wins. Some cases
 * depend on state set by entries read earlier, and after the loop the editor control name is moved
 * into the editor component name when the latter is missing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Layout;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;
using SerializationUtils = Infragistics.Shared.Serialization.Utils;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// Represents configurable settings for a column.
    /// </summary>
    [ DefaultProperty( "Key" ), 
    TypeConverter(typeof(UltraGridColumn.UltraGridColumnTypeConverter)), 
    System.ComponentModel.Design.Serialization.DesignerSerializer(
    "Infragistics.Win.Design.SubObjectCodeDomSerializer`1[" +
    "Infragistics.Win.UltraWinGrid.UltraGridColumn], " +
    "Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
    "System.ComponentModel.Design.Serialization.CodeD" +
    "omSerializer, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
    [Serializable()]
    public partial class UltraGridColumn : KeyedSubObjectBase, ISerializable,
         IValueListsCollectionProvider, ILayoutChildItem, IGridBagConstraint,
        IEditType,
        IFormulaProvider,
        IFormulaProviderEx,
        IProvideRowLayoutColumnInfo
    {
        /// <summary>
        /// Called during deserialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected UltraGridColumn( SerializationInfo info, StreamingContext context )
        {
            // Resetting first means that any setting absent from the stream keeps the value Reset
            // leaves, because the switch below only assigns when a matching entry is met.
            this.Reset( );

            // We don't serialize the band. The band serializes all of its
            // columns. This is so that the deserialization can correctly
            // derserialize everything else without having to worry about
            // the order the columns are serialized in.
            //
            // In some rare cases 'band' could be set by now (as part of
            // IUltraControlSubObject implementation), so set it to null.
            //
            this.band = null;

            // Entries are visited in stream order, not in the order of the cases below, so any
            // case that reads other column state sees only what earlier entries (or Reset) have
            // set.
            SerializationInfoEnumerator enumerator = info.GetEnumerator();
            while (enumerator.MoveNext())
            {
                SerializationEntry entry = enumerator.Current;
				string serializedPropName = entry.Name;

                // The match is an exact, case-sensitive string comparison, and there is no default
                // branch, so an entry with any other name is ignored without error.
                switch (serializedPropName)
                {
                    case "SortIndicator":
                        // Most cases pass the column's current value, as left by Reset or an
                        // earlier entry, as the third argument. The appearance holder cases pass
                        // null instead.
                        this.sortIndicator = (SortIndicator)SerializationUtils.DeserializeProperty( entry, typeof( SortIndicator ), this.sortIndicator );
                        break;
                    case "CellAppearanceHolder":
                        this.cellAppearanceHolder = (AppearanceHolder)SerializationUtils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
                    case "CellButtonAppearanceHolder":
                        this.cellButtonAppearanceHolder = (AppearanceHolder)SerializationUtils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
                        break;
                    case "Format":                        
						// Format is written to the field directly, while some neighbouring
						// settings, such as CellActivation, are written through their property
						// setters.
						this.format = (string)SerializationUtils.DeserializeProperty( entry, typeof( string ), this.format );                        
						break;						
                    case "CellActivation":
                        // Here the property getter supplies the third argument and the property
                        // setter stores the result, rather than the field being used on both
                        // sides.
                        this.CellActivation = (Activation)SerializationUtils.DeserializeProperty(entry, typeof(Activation), this.CellActivation);
                        break;
                    case "AutoEdit":
                        // AutoEdit has no field of its own. It is converted to a bool and used
                        // only to adjust the auto-complete mode.
                        bool da = (bool)ConvertValue(entry.Value, typeof(bool));
						// A false AutoEdit sets the mode to None only while the mode is still
						// Default. If an AutoCompleteMode entry was read earlier, it is kept. If
						// one comes later, it overwrites None.
						if ( !da && this.autoCompleteMode == AutoCompleteMode.Default )
							this.AutoCompleteMode = AutoCompleteMode.None;
                        break;
                    case "AutoCompleteMode":
                        this.AutoCompleteMode = (AutoCompleteMode)SerializationUtils.DeserializeProperty(entry, typeof(AutoCompleteMode), this.AutoCompleteMode);
                        break;
                    case "AutoSizeEdit":
                        this.AutoSizeEdit = (DefaultableBoolean)SerializationUtils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.AutoSizeEdit);
                        break;
                    case "ButtonDisplayStyle":
                        this.ButtonDisplayStyle = (ButtonDisplayStyle)SerializationUtils.DeserializeProperty(entry, typeof(ButtonDisplayStyle), this.ButtonDisplayStyle);
                        break;
                    case "Case":
                        // The Case entry is read as a Case value, with the current character
                        // casing converted to Case as the third argument, and then converted back
                        // to CharacterCasing for storage.
                        Case c = (Case)SerializationUtils.DeserializeProperty(entry, typeof(Case), GridUtils.CharacterCasingToCase(this.characterCasing)); 
                        // A CharacterCasing entry read after this one replaces the converted
                        // value, since both write the same field.
                        this.characterCasing = GridUtils.CaseToCharacterCasing(c);
                        break;
                    case "CharacterCasing":
                        // This case stores the Windows Forms CharacterCasing directly, with no
                        // conversion through Case.
                        this.characterCasing = (System.Windows.Forms.CharacterCasing)SerializationUtils.DeserializeProperty(entry, typeof(System.Windows.Forms.CharacterCasing), this.characterCasing);
                        break;
                    case "CellMultiLine":
                        this.CellMultiLine = (DefaultableBoolean)SerializationUtils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.CellMultiLine);
                        break;					
                    case "ColSpan":
                        // ColSpan is read and cast as a short, matching the type passed to
                        // DeserializeProperty.
                        this.ColSpan = (short)SerializationUtils.DeserializeProperty(entry, typeof(short), this.ColSpan);
                        break;						
                    case "DataType":
                        // See if the type name was serialized to see if we need to load a type that's not built in.
						//
                        string typeName = (string)SerializationUtils.DeserializeProperty(entry, typeof(string), null);
                        // DataType is applied only when a name was read and IsBound is false at
                        // this point in the stream. Bound columns keep the data type they already
                        // have.
                        if (null != typeName && !this.IsBound)
                        {
                            // Type.GetType with a name that is not assembly-qualified searches
                            // only the calling assembly and the core library. A System.Drawing
                            // type name alone can therefore come back null.
                            this.dataType = Type.GetType(typeName);
                            // On a null result, three System.Drawing names are mapped by hand. For
                            // example, "System.Drawing.Bitmap" fails the lookup above and is then
                            // set to typeof(Bitmap).
                            if (null == this.dataType)
                            {
                                if ("System.Drawing.Color" == typeName)
                                    this.dataType = typeof(System.Drawing.Color);
                                else if ("System.Drawing.Image" == typeName)
                                    this.dataType = typeof(System.Drawing.Image);
                                else if ("System.Drawing.Bitmap" == typeName)
                                    this.dataType = typeof(System.Drawing.Bitmap);
                            }
                        }
                        break;
                    case "DataType2":
                        // DataType2 carries a Type object rather than a name, so no name lookup is
                        // needed. The current data type is passed as the third argument.
                        Type dt = (Type)SerializationUtils.DeserializeProperty(entry, typeof(Type), this.dataType);
                        // A null result is ignored, so this entry cannot clear a type already set
                        // by DataType. The same IsBound rule applies.
                        if (null != dt && !IsBound)
                            this.dataType = dt;
                        break;
                    case "FieldLen":
                        // FieldLen and MaxLength both set MaxLength through the property. If both
                        // are present, the later entry wins.
                        this.MaxLength = (int)SerializationUtils.DeserializeProperty(entry, typeof(int), this.MaxLength);
                        break;
                    case "MaxLength":
                        this.MaxLength = (int)SerializationUtils.DeserializeProperty(entry, typeof(int), this.MaxLength);
                        break;
                    case "Header":
                        // The header object is restored as a whole, with null as the third
                        // argument, and replaces whatever Reset left in the field.
                        this.header = (ColumnHeader)SerializationUtils.DeserializeProperty(entry, typeof(ColumnHeader), null);
                        break;
                    case "Hidden":
                        this.Hidden = (bool)SerializationUtils.DeserializeProperty(entry, typeof(bool), this.Hidden);
                        break;
                    case "HiddenWhenGroupBy":
                        this.HiddenWhenGroupBy = (DefaultableBoolean)SerializationUtils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.HiddenWhenGroupBy);
                        break;

                    case "ImeMode":
                        this.imeMode = (System.Windows.Forms.ImeMode)SerializationUtils.DeserializeProperty(entry, typeof(System.Windows.Forms.ImeMode), this.imeMode);

                        break;
                    case "Key":
						// Key goes through its property setter rather than a field, like Hidden
						// and Width nearby.
						this.Key = (string)SerializationUtils.DeserializeProperty(entry, typeof(string), this.Key);
						break;
                    case "Level":
                        // The level is restored straight into its field as an int.
                        this.level = (int)SerializationUtils.DeserializeProperty(entry, typeof(int), this.level);
                        break;
                    case "LockedWidth":
                        this.LockedWidth = (bool)SerializationUtils.DeserializeProperty(entry, typeof(bool), this.LockedWidth);
                        break;
                    case "MaskClipMode":
                        this.MaskClipMode = (MaskMode)SerializationUtils.DeserializeProperty(entry, typeof(MaskMode), this.MaskClipMode);
                        break;
                    case "MaskDataMode":
                        this.MaskDataMode = (MaskMode)SerializationUtils.DeserializeProperty(entry, typeof(MaskMode), this.MaskDataMode);
                        break;
                    case "MaskDisplayMode":
                        this.MaskDisplayMode = (MaskMode)SerializationUtils.DeserializeProperty(entry, typeof(MaskMode), this.MaskDisplayMode);
                        break;
                    case "MaskInput":
                        this.MaskInput = (string)SerializationUtils.DeserializeProperty(entry, typeof(string), this.MaskInput);
                        break;
                    case "MaxDate":
                        // MaxDate and MaxValue both set MaxValue, read with
                        // DeserializeObjectProperty, which takes no target type. The later of the
                        // two entries wins.
                        this.MaxValue = SerializationUtils.DeserializeObjectProperty(entry);
                        break;

                    case "MinWidth":
						// MinWidth and MaxWidth are each set through their properties as the
						// entries arrive, so neither value is checked against the other here.
						this.MinWidth = (int)SerializationUtils.DeserializeProperty(entry, typeof(int), this.MinWidth);
						break;
					case "MaxWidth":
						this.MaxWidth = (int)SerializationUtils.DeserializeProperty(entry, typeof(int), this.MaxWidth);
						break;

					case "MinDate":
                        // MinDate and MinValue both set MinValue, and the later of the two entries
                        // wins.
                        this.MinValue = SerializationUtils.DeserializeObjectProperty(entry);
                        break;
                    case "Nullable":
                        this.Nullable = (Nullable)SerializationUtils.DeserializeProperty(entry, typeof(Nullable), this.Nullable);
                        break;
                    case "PromptChar":
                        this.PromptChar = (char)SerializationUtils.DeserializeProperty(entry, typeof(char), this.PromptChar);
                        break;
                    case "PadChar":
                        this.PadChar = (char)SerializationUtils.DeserializeProperty(entry, typeof(char), this.PadChar);
                        break;
                    case "ProportionalResize":
                        this.ProportionalResize = (bool)SerializationUtils.DeserializeProperty(entry, typeof(bool), this.ProportionalResize);
                        break;
                    case "Style":
                        this.Style = (ColumnStyle)SerializationUtils.DeserializeProperty(entry, typeof(ColumnStyle), this.Style);
                        break;
                    case "TabStop":
                        this.tabStop = (bool)SerializationUtils.DeserializeProperty(entry, typeof(bool), this.tabStop);
                        break;
                    case "Tag":
                        // Tag is handed to DeserializeTag with the whole entry rather than being
                        // converted here.
                        this.DeserializeTag(entry);
                        break;
                    // The ValueList property is serialized instead of the ValueListsCollection.
                    //
                    case "ValueList":
                        // The ValueList object itself is restored and assigned through the
                        // property, with null as the third argument.
                        this.ValueList = (ValueList)SerializationUtils.DeserializeProperty(entry, typeof(ValueList), null);
                        break;
                    case "ValueListControl":
                        // Only the control's name and an id are restored here, as a string and an
                        // int, not a control object.
                        this.valueListControlName = (string)SerializationUtils.DeserializeProperty(entry, typeof(string), this.valueListControlName);
                        break;
                    case "ValueListId":
                        this.valueListId = (int)SerializationUtils.DeserializeProperty(entry, typeof(int), this.valueListId);
                        break;
                    case "VertScrollBar":
                        this.VertScrollBar = (bool)SerializationUtils.DeserializeProperty(entry, typeof(bool), this.VertScrollBar);
                        break;
                    case "Width":
                        // Width is set through its property, so any MinWidth or MaxWidth entries
                        // read earlier are already on the column when it is assigned.
                        this.Width = (int)SerializationUtils.DeserializeProperty(entry, typeof(int), this.Width);
                        break;
                    case "AllowGroupBy":
						this.allowGroupBy = (DefaultableBoolean)SerializationUtils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowGroupBy);
                        break;
                    case "UnboundRelativePosition":
						this.unboundRelativePosition = (int)SerializationUtils.DeserializeProperty(entry, typeof(int), this.unboundRelativePosition);
						break;
                    case "IsBound":
						// This case writes the bound field directly. DataType and DataType2
						// entries read IsBound when they are reached, so those met before this
						// entry do not see the value written here.
						this.bound = (bool)SerializationUtils.DeserializeProperty(entry, typeof(bool), this.bound);
						break;
					// The mask literals appearance holder is serialized as well.
					case "MaskListeralsAppearanceHolder":		
						// The entry name must match exactly as spelled here for the mask literals
						// holder to be restored.
						this.maskLiteralsAppearanceHolder = (AppearanceHolder)SerializationUtils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "MinValue":
						// This case writes the same property as MinDate, so whichever of the two
						// appears later in the stream is kept.
						this.MinValue = SerializationUtils.DeserializeObjectProperty(entry);
						break;
					case "MaxValue":
						this.MaxValue = SerializationUtils.DeserializeObjectProperty(entry);
						break;

					case "AllowRowFiltering":
						this.allowRowFiltering = (DefaultableBoolean)SerializationUtils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowRowFiltering );
						break;

                    case "AllowRowSummaries":
                        this.allowRowSummaries = (AllowRowSummaries)SerializationUtils.DeserializeProperty(entry, typeof(AllowRowSummaries), this.allowRowSummaries);
                        break;

					case "EditorControlName":
						this.editorControlName = (string)SerializationUtils.DeserializeProperty(entry, typeof(string), this.editorControlName);
						break;
					case "EditorComponentName":
						this.editorComponentName = (string)SerializationUtils.DeserializeProperty(entry, typeof(string), this.editorComponentName);
						break;

					case "RowLayoutColumnInfo":
						// The row layout info is restored as a whole object, with null as the
						// third argument.
						this.rowLayoutColumnInfo = (RowLayoutColumnInfo)SerializationUtils.DeserializeProperty( entry, typeof( RowLayoutColumnInfo ), null );
						break;

					case "AutoSizeMode":
                        this.autoSizeMode = (ColumnAutoSizeMode)SerializationUtils.DeserializeProperty(entry, typeof(ColumnAutoSizeMode), this.autoSizeMode);
                        break;

					case "NullText":
                        this.nullText = (string)SerializationUtils.DeserializeProperty(entry, typeof(string), this.nullText);
                        break;

					case "CellDisplayStyle":
						this.cellDisplayStyle = (CellDisplayStyle)SerializationUtils.DeserializeProperty(
							entry, typeof(CellDisplayStyle), this.cellDisplayStyle);
						break;

					case "DefaultCellValue":
						// The DefaultCellValue entry is stored in the defaultAddRowCellValue field
						// and read with no target type.
						this.defaultAddRowCellValue = SerializationUtils.DeserializeObjectProperty( entry );
						break;

					case "UseEditorMaskSettings":
						this.useEditorMaskSettings = (bool)SerializationUtils.DeserializeProperty( entry, typeof( bool ), this.useEditorMaskSettings );
						break;

					case "ShowInkButton":
                        // The property setter stores the value, while the third argument reads the
                        // showInkButton field directly.
                        this.ShowInkButton = (ShowInkButton)SerializationUtils.DeserializeProperty(entry, typeof(ShowInkButton), this.showInkButton);
                        break;

					case "ShowCalculatingText":
                        this.ShowCalculatingText = (DefaultableBoolean)SerializationUtils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.showCalculatingText);
                        break;

					case "FormulaErrorAppearance":
						this.formulaErrorAppearanceHolder = (AppearanceHolder)SerializationUtils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;

					case "Formula":
						// Formula is assigned through its property rather than its field.
						this.Formula = (string)SerializationUtils.DeserializeProperty( entry, typeof( string ), this.Formula );
						break;
					case "FormulaErrorValue":
						// The formula error value is read with DeserializeObjectProperty, which
						// takes no target type, so any object kind can be restored here.
						this.formulaErrorValue = SerializationUtils.DeserializeObjectProperty( entry );
						break;

					case "MergedCellContentArea":
						this.mergedCellContentArea = (MergedCellContentArea)SerializationUtils.DeserializeProperty( entry, typeof( MergedCellContentArea ), this.mergedCellContentArea );
						break;
					case "MergedCellStyle":
						this.mergedCellStyle = (MergedCellStyle)SerializationUtils.DeserializeProperty( entry, typeof( MergedCellStyle ), this.mergedCellStyle );
						break;
					case "MergedCellEvaluationType":
						this.mergedCellEvaluationType = (MergedCellEvaluationType)SerializationUtils.DeserializeProperty( entry, typeof( MergedCellEvaluationType ), this.mergedCellEvaluationType );
						break;
					case "MergedCellAppearance":
						this.mergedCellAppearanceHolder = (AppearanceHolder)SerializationUtils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;

					case "SupportDataErrorInfo":
						this.supportDataErrorInfo = (DefaultableBoolean)SerializationUtils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.supportDataErrorInfo );
						break;

					case "FilterEvaluationTrigger":
						this.filterEvaluationTrigger = (FilterEvaluationTrigger)SerializationUtils.DeserializeProperty( entry, typeof( FilterEvaluationTrigger ), this.filterEvaluationTrigger );
						break;

					case "FilterOperandStyle":
						this.filterOperandStyle = (FilterOperandStyle)SerializationUtils.DeserializeProperty( entry, typeof( FilterOperandStyle ), this.filterOperandStyle );
						break;

					case "FilterOperatorDefaultValue":
						this.filterOperatorDefaultValue = (FilterOperatorDefaultValue)SerializationUtils.DeserializeProperty( entry, typeof( FilterOperatorDefaultValue ), this.filterOperatorDefaultValue );
						break;

					case "FilterOperatorDropDownItems":
						this.filterOperatorDropDownItems = (FilterOperatorDropDownItems)SerializationUtils.DeserializeProperty( entry, typeof( FilterOperatorDropDownItems ), this.filterOperatorDropDownItems );
						break;

					case "FilterOperatorLocation":
						this.filterOperatorLocation = (FilterOperatorLocation)SerializationUtils.DeserializeProperty( entry, typeof( FilterOperatorLocation ), this.filterOperatorLocation );
						break;

					case "FilterCellAppearance":
						this.filterCellAppearanceHolder = (AppearanceHolder)SerializationUtils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;

					case "FilterOperatorAppearance":
						this.filterOperatorAppearanceHolder = (AppearanceHolder)SerializationUtils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;

					case "FilterComparisonType":
						this.filterComparisonType = (FilterComparisonType)SerializationUtils.DeserializeProperty( entry, typeof( FilterComparisonType ), this.filterComparisonType );
						break;

					case "FilterClearButtonVisible":
						this.filterClearButtonVisible = (DefaultableBoolean)SerializationUtils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.filterClearButtonVisible );
						break;

					case "MinLength":
						// MinLength passes -1 as the third argument instead of the column's
						// current value, unlike MaxLength above.
						this.MinLength = (int)SerializationUtils.DeserializeProperty(entry, typeof(int), -1);
						break;

					case "MaxValueExclusive":
						this.MaxValueExclusive = SerializationUtils.DeserializeObjectProperty(entry);
						break;
					case "MinValueExclusive":
						this.MinValueExclusive = SerializationUtils.DeserializeObjectProperty(entry);
						break;

					case "RegexPattern":
						// The cast uses "as", so a value that is not a string becomes null instead
						// of throwing.
						this.RegexPattern = SerializationUtils.DeserializeProperty(entry, typeof(string), null) as string;
						break;

					case "XsdSuppliedConstraints":
						// The setter is used, while the third argument comes from the
						// xsdSuppliedConstraints field.
						this.XsdSuppliedConstraints = (XsdConstraintFlags)SerializationUtils.DeserializeProperty(entry, typeof(XsdConstraintFlags), this.xsdSuppliedConstraints);
						break;

                    case "GroupByMode":
                        this.GroupByMode = (GroupByMode)SerializationUtils.DeserializeProperty(entry, typeof(GroupByMode), this.groupByMode);
                        break;
                    case "SortComparisonType":
                        this.SortComparisonType = (SortComparisonType)SerializationUtils.DeserializeProperty(entry, typeof(SortComparisonType), this.sortComparisonType);
                        break;

                        case "ColumnChooserCaption":
                            this.columnChooserCaption = (string)SerializationUtils.DeserializeProperty(entry, typeof(string), this.columnChooserCaption);
                            break;
                        case "ExcludeFromColumnChooser":
                            this.excludeFromColumnChooser = (ExcludeFromColumnChooser)SerializationUtils.DeserializeProperty(
                                entry, typeof(ExcludeFromColumnChooser), this.excludeFromColumnChooser);
                            break;
                    case "HiddenWhenGroupByOverride":
                        this.hiddenWhenGroupByOverride = (DefaultableBoolean)SerializationUtils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.hiddenWhenGroupByOverride);
                        break;

                        case "CellClickAction":
                            this.CellClickAction = (CellClickAction)SerializationUtils.DeserializeProperty(entry, typeof(CellClickAction), this.CellClickAction);
                        break;

						case "TabIndex":
							this.tabIndex = (int)SerializationUtils.DeserializeProperty(entry,
								typeof(int), this.tabIndex);
							break;

						case "InvalidValueBehavior":
							this.invalidValueBehavior = (InvalidValueBehavior)SerializationUtils.DeserializeProperty( entry, 
								typeof( InvalidValueBehavior ), this.invalidValueBehavior );
							break;

						case "IgnoreMultiCellOperation":
							this.IgnoreMultiCellOperation = (DefaultableBoolean)SerializationUtils.DeserializeProperty( entry,
								typeof(DefaultableBoolean), this.ignoreMultiCellOperation );
							break;

                    case "ValueBasedAppearance":
                        // The value-based appearance is cast to IValueAppearance after being read
                        // without a target type. A value of another type makes the cast throw.
                        this.ValueBasedAppearance = (IValueAppearance)SerializationUtils.DeserializeObjectProperty(entry);
                        break;

						case "ReserveSortIndicatorSpaceWhenAutoSizing":
                            this.reserveSortIndicatorSpaceWhenAutoSizing = (ReserveSortIndicatorSpaceWhenAutoSizing)SerializationUtils.DeserializeProperty(entry,
                                typeof(ReserveSortIndicatorSpaceWhenAutoSizing), this.reserveSortIndicatorSpaceWhenAutoSizing);
                            break;

						case "GroupByRowConnectorAppearance":
							// Unlike the other appearance holders above, the group-by row holders
							// pass their current holder rather than null as the third argument.
							this.groupByRowConnectorAppearanceHolder = (AppearanceHolder)SerializationUtils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.groupByRowConnectorAppearanceHolder );
							break;
						case "GroupByRowAppearance":
							this.groupByRowAppearanceHolder = (AppearanceHolder)SerializationUtils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.groupByRowAppearanceHolder );
							break;

						case "FilterOperandDropDownItems":
							this.filterOperandDropDownItems = (FilterOperandDropDownItems)SerializationUtils.DeserializeProperty( entry, typeof( FilterOperandDropDownItems ), this.filterOperandDropDownItems );
							break;

                        case "SortComparer":
                            // The SortComparer entry is stored in the comparer field as an
                            // IComparer, with the current comparer as the third argument.
                            this.comparer = (IComparer)SerializationUtils.DeserializeProperty(entry, typeof(IComparer), this.comparer);
                            break;

						case "GroupByComparer":
							this.groupByComparer = (IComparer)SerializationUtils.DeserializeProperty( entry, typeof( IComparer ), this.groupByComparer );
							break;

						case "GroupByEvaluator":
							this.groupByEvaluator = (IGroupByEvaluator)SerializationUtils.DeserializeProperty( entry, typeof( IGroupByEvaluator ), this.groupByEvaluator );
							break;

						case "RowFilterComparer":
							this.rowFilterComparer = (IComparer)SerializationUtils.DeserializeProperty( entry, typeof( IComparer ), this.rowFilterComparer );
							break;

						case "MergedCellEvaluator":
							this.mergedCellEvaluator = (IMergedCellEvaluator)SerializationUtils.DeserializeProperty(entry, typeof(IMergedCellEvaluator), this.mergedCellEvaluator);
							break;

						case "FilterComparisonStyle":
							this.filterComparisonStyle = (FilterComparisonStyle)SerializationUtils.DeserializeProperty(entry, typeof(FilterComparisonStyle), this.filterComparisonStyle);
							break;

						case "AutoSuggestFilterMode":
							// The AutoSuggestFilterMode entry is stored in the
							// autoCompleteFilterMode field.
							this.autoCompleteFilterMode = (AutoSuggestFilterMode)SerializationUtils.DeserializeProperty(entry, typeof(AutoSuggestFilterMode), this.autoCompleteFilterMode);
							break;

						case "TipStyleCell":
							this.tipStyleCell = (TipStyle)SerializationUtils.DeserializeProperty(entry, typeof(TipStyle), this.tipStyleCell);
							break;

						case "CustomFilterDialogCaption":
							this.customFilterDialogCaption = (string)SerializationUtils.DeserializeProperty( entry, typeof( string ), this.customFilterDialogCaption );
							break;

						case "InitialSortDirection":
							// The third argument is SortDirection.Default rather than the field's
							// current value.
							this.initialSortDirection = (SortDirection)SerializationUtils.DeserializeProperty( entry, typeof( SortDirection ), SortDirection.Default);
							break;

						case "HiddenWhenParentGroupCollapsed":
							// The generic overload takes the field by reference and writes into
							// it, so no assignment appears here.
							SerializationUtils.DeserializeProperty<bool>( entry, ref this.hiddenWhenParentGroupCollapsed );
							break;

						case "AutoEditMode":
							// The same by-reference form restores autoEditMode, which is separate
							// from the AutoEdit entry handled earlier.
							SerializationUtils.DeserializeProperty<DefaultableBoolean>(entry, ref this.autoEditMode);
							break;
                    }
                }

				// This check runs after every entry has been read, so the order of the editor name
				// entries in the stream does not matter.
				if ( this.editorComponentName == null || this.editorComponentName.Length == 0 )
				{
					// The control name moves into the component name. For example, a stream with
					// only EditorControlName "x" ends with editorComponentName "x" and
					// editorControlName null. When both names are present, both are kept.
					this.editorComponentName = this.editorControlName;
					this.editorControlName = null;
				}
        } // end of deserializing constructor
    }
}
