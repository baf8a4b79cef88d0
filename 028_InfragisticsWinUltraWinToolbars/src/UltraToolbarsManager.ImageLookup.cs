/*
 * Maps the manager's visual state to cached bitmaps and finds related objects for other parts of
 * UltraToolbarsManager. The image methods choose a CachedBitmapIndex from the resolved toolbar
 * style, the Office2007 color scheme, high-contrast mode and caller flags, then pass it to
 * GetCachedBitmap. The lookup helpers read shared manager state: the dockAreas array indexed by
 * DockedPosition, the floating window list, the image lists and the drag fields set while a
 * toolbar is dragged. Other helpers build transparent-color remap tables for image drawing and
 * work out which accessible object has focus or selection.
 */
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Imaging;
using SystemButtonId = Infragistics.Win.UltraWinForm.SystemButtonId;
using ICodeDomSerializableEX = Infragistics.Shared.Serialization.ICodeDomSerializableEX;


namespace Infragistics.Win.UltraWinToolbars
{
    #region UltraToolbarsManager Class

    public partial class UltraToolbarsManager : UltraComponentControlManagerBase,
        ISupportInitialize,
        IToolsCollectionOwner,
        IExtenderProvider,
        IMessageFilter,
        IImageListProvider,
        IPopupItemProvider,
        IToolbarsManager,
        ICodeDomSerializableEX,
        IValidatorClient,
        System.Configuration.IPersistComponentSettings,
        IHandleUserPreferenceChanged,
        Infragistics.Win.Notifications.INotificationBadgeSettingsOwner
    {
        #region Private/Internal Members

        #region GetCaptionButtonImage

        /// <summary>
        /// Picks the caption button image in layers. A ribbon-specific MDI image comes first, then
        /// a style- and scheme-specific image, then the plain image for that button. Returns null
        /// for any SystemButtonId not handled below.
        /// </summary>
        internal System.Drawing.Image GetCaptionButtonImage(SystemButtonId button, bool isMdiChild, bool isInRibbonTabItemToolbar)
        {
            // The ribbon variants apply only to an MDI child's buttons hosted in a ribbon tab item
            // toolbar, and never under the Office2010 or Office2013 styles. Those styles fall
            // through to their own style images below.
            if (isMdiChild && isInRibbonTabItemToolbar 
                && StyleResolved != ToolbarStyle.Office2010 && StyleResolved != ToolbarStyle.Office2013)
            {
                // Only Close, Minimize and Restore have ribbon variants. Maximize and the other
                // buttons fall through to the general switch even when the condition above holds.
                switch (button)
                {
                    case SystemButtonId.Close:
                        return GetCachedBitmap(CachedBitmapIndex.MdiCaptionCloseRibbon);

                    case SystemButtonId.Minimize:
                        return GetCachedBitmap(CachedBitmapIndex.MdiCaptionMinimizeRibbon);

                    case SystemButtonId.Restore:
                        return GetCachedBitmap(CachedBitmapIndex.MdiCaptionRestoreRibbon);
                }
            }

            // Each button case has the same shape. In high contrast all styled images are skipped
            // and the plain image is returned. Otherwise Office2007 picks by color scheme, and
            // Office2010 or Office2013 have one image each.
            switch (button)
            {
                case SystemButtonId.Close:

					if ( !Utilities.IsHighContrast )
					{
						switch ( this.StyleResolved )
						{
							case ToolbarStyle.Office2007:
							{
								// For Office2007 the scheme picks the image set, and isMdiChild
								// picks the "1" variant. For example, Blue with isMdiChild true
								// gives CloseWindow2007Blue1.
								switch ( Office2007ColorTable.ColorSchemeResolved )
								{
									case Office2007ColorScheme.Blue:
										return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.CloseWindow2007Blue1 : CachedBitmapIndex.CloseWindow2007Blue);
									case Office2007ColorScheme.Black:
										return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.CloseWindow2007Black1 : CachedBitmapIndex.CloseWindow2007Black);
									case Office2007ColorScheme.Silver:
										return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.CloseWindow2007Silver1 : CachedBitmapIndex.CloseWindow2007Silver);
								}

								// A color scheme other than Blue, Black or Silver breaks out here
								// and gets the plain CloseWindow image below, not null.
								break;
							}
							case ToolbarStyle.Office2010:

								return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow2010);

							case ToolbarStyle.Office2013:

								return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow2013);
						} 
					}

                    // Reached in high contrast, for styles other than the three handled above, and
                    // for unmatched Office2007 schemes.
                    return this.GetCachedBitmap(CachedBitmapIndex.CloseWindow);

                case SystemButtonId.Restore:

					if ( !Utilities.IsHighContrast )
					{
						switch ( this.StyleResolved )
						{
							case ToolbarStyle.Office2007:
							{
								switch ( Office2007ColorTable.ColorSchemeResolved )
								{
									case Office2007ColorScheme.Blue:
										return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.RestoreWindow2007Blue1 : CachedBitmapIndex.RestoreWindow2007Blue);
									case Office2007ColorScheme.Black:
										return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.RestoreWindow2007Black1 : CachedBitmapIndex.RestoreWindow2007Black);
									case Office2007ColorScheme.Silver:
										return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.RestoreWindow2007Silver1 : CachedBitmapIndex.RestoreWindow2007Silver);
								}

								break;
							}
							case ToolbarStyle.Office2010:

								return this.GetCachedBitmap(CachedBitmapIndex.RestoreWindow2010);

							case ToolbarStyle.Office2013:

								return this.GetCachedBitmap(CachedBitmapIndex.RestoreWindow2013);
						} 
					}

                    return this.GetCachedBitmap(CachedBitmapIndex.RestoreWindow);

                case SystemButtonId.Minimize:

					if ( !Utilities.IsHighContrast )
					{
						switch ( this.StyleResolved )
						{
							case ToolbarStyle.Office2007:
							{
								switch ( Office2007ColorTable.ColorSchemeResolved )
								{
									case Office2007ColorScheme.Blue:
										return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.MinimizeWindow2007Blue1 : CachedBitmapIndex.MinimizeWindow2007Blue);
									case Office2007ColorScheme.Black:
										return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.MinimizeWindow2007Black1 : CachedBitmapIndex.MinimizeWindow2007Black);
									case Office2007ColorScheme.Silver:
										return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.MinimizeWindow2007Silver1 : CachedBitmapIndex.MinimizeWindow2007Silver);
								}

								break;
							}
							case ToolbarStyle.Office2010:

								return this.GetCachedBitmap(CachedBitmapIndex.MinimizeWindow2010);

							case ToolbarStyle.Office2013:

								return this.GetCachedBitmap(CachedBitmapIndex.MinimizeWindow2013);
						} 
					}

                    return this.GetCachedBitmap(CachedBitmapIndex.MinimizeWindow);

                case SystemButtonId.Maximize:

					if ( !Utilities.IsHighContrast )
					{
						switch ( this.StyleResolved )
						{
							case ToolbarStyle.Office2007:
							{
								switch ( Office2007ColorTable.ColorSchemeResolved )
								{
									case Office2007ColorScheme.Blue:
										return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.MaximizeWindow2007Blue1 : CachedBitmapIndex.MaximizeWindow2007Blue);
									case Office2007ColorScheme.Black:
										return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.MaximizeWindow2007Black1 : CachedBitmapIndex.MaximizeWindow2007Black);
									case Office2007ColorScheme.Silver:
										return this.GetCachedBitmap(isMdiChild ? CachedBitmapIndex.MaximizeWindow2007Silver1 : CachedBitmapIndex.MaximizeWindow2007Silver);
								}

								break;
							}
							case ToolbarStyle.Office2010:

								return this.GetCachedBitmap(CachedBitmapIndex.MaximizeWindow2010);

							case ToolbarStyle.Office2013:

								return this.GetCachedBitmap(CachedBitmapIndex.MaximizeWindow2013);
						} 
					}

                    return this.GetCachedBitmap(CachedBitmapIndex.MaximizeWindow);

				// ContextHelp and RibbonDisplayOptions have no MDI child variants, so isMdiChild
				// does not change their result.
				case SystemButtonId.ContextHelp:

					if ( !Utilities.IsHighContrast )
					{
						switch ( this.StyleResolved )
						{
							case ToolbarStyle.Office2007:
							{
								switch ( Office2007ColorTable.ColorSchemeResolved )
								{
									case Office2007ColorScheme.Blue:
										return this.GetCachedBitmap( CachedBitmapIndex.ContextHelp2007Blue );
									case Office2007ColorScheme.Black:
										return this.GetCachedBitmap( CachedBitmapIndex.ContextHelp2007Black );
									case Office2007ColorScheme.Silver:
										return this.GetCachedBitmap( CachedBitmapIndex.ContextHelp2007Silver );
								}

								break;
							}
							case ToolbarStyle.Office2010:

								return this.GetCachedBitmap( CachedBitmapIndex.ContextHelp2010 );

							case ToolbarStyle.Office2013:

								return this.GetCachedBitmap( CachedBitmapIndex.ContextHelp2013 );
						} 
					}

					return this.GetCachedBitmap( CachedBitmapIndex.ContextHelp );

				case SystemButtonId.RibbonDisplayOptions:

					if ( !Utilities.IsHighContrast )
					{
						switch ( this.StyleResolved )
						{
							case ToolbarStyle.Office2007:
							{
								switch ( Office2007ColorTable.ColorSchemeResolved )
								{
									case Office2007ColorScheme.Blue:
										return this.GetCachedBitmap( CachedBitmapIndex.RibbonDisplayOptions2007Blue );
									case Office2007ColorScheme.Black:
										return this.GetCachedBitmap( CachedBitmapIndex.RibbonDisplayOptions2007Black );
									case Office2007ColorScheme.Silver:
										return this.GetCachedBitmap( CachedBitmapIndex.RibbonDisplayOptions2007Silver );
								}

								break;
							}
							case ToolbarStyle.Office2010:

								return this.GetCachedBitmap( CachedBitmapIndex.RibbonDisplayOptions2010 );

							case ToolbarStyle.Office2013:

								return this.GetCachedBitmap( CachedBitmapIndex.RibbonDisplayOptions2013 );
						} 
					}

					return this.GetCachedBitmap( CachedBitmapIndex.RibbonDisplayOptions );
            }
            // Reached only for SystemButtonId values with no case above. Callers must handle a
            // null image.
            return null;
        }

        #endregion //GetCaptionButtonImage

        #region GetChevronBitmap

        /// <summary>
        /// Picks one of four chevron bitmaps by placement and size. A chevron on a vertical
        /// toolbar, or one not on a toolbar at all, points down. Only a horizontal toolbar gets a
        /// right-pointing chevron.
        /// </summary>
        internal System.Drawing.Image GetChevronBitmap(bool forUseOnToolbar, bool toolBarIsVertical, bool useLargeToolbarImages)
        {
            // This starting value is overwritten on every path below. It only satisfies definite
            // assignment.
            CachedBitmapIndex cachedBitmapIndex = CachedBitmapIndex.ChevronRightSmall;

            if (forUseOnToolbar)
            {
                if (toolBarIsVertical)
                {
                    if (useLargeToolbarImages)
                        cachedBitmapIndex = CachedBitmapIndex.ChevronDownLarge;
                    else
                        cachedBitmapIndex = CachedBitmapIndex.ChevronDownSmall;
                }
                else
                {
                    if (useLargeToolbarImages)
                        cachedBitmapIndex = CachedBitmapIndex.ChevronRightLarge;
                    else
                        cachedBitmapIndex = CachedBitmapIndex.ChevronRightSmall;
                }
            }
            else
            {
                // Off a toolbar the orientation flag is ignored. For example, forUseOnToolbar
                // false with useLargeToolbarImages true gives ChevronDownLarge.
                if (useLargeToolbarImages)
                    cachedBitmapIndex = CachedBitmapIndex.ChevronDownLarge;
                else
                    cachedBitmapIndex = CachedBitmapIndex.ChevronDownSmall;
            }

            return GetCachedBitmap(cachedBitmapIndex);
        }

        #endregion //GetChevronBitmap

        #region GetControlContainerTool

        /// <summary>
        /// Finds the tool that hosts the given control by searching the top-level Tools collection
        /// in order and returning the first match. Returns null for a null control or when no
        /// container tool holds it.
        /// </summary>
        internal ToolBase GetControlContainerTool(Control containedControl)
        {
            if (null == containedControl)
                return null;

            // Only tools with IsControlContainer set are examined. Every other tool is skipped,
            // whatever its Control property holds.
            foreach (ToolBase tool in Tools)
            {
                if (tool.IsControlContainer)
                {
                    if (tool.Control == containedControl)
                        return tool;
                    else
                    {
                        // This is for those cases where the contained control is not actually shared across 
                        // the tools but also is cloned in the locked tool instances.
                        //
                        if ( !tool.IsContainedControlShared )
                        {

							// Every instance of a non-shared tool has its own control, so the
							// matching instance is returned rather than the root tool. This lets
							// the caller act on the exact copy that holds the control.
							foreach ( ToolBase lockedTool in tool.SharedProps.ToolInstances )
							{
								if ( lockedTool.Control == containedControl )
									return lockedTool;
							}
						}
                    }
                }
            }

            return null;
        }

        #endregion //GetControlContainerTool

        #region GetControlFromName

        /// <summary>
        /// Resolves a control by name within the manager's container form. Returns null when
        /// FindContainer finds no container.
        /// </summary>
        internal Control GetControlFromName(string name)
        {
            Control parentControl = this.FindContainer();

            if (null == parentControl)
                return null;


            return this.GetControlFromNameHelper(name, parentControl);
        }

        /// <summary>
        /// Depth-first, pre-order search. The parent is tested before its children, and children
        /// are visited in Controls order, so the first match found wins if two controls share a
        /// name.
        /// </summary>
        private Control GetControlFromNameHelper(string name, Control parentControl)
        {
            // Names are compared through ToolbarsManagerUtilities.GetName, not Control.Name
            // directly, so the container itself can also match.
            if (name == ToolbarsManagerUtilities.GetName(parentControl))
                return parentControl;

            foreach (Control childControl in parentControl.Controls)
            {
                Control control = this.GetControlFromNameHelper(name, childControl);

                if (control != null)
                    return control;
            }

            return null;
        }

        #endregion //GetControlFromName

        #region GetDockAreas

        /// <summary>
        /// Returns the manager's own dockAreas array, not a copy. Changes a caller makes to its
        /// elements change the manager's state. Slots may be null.
        /// </summary>
        internal UltraToolbarsDockArea[] GetDockAreas()
        {
            return this.dockAreas;
        }

        #endregion //GetDockAreas

        #region GetDockAreaControlElement

        /// <summary>
        /// Returns the ControlElement of the first dock area found in slots 0 to 3, or null when
        /// all four slots are empty.
        /// </summary>
        internal ControlUIElementBase GetDockAreaControlElement()
        {
            // Only the first four slots are read. A non-null area in a later slot is never
            // returned here.
            for (int i = 0; i < 4; ++i)
            {
                if (null != this.dockAreas[i])
                {
                    return this.dockAreas[i].ControlElement;
                }
            }

            return null;
        }

        #endregion // GetDockAreaControlElement

        #region GetApplicationMenuButtonImage

        /// <summary>
        /// Returns the round application menu button image for the current style and button state,
        /// or null when the style or scheme has no such image.
        /// </summary>
        internal System.Drawing.Image GetApplicationMenuButtonImage(
            bool isHotTracked,
            bool isPressed)
        {
            // Office2010 and Office2013 return null whatever the state. ScenicRibbon uses a single
            // image for every state.
            switch (this.StyleResolved)
            {
                case ToolbarStyle.Office2010:

                case ToolbarStyle.Office2013:

                    return null;

                case ToolbarStyle.ScenicRibbon:
                    return GetCachedBitmap(CachedBitmapIndex.ScenicApplicationMenu);
            }

            CachedBitmapIndex cachedBitmapIndex;

            // Pressed wins over hot-tracked, and both use one image for every color scheme. Only
            // the normal state depends on the scheme.
            if (isPressed)
            {
                cachedBitmapIndex = CachedBitmapIndex.ApplicationMenuPressed;
            }
            else if (isHotTracked)
            {
                cachedBitmapIndex = CachedBitmapIndex.ApplicationMenuHotTrack;
            }
            else
            {
                // Black and Silver share the black normal image. For example, Silver with neither
                // flag set gives ApplicationMenuNormalBlack.
                switch (Office2007ColorTable.ColorSchemeResolved)
                {
                    case Office2007ColorScheme.Black:
                    case Office2007ColorScheme.Silver:
                        cachedBitmapIndex = CachedBitmapIndex.ApplicationMenuNormalBlack;
                        break;

                    case Office2007ColorScheme.Blue:
                        cachedBitmapIndex = CachedBitmapIndex.ApplicationMenuNormalBlue;
                        break;

                    // Any other scheme has no normal image, so null is returned and
                    // GetCachedBitmap is not called.
                    default:
                        return null;
                }
            }

            return GetCachedBitmap(cachedBitmapIndex);
        }

        #endregion //GetApplicationMenuButtonImage

        #region GetImageList

        /// <summary>
        /// Returns the resolved image list for the requested size, falling back to the other size's
        /// list.
        /// </summary>
        internal ImageList GetImageList(bool largeImages)
        {
            ImageList list, other;

            if (largeImages)
            {
                list = this.ImageListLargeResolved;
                other = this.ImageListSmallResolved;
            }
            else
            {
                list = this.ImageListSmallResolved;
                other = this.ImageListLargeResolved;
            }

            // The requested list is used only if it exists and holds at least one image. For
            // example, asking for large images while the large list is empty returns the small
            // list.
            if (list != null && list.Images.Count > 0)
                return list;

            // The fallback list is not checked, so the result may be null or an empty list.
            return other;
        }

        #endregion //GetImageList

        #region GetNavigationButtonImage

        /// <summary>
        /// Picks a navigation toolbar button image from its type and state. Returns null for a
        /// button type not listed below.
        /// </summary>
        internal System.Drawing.Image GetNavigationButtonImage(
            NavigationToolbarButtonType buttonType,
            bool isHotTracked,
            bool isPressed,
            bool isEnabled)
        {
            switch (buttonType)
            {
                case NavigationToolbarButtonType.Back:

                    // State checks run in a fixed order: disabled, hot-tracked, pressed, then
                    // normal. A button that is both hot-tracked and pressed gets the hot-tracked
                    // image, and a disabled button always gets the disabled image.
                    if (!isEnabled)
                        return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarBackDisabled);
                    else if (isHotTracked)
                        return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarBackHotTracked);
                    else if (isPressed)
                        return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarBackPressed);
                    else
                        return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarBack);

                case NavigationToolbarButtonType.Forward:

                    if (!isEnabled)
                        return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarForwardDisabled);
                    else if (isHotTracked)
                        return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarForwardHotTracked);
                    else if (isPressed)
                        return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarForwardPressed);
                    else
                        return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarForward);

                case NavigationToolbarButtonType.RecentHistory:

                    if (!isEnabled)
                        return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarRecentHistoryDisabled);
                    else if (isHotTracked)
                        return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarRecentHistoryHotTracked);
                    else if (isPressed)
                        return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarRecentHistoryPressed);
                    else
                        return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarRecentHistoryEnabled);
            }

            return null;
        }

        #endregion //GetNavigationButtonImage

        #region GetNewRibbonTabImage

        internal System.Drawing.Image GetNewRibbonTabImage()
        {
            return GetCachedBitmap(CachedBitmapIndex.NewRibbonTab);
        }

        #endregion //GetNewRibbonTabImage

        #region GetParentRootTool

        /// <summary>
        /// For a tool owned by an MDI child manager, finds the matching tool in the MDI parent
        /// manager. Returns the input tool when there is no parent manager or no match.
        /// </summary>
        internal ToolBase GetParentRootTool(ToolBase rootTool)
        {
            UltraToolbarsManager mdiManager = this.MdiParentManagerInternal;

            // Without an MDI parent manager the tool is its own root, and rootTool is not
            // dereferenced.
            if (null == mdiManager)
                return rootTool;

            ToolBase localRootTool = rootTool;
            ToolBase mdiRootTool = null;

            // A key match alone is not enough. The parent's tool must wrap this exact instance
            // through UnderlyingToolRaw, because an unrelated parent tool may use the same key.
            if (mdiManager.Tools.Exists(localRootTool.Key))
            {
                mdiRootTool = mdiManager.Tools[localRootTool.Key];

                if (mdiRootTool.UnderlyingToolRaw != localRootTool)
                    mdiRootTool = null;
            }

            // The merged tools are searched only if the direct Tools lookup failed. Here the match
            // is checked with UnderlyingTool rather than UnderlyingToolRaw.
            if (null == mdiRootTool && mdiManager.MergedTools.Exists(localRootTool.Key))
            {
                mdiRootTool = mdiManager.MergedTools[localRootTool.Key];

                if (mdiRootTool.UnderlyingTool != localRootTool)
                    mdiRootTool = null;
            }

            // With no verified match in either collection, the caller gets back its own tool.
            if (null == mdiRootTool)
                return localRootTool;

            return mdiRootTool;
        }

        #endregion GetParentRootTool

        #region GetRecentHistoryImage

        /// <summary>
        /// Maps a recent-history image type to its navigation toolbar bitmap. Any other value
        /// returns null.
        /// </summary>
        internal System.Drawing.Image GetRecentHistoryImage(RecentHistoryImageType imageType)
        {
            switch (imageType)
            {
                case RecentHistoryImageType.Back:
                    return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarRecentHistoryBack);
                
                case RecentHistoryImageType.Forward:
                    return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarRecentHistoryForward);

                case RecentHistoryImageType.Selected:
                    return GetCachedBitmap(CachedBitmapIndex.NavigationToolbarRecentHistorySelected);
            }

            return null;
        }

        #endregion //GetRecentHistoryImage

        #region GetTaskPaneNavigationBitmap

        /// <summary>
        /// Returns the home, back or forward task pane navigation image. WindowsVista has its own
        /// set, and the other styles choose by whether MSColors is present.
        /// </summary>
        internal System.Drawing.Image GetTaskPaneNavigationBitmap(TaskPaneNavigationToolType toolType)
        {
			// Under WindowsVista the Vista images are the only option. An unknown tool type
			// returns null here, without reaching the switch below.
			if ( ToolbarStyle.WindowsVista == this.StyleResolved )
			{
				switch ( toolType )
				{
					case	TaskPaneNavigationToolType.Home:
						return this.GetCachedBitmap( CachedBitmapIndex.TaskPaneNavigationHomeWindowsVista );
				
					case	TaskPaneNavigationToolType.Back:
						return this.GetCachedBitmap( CachedBitmapIndex.TaskPaneNavigationBackWindowsVista );
				
					case	TaskPaneNavigationToolType.Forward:
						return this.GetCachedBitmap( CachedBitmapIndex.TaskPaneNavigationForwardWindowsVista );
				}

				return null;
			}

            switch (toolType)
            {
                case TaskPaneNavigationToolType.Home:
                    // A non-null MSColors selects the 2003 image for each tool type. Otherwise the
                    // plain image is used.
                    if (this.MSColors != null)
						return GetCachedBitmap(CachedBitmapIndex.TaskPaneNavigationHome2003);
					else
						return GetCachedBitmap(CachedBitmapIndex.TaskPaneNavigationHome);
				
					case TaskPaneNavigationToolType.Back:
                    if (this.MSColors != null)
						return GetCachedBitmap(CachedBitmapIndex.TaskPaneNavigationBack2003);
					else
						return GetCachedBitmap(CachedBitmapIndex.TaskPaneNavigationBack);
				
					case TaskPaneNavigationToolType.Forward:
                    if (this.MSColors != null)
						return GetCachedBitmap(CachedBitmapIndex.TaskPaneNavigationForward2003);
					else
						return GetCachedBitmap(CachedBitmapIndex.TaskPaneNavigationForward);
			}

			
			
			return null;
        }

        #endregion //GetTaskPaneNavigationBitmap

        #region GetValidDockArea

        /// <summary>
        /// Returns the first non-null dock area whose DockedPosition matches, or null when none
        /// does.
        /// </summary>
        internal UltraToolbarsDockArea GetValidDockArea(DockedPosition dockedPosition)
        {
            foreach (UltraToolbarsDockArea dockArea in this.GetDockAreas())
            {
                if (null != dockArea && dockArea.DockedPosition == dockedPosition)
                    return dockArea;
            }

            return null;
        }

        #endregion //GetValidDockArea

        #region GetNextRandomNunmber

        /// <summary>
        /// Delegates to the shared randomNumber instance. Following System.Random.Next, min is
        /// inclusive and max exclusive, so Next(0, 3) yields 0, 1 or 2.
        /// </summary>
        internal int GetNextRandomNumber(int min, int max)
        {
            return this.randomNumber.Next(min, max);
        }

        #endregion // GetNextRandomNunmber

        #region GetToolImageSize

        /// <summary>
        /// Resolves the image size for a tool from where it is hosted. Returns Size.Empty for a
        /// null tool.
        /// </summary>
        internal System.Drawing.Size GetToolImageSize(ToolBase tool)
        {
            if ( null == tool )
                return System.Drawing.Size.Empty;

            // A menu owner takes priority, so the application-menu and toolbar sizes below are
            // never used for menu tools.
            if ( tool.OwnerIsMenuInternal )
                return this.ImageSizeMenuResolved;

            // In the application menu area the area's own UseLargeImagesResolved setting chooses
            // between the large and small sizes. For example, true gives ImageSizeLargeResolved.
            if (tool.OwnerIsApplicationMenuArea)
            {
                return (tool.OwningApplicationMenuArea.SettingsResolved.UseLargeImagesResolved) ?
                    this.ImageSizeLargeResolved :
                    this.ImageSizeSmallResolved;
            }

            return this.ImageSizeToolbarResolved;
        }

        #endregion //GetToolImageSize

        #region GetToolbarDockArea

        /// <summary>
        /// Finds the dock area that hosts a toolbar. Special toolbar kinds are matched first by
        /// their runtime type, then an UltraToolbar goes by its type and docked position. Returns
        /// null for a toolbar of none of these kinds.
        /// </summary>
        internal UltraToolbarsDockArea GetToolbarDockArea(UltraToolbarBase toolbarBase)
        {
            // The quick access toolbar and ribbon tab item toolbars both live in the ribbon's
            // container, not in an edge dock area.
            QuickAccessToolbar quickAccessToolbar = toolbarBase as QuickAccessToolbar;

            if (null != quickAccessToolbar)
                return this.Ribbon.RibbonContainer;

            ApplicationMenuFooterToolbar appMenuFooterToolbar = toolbarBase as ApplicationMenuFooterToolbar;

            if (null != appMenuFooterToolbar)
                return appMenuFooterToolbar.ApplicationMenu.FooterDockArea;

            MiniToolbar miniToolbar = toolbarBase as MiniToolbar;

            if (null != miniToolbar)
                return miniToolbar.DockArea;

            RibbonTabItemToolbar ribbonTabItemToolbar = toolbarBase as RibbonTabItemToolbar;

            if (null != ribbonTabItemToolbar)
                return this.Ribbon.RibbonContainer;

            NavigationToolbar navToolbar = toolbarBase as NavigationToolbar;

            if (null != navToolbar)
                return navToolbar.NavigationToolbarContainer;

            UltraToolbar toolbar = toolbarBase as UltraToolbar;
            if ( null == toolbar )
                return null;
            // A toolbar inside a task pane is placed according to its owning task pane toolbar, so
            // all later checks use that toolbar.
            if ( null != toolbar.OwningTaskPaneToolbar )
                toolbar = toolbar.OwningTaskPaneToolbar;

            // This host type only resolves through a PopupMenuTool tearaway owner. Any other owner
            // gives null.
            if (toolbar.ToolbarType == ToolbarType.ControlContainerHostForPopupMenu)
            {
                // Control container host for popup menu tools is not supported for the toolbar. It
                // is only supported for the menu area.
                // 
                PopupMenuTool popupMenuTool = toolbar.TearawayToolOwner as PopupMenuTool;
                if ( null == popupMenuTool )
                    return null;
                return popupMenuTool.ControlContainerHost;
            }

            else if (toolbar.DockedPosition == DockedPosition.Floating)
            {
                // A floating toolbar's dock area belongs to its floating window. Null is returned
                // when no window has been created for it yet.
                FloatingToolbarWindowBase window = this.GetFloatingWindow(toolbar);

                if (null == window)
                    return null;

                return window.DockArea;
            }

            // For docked toolbars the DockedPosition value is the index into dockAreas. Floating
            // is handled above, so it never reaches this lookup. The slot may still be null.
            return this.dockAreas[(int)toolbar.DockedPosition];
        }

        #endregion //GetToolbarDockArea

        #region GetTransparentColorMap

        /// <summary>
        /// Uses Default for the list choice, so the toolbar flag picks between the resolved toolbar
        /// and menu image lists.
        /// </summary>
        internal System.Drawing.Imaging.ColorMap GetTransparentColorMap(object image, bool toolbar)
        {
            return GetTransparentColorMap(image, toolbar, DefaultableBoolean.Default);
        }	

		/// <summary>
		/// Builds a ColorMap that remaps the effective transparent color to Color.Transparent, or
		/// returns null when there is nothing to remap or the image is null.
		/// </summary>
		internal System.Drawing.Imaging.ColorMap GetTransparentColorMap(object image, bool toolbar, DefaultableBoolean smallImageList)
        {
            
		   if (null == image)
                return null;

            // The manager's resolved transparent color is the starting value. For an Image object
            // it is the only source, because the image lists are consulted only for non-Image
            // values.
            Color transparentColor = this.ImageTransparentColorResolved;

            // If some of the image lists are set then use that image lists
            // trasnsparent color.
            if (!(image is Image))
            {
				ImageList imageList = null;

				// True and False pick a specific list with fallbacks. With touch metrics on, a
				// non-empty touch list comes first, then the normal list of that size if
				// non-empty, then the normal list of the other size even if null or empty.
				switch (smallImageList)
				{
					case DefaultableBoolean.True:
						// Example: True with touch enabled and an empty touch small list skips to
						// imageListSmall. If that is also empty, imageListLarge is used unchecked.
						if (this.TouchMetricsEnabledResolved && this.imageListTouchSmall != null && this.imageListTouchSmall.Images.Count > 0)
							imageList = this.imageListTouchSmall;
						else if (this.imageListSmall != null && this.imageListSmall.Images.Count > 0)
							imageList = this.imageListSmall;
						else
							imageList = this.imageListLarge;
						break;
					case DefaultableBoolean.False:
						if (this.TouchMetricsEnabledResolved && this.imageListTouchLarge != null && this.imageListTouchLarge.Images.Count > 0)
							imageList = this.imageListTouchLarge;
						else if (this.imageListLarge != null && this.imageListLarge.Images.Count > 0)
							imageList = this.imageListLarge;
						else
							imageList = this.imageListSmall;
						break;
					default:
						// Default leaves the choice to the resolved toolbar or menu list,
						// depending on where the image is drawn.
						if (toolbar)
							imageList = this.ImageListToolbarResolved;
						else
							imageList = this.ImageListMenuResolved;
						break;
				}


                // A list's color overrides the manager's only when the list exists and its
                // TransparentColor is not Transparent. Otherwise the manager's color stays.
                if (null != imageList && imageList.TransparentColor != Color.Transparent)
                    transparentColor = imageList.TransparentColor;
            }

            // When the effective color is already Transparent no remap is needed, so null tells
            // callers to skip the color map.
            if (Color.Transparent == transparentColor)
                return null;

            // OldColor is the key color found in the image, and NewColor makes it see-through when
            // the map is applied.
            System.Drawing.Imaging.ColorMap map = new System.Drawing.Imaging.ColorMap();
            map.NewColor = System.Drawing.Color.Transparent;
            map.OldColor = transparentColor;
			

            return map;
        }

        #endregion //GetTransparentColorMap

        #region GetTransparentColorMapTable

        /// <summary>
        /// Array form of GetTransparentColorMap with the Default list choice.
        /// </summary>
        internal System.Drawing.Imaging.ColorMap[] GetTransparentColorMapTable(object image, bool toolbar)
        {
            return GetTransparentColorMapTable(image, toolbar, DefaultableBoolean.Default);
        }

        /// <summary>
        /// Wraps the single map in a one-element array, the shape ImageAttributes.SetRemapTable
        /// accepts. Returns null, not an empty array, when there is no map.
        /// </summary>
        internal System.Drawing.Imaging.ColorMap[] GetTransparentColorMapTable(object image, bool toolbar,DefaultableBoolean smallImageList)
        {
            System.Drawing.Imaging.ColorMap map = this.GetTransparentColorMap(image, toolbar, smallImageList);

            if (null == map)
                return null;

            return new System.Drawing.Imaging.ColorMap[] { map };
        }

        #endregion //GetTransparentColorMapTable

        #region GetFocusedAccessibleObject

        /// <summary>
        /// Finds the accessible object with keyboard focus by checking sources in a fixed priority
        /// order. The first source that applies decides the result, which may be null.
        /// </summary>
        internal AccessibleObject GetFocusedAccessibleObject()
        {   
            // Nothing inside the manager reports focus while its form is not active.
            if (!this.IsFormActiveInternal)
                return null;

            // if the active tool is in edit mode then the child of the tool's 
            // accessible object should be the focused accessible object
            //
            ToolBase activeTool = this.ActiveTool;
            // A tool being edited reports the focused object inside its first accessible child,
            // such as the editor's own element. If that gives null, the checks continue.
            if (null != activeTool &&
                null != activeTool.Editor &&
                activeTool.Editor.IsInEditMode &&
                activeTool.AccessibilityObject.GetChildCount() > 0)
            {
                AccessibleObject child = activeTool.AccessibilityObject.GetChild(0);
                if (null != child)
                {
                    child = child.GetFocused();
                    if (null != child)
                        return child;
                }
            }

            // An open toolbar list menu takes priority over popups. If it has no active item, the
            // checks fall through to the current popup.
            if (this.IsToolbarListMenuAgentOpen)
			{
                MenuItemBase menuItem = this.ToolbarListMenuAgent.ActiveMenuItem;
                if (menuItem != null)
                    return menuItem.AccessibilityObject;
            }

            // In the current popup, the active menu item of its menu agent represents focus.
            PopupControlBase popupCtrl = this.CurrentPopupControl;
			if(popupCtrl != null)
			{
				MenuAgentBase menuAgent = popupCtrl.MenuAgent;
				if(menuAgent != null)
				{
					MenuItemBase menuItem = menuAgent.ActiveMenuItem;
					if(menuItem != null)
					{
						// A gallery menu item reports its focused inner object, such as a gallery
						// item, rather than itself.
						if(menuItem is GalleryToolMenuItem)
							return menuItem.AccessibilityObject.GetFocused();
						return menuItem.AccessibilityObject;
					}
					else
					{
                        // With no active item, a ribbon menu agent decides the result alone. A
                        // null ItemWithFocus returns null right away, and the ribbon and
                        // active-tool checks below are skipped.
                        RibbonMenuAgentBase ribbonMenuAgent = menuAgent as RibbonMenuAgentBase;
                        if (null != ribbonMenuAgent)
                        {
                            if (null == ribbonMenuAgent.ItemWithFocus)
                                return null;

                            return ribbonMenuAgent.ItemWithFocus.AccessibleObject;
                        }
					}
				}
			}
            // When the ribbon holds focus, its focused item decides, and null is returned if there
            // is none.
            if(this.ObjectWithFocus is Ribbon)
			{
			    if (null == this.Ribbon.ItemWithFocus)
				    return null;
			    else
				    return this.Ribbon.ItemWithFocus.AccessibleObject;
            }

            // Outside menus, popups and the ribbon, a tool can report focus only while some tool
            // owner has capture.
            if (null == this.ToolOwnerWithCapture)
                return null;
			
            activeTool = ActiveTool;

            // ActiveTool is read again here, and its own accessible object is returned only when
            // it actually has focus.
            if (activeTool != null && activeTool.HasFocus)
                return activeTool.AccessibilityObject;

            return null;
        }

        #endregion //GetFocusedAccessibleObject

        #region GetFloatingWindow

        /// <summary>
        /// Returns the floating window that shows the given toolbar, or null if none exists or the
        /// window list was never created.
        /// </summary>
        internal FloatingToolbarWindowBase GetFloatingWindow(UltraToolbar toolbar)
        {
            if (null != this.floatingWindows)
            {
                foreach (FloatingToolbarWindowBase window in this.FloatingWindows)
                {
                    if (window.Toolbar == toolbar)
                        return window;
                }
            }

            return null;
        }

        #endregion //GetFloatingWindow

        #region GetFloatingWindowLocation

        /// <summary>
        /// Returns the screen location for a toolbar's floating window. A toolbar being dragged
        /// follows the mouse, and other toolbars use their stored location or get a cascaded
        /// default.
        /// </summary>
        internal System.Drawing.Point GetFloatingWindowLocation(UltraToolbar toolbar)
        {
            Point location = Point.Empty;

			// During a drag the location comes from the live mouse position.
			if (this.toolbarBeingDragged == toolbar)
            {
                location = System.Windows.Forms.Control.MousePosition;

                // The raw mouse point is saved as the capture point before the drag offset is
                // applied, so that field holds the cursor position, not the window corner.
                this.toolbarCapturePoint = location;
                // The drag offset is subtracted so the grab point stays under the cursor. For
                // example, mouse (500,300) with offset (20,10) gives (480,290).
                location.Offset(-this.toolbarDragOffset.X, -this.toolbarDragOffset.Y);
            }
            else
            {
                location = toolbar.FloatingLocation;

                // Point.Empty marks an unset location, so a toolbar stored at exactly (0,0) is
                // also placed at the default position.
                if (Point.Empty == location)
                {
                    Control control = this.FindContainer();

                    // The default needs a live container with a handle for PointToScreen.
                    // Otherwise Point.Empty is returned and nothing is stored.
                    if (null != control && !control.IsDisposed && !control.Disposing && control.IsHandleCreated)
                    {
                        // The default starts one third of the way into the container. For example,
                        // a 900x600 container at screen (100,100) gives (400,300) before
                        // cascading.
                        Point parentLocation = control.PointToScreen(Point.Empty);
                        parentLocation.X += control.Size.Width / 3;
                        parentLocation.Y += control.Size.Height / 3;

                        // Each existing floating window shifts the new one by
                        // FloatingToolbarCaptionHeight + 2 on both axes, so windows cascade
                        // instead of stacking.
                        int count = this.FloatingWindows.Count;
                        parentLocation.X += count * (FloatingToolbarCaptionHeight + 2);
                        parentLocation.Y += count * (FloatingToolbarCaptionHeight + 2);

                        location = parentLocation;

						// The computed default is stored on the toolbar, so later calls reuse it
						// instead of recomputing from the changing window count.
						toolbar.InternalSetFloatingLocation(location);
                    }
                }
            }

            return location;
        }

        #endregion //GetFloatingWindowLocation

        #region GetSelectedAccessibleObject

        /// <summary>
        /// Returns the selected accessible object, but only while the form is active and the active
        /// tool is in edit mode with an accessible child.
        /// </summary>
        internal AccessibleObject GetSelectedAccessibleObject()
        {
            if (!this.IsFormActiveInternal)
                return null;

            // if the active tool is in edit mode then the child of the tool's 
            // accessible object should be the selected accessible object
            //
            ToolBase activeTool = this.ActiveTool;
            if (null != activeTool &&
                null != activeTool.Editor &&
                activeTool.Editor.IsInEditMode &&
                activeTool.AccessibilityObject.GetChildCount() > 0)
            {
                AccessibleObject child = activeTool.AccessibilityObject.GetChild(0);
                if (null != child)
                {
                    child = child.GetSelected();
                    if (null != child)
                        return child;
                }
            }

            // Every case outside active edit mode ends here. This method has no menu, popup or
            // ribbon checks.
            return null;
        }
		#endregion //GetSelectedAccessibleObject


        #endregion Private/Internal Members
    }
	#endregion //UltraToolbarsManager Class
}
