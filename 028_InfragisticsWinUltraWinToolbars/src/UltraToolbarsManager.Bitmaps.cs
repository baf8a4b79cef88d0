/*
 * Supplies the toolbar manager with its built-in glyph images, loading each one from the
 * assembly's embedded resources on first request and reusing it afterwards. The lookup methods
 * turn what the caller asks for into a CachedBitmapIndex and pass it to GetCachedBitmap, which
 * reads the resources. GetCachedBitmap shares two arrays with the rest of the class, cachedBitmaps
 * and cachedBitmapStreams, both indexed by the enum's integer value. A slot is filled once and
 * then returned unchanged on later calls. Directional variants reuse one resource file, and each
 * gets its orientation by rotating its own copy once, at load time.
 */
namespace Infragistics.Win.UltraWinToolbars
{
    using System.Drawing;
    using System;
    using System.Diagnostics;
    using System.IO;

	public partial class UltraToolbarsManager
	{
		#region GetArrowBitmap

		/// <summary>
		/// Picks one of sixteen arrow slots from a size and a direction, then returns the cached
		/// image for that slot. Each size has its own resource file, and the direction comes from
		/// rotating that file's right-pointing image. For example, Medium plus Left resolves to
		/// ArrowLeftMedium, which GetCachedBitmap loads from the medium file and turns 180 degrees.
		/// </summary>
		internal Image GetArrowBitmap( ArrowUIElement.ArrowOrientation orientation, ArrowUIElement.ArrowSize size )
		{
			CachedBitmapIndex index;

			switch( size )
			{
				case ArrowUIElement.ArrowSize.Small:
				// Small and any size value not listed in this switch share this branch, so an
				// unexpected size yields a small arrow rather than an error.
				default:
				{
					// Only Left, Down and Up are matched explicitly. Right and any other
					// orientation value land in the default and get the unrotated image; the other
					// size branches follow the same pattern.
					switch ( orientation )
					{
						case ArrowUIElement.ArrowOrientation.Left :
							index = CachedBitmapIndex.ArrowLeftSmall;
							break;
						case ArrowUIElement.ArrowOrientation.Down :
							index = CachedBitmapIndex.ArrowDownSmall;
							break;
						case ArrowUIElement.ArrowOrientation.Up :
							index = CachedBitmapIndex.ArrowUpSmall;
							break;
						default:
							// Return Right arrow.
							index = CachedBitmapIndex.ArrowRightSmall;
							break;
					}

					break;
				}
				case ArrowUIElement.ArrowSize.Medium:
				{
					switch ( orientation )
					{
						case ArrowUIElement.ArrowOrientation.Left :
							index = CachedBitmapIndex.ArrowLeftMedium;
							break;
						case ArrowUIElement.ArrowOrientation.Down :
							index = CachedBitmapIndex.ArrowDownMedium;
							break;
						case ArrowUIElement.ArrowOrientation.Up :
							index = CachedBitmapIndex.ArrowUpMedium;
							break;
						default:
							// Return Right arrow.
							index = CachedBitmapIndex.ArrowRightMedium;
							break;
					}

					break;
				}
				// ExtraLarge is listed before Large, but case order has no effect on which branch
				// a value selects.
				case ArrowUIElement.ArrowSize.ExtraLarge:
				{
					switch ( orientation )
					{
						case ArrowUIElement.ArrowOrientation.Left :
							index = CachedBitmapIndex.ArrowLeftExtraLarge;
							break;
						case ArrowUIElement.ArrowOrientation.Down :
							index = CachedBitmapIndex.ArrowDownExtraLarge;
							break;
						case ArrowUIElement.ArrowOrientation.Up :
							index = CachedBitmapIndex.ArrowUpExtraLarge;
							break;
						default:
							// Return Right arrow.
							index = CachedBitmapIndex.ArrowRightExtraLarge;
							break;
					}

					break;
				}
				case ArrowUIElement.ArrowSize.Large:
				{
					switch ( orientation )
					{
						case ArrowUIElement.ArrowOrientation.Left :
							index = CachedBitmapIndex.ArrowLeftLarge;
							break;
						case ArrowUIElement.ArrowOrientation.Down :
							index = CachedBitmapIndex.ArrowDownLarge;
							break;
						case ArrowUIElement.ArrowOrientation.Up :
							index = CachedBitmapIndex.ArrowUpLarge;
							break;
						default:
							// Return Right arrow.
							index = CachedBitmapIndex.ArrowRightLarge;
							break;
					}

					break;
				}
			}
			// The index is always assigned by this point, because the outer default and each inner
			// default cover every remaining value.
			return this.GetCachedBitmap( index );
		}

