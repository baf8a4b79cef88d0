/*
 * Works out the column layout a group would have after dragged column headers are dropped into it,
 * without changing the grid itself. The constructor records the drop target and the dragged
 * headers, then builds an OrderedGroupColLevels copy of the target group's headers, split by
 * level. Dragged headers that belong to the target group are taken out of that copy. The drop
 * position is then found among the headers that remain, and the dragged headers are put back at
 * that position. Callers then read Valid, read GetHeaderList for the resulting order and
 * GetPositionInfo for each header's level and slot, and call Dispose to release the level lists.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;



using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Misc;


#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
    internal class OrderedDropColumns
    {
        #region Member Variables

        /// <summary>
        /// Set to false only when the drop position cannot be resolved; the early return in
        /// CreateDropColumnsList for a null drag list or group header leaves it true.
        /// </summary>
        private bool				valid;
        private GroupHeader			dropGroupHeader;
        private DropLocation		dropLocation;
        /// <summary>
        /// Headers being dragged, in drag order; entries that are not ColumnHeader instances are
        /// ignored when removing and inserting.
        /// </summary>
        private List<HeaderBase>	dragItems;
        /// <summary>
        /// Working copy of the target group's headers per level; null until CreateDropColumnsList
        /// gets past its argument checks, and rebuilt on every call.
        /// </summary>
        private OrderedGroupColLevels groupColLevels = null;

        #endregion Member Variables

        #region Constructor

        /// <summary>
              /// Creates an instance of the class.
              /// </summary>
              /// <param name="dropLocationInfo">The drag drop location information.</param>
              /// <param name="dragItems">The list of dragged header objects.</param>
        internal OrderedDropColumns( DropLocationInfo dropLocationInfo, List<HeaderBase> dragItems)
        {
            this.dropLocation = dropLocationInfo.DropLocation;
            this.dragItems    = dragItems;
            this.dropGroupHeader = dropLocationInfo.GroupHeader;
            this.groupColLevels = null;
            this.Valid = true;

            this.CreateDropColumnsList(dropLocationInfo);
        }

        #endregion Constructor

        #region Dispose


              /// <summary>
              /// Disposes this object.
              /// </summary>
        internal void Dispose()
        {
            // After this runs, GetHeaderList and GetPositionInfo return null because no working
            // layout remains.
            if (this.groupColLevels != null)
            {
                this.groupColLevels.Dispose();
                this.groupColLevels = null;
            }
        }

        #endregion Dispose

        #region GetHeaderList

        /// <summary>
        /// Flattened result layout, level 0 first and left to right within each level; null when no
        /// layout was built.
        /// </summary>
        internal List<HeaderBase> GetHeaderList()
        {
            if (this.groupColLevels != null)
            {
                return this.groupColLevels.GetHeaderList();
            }

            return null;
        }

        #endregion GetHeaderList

        #region GetPositionInfo

        /// <summary>
        /// Finds the header in the working layout by reference, and VisiblePos is simply its index
        /// in the level list, so with [A,B,C] on level 1, B gives Level 1 and VisiblePos 1. Returns
        /// null when no layout exists or the header is absent, including a dragged header that was
        /// already removed.
        /// </summary>
        internal PositionInfo GetPositionInfo(ColumnHeader columnHeader)
        {
            PositionInfo posInfo = new PositionInfo();
            if (this.groupColLevels == null)
            {
                return null;
            }

            posInfo.Level      = -1;
            posInfo.VisiblePos = -1;
            posInfo.Group      = null;
            for (int i = 0; i < this.groupColLevels.LevelCount; i++)
            {
                    List<ColumnHeader> levelColHeaders = this.groupColLevels.GetLevelColHeaderList(i);
                    if (levelColHeaders != null)
                    {
                        int visiblePos = 0;
                        for (int j = 0; j < levelColHeaders.Count; j++)
                        {
                            if (columnHeader == levelColHeaders[j])
                            {
                                posInfo.Level      = (short)i;
                                posInfo.VisiblePos = (short)visiblePos;
                                // Group is taken from the drop target, not from the header's own
                                // group.
                                posInfo.Group      = this.dropGroupHeader.Group;
                                return posInfo;
                            }

                            // We just assume that the col is not hidden or
                            // otherwise not shown, thus increment the visiblePos
                            visiblePos++;
                        }
                    }
            }
            return null;
        }

        #endregion GetPositionInfo

        #region Valid

        internal bool Valid
        {
            get
            {
                return this.valid;
            }

            set
            {
                this.valid = value;
            }
        }

        #endregion Valid

        #region CreateDropColumnsList
        /// <summary>
              /// Calculates the organization of columns if the dragged items list is processed.
              /// </summary>
              /// <param name="dropLocationInfo">The drop location information.</param>
              /// <returns>True if the new organization was calculated.</returns>
        internal bool CreateDropColumnsList(DropLocationInfo dropLocationInfo)
        {
            GroupHeader		groupHeader = dropLocationInfo.GroupHeader;
            ColumnHeader	dropColumnHeader = dropLocationInfo.ColumnHeader;
            bool			b = false;

            if (this.groupColLevels != null)
            {
                this.groupColLevels.ClearLevels();
                this.groupColLevels = null;
            }
            if (this.dragItems == null || groupHeader == null)
            {
                return false;
            }

            IEnumerable<UltraGridColumn> colArray = groupHeader.Group.ColumnsResolved;
            List<ColumnHeader> colHeaderArray = new List<ColumnHeader>();
            foreach (UltraGridColumn col in colArray)
            {
                colHeaderArray.Add(col.Header);
            }

            if (colArray == null)
            {
                return false;
            }

            // Levels come from the band, and empty lists are padded up to the band's level count
            // even where the group uses fewer levels.
            this.groupColLevels = new OrderedGroupColLevels(colHeaderArray, groupHeader.Band.LevelCountResolved);
            // Dragged headers are removed first so the drop position is measured against the
            // remaining columns: dropping A after B in [A,B,C] leaves [B,C], B is found at 0,
            // After makes it 1, and the result is [B,A,C].
            for (int i = 0; i < this.dragItems.Count; i++)
            {
                ColumnHeader columnHeader = this.dragItems[i] as ColumnHeader;
                if (columnHeader != null)
                {
                    this.Remove(columnHeader);
                }
            }

            PositionInfo posInfo = new PositionInfo();
            // If the target column is itself being dragged, it was just removed, so no position is
            // found and the drop becomes invalid.
            if (dropColumnHeader != null)
            {
                posInfo = this.GetPositionInfo(dropColumnHeader);
                b = posInfo != null;
            }
            else if (groupHeader != null)
            {
                // Dropping onto a group or an empty level puts the headers at the start of a
                // level: level 0 for the group itself, the reported level for an empty level, and
                // otherwise Level is left as newly constructed.
                posInfo.Group      = groupHeader.Group;
                posInfo.VisiblePos = 0;
                if (dropLocationInfo.IsDropTargetGroup)
                {
                    posInfo.Level = 0;
                }
                else if (dropLocationInfo.IsDropTargetEmptyLevel)
                {
                    posInfo.Level = (short)dropLocationInfo.Level;
                }
                b = true;
            }
            else
            {
                b = false;
            }

            if (b == false)
            {
                this.Valid = false;
                return false;
            }

            // After moves the slot one to the right of the target; Insert clamps it, so dropping
            // after the last column appends.
            if (this.dropLocation == DropLocation.After)
            {
                posInfo.VisiblePos++;
            }

            // Inserting in reverse at one fixed slot keeps drag order: for [X,Y] at slot 2, Y goes
            // to 2, then X goes to 2 and pushes Y to 3.
            for (int j = this.dragItems.Count - 1; j >= 0; j--)
            {
                ColumnHeader columnHeader = this.dragItems[j] as ColumnHeader;
                if (columnHeader != null)
                {
                    this.Insert( columnHeader, posInfo );
                }
            }
            return b;
        }

        #endregion CreateDropColumnsList

        #region Insert

        /// <summary>
        /// Returns false when no layout exists or the level is out of range; the slot is clamped to
        /// the level length, so a too-large VisiblePos appends.
        /// </summary>
        internal bool Insert( ColumnHeader columnHeader, PositionInfo newPosInfo )
        {
            if (this.groupColLevels == null)
            {
                return false;
            }

            bool retVal = false;

            List<ColumnHeader> levelColHeaders = this.groupColLevels.GetLevelColHeaderList( newPosInfo.Level );
            try 
            {
                if (levelColHeaders != null)
                {
                    // use min to avoid out of range exception
                    //
                    levelColHeaders.Insert( Math.Min( newPosInfo.VisiblePos, levelColHeaders.Count ), columnHeader );
                    retVal = true;
                }
            }
            catch(Exception)
            {
                return false;
            }

            return retVal;			
        }

        #endregion Insert

        #region Remove

        /// <summary>
        /// Returns true without changes for headers with no group or from another group, since they
        /// are not in the working layout. For the target group, the header is looked up on its
        /// column's resolved level and removed if present; a level out of range gives false.
        /// </summary>
        internal bool Remove( ColumnHeader columnHeader)
        {
            if (this.groupColLevels == null)
            {
                return false;
            }

            UltraGridGroup group = columnHeader.Group;
            if (group == null || group.Header != this.dropGroupHeader)
            {
                return true;
            }

            bool retVal = false;

            List<ColumnHeader> mapValue = this.groupColLevels.GetLevelColHeaderList(columnHeader.Column.LevelResolved);
            if (mapValue != null)
            {
                try
                {
                    if (mapValue.IndexOf(columnHeader) >= 0)
                    {
                        mapValue.Remove(columnHeader);
                    }

                    retVal = true;
                }
                catch (Exception)
                {
                    return false;
                }
            }

            return retVal;			
        }
        #endregion Remove
    }
}
