/*
 * Resolves band-level display and behavior settings, mostly by reading the band's own override,
 * then the layout's override, then a fixed fallback, so a value of Default at one level defers to
 * the next. Some values (header style, row selector style, button style, header text wrapping) are
 * memoized through StyleUtils under a cache key and combined with an application-style role before
 * being returned. The row selector number width is cached in a field that is checked against the
 * layout's RowLayoutVersion and reset to -1 by DirtyCachedRowSelectorNumberWidth. The tab-ordered
 * column list is built lazily on first access after DirtyTabOrderedColumns nulls it. A row edit
 * template may be held only as a control name until the RowEditTemplate getter first looks it up.
 */
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
namespace Infragistics.Win.UltraWinGrid
{
    public partial class UltraGridBand : KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, ILayoutGroup
    {
        /// <summary>
        /// Merges the band and layout override appearances for the filter clear button role into
        /// appData, then fills in fixed values for image alignment and image. The flags argument is
        /// a mask of properties still wanted: the merge and each block below clear a bit once its
        /// property is filled, so the caller can see which properties stay unresolved.
        /// </summary>
        internal void ResolveFilterClearButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            MergeBLOverrideAppearances(ref appData, ref flags, UltraGridOverride.OverrideAppearanceIndex.FilterClearButtonAppearance, StyleUtils.Role.FilterClearButton, AppStyling.RoleState.Normal);
            // Each block runs only when its bit is still set after the merge, meaning no override
            // or style supplied that property. The XOR then clears the bit, which cannot set it by
            // mistake because the test has just shown the bit is set.
            if ((64 & (long)flags) != 0L)
            {
                appData.ImageHAlign = HAlign.Center;
                flags = (AppearancePropFlags)((long)flags ^ 64L);
            }
            if ((128 & (long)flags) != 0L)
            {
                appData.ImageVAlign = VAlign.Middle;
                flags = (AppearancePropFlags)((long)flags ^ 128L);
            }
            if ((256 & (long)flags) != 0L)
            {
                // The image comes from the layout's resource image, used only when nothing higher
                // in the chain supplied one.
                appData.Image = this.Layout.FilterClearButtonImageFromResource;
                flags = (AppearancePropFlags)((long)flags ^ 256L);
            }
        }

        /// <summary>
        /// Band override first, then layout override, and Default at both levels resolves to None.
        /// For example, a band override of Default and a layout override set to a concrete style
        /// yields the layout's style; with no overrides at all, the result is None.
        /// </summary>
        internal RowSelectorNumberStyle RowSelectorNumberStyleResolved
        {
            get
            {
                RowSelectorNumberStyle rowSelectorNumberStyle = RowSelectorNumberStyle.Default;
                if (this.overrideObj != null)
                {
                    rowSelectorNumberStyle = this.overrideObj.RowSelectorNumberStyle;
                }
                if (rowSelectorNumberStyle == RowSelectorNumberStyle.Default && this.layout.HasOverride)
                {
                    rowSelectorNumberStyle = this.layout.Override.RowSelectorNumberStyle;
                }
                if (rowSelectorNumberStyle == RowSelectorNumberStyle.Default)
                {
                    return RowSelectorNumberStyle.None;
                }
                return rowSelectorNumberStyle;
            }
        }

        /// <summary>
        /// Sets -1, which fails the non-negative check in GetRowSelectorNumberWidth, so its next
        /// call recomputes the width even if the layout version has not moved.
        /// </summary>
        internal void DirtyCachedRowSelectorNumberWidth()
        {
            this.cachedRowSelectorNumberWidth = -1;
        }

        /// <summary>
        /// Returns the pixel width of the widest row number the row selectors must show. The cached
        /// width is reused only while it is non-negative and was verified against the layout's
        /// current RowLayoutVersion. On a recompute the version is recorded first, then the width
        /// is measured from a string of zeros whose length matches the largest expected number.
        /// </summary>
        internal int GetRowSelectorNumberWidth()
        {
            bool flag = this.cachedRowSelectorNumberWidth >= 0 && this.cachedRowSelectorNumberWidth_VerifiedVersion == this.Layout.RowLayoutVersion;
            if (!flag)
            {
                this.cachedRowSelectorNumberWidth_VerifiedVersion = this.Layout.RowLayoutVersion;
                // When no numbers are shown the width is 0, and the cached value is replaced
                // without the dirtying call made in the measuring branch.
                if (RowSelectorNumberStyle.None == this.RowSelectorNumberStyleResolved)
                {
                    this.cachedRowSelectorNumberWidth = 0;
                }
                else
                {
                    // Starting at 999 guarantees at least three digits are measured. Only the root
                    // band looks at actual row counts; any other band always measures three
                    // digits.
                    int num = 999;
                    if (this.IsRootBand)
                    {
                        // With group-by active in the root band, the count that matters is taken
                        // from group-by rows of the group-by column found last when scanning
                        // SortedColumns backward. If there is no such column, the layout's
                        // top-level row count is used instead.
                        SortedColumnsCollection sortedColumns = this.SortedColumns;
                        UltraGridColumn ultraGridColumn = null;
                        if (sortedColumns != null)
                        {
                            for (int i = sortedColumns.Count - 1; i >= 0; i--)
                            {
                                if (sortedColumns[i].IsGroupByColumn)
                                {
                                    ultraGridColumn = sortedColumns[i];
                                    break;
                                }
                            }
                        }
                        if (ultraGridColumn != null)
                        {
                            // Every group-by row of this band is enumerated, but only rows for the
                            // chosen column contribute; their child row counts are compared and
                            // the largest kept.
                            IEnumerable enumerable = this.Layout.Rows.GetRowEnumerator(GridRowType.GroupByRow, this, this);
                            foreach (UltraGridGroupByRow ultraGridGroupByRow in enumerable)
                            {
                                if (ultraGridGroupByRow.Column == ultraGridColumn)
                                {
                                    num = Math.Max(num, ultraGridGroupByRow.Rows.Count);
                                }
                            }
                        }
                        else
                        {
                            num = Math.Max(num, this.Layout.Rows.Count);
                        }
                    }
                    // Only the digit count of num matters. For example, 12,345 rows give num =
                    // 12345, five digits, so "00000" is measured; 40 rows keep num at 999 and
                    // "000" is measured.
                    string text = new string('0', num.ToString().Length);
                    AppearanceData appData = default(AppearanceData);
                    // Requesting only FontData makes the merge resolve just the row selector font,
                    // which is all CalculateFontSize needs.
                    AppearancePropFlags flags = AppearancePropFlags.FontData;
                    this.MergeBLOverrideAppearances(ref appData, ref flags, UltraGridOverride.OverrideAppearanceIndex.RowSelector, StyleUtils.Role.RowSelector, AppStyling.RoleState.Normal);
                    Size size = this.Layout.CalculateFontSize(ref appData, text);
                    int width = size.Width;
                    // The row layout caches are dirtied only when the measured width differs from
                    // the stored one. A version change that leaves the width unchanged therefore
                    // causes no further layout invalidation.
                    if (this.cachedRowSelectorNumberWidth != width)
                    {
                        this.cachedRowSelectorNumberWidth = width;
                        this.DirtyRowLayoutCachedInfo();
                    }
                }
            }
            return this.cachedRowSelectorNumberWidth;
        }

