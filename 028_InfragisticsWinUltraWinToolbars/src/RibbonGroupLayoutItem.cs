using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Layout;
using Infragistics.Win;
using Infragistics.Shared;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Implements IGridBagLayoutItem for ribbon group
	/// </summary>
	internal class RibbonGroupLayoutItem : RibbonContainerLayoutItem
	{
		#region Constants

		private const int IntraHorizontalToolItemSpacing = 3;	// 3 pixels spacing between each horizonal item
		private const int MaxToolsInVerticalColumn = 3;			// Max 3 tools in a vertical column

		#endregion // Constants

		#region Structures

		private struct ItemRow
		{
			public int StartIndex;
			public int Count;
			public int Width;

			public ItemRow( int startIndex, int count, int width )
			{
				this.StartIndex = startIndex;
				this.Count = count;
				this.Width = width;
			}
		}

		private struct ItemRowGrouping
		{
			public ItemRow[] Rows;

			internal ItemRowGrouping( int rowCount )
			{
				this.Rows = new ItemRow[rowCount];
			}
		}

		#endregion // Structures

		#region Member Vars

		private RibbonGroup group;
		private bool isCollapsed;
		private RibbonLayoutPhase layoutPhase = RibbonLayoutPhase.PreferredSize;
		private int layoutMetricsVersion = -1;

		#endregion // Member Vars

		#region Constructor
		internal RibbonGroupLayoutItem( RibbonGroup group )
			: base( Orientation.Vertical )
		{
			this.group = group;
		}
		#endregion // Constructor

		#region Base Overrides

		internal override Rectangle GetContentRect(Rectangle rect)
		{
			UIElementBorderWidths b = this.Group.Ribbon.GetGroupBorderWidths();

			rect.X += b.Left;
			rect.Width -= b.Left + b.Right;

			rect.Y += b.Top;
			rect.Height -= b.Bottom + b.Top;

			// The caption strip sits below the tool area and is removed from the content height.
			rect.Height -= this.group.Ribbon.Metrics.DefaultGroupCaptionHeight;

			return rect;
		}

		protected override bool IsVisible { get { return this.group.VisibleResolved; } }

		protected override void InitializeLayoutItems()
		{
			int toolCount = this.group.Tools.Count;

			// The placeholder tool is appended last, after the tools copied from the collection.
			if ( null != this.group.Tools.NewToolPlaceHolder )
				toolCount++;

			ToolBase[] tools = new ToolBase[toolCount];

			this.group.Tools.CopyTo( tools, 0 );

			if ( null != this.group.Tools.NewToolPlaceHolder )
				tools[toolCount - 1] = this.group.Tools.NewToolPlaceHolder;

			// Empty or collapsed groups have no child items; a collapsed group is sized as a
			// single button.
			if (tools.Length != 0 && !this.IsCollapsed)
			{
				if (this.group.LayoutDirection == RibbonGroupToolLayoutDirection.Vertical)
					RibbonGroupLayoutItem.InitializeLayoutItemsVertical( this, tools, layoutPhase, this.Group.LayoutAlignmentResolved );
				else
					RibbonGroupLayoutItem.InitializeLayoutItemsHorizontal( this, tools, layoutPhase, this.Group.LayoutAlignmentResolved );
			}
			else
			{
				this.Items.Clear();
			}
		}

		internal override void LayoutContainer(Rectangle layoutRect, UIElement layoutElement, ArrayList oldElements)
		{
			this.DirtyLayoutIfNecessary();

			base.LayoutContainer (layoutRect, layoutElement, oldElements);
		}

		protected override Size MinimumSize
		{ 
			get
			{
				if (!this.IsCollapsed)
				{
					Size s = this.ToolSize;
					Ribbon r = this.group.Ribbon;
					int h = r != null ? r.Metrics.DefaultGroupCaptionHeight : 0;
					UIElementBorderWidths w = r != null ? r.GetGroupBorderWidths() : default( UIElementBorderWidths );

					int width = s.Width + w.Left + w.Right;

					int height = s.Height + h + w.Bottom + w.Top;

					return new Size( width, height );
				}

				// By using PreferredSize we are allowing the combination of GridBagLayoutManager and
				// RibbonGroupAutoDrop to allow us to make groups fit completely. An example of this is
				// to have a group that is all by itself in a row without any other groups. In this case
				// GridBagLayoutManager will be given a preferred container size of the total ribbon width
				// (esentially), and it will try to fit the group such that the gap between it and whatever
				// is the left or right neighbor item is split between the left or right side of the group.
				// since there are no other neighbors, it will space things such that the group is fully
				// in the center of the ribbon. By allowing GridBagLayoutManager to use PreferredSize, it
				// will use the preferred size of the collapsed group which is the button size.
				return this.PreferredSize;
			}
		}

		protected override Size PreferredSize
		{
			get
			{
				if (!this.IsCollapsed)
				{
					Size toolSize = this.ToolSize;
					Size visibleCaptionSize = this.group.CaptionSize;
					Ribbon owningRibbon = this.group.Ribbon;

					UIElementBorderWidths borderWidths = owningRibbon != null ? owningRibbon.GetGroupBorderWidths() : default( UIElementBorderWidths );

					int width = System.Math.Max(toolSize.Width, visibleCaptionSize.Width ) + borderWidths.Left + borderWidths.Right;

					if ( null != owningRibbon )
					{
						// The tool area is never shorter than the ribbon's standard group tool
						// area height.
						toolSize.Height = System.Math.Max( toolSize.Height, owningRibbon.Metrics.GroupToolAreaHeight );
					}

					int height = toolSize.Height + visibleCaptionSize.Height + borderWidths.Bottom + borderWidths.Top;

					return new Size(width, height);
				}

				RibbonGroup g = this.Group;
				Ribbon ribbon = g.Ribbon;
				string caption = g.Caption;
				Size imageSize = ribbon.ToolbarsManager.ImageSizeLargeResolved;
				// 50 is the fallback width used when no text info is produced.
				Size tools = new Size( 50, ribbon.Metrics.GroupToolAreaHeight );

				// compute size of the ribbon container
				// logic is copied from ButtonTool.CalculateLogicalSizeOfToolInstanceHelper()

				// get text size
				// [from UltraToolbarsManager.GetLargeRibbonButtonSize(ToolBase.LargeRibbonButtonTextInfoCache )]
				Font font = null;
				Control containingControl = ribbon.RibbonContainer;
				Font baseFont = containingControl != null ? containingControl.Font : Control.DefaultFont;
				ToolBase.LargeRibbonButtonTextInfoCache textInfo = null;
				Graphics graphics = DrawUtility.GetCachedGraphics( ribbon.RibbonContainer );

				try
				{
					AppearanceData data = new AppearanceData();
					// These flags select which appearance properties to resolve.
					AppearancePropFlags flags = AppearancePropFlags.FontData;
					g.ResolveButtonAppearance( UIElementButtonState.Normal, ref data, ref flags );
					font = data.CreateFont( baseFont );
					if ( null == font )
						font = baseFont;
					Size arrowSize = ribbon.ToolbarsManager.GetArrowBitmap( ArrowUIElement.ArrowOrientation.Down, ArrowUIElement.ArrowSize.Small ).Size;
					textInfo = new ToolBase.LargeRibbonButtonTextInfoCache( caption, imageSize, graphics, font, arrowSize );
					// The measured text info is stored on the group for later use.
					g.LargeRibbonButtonTextInfo = textInfo;
				}
				finally
				{
					if ( null != graphics )
						DrawUtility.ReleaseCachedGraphics( graphics );

					// Dispose the font instance we created.
					if (font != null && font != baseFont)
						font.Dispose();
				}

				if ( null != textInfo )
				{
					Size textSize = textInfo.TotalTextSize;
					tools = ButtonTool.CalculateLogicalSizeOfToolInstanceHelper( imageSize, textSize, TextPlacement.AfterImage, textSize, ribbon.Metrics.CollapsedRibbonGroupButtonStyle, ribbon.ToolbarsManager.ShouldToolImagesReserveShadowSpace );
				}

				return tools;
			}
		}
		#endregion // Base Overrides

		#region Base Overrides (Internal for Testing)
		/// <summary>
		/// Returns the group represented by the layout item
		/// </summary>
		public override string ToString()
		{
			return "Group:" + this.group.ToString();
		}
		#endregion // Base Overrides (Internal for Testing)

		#region Public Properties
		/// <summary>
		/// Gets the group represented by this layout item
		/// </summary>
		public RibbonGroup Group
		{
			get
			{
				return this.group;
			}
		}
		#endregion // Public Properties

		#region Internal Properties

		internal bool IsCollapsed
		{
			get
			{
				// A group counts as collapsed only while the layout is at or before
				// CollapseGroupsAtBlindSize and its settings allow collapsing; otherwise the flag
				// set by SetIsCollapsed is ignored.
				return this.isCollapsed && this.layoutPhase <= RibbonLayoutPhase.CollapseGroupsAtBlindSize && this.group.SettingsResolved.CanCollapse;
			}
		}

		internal RibbonLayoutPhase LayoutPhase
		{
			get { return this.layoutPhase; }
			set
			{
				if ( value != this.layoutPhase )
				{
					this.layoutPhase = value;
				}
			}
		}

		internal Size ToolSize
		{
			get
			{
				// Rebuilds the layout items when the manager's tool layout version has changed, so
				// the base size is not stale.
				this.DirtyLayoutIfNecessary();
				return base.PreferredSize;
			}
		}
		#endregion // Internal Properties

		#region Private Methods

		private void DirtyLayoutIfNecessary()
		{
			UltraToolbarsManager tbm = this.group.ToolbarsManager;

			// The version starts at -1, so the first check always invalidates the layout.
			if ( null != tbm && tbm.ToolLayoutVersion != this.layoutMetricsVersion )
			{
				this.layoutMetricsVersion = tbm.ToolLayoutVersion;
				this.InvalidateLayoutItems();
			}
		}

		#region GetFirstActivatableItem

		internal RibbonItem GetFirstActivatableItem( bool includeDialogBoxLauncher )
		{
			if ( this.IsCollapsed )
				return new RibbonItem( RibbonItemType.RibbonGroupDropDownButton, this.group );

			// try to find the first tool that can own focus
			//
			RibbonToolLayoutItem firstToolLayoutItem = this.GetNextToolLayoutItem( null, true, true );

			if ( null != firstToolLayoutItem )
				return new RibbonItem(RibbonItemType.RibbonTool, firstToolLayoutItem.Tool);

			// The dialog box launcher comes after the tools when moving forward, and before them
			// when moving backward.
			if (includeDialogBoxLauncher && this.Group.IsDialogBoxLauncherActivatable)
				return new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, this.Group);

			return null;
		}

		#endregion // GetFirstActivatableItem

		#region GetLastActivatableItem

		internal RibbonItem GetLastActivatableItem( bool includeDialogBoxLauncher )
		{
			if ( this.IsCollapsed )
				return new RibbonItem( RibbonItemType.RibbonGroupDropDownButton, this.group );

			// first check to see if we need to return a DialogBoxLauncher button
			//
			if ( includeDialogBoxLauncher && this.Group.IsDialogBoxLauncherActivatable)
				return new RibbonItem(RibbonItemType.RibbonGroupDialogBoxLauncher, this.Group);

			// now try to find the last tool that can own focus
			//
			RibbonToolLayoutItem lastToolLayoutItem = this.GetPrevToolLayoutItem( null, true, true );

			if ( null != lastToolLayoutItem )
				return new RibbonItem(RibbonItemType.RibbonTool, lastToolLayoutItem.Tool);

			return null;
		}

		#endregion // GetLastActivatableItem

		#region GetKeyTipToolRowNumber

		/// <summary>
		/// Returns a key tip row of 0, 1 or 2. Large tools and tools not found use 2 and 0
		/// respectively, and large tools always map to the bottom row.
		/// </summary>
		internal int GetKeyTipToolRowNumber( ToolBase tool )
		{
			this.DirtyLayoutIfNecessary();

			this.VerifyLayoutItems();

			Queue manager = new Queue( );

			RibbonToolLayoutItem toolItem = this.FindToolLayoutItem( tool, manager );

			int index = 0;

			if ( null != toolItem )
			{
				if ( ToolBase.RibbonToolSizeInfo.Large.Equals( toolItem.Tool.CurrentToolSizeInfo ) )
				{
					index = 2;
				}
				else
				{
					RibbonLayoutItemBase item = toolItem;
					RibbonContainerLayoutItem container = manager.Dequeue( ) as RibbonContainerLayoutItem;

					// A small item spanning three rows is a centered single item, so it is treated
					// as the middle row.
					if ( 3 == item.Constraint.SpanY )
					{
						index = 1;
					}
					else if ( 2 == item.Constraint.OriginY )
					{
						index = 2;
					}
					else
					{
						// Walk up through horizontal containers (button groups or rows) until the
						// enclosing vertical column is reached.
						while ( ( null != container ) && ( Orientation.Horizontal == container.LayoutOrientation ) )
						{
							item = container;
							container = manager.Dequeue( ) as RibbonContainerLayoutItem;
						}

						if ( null != container )
						{
							int minOriginY = int.MaxValue;
							int maxOriginY = int.MinValue;
							int thisItemIndex;
							int toolCountInColumn = 0;

							for ( int i = 0, count = container.Items.Count; i < count; i++ )
							{
								RibbonLayoutItemBase resultItem = container.Items[i] as RibbonLayoutItemBase;

								// Only items in the same column as this item count toward its
								// position.
								if ( resultItem.Constraint.OriginX == item.Constraint.OriginX )
								{
									maxOriginY = System.Math.Max( resultItem.Constraint.OriginY, maxOriginY );
									minOriginY = System.Math.Min( resultItem.Constraint.OriginY, minOriginY );

									if ( ( resultItem is RibbonContainerLayoutItem ) || ( resultItem is RibbonToolLayoutItem ) )
										toolCountInColumn++;
								}
							}

							// Every OriginY in the column was negative, so positions are taken
							// from the order of the items instead.
							if ( maxOriginY < 0 )
							{
								//Reverse item order and determine index.
								//
								thisItemIndex = 0;
								minOriginY = 0;
								maxOriginY = toolCountInColumn - 1;

								//Reverse the ordering, determine the index from the start of list of toolitems rather than the end.
								//
								for ( int i = 0, count = container.Items.Count; i < count; i++ )
								{
									RibbonLayoutItemBase resultItem = container.Items[i] as RibbonLayoutItemBase;

									if ( ( resultItem is RibbonContainerLayoutItem ) || ( resultItem is RibbonToolLayoutItem ) )
									{
										if ( resultItem == item)
											break;

										thisItemIndex++;
									}
								}
							}
							else
							{
								thisItemIndex = item.Constraint.OriginY;
							}

							// A full column maps directly to its position; shorter columns map by
							// alignment.
							if ( 3 == toolCountInColumn )
							{
								index = thisItemIndex;
							}
							else
							{
								// Horizontal layouts always use the center rule.
								switch ( ( ( RibbonGroupToolLayoutDirection.Vertical == this.Group.LayoutDirection ) ? this.Group.LayoutAlignmentResolved : RibbonGroupLayoutAlignment.Center ) )
								{
									case RibbonGroupLayoutAlignment.Near:
										index = ( thisItemIndex == minOriginY ) ? 0 : 1;
										break;
									case RibbonGroupLayoutAlignment.Center:
										if ( 1 == toolCountInColumn )
											index = 1;
										else if ( thisItemIndex == maxOriginY )
											index = 2;
										else
											index = 0;
										break;
									case RibbonGroupLayoutAlignment.Far:
										if ( thisItemIndex == maxOriginY )
											index = 2;
										else
											index = 1;
										break;
								}
							}
						}
					}
				}
			}
            
			return index;
		}

		#endregion // GetKeyTipToolRowNumber

		#region InitializeLayoutItemsHorizontal
		private static void InitializeLayoutItemsHorizontal(RibbonContainerLayoutItem container, ToolBase[] tools, RibbonLayoutPhase layoutPhase, RibbonGroupLayoutAlignment alignment)
		{
			// Tools need to be sorted in horizontal orientation to maintain grouping
			Array.Sort( tools, LayoutToolComparer.Horizontal );

			int lastLeftOrigin = 0;
			int vToolCount = 0;
			bool isCompressed = layoutPhase > RibbonLayoutPhase.AdjacentGroupsAtBlindSize;

			Hashtable oldLayoutItems = new Hashtable();
			container.AddLayoutItems( oldLayoutItems );

			// clear prior to adding new items...
			container.Items.Clear();

			// compute indices of the first large and the first small tools...
			//
			int firstSmallToolIndex = -1;	// first visible small tool
			int firstLargeToolIndex = -1;	// first visible large tool

			for ( int index = 0, length = tools.Length; index < length; index++ )
			{
				ToolBase tool = tools[ index ];
				if ( tool.IsVisibleOnRibbonGroup )
				{
					if ( !ToolBase.RibbonToolSizeInfo.Large.Equals( tool.PreferredRibbonToolSizeInfoResolved ) )
					{
						firstSmallToolIndex = index;
						break;
					}
					else
					{
						if ( firstLargeToolIndex < 0 )
							firstLargeToolIndex = index;
					}
				}
			}

			if ( firstSmallToolIndex >= 0 )
			{
				for ( int index = firstSmallToolIndex, length = tools.Length; index < length; index++ )
				{
					ToolBase tool = tools[ index ];

					if ( tool.VisibleResolved )
					{
						// Add a separator before each tool that starts a new tool group...
						if ( isCompressed && tool.IsFirstInGroupResolved && lastLeftOrigin > 0 )
						{
							RibbonToolSeparatorLayoutItem separator = new RibbonToolSeparatorLayoutItem();
							separator.Constraint.OriginX = lastLeftOrigin++;
							container.Add( separator );
						}

						RibbonLayoutItemBase item;
						if ( tool.HasInstanceProps && tool.InstanceProps.ShouldSerializeButtonGroup() )
						{
							// A button group uses several consecutive tools; index is moved past
							// them.
							item = ButtonGroupLayoutItem.CreateButtonGroupLayoutItem( tools, index, oldLayoutItems, out index );

							// Decrement index because it's going to be incremented by the enclosing for loop.
							index--;
						}
						else
						{
							item = oldLayoutItems[tool] as RibbonToolLayoutItem;
							if (null == item)
								item = new RibbonToolLayoutItem( tool );
						}

						GridBagConstraint constraint = item.Constraint;
						constraint.Reset();
						constraint.OriginX = lastLeftOrigin++;
						constraint.Anchor = AnchorType.None;
						constraint.Insets.Right = IntraHorizontalToolItemSpacing;
						container.Add( item );
						vToolCount++;
					}
				}
			}

			// Removes the trailing spacing so it does not add to the measured single-row width.
			if ( container.Items.Count > 0 )
			{
                RibbonLayoutItemBase lastItem = container.Items[container.Items.Count - 1] as RibbonLayoutItemBase;
				lastItem.Constraint.Insets.Right = 0;
			}

			// Determine the number of rows that we can fit in.
			// If still room and isMaximized, then attempt a balanced distribution...
			// Ok, we have a Mathematical problem here, and it boils down to balancing the
			// vertical row lengths...
			//
			int rowCount = ( layoutPhase > RibbonLayoutPhase.AdjacentGroupsAtBlindSize + 1 ) ? MaxToolsInVerticalColumn - 1 : MaxToolsInVerticalColumn;
			// The row count is never more than the number of small items, so no row is left empty.
			// Two tools make two rows even when three are allowed.
			int actualRowCount = System.Math.Min( vToolCount, rowCount );
			int largeToolRowIndex = 0;
			ItemRowGrouping[] rowArray;

			if ( actualRowCount > 0 )
			{
				// Transpose layout according to width ... try different row groupings to find the
				// grouping that provides us a thinner column width.
				//
				Size containerSize = ( (ILayoutItem)container ).PreferredSize;
				// This count is taken before the small items are moved into rows; the row scan
				// only reads items below it.
				int itemsCountPriorToAddingLargeToolColumn = container.Items.Count;
				// Column widths come from the preferred size just computed, with one entry per
				// item in the single horizontal row.
				int[] columnWidthCache = container.ColumnWidths;
				// Target width per row is the single-row width split evenly. For example, a 300
				// pixel single row with 3 rows gives a target of 100 pixels.
				int targetRowWidth = containerSize.Width / actualRowCount;
				// Each of the first actualRowCount - 1 rows either wraps after crossing the target
				// width or stops before crossing it, so there are 2^(rows-1) candidate groupings;
				// bit r of i picks the rule for row r. With 3 rows that gives 4 passes.
				int maxIterations = (int)Math.Pow( 2, ( actualRowCount - 1) );
				rowArray = new ItemRowGrouping[maxIterations];
				int maxWidth = Int32.MaxValue;

				for (int i = 0; i < maxIterations; i++)
				{
					rowArray[i] = new ItemRowGrouping( actualRowCount );

					// reset position counters for next pass...
					int toolRowIndex = 0;
					int remainingWidth = containerSize.Width;
					int remainingCount = vToolCount;

					for (int row = 0; row < (actualRowCount - 1); row++)
					{
						int rowWidth = 0;
						int rowCount2 = 0;
						int startIndex = toolRowIndex;
						// When this bit is set, the row may run past the target width by one item.
						// Otherwise it stops before the item that would cross the target, unless
						// that item is the last one.
						bool wrapLastRow = ( ( i & (1 << row) ) > 0 );
						int count;

						while (toolRowIndex < itemsCountPriorToAddingLargeToolColumn)
						{
							bool didSkipItem = ( container.Items[toolRowIndex] as RibbonToolSeparatorLayoutItem ) != null;

							// A separator at the start of a row is skipped: its width leaves the
							// remaining width and the row starts after it.
							if ( didSkipItem && rowCount2 == 0 )
							{
								remainingWidth -= columnWidthCache[toolRowIndex];
								startIndex++;
							}
							else
							{
								if ( rowCount2 > 0 )
								{
									if ( wrapLastRow && rowWidth > targetRowWidth ) break;
									else if ( !wrapLastRow && toolRowIndex < ( itemsCountPriorToAddingLargeToolColumn - 1 ) && ( rowWidth + columnWidthCache[toolRowIndex] ) > targetRowWidth ) 
										break;
									else if ( remainingCount == actualRowCount - ( row + 1 ) )
										break;
								}

								rowCount2++;
								remainingCount--;
								rowWidth += columnWidthCache[toolRowIndex];
								remainingWidth -= columnWidthCache[toolRowIndex];
							}

							toolRowIndex++;
						}

						count = (toolRowIndex - startIndex);

						// A trailing separator is not counted in the row and its width is removed.
						if ( ( container.Items[toolRowIndex - 1] as RibbonToolSeparatorLayoutItem ) != null )
						{
							count--;
							rowWidth -= columnWidthCache[toolRowIndex - 1];
						}

						// The last item in a row loses its right inset in the final layout, so it
						// is not counted in the row width.
						if ( count > 0 )
							rowWidth -= ( (RibbonLayoutItemBase)container.Items[toolRowIndex - 1] ).Constraint.Insets.Right;

						rowArray[i].Rows[row] = new ItemRow(startIndex, count, rowWidth);
					}

					// The last row takes all items left over. Its width is whatever remains of the
					// single-row width after the earlier rows and skipped separators.
					int lastCount = itemsCountPriorToAddingLargeToolColumn - toolRowIndex;

					// if we have a last item and it is a separatorTool then shed this
					// item and don't count it...
					if ( toolRowIndex < itemsCountPriorToAddingLargeToolColumn && ( container.Items[toolRowIndex] as RibbonToolSeparatorLayoutItem ) != null )
					{
						lastCount--;
						remainingWidth -= columnWidthCache[toolRowIndex];
						toolRowIndex++;
					}

					rowArray[i].Rows[actualRowCount - 1] = new ItemRow(toolRowIndex, lastCount, remainingWidth);

					int maxRowWidth = 0;
					for (int row = 0; row < actualRowCount; row++)
					{
						maxRowWidth = System.Math.Max( maxRowWidth, rowArray[i].Rows[row].Width );
					}

					// The grouping with the narrowest widest row wins. On a tie the earlier
					// grouping is kept because the comparison is strict.
					if ( maxRowWidth < maxWidth )
					{
						maxWidth = maxRowWidth;
						largeToolRowIndex = i;
					}
				}
			}
			else
			{
				// Don't bother computing a column array for these no small tools (only large ones)
				rowArray = null;
			}

			//
			// Now, distribute layout into proper rows...
			//
			int compressedRowCount = ( actualRowCount > 0 ) ? ( actualRowCount * 2 ) + 1 : 0;
			int compressedColumnOrigin = 0;

			// model after the formatting in the layout manager math for disclosure button...
			if ( firstLargeToolIndex >= 0 )
			{
				compressedColumnOrigin ++;
				if ( firstSmallToolIndex >= 0 && 
					tools[ firstSmallToolIndex ].IsFirstInGroupResolved)
					compressedColumnOrigin ++;
			}

			AnchorType anchor;
			switch ( alignment )
			{	
				case RibbonGroupLayoutAlignment.Near:
				default:
					anchor = AnchorType.Left;
					break;
				case RibbonGroupLayoutAlignment.Center:
					anchor = AnchorType.None;
					break;
				case RibbonGroupLayoutAlignment.Far:
					anchor = AnchorType.Right;
					break;
			}

			RibbonLayoutItemBase[] smallToolRows = new RibbonLayoutItemBase[ compressedRowCount ];

			for (int row = 0; row < actualRowCount; row++)
			{
				smallToolRows[row * 2] = RibbonPlaceholderLayoutItem.CreateVerticalFillPlaceholder(compressedColumnOrigin);

				RibbonContainerLayoutItem eRow = new RibbonContainerLayoutItem( Orientation.Horizontal );

				for ( int index = rowArray[largeToolRowIndex].Rows[row].StartIndex, lastIndex = ( rowArray[largeToolRowIndex].Rows[row].Count + index ); index < lastIndex; index++ )
					eRow.Add( container.Items[index] as RibbonLayoutItemBase );

				// Again, remove the right side margin for the last tool.
				if ( eRow.Items.Count > 0 )
				{
					RibbonLayoutItemBase lastItem = eRow.Items[eRow.Items.Count - 1] as RibbonLayoutItemBase;
					lastItem.Constraint.Insets.Right = 0;
				}

				eRow.Constraint.Anchor = anchor;
				eRow.Constraint.OriginX = compressedColumnOrigin;

				smallToolRows[ row * 2 + 1] = eRow;
			}

			if ( actualRowCount > 0 )
				smallToolRows[ actualRowCount * 2] = RibbonPlaceholderLayoutItem.CreateVerticalFillPlaceholder( compressedColumnOrigin );

			// replace the old layout items with the new ones
			container.Items.Clear();

			// add large tools' container holder ...
			if ( firstLargeToolIndex >= 0 )
			{
				RibbonContainerLayoutItem largeToolContainer = new RibbonContainerLayoutItem( Orientation.Vertical );
				largeToolContainer.Constraint.OriginX = 0;
				// SpanY 0 makes the large-tool column and its separator span every row slot.
				largeToolContainer.Constraint.SpanY = 0;

				// Large tools sort ahead of small ones horizontally, so the large tools are the
				// prefix before the first small tool.
				int n = ( -1 == firstSmallToolIndex ) ? tools.Length : firstSmallToolIndex;
				ToolBase[] largeTools = new ToolBase[n];

				Array.Copy( tools,0, largeTools,0, n );

				// The old layout items are passed on so the large tools reuse their existing
				// layout items.
				RibbonGroupLayoutItem.InitializeLayoutItemsVertical( largeToolContainer, largeTools, layoutPhase, RibbonGroupLayoutAlignment.Near, oldLayoutItems );
				container.Add( largeToolContainer );

				if ( firstSmallToolIndex >= 0 && tools[firstSmallToolIndex].IsFirstInGroupResolved)
				{
					RibbonToolSeparatorLayoutItem separator = new RibbonToolSeparatorLayoutItem();
					// OriginX 1 matches the extra column already counted in
					// compressedColumnOrigin.
					separator.Constraint.OriginX = 1; // constant 1 for now (until we support multiple collapsed areas in column)...
					separator.Constraint.SpanY = 0;
					container.Add( separator );
				}
			}

			// Now, add small tools...
			for ( int index = 0, length = smallToolRows.Length; index < length; index++ )
				container.Add( smallToolRows[index] );
		}

		#endregion // InitializeLayoutItemsHorizontal

		#region InitializeLayoutItemsVertical

		private static void InitializeLayoutItemsVertical(RibbonContainerLayoutItem container, ToolBase[] tools, RibbonLayoutPhase layoutPhase, RibbonGroupLayoutAlignment alignment)
		{
			Hashtable oldLayoutItems = new Hashtable();
			container.AddLayoutItems( oldLayoutItems );
			InitializeLayoutItemsVertical( container, tools, layoutPhase, alignment, oldLayoutItems );
		}
		
		/// <summary>
		/// Builds columns of up to three small tools, with each large tool in a column of its own,
		/// bracketed by horizontal fill placeholders.
		/// </summary>
		private static void InitializeLayoutItemsVertical(RibbonContainerLayoutItem container, ToolBase[] tools, RibbonLayoutPhase layoutPhase, RibbonGroupLayoutAlignment alignment, Hashtable oldLayoutItems )
		{
			// Tools need to be sorted vertically to maintain grouping as well
			// as maintain large tool order (which is always first)...
			Array.Sort( tools, RibbonGroupLayoutItem.LayoutToolComparer.Vertical );

			int addedToolCount			= 0;
			int lastTopOriginForColumn	= 0;
			int lastLeftOrigin			= 0;

			container.Clear();

			bool isMaximized			= layoutPhase > RibbonLayoutPhase.AdjacentGroupsAtBlindSize;
			bool isPreviousToolLarge	= false;
			// A small tool that prefers Large is shown reduced in this phase and starts a new
			// column, unless the previous tool was also a reduced large tool.
			bool isToolDifferentSize	= layoutPhase <= RibbonLayoutPhase.AdjacentGroupsAtPartialBlindSize;
			bool areAllToolsSmall		= false;
			bool areMultipleRowsNeeded	= false;

			// add a place holder to springydize so it fills the group
			container.Add( RibbonPlaceholderLayoutItem.CreateHorizontalFillPlaceholder( lastLeftOrigin ) );
			lastLeftOrigin++;

			for ( int index = 0; index < tools.Length; index++ )
			{
				ToolBase tool = tools[index];

				if ( tool.VisibleResolved )
				{
					bool isLargeTool;
					bool isPrevLargeToolAndCurrentIsSmall = false;
					RibbonLayoutItemBase layoutItem;

					// A new tool group starts a new column with a full-height separator when the
					// layout is maximized.
					if ( isMaximized && tool.IsFirstInGroupResolved && addedToolCount > 0 )
					{
						// A new tool group means new column...
						if ( lastTopOriginForColumn > 0)
						{
							RibbonGroupLayoutItem.AlignVerticalLayoutItems(container, lastTopOriginForColumn, alignment );
							lastLeftOrigin++;
						}

						RibbonToolSeparatorLayoutItem separator = new RibbonToolSeparatorLayoutItem();
						separator.Constraint.OriginX = lastLeftOrigin;
						separator.Constraint.OriginY = 0;
						separator.Constraint.SpanY = 0;
						container.Add( separator );
						lastLeftOrigin++;

						// reset the top origin
						lastTopOriginForColumn = 0;
					}

					if ( tool.HasInstanceProps && tool.InstanceProps.ShouldSerializeButtonGroup() )
					{
						areMultipleRowsNeeded = true;

						layoutItem = ButtonGroupLayoutItem.CreateButtonGroupLayoutItem( tools, index, oldLayoutItems, out index);

						// Decrement index because it's going to be incremented by the enclosing for loop.
						index--;

						// Button group doesn't support large size so we can just set this to false.
						isLargeTool = false;
					}
					else
					{
						isLargeTool = ToolBase.RibbonToolSizeInfo.Large.Equals( tool.CurrentToolSizeInfo );

						if ( !isLargeTool )
						{
							areMultipleRowsNeeded = true;
						}

						if (	isToolDifferentSize && !isLargeTool && 
							ToolBase.RibbonToolSizeInfo.Large.Equals( tool.PreferredRibbonToolSizeInfoResolved ) )
						{
							isPrevLargeToolAndCurrentIsSmall = true;
						}

						// if this is a full-sized tool, and this is not the first in its column,
						// then we should close off the previous column...
						if ( lastTopOriginForColumn > 0 )
						{
							if ( isLargeTool || isPrevLargeToolAndCurrentIsSmall && !isPreviousToolLarge)
							{
								RibbonGroupLayoutItem.AlignVerticalLayoutItems( container, lastTopOriginForColumn, alignment );
								lastTopOriginForColumn = 0;
								lastLeftOrigin++;
							}
						}

						// reuse existing items when possible...
						layoutItem = oldLayoutItems[tool] as RibbonToolLayoutItem;
						if (null == layoutItem)
							layoutItem = new RibbonToolLayoutItem( tool );
						else
							layoutItem.Constraint.Reset();
					}

					GridBagConstraint constraint = layoutItem.Constraint;
					constraint.OriginX = lastLeftOrigin;
					constraint.OriginY = lastTopOriginForColumn;
					constraint.Anchor = AnchorType.Left;

					if ( isLargeTool )
					{
						constraint.SpanY = 0;
						constraint.Fill = FillType.Horizontal;
					}
					else
					{
						constraint.SpanY = 1;

						RibbonToolLayoutItem toolLayoutItem = layoutItem as RibbonToolLayoutItem;
						if (toolLayoutItem != null)
						{
							bool shouldFillVertically = false;
							ToolBase itemTool = toolLayoutItem.Tool;

							if (itemTool.SpringResolved)
							{
								shouldFillVertically = true;
							}
							else if (itemTool != null && itemTool.UnderlyingTool is TextEditorToolBase && itemTool.InstanceDisplaysText && !string.IsNullOrEmpty(itemTool.CaptionResolved))
							{
								shouldFillVertically = true;
							}

							constraint.Fill = shouldFillVertically ? FillType.Both : FillType.None;
						}
						else
						{
							constraint.Fill = FillType.None;
						}

						constraint.WeightY = 1.0f;
					}

					container.Add( layoutItem );

					lastTopOriginForColumn++;
					addedToolCount++;

					// A column is closed when it fills up or holds a large tool.
					if ( isLargeTool || lastTopOriginForColumn == MaxToolsInVerticalColumn )
					{
                        // This flag is set once any column of three fills up, which then
                        // suppresses the placeholder column added below.
                        if (RibbonGroupLayoutItem.MaxToolsInVerticalColumn == lastTopOriginForColumn)
                            areAllToolsSmall = true;

						RibbonGroupLayoutItem.AlignVerticalLayoutItems( container, lastTopOriginForColumn, alignment );
						lastTopOriginForColumn = 0;
						lastLeftOrigin++;
					}

					isPreviousToolLarge = isPrevLargeToolAndCurrentIsSmall;
				}
			}

			RibbonGroupLayoutItem.AlignVerticalLayoutItems( container, lastTopOriginForColumn, alignment );
			lastLeftOrigin++;

			// add small tool place holder to make sure large tools take up the correct amount of space
			if ( areMultipleRowsNeeded && !areAllToolsSmall )
			{
				// This is reached only after at least one tool was added, so tools has at least
				// one element.
				ToolBase firstTool = tools[0];
				Ribbon ribbon	   = firstTool.ToolbarsManagerInControl.Ribbon;

				for ( int i = 0; i < MaxToolsInVerticalColumn; i++ )
				{
					container.Add( RibbonToolPlaceHolderItem.Create( ribbon, lastLeftOrigin, i, 0.0f, 1.0f ) );
				}

				lastLeftOrigin++;
			}

			// add a final spring placeholder
			container.Add( RibbonPlaceholderLayoutItem.CreateHorizontalFillPlaceholder( lastLeftOrigin ) );
			lastLeftOrigin++;
		}


		#endregion // InitializeLayoutItemsVertical

		#region AlignVerticalLayoutItems

		/// <summary>
		/// Works on the last numberOfItemsInColumn items of the container, which must be the column
		/// just finished.
		/// </summary>
		private static void AlignVerticalLayoutItems( RibbonContainerLayoutItem container, int numberOfItemsInColumn, RibbonGroupLayoutAlignment alignment )
		{
			// Only partially filled columns need to be aligned; near alignment is the default layout.
			if ( numberOfItemsInColumn > 0 && numberOfItemsInColumn < MaxToolsInVerticalColumn && alignment != RibbonGroupLayoutAlignment.Near )
			{
				int firstItemIndex = container.Items.Count - numberOfItemsInColumn;

				if ( alignment == RibbonGroupLayoutAlignment.Center )
				{
					if ( 1 == numberOfItemsInColumn )
					{
						// a single small item spans the whole column
						RibbonLayoutItemBase item = (RibbonLayoutItemBase)container.Items[firstItemIndex];

						// An item whose SpanY is not 1 (for example 0 for a large tool) is left
						// unchanged.
						if ( 1 == item.Constraint.SpanY )
							item.Constraint.SpanY = MaxToolsInVerticalColumn;
					}
					else
					{
						// wrap the items of the column in a vertical container with fill placeholders around them
						RibbonContainerLayoutItem column = new RibbonContainerLayoutItem( Orientation.Vertical );
						column.Constraint.OriginX = ( (RibbonLayoutItemBase)container.Items[firstItemIndex] ).Constraint.OriginX;
						column.Constraint.OriginY = 0;
						column.Constraint.SpanY = 0;
						column.Constraint.WeightY = 1.0f;
						column.Constraint.Fill = FillType.Horizontal;

						for ( int i = 0; i < numberOfItemsInColumn; i++ )
						{
							column.Add( RibbonPlaceholderLayoutItem.CreateVerticalFillPlaceholder( 0 ) );

							RibbonLayoutItemBase item = (RibbonLayoutItemBase)container.Items[firstItemIndex + i];
							item.Constraint.Reset();
							item.Constraint.OriginX = 0;
							item.Constraint.Anchor = AnchorType.Left;
							column.Add( item );
						}

						column.Add( RibbonPlaceholderLayoutItem.CreateVerticalFillPlaceholder( 0 ) );

						// The items are removed only after being added to the new column, so their
						// indexes stay valid while it is built.
						for ( int i = 0; i < numberOfItemsInColumn; i++ )
							container.Items.RemoveAt( firstItemIndex );

						container.Add( column );
					}
				}
				else
				{
					if ( 1 == numberOfItemsInColumn )
					{
						RibbonLayoutItemBase item = (RibbonLayoutItemBase)container.Items[firstItemIndex];

						// Far alignment moves a single item only if it spans one row.
						if ( 1 != item.Constraint.SpanY )
							return;
					}

					// move the items down so they butt up against the bottom of the column
					int offset = MaxToolsInVerticalColumn - numberOfItemsInColumn;

					for ( int i = 0; i < numberOfItemsInColumn; i++ )
						( (RibbonLayoutItemBase)container.Items[firstItemIndex + i] ).Constraint.OriginY = i + offset;
				}
			}
		}

		#endregion // AlignVerticalLayoutItems

        #region OnLayoutItemOutOfView

        internal void  OnLayoutItemOutOfView()
        {
            foreach (ToolBase tool in this.Group.Tools)
            {
                ControlContainerTool controlContainerTool = tool as ControlContainerTool;

                if (controlContainerTool != null &&
                    controlContainerTool.ToolWithContainedControl == controlContainerTool)
                {
                    // Moves hosted controls to the group's last position when the group goes out
                    // of view.
                    controlContainerTool.Control.Location = this.LastPosition.Location;
                }
            }
        }
        #endregion //OnLayoutItemOutOfView

        #region ResetToolsToPreferredSize
        internal void ResetToolsToPreferredSize()
		{
			int count = this.group.Tools.Count;
			for ( int i = 0; i < count; i++ )
			{
				ToolBase tool	= this.group.Tools[i];
				tool.SetCurrentToolSize( tool.PreferredRibbonToolSizeInfoResolved );
			}

			if ( null != this.group.Tools.NewToolPlaceHolder )
				this.group.Tools.NewToolPlaceHolder.SetCurrentToolSize(this.group.Tools.NewToolPlaceHolder.PreferredRibbonToolSizeInfoResolved);
			
		}
		#endregion // ResetToolsToPreferredSize

		#region SetIsCollapsed

		internal void SetIsCollapsed( bool isCollapsed )
		{
			this.isCollapsed = isCollapsed;
		}

		#endregion // SetIsCollapsed

		#endregion Private Methods

		#region Nested Type - LayoutToolComparer
		/// <summary>
		/// IComparer implementation that compares tools to determine the order in which they
		/// should be layed out. They can't simply be compared using GetHashCode because
		/// GetHashCode creates a random hash code.
		/// </summary>
		private class LayoutToolComparer : System.Collections.IComparer
		{
			private static LayoutToolComparer horizontal = new LayoutToolComparer( true );
			private static LayoutToolComparer vertical = new LayoutToolComparer( false );

			private bool isHorizontal;

			private LayoutToolComparer( bool isHorizontal )
			{
				this.isHorizontal = isHorizontal;
			}

			internal static System.Collections.IComparer Horizontal
			{
				get
				{
					return horizontal; 
				}
			}

			internal static System.Collections.IComparer Vertical
			{
				get
				{
					return vertical; 
				}
			}

			#region IComparer Members
			int IComparer.Compare(object x, object y)
			{
				ToolBase toolX = x as ToolBase;
				ToolBase toolY = y as ToolBase;

				// Null tools sort first and the new-tool placeholder sorts last.
				if ( toolX == toolY )
					return 0;
				else if ( null == toolY )
					return 1;
				else if ( null == toolX )
					return -1;

				// NewToolPlaceHolderTool must always come last.
				if ( toolX is Infragistics.Win.UltraWinToolbars.Design.NewToolPlaceHolderTool )
					return 1;
				if ( toolY is Infragistics.Win.UltraWinToolbars.Design.NewToolPlaceHolderTool )
					return -1;

				// Large tools always come before small tools.
				if ( isHorizontal )
				{
					bool xIsLargeTool = ToolBase.RibbonToolSizeInfo.Large.Equals( toolX.PreferredRibbonToolSizeInfoResolved );
					bool yIsLargeTool = ToolBase.RibbonToolSizeInfo.Large.Equals( toolY.PreferredRibbonToolSizeInfoResolved );

					if ( xIsLargeTool != yIsLargeTool )
						return xIsLargeTool ? -1 : 1;
				}

				string xBG = toolX.HasInstanceProps ? toolX.InstanceProps.ButtonGroup : string.Empty;
				string yBG = toolY.HasInstanceProps ? toolY.InstanceProps.ButtonGroup : string.Empty;

				int xIndex = toolX.Index;
				int yIndex = toolY.Index;

				// If the button groups don't match, then order tools by their button groups.
				if ( xBG != yBG )
				{
					bool xHasButtonGroup = ( null != xBG ) && xBG.Length > 0;
					bool yHasButtonGroup = ( null != yBG ) && yBG.Length > 0;

					ToolsCollectionBase tools = toolX.ParentCollection;

					// Tools in different button groups are ordered by whichever group appears
					// first in the collection, before either tool's own index is reached, so group
					// members stay together.
					for ( int i = 0, count = tools.Count; i < count; i++ )
					{
						ToolBase t = tools[i];
						string bg = t.HasInstanceProps ? t.InstanceProps.ButtonGroup : string.Empty;

						if ( xIndex == i || yIndex == i )
							break;

						if ( xHasButtonGroup && string.Compare( bg, xBG, true ) == 0 )
							return -1;

						if ( yHasButtonGroup && string.Compare( bg, yBG, true ) == 0 )
							return 1;
					}
				}

				// If none of the above conditions apply the same, then use the tool index.
				return xIndex < yIndex ? -1 : 1;
			}
			#endregion
		} 
		#endregion // Nested Type - LayoutToolComparer

	}
}
