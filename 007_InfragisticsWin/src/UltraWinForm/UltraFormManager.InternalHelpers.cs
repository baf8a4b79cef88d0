/*
 * Internal helpers for the form manager. They choose style-dependent drawing resources, such as
 * the gradient blend, the color table and the caption button bitmaps. They also show and hide the
 * manager's tooltip, find a form's manager or toolbars manager, build rounded window regions, keep
 * the glow manager in step with the style, and open the system menu. Most members read shared
 * instance state: the form field and Form property, the dockAreas slot array, the toolTip,
 * glowManager and formStyleSettings fields, and the resolved style. Tooltips must be configured
 * through InitializeToolTip before ToolTip.Show. HideToolTip detaches the tooltip instance before
 * disposing of it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinForm
{
    public partial class UltraFormManager : UltraComponentControlManagerBase, Shared.IUltraLicensedComponent, System.ComponentModel.ISupportInitialize, Infragistics.Win.UltraWinToolbars.IToolbarsManager, IHandleUserPreferenceChanged
    {
        #region Properties

        #region Private/Internal Properties

        #region GradientBlend

        /// <summary>
        /// Built only for the VisualStudio2005 style with themes active, and returns null
        /// otherwise, so callers must allow for null. The Blend is created on first use and cached,
        /// and later reads return the same instance. Each factor is the share of the end color at
        /// the matching position. For example, halfway along (0.5) the color is only 10% of the way
        /// to the end color, at 0.6 it is 35%, and from 0.95 onward it is fully the end color.
        /// </summary>
        internal Blend GradientBlend
        {
            get
            {
                if (this.StyleResolved == UltraFormStyle.VisualStudio2005 && this.ThemesActive)
                {
                    if (this.gradientBlend == null)
                    {
                        this.gradientBlend = new Blend();
                        // The two arrays pair by index and must have the same length. The
                        // positions run from 0 at the start to 1 at the end.
                        float[] factors = new float[] { 0.0F, 0.1F, 0.35F, 1.0F, 1.0F };
                        float[] positions = new float[] { 0.0F, 0.5F, 0.6F, 0.95F, 1.0F };

                        this.gradientBlend.Factors = factors;
                        this.gradientBlend.Positions = positions;
                    }

                    return this.gradientBlend;
                }

                return null;
            }
        }
        #endregion //GradientBlend

        #region MSColors

        /// <summary>
        /// A manager with an MDI parent manager always takes the parent's table, so a child matches
        /// its parent whatever its own style. Otherwise the table is chosen by the resolved style.
        /// Styles with no branch here, such as Default or Office2000, give null.
        /// </summary>
        internal MicrosoftColorTable MSColors
        {
            get
            {
                UltraFormStyle style = this.StyleResolved;

                if (this.MdiParentManagerInternal != null)
                    return this.MdiParentManagerInternal.MSColors;
                else if (style == UltraFormStyle.Office2003)
                    return Office2003ColorTable.Colors;
                else if (style == UltraFormStyle.VisualStudio2005)
                    return VisualStudio2005ColorTable.Colors;
                else if (UltraFormStyle.Office2007 == style)
                    return Office2007ColorTable.Colors;
                else if (UltraFormStyle.WindowsVista == style)
                    return WindowsVistaColorTable.Colors;
                else if (UltraFormStyle.ScenicRibbon == style)
                    return ScenicRibbonColorTable.Colors;
                else if (UltraFormStyle.Office2010 == style)
                    return Office2010ColorTable.Colors;
                else if (UltraFormStyle.Office2013 == style)
                    return Office2013ColorTable.Colors;

                return null;
            }
        }
        #endregion //MSColors

        #region ThemesActive

        /// <summary>
        /// All four conditions must hold, and they are checked left to right. The manager's own
        /// resolved setting comes first, so turning it off skips the OS theme queries.
        /// </summary>
        internal bool ThemesActive
        {
            get
            {
                return UseOsThemesResolved
                    && XPThemes.ThemesSupported 
                    && XPThemes.IsThemeActive 
                    && XPThemes.AppControlsThemeThemed;
            }
        }
        #endregion //ThemesActive

        #region InternalControlBox

        /// <summary>
        /// Each read calls VerifyControlBoxImage before returning the field, so the image is
        /// brought up to date first.
        /// </summary>
        internal Image ControlBoxImage
        {
            get 
            {
                this.VerifyControlBoxImage();

                return this.controlBoxImage;
            }
        }

        /// <summary>
        /// Unlike ControlBoxImage, this returns the field as it stands, with no verification step.
        /// </summary>
        internal Image MdiChildControlBoxImage
        {
            get { return this.mdiChildControlBoxImage; }
        }

        /// <summary>
        /// Height is 14 for the Office2000 style and 16 for every other style.
        /// </summary>
        internal int MdiChildMenuBarHeight
        {
            get
            {
                bool office2000 = this.StyleResolved == UltraFormStyle.Office2000;
                int menuHeight = office2000 ? 14 : 16;

                return menuHeight;
            }
        }

        #endregion //InternalControlBox

        #region SuppressGlowDisctionary

        /// <summary>
        /// Created lazily, so callers always get a dictionary. Entries are keyed by system button.
        /// </summary>
        internal Dictionary<SystemButtonId, bool> SuppressGlowDictionary
        {
            get
            {
                if (this.suppressGlowDictionary == null)
                    this.suppressGlowDictionary = new Dictionary<SystemButtonId, bool>();

                return this.suppressGlowDictionary;
            }
        }
        #endregion //SuppressGlowDisctionary

        #region CanInitializeRoundedForm

        /// <summary>
        /// Outside initialization this is always true. During initialization it is false while a
        /// designer host is loading, or while the form is missing or has no window handle yet. For
        /// example, initializing with a created form handle and no designer host gives true.
        /// </summary>
        internal bool CanInitializeRoundedForm
        {
            get
            {
                if (this.Initializing == true)
                {

                    IDesignerHost designerHost = this.DesignerHost;

                    if (designerHost != null && designerHost.Loading == true)
                        return false;

                    if (this.form == null || this.form.IsHandleCreated == false)
                        return false;
                }

                return true;
            }
        }
        #endregion //CanInitializeRoundedForm

        #region IsFormBeingDesigned

        /// <summary>
        /// True only when the form is sited and its site reports design mode. This is the form's
        /// design state, not the manager's own DesignMode used by IsDesignMode.
        /// </summary>
        internal bool IsFormBeingDesigned
        {
            get
            {
                if (this.form == null)
                    return false;

                ISite formSite = this.form.Site;

                if (formSite == null)
                    return false;

                return formSite.DesignMode;
            }
        }
        #endregion //IsFormBeingDesigned

        #region Mdi Parent Properties

        /// <summary>
        /// Gives IntPtr.Zero when the MDI parent subclasser is null or is not a NativeWindow.
        /// </summary>
        private IntPtr MdiParentHandle
        {
            get
            {
                NativeWindow nativeWindow = this.mdiParentSubClasser as NativeWindow;

                if (nativeWindow != null)
                    return nativeWindow.Handle;

                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// True while any one of the three flags (pending redraw, MDI child activation, system
        /// command) is set.
        /// </summary>
        private bool PreventMdiParentPaintProcessing
        {
            get
            {
                return this.setRedrawPending
                    || this.isInMdiChildActivate
                    || this.processingSysCommand;
            }
        }
        #endregion //MDI Parent Properties
        
        #region Tabbed MDI Properties
        private void OnTabbedMdiManagerEnabledChanging(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Handles two cases. An MDI child with no parent manager refreshes itself. An MDI
        /// container refreshes every child form that has its own manager. Forms that are neither
        /// are left alone, and nothing happens when the sender is not an ITabbedMdiManager.
        /// </summary>
        private void OnTabbedMdiManagerEnabledChanged(object sender, System.EventArgs e)
        {
            ITabbedMdiManager tabbedMdiManager = sender as ITabbedMdiManager;

            if (tabbedMdiManager != null)
            {			
                Form form = this.Form;

                if (form == null)
                    return;
				
                if (form.IsMdiChild && this.mdiParentManager == null)
                {
                    if (null != this.formStyleSettings)
                    {
                        // The caption height metric is marked dirty before UpdateFormRegion runs,
                        // so the region is built from a recomputed caption height.
                        this.formStyleSettings.Metrics.Dirty(Infragistics.Win.UltraWinForm.FormStyleSettings.UltraFormMetricsFlags.CaptionAreaHeight);
                    }

                    UpdateFormRegion();

                    // The return stops an MDI child from also running the container branch below.
                    this.DirtyAllElements();
                    return;
                }

                if (!form.IsMdiContainer)
                    return;

                foreach (Form childForm in form.MdiChildren)
                {
                    // Children found without a manager (no matching dock area) are skipped.
                    UltraFormManager formManager = UltraFormManager.FromForm(childForm);

                    if (null != formManager)
                    {
                        if (formManager.formStyleSettings != null)
                        {
                            formManager.formStyleSettings.Metrics.
                                Dirty(Infragistics.Win.UltraWinForm.FormStyleSettings.UltraFormMetricsFlags.CaptionAreaHeight);
                        }

                        formManager.UpdateFormRegion();
                        formManager.DirtyAllElements();
                    }
                }
			}
        }
        #endregion //Tabbed MDI Properties

        #endregion //Private/Internal Properties

        #endregion //Properties

        #region Static methods

        #region GetIToolbarsManagerFromForm(Form)
        /// <summary>
        /// Returns the toolbar manager (if any) that is associated with the given form.  
        /// </summary>
        /// <param name="form">The form whose container will be checked for an IToolbarsManager component</param>
        /// <returns>An IToolbarsManager whose DockWithinContainer is set to the given form or null</returns>
        public static IToolbarsManager GetIToolbarsManagerFromForm(System.Windows.Forms.Form form)
        {
            // Returns null when the form is null or is not sited in a component container.
            // Otherwise it returns the first container component that implements IToolbarsManager
            // and is docked within this exact form. Managers docked to other forms in the same
            // container are skipped.
            if (null == form)
                return null;

            System.ComponentModel.IContainer container = form.Container;

            if (null == form.Container)
                return null;

            foreach (System.ComponentModel.IComponent component in container.Components)
            {
                IToolbarsManager toolbarManager = component as IToolbarsManager;

                if (toolbarManager != null && toolbarManager.DockWithinContainer == form)
                    return toolbarManager;
            }

            return null;
        }
        #endregion //GetIToolbarsManagerFromForm(Form)

        #region FromContainer / FromForm
        /// <summary>
        /// Returns the UltraFormManager component (if any) that is associated with the given Control (if any).
        /// </summary>
        /// <param name="container">The form (or container) whose DockArea child controls will be checked for a reference to the FormManager.</param>
        /// <returns></returns>
        public static UltraFormManager FromContainer(Control container)
        {
            // Only direct child controls are scanned. A dock area counts only when its manager's
            // Form is the very same object as the container, so a dock area whose manager serves
            // some other form is ignored. Gives null for a null or empty container, or when
            // nothing matches.
            if (null != container && container.Controls.Count > 0)
            {
                UltraFormDockArea dockArea = null;
                foreach (Control control in container.Controls)
                {
                    dockArea = control as UltraFormDockArea;

                    if (dockArea != null && dockArea.FormManager != null && object.ReferenceEquals(dockArea.FormManager.Form, container))
                        return dockArea.FormManager;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the UltraFormManager component (if any) that is associated with the given form.
        /// </summary>
        /// <param name="form">The form whose DockArea child controls will be checked for a reference to the FormManager.</param>
        /// <returns></returns>
        public static UltraFormManager FromForm(System.Windows.Forms.Form form)
        {
            // A Form is a Control, so the lookup is the same dock-area scan as FromContainer.
            return UltraFormManager.FromContainer(form);
        }

        #endregion //FromContainer / FromForm

        #region CanControlBeForm
        /// <summary>
        /// A null candidate is accepted or rejected by allowNullControl. A non-null candidate must
        /// be a Form and must not already have a manager, found by the same dock-area scan as
        /// FromContainer, so a form is never given a second manager.
        /// </summary>
        internal static bool CanControlBeForm(object controlCandidate, bool allowNullControl)
        {
            if (null == controlCandidate)
                return allowNullControl;

            if (controlCandidate as Form == null)
                return false;

            if (false == (controlCandidate is IContainerControl || controlCandidate is ScrollableControl))
                return false;

            //Verify that the form isn't already mapped to a FormManager
            if (null != UltraFormManager.FromContainer(controlCandidate as Control))
                return false;

            return true;
        }
        #endregion //CanControlBeForm

        #region CreateRoundedRegion
        /// <summary>
        /// Builds the window region, and with the application menu button visible it cuts the
        /// top-left corner to a circle. The returned Region is created here and not disposed here.
        /// The temporary path and button region are disposed before returning.
        /// </summary>
        internal static System.Drawing.Region CreateRoundedRegion(System.Drawing.Rectangle rect, Corners corners, bool fileMenuButtonVisible)
        {
            System.Drawing.Region region;

            // When the corners are exactly TopLeft and the button is visible, no border rounding
            // is applied. The circular clip below alone shapes that corner.
            if (fileMenuButtonVisible && corners == Corners.TopLeft)
            {
                region = new System.Drawing.Region(rect);
            }
            else
            {
                region = DrawUtility.CreateBorderRegion(rect, Infragistics.Win.UIElementBorderStyle.Rounded4Thick, corners);
            }

            // Runs whenever TopLeft is among the corners, even together with other corners. In
            // that case the rounded border region is clipped further.
            if (fileMenuButtonVisible && (corners & Corners.TopLeft) == Corners.TopLeft)
            {
                int diameter = FormStyleSettings.UltraFormMetrics.ApplicationMenuButtonSize.Width;
                // Integer division. With a width of 40, edgeDiameter is 40/2 - 4 = 16; with 41 it
                // is also 16.
                int edgeDiameter = diameter / 2 - 4;

                using (System.Drawing.Drawing2D.GraphicsPath buttonPath = new System.Drawing.Drawing2D.GraphicsPath())
                {
                    buttonPath.AddEllipse(rect.Left, rect.Top, diameter, diameter);
                    using (System.Drawing.Region buttonRegion = new System.Drawing.Region(buttonPath))
                    {
                        // The ellipse plus two rectangles shifted right and down by edgeDiameter
                        // covers everything except the top-left edgeDiameter square outside the
                        // circle. Intersecting removes only those corner pixels. Parts of the
                        // shifted rectangles beyond rect are trimmed by the intersection.
                        buttonRegion.Union(new System.Drawing.Rectangle(rect.Left + edgeDiameter, rect.Top, rect.Width, rect.Height));
                        buttonRegion.Union(new System.Drawing.Rectangle(rect.Left, rect.Top + edgeDiameter, rect.Width, rect.Height));

                        region.Intersect(buttonRegion);
                    }
                }
            }

            return region;
        }
        #endregion //CreateRoundedRegion

        #region DarkenColor
        /// <summary>
        /// Uses a default step of 5 per channel.
        /// </summary>
        internal static System.Drawing.Color DarkenColor(System.Drawing.Color color)
        {
            return DarkenColor(color, 5);
        }

        /// <summary>
        /// Subtracts amount from each RGB channel, floors it at 0 and keeps alpha. For example, (A,
        /// 3, 100, 200) darkened by 5 becomes (A, 0, 95, 195). The amount is expected to be
        /// non-negative, because a result above 255 makes Color.FromArgb throw.
        /// </summary>
        internal static System.Drawing.Color DarkenColor(System.Drawing.Color color, int amount)
        {
            return Color.FromArgb(
                color.A,
                System.Math.Max(color.R - amount, 0),
                System.Math.Max(color.G - amount, 0),
                System.Math.Max(color.B - amount, 0));
        }
        #endregion // DarkenColor

        #region DirtyAllElements
        /// <summary>
        /// The cached resolved style is reset before the child elements are dirtied, so their next
        /// layout and paint resolve against current settings rather than stale ones.
        /// </summary>
        internal void DirtyAllElements()
        {
            this.FormStyleSettings.ResetCachedResolvedStyle();

            this.DirtyChildElements();
        }
        #endregion //DirtyAllElements

        #region DisplayToolTip
        /// <summary>
        /// Shows plain text with no title or shortcut, placed by DisplayToolTipHelper near the
        /// cursor.
        /// </summary>
        internal void DisplayToolTip(string toolTipText)
        {
            this.DisplayToolTipHelper(toolTipText, null, null, null, false);
        }
        #endregion //DisplayToolTip

        #region DisplayToolTipHelper

        /// <summary>
        /// Places the tooltip 20 pixels below the current cursor screen position. The empty
        /// exclusion rectangle selects the simpler Show call in the next overload.
        /// </summary>
        internal void DisplayToolTipHelper(string toolTipText, string toolTipTitle, string toolTipTextFormatted, string shortCutString, bool suppressShortcuts)
        {
            Rectangle emptyRect = Rectangle.Empty;
            Point point = Cursor.Position;
            point.Offset(0, 20);

            this.DisplayToolTipHelper(toolTipText, toolTipTitle, toolTipTextFormatted, shortCutString, suppressShortcuts, emptyRect, point);
        }

        /// <summary>
        /// Nothing is shown in design mode, after disposal, when tooltips are off, or when both
        /// text and title are null or empty. A title alone is enough: text "" with title "Save" is
        /// still shown.
        /// </summary>
        internal void DisplayToolTipHelper(string toolTipText, string toolTipTitle, string toolTipTextFormatted, string shortCutString, bool suppressShortcuts, Rectangle exclusionRect, Point point)
        {
            if (this.IsDesignMode == true)
                return;

            if (this.IsDisposed)
                return;

            if (this.ShowToolTipsResolved == false)
                return;

            if ((toolTipText == null || toolTipText.Length == 0)
                && (toolTipTitle == null || toolTipTitle.Length == 0))
                return;

            bool icon = toolTipTitle != null && toolTipTitle.Length > 0;

            // The tooltip must be configured before Show, because Show displays the text and style
            // set here.
            this.InitializeToolTip(toolTipText, toolTipTitle);

            // An empty exclusion rectangle uses one Show overload. A non-empty one is passed on
            // through the other overload.
            if (exclusionRect.IsEmpty)
                this.ToolTip.Show(point, 0, true, true, true, Rectangle.Empty, false, false, false);
            else
                this.ToolTip.Show(point, 0, true, true, true, exclusionRect, true, true);
        }

        /// <summary>
        /// Null text is treated as empty. The right margin depends on whether the text has spaces,
        /// and the display and border style follow the resolved form style.
        /// </summary>
        internal void InitializeToolTip(string toolTipText, string toolTipTitle)
        {
            if (toolTipText == null)
                toolTipText = string.Empty;

            // Inner spaces are tested after Trim, but the trailing-space test uses the untrimmed
            // text. So "Close" and " Close" get margin 1, while "Close " and "Close window" take
            // the else branch (5 with ClearType, otherwise 0).
            if ((toolTipText.Trim().IndexOf(" ") < 0) && !toolTipText.EndsWith(" "))
            {
                this.ToolTip.RightMargin = 1;
            }
            else
            {
                // Make the right margin bigger if clear type is enabled.
                if (UltraFormManager.IsClearTypeEnabled())
                    this.ToolTip.RightMargin = 5;
                else
                    this.ToolTip.RightMargin = 0;
            }

            switch (this.StyleResolved)
            {
                // Office2013 sets only DisplayStyle and leaves BorderStyle as it was last set.
                case UltraFormStyle.Office2013:
                {
                    this.ToolTip.DisplayStyle = ToolTipDisplayStyle.Office2013;
                    break;
                }
                case UltraFormStyle.Office2007:
                case UltraFormStyle.WindowsVista:
                case UltraFormStyle.ScenicRibbon:
                case UltraFormStyle.Office2010:
                {
                    this.ToolTip.DisplayStyle = ToolTipDisplayStyle.Office2007;
                    this.ToolTip.BorderStyle = ToolTipBorderStyle.Default;
                    
                    break;
                }
                case UltraFormStyle.Default:
                case UltraFormStyle.Office2000:
                case UltraFormStyle.Office2003:
                case UltraFormStyle.VisualStudio2005:
                case UltraFormStyle.OfficeXP:
                {
                    this.ToolTip.DisplayStyle = ToolTipDisplayStyle.Standard;
                    this.ToolTip.BorderStyle = ToolTipBorderStyle.Raised;
                    break;
                }
                // Any style not listed falls back to the same standard display and raised border
                // as the legacy styles.
                default:
                {
                    this.ToolTip.DisplayStyle = ToolTipDisplayStyle.Standard;
                    this.ToolTip.BorderStyle = ToolTipBorderStyle.Raised;
                    break;
                }
            }


            // The title may be null here, whereas the text has already been made non-null.
            this.ToolTip.ToolTipTitle = toolTipTitle;
            this.ToolTip.ToolTipText = toolTipText;
            this.ToolTip.ToolTipTextStyle = ToolTipTextStyle.Raw;
            this.ToolTip.InitialDelay = 0;
            this.ToolTip.AutoPopDelay = 0;
            this.ToolTip.Font = System.Drawing.SystemFonts.MenuFont;

            // Any exception from setting Owner is swallowed. The tooltip stays configured and is
            // still shown without that owner.
            try
            {
                this.ToolTip.Owner = this.Form;
            }
            catch
            {
            }
        }

        /// <summary>
        /// True only when the system font smoothing type is ClearType. Exceptions other than
        /// NotSupportedException are not caught here.
        /// </summary>
        internal static bool IsClearTypeEnabled()
        {
            try
            {
                // 2 is FE_FONTSMOOTHINGCLEARTYPE
                return SystemInformation.FontSmoothingType == 2;
            }
            catch (System.NotSupportedException)
            {
                // On windows 98 and non-win32 platforms, SystemInformation.FontSmoothingType property
                // throws NotSupportedException. Instead of adding version check logic here, I figured
                // it would be simpler and more robust to just have a try/catch block.
                // 
                return false;
            }
        }
        #endregion //DisplayToolTipHelper

        #region DockAreaInitialized
        /// <summary>
        /// Stores the dock area in the slot indexed by its DockedPosition value, replacing any area
        /// stored there before. Areas positioned as None are not recorded. The array must have a
        /// slot for every other position value.
        /// </summary>
        internal void DockAreaInitialized( UltraFormDockArea dockArea )
        {
            if ( dockArea.DockedPosition != DockedPosition.None )
                this.dockAreas[(int)dockArea.DockedPosition] = dockArea;
        }
        #endregion //DockAreaInitialized

        #region FindContainer
        /// <summary>
        /// Prefers the Form property and falls back to the form field when the property gives null.
        /// Returns null when neither is set.
        /// </summary>
        internal ContainerControl FindContainer()
        {
            Form form = this.Form;

            if (form != null)
                return form;

            if (this.form == null)
                return null;

            if (null != this.form)
                return this.form;

            return null;
        }
        #endregion //FindContainer

        #region FindFormHelper
        /// <summary>
        /// Null gives null, and a Form is returned as itself without going through the permission
        /// step. For any other control, a UI permission for all windows is asserted when
        /// Utilities.CanAssert allows, and then FindForm is called. Any exception from either step
        /// gives null.
        /// </summary>
        internal static System.Windows.Forms.Form FindFormHelper(System.Windows.Forms.Control controlOnForm)
        {
            if (null == controlOnForm)
                return null;

            if (controlOnForm is System.Windows.Forms.Form)
                return controlOnForm as System.Windows.Forms.Form;

            try
            {
                System.Security.Permissions.UIPermission uiPermission =
                    new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows);

                // Need to assert, since we have found reports of such a requirement
                if (Utilities.CanAssert)
                    uiPermission.Assert();

                return controlOnForm.FindForm();
            }
            catch (System.Exception)
            {
            }

            return null;
        }
        #endregion //FindFormHelper

        #region GetCaptionButtonImage
        /// <summary>
        /// Chooses a cached caption button bitmap. High contrast always gets the generic bitmap.
        /// Office2007 picks by resolved color scheme, with separate MDI variants for Close,
        /// Restore, Minimize and Maximize. Office2010 and Office2013 use one bitmap whatever
        /// isMdiChild is. Any other style, or an Office2007 scheme that is not Blue, Black or
        /// Silver, falls back to the generic bitmap. For example, Minimize with Office2007 Black
        /// and isMdiChild true gives MinimizeWindow2007BlackMDI.
        /// </summary>
        internal Image GetCaptionButtonImage(SystemButtonId button, bool isMdiChild)
        {
            switch (button)
            {
                case SystemButtonId.Close:
                    if (!Utilities.IsHighContrast)
                    {

                        switch (this.StyleResolved)
                        {
                            case UltraFormStyle.Office2007:
                            {
                                Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;
                                if (Office2007ColorScheme.Blue == colorScheme)
                                {
                                    return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.CloseWindow2007BlueMDI : CachedBitmapIndex.CloseWindow2007Blue);
                                }
                                else if (Office2007ColorScheme.Black == colorScheme)
                                {
                                    return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.CloseWindow2007BlackMDI : CachedBitmapIndex.CloseWindow2007Black);
                                }
                                else if (Office2007ColorScheme.Silver == colorScheme)
                                {
                                    return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.CloseWindow2007SilverMDI : CachedBitmapIndex.CloseWindow2007Silver);
                                }
                                // Reached only for an Office2007 scheme other than the three
                                // matched above, and falls through to the generic close bitmap.
                                break;
                            }
                            case UltraFormStyle.Office2010:
                            {
                                return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow2010);
                            }
                            case UltraFormStyle.Office2013:
                            {
                                return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow2013);
                            }
                        }
                    }

                    return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow);

                case SystemButtonId.Restore:
                    if (!Utilities.IsHighContrast)
                    {
                        switch (this.StyleResolved)
                        {
                            case UltraFormStyle.Office2007:
                            {
                                Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;
                                if (Office2007ColorScheme.Blue == colorScheme)
                                {
                                    return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.RestoreWindow2007BlueMDI : CachedBitmapIndex.RestoreWindow2007Blue);
                                }
                                else if (Office2007ColorScheme.Black == colorScheme)
                                {
                                    return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.RestoreWindow2007BlackMDI : CachedBitmapIndex.RestoreWindow2007Black);
                                }
                                else if (Office2007ColorScheme.Silver == colorScheme)
                                {
                                    return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.RestoreWindow2007SilverMDI : CachedBitmapIndex.RestoreWindow2007Silver);
                                }
                                break;
                            }
                            case UltraFormStyle.Office2010:
                            {
                                return this.GetCachedBitmap(CachedBitmapIndex.RestoreWindow2010);
                            }
                            case UltraFormStyle.Office2013:
                            {
                                return this.GetCachedBitmap(CachedBitmapIndex.RestoreWindow2013);
                            }
                        }
                    }

                    return this.GetCachedBitmap(CachedBitmapIndex.RestoreWindow);

                case SystemButtonId.Minimize:
                    if (!Utilities.IsHighContrast)
                    {
                        switch (this.StyleResolved)
                        {
                            case UltraFormStyle.Office2007:
                            {
                                Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;
                                if (Office2007ColorScheme.Blue == colorScheme)
                                {
                                    return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.MinimizeWindow2007BlueMDI : CachedBitmapIndex.MinimizeWindow2007Blue);
                                }
                                else if (Office2007ColorScheme.Black == colorScheme)
                                {
                                    return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.MinimizeWindow2007BlackMDI : CachedBitmapIndex.MinimizeWindow2007Black);
                                }
                                else if (Office2007ColorScheme.Silver == colorScheme)
                                {
                                    return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.MinimizeWindow2007SilverMDI : CachedBitmapIndex.MinimizeWindow2007Silver);
                                }
                                break;
                            }
                            case UltraFormStyle.Office2010:
                            {
                                return this.GetCachedBitmap(CachedBitmapIndex.MinimizeWindow2010);
                            }
                            case UltraFormStyle.Office2013:
                            {
                                return this.GetCachedBitmap(CachedBitmapIndex.MinimizeWindow2013);
                            }
                        }
                    }

                    return this.GetCachedBitmap(CachedBitmapIndex.MinimizeWindow);

                case SystemButtonId.Maximize:
                    if (!Utilities.IsHighContrast)
                    {
                        switch (this.StyleResolved)
                        {
                            case UltraFormStyle.Office2007:
                            {
                                Office2007ColorScheme colorScheme = Office2007ColorTable.ColorSchemeResolved;
                                if (Office2007ColorScheme.Blue == colorScheme)
                                {
                                    return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.MaximizeWindow2007BlueMDI : CachedBitmapIndex.MaximizeWindow2007Blue);
                                }
                                else if (Office2007ColorScheme.Black == colorScheme)
                                {
                                    return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.MaximizeWindow2007BlackMDI : CachedBitmapIndex.MaximizeWindow2007Black);
                                }
                                else if (Office2007ColorScheme.Silver == colorScheme)
                                {
                                    return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.MaximizeWindow2007SilverMDI : CachedBitmapIndex.MaximizeWindow2007Silver);
                                }
                                break;
                            }
                            case UltraFormStyle.Office2010:
                            {
                                return this.GetCachedBitmap(CachedBitmapIndex.MaximizeWindow2010);
                            }
                            case UltraFormStyle.Office2013:
                            {
                                return this.GetCachedBitmap(CachedBitmapIndex.MaximizeWindow2013);
                            }
                        }
                    }

                    return this.GetCachedBitmap(CachedBitmapIndex.MaximizeWindow);

                // ContextHelp has no MDI-specific bitmaps, so isMdiChild does not affect it.
                case SystemButtonId.ContextHelp:
                    if (!Utilities.IsHighContrast)
                    {
                        switch (this.StyleResolved)
                        {
                            case UltraFormStyle.Office2007:
                            {
                                if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Blue)
                                {
                                    return this.GetCachedBitmap(CachedBitmapIndex.ContextHelp2007Blue);
                                }
                                else if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Black)
                                {
                                    return this.GetCachedBitmap(CachedBitmapIndex.ContextHelp2007Black);
                                }
                                else if (Office2007ColorTable.ColorSchemeResolved == Office2007ColorScheme.Silver)
                                {
                                    return this.GetCachedBitmap(CachedBitmapIndex.ContextHelp2007Silver);
                                }
                                break;
                            }
                            case UltraFormStyle.Office2010:
                            {
                                return this.GetCachedBitmap(CachedBitmapIndex.ContextHelp2010);
                            }
                            case UltraFormStyle.Office2013:
                            {
                                return this.GetCachedBitmap(CachedBitmapIndex.ContextHelp2013);
                            }
                        }
                    }
                    return this.GetCachedBitmap(CachedBitmapIndex.ContextHelp);
            }

            // Reached only for a SystemButtonId with no case above.
            return null;
        }
        #endregion //GetCaptionButtonImage

        #region GetDockAreas
        /// <summary>
        /// Returns the manager's own array rather than a copy, so callers see, and can change, the
        /// slots that DockAreaInitialized fills. Slots may be null.
        /// </summary>
        internal UltraFormDockArea[] GetDockAreas()
        {
            return this.dockAreas;
        }
        #endregion //GetDockAreas

        #region GetValidDockArea
        /// <summary>
        /// Searches rather than indexing by position, so it matches each area's current
        /// DockedPosition. Returns the first non-null match, or null.
        /// </summary>
        internal UltraFormDockArea GetValidDockArea(DockedPosition dockedPosition)
        {
            foreach (UltraFormDockArea dockArea in this.GetDockAreas())
            {
                if (dockArea != null
                    && dockArea.DockedPosition == dockedPosition)
                    return dockArea;
            }

            return null;
        }
        #endregion //GetValidDockArea

        #region HasGlowBorders
        /// <summary>
        /// Glow borders apply only to the Office2013 style, and never in design mode.
        /// </summary>
        internal bool HasGlowBorders
        {
            get
            {
                if (true == this.IsDesignMode)
                    return false;

                UltraFormStyle currentStyle = this.StyleResolved;
                if (currentStyle != UltraFormStyle.Office2013)
                    return false;

                return true;
            }
        }
        #endregion //HasGlowBorders

        #region HideToolTip
        /// <summary>
        /// The field is cleared before Hide, so the manager drops its reference to the old instance
        /// before it is torn down. Disposal is immediate when the form is missing, disposing or has
        /// no handle, since BeginInvoke needs a created handle. Otherwise disposal is queued on the
        /// form's thread so the hide is processed first.
        /// </summary>
        internal void HideToolTip()
        {
            if (this.toolTip != null)
            {
                ToolTip oldToolTip = this.toolTip;
                this.toolTip = null;

                oldToolTip.Hide();

                Form form = this.Form;

                if (form == null || form.Disposing || !form.IsHandleCreated)
                {
                    UltraFormManager.DisposeToolTipHelper(oldToolTip);
                }
                else
                {
                    // Dispose a tool tip asynchronously so the call to hide has a chance
                    // to come through.
                    this.Form.BeginInvoke(
                        new DisposeToolTipDelegate(UltraFormManager.DisposeToolTipHelper),
                        new object[] { oldToolTip });
                }
            }

        }
        #endregion //HideToolTip

        #region HookGlowManager
        /// <summary>
        /// Keeps at most one glow manager, bound to the current form. A manager bound to a
        /// different form, or to no form, is disposed first. When glow borders apply, an existing
        /// manager is reused or a new one is created, and only IsFormSizable is updated from the
        /// resolved display style. Display styles without a case keep the previous value. When glow
        /// borders do not apply, any manager is disposed and cleared.
        /// </summary>
        private void HookGlowManager()
        {
            //If the existing shadowmanager is hooked into a different form, unhook it
            if (this.glowManager != null && this.glowManager.FormToShadow != this.form)
            {
                this.glowManager.Dispose();
                this.glowManager = null;
            }

            if (this.HasGlowBorders &&
                this.form != null)
            {

                if (this.glowManager == null)
                {
                    this.glowManager = new FormGlowManager(this.form);
                    this.glowManager.HideOnNonActiveForm = true;
                }

                switch (this.FormStyleSettings.FormDisplayStyleResolved)
                {
                    default:
                        break;
                    case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedFixed:
                    case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.Standard:
                        this.glowManager.IsFormSizable = DefaultableBoolean.False;
                        break;
                    case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.RoundedSizable:
                        this.glowManager.IsFormSizable = DefaultableBoolean.True;
                        break;
                    case Infragistics.Win.UltraWinToolbars.FormDisplayStyle.StandardWithRibbon:
                        this.glowManager.IsFormSizable = DefaultableBoolean.Default;
                        break;
                }
            }
            else
            {
                if (this.glowManager != null)
                {
                    this.glowManager.Dispose();
                    this.glowManager = null;
                }
            }
        }
        #endregion //HookGlowManager

        #region InternalGetService

        /// <summary>
        /// Gives other types in the assembly access to the protected Component.GetService.
        /// </summary>
        internal object InternalGetService(Type service)
        {
            return this.GetService(service);
        }
        #endregion //InternalGetService	

        #region InternalSetMdiParentManager
        /// <summary>
        /// Whether this field is null decides, in OnTabbedMdiManagerEnabledChanged, if an MDI child
        /// refreshes itself.
        /// </summary>
        internal void InternalSetMdiParentManager(UltraFormManager mdiParentManager)
        {
            this.mdiParentManager = mdiParentManager;
        }
        #endregion //InternalSetMdiParentManager

        #region IsDesignMode
        /// <summary>
        /// Gives internal access to the protected Component.DesignMode, which reflects this
        /// manager's own site, not the form's.
        /// </summary>
        internal bool IsDesignMode
        {
            get 
            { 
                return this.DesignMode;
            }
        }
        #endregion //IsDesignMode

        #region IsFormActiveInternal
        /// <summary>
        /// The activation event is raised on read rather than when activation actually changes. The
        /// first read after a change raises FormActivationChanged once. For example, last false and
        /// now true raises once, and the next read that is still true raises nothing. The new value
        /// is stored before handlers run, so a handler that reads this again does not raise it a
        /// second time.
        /// </summary>
        internal bool IsFormActiveInternal
        {
            get
            {
                bool active = this.IsFormActive;

                if (active != this.lastIsFormActive)
                {                                                           
                    this.lastIsFormActive = active;
                    EventHandler event_ = (EventHandler)this.Events[UltraFormManager.EVENT_FORMACTIVATIONCHANGED];
                    if (null != event_)
                        event_(this, EventArgs.Empty);
                }

                return active;

            }
        }

        /// <summary>
        /// True when the form or one of its owned forms is active, as judged by Utilities. It is
        /// virtual so derived types can supply their own test.
        /// </summary>
        protected virtual bool IsFormActive
        {
            get
            {
                return Utilities.IsFormOrOwnedFormActive(this.Form, null);
            }
        }
        #endregion //IsFormActiveInternal

        #region LightenColor
        /// <summary>
        /// Uses a default step of 5 per channel.
        /// </summary>
        internal static System.Drawing.Color LightenColor(System.Drawing.Color color)
        {
            return LightenColor(color, 5);
        }

        /// <summary>
        /// Adds amount to each RGB channel, caps it at 255 and keeps alpha. For example, (A, 250,
        /// 10, 128) lightened by 5 becomes (A, 255, 15, 133).
        /// </summary>
        internal static System.Drawing.Color LightenColor(System.Drawing.Color color, int amount)
        {
            return Color.FromArgb(
                color.A,
                System.Math.Min(color.R + amount, 255),
                System.Math.Min(color.G + amount, 255),
                System.Math.Min(color.B + amount, 255));
        }
        #endregion // LightenColor

        #region NotifyAccessibilityFocusChange
        internal void NotifyAccessibilityFocusChange()
        {
            this.NotifyAccessibilityClients(AccessibleEvents.Focus);
        }

        internal void NotifyAccessibilityClients(AccessibleEvents eventID)
        {
            if (null != this.dockAreas)
            {
                foreach (UltraFormDockArea dockArea in this.dockAreas)
                {
                    if (null != dockArea)
                    {
                        DockedPosition dockedPosition = dockArea.DockedPosition;
                    }
                }
            }
        }
        #endregion //NotifyAccessibilityFocusChange

        #region RefreshEnteredElementsOnDockAreas
        /// <summary>
        /// Called when the caption area height has changed to refresh the last enter element
        /// </summary>
        internal void RefreshEnteredElementsOnDockAreas()
        {
            // Every slot is passed on, including null ones, so RefreshLastElementEntered receives
            // nulls for unfilled positions.
            UltraFormDockArea[] dockAreas = this.GetDockAreas();

            if (dockAreas != null)
            {
                for (int i = 0; i < dockAreas.Length; i++)
                {
                    FormManagerUtilities.RefreshLastElementEntered(dockAreas[i]);
                }
            }
        }
        #endregion //RefreshEnteredElementsOnDockAreas

        #region RefreshStatusBar
        /// <summary>
        /// Only direct children of the form are examined. Nothing happens in design mode or without
        /// a form.
        /// </summary>
        private void RefreshStatusBar()
        {
            if ( this.IsDesignMode )
                return;

            Form form = this.Form;

            if ( null == form )
                return;

            // Because autoSense is the constant false, each status bar has auto-sensing turned off
            // and its StatusText set to null.
            const bool autoSense = false;
            const string statusText = null;

            for ( int i = 0; i < form.Controls.Count; i++ )
            {
                IStatusBar statusBar = form.Controls[i] as IStatusBar;
                if ( null != statusBar )
                {
                    statusBar.AutoSense = autoSense;
                    if ( ! autoSense )
                        statusBar.StatusText = statusText;

                    // Each status bar found is pointed at this manager as its toolbars manager.
                    statusBar.ToolbarsManager = this;
                }
            }
        }
        #endregion //RefreshStatusBar

        #region RefreshPreferredViewStyleOnSiblingComponents

        /// <summary>
        /// Points sibling status bars, and for a non-MDI-child form the tabbed MDI manager, at this
        /// manager. It does so only after initialization and once the form has a handle.
        /// </summary>
        private void RefreshPreferredViewStyleOnSiblingComponents()
        {
            //Don't do anything until we're completely initialized
            if (!this.Initialized)
                return;

            Form form = this.Form;

            if (form == null || !form.IsHandleCreated)
                return;

            foreach (Control control in form.Controls)
            {									
                IStatusBar iDockWithinContainer = control as IStatusBar;
                if (null != iDockWithinContainer)
                    iDockWithinContainer.ToolbarsManager = this;
            }

            if (null != this.form && this.form.IsMdiChild == false)
            {
                // The second test requires tabbedMdiManager to be non-null, so the assignment
                // happens whenever that field is set.
                if ((this.IsTabbedMdi || this.tabbedMdiManager != null) && (null != this.tabbedMdiManager))
                    this.tabbedMdiManager.ToolbarsManager = this;
            }
        }
        #endregion //RefreshPreferredViewStyleOnSiblingComponents

        #region SetCurrentFormDisplayStyle
        /// <summary>
        /// An unchanged value does nothing. A new value is stored first, so style settings and
        /// event handlers see it. Then caption resize and caption change are signalled (only if
        /// style settings already exist), the cached resolved style is reset, and
        /// FormDisplayStyleChanged is raised.
        /// </summary>
        private void SetCurrentFormDisplayStyle(Infragistics.Win.UltraWinToolbars.FormDisplayStyle newValue)
        {
            if (newValue != this.currentFormDisplayStyle)
            {
                this.currentFormDisplayStyle = newValue;

                if (null != this.formStyleSettings)
                {
                    this.formStyleSettings.OnCaptionContainerResized();
                    this.formStyleSettings.OnFormCaptionChanged();
                }

                this.FormStyleSettings.ResetCachedResolvedStyle();

                EventHandler event_ = (EventHandler)this.Events[UltraFormManager.EVENT_FORMDISPLAYSTYLECHANGED];
                if (null != event_)
                    event_(this, EventArgs.Empty);
            }
        }
        #endregion //SetCurrentFormDisplayStyle

        #region ShowSystemMenu

        internal void ShowSystemMenu(System.Windows.Forms.Form form, Rectangle exclusionRect)
        {
            // The menu anchors at the bottom-left of the exclusion rectangle. For a maximized
            // form, a point outside the working area is moved to the working area's left edge
            // while keeping Y. For example, with a working area starting at X 0, a rectangle at X
            // -8 with Bottom 30 gives (0, 30).
            Point screenPoint = new Point(exclusionRect.X, exclusionRect.Bottom);
            if (this.cachedFormWindowState == FormWindowState.Maximized)
            {
                Rectangle screenRect = Screen.GetWorkingArea(form);
                if (!screenRect.Contains(screenPoint))
                    screenPoint = new Point(screenRect.X, exclusionRect.Bottom);
            }

            bool isMdiChild = form.IsMdiChild;

            bool adjustForOOBMenu = this.StyleResolved != UltraFormStyle.Office2000;

            // For every style but Office2000, the point moves up 1 and the exclusion rectangle
            // loses 1 pixel of height. The example above becomes (0, 29).
            if (adjustForOOBMenu)
            {
                screenPoint.Offset(0, -1);
                exclusionRect.Height -= 1;
            }

            this.ShowSystemMenu(screenPoint, true, form, exclusionRect);
        }

        /// <summary>
        /// The overloads fill in defaults one step at a time: an empty exclusion rectangle, then
        /// showMenuUp false.
        /// </summary>
        internal void ShowSystemMenu(System.Drawing.Point screenPoint, bool controlBox, System.Windows.Forms.Form form)
        {
            this.ShowSystemMenu(screenPoint, controlBox, form, Rectangle.Empty);
        }

        internal void ShowSystemMenu(System.Drawing.Point screenPoint, bool controlBox, System.Windows.Forms.Form form, Rectangle exclusionRect)
        {
            this.ShowSystemMenu(screenPoint, controlBox, form, exclusionRect, false);
        }

        /// <summary>
        /// All overloads end here. The settings are bundled into a ShowSystemMenuInfo whose last
        /// constructor argument is always false on this path.
        /// </summary>
        internal void ShowSystemMenu(System.Drawing.Point screenPoint, bool controlBox, System.Windows.Forms.Form form, Rectangle exclusionRect, bool showMenuUp)
        {
            ShowSystemMenuInfo info = new ShowSystemMenuInfo(screenPoint, controlBox, form, exclusionRect, showMenuUp, false);

            this.ShowSystemMenu(info);
        }

        #endregion //ShowSystemMenu
        #endregion //Methods
    }
}