        /// <summary>
        /// Returns null when the band is hidden or not in card view. Otherwise it finds the element
        /// at the intersection of the active row and column scroll regions and returns its child
        /// card area belonging to this band, or null if that element or child is not present.
        /// </summary>
        internal CardAreaUIElement CardAreaUIElement
        {
            get
            {
                if (this.HiddenResolved)
                {
                    return null;
                }
                if (!this.CardView)
                {
                    return null;
                }
                // The descendant lookup is keyed by the pair of active scroll regions, so only the
                // card area in the active intersection can be returned.
                RowColRegionIntersectionUIElement rowColRegionIntersectionUIElement = this.Layout.UIElementInternal.GetDescendant(typeof(RowColRegionIntersectionUIElement), new object[] { this.Layout.ActiveRowScrollRegion, this.Layout.ActiveColScrollRegion }) as RowColRegionIntersectionUIElement;
                if (rowColRegionIntersectionUIElement != null)
                {
                    foreach (UIElement uielement in rowColRegionIntersectionUIElement.ChildElements)
                    {
                        CardAreaUIElement cardAreaUIElement = uielement as CardAreaUIElement;
                        if (cardAreaUIElement != null && cardAreaUIElement.Band == this)
                        {
                            return cardAreaUIElement;
                        }
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// Copies the synchronized row height only when the category bit with value 64 is present
        /// in rowPropertyCategories; no other category is handled here.
        /// </summary>
        internal void CopyPrintRelatedProperties(UltraGridBand source, RowPropertyCategories rowPropertyCategories)
        {
            if (64 == (64 & (int)rowPropertyCategories))
            {
                this.synchronizedRowHeight = source.synchronizedRowHeight;
            }
        }

        /// <summary>
        /// Stores -1 to mean not set, and any value below -1 throws ArgumentException. Assigning
        /// the current value changes nothing and raises no notification.
        /// </summary>
        [LocalizedDescription("LD_UltraGridBand_P_IndentationGroupByRow")]
        [LocalizedCategory("LC_Display")]
        public int IndentationGroupByRow
        {
            get
            {
                return this.indentationGroupByRow;
            }
            set
            {
                if (value < -1)
                {
                    throw new ArgumentException(SR.GetString("LE_Band_IndentationGroupByRow_OutOfRange"));
                }
                bool flag2 = this.indentationGroupByRow == value;
                if (!flag2)
                {
                    this.indentationGroupByRow = value;
                    base.NotifyPropChange(PropertyIds.IndentationGroupByRow);
                }
            }
        }

        /// <summary>
        /// Only explicit values of 0 or more are persisted; the -1 reset state is not.
        /// </summary>
        protected bool ShouldSerializeIndentationGroupByRow()
        {
            return this.indentationGroupByRow >= 0;
        }

        public void ResetIndentationGroupByRow()
        {
            this.IndentationGroupByRow = -1;
        }

        /// <summary>
        /// Maps the not-set value -1 to 15 and returns any other stored value unchanged, including
        /// 0.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int IndentationGroupByRowResolved
        {
            get
            {
                bool flag = this.IndentationGroupByRow == -1;
                int result;
                if (flag)
                {
                    result = 15;
                }
                else
                {
                    result = this.IndentationGroupByRow;
                }
                return result;
            }
        }

        /// <summary>
        /// Same contract as IndentationGroupByRow: -1 means not set, values below -1 throw, and
        /// only real changes notify.
        /// </summary>
        [LocalizedDescription("LD_UltraGridBand_P_IndentationGroupByRowExpansionIndicator")]
        [LocalizedCategory("LC_Display")]
        public int IndentationGroupByRowExpansionIndicator
        {
            get
            {
                return this.indentationGroupByRowExpansionIndicator;
            }
            set
            {
                if (value < -1)
                {
                    throw new ArgumentException(SR.GetString("LE_Band_IndentationGroupByRowExpansionIndicator_OutOfRange"));
                }
                bool flag2 = this.indentationGroupByRowExpansionIndicator == value;
                if (!flag2)
                {
                    this.indentationGroupByRowExpansionIndicator = value;
                    base.NotifyPropChange(PropertyIds.IndentationGroupByRowExpansionIndicator);
                }
            }
        }

        /// <summary>
        /// Persisted only when set to 0 or more.
        /// </summary>
        protected bool ShouldSerializeIndentationGroupByRowExpansionIndicator()
        {
            return this.indentationGroupByRowExpansionIndicator >= 0;
        }

        public void ResetIndentationGroupByRowExpansionIndicator()
        {
            this.IndentationGroupByRowExpansionIndicator = -1;
        }

        /// <summary>
        /// The not-set value -1 resolves to 2; any other stored value is returned as is.
        /// </summary>
        internal int IndentationGroupByRowExpansionIndicatorResolved
        {
            get
            {
                bool flag = this.IndentationGroupByRowExpansionIndicator == -1;
                int result;
                if (flag)
                {
                    result = 2;
                }
                else
                {
                    result = this.IndentationGroupByRowExpansionIndicator;
                }
                return result;
            }
        }

        /// <summary>
        /// Band override wins when not Default, then the layout override, and
        /// ExpansionIndicatorAndDoubleClick is used when both are Default.
        /// </summary>
        internal GroupByRowExpansionStyle GroupByRowExpansionStyleResolved
        {
            get
            {
                if (this.HasOverride && this.Override.GroupByRowExpansionStyle != GroupByRowExpansionStyle.Default)
                {
                    return this.Override.GroupByRowExpansionStyle;
                }
                bool flag2 = this.Layout.HasOverride && this.Layout.Override.GroupByRowExpansionStyle != GroupByRowExpansionStyle.Default;
                GroupByRowExpansionStyle result;
                if (flag2)
                {
                    result = this.Layout.Override.GroupByRowExpansionStyle;
                }
                else
                {
                    result = GroupByRowExpansionStyle.ExpansionIndicatorAndDoubleClick;
                }
                return result;
            }
        }

        /// <summary>
        /// Both overrides are checked first. When neither sets a value, the result is derived from
        /// the resolved expansion style instead of being a fixed constant.
        /// </summary>
        internal GroupByRowInitialExpansionState GroupByRowInitialExpansionStateResolved
        {
            get
            {
                if (this.HasOverride && this.Override.GroupByRowInitialExpansionState != GroupByRowInitialExpansionState.Default)
                {
                    return this.Override.GroupByRowInitialExpansionState;
                }
                if (this.Layout.HasOverride && this.Layout.Override.GroupByRowInitialExpansionState != GroupByRowInitialExpansionState.Default)
                {
                    return this.Layout.Override.GroupByRowInitialExpansionState;
                }
                // Rows whose expansion style resolves to Disabled start Expanded; every other
                // style starts Collapsed.
                bool flag3 = this.GroupByRowExpansionStyleResolved != GroupByRowExpansionStyle.Disabled;
                GroupByRowInitialExpansionState result;
                if (flag3)
                {
                    result = GroupByRowInitialExpansionState.Collapsed;
                }
                else
                {
                    result = GroupByRowInitialExpansionState.Expanded;
                }
                return result;
            }
        }

        /// <summary>
        /// Uses the cached unresolved value when it is not Default. Otherwise card view bands get
        /// Standard and all other bands get XPThemed.
        /// </summary>
        internal HeaderStyle HeaderStyleResolved
        {
            get
            {
                HeaderStyle headerStyleUnresolved = this.HeaderStyleUnresolved;
                bool flag = headerStyleUnresolved != HeaderStyle.Default;
                HeaderStyle result;
                if (flag)
                {
                    result = headerStyleUnresolved;
                }
                else
                {
                    if (this.CardView)
                    {
                        result = HeaderStyle.Standard;
                    }
                    else
                    {
                        result = HeaderStyle.XPThemed;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// On a cache miss, takes the band override's header style, then the layout override's, and
        /// passes it with the layout's component role header style to
        /// StyleUtils.CachePropertyValue. The value that call returns is what this getter returns,
        /// and it may still be Default.
        /// </summary>
        internal HeaderStyle HeaderStyleUnresolved
        {
            get
            {
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CachedProperty.HeaderStyleLayout, out object cachedPropertyVal))
                {
                    HeaderStyle headerStyle = (this.overrideObj != null) ? this.overrideObj.HeaderStyle : HeaderStyle.Default;
                    if (headerStyle == HeaderStyle.Default && this.layout.HasOverride)
                    {
                        headerStyle = this.layout.Override.HeaderStyle;
                    }
                    HeaderStyle defaultValue = HeaderStyle.Default;
                    HeaderStyle resultIfNoParentProperty = HeaderStyle.Default;
                    cachedPropertyVal = StyleUtils.CachePropertyValue(this, StyleUtils.CachedProperty.HeaderStyleLayout, StyleUtils.GetComponentRoleHeaderStyle(this.layout), headerStyle, defaultValue, resultIfNoParentProperty);
                }
                return (HeaderStyle)cachedPropertyVal;
            }
        }

        /// <summary>
        /// Same cache-or-compute pattern as HeaderStyleUnresolved, but keyed on the
        /// RowSelectorStyle custom property, reading RowSelectorStyle from the overrides, and with
        /// no component role argument.
        /// </summary>
        internal HeaderStyle RowSelectorStyleUnresolved
        {
            get
            {
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.RowSelectorStyle, out object cachedPropertyVal))
                {
                    HeaderStyle headerStyle = (this.overrideObj != null) ? this.overrideObj.RowSelectorStyle : HeaderStyle.Default;
                    if (headerStyle == HeaderStyle.Default && this.layout.HasOverride)
                    {
                        headerStyle = this.layout.Override.RowSelectorStyle;
                    }
                    HeaderStyle defaultValue = HeaderStyle.Default;
                    HeaderStyle resultIfNoParentProperty = HeaderStyle.Default;
                    cachedPropertyVal = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.RowSelectorStyle, headerStyle, defaultValue, resultIfNoParentProperty);
                }
                return (HeaderStyle)cachedPropertyVal;
            }
        }

        /// <summary>
        /// Row selectors follow an explicit header style when no row selector style is set, but
        /// fall back to Standard instead of the XPThemed default used by HeaderStyleResolved. For
        /// example, with nothing set anywhere outside card view, headers resolve to XPThemed while
        /// row selectors resolve to Standard.
        /// </summary>
        internal HeaderStyle RowSelectorStyleResolved
        {
            get
            {
                HeaderStyle rowSelectorStyleUnresolved = this.RowSelectorStyleUnresolved;
                bool flag = rowSelectorStyleUnresolved != HeaderStyle.Default;
                HeaderStyle result;
                if (flag)
                {
                    result = rowSelectorStyleUnresolved;
                }
                else
                {
                    HeaderStyle headerStyleUnresolved = this.HeaderStyleUnresolved;
                    if (headerStyleUnresolved != HeaderStyle.Default)
                    {
                        result = headerStyleUnresolved;
                    }
                    else
                    {
                        result = HeaderStyle.Standard;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// WindowsXPCommand and WindowsVista headers use the left border width of the matching
        /// button style. Every other style, including the XPThemed default, asks the layout for the
        /// thickness of the resolved header border style, and the result is 0 when there is no
        /// layout.
        /// </summary>
        internal int HeaderBorderThickness
        {
            get
            {
                HeaderStyle headerStyleResolved = this.HeaderStyleResolved;
                if (headerStyleResolved == HeaderStyle.WindowsXPCommand)
                {
                    return DrawUtility.CalculateButtonBorderWidths(UIElementButtonStyle.WindowsXPCommandButton, (UIElementButtonState)2).Left;
                }
                if (headerStyleResolved == HeaderStyle.WindowsVista)
                {
                    return DrawUtility.CalculateButtonBorderWidths(UIElementButtonStyle.WindowsVistaButton, (UIElementButtonState)2).Left;
                }
                if (this.Layout != null)
                {
                    return this.Layout.GetBorderThickness(this.BorderStyleHeaderResolved);
                }
                return 0;
            }
        }

        /// <summary>
        /// On a cache miss under cacheProp, reads ButtonStyle from the band override, then the
        /// layout override. The fallback given to StyleUtils.CacheButtonStylePropertyValue is
        /// Default for the control area role itself. For any other role, the fallback is the
        /// control area role's own unresolved button style.
        /// </summary>
        internal UIElementButtonStyle GetButtonStyleUnresolved(StyleUtils.Role eRole, StyleUtils.CachedProperty cacheProp)
        {
            if (!StyleUtils.GetCachedPropertyVal(this, cacheProp, out object cachedPropertyVal))
            {
                UIElementButtonStyle uielementButtonStyle = (this.overrideObj != null) ? this.overrideObj.ButtonStyle : UIElementButtonStyle.Default;
                if (uielementButtonStyle == UIElementButtonStyle.Default && this.layout.HasOverride)
                {
                    uielementButtonStyle = this.layout.Override.ButtonStyle;
                }
                UIElementButtonStyle resultIfNoParentProperty = UIElementButtonStyle.Default;
                StyleUtils.Role controlAreaRole = StyleUtils.GetControlAreaRole(this.layout);
                // The recursive call passes controlAreaRole as the role, so inside it the roles
                // match and the recursion stops after one level. Its result is cached under
                // ButtonStyleLayout, whatever key the outer call uses.
                if (controlAreaRole != eRole)
                {
                    resultIfNoParentProperty = this.GetButtonStyleUnresolved(controlAreaRole, StyleUtils.CachedProperty.ButtonStyleLayout);
                }
                cachedPropertyVal = StyleUtils.CacheButtonStylePropertyValue(this, cacheProp, eRole, uielementButtonStyle, resultIfNoParentProperty);
            }
            return (UIElementButtonStyle)cachedPropertyVal;
        }

        /// <summary>
        /// Convenience overload that always resolves a Default header style to a concrete button
        /// style.
        /// </summary>
        internal UIElementButtonStyle GetButtonStyleResolved(StyleUtils.Role eRole, StyleUtils.CachedProperty cacheProp)
        {
            return GetButtonStyleResolved(eRole, cacheProp, true);
        }

        /// <summary>
        /// Returns the unresolved button style when it is not Default; otherwise derives a button
        /// style from the unresolved header style.
        /// </summary>
        internal UIElementButtonStyle GetButtonStyleResolved(StyleUtils.Role eRole, StyleUtils.CachedProperty cacheProp, bool resolveDefault)
        {
            UIElementButtonStyle uielementButtonStyle = this.GetButtonStyleUnresolved(eRole, cacheProp);
            bool flag = uielementButtonStyle != UIElementButtonStyle.Default;
            UIElementButtonStyle result;
            if (flag)
            {
                result = uielementButtonStyle;
            }
            else
            {
                // A Default header style maps to Default only when resolveDefault is false,
                // leaving the choice to the caller. Otherwise Default, XPThemed and unrecognized
                // header styles all map to the same numeric button style value, 10.
                switch (this.HeaderStyleUnresolved)
                {
                    case HeaderStyle.Default:
                        if (resolveDefault)
                            uielementButtonStyle = (UIElementButtonStyle)10;
                        else
                            uielementButtonStyle = UIElementButtonStyle.Default;
                        break;
                    case HeaderStyle.XPThemed:
                        uielementButtonStyle = (UIElementButtonStyle)10;
                        break;
                    case HeaderStyle.Standard:
                        uielementButtonStyle = UIElementButtonStyle.Button;
                        break;
                    case HeaderStyle.WindowsXPCommand:
                        uielementButtonStyle = UIElementButtonStyle.WindowsXPCommandButton;
                        break;
                    case HeaderStyle.WindowsVista:
                        uielementButtonStyle = UIElementButtonStyle.WindowsVistaButton;
                        break;
                    default:
                        uielementButtonStyle = (UIElementButtonStyle)10;
                        break;
                }
                result = uielementButtonStyle;
            }
            return result;
        }

        /// <summary>
        /// True only when the cached value is True; Default and False both give false.
        /// </summary>
        internal bool WrapHeaderTextResolved
        {
            get
            {
                if (!StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.WrapHeaderText, out object cachedPropertyVal))
                {
                    DefaultableBoolean defaultableBoolean = (this.overrideObj != null) ? this.overrideObj.WrapHeaderText : DefaultableBoolean.Default;
                    if (defaultableBoolean == DefaultableBoolean.Default && this.layout.HasOverride)
                    {
                        defaultableBoolean = this.layout.Override.WrapHeaderText;
                    }
                    DefaultableBoolean defaultValue = DefaultableBoolean.Default;
                    // A role that provides no value makes this property fall back to False.
                    DefaultableBoolean resultIfNoParentProperty = DefaultableBoolean.False;
                    cachedPropertyVal = StyleUtils.CachePropertyValue(this, StyleUtils.CustomProperty.WrapHeaderText, defaultableBoolean, defaultValue, resultIfNoParentProperty);
                }
                return DefaultableBoolean.True == (DefaultableBoolean)cachedPropertyVal;
            }
        }

        /// <summary>
        /// Negative values throw ArgumentOutOfRangeException. A real change also clears the MinRows
        /// flag in XsdSuppliedConstraints before notifying, so the value no longer counts as
        /// supplied through that path.
        /// </summary>
        [LocalizedDescription("LD_UltraGridBand_P_MinRows")]
        [LocalizedCategory("LC_Behavior")]
        public int MinRows
        {
            get
            {
                return this.minRows;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("MinRows", value, "");
                }
                bool flag2 = this.minRows == value;
                if (!flag2)
                {
                    this.minRows = value;
                    if ((this.XsdSuppliedConstraints & XsdConstraintFlags.MinRows) != 0)
                    {
                        this.XsdSuppliedConstraints &= ~XsdConstraintFlags.MinRows;
                    }
                    base.NotifyPropChange(PropertyIds.MinRows);
                }
            }
        }

        /// <summary>
        /// Zero is the reset value, so only positive minimums are persisted.
        /// </summary>
        protected bool ShouldSerializeMinRows()
        {
            return this.minRows > 0;
        }

        public void ResetMinRows()
        {
            this.MinRows = 0;
        }

        /// <summary>
        /// Same rules as MinRows: negatives throw, and a real change clears the MaxRows constraint
        /// flag before notifying.
        /// </summary>
        [LocalizedDescription("LD_UltraGridBand_P_MaxRows")]
        [LocalizedCategory("LC_Behavior")]
        public int MaxRows
        {
            get
            {
                return this.maxRows;
            }
            set
            {
                if (value < 0)
                {
                    throw new ArgumentOutOfRangeException("MaxRows", value, "");
                }
                bool flag2 = this.maxRows == value;
                if (!flag2)
                {
                    this.maxRows = value;
                    if ((this.XsdSuppliedConstraints & XsdConstraintFlags.MaxRows) != 0)
                    {
                        this.XsdSuppliedConstraints &= ~XsdConstraintFlags.MaxRows;
                    }
                    base.NotifyPropChange(PropertyIds.MaxRows);
                }
            }
        }

        /// <summary>
        /// int.MaxValue is the reset value, so only smaller limits are persisted.
        /// </summary>
        protected bool ShouldSerializeMaxRows()
        {
            return this.maxRows < int.MaxValue;
        }

        public void ResetMaxRows()
        {
            this.MaxRows = int.MaxValue;
        }

        /// <summary>
        /// Plain field accessor; unlike the public setters above, assigning it raises no property
        /// change notification.
        /// </summary>
        internal XsdConstraintFlags XsdSuppliedConstraints
        {
            get
            {
                return this.xsdSuppliedConstraints;
            }
            set
            {
                this.xsdSuppliedConstraints = value;
            }
        }

        /// <summary>
        /// Checked in order: design mode gives AllowAll, a grid that is not an UltraGrid gives
        /// None, then an external resolution from the grid is used if it supplies one. After that
        /// come the band and layout overrides' row-layout setting, then their AllowColMoving
        /// values, and finally None.
        /// </summary>
        internal GridBagLayoutAllowMoving AllowRowLayoutColMovingResolved
        {
            get
            {
                bool flag = this.Layout != null && this.layout.Grid != null && this.Layout.Grid.DesignMode;
                GridBagLayoutAllowMoving result;
                if (flag)
                {
                    result = GridBagLayoutAllowMoving.AllowAll;
                }
                else
                {
                    if (this.Layout != null && !(this.layout.Grid is UltraGrid))
                    {
                        result = GridBagLayoutAllowMoving.None;
                    }
                    else
                    {
                        GridBagLayoutAllowMoving gridBagLayoutAllowMoving;
                        // When the grid returns true, its value is used as is and no override is
                        // consulted.
                        if (this.layout.Grid.GetExternalAllowRowLayoutColMovingResolved(out gridBagLayoutAllowMoving))
                        {
                            result = gridBagLayoutAllowMoving;
                        }
                        else
                        {
                            GridBagLayoutAllowMoving gridBagLayoutAllowMoving2 = GridBagLayoutAllowMoving.Default;
                            if (this.HasOverride)
                            {
                                gridBagLayoutAllowMoving2 = this.overrideObj.AllowRowLayoutColMoving;
                            }
                            if (gridBagLayoutAllowMoving2 == GridBagLayoutAllowMoving.Default && this.layout.HasOverride)
                            {
                                gridBagLayoutAllowMoving2 = this.layout.Override.AllowRowLayoutColMoving;
                            }
                            // Reached only while the row-layout setting is still Default.
                            // WithinBand or WithinGroup on the band override, and then on the
                            // layout override, returns AllowAll directly. For example, a band
                            // AllowColMoving of WithinBand with no row-layout setting anywhere
                            // yields AllowAll.
                            if (gridBagLayoutAllowMoving2 == GridBagLayoutAllowMoving.Default && this.HasOverride)
                            {
                                AllowColMoving allowColMoving = this.overrideObj.AllowColMoving;
                                if (allowColMoving == AllowColMoving.WithinBand || allowColMoving == AllowColMoving.WithinGroup)
                                {
                                    return GridBagLayoutAllowMoving.AllowAll;
                                }
                            }
                            if (gridBagLayoutAllowMoving2 == GridBagLayoutAllowMoving.Default && this.layout.HasOverride)
                            {
                                AllowColMoving allowColMoving2 = this.layout.Override.AllowColMoving;
                                if (allowColMoving2 == AllowColMoving.WithinBand || allowColMoving2 == AllowColMoving.WithinGroup)
                                {
                                    return GridBagLayoutAllowMoving.AllowAll;
                                }
                            }
                            // Any other AllowColMoving value leaves Default, which resolves to
                            // None.
                            if (gridBagLayoutAllowMoving2 == GridBagLayoutAllowMoving.Default)
                            {
                                result = GridBagLayoutAllowMoving.None;
                            }
                            else
                            {
                                result = gridBagLayoutAllowMoving2;
                            }
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Design mode gives AllowAll and a grid that is not an UltraGrid gives None. Otherwise the
        /// band override is read, then the layout override, and Default becomes None; unlike column
        /// moving, there is no external hook or other fallback.
        /// </summary>
        internal GridBagLayoutAllowSpanSizing AllowRowLayoutCellSpanSizingResolved
        {
            get
            {
                bool flag = this.Layout != null && this.layout.Grid != null && this.Layout.Grid.DesignMode;
                GridBagLayoutAllowSpanSizing result;
                if (flag)
                {
                    result = GridBagLayoutAllowSpanSizing.AllowAll;
                }
                else
                {
                    if (this.Layout != null && !(this.layout.Grid is UltraGrid))
                    {
                        result = GridBagLayoutAllowSpanSizing.None;
                    }
                    else
                    {
                        GridBagLayoutAllowSpanSizing gridBagLayoutAllowSpanSizing = GridBagLayoutAllowSpanSizing.Default;
                        if (this.HasOverride)
                        {
                            gridBagLayoutAllowSpanSizing = this.overrideObj.AllowRowLayoutCellSpanSizing;
                        }
                        if (gridBagLayoutAllowSpanSizing == GridBagLayoutAllowSpanSizing.Default && this.layout.HasOverride)
                        {
                            gridBagLayoutAllowSpanSizing = this.layout.Override.AllowRowLayoutCellSpanSizing;
                        }
                        if (gridBagLayoutAllowSpanSizing == GridBagLayoutAllowSpanSizing.Default)
                        {
                            result = GridBagLayoutAllowSpanSizing.None;
                        }
                        else
                        {
                            result = gridBagLayoutAllowSpanSizing;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Same resolution as cell span sizing, but it reads the label span sizing setting from
        /// each override.
        /// </summary>
        internal GridBagLayoutAllowSpanSizing AllowRowLayoutLabelSpanSizingResolved
        {
            get
            {
                bool flag = this.Layout != null && this.layout.Grid != null && this.Layout.Grid.DesignMode;
                GridBagLayoutAllowSpanSizing result;
                if (flag)
                {
                    result = GridBagLayoutAllowSpanSizing.AllowAll;
                }
                else
                {
                    if (this.Layout != null && !(this.layout.Grid is UltraGrid))
                    {
                        result = GridBagLayoutAllowSpanSizing.None;
                    }
                    else
                    {
                        GridBagLayoutAllowSpanSizing gridBagLayoutAllowSpanSizing = GridBagLayoutAllowSpanSizing.Default;
                        if (this.HasOverride)
                        {
                            gridBagLayoutAllowSpanSizing = this.overrideObj.AllowRowLayoutLabelSpanSizing;
                        }
                        if (gridBagLayoutAllowSpanSizing == GridBagLayoutAllowSpanSizing.Default && this.layout.HasOverride)
                        {
                            gridBagLayoutAllowSpanSizing = this.layout.Override.AllowRowLayoutLabelSpanSizing;
                        }
                        if (gridBagLayoutAllowSpanSizing == GridBagLayoutAllowSpanSizing.Default)
                        {
                            result = GridBagLayoutAllowSpanSizing.None;
                        }
                        else
                        {
                            result = gridBagLayoutAllowSpanSizing;
                        }
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Only a value different from the current one is checked with GridUtils.ValidateEnum,
        /// stored and notified.
        /// </summary>
        [LocalizedDescription("LD_UltraGridBand_P_ExcludeFromColumnChooser")]
        public ExcludeFromColumnChooser ExcludeFromColumnChooser
        {
            get
            {
                return this.excludeFromColumnChooser;
            }
            set
            {
                if (value != this.excludeFromColumnChooser)
                {
                    GridUtils.ValidateEnum(typeof(ExcludeFromColumnChooser), value);
                    this.excludeFromColumnChooser = value;
                    base.NotifyPropChange(PropertyIds.ExcludeFromColumnChooser);
                }
            }
        }

        /// <summary>
        /// Persisted whenever the value differs from Default.
        /// </summary>
        protected internal bool ShouldSerializeExcludeFromColumnChooser()
        {
            return ExcludeFromColumnChooser.Default != this.excludeFromColumnChooser;
        }

        public void ResetExcludeFromColumnChooser()
        {
            this.ExcludeFromColumnChooser = ExcludeFromColumnChooser.Default;
        }

        /// <summary>
        /// When a view style exists and is either not a multi-band display or has multi-row tiers,
        /// headers are FixedOnTop regardless of overrides. Otherwise the band override is read,
        /// then the layout override, and Default becomes RepeatOnBreak.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public HeaderPlacement HeaderPlacementResolved
        {
            get
            {
                ViewStyleBase viewStyleBase = (this.Layout != null) ? this.Layout.ViewStyleImpl : null;
                if (viewStyleBase != null)
                {
                    if (!viewStyleBase.IsMultiBandDisplay || viewStyleBase.HasMultiRowTiers)
                    {
                        return HeaderPlacement.FixedOnTop;
                    }
                }
                HeaderPlacement headerPlacement = this.HasOverride ? this.overrideObj.HeaderPlacement : HeaderPlacement.Default;
                if (headerPlacement == HeaderPlacement.Default && this.layout.HasOverride)
                {
                    headerPlacement = this.layout.Override.HeaderPlacement;
                }
                if (headerPlacement == HeaderPlacement.Default)
                {
                    headerPlacement = HeaderPlacement.RepeatOnBreak;
                }
                return headerPlacement;
            }
        }

        /// <summary>
        /// True only when the band's total header height is positive, so zero-height headers count
        /// as not visible.
        /// </summary>
        internal bool HeadersAreaVisible
        {
            get
            {
                return this.GetTotalHeaderHeight() > 0;
            }
        }

        /// <summary>
        /// Rebuilds the list only while the field is null. It collects the visible columns in
        /// header order, records the order in which visible-column navigation visits columns, then
        /// sorts the first list with TabIndexComparer built from that navigation order. The sorted
        /// headers replace the collection's contents.
        /// </summary>
        private void VerifyTabOrderedColumns()
        {
            if (this.tabOrderedColumns == null)
            {
                List<UltraGridColumn> list = new List<UltraGridColumn>();
                HeadersCollection.HeaderEnumerator enumerator = this.OrderedColumnHeaders.GetEnumerator();
                try
                {
                    while (enumerator.MoveNext())
                    {
                        HeaderBase headerBase = enumerator.Current;
                        UltraGridColumn column = headerBase.Column;
                        // A column is included only when it is visible both as a layout item and
                        // in the layout.
                        if (((ILayoutItem)column).IsVisible && column.IsVisibleInLayout)
                        {
                            list.Add(column);
                        }
                    }
                }
                finally
                {
                    // The enumerator is disposed in a finally block when it implements
                    // IDisposable, mirroring what foreach does.
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }
                List<UltraGridColumn> list2 = new List<UltraGridColumn>();
                // Walks from the first visible column through successive Next calls until null.
                // The list order is the navigation sequence handed to TabIndexComparer.
                UltraGridColumn ultraGridColumn = this.GetRelatedVisibleCol(null, NavigateType.First, true, false);
                while (ultraGridColumn != null)
                {
                    list2.Add(ultraGridColumn);
                    ultraGridColumn = this.GetRelatedVisibleCol(ultraGridColumn, NavigateType.Next, true, false);
                }
                UltraGridColumn[] array = list.ToArray();
                // Sorts the array in place, so the loop below adds headers in the comparer's
                // order.
                Utilities.SortMergeGeneric<UltraGridColumn>(array, new UltraGridBand.TabIndexComparer(list2));
                if (this.tabOrderedColumns == null)
                {
                    this.tabOrderedColumns = new HeadersCollection(array.Length);
                }
                this.tabOrderedColumns.InternalClear();
                foreach (UltraGridColumn ultraGridColumn2 in array)
                {
                    this.tabOrderedColumns.InternalAdd(ultraGridColumn2.Header);
                }
            }
        }

        /// <summary>
        /// Nulling the list forces VerifyTabOrderedColumns to rebuild it on the next
        /// TabOrderedColumns access.
        /// </summary>
        internal void DirtyTabOrderedColumns()
        {
            this.tabOrderedColumns = null;
        }

        /// <summary>
        /// Each access verifies first, so callers never see a null collection after it has been
        /// dirtied.
        /// </summary>
        internal HeadersCollection TabOrderedColumns
        {
            get
            {
                this.VerifyTabOrderedColumns();
                return this.tabOrderedColumns;
            }
        }

        /// <summary>
        /// Band override first, then layout override, and Default resolves to None, so multi-cell
        /// operations are off unless an override enables them.
        /// </summary>
        internal AllowMultiCellOperation AllowMultiCellOperationsResolved
        {
            get
            {
                AllowMultiCellOperation allowMultiCellOperation = this.HasOverride ? this.overrideObj.AllowMultiCellOperations : AllowMultiCellOperation.Default;
                bool flag = AllowMultiCellOperation.Default == allowMultiCellOperation && this.layout.HasOverride;
                if (flag)
                {
                    allowMultiCellOperation = this.layout.Override.AllowMultiCellOperations;
                }
                if (AllowMultiCellOperation.Default == allowMultiCellOperation)
                {
                    allowMultiCellOperation = AllowMultiCellOperation.None;
                }
                return allowMultiCellOperation;
            }
        }

        /// <summary>
        /// Tests the resolved flags for the operation's bit, and any operation not listed returns
        /// false. Copy is allowed when either Copy or CopyWithHeaders is set. For example, flags of
        /// CopyWithHeaders and Paste allow Copy and Paste but not Cut.
        /// </summary>
        internal bool IsMultiCellOperationAllowed(MultiCellOperation operation)
        {
            AllowMultiCellOperation allowMultiCellOperation = this.AllowMultiCellOperationsResolved;
            bool result = false;
            switch (operation)
            {
                case MultiCellOperation.Copy:
                    result = (((AllowMultiCellOperation.Copy | AllowMultiCellOperation.CopyWithHeaders) & allowMultiCellOperation) != 0);
                    break;
                case MultiCellOperation.Cut:
                    result = ((AllowMultiCellOperation.Cut & allowMultiCellOperation) != 0);
                    break;
                case MultiCellOperation.Delete:
                    result = ((AllowMultiCellOperation.Delete & allowMultiCellOperation) != 0);
                    break;
                case MultiCellOperation.Paste:
                    result = ((AllowMultiCellOperation.Paste & allowMultiCellOperation) != 0);
                    break;
                case MultiCellOperation.Redo:
                    result = ((AllowMultiCellOperation.Redo & allowMultiCellOperation) != 0);
                    break;
                case MultiCellOperation.Undo:
                    result = ((AllowMultiCellOperation.Undo & allowMultiCellOperation) != 0);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Delegates to the layout's root Rows collection, passing this band as both band
        /// arguments.
        /// </summary>
        public IEnumerable GetRowEnumerator(GridRowType rowTypes)
        {
            return this.Layout.Rows.GetRowEnumerator(rowTypes, this, this);
        }

        /// <summary>
        /// Band override, then layout override, and Default resolves to Standard.
        /// </summary>
        internal MultiCellSelectionMode MultiCellSelectionModeResolved
        {
            get
            {
                MultiCellSelectionMode multiCellSelectionMode = this.HasOverride ? this.overrideObj.MultiCellSelectionMode : MultiCellSelectionMode.Default;
                if (multiCellSelectionMode == MultiCellSelectionMode.Default && this.layout.HasOverride)
                {
                    multiCellSelectionMode = this.layout.Override.MultiCellSelectionMode;
                }
                if (multiCellSelectionMode == MultiCellSelectionMode.Default)
                {
                    multiCellSelectionMode = MultiCellSelectionMode.Standard;
                }
                return multiCellSelectionMode;
            }
        }

        /// <summary>
        /// Either source enables snaking: a resolved mode of Snaking, or the layout's own Snaking
        /// flag.
        /// </summary>
        internal bool SnakeCellSelectionResolved
        {
            get
            {
                MultiCellSelectionMode multiCellSelectionModeResolved = this.MultiCellSelectionModeResolved;
                return multiCellSelectionModeResolved == MultiCellSelectionMode.Snaking || this.Layout.Snaking;
            }
        }

        /// <summary>
        /// The getter returns the held template if there is one. Otherwise it tries once to resolve
        /// a stored control name and accepts the match only if it is unbound or already bound to
        /// this band. The setter rejects a template bound to another band, refuses to swap while
        /// the current template is shown, and moves ownership by calling Initialize(null) on the
        /// old template and Initialize(this) on the new one.
        /// </summary>
        [Editor(typeof(RowEditTemplateUITypeEditor), typeof(UITypeEditor))]
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_UltraGridBand_P_RowEditTemplate")]
        public UltraGridRowEditTemplate RowEditTemplate
        {
            get
            {
                bool flag = this.rowEditTemplate != null;
                UltraGridRowEditTemplate result;
                if (flag)
                {
                    result = this.rowEditTemplate;
                }
                else
                {
                    if (this.rowEditTemplateControlName != null)
                    {
                        UltraGridRowEditTemplate ultraGridRowEditTemplate = this.SearchForTemplateWithName(this.rowEditTemplateControlName);
                        if (ultraGridRowEditTemplate != null)
                        {
                            if (ultraGridRowEditTemplate.Band == null || ultraGridRowEditTemplate.Band == this)
                            {
                                this.rowEditTemplate = ultraGridRowEditTemplate;
                            }
                        }
                        // The name is cleared whether or not a match was found or accepted, so a
                        // failed lookup is not repeated and later reads return null until a
                        // template is assigned.
                        this.rowEditTemplateControlName = null;
                    }
                    result = this.rowEditTemplate;
                }
                return result;
            }
            set
            {
                bool flag = this.rowEditTemplate == value;
                if (!flag)
                {
                    // Both checks that can throw run before any state changes, so a rejected
                    // assignment leaves the current template attached.
                    if (value != null && value.Band != null && value.Band != this)
                    {
                        throw new InvalidOperationException(SR.GetString("LE_UltraGridRowEditTemplate_SetToMultipleBands"));
                    }
                    if (this.rowEditTemplate != null)
                    {
                        if (this.rowEditTemplate.IsShown)
                        {
                            throw new InvalidOperationException(SR.GetString("LE_UltraGridRowOrBand_SetTemplateWhileShown"));
                        }
                        // The outgoing template is detached before the field is replaced, so at no
                        // point are two templates initialized for this band.
                        this.rowEditTemplate.Initialize(null);
                    }
                    this.rowEditTemplate = value;
                    if (this.rowEditTemplate != null)
                    {
                        this.rowEditTemplate.Initialize(this);
                    }
                    base.NotifyPropChange(PropertyIds.RowEditTemplate);
                }
            }
        }

        /// <summary>
        /// Also persisted while only a pending control name is held, so a name not yet resolved is
        /// not lost.
        /// </summary>
        protected bool ShouldSerializeRowEditTemplate()
        {
            return this.rowEditTemplate != null || !string.IsNullOrEmpty(this.rowEditTemplateControlName);
        }

        /// <summary>
        /// Goes through the setter, so reset still throws when the current template is shown and
        /// detaches it otherwise.
        /// </summary>
        public void ResetRowEditTemplate()
        {
            this.RowEditTemplate = null;
        }

        /// <summary>
        /// An override counts only when its ShouldSerializeRowEditTemplateUIType reports a value
        /// set; band override first, then layout override, else Default.
        /// </summary>
        private RowEditTemplateUIType RowEditTemplateUITypeResolvedDefault
        {
            get
            {
                bool flag = this.HasOverride && this.overrideObj.ShouldSerializeRowEditTemplateUIType();
                RowEditTemplateUIType result;
                if (flag)
                {
                    result = this.overrideObj.RowEditTemplateUIType;
                }
                else
                {
                    if (this.layout.HasOverride && this.layout.Override.ShouldSerializeRowEditTemplateUIType())
                    {
                        result = this.layout.Override.RowEditTemplateUIType;
                    }
                    else
                    {
                        result = RowEditTemplateUIType.Default;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// A Default setting resolves by whether a template exists: OnEnterEditMode combined with
        /// RowSelectorImage when there is one, OnEnterEditMode alone otherwise. Reading
        /// RowEditTemplate here can trigger the pending name lookup in its getter.
        /// </summary>
        internal RowEditTemplateUIType RowEditTemplateUITypeResolved
        {
            get
            {
                RowEditTemplateUIType rowEditTemplateUITypeResolvedDefault = this.RowEditTemplateUITypeResolvedDefault;
                bool flag = rowEditTemplateUITypeResolvedDefault == RowEditTemplateUIType.Default;
                RowEditTemplateUIType result;
                if (flag)
                {
                    if (this.RowEditTemplate != null)
                    {
                        result = (RowEditTemplateUIType.OnEnterEditMode | RowEditTemplateUIType.RowSelectorImage);
                    }
                    else
                    {
                        result = RowEditTemplateUIType.OnEnterEditMode;
                    }
                }
                else
                {
                    result = rowEditTemplateUITypeResolvedDefault;
                }
                return result;
            }
        }
    }
}
