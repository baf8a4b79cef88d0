/*
 * Static hooks for tracing row-layout grid-bag managers and their item dimensions. Each method is
 * marked Conditional on DEBUG_OUTPUT_ROWLAYOUTS_ON, so any call to it, along with the evaluation
 * of its arguments, is dropped from builds that do not define that symbol. The internal hooks take
 * the owning keyed object, the layout manager or dimension collections, and a variable name for
 * labeling.
 */
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
    internal class Debug_Output_RowLayouts
    {
        /// <summary>
        /// Conditional methods must return void; this one walks LayoutItems by index and reads each
        /// item in turn.
        /// </summary>
        [Conditional("DEBUG_OUTPUT_ROWLAYOUTS_ON")]
        private static void Output_GridBagLayoutManager_Items(GridBagLayoutManager gridBagLayoutManager)
        {
            for (int i = 0; i < gridBagLayoutManager.LayoutItems.Count; i++)
            {
                ILayoutItem item = gridBagLayoutManager.LayoutItems[i];
            }
        }

        [Conditional("DEBUG_OUTPUT_ROWLAYOUTS_ON")]
        private static void Output_GridBagLayoutItemDimensionsCollection(GridBagLayoutItemDimensionsCollection gridBagLayoutItemDimensionsCollection, string variableName)
        {
            // A null collection is skipped, so callers may pass dimensions that have not been
            // computed yet.
            if (gridBagLayoutItemDimensionsCollection != null)
            {
                foreach (object item in (IEnumerable)gridBagLayoutItemDimensionsCollection)
                {
                }
            }
        }

        [Conditional("DEBUG_OUTPUT_ROWLAYOUTS_ON")]
        internal static void GetLayoutItemDimensions(KeyedSubObjectBase parentObject, GridBagLayoutItemDimensionsCollection gridBagLayoutItemDimensionsCollection, string variableName)
        {
        }

        [Conditional("DEBUG_OUTPUT_ROWLAYOUTS_ON")]
        internal static void CreateGridBagLayoutManager(KeyedSubObjectBase parentObject, GridBagLayoutManager gridBagLayoutManager, string variableName)
        {
        }

        [Conditional("DEBUG_OUTPUT_ROWLAYOUTS_ON")]
        internal static void AddLayoutItem(KeyedSubObjectBase parentObject, GridBagLayoutManager gridBagLayoutManager, string variableName)
        {
        }

        /// <summary>
        /// Takes the preferred and the actual item dimensions together with the preferred layout
        /// size in one call.
        /// </summary>
        [Conditional("DEBUG_OUTPUT_ROWLAYOUTS_ON")]
        internal static void GetLayoutResizeItems(KeyedSubObjectBase parentObject, GridBagLayoutManager gridBagLayoutManager, Size preferredLayoutSize, GridBagLayoutItemDimensionsCollection preferredItemDims, GridBagLayoutItemDimensionsCollection actualItemDims)
        {
        }

        /// <summary>
        /// Takes both the original manager and its flattened counterpart.
        /// </summary>
        [Conditional("DEBUG_OUTPUT_ROWLAYOUTS_ON")]
        internal static void GetFlattenedLayoutManager(KeyedSubObjectBase parentObject, GridBagLayoutManager originalGridBagLayoutManager, GridBagLayoutManager flattenedGridBagLayoutManager, string variableName)
        {
        }
    }
}
