/*
 * Combinable bit flags, one bit per value from bit 0 to bit 15, so several update steps can be
 * requested together in one long value.
 */
using System;
namespace ALDATO
{
    [Flags]
    public enum UpdateActions : long
    {
        /// <summary>
        /// Zero means no action is requested.
        /// </summary>
        None = 0,

        DocumentModified = 1L << 0,
        DocumentUnmodified = 1L << 1,

        RefreshPropertyGrid = 1L << 2,
        AxisListPanel = 1L << 3,
        ConfigurationPanel = 1L << 4,

        Redraw = 1L << 5,
        RenderProperties = 1L << 6,

        CheckBB = 1L << 7,

        InvalidateRenderRoot = 1L << 8,

        FullRedraw = 1L << 9,
        Navigation = 1L << 10,

        UpdateTreeNode = 1L << 11,
        UpdateTree = 1L << 12,
        LoadExampleMachine = 1L << 13,
        StartDptSecManager = 1L << 14,
        ViewAll = 1L << 15,
    }
}
