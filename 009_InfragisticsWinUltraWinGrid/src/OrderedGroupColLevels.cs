/*
 * Splits an ordered list of column headers into one list per level and keeps those lists for
 * editing. Construction records the level count and runs CreateColLevels, which clears any
 * existing lists and lets CreateLevel recurse once per level. Each call collects a run of headers
 * whose column has the current resolved level. The per-level lists are handed out by reference, so
 * callers edit them in place, and GetHeaderList reads them back level by level as one flat list.
 */
#region Using directives

using System;
using System.Collections.Generic;



using System.Windows.Forms;

using Infragistics.Shared;
using System.Drawing.Imaging;
using System.Security.Permissions;
using Infragistics.Win.Misc;


#endregion Using directives
namespace Infragistics.Win.UltraWinGrid
{
    internal class OrderedGroupColLevels
    {
        #region Member Variables

        /// <summary>
        /// Created lazily through Levels; each inner list holds one level's headers in order.
        /// </summary>
        List<List<ColumnHeader>> levels;

        /// <summary>
        /// Level count given at construction; it bounds GetHeaderList and the padding in
        /// CreateLevel, and can differ from Levels.Count.
        /// </summary>
        int levelCount = -1;

        #endregion Member Variables

        #region Constructor

        internal OrderedGroupColLevels(List<ColumnHeader> colHeaderList, int levelCount)
        {
            this.levelCount = levelCount;
            this.CreateColLevels(colHeaderList);
        }

        #endregion Constructor

        #region Dispose

        /// <summary>
        /// Clears only the outer list, so inner lists that callers still hold keep their contents,
        /// unlike ClearLevels.
        /// </summary>
        internal void Dispose()
        {
            if (this.levels != null)
            {
                this.Levels.Clear();
            }
        }

        #endregion Dispose

        #region GetLevelColHeaderList

        /// <summary>
        /// Returns null for a negative level or one past the built lists, so callers can pass any
        /// level without checking the range first.
        /// </summary>
        internal List<ColumnHeader> GetLevelColHeaderList(int level)
        {
            if (level < 0 || level >= this.Levels.Count)
            {
                return null;
            }

            return this.Levels[level];
        }

        #endregion GetLevelColHeaderList

        #region Levels

        internal List<List<ColumnHeader>> Levels
        {
            get
            {
                if (this.levels == null)
                {
                    this.levels = new List<List<ColumnHeader>>();
                }

                return this.levels;
            }
        }

        #endregion Levels

        #region LevelCount

        internal int LevelCount
        {
            get
            {
                return this.levelCount;
            }
        }

        #endregion LevelCount

        #region GetHeaderList

        /// <summary>
        /// Walks levels 0 to LevelCount - 1 and skips any level that was not built.
        /// </summary>
        internal List<HeaderBase> GetHeaderList()
        {
            List<HeaderBase> retList = new List<HeaderBase>();
            for (int i = 0; i < this.LevelCount; i++)
            {
                List<ColumnHeader> items = this.GetLevelColHeaderList(i);
                if (items == null)
                {
                    continue;
                }

                for (int j = 0; j < items.Count; j++)
                {
                    try
                    {
                        retList.Add(items[j]);
                    }
                    catch (Exception)
                    {
                        retList.Clear();
                        retList = null;

                        return null;
                    }
                }
            }
            return retList;
        }

        #endregion GetHeaderList

        #region ClearLevels

        /// <summary>
        /// Empties every inner list as well as the outer list, so lists obtained earlier from
        /// GetLevelColHeaderList become empty too.
        /// </summary>
        internal bool ClearLevels()
        {
            for (int i = 0; i < this.Levels.Count; i++)
            {
                List<ColumnHeader> items = this.Levels[i];
                if (items != null)
                {
                    OrderedGroupColLevels.ClearLevel(items);
                    items.Clear();
                    items = null;
                }
            }

            this.Levels.Clear();

            return true;
        }

        #endregion ClearLevels

        #region ClearLevel

        internal static bool ClearLevel(List<ColumnHeader> columnHeaderList)
        {
            if (columnHeaderList == null)
            {
                return false;
            }

            columnHeaderList.Clear();

            return true;
        }

        #endregion ClearLevel

        #region CreateColLevels

        internal bool CreateColLevels(List<ColumnHeader> colHeaderList)
        {
            this.ClearLevels();

            this.CreateLevel(colHeaderList, 0, 0);

            return true;
        }

        #endregion CreateColLevels

        #region CreateLevel

        /// <summary>
        /// Adds one list for currentLevel, then collects headers from startCol onward while their
        /// column's resolved level equals it. The first header with another level starts the next
        /// level at that index, so the input is taken to be ordered by ascending level. When the
        /// input runs out, empty levels are added until LevelCount lists exist. For LevelCount 3
        /// and header levels [0,0,1], the result is [h0,h1], [h2], [].
        /// </summary>
        internal bool CreateLevel(List<ColumnHeader> colHeaderList, int startCol, int lastLevel)
        {
            int currentLevel = lastLevel;

            bool retBool = true;
            List<ColumnHeader> levelItems = new List<ColumnHeader>();


            // The column headers along this level are all empty
            if (colHeaderList is List<ColumnHeader> && colHeaderList.Count == 0)
            {

                try
                {
                    this.Levels.Add(levelItems);
                }
                catch (Exception)
                {
                    retBool = false;
                }

                // An empty input yields LevelCount empty lists.
                if (currentLevel < this.LevelCount - 1)
                {
                    this.CreateLevel(colHeaderList, 0, ++currentLevel);
                    return true;
                }

            }
            // There are some column headers along this level
            else
            {
                try
                {
                    this.Levels.Add(levelItems);

                    int i = startCol;
                    for (; i < colHeaderList.Count; i++)
                    {
                        ColumnHeader colHeader = colHeaderList[i];
                        // Null entries are skipped without ending the level.
                        if (colHeader == null)
                        {
                            continue;
                        }

                        // We've reached the end of this level
                        if (currentLevel != colHeader.Column.LevelResolved)
                        {
                            // The recursive call's return value is not used; this frame reports
                            // true.
                            this.CreateLevel(colHeaderList, i, ++currentLevel);
                            return true;
                        }

                        // Otherwise just get the col headers at this level
                        levelItems.Add(colHeader);
                    }

                    if (i >= colHeaderList.Count)
                    {
                        if (currentLevel < this.LevelCount - 1)
                        {
                            this.CreateLevel(colHeaderList, i, ++currentLevel);
                            return true;
                        }
                    }
                }
                catch (Exception)
                {
                    retBool = false;
                }
            }

            return retBool;
        }

        #endregion CreateLevel
    }
}