		// Overload of GetArrowBitmap that takes in whether to show up or down arrow.
		//
		internal Image GetArrowBitmap( bool upArrow )
		{
			// These two slots load their own up and down PNG resources and are not in the rotation
			// list of GetCachedBitmap, so they come back as stored rather than as rotated copies
			// of a right arrow.
			return this.GetCachedBitmap( upArrow ? CachedBitmapIndex.ArrowUp : CachedBitmapIndex.ArrowDown );
		}
		#endregion //GetArrowBitmap

		#region GetCachedBitmap
		/// <summary>
		/// Returns the image for a slot, loading it on first use. Loading maps the index to an
		/// embedded resource name, opens that resource, decodes it, applies any rotation the slot
		/// needs, and stores the result in cachedBitmaps, so later calls for the same index skip
		/// all of this. Returns null when the index has no resource name or the resource cannot be
		/// found.
		/// </summary>
		private Image GetCachedBitmap( CachedBitmapIndex index )
		{
			// A filled slot short-circuits everything, which also keeps the in-place rotation
			// below from being applied more than once. An index outside the arrays' bounds throws
			// here, before any lookup happens.
			if ( null == this.cachedBitmaps[ (int)index ] )
			{
				string cachedBitmapName;

				// The resource lookup further down resolves names relative to the namespace of
				// UltraToolbarsManager. A bare name such as ArrowSmall.ico sits directly under
				// that namespace, while a prefixed one such as Images.ArrowUp.png names a resource
				// under an Images segment of it.
				switch ( index )
				{
					case CachedBitmapIndex.DefaultForm:
						cachedBitmapName = "DefaultForm.ico";
						break;
					case CachedBitmapIndex.CloseWindow:
						cachedBitmapName = "CloseWindow.ico";
						break;
					case CachedBitmapIndex.RestoreWindow:
						cachedBitmapName = "RestoreWindow.ico";
						break;
					case CachedBitmapIndex.MaximizeWindow:
						cachedBitmapName = "MaximizeWindow.ico";
						break;
					case CachedBitmapIndex.MinimizeWindow:
						cachedBitmapName = "MinimizeWindow.ico";
						break;
					// Several indices share one file here: the right and down chevrons both load
					// ChevronLarge.ico. Each still gets its own Image in its own slot, so rotating
					// the down copy leaves the right copy untouched.
					case CachedBitmapIndex.ChevronDownLarge:
					case CachedBitmapIndex.ChevronRightLarge:
						cachedBitmapName = "ChevronLarge.ico";
						break;
					case CachedBitmapIndex.ChevronDownSmall:
					case CachedBitmapIndex.ChevronRightSmall:
						cachedBitmapName = "ChevronSmall.ico";
						break;
					// All four small directions read the same file; the switch after loading
					// decides how each copy is turned.
					case CachedBitmapIndex.ArrowRightSmall:
					case CachedBitmapIndex.ArrowDownSmall:
					case CachedBitmapIndex.ArrowLeftSmall:
					case CachedBitmapIndex.ArrowUpSmall:
						cachedBitmapName = "ArrowSmall.ico";
						break;
					case CachedBitmapIndex.ArrowRightMedium:
					case CachedBitmapIndex.ArrowDownMedium:
					case CachedBitmapIndex.ArrowLeftMedium:
					case CachedBitmapIndex.ArrowUpMedium:
						cachedBitmapName = "ArrowMedium.ico";
						break;
					case CachedBitmapIndex.ArrowRightExtraLarge:
					case CachedBitmapIndex.ArrowDownExtraLarge:
					case CachedBitmapIndex.ArrowLeftExtraLarge:
					case CachedBitmapIndex.ArrowUpExtraLarge:
						cachedBitmapName = "ArrowExtraLarge.ico";
						break;
					case CachedBitmapIndex.ArrowRightLarge:
					case CachedBitmapIndex.ArrowDownLarge:
					case CachedBitmapIndex.ArrowLeftLarge:
					case CachedBitmapIndex.ArrowUpLarge:
						cachedBitmapName = "ArrowLarge.ico";
						break;
					case CachedBitmapIndex.CheckMark:
						cachedBitmapName = "CheckMark.ico";
						break;
					case CachedBitmapIndex.CheckMarkWindowsVista:
						cachedBitmapName = "Images.CheckMarkWindowsVista.png";
						break;
					case CachedBitmapIndex.CheckMarkOptionWindowsVista:
						cachedBitmapName = "Images.CheckMarkOptionWindowsVista.png";
						break;
					case CachedBitmapIndex.CheckMarkOffice2007:
						cachedBitmapName = "Images.CheckMarkOffice2007.png";
						break;
					case CachedBitmapIndex.DefaultButtonImage:
						cachedBitmapName = "DefaultButtonImage.ico";
						break;
					case CachedBitmapIndex.DefaultVerticalTextboxToolImage:
						cachedBitmapName = "DefaultVerticalTextboxToolImage.ico";
						break;
					case CachedBitmapIndex.DefaultPopupColorPicker:
						cachedBitmapName = "PopupColorPicker.ico";
						break;
					// Horizontal and vertical quick-customize glyphs share one file per variant,
					// and the vertical ones are mirrored across the diagonal after loading.
					case CachedBitmapIndex.QuickCustomizeHorzBumpedLarge2003:
					case CachedBitmapIndex.QuickCustomizeVertBumpedLarge2003:
						cachedBitmapName = "QuickCustomizeBumpedLarge2003.ico";
						break;
					case CachedBitmapIndex.QuickCustomizeHorzBumpedSmall2003:
					case CachedBitmapIndex.QuickCustomizeVertBumpedSmall2003:
						cachedBitmapName = "QuickCustomizeBumpedSmall2003.ico";
						break;
					case CachedBitmapIndex.QuickCustomizeHorzLarge2003:
					case CachedBitmapIndex.QuickCustomizeVertLarge2003:
						cachedBitmapName = "QuickCustomizeLarge2003.ico";
						break;
					case CachedBitmapIndex.QuickCustomizeHorzSmall2003:
					case CachedBitmapIndex.QuickCustomizeVertSmall2003:
						cachedBitmapName = "QuickCustomizeSmall2003.ico";
						break;
					case CachedBitmapIndex.TaskPaneNavigationHome:
						cachedBitmapName = "Images.TaskPaneHome.ico";
						break;
					case CachedBitmapIndex.TaskPaneNavigationBack:
						cachedBitmapName = "Images.TaskPaneBack.ico";
						break;
					case CachedBitmapIndex.TaskPaneNavigationForward:
						cachedBitmapName = "Images.TaskPaneForward.ico";
						break;
					case CachedBitmapIndex.TaskPaneNavigationHome2003:
						cachedBitmapName = "Images.TaskPaneHome2003.ico";
						break;
					case CachedBitmapIndex.TaskPaneNavigationBack2003:
						cachedBitmapName = "Images.TaskPaneBack2003.ico";
						break;
					case CachedBitmapIndex.TaskPaneNavigationForward2003:
						cachedBitmapName = "Images.TaskPaneForward2003.ico";
						break;
					case CachedBitmapIndex.TaskPaneNavigationHomeWindowsVista:
						cachedBitmapName = "Images.TaskPaneHomeWindowsVista.png";
						break;
					case CachedBitmapIndex.TaskPaneNavigationBackWindowsVista:
						cachedBitmapName = "Images.TaskPaneBackWindowsVista.png";
						break;
					case CachedBitmapIndex.TaskPaneNavigationForwardWindowsVista:
						cachedBitmapName = "Images.TaskPaneForwardWindowsVista.png";
						break;
					case CachedBitmapIndex.RibbonGroupDialogBoxLauncher:
						cachedBitmapName = "Images.DialogBoxLauncherGlyph.ico";
						break;
					case CachedBitmapIndex.NewRibbonTab:
						cachedBitmapName = "Images.NewRibbonTab.png";
						break;
					case CachedBitmapIndex.ApplicationMenuPressed:
						cachedBitmapName = "Images.ApplicationMenuPressed.png";
						break;
					case CachedBitmapIndex.ApplicationMenuHotTrack:
						cachedBitmapName = "Images.ApplicationMenuHotTrack.png";
						break;
					case CachedBitmapIndex.ApplicationMenuNormalBlack:
						cachedBitmapName = "Images.ApplicationMenuNormalBlack.png";
						break;
					case CachedBitmapIndex.ApplicationMenuNormalBlue:
						cachedBitmapName = "Images.ApplicationMenuNormalBlue.png";
						break;
					case CachedBitmapIndex.CustomizeHorzBumpedSmall2007:
						cachedBitmapName = "Images.Office2007BumpedSmall.ico";
						break;
					case CachedBitmapIndex.CustomizeHorzSmall2007:
						cachedBitmapName = "Images.Office2007CustomizeSmall.ico";
						break;
					case CachedBitmapIndex.CloseWindow2007Blue:
						cachedBitmapName = "Images.CaptionClose2007Blue.png";
						break;
					case CachedBitmapIndex.MinimizeWindow2007Blue:
						cachedBitmapName = "Images.CaptionMinimize2007Blue.png";
						break;
					case CachedBitmapIndex.RestoreWindow2007Blue:
						cachedBitmapName = "Images.CaptionRestore2007Blue.png";
						break;
					case CachedBitmapIndex.MinimizeWindowMdi2007Blue:
						cachedBitmapName = "Images.MdiCaptionMinimize2007Blue.png";
						break;
					case CachedBitmapIndex.MaximizeWindow2007Blue:
						cachedBitmapName = "Images.CaptionMaximize2007Blue.png";
						break;
					case CachedBitmapIndex.MaximizeWindowMdi2007Blue:
						cachedBitmapName = "Images.MdiCaptionMaximize2007Blue.png";
						break;
					case CachedBitmapIndex.RestoreWindowMdi2007Blue:
						cachedBitmapName = "Images.MdiCaptionRestore2007Blue.png";
						break;
					case CachedBitmapIndex.CloseWindowMdi2007Blue:
						cachedBitmapName = "Images.MdiCaptionClose2007Blue.png";
						break;
					case CachedBitmapIndex.CloseWindow2007Black:
						cachedBitmapName = "Images.CaptionClose2007Black.png";
						break;
					case CachedBitmapIndex.MinimizeWindow2007Black:
						cachedBitmapName = "Images.CaptionMinimize2007Black.png";
						break;
					case CachedBitmapIndex.RestoreWindow2007Black:
						cachedBitmapName = "Images.CaptionRestore2007Black.png";
						break;
					case CachedBitmapIndex.MinimizeWindowMdi2007Black:
						cachedBitmapName = "Images.MdiCaptionMinimize2007Black.png";
						break;
					case CachedBitmapIndex.MaximizeWindow2007Black:
						cachedBitmapName = "Images.CaptionMaximize2007Black.png";
						break;
					case CachedBitmapIndex.MaximizeWindowMdi2007Black:
						cachedBitmapName = "Images.MdiCaptionMaximize2007Black.png";
						break;
					case CachedBitmapIndex.RestoreWindowMdi2007Black:
						cachedBitmapName = "Images.MdiCaptionRestore2007Black.png";
						break;
					case CachedBitmapIndex.CloseWindowMdi2007Black:
						cachedBitmapName = "Images.MdiCaptionClose2007Black.png";
						break;
					case CachedBitmapIndex.CloseWindow2007Silver:
						cachedBitmapName = "Images.CaptionClose2007Silver.png";
						break;
					case CachedBitmapIndex.MinimizeWindow2007Silver:
						cachedBitmapName = "Images.CaptionMinimize2007Silver.png";
						break;
					case CachedBitmapIndex.RestoreWindow2007Silver:
						cachedBitmapName = "Images.CaptionRestore2007Silver.png";
						break;
					case CachedBitmapIndex.MinimizeWindowMdi2007Silver:
						cachedBitmapName = "Images.MdiCaptionMinimize2007Silver.png";
						break;
					case CachedBitmapIndex.MaximizeWindow2007Silver:
						cachedBitmapName = "Images.CaptionMaximize2007Silver.png";
						break;
					case CachedBitmapIndex.MaximizeWindowMdi2007Silver:
						cachedBitmapName = "Images.MdiCaptionMaximize2007Silver.png";
						break;
					case CachedBitmapIndex.RestoreWindowMdi2007Silver:
						cachedBitmapName = "Images.MdiCaptionRestore2007Silver.png";
						break;
					case CachedBitmapIndex.CloseWindowMdi2007Silver:
						cachedBitmapName = "Images.MdiCaptionClose2007Silver.png";
						break;
					case CachedBitmapIndex.ArrowUp:
						cachedBitmapName = "Images.ArrowUp.png";
						break;
					case CachedBitmapIndex.ArrowDown:
						cachedBitmapName = "Images.ArrowDown.png";
						break;
					case CachedBitmapIndex.InsertTool:
						cachedBitmapName = "Images.InsertTool.png";
						break;
					case CachedBitmapIndex.NavigationToolbarBack:
						cachedBitmapName = "Images.NavigationToolbar_Back_Enabled.png";
						break;
					case CachedBitmapIndex.NavigationToolbarBackDisabled:
						cachedBitmapName = "Images.NavigationToolbar_Back_Disabled.png";
						break;
					case CachedBitmapIndex.NavigationToolbarBackHotTracked:
						cachedBitmapName = "Images.NavigationToolbar_Back_HotTracked.png";
						break;
					case CachedBitmapIndex.NavigationToolbarBackPressed:
						cachedBitmapName = "Images.NavigationToolbar_Back_Pressed.png";
						break;
					case CachedBitmapIndex.NavigationToolbarForward:
						cachedBitmapName = "Images.NavigationToolbar_Forward_Enabled.png";
						break;
					case CachedBitmapIndex.NavigationToolbarForwardDisabled:
						cachedBitmapName = "Images.NavigationToolbar_Forward_Disabled.png";
						break;
					case CachedBitmapIndex.NavigationToolbarForwardHotTracked:
						cachedBitmapName = "Images.NavigationToolbar_Forward_HotTracked.png";
						break;
					case CachedBitmapIndex.NavigationToolbarForwardPressed:
						cachedBitmapName = "Images.NavigationToolbar_Forward_Pressed.png";
						break;
					case CachedBitmapIndex.NavigationToolbarButtonArea:
						cachedBitmapName = "Images.NavigationToolbar_ButtonArea.png";
						break;
					case CachedBitmapIndex.NavigationToolbarRecentHistoryDisabled:
						cachedBitmapName = "Images.NavigationToolbar_RecentHistory_Disabled.png";
						break;
					case CachedBitmapIndex.NavigationToolbarRecentHistoryEnabled:
						cachedBitmapName = "Images.NavigationToolbar_RecentHistory_Enabled.png";
						break;
					case CachedBitmapIndex.NavigationToolbarRecentHistoryHotTracked:
						cachedBitmapName = "Images.NavigationToolbar_RecentHistory_HotTracked.png";
						break;
					case CachedBitmapIndex.NavigationToolbarRecentHistoryPressed:
						cachedBitmapName = "Images.NavigationToolbar_RecentHistory_MouseDown.png";
						break;
					case CachedBitmapIndex.NavigationToolbarRecentHistoryBack:
						cachedBitmapName = "Images.NavigationToolbar_RecentHistory_Back.png";
						break;
					case CachedBitmapIndex.NavigationToolbarRecentHistoryForward:
						cachedBitmapName = "Images.NavigationToolbar_RecentHistory_Forward.png";
						break;
					case CachedBitmapIndex.NavigationToolbarRecentHistorySelected:
						cachedBitmapName = "Images.NavigationToolbar_RecentHistory_Selected.png";
						break;
					case CachedBitmapIndex.ContextHelp2007Blue:
						cachedBitmapName = "Images.ContextHelp2007Blue.png";
						break;
					case CachedBitmapIndex.ContextHelp2007Black:
						cachedBitmapName = "Images.ContextHelp2007Black.png";
						break;
					case CachedBitmapIndex.ContextHelp2007Silver:
						cachedBitmapName = "Images.ContextHelp2007Silver.png";
						break;
					case CachedBitmapIndex.ContextHelp:
						cachedBitmapName = "Images.ContextHelp.png";
						break;
					case CachedBitmapIndex.ContextHelp2010:
						cachedBitmapName = "Images.ContextHelp2010.png";
						break;
					case CachedBitmapIndex.MdiCaptionCloseRibbon:
						cachedBitmapName = "Images.MdiCaptionCloseRibbon.png";
						break;
					case CachedBitmapIndex.MdiCaptionMinimizeRibbon:
						cachedBitmapName = "Images.MdiCaptionMinimizeRibbon.png";
						break;
					case CachedBitmapIndex.MdiCaptionRestoreRibbon:
						cachedBitmapName = "Images.MdiCaptionRestoreRibbon.png";
						break;
					case CachedBitmapIndex.ScenicApplicationMenu:
						cachedBitmapName = "Images.ScenicApplicationMenu.png";
						break;
					case CachedBitmapIndex.QATTopSeparator:
						cachedBitmapName = "Images.QATTopSeparator.png";
						break;
					// Two indices map to the same file here, yet each still loads and caches its
					// own separate Image.
					case CachedBitmapIndex.Office2010QATTopSeparator:
						cachedBitmapName = "Images.QATTopSeparator.png";
						break;
					case CachedBitmapIndex.Office2010RibbonPinButtonCollapse:
						cachedBitmapName = "Images.Office2010RibbonPinButtonCollapse.png";
						break;
					case CachedBitmapIndex.Office2010RibbonPinButtonExpand:
						cachedBitmapName = "Images.Office2010RibbonPinButtonExpand.png";
						break;
					case CachedBitmapIndex.Office2010RibbonPinButtonPin:
						cachedBitmapName = "Images.Office2010RibbonPinButtonPin.png";
						break;
					case CachedBitmapIndex.CustomizeHorzBumpedSmall2010:
						cachedBitmapName = "Images.Office2010BumpedSmall.ico";
						break;
					case CachedBitmapIndex.CloseWindow2010:
						cachedBitmapName = "Images.CaptionClose2010.png";
						break;
					case CachedBitmapIndex.MinimizeWindow2010:
						cachedBitmapName = "Images.CaptionMinimize2010.png";
						break;
					case CachedBitmapIndex.RestoreWindow2010:
						cachedBitmapName = "Images.CaptionRestore2010.png";
						break;
					case CachedBitmapIndex.MaximizeWindow2010:
						cachedBitmapName = "Images.CaptionMaximize2010.png";
						break;
					case CachedBitmapIndex.Office2013RibbonPinButtonCollapse:
						cachedBitmapName = "Images.Office2013RibbonPinButtonCollapse.png";
						break;
					case CachedBitmapIndex.Office2013RibbonPinButtonPin:
						cachedBitmapName = "Images.Office2013RibbonPinButtonPin.png";
						break;
					case CachedBitmapIndex.RibbonDisplayOptions:
						cachedBitmapName = "Images.RibbonDisplayOptions.png";
						break;
					case CachedBitmapIndex.RibbonAutoHide:
						cachedBitmapName = "Images.RibbonAutoHide.png";
						break;
					case CachedBitmapIndex.CloseWindow2013:
						cachedBitmapName = "Images.CaptionClose2013.png";
						break;
					case CachedBitmapIndex.MinimizeWindow2013:
						cachedBitmapName = "Images.CaptionMinimize2013.png";
						break;
					case CachedBitmapIndex.RestoreWindow2013:
						cachedBitmapName = "Images.CaptionRestore2013.png";
						break;
					case CachedBitmapIndex.MaximizeWindow2013:
						cachedBitmapName = "Images.CaptionMaximize2013.png";
						break;
					case CachedBitmapIndex.ApplicationMenuBack:
						cachedBitmapName = "Images.ApplicationMenuBack.png";
						break;
					case CachedBitmapIndex.RibbonDisplayOptionsAutoHide:
						cachedBitmapName = "Images.RibbonDisplayOptionAutoHide.png";
						break;
					case CachedBitmapIndex.RibbonDisplayOptionsTabsOnly:
						cachedBitmapName = "Images.RibbonDisplayOptionTabsOnly.png";
						break;
					case CachedBitmapIndex.RibbonDisplayOptionsFull:
						cachedBitmapName = "Images.RibbonDisplayOptionFull.png";
						break;
					case CachedBitmapIndex.ContextHelp2013:
						cachedBitmapName = "Images.ContextHelp2013.png";
						break;
					case CachedBitmapIndex.RibbonDisplayOptions2007Blue:
						cachedBitmapName = "Images.RibbonDisplayOptions2007Blue.png";
						break;
					case CachedBitmapIndex.RibbonDisplayOptions2007Black:
						cachedBitmapName = "Images.RibbonDisplayOptions2007Black.png";
						break;
					case CachedBitmapIndex.RibbonDisplayOptions2007Silver:
						cachedBitmapName = "Images.RibbonDisplayOptions2007Silver.png";
						break;
					case CachedBitmapIndex.RibbonDisplayOptions2010:
						cachedBitmapName = "Images.RibbonDisplayOptions2010.png";
						break;
					case CachedBitmapIndex.RibbonDisplayOptions2013:
						cachedBitmapName = "Images.RibbonDisplayOptions2013.png";
						break;
					// An index without a resource name returns null without touching either array.
					// The assert therefore fires again on every such request in debug builds.
					default:
						Debug.Assert(false, "Invalid cached bmp!");
						return null;
				}

				// The Type overload of GetManifestResourceStream prefixes the name with this
				// type's namespace. type.Module.Assembly is the assembly that holds the type, so
				// resources are always read from the toolbar library itself, whichever assembly
				// hosts the control.
				System.Type type = typeof(UltraToolbarsManager);

				// The stream is kept in cachedBitmapStreams rather than a local because
				// Image.FromStream needs its source stream to stay open for as long as the image
				// is in use. The array keeps a reference to it beside the cached image. A null
				// result is stored here as well.
				this.cachedBitmapStreams[ (int)index ] = type.Module.Assembly.GetManifestResourceStream( type, cachedBitmapName );

				Stream stream = this.cachedBitmapStreams[ (int)index ];
				// A missing resource gives a null stream. The image slot then stays empty, this
				// call returns null, and the next call for the same index tries the lookup again.
				if ( null != stream )
				{
					// If the data cannot be decoded, Image.FromStream throws to the caller before
					// this assignment happens, so the image slot likewise stays empty and a later
					// call retries.
					this.cachedBitmaps[ (int)index ] = Image.FromStream( stream );

					// The rotations below treat each shared file as the right-pointing or
					// horizontal form and derive the other directions from it. RotateFlip changes
					// the image in place, and this switch runs only on the load path, so each
					// slot's copy is turned exactly once.
					switch ( index )
					{
						// let these arrows fall through to the no-rotate case
						case CachedBitmapIndex.ChevronRightLarge:
						// The listed indices keep the loaded orientation. Slots named nowhere in
						// this switch match no case and are left unrotated in the same way,
						// including ArrowRightLarge, QuickCustomizeHorzSmall2003 and every
						// non-directional image.
						case CachedBitmapIndex.ChevronRightSmall:
						case CachedBitmapIndex.ArrowRightSmall:
						case CachedBitmapIndex.ArrowRightMedium:
						case CachedBitmapIndex.ArrowRightExtraLarge:
						case CachedBitmapIndex.QuickCustomizeHorzLarge2003:
						case CachedBitmapIndex.QuickCustomizeHorzBumpedSmall2003:
						case CachedBitmapIndex.QuickCustomizeHorzBumpedLarge2003:
							break;
						// the toolbar down arrow is just a 90 rotation of the right arrow
						case CachedBitmapIndex.ChevronDownLarge:
						case CachedBitmapIndex.ChevronDownSmall:
						case CachedBitmapIndex.ArrowDownSmall:
						case CachedBitmapIndex.ArrowDownMedium:
						case CachedBitmapIndex.ArrowDownExtraLarge:
						case CachedBitmapIndex.ArrowDownLarge:
							// Rotate90FlipNone turns the image a quarter turn clockwise, so a
							// glyph pointing right ends up pointing down. For a non-square source
							// the width and height swap: for example, a 7 by 4 image becomes 4 by
							// 7.
							this.cachedBitmaps[ (int)index ].RotateFlip( RotateFlipType.Rotate90FlipNone );
							break;
							// the left arrow is just a 180 rotation of the right arrow
						case CachedBitmapIndex.ArrowLeftSmall:
						case CachedBitmapIndex.ArrowLeftMedium:
						case CachedBitmapIndex.ArrowLeftExtraLarge:
						case CachedBitmapIndex.ArrowLeftLarge:
							// A half turn points the right arrow left and keeps the dimensions as
							// they were.
							this.cachedBitmaps[ (int)index ].RotateFlip( RotateFlipType.Rotate180FlipNone );
							break;
							// the up arrow is just a 270 rotation of the right arrow
						case CachedBitmapIndex.ArrowUpSmall:
						case CachedBitmapIndex.ArrowUpMedium:
						case CachedBitmapIndex.ArrowUpExtraLarge:
						case CachedBitmapIndex.ArrowUpLarge:
							// Three clockwise quarter turns equal one counter-clockwise quarter
							// turn, so right becomes up. As with Down, the width and height swap.
							this.cachedBitmaps[ (int)index ].RotateFlip( RotateFlipType.Rotate270FlipNone );
							break;
						case CachedBitmapIndex.QuickCustomizeVertSmall2003:
						case CachedBitmapIndex.QuickCustomizeVertLarge2003:
						case CachedBitmapIndex.QuickCustomizeVertBumpedSmall2003:
						case CachedBitmapIndex.QuickCustomizeVertBumpedLarge2003:
							// Rotate90FlipX is a clockwise quarter turn followed by a horizontal
							// mirror, which together transpose the image. The pixel at (x, y)
							// moves to (y, x), so the horizontal glyph's rows become the vertical
							// glyph's columns rather than just being rotated.
							this.cachedBitmaps[ (int)index ].RotateFlip( RotateFlipType.Rotate90FlipX );
							break;
					}
				}
			}

			// Returns the cached instance itself, so every caller for a given index receives the
			// same Image object, and any change a caller makes to it shows on later calls. The
			// result is null only when the load above did not succeed.
			return this.cachedBitmaps[ (int)index ];
		}

		/// <summary>
		/// Wraps the DefaultButtonImage slot so that callers elsewhere in the class's other files
		/// need not name the cache index themselves.
		/// </summary>
		internal Image GetDefaultButtonBitmap()
		{
			return this.GetCachedBitmap( CachedBitmapIndex.DefaultButtonImage );
		}
		#endregion //GetCachedBitmap
	}
}
