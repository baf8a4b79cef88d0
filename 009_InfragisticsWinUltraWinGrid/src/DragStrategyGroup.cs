/*
 * Reorders group headers within a band by dragging. BeginDrag checks whether group moving is
 * allowed, builds the dragItems list and records the column scroll region under the cursor.
 * IsDropValid and Drop both resolve the drop location and call CreateNewOrderedGroupHeaders, which
 * builds a cloned ordering with the dragged headers reinserted at the target. Drop then clones the
 * moved groups with their new visible positions and fixed state, and fires the before-move event;
 * if that is not cancelled, it applies the new order to the band and fires the after-move event.
 * CleanUp empties the temporary ordering and the cloned groups once they are no longer needed.
 */
#region Using directives

using System;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;
using Infragistics.Win.Printing;



using LocalizedCategoryAttribute = Infragistics.Shared.LocalizedCategoryAttribute;
using LocalizedDescriptionAttribute = Infragistics.Shared.LocalizedDescriptionAttribute;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Collections.Generic;

using Infragistics.Win.Misc;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinGrid
{
	#region DragStrategyGroup
	
	/// <summary>
	/// The shared state is the base fields band, grid, dragItems, csr and sameCSR; BeginDrag fills
	/// them for the later IsDropValid and Drop calls.
	/// </summary>
	internal class DragStrategyGroup : DragStrategy
	{
		#region DragStrategyGroup Constructor
		// constructor

		internal DragStrategyGroup(UltraGridBand band, UltraGrid grid) 
		    : base(band, grid)
		{
		}
		#endregion
        #region BeginDrag
		internal override bool BeginDrag(HeaderBase headerItem)
		{
			bool returnValue = true;

			AllowGroupMoving allowMoving = this.band.AllowGroupMovingResolved;

			// In design mode, groups can be dragged even when the band resolves to NotAllowed.
			if (AllowGroupMoving.NotAllowed == allowMoving && !this.band.Layout.Grid.DesignMode)
			{
				returnValue = false;
			}

			if (returnValue)
			{
				this.CreateDragItemsList(headerItem);
			}

			// The scroll region is recorded even when the drag is refused. Drop returns false
			// without acting whenever sameCSR is false.
			Point cursorPos = this.grid.EditorContainerControl.PointToClient(Cursor.Position);
			ColScrollRegionsCollection colScrollRegions = this.grid.DisplayLayout.GetColScrollRegions(false);
			this.csr = colScrollRegions.GetRegionFromOrigin(cursorPos.X);
			this.sameCSR = true;

			return returnValue;
		}
        #endregion
        #region IsDropValid
		internal override bool IsDropValid(Point			 mouseLoc, 
										   DropLocationInfo  dropLocationInfo,
			                               Rectangle         itemBounds,
										   bool              isMultiSelectColumnChooser = false)
		{	
			// When more than one group is dragged, any drop is accepted without checking whether
			// positions would change.
			if (this.GetItemCount() > 1)
			{
				return true;
			}

			GroupHeader dropGroupHeader = null;

			// Column and group targets both resolve to the drop location's GroupHeader; any other
			// target is invalid.
			if (dropLocationInfo.IsDropTargetColumn)
			{
				dropGroupHeader = dropLocationInfo.GroupHeader;
			}
			else if (dropLocationInfo.IsDropTargetGroup)
			{
				dropGroupHeader = dropLocationInfo.GroupHeader;
			}
			else
			{
				return false;
			}

			if (dropGroupHeader == null)
			{
				return false;
			}
						
			this.GetDropLocation(dropLocationInfo, mouseLoc, itemBounds);

			// The new drop position is not needed here, only the resulting ordering.
			int dummy = -1;
			List<Infragistics.Win.UltraWinGrid.HeaderBase> orderedGroupsClone = 
				this.CreateNewOrderedGroupHeaders(
					dropLocationInfo.GroupHeader,
					dropLocationInfo.DropLocation,
					ref dummy);

			if (orderedGroupsClone == null)
			{
				return false;
			}

			// The drop is valid only if the trial ordering changes the visible positions of the
			// dragged groups, so dropping a group back where it already sits is rejected.
			bool same = DragStrategy.CompareVisiblePositions(orderedGroupsClone, this.dragItems);
			
			CleanUp(orderedGroupsClone, null);

			return !same;
			
		}
        #endregion
        #region Drop
		internal override bool Drop(Point             point, 
									DropLocationInfo  dropLocationInfo,
			                        Rectangle         itemBounds)
		{
			if (!this.sameCSR)
			{
				return false;
			}

			GridItemBase gridItem = dropLocationInfo.GridItem;

			if (gridItem != null)
			{
				SelectChange selectChangeType = gridItem.SelectChangeType;

				if (SelectChange.Group == selectChangeType)
				{
					GroupHeader dropGroupHeader = gridItem as GroupHeader;

					if (dropGroupHeader != null)
					{	
						bool fixedStateChanged = false;
						this.GetDropLocation(dropLocationInfo, point, itemBounds);

						int newDropPos = -1;
						List<Infragistics.Win.UltraWinGrid.HeaderBase> orderedGroupsClone =
							this.CreateNewOrderedGroupHeaders(
								dropLocationInfo.GroupHeader,
								dropLocationInfo.DropLocation,
								ref newDropPos);

						// CreateMovedGroupsClone returns null for a null ordering, so both
						// failures are caught by the check below.
						GroupsCollection movedGroups = this.CreateMovedGroupsClone(
							orderedGroupsClone, dropGroupHeader, out fixedStateChanged);

						if (orderedGroupsClone == null ||
							movedGroups == null ||
							-1 == newDropPos)
						{
							CleanUp(orderedGroupsClone, movedGroups);
							return false;
						}

						PosChangedType posChangedType = PosChangedType.Moved;

						if (fixedStateChanged)
						{
							posChangedType  |= PosChangedType.FixedStateChanged;
						}
						
						BeforeGroupPosChangedEventArgs e = new BeforeGroupPosChangedEventArgs(
							PosChanged.Moved, 
							DragStrategy.ToGroupHeaderArray(movedGroups.All),
							posChangedType);
						
						this.grid.FireBeforeGroupPosChanged(e);

						if (e.Cancel)
						{	
							CleanUp(orderedGroupsClone, movedGroups);
							return false;
						}
						
						// The band's real ordering changes only here, after the before-move event
						// has not been cancelled.
						this.band.SetOrderedGroups(orderedGroupsClone, DragStrategy.ToHeaderArray(movedGroups));

						GroupsCollection clonedGroups = new GroupsCollection(this.band);

						try
						{
							// Any exception stops adding further groups. The after-move event uses
							// clonedGroups whenever its header array is non-null, otherwise it
							// uses movedGroups.
							for (int i = 0; i < movedGroups.Count; i++)
							{
								clonedGroups.Add(movedGroups[i].GetClonedFromGroup());
							}
						}
						catch (Exception)
						{
						}

						AfterGroupPosChangedEventArgs afterEventArgs = new AfterGroupPosChangedEventArgs(
							PosChanged.Moved, 
							DragStrategy.ToGroupHeaderArray(clonedGroups.All) != null ? DragStrategy.ToGroupHeaderArray(clonedGroups.All) : DragStrategy.ToGroupHeaderArray(movedGroups.All),
							posChangedType);

						this.grid.FireAfterGroupPosChanged(afterEventArgs);
						
						CleanUp(orderedGroupsClone, movedGroups);
						if (clonedGroups != null)
						{
							clonedGroups.ClearClonedGroups();
						}
					}
				}
			}				
			
			// This also returns true when the target is not a group, even though nothing was
			// moved.
			return true;
		}
        #endregion
        #region CreateDragItemsList
		// The List is filled with all selected groups or the
		// element with which the Dragging was started (only one element in this case)
		//
		internal override bool CreateDragItemsList(HeaderBase headerItem)
		{
			// Selected groups are collected in their current visual order, and that order is kept
			// when they are reinserted at the drop point.
			this.dragItems.Clear();

			HeadersCollection orderedHeaders = this.band.OrderedHeaders;
			if (null != orderedHeaders)
			{
				for (int i = 0; i < orderedHeaders.Count; i++)
				{
					HeaderBase h = orderedHeaders[i];
					if (h.IsGroup)
					{
						GroupHeader gh = h as GroupHeader;
						if (gh != null && gh.Selected)
						{
							this.dragItems.Add(gh);
						}
					}
				}
			}

			// With no selected groups, only the header the drag started on is moved; a non-group
			// header makes this return false.
			if (0 == this.dragItems.Count)
			{
				GroupHeader gh = headerItem as GroupHeader;
				if (gh == null)
				{
					return false;
				}

				this.dragItems.Add(gh);
			}

			return true;
		}
        #endregion
        #region IsGridItemValid
		protected override bool IsGridItemValid(GridItemBase gridItem)
		{
			return null != gridItem 
				&& SelectChange.Group == gridItem.SelectChangeType;
		}
        #endregion
        #region CreateNewOrderedGroupHeaders
		internal List<HeaderBase> CreateNewOrderedGroupHeaders(GroupHeader dropGroupHeader,
										DropLocation dropLocation,
										ref int     newDropPos)
		{
			// The drag works on a clone, so the band's ordering is unaffected until
			// SetOrderedGroups is called.
			List<HeaderBase> orderedGroupsClone = band.GetOrderedGroupHeadersClone();

			if (orderedGroupsClone != null)
			{
				// First remove the dragItems from the clonedItems List
				//
				
				for (int i = 0; i < dragItems.Count; i++)
				{
					try
					{
						orderedGroupsClone.Remove(dragItems[i]);
					}
					catch (Exception) { }
				}

				// Now let's find position where the dragItems have to be inserted

				int dropPos = -1;
				int count = 0;
				
				int iter = 0;
				// dropPos is the target's index after the dragged headers are removed. Example: A
				// B C D, dragging B onto D with After gives A C D, D at 2, then 3, then A C D B.
				while (iter < orderedGroupsClone.Count)
				{
					if (orderedGroupsClone[iter] == dropGroupHeader)
					{
						dropPos = count;
						break;
					}
					
					iter++;
					count++;
				}
				
				// If the target is one of the dragged headers, it was removed above and is not
				// found, so null is returned.
				if (-1 == dropPos)
				{ 			
					// The drop group was not found, put the dragItems back and fail
					
					for (int i = 0; i < dragItems.Count; i++)
					{
						orderedGroupsClone.Add(dragItems[i] as HeaderBase);
					}

					CleanUp(orderedGroupsClone, null);
					return null;
				}
				
				// With After, the position moves one past the target. Otherwise the dragged
				// headers go in front of it.
				if (DropLocation.After == dropLocation)
				{
					dropPos++;
				}
								
				// Insert the dragItems into orderedGroupsClone

				int newPos = dropPos;

				for (int i = 0; i < dragItems.Count; i++)
				{
					// The dragged headers are inserted as a contiguous run, keeping their relative
					// order, and newDropPos gets the run's first index.
					orderedGroupsClone.Insert(newPos++, dragItems[i] as HeaderBase);
				}

				newDropPos = dropPos;
			}
			
			return orderedGroupsClone;
		}
        #endregion
        #region CreateMovedGroupsClone
		internal GroupsCollection CreateMovedGroupsClone(List<HeaderBase> orderedGroupHeadersClone,
										                     GroupHeader dropGroup,
														 out bool fixedStateChanged)
		{
			fixedStateChanged = false;

			if (orderedGroupHeadersClone == null)
			{
				return null;
			}

			GroupsCollection movedGroups = new GroupsCollection(band);
			
			if (null != movedGroups)
			{
				UltraGridGroup newGroup = null;

				for (int i = 0; i < dragItems.Count; i++)
				{
					// Each clone gets its own PositionInfo, with VisiblePos taken from where its
					// header sits in the new ordering.
					PositionInfo positionInfo = new PositionInfo();

					GroupHeader header = dragItems[i] as GroupHeader;

					if (header != null)
					{
						UltraGridGroup group = header.Group;

						newGroup = group.Clone(false);
								
						positionInfo.VisiblePos = (short)DragStrategy.GetNewVisiblePos(
							header, orderedGroupHeadersClone);
						newGroup.SetPositionInfo(positionInfo);

						if (null != newGroup)
						{
							movedGroups.Add(newGroup);

							// Take over the fixed state of the group being dropped on.
							//
							if (dropGroup != null && newGroup.Header != null)
							{
								if (dropGroup.FixedResolved)
								{
									newGroup.Header.InternalSetFixed(true);
									newGroup.Header.InternalSetFixOnRight(
										dropGroup.FixOnRight);
								}
								else
								{
									newGroup.Header.InternalSetFixed(false);
								}
							}

							// The flag becomes true if any clone's Fixed differs from its source
							// header, and Drop then adds FixedStateChanged to the event.
							fixedStateChanged = fixedStateChanged | (newGroup.Header.Fixed != header.Fixed);
						}

						newGroup = null;
					}
				}			
			}

			return movedGroups;
		}
        #endregion
        #region CleanUp
		/// <summary>
		/// Either argument may be null, and each one is handled independently.
		/// </summary>
		internal static void CleanUp(List<HeaderBase>	orderedGroupsClone,
		                             GroupsCollection movedGroups)
		{
			if (orderedGroupsClone != null)
			{
				orderedGroupsClone.Clear();
			}
			
			if (null != movedGroups)
			{
				movedGroups.ClearClonedGroups();
			}
		}
		#endregion // CleanUp

	}
	#endregion // DragStrategyGroup
}
