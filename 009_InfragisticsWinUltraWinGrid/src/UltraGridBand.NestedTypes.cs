namespace Infragistics.Win.UltraWinGrid
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using Infragistics.Win;
    using Infragistics.Shared;
    using System.Reflection;
    using Infragistics.Win.UltraWinGrid.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Security.Permissions;
    using System.Globalization;
    using System.Collections;
    using System.Collections.Generic;
    using Infragistics.Win.Layout;
    using Infragistics.Shared.Serialization;
    using System.Runtime.Serialization;

    #region UltraGridBand
    //
    /// <summary>
    /// Exposes the properties and methods specific to a band in the UltraGrid control.
    /// </summary>
    public partial class UltraGridBand : Infragistics.Shared.KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, Infragistics.Win.Layout.ILayoutGroup
    {
		#region UltraGridBandTypeConverter Class

		/// <summary>
		/// TypeConverter for UltraGridBand class/subclasses
		/// </summary>
		public sealed class UltraGridBandTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="destinationType">The <see cref="Type"/> to convert the value to.</param>
			/// <returns>true if the conversion is supported; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Claiming InstanceDescriptor support lets the designer serializer emit a
				// constructor call for the band in generated code instead of property-by-property
				// assignments.
				if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">An <see cref="ITypeDescriptorContext"/> that provides a format context.</param>
			/// <param name="culture">The <see cref="CultureInfo"/> to use as the current culture.</param>
			/// <param name="value">The <see cref="Object"/> to convert.</param>
			/// <param name="destinationType">The <see cref="Type"/> to convert the value to.</param>
			/// <returns>An <see cref="Object"/> that represents the converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if ( destinationType == null )
				{
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_20") );
				}
				
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is UltraGridBand )
				{
					// Instruct the codegenerator how to create an instance of this object.
					UltraGridBand band = (UltraGridBand)value;

					// Looks up the (string, int) constructor so the generated code can rebuild the
					// band from its Key and ParentIndex; if no such constructor exists, conversion
					// falls through to the base converter.
					ConstructorInfo info = typeof(UltraGridBand).GetConstructor(new Type[]{typeof(string), typeof(int)});

					if ( info != null )
					{
						// The false argument marks the description as incomplete, so the
						// serializer still writes the band's remaining properties after the
						// constructor call.
						return new InstanceDescriptor(info, new object[]{band.Key, band.ParentIndex}, false);
					}
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}

			/// <summary>
			/// Retrieves the properties of the value object
			/// </summary>
			/// <param name="context">Type descriptor context</param>
			/// <param name="value">Value to retrieve properties of</param>
			/// <param name="attributes">Attribute array</param>
			/// <returns>Property collection containing the object's properties.</returns>
			public override PropertyDescriptorCollection GetProperties(
				ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				// Start with the currently visible properties
				PropertyDescriptorCollection pd = base.GetProperties(context, value, attributes);

				UltraGridBand band = value as UltraGridBand;
				// Only bands whose layout belongs to a drop-down grid lose properties; every other
				// band gets the base collection unchanged, including when it is null.
				if (pd != null && band != null && band.Layout != null && band.Layout.Grid is UltraDropDownBase)
				{
					// Strip the following properties since they will never be used on
					// a bands related to a DropDown, DropDownList, or a UltraCombo because
					// this properties have no impact on behavior in this context.
					// - AddButtonCaption
					// - AddButtonToolTipText
					// - CardSettings
					// - CardView
					// - Expandable

					int filteredTotal = 0;
					// The first pass only counts survivors so the array can be sized exactly; both
					// passes must use the same FilterOutProperty test or the array will be over-
					// or under-filled.
					for (int i = 0; i < pd.Count; i++)
						if (!FilterOutProperty(pd[i]))
							filteredTotal ++;

					PropertyDescriptor[] properties = new PropertyDescriptor[filteredTotal];
					int propIndex = 0;
					for (int i = 0; i < pd.Count; i++)
					{
						if (!FilterOutProperty(pd[i]))
						{
							// found a property that needs to be in new collection
							properties[propIndex] = pd[i];
							propIndex++;
						}
					}

					return new PropertyDescriptorCollection(properties);
				}

				return pd;
			}

			private static bool FilterOutProperty(PropertyDescriptor pd)
			{
				// Matching is by DisplayName, so a property whose display name is localized or
				// changed will no longer be stripped.
				string name = pd.DisplayName;

				if (name == "AddButtonCaption" ||
					name == "AddButtonToolTipText" ||
					name == "CardSettings" ||
					name == "CardView" ||
					name == "Expandable")
				{
					return true;
				}

				return false;
			}

		}
		#endregion //UltraGridBandTypeConverter Class

		#region TraverseRowsCallback class

        internal partial class TraverseRowsCallback : IRowCallback
        {
            internal TraverseRowsCallback(UltraGridBand band, UltraGridColumn column, Hashtable hashTable,
                bool includeFilteredOutRows, RowsCollection rows)
            {
                this.band = band;
                this.column = column;
                this.hashTable = hashTable;
                this.includeFilteredOutRows = includeFilteredOutRows;

                // With AllRowsInBand the band-level filters decide visibility; otherwise the
                // filters of the given rows collection do, and with neither the filters stay null.
                this.columnFilters = RowFilterMode.AllRowsInBand == band.RowFilterModeResolved ?
                    band.ColumnFilters : rows != null ? rows.ColumnFilters : null;

                // include filtered out rows if we have an Or'd column filter
                if (this.columnFilters != null && this.columnFilters.LogicalOperator == FilterLogicalOperator.Or)
                    this.includeFilteredOutRows = true;
            }

            bool IRowCallback.ProcessRow(UltraGridRow row)
            {
                #region Code review comment
                // the purpose of this method is:
                // go through all the rows and get the values that exist in each cell in this column
                // the valuse are stored in a hashtable 
                // the hashtable would be used to present an UI for a user to select the values that should
                // be used for filtering
                #endregion

                // No need to get values from summary rows. Just skip them.
                //
                if (row is UltraGridSummaryRow)
                    return true;

                // No need to get values from hidden rows.
                //
                if (row.Hidden)
                    return true;

				// A row flagged as filtered out is skipped only if it also fails the filters other
				// than this column's own; rows hidden solely by this column's filter still
				// contribute values so the user can re-select them.
				if (!this.includeFilteredOutRows && row.IsFilteredOut)
				{
					// Get the row based on the generic RowFilterAction if there is one.
					//
					bool rowFilteredOut = null != this.columnFilters && !this.columnFilters.DoesRowPassFilters( row, this.column );
					if ( rowFilteredOut )
						return true;
				}	
            
                // Values are collected the same way filter comparisons read them, so the keys in
                // the table match what the filter will compare against.
                object value = UltraGridBand.GetValueForFilterComparision(row, this.column);

                if (value == null || value is System.DBNull)
                    return true;
            
                if (value is string && ( value as string ).Length == 0)
                    return true;
            
                string text = null;
                EmbeddableEditorBase cellEditor = null;

                // If column was specified, get the editor, value, and text that'll be drawn in the row
                //
                if (null != this.column)
                {
                    // If the password char is specified, then return without adding the value.
                    //
                    char passwordChar;
                    bool isPassword = this.column.EditorOwnerInfo.GetPasswordChar(row, out passwordChar);
                    // Both a password flag and a non-zero password character are needed before a
                    // value is left out, so masked cell contents never appear in the drop-down
                    // list.
                    if ( isPassword && passwordChar != '\0' )
                        return true;

                    cellEditor = this.column.GetEditor(row);
                    // Without a data filter the editor turns the raw cell value into text; with
                    // one, the column's cell text is used so the list shows what the cell displays
                    // after conversion.
                    if (null == cellEditor.DataFilter)
                        text = cellEditor.DataValueToText(row.GetCellValue(this.column), this.column.EditorOwnerInfo, row);
                    else
                        text = this.column.GetCellText(row);
                }

                // If the text wasn't found above, just call ToString.
                //
                if (text == null)
                    text = value.ToString();

                // If there is no text, then check to see if the column has an editor with combo.
                // If so, check to see if there's a value list and whether the value exists in
                // the value list.
                //
                if ((null == text || text.Length <= 0) && cellEditor is EditorWithCombo)
                {
                    // Use the GetValueListResolved which deals with banded filter rows too.
                    // 
                    ValueList vl = row.GetValueListResolved( this.column ) as ValueList;

                    if ( null != vl && ValueListDisplayStyle.DisplayTextAndPicture == vl.DisplayStyle )
                    {
                        AppearanceData appData = new AppearanceData();
                        AppearancePropFlags flags = AppearancePropFlags.Image;
                        row.ResolveEditorCellValueAppearance(this.column, ref appData, ref flags);

                        // The first row that produces a value wins; later rows with the same value
                        // neither replace its image nor its text.
                        if (appData.Image is System.Drawing.Image && !this.hashTable.ContainsKey( value ))
                        {
                            this.hashTable.Add(value, new TraverseRowsCallback.ImageAndDisplayText(
								(System.Drawing.Image)appData.Image,
                                null ));

                            // Records that at least one entry is an ImageAndDisplayText rather
                            // than a plain string, so consumers of the table know to expect mixed
                            // entry types.
                            this.hasImagesInTable = true;
                        }
                    }

                    return true;
                }

                // The table is keyed by the data value, so duplicate values collapse to one entry
                // and the text of the first row seen is kept.
                if (!this.hashTable.ContainsKey( value ) )
                    this.hashTable.Add( value, text);

                return true;
            }

            /// <summary>
            /// Stored as the hashtable value in place of a plain string when a value list shows a
            /// picture; its display text may be null.
            /// </summary>
            internal class ImageAndDisplayText
            {
                internal ImageAndDisplayText(System.Drawing.Image image, string displayText)
                {
                    this.image = image;
                    this.displayText = displayText;
                }

                /// <summary>
                /// A Filter dropdown list item's image.
                /// </summary>
                internal System.Drawing.Image image;

                /// <summary>
                /// A Filter dropdown list item's display text.
                /// </summary>
                internal string displayText;

                /// <summary>
                /// This is important since the dlllist item's text is this object. So the
                /// item's text will be the ToString of this class which would be the display
                /// text.
                /// </summary>
                public override string ToString()
                {
                    return this.displayText;
                }
            }
        }

		#endregion // TraverseRowsCallback class

		#region FilterDropDownItemComparer

		private class FilterDropDownItemComparer : System.Collections.IComparer
		{
			private bool sortByDisplayText;
			private UltraGridColumn column;

			internal FilterDropDownItemComparer(bool sortByDisplayText, UltraGridColumn column) 
			{
				this.sortByDisplayText = sortByDisplayText;
				this.column = column;
			}

			
			/// <summary>
			/// Entries are DictionaryEntry pairs from the value table: Key is the data value, Value
			/// is the display text or an ImageAndDisplayText.
			/// </summary>
			public int Compare(object x, object y)
			{
				// Must be a dictionary entry since we're adding to a hash table.
				//
				DictionaryEntry entX = (DictionaryEntry)x;
				DictionaryEntry entY = (DictionaryEntry)y;

				int result;
				if (sortByDisplayText)
				{
					// When sorting by text, data values act only as a tiebreaker for entries that
					// display the same text.
					result = RowsCollection.RowsSortComparer.DefaultCompare(entX.Value, entY.Value, this.column);

					// If the values of the display text are different, there's no point in comparing
					// the data value. Just return the display text compare result
					//
					if (result != 0)
						return result;
				}


				// A column-supplied RowFilterComparer takes over the key comparison completely,
				// bypassing the string conversion below.
				IComparer compareable = this.column.RowFilterComparer;

				if (compareable != null)
				{
					result = compareable.Compare(entX.Key, entY.Key);
				}
				else
				{
					object xKey = entX.Key;
					object yKey = entY.Key;

					// When exactly one key is a string, the other is turned into its ToString text
					// so both compare as strings; for example 5 against "abc" becomes "5" against
					// "abc". Null and DBNull keys are left as they are.
					if ((xKey is string) ^ (yKey is string))
					{
						if (!(xKey is string))
						{
							if (xKey != null && xKey != System.DBNull.Value)
								xKey = xKey.ToString();
						}

						if (!(yKey is string))
						{
							if (yKey != null && yKey != System.DBNull.Value)
								yKey = yKey.ToString();
						}
					}

					result = RowsCollection.RowsSortComparer.DefaultCompare(xKey, yKey, this.column);
				}

				return result;
			}
		}
        #endregion // FilterDropDownItemComparer

		#region HeaderComparer class
		private class HeaderComparer : System.Collections.IComparer
		{
			int IComparer.Compare(object x, object y)
			{
                HeaderBase xx = x as HeaderBase;
                HeaderBase yy = y as HeaderBase;

                if (xx == null)
                    throw new ArgumentException(SR.GetString("LE_ArgumentException_18"));

                if (yy == null)
                    throw new ArgumentException(SR.GetString("LE_ArgumentException_19"));

                if (xx == yy)
                    return 0;

                // Precedence decides first: left-fixed headers (0), then non-fixed (1), then
                // right-fixed (2), with chaptered columns always last (3).
                int xPrecedence = HeaderComparer.GetHeaderOrderPrecedence(xx);
                int yPrecedence = HeaderComparer.GetHeaderOrderPrecedence(yy);

                // Precedences lie between 0 and 3, so this subtraction cannot overflow.
                if (xPrecedence != yPrecedence)
                    return xPrecedence - yPrecedence;

                int visiblePosDifference = xx.SerializedVisiblePosition.CompareTo(yy.SerializedVisiblePosition);

                // Headers sharing a serialized position are ordered by their column's or group's
                // Index, and a header with neither sorts as -1; without a band on both sides the
                // tie stays 0.
                if (0 == visiblePosDifference && null != xx.Band && null != yy.Band)
                {
                    int xIndex = null != xx.Column ? xx.Column.Index : (null != xx.Group ? xx.Group.Index : -1);
                    int yIndex = null != yy.Column ? yy.Column.Index : (null != yy.Group ? yy.Group.Index : -1);
                    visiblePosDifference = xIndex.CompareTo(yIndex);
                }

                return visiblePosDifference;
			}

            private static int GetHeaderOrderPrecedence(HeaderBase header)
            {
                // This check comes before the fixed checks, so a chaptered column goes to the end
                // even when its header is fixed.
                if (null != header.Column && header.Column.IsChaptered)
                    return 3;

                // Return non-fixed one before all fixed ones.
                if (!header.FixedResolved)
                    return 1;

                if (header.FixOnRightResolved)
                    return 2;

                return 0;
            }
		}
		#endregion // HeaderComparer class 

		#region ColumnVisiblePositionComparer
		/// <summary>
		/// This comparer is used to sort UltraGridColumns based on
		/// their VisiblePosition.
		/// </summary>
		public class ColumnVisiblePositionComparer : IComparer
		{
            /// <summary>
			/// Constructor
			/// </summary>
			public ColumnVisiblePositionComparer()
			{
			}

			int System.Collections.IComparer.Compare(object x, object y)
			{
				// The same reference, including two nulls, compares equal; otherwise null sorts
				// before any column.
				if ( x == y )
					return 0;

				if ( x == null )
					return -1;

				if ( y == null )
					return 1;


				UltraGridColumn c1 = (UltraGridColumn)x;
				UltraGridColumn c2 = (UltraGridColumn)y;

				int xvp = c1.Header.VisiblePosition;
				int yvp = c2.Header.VisiblePosition;

				UltraGridBand band = c1.Band;
				// Group positions matter only without a row layout; with any row layout style the
				// groups are ignored and only the column positions are compared.
				if ( RowLayoutStyle.None == band.rowLayoutStyle )
				{
					UltraGridGroup g1 = c1.Group;
					UltraGridGroup g2 = c2.Group;

					// If both columns do not belong to the same group, then
					// sort based on the group's visible position first.
					// group, then compare based on the column's visible positions.
					//
					if ( g1 != g2 )
					{
						// A column outside any group sorts before a grouped one.
						if ( null == g1 )
							return -1;
						else if ( null == g2 )
							return 1;
						xvp = g1.Header.VisiblePosition;
						yvp = g2.Header.VisiblePosition;

						// If the groups have the same visible positions, compare the
						// columns based on their visible positions without compariing the
						// groups.
						//
						if ( xvp == yvp )
						{
							xvp = g1.Header.DefaultVisiblePosition;
							yvp = g2.Header.DefaultVisiblePosition;
						}
					}
				}

				// If the columns have the same visible position, just compare them based on the
				// positions they were added.
				//
				if ( xvp == yvp )
				{
					xvp = c1.Header.DefaultVisiblePosition;
					yvp = c2.Header.DefaultVisiblePosition;
				}

				return xvp.CompareTo( yvp );
			}
		}
		#endregion	//ColumnVisiblePositionComparer 
        
        #region GroupVisiblePositionComparer

        /// <summary>
        /// This comparer is used to sort UltraGridGroups based on
        /// their VisiblePosition.
        /// </summary>
        public class GroupVisiblePositionComparer : IComparer
        {
            /// <summary>
            /// Constructor
            /// </summary>
            public GroupVisiblePositionComparer()
            {
            }

            int System.Collections.IComparer.Compare(object x, object y)
            {
                if (x == y)
                    return 0;

                if (x == null)
                    return -1;

                if (y == null)
                    return 1;

                UltraGridGroup g1 = (UltraGridGroup)x;
                UltraGridGroup g2 = (UltraGridGroup)y;

                int xvp = g1.Header.VisiblePosition;
                int yvp = g2.Header.VisiblePosition;

                // Groups on the same visible position are ordered by Index, so the result is
                // stable for groups that share a position.
                if (xvp == yvp)
                    return g1.Index.CompareTo(g2.Index);

                return xvp.CompareTo(yvp);
            }
        }
        #endregion //GroupVisiblePositionComparer 

		#region LayoutColumnPositionComparer
        internal class LayoutColumnPositionComparer : IComparer
		{
			private bool yWise = true;

			internal LayoutColumnPositionComparer(bool yWise)
			{
				this.yWise = yWise;
			}

			internal LayoutColumnPositionComparer() : this(true) {}

			#region IComparer Members

			public int Compare(Object o1, Object o2)
			{
				UltraGridColumn c1 = (UltraGridColumn)o1;
				UltraGridColumn c2 = (UltraGridColumn)o2;
				return LayoutColumnPositionComparer.Compare(c1, c2, yWise);
			}

			public static int Compare(UltraGridColumn col1, UltraGridColumn col2, bool yWise)
			{
				// Only the band of col1 is checked; the grid-bag origins are used only when both
				// columns are items of that band's row layout manager and both have constraints.
				if (null != col1.Band && Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout == col1.Band.RowLayoutStyle)
				{
					Infragistics.Win.Layout.GridBagLayoutManager gridBagRowLayoutManager = col1.Band.gridBagRowLayoutManager;

					if ( null != gridBagRowLayoutManager && gridBagRowLayoutManager.LayoutItems.IndexOf(col1) >= 0 &&
						gridBagRowLayoutManager.LayoutItems.IndexOf(col2) >= 0 )
					{
						IGridBagConstraint c1Cons = gridBagRowLayoutManager.LayoutItems.GetConstraint( col1 ) as IGridBagConstraint;
						IGridBagConstraint c2Cons = gridBagRowLayoutManager.LayoutItems.GetConstraint( col2 ) as IGridBagConstraint;

						if ( null != c1Cons && null != c2Cons )
						{
							int diffx = c1Cons.OriginX.CompareTo( c2Cons.OriginX );
							int diffy = c1Cons.OriginY.CompareTo( c2Cons.OriginY );

							// yWise orders row by row (Y first, then X); otherwise column by
							// column (X first, then Y).
							return yWise ? (0 != diffy ? diffy : diffx ) :
								(0 != diffx ? diffx : diffy );
                         }
					}
				}

                // Falls back to the resolved origins from the columns' RowLayoutColumnInfo, with
                // the same axis priority as above.
                if ( yWise )
                {
                    int retValue = col1.RowLayoutColumnInfo.OriginYResolved.CompareTo( col2.RowLayoutColumnInfo.OriginYResolved );
                    if ( 0 != retValue )
                        return retValue;

                    retValue = col1.RowLayoutColumnInfo.OriginXResolved.CompareTo( col2.RowLayoutColumnInfo.OriginXResolved );
                    return retValue;
                }
                else
                {
                    int retValue = col1.RowLayoutColumnInfo.OriginXResolved.CompareTo( col2.RowLayoutColumnInfo.OriginXResolved );
                    if ( 0 != retValue )
                        return retValue;

                    retValue = col1.RowLayoutColumnInfo.OriginYResolved.CompareTo( col2.RowLayoutColumnInfo.OriginYResolved );
                    return retValue;
                }
			}

			#endregion // IComparer Members
		}
		#endregion  //LayoutColumnPositionComparer

        #region LayoutGroupPositionComparer
        internal class LayoutGroupPositionComparer : IComparer
		{
			private bool yWise = true;

			internal LayoutGroupPositionComparer(bool yWise)
			{
				this.yWise = yWise;
			}

			internal LayoutGroupPositionComparer() : this(true) {}

			#region IComparer Members

			public int Compare(Object o1, Object o2)
			{
				UltraGridGroup g1 = (UltraGridGroup)o1;
				UltraGridGroup g2 = (UltraGridGroup)o2;
				return LayoutGroupPositionComparer.Compare(g1, g2, yWise);
			}

			public static int Compare(UltraGridGroup group1, UltraGridGroup group2, bool yWise)
			{
				if ( null != group1.Band && Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout == group1.Band.RowLayoutStyle )
				{
                    // When column headers sit in their own layout area, group headers are laid out
                    // by the header layout manager rather than the row layout manager, so
                    // constraints must come from there.
                    GridBagLayoutManager gridBagLayoutManager = (GridBagLayoutManager)(
                        group1.Band.AreColumnHeadersInSeparateLayoutArea 
                        ? group1.Band.HeaderLayoutManager : group1.Band.RowLayoutManager);
                    
					// Items in this manager are group headers, not groups, so membership and
					// constraints are looked up by Header.
					if ( null != gridBagLayoutManager && gridBagLayoutManager.LayoutItems.IndexOf(group1.Header) >= 0 &&
						gridBagLayoutManager.LayoutItems.IndexOf(group2.Header) >= 0 )
					{
						IGridBagConstraint c1Cons = gridBagLayoutManager.LayoutItems.GetConstraint( group1.Header ) as IGridBagConstraint;
						IGridBagConstraint c2Cons = gridBagLayoutManager.LayoutItems.GetConstraint( group2.Header ) as IGridBagConstraint;

						if ( null != c1Cons && null != c2Cons )
						{
							int diffx = c1Cons.OriginX.CompareTo( c2Cons.OriginX );
							int diffy = c1Cons.OriginY.CompareTo( c2Cons.OriginY );

							return yWise ? (0 != diffy ? diffy : diffx ) :
								(0 != diffx ? diffx : diffy );
						}
					}
				}

                if ( yWise )
                {
                    int retValue = group1.RowLayoutGroupInfo.OriginYResolved.CompareTo( group2.RowLayoutGroupInfo.OriginYResolved );
                    if ( 0 != retValue )
                        return retValue;

                    retValue = group1.RowLayoutGroupInfo.OriginXResolved.CompareTo( group2.RowLayoutGroupInfo.OriginXResolved );
                    return retValue;
                }
                else
                {
                    int retValue = group1.RowLayoutGroupInfo.OriginXResolved.CompareTo( group2.RowLayoutGroupInfo.OriginXResolved );
                    if ( 0 != retValue )
                        return retValue;

                    retValue = group1.RowLayoutGroupInfo.OriginYResolved.CompareTo( group2.RowLayoutGroupInfo.OriginYResolved );
                    return retValue;
                }
			}

			#endregion // IComparer Members
		}
		#endregion // LayoutGroupPositionComparer

		#region TabIndexComparer Class
		private class TabIndexComparer : IComparer<UltraGridColumn>
		{
			private List<UltraGridColumn> defaultOrderColumns;

			internal TabIndexComparer( List<UltraGridColumn> defaultOrderColumns )
			{
				this.defaultOrderColumns = defaultOrderColumns;
			}

			#region Compare

			public int Compare(UltraGridColumn xxCol, UltraGridColumn yyCol)
			{
				int xTabIndex = xxCol.TabIndex;
				int yTabIndex = yyCol.TabIndex;

				if ( xTabIndex != yTabIndex )
				{
					// A negative TabIndex means the tab position is unset: when both are set they
					// compare directly, and a set one always comes before an unset one.
					if ( xTabIndex >= 0 && yTabIndex >= 0 )
						return xTabIndex.CompareTo( yTabIndex );

					if ( xTabIndex >= 0 )
						return -1;

					if ( yTabIndex >= 0 )
						return 1;
				}

				// Otherwise sort by the default order.
				// 
				xTabIndex = this.defaultOrderColumns.IndexOf( xxCol );
				yTabIndex = this.defaultOrderColumns.IndexOf( yyCol );

				// Columns missing from the default order go last; two such columns compare equal.
				if ( xTabIndex < 0 )
					xTabIndex = int.MaxValue;

				if ( yTabIndex < 0 )
					yTabIndex = int.MaxValue;

				return xTabIndex.CompareTo( yTabIndex );
			}

			#endregion // Compare
		}
		#endregion // TabIndexComparer Class
		
		#region MinBounds
		/// <summary>
		/// Holds four minimum edge values as one immutable pair of getters; it is only ever filled
		/// through the constructor.
		/// </summary>
		private struct MinBounds 
		{
			private int minLeft;
			private int minTop;
			private int minRight;
			private int minBottom;

			public MinBounds(int minLeft, int minTop, int minRight, int minBottom)
			{
				this.minLeft = minLeft;
				this.minTop = minTop;
				this.minRight = minRight;
				this.minBottom = minBottom;
			}

			public int MinLeft { get { return minLeft; } }
			public int MinTop { get { return minTop; } }
			public int MinRight { get { return minRight; } }
			public int MinBottom { get { return minBottom; } }
		}
		#endregion // MinBounds
    }
    #endregion // UltraGridBand

	#region SynchedBandAbove class
	/// <summary>
	/// A link in a chain of bands: each node holds one band and the node for the band above it,
	/// with null ending the chain.
	/// </summary>
	internal class SynchedBandAbove
	{
		private UltraGridBand band;
		private SynchedBandAbove synchBandAbove;

		public SynchedBandAbove(UltraGridBand band, SynchedBandAbove synchedBandAbove)
		{
			this.band = band;
			this.synchBandAbove = synchedBandAbove;
		}
		public UltraGridBand Band  
		{
			get { return this.band; }
		}
		public SynchedBandAbove synchedBandAbove
		{
			get { return this.synchBandAbove; }
		}
	}
	#endregion // SynchedBandAbove class

	#region RowLayoutColumnInfoWidthHelper struct
	/// <summary>
	/// Holds a pending width change so it can be applied later; setPreferredCellSize chooses
	/// between the cell size and the label size.
	/// </summary>
	internal struct RowLayoutColumnInfoWidthHelper 
	{
		public bool setPreferredCellSize;
		public RowLayoutColumnInfo rowLayoutColumnInfo;
		public int newWidth;

		internal RowLayoutColumnInfoWidthHelper( bool setPreferredCellSize,
			RowLayoutColumnInfo rowLayoutColumnInfo, int newWidth )
		{
			this.setPreferredCellSize = setPreferredCellSize;
			this.rowLayoutColumnInfo = rowLayoutColumnInfo;
			this.newWidth = newWidth;
		}

		internal void ApplyNewWidth()
		{
			// Only the width is replaced; the existing preferred height is kept, for example (80,
			// 20) with newWidth 120 becomes (120, 20).
			if ( this.setPreferredCellSize )
				this.rowLayoutColumnInfo.PreferredCellSize = new Size( 
					this.newWidth, this.rowLayoutColumnInfo.PreferredCellSize.Height );
			else
				this.rowLayoutColumnInfo.PreferredLabelSize = new Size( 
					this.newWidth, this.rowLayoutColumnInfo.PreferredLabelSize.Height );
		}
	}
	#endregion // RowLayoutColumnInfoWidthHelper struct
}
