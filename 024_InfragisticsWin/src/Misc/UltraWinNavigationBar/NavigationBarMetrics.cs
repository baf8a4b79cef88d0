/*
 * Computes pixel sizes for laying out a navigation bar from fixed margin constants, the bar's
 * image size and measured font heights. Text heights are measured lazily, with a zero value
 * meaning "not measured". Whether the selected path fits, and its width, are cached in a tri-state
 * field. The hidden-locations list derived from that fit is cached alongside it. The Dirty methods
 * reset these caches, and nothing else does. GetWidthAvailableForSelectedLocations subtracts the
 * fixed areas, and GetVisibleSelectedLocations fits locations into the rest.
 * NavigationPathFullyVisible and NonVisibleSelectedLocations build on both, and
 * GetLocationsDropDownListSize uses the hidden list to size the root's drop-down.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Shared;

namespace Infragistics.Win.Misc.UltraWinNavigationBar
{
	internal class NavigationBarMetrics
	{
		#region Metrics

		// outer values
		internal const int LocationButtonOuterRightBorderWidth = 1;
		internal const int LocationDropDownButtonWidthInsideBorders = 11;
		internal const int EditModeClickAreaMinimumWidth = 48;
		internal const int PreviousLocationsDropDownButtonWidthInsideBorders = 16;
		internal const int LocationsDropDownListSeparatorWidth = 2;
		internal const int LocationsDropDownListMaxItems = 18;
		internal const int LocationsDropDownListWidth = 250;
		internal const int PresumedCursorHeight = 20;

		// Key offsets along inner sides of border of a location button.
		internal static readonly Margins LocationButtonBordersHotTracked = new Margins(2, 1, 2, 1, false);
		internal static readonly Margins LocationButtonBordersPressed = new Margins(3, 2, 1, 0, false);

		// Margins to place between various borders and content.
		internal static readonly Margins ImagePadding = new Margins(1, 1, 1, 1, false);
		internal static readonly Margins LocationButtonTextPadding = new Margins(2, 2, 2, 2, false);
		internal static readonly Margins LocationButtonImagePadding = ImagePadding;
		internal static readonly Margins ControlBorders = new Margins(3, 2, 3, 2, false);
		internal static readonly Margins GenericElementBorders = new Margins(0, 1, 0, 1, false);
		internal static readonly Margins SelectedLocationImagePadding = ImagePadding;
		internal static readonly Margins ActionButtonImagePadding = new Margins(3, 1, 3, 1, false);

		// Key offsets along inner sides of border for buttons in edit mode.
		internal static readonly Margins ButtonBordersHotTracked = new Margins(2, 1, 1, 1, false);
		internal static readonly Margins ButtonBordersHotTrackedNoRightEdge = new Margins(2, 1, 0, 1, false);
		internal static readonly Margins ButtonBordersPressed = new Margins(3, 3, 1, 0, false);
		internal static readonly Margins ButtonBordersPressedNoRightEdge = new Margins(3, 3, 0, 0, false);

		internal static readonly Margins LocationListItemTextPadding = new Margins(6, 1, 6, 1, false);
		internal static readonly Margins LocationListItemImagePadding = new Margins(6, 1, 6, 1, false);
		internal static readonly Margins LocationListItemBorders = new Margins(2, 2, 2, 2, false);

		internal static readonly Size LocationsDropDownListPadding = new Size(2, 2);
		internal static readonly Size LocationsDropDownListBorders = new Size(1, 1);
		internal static readonly Margins LocationsDropDownListHorizontalSeparatorPadding = new Margins(0, 2, 0, 2, false);

		#endregion //Metrics

		#region Private Variables

		private UltraNavigationBar navigationBar;
		private int locationButtonTextHeight;
		private int locationListItemTextHeight;
		/// <summary>
		/// Default means "not computed yet"; True or False is the cached result of the last fit
		/// test.
		/// </summary>
		private DefaultableBoolean navigationPathFullyVisible;
		/// <summary>
		/// Written only as a side effect of computing NavigationPathFullyVisible.
		/// </summary>
		private int navigationPathWidth;

		/// <summary>
		/// Null means "not computed"; cleared together with the path-visibility cache because it is
		/// derived from the same fit.
		/// </summary>
		private List<UltraNavigationBarLocation> nonVisibleSelectedLocations;

		#endregion //Private Variables

		#region Constructor

		internal NavigationBarMetrics(UltraNavigationBar navigationBar)
		{
			this.navigationBar = navigationBar;
		}

		#endregion //Constructor

		#region Properties

		public Size SelectedLocationImageAreaSize
		{
			get
			{
				Margins dummy = NavigationBarUtilities.EmptyMargins;
				return this.GetSelectedLocationImageAreaSize(out dummy);
			}
		}

		/// <summary>
		/// Width is the resolved image width plus image padding and generic element border widths,
		/// and height is built the same way. When the image is hidden, margins comes back empty and
		/// the result is Size.Empty, whatever was summed.
		/// </summary>
		public Size GetSelectedLocationImageAreaSize(out Margins margins)
		{
			bool imageVisible = this.navigationBar.SelectedLocationImageVisibleResolved;
			margins = imageVisible ? NavigationBarMetrics.ImagePadding : NavigationBarUtilities.EmptyMargins;
			Size imageAreaSize = this.navigationBar.ImageSizeResolved;
			imageAreaSize.Width += margins.Width;
			imageAreaSize.Height += margins.Height;
			Margins genericElementBorders = NavigationBarMetrics.GenericElementBorders;
			imageAreaSize.Width += genericElementBorders.Width;
			imageAreaSize.Height += genericElementBorders.Height;

			if (!imageVisible)
				return Size.Empty;

			return imageAreaSize;
		}

		public Size GetLocationButtonTextSize(UltraNavigationBarLocation location)
		{
			// Empty or missing text is replaced by a sample with a capital and a descender, so the
			// measured height spans a full line.
			string text = location != null ? location.DisplayTextResolved : string.Empty;
			if (text == null || text.Length == 0)
				text = "Wj";

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags resolveProps = AppearancePropFlags.FontData;

			// Only font data is resolved, for a normal-state text button with no specific
			// location, so every location is measured in the same font and only the text differs.
			this.navigationBar.AppearanceManager.ResolveLocationAppearance(null, LocationElementKind.TextButton, ref appData, ref resolveProps, LocationUIState.Normal, false, true);

			Size measuredSize = this.MeasureString(text, ref appData);
			return measuredSize;
		}

		public Size GetLocationListItemTextSize(UltraNavigationBarLocation location)
		{
			string text = location != null ? location.DisplayTextResolved : string.Empty;
			if (text == null || text.Length == 0)
				text = "Wj";

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags resolveProps = AppearancePropFlags.FontData;

			this.navigationBar.AppearanceManager.ResolveLocationAppearance(null, LocationElementKind.ListItem, ref appData, ref resolveProps, LocationUIState.Normal, false, true);

			Size measuredSize = this.MeasureString(text, ref appData);
			return measuredSize;
		}

		public int PreviousLocationsDropDownButtonWidth
		{
			get
			{
				// A hidden button takes no width; otherwise it is 11 plus the widest border width
				// of the hot-tracked and pressed states.
				if (false == this.navigationBar.PreviousLocationsDropDownButtonVisible)
					return 0;

				int width = NavigationBarMetrics.PreviousLocationsDropDownButtonWidthInsideBorders;
				width += NavigationBarMetrics.ButtonBorders.Width;

				return width;
			}
		}

		public int ActionButtonAreaWidth
		{
			get
			{
				// Each button is the resolved image width plus padding and border widths. For
				// example, three visible buttons 24 wide give 72 - 1 = 71. With no visible buttons
				// the result is -1.
				int buttonCount = this.navigationBar.ActionButtons.VisibleCount;
				Size actionButtonSize = this.navigationBar.ImageSizeResolved;
				actionButtonSize.Width += NavigationBarMetrics.ActionButtonImagePadding.Width;
				actionButtonSize.Width += NavigationBarMetrics.ButtonBorders.Width;
				int allButtonsWidth = actionButtonSize.Width * buttonCount; // these were measured without extra pixel of right border, so we know we have an extra pixel to subtract

				// we will piece them together by overlapping which overlaps the left border and right border of each button, but not for the outer edges.
				allButtonsWidth--;

				return allButtonsWidth;
			}
		}

		/// <summary>
		/// The root is always first, even when it alone exceeds availableWidth. The loop walks from
		/// the last selected location down to index 1, skipping index 0. widthRequired adds every
		/// location's width, fitted or not. Because the sum only grows, once one fails none after
		/// it fit, so the visible set is the tail of the list. Example: availableWidth 200, root
		/// 40, then A 60, B 50, C 70 at indexes 1 to 3. C gives 110 and is kept, B gives 160 and is
		/// kept, A gives 220 and is dropped. The result is [root, B, C] with widthRequired 220.
		/// </summary>
		public List<UltraNavigationBarLocation> GetVisibleSelectedLocations(int availableWidth, out int widthRequired)
		{
			widthRequired = 0;
			List<UltraNavigationBarLocation> visibleLocations = new List<UltraNavigationBarLocation>(1);

			UltraNavigationBarRootLocation rootLocation = this.navigationBar.RootLocation;

			visibleLocations.Add(rootLocation);
			widthRequired += rootLocation.Size.Width;

			UltraNavigationBar.SelectedLocationsList selectedLocations = this.navigationBar.SelectedLocations;

			for (int i = selectedLocations.Count - 1; i > 0; i--)
			{
				UltraNavigationBarLocation location = selectedLocations[i];
				int locationWidth = location.Size.Width;
				widthRequired += locationWidth;

				// Inserting at 1, after the root, while walking backwards keeps the result in the
				// same order as SelectedLocations.
				if (widthRequired <= availableWidth)
					visibleLocations.Insert(1, location);
			}

			return visibleLocations;
		}

		/// <summary>
		/// Reserves the image area, the previous-locations button, the action buttons and a
		/// 48-pixel edit-mode click area. The result can be zero or negative on a narrow bar.
		/// </summary>
		public int GetWidthAvailableForSelectedLocations(int widthInsideBorders)
		{
			int widthAvailable = widthInsideBorders;

			widthAvailable -= this.SelectedLocationImageAreaSize.Width;
			widthAvailable -= this.PreviousLocationsDropDownButtonWidth;
			widthAvailable -= this.ActionButtonAreaWidth;
			widthAvailable -= EditModeClickAreaMinimumWidth;

			return widthAvailable;
		}

		public int LocationButtonTextHeight
		{
			get
			{
				// Zero or less means dirty; the next read re-measures and caches the height.
				if (this.locationButtonTextHeight <= 0)
				{
					Size measuredButtonTextSize = this.GetLocationButtonTextSize(null);
					this.locationButtonTextHeight = measuredButtonTextSize.Height;
				}

				return this.locationButtonTextHeight;
			}
		}

		public int LocationListItemTextHeight
		{
			get
			{
				if (this.locationListItemTextHeight <= 0)
				{
					Size measuredListItemTextSize = this.GetLocationListItemTextSize(null);
					this.locationListItemTextHeight = measuredListItemTextSize.Height;
				}

				return this.locationListItemTextHeight;
			}
		}

		/// <summary>
		/// Takes the taller of padded text height and padded image height, then adds list item
		/// borders. This uses ImageSize, not ImageSizeResolved.
		/// </summary>
		public int LocationListItemHeight
		{
			get
			{
				int textHeight = this.LocationListItemTextHeight;
				textHeight += NavigationBarMetrics.LocationListItemTextPadding.Height;

				int imageHeight = this.navigationBar.ImageSize.Height;
				imageHeight += NavigationBarMetrics.LocationListItemImagePadding.Height;

				// take whichever is taller - whether the height based on the text or the height based on the image
				int height = Math.Max(imageHeight, textHeight);
				height += NavigationBarMetrics.LocationListItemBorders.Height;

				return height;
			}
		}

		public bool NavigationPathFullyVisible
		{
			get
			{
				// The fit is evaluated only once per dirtying. It runs the same width budget as
				// the layout, and the total width including hidden locations is compared with that
				// budget.
				if (this.navigationPathFullyVisible == DefaultableBoolean.Default)
				{
					int requiredWidth = 0;

					int widthInsideBorders = this.navigationBar.UIElement.RectInsideBorders.Width;
					widthInsideBorders = this.GetWidthAvailableForSelectedLocations(widthInsideBorders);

					this.GetVisibleSelectedLocations(widthInsideBorders, out requiredWidth);

					this.navigationPathFullyVisible = requiredWidth <= widthInsideBorders ? DefaultableBoolean.True : DefaultableBoolean.False;
					this.navigationPathWidth = requiredWidth;
				}

				return this.navigationPathFullyVisible == DefaultableBoolean.True;
			}
		}

		public int NavigationPathWidth
		{
			get
			{
				// we need to calculate this since we need to know how wide the path will be to determine
				// how wide the locations list will be. Only thing we need it for.
				bool b = this.NavigationPathFullyVisible;

				return this.navigationPathWidth;
			}
		}

		public int PreviousLocationsDropDownListWidth
		{
			get	
			{
				// Starts from the full control width and removes the action button area and the
				// control border widths.
				int width = this.navigationBar.Width;

				// account for the fact that action buttons will "overhang" over the edge of the list
				width -= this.ActionButtonAreaWidth;
				width -= NavigationBarMetrics.ControlBorders.Width;

				return width;
			}
		}

		#endregion //Properties

		#region Methods

		public Size MeasureString(string text, ref AppearanceData appearance)
		{
			Font appliedFont = null;
			Font fontToUse = this.navigationBar.Font;

			// A font is created only when the appearance carries font data; otherwise the bar's
			// own font is used.
			if (appearance.HasFontData)
			{
				appliedFont = appearance.CreateFont(fontToUse);

				if (appliedFont != null)
					fontToUse = appliedFont;
			}

			int minHeight = (int)Math.Ceiling((double)fontToUse.Height);

			Size measuredTextSize = Size.Empty;

			// A Graphics object is created for every measurement, which the cached heights above
			// avoid repeating.
			using (Graphics graphics = this.navigationBar.CreateGraphics())
			{
				measuredTextSize = Size.Ceiling(DrawUtility.MeasureString(graphics, text, fontToUse));
			}

			// if we didn't get a text size because text was empty, then use the height of the font 
			measuredTextSize.Height = Math.Max(minHeight, measuredTextSize.Height);

			// Dispose the font only if it was applied.
			if (null != appliedFont)
				appliedFont.Dispose();
			

			return measuredTextSize;
		}

		public void DirtyAll()
		{
			this.DirtyLocationButtonTextHeight();
			this.DirtyLocationListItemTextHeight();
			this.DirtyNavigationPathFullyVisible();
		}

		public void DirtyLocationButtonTextHeight()
		{
			this.locationButtonTextHeight = 0;
		}

		public void DirtyLocationListItemTextHeight()
		{
			this.locationListItemTextHeight = 0;
		}

		/// <summary>
		/// Also drops the hidden-locations list, so the next read rebuilds it from the fresh fit.
		/// </summary>
		public void DirtyNavigationPathFullyVisible()
		{
			this.navigationPathFullyVisible = DefaultableBoolean.Default;
			this.nonVisibleSelectedLocations = null;
		}

		#endregion //Methods

		#region Methods returning fixed size values.

		public static Size LocationButtonBorders
		{
			get 
			{
				// Width is a fixed 4; height is the larger of the hot-tracked and pressed margin
				// heights.
				int width = 4;
				int height = Math.Max(NavigationBarMetrics.LocationButtonBordersHotTracked.Height, NavigationBarMetrics.LocationButtonBordersPressed.Height);

				return new Size(width, height);
			}
		}

		public static Size ButtonBorders
		{
			get
			{
				// Taking the maximum of both states per dimension gives a size that fits whichever
				// border set is drawn.
				int width = Math.Max(NavigationBarMetrics.ButtonBordersHotTracked.Width, NavigationBarMetrics.ButtonBordersPressed.Width);
				int height = Math.Max(NavigationBarMetrics.ButtonBordersHotTracked.Height, NavigationBarMetrics.ButtonBordersPressed.Height);

				return new Size(width, height);
			}
		}

		public Margins GetPreviousLocationsDropDownButtonBorders(bool isPressed)
		{
			// Chooses among four margin sets by two flags, right edge shown or not and pressed or
			// not.
			bool isRightBorderVisible = this.navigationBar.PreviousLocationsDropDownButtonHasInnerRightBorder;

			if (isRightBorderVisible)
			{
				if (isPressed == false)
					return ButtonBordersHotTracked;
				else
					return ButtonBordersPressed;
			}
			else
			{
				if (isPressed == false)
					return ButtonBordersHotTrackedNoRightEdge;
				else
					return ButtonBordersPressedNoRightEdge;
			}
		}

		public Margins GetActionButtonBorders(UltraNavigationBarActionButton button, bool isPressed)
		{
			NavigationBarActionButtonsCollection actionButtons = this.navigationBar.ActionButtons;
			// The last visible button draws no right edge. A button not among the visible members
			// gets index -1, which counts as having a right edge whenever any button is visible.
			int visibleButtonI = actionButtons.VisibleMembers.IndexOf(button);
			bool hasRightBorder = visibleButtonI < actionButtons.VisibleCount - 1;

			if (hasRightBorder)
			{
				if (isPressed == false)
					return ButtonBordersHotTracked;
				else
					return ButtonBordersPressed;
			}
			else
			{
				if (isPressed == false)
					return ButtonBordersHotTrackedNoRightEdge;
				else
					return ButtonBordersPressedNoRightEdge;
			}
		}

		public Size GetLocationsDropDownListSize(UltraNavigationBarLocation parentLocation)
		{
			if (parentLocation == null || parentLocation.HasLocations == false)
				return Size.Empty;

			// Example: 25 visible children with a maximum of 18 give 18 rows. For the root, hidden
			// selected locations are added to the count before the cap. Width is always 250 + 2*2
			// padding + 2*1 borders = 256. Height is rows times item height, plus 4 and 2, plus
			// the separator when hidden locations are listed.
			int maxChoices = parentLocation.MaximumDropDownItemsResolved;
			int totalChoices = parentLocation.Locations.VisibleCount;

			// Only the root's drop-down lists the hidden path locations, read through the bar's
			// Metrics instance.
			int nonVisibleSelectedLocations = parentLocation.IsRootLocation ? this.navigationBar.Metrics.NonVisibleSelectedLocations.Count : 0;

			totalChoices += nonVisibleSelectedLocations;

			// only show so many at a time
			if (totalChoices > maxChoices)
				totalChoices = maxChoices;

			int listItemHeight = this.LocationListItemHeight;

			Size listBorders = LocationsDropDownListBorders;
			Size listPadding = LocationsDropDownListPadding;

			int height = listItemHeight * totalChoices;

			// add it for the horizontal separator
			if (nonVisibleSelectedLocations > 0)
			{
				height += NavigationBarMetrics.LocationsDropDownListSeparatorWidth;
				height += NavigationBarMetrics.LocationsDropDownListHorizontalSeparatorPadding.Height;
			}

			int width = NavigationBarMetrics.LocationsDropDownListWidth;

			height += listPadding.Height * 2;
			width += listPadding.Width * 2;

			height += listBorders.Height * 2;
			width += listBorders.Width * 2;

			return new Size(width, height);
		}

		public int LocationsDropDownListHorizontalOffset
		{
			get 
			{ 
				int width = this.navigationBar.ImageSizeResolved.Width;
				width += NavigationBarMetrics.ImagePadding.Width;
				// Negated so the list is shifted left by the image width plus image padding.
				return width * -1;
			}
		}

		public List<UltraNavigationBarLocation> NonVisibleSelectedLocations
		{
			get
			{
				
				if (this.nonVisibleSelectedLocations == null)
				{
					UltraNavigationBar.SelectedLocationsList selectedLocations = this.navigationBar.SelectedLocations;
					// Serves as the list capacity: 1 when there is more than one selected location
					// (room for the root), otherwise 0.
					int locationCount = selectedLocations.Count > 1 ? 1 : 0;
					List<UltraNavigationBarLocation> visibleLocations = null;

					// Need to (re)calculate in case other metrics have changed since we computed this.
					if (!this.NavigationPathFullyVisible)
					{
						int widthRequired = 0;

						int widthInsideBorders = this.navigationBar.UIElement.RectInsideBorders.Width;
						widthInsideBorders = this.GetWidthAvailableForSelectedLocations(widthInsideBorders);

						visibleLocations = this.GetVisibleSelectedLocations(widthInsideBorders, out widthRequired);

						// Hidden count plus one for the root. Example: 5 selected and visible
						// [root, L3, L4] give 5 - 3 + 1 = 3.
						locationCount = selectedLocations.Count - visibleLocations.Count + 1;
					}

					this.nonVisibleSelectedLocations = new List<UltraNavigationBarLocation>(locationCount);

					// The loop runs only when the path does not fit, which is the only case in
					// which visibleLocations was assigned.
					if (locationCount > 1)
					{
						// Walks from the deepest location to index 1, so the hidden list runs
						// deepest first and the root comes last.
						for (int i = selectedLocations.Count - 1; i > 0; i--)
						{
							UltraNavigationBarLocation location = selectedLocations[i];

							// Only add the location if its parent is not the root location because the root location
							// is added explicitly below.
							if (!visibleLocations.Contains(location) && !location.Parent.IsRootLocation )
								this.nonVisibleSelectedLocations.Add(location);
						}
					}

					// The root goes last whenever anything beyond it is selected, even if the
					// whole path fits.
					if (selectedLocations.Count > 1)
						this.nonVisibleSelectedLocations.Add(this.navigationBar.RootLocation);
				}

				return this.nonVisibleSelectedLocations;
			}
		}

		public int LocationsListItemContainerVerticalSeparatorOffset
		{
			get
			{
				Size selectedLocationImageAreaSize = this.navigationBar.ImageSizeResolved;
				Margins locationListItemImagePadding = NavigationBarMetrics.LocationListItemImagePadding;
				// Resolved image width plus list item image padding width, which places the
				// vertical separator just right of the item image column.
				return selectedLocationImageAreaSize.Width + locationListItemImagePadding.Width;
			}
		}

		#endregion //Methods returning fixed size values.		
	}
}
