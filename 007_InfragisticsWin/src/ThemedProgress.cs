using System;
using System.Drawing;
using Win32 = Infragistics.Win.XPThemes.NativeWindowMethods;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Provides properties and methods for drawing a themed progress bar.
    /// </summary>
	public class ThemedProgress : ThemeItemBase
	{
		/// <summary>
		/// Initializes a new instance of the ThemedProgress class.
		/// </summary>
		internal ThemedProgress()
            : base(@"PROGRESS")
        {
		}

		/// <summary>
		/// Draws a progress bar.
		/// </summary>
		/// <param name="orientation">Determines whether the horizontal or vertical progress bar will be drawn.</param>
		/// <param name="drawParams">Determines which UIElementDrawParam settings will be used to paint.</param>
		/// <param name="rect">Bounding rectangle for ProgressBar.</param>
		/// <param name="clipRect">Clipping rectangle for ProgressBar.</param>
		/// <param name="percent">Amount of progress bar to fill.</param>
		public bool DrawProgressBar(Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, int percent)
		{
			int themeBackground, themeFiller;

			if (orientation == Orientation.Horizontal)
			{
				themeBackground = (int)Win32.PROGRESSPARTS.PP_BAR;
				themeFiller = (int)Win32.PROGRESSPARTS.PP_CHUNK;
			}
			else
			{
				themeBackground = (int)Win32.PROGRESSPARTS.PP_BARVERT;
				themeFiller = (int)Win32.PROGRESSPARTS.PP_CHUNKVERT;
			}

			int themeState = 0;

			// If the background fails to draw, nothing else is drawn, so the chunk is never
			// painted onto an unthemed surface.
			if (!this.DrawThemeBackground(ref drawParams, themeBackground, themeState, rect, clipRect))
				return false;

			Rectangle progressBarRect = this.GetThemeBackgroundContentRect(ref drawParams, themeBackground, themeState, rect, false);

			// Percent is clamped to the range 0..100. For example, percent 150 on a 200-pixel
			// content width fills 200 pixels, and -5 fills 0.
			int amtToFill = Math.Min(100, Math.Max(percent, 0));	

			if (orientation == Orientation.Horizontal)
			{
				progressBarRect.Width = (int)(progressBarRect.Width * ((float)amtToFill/100));
			}
			else
			{
				// A vertical bar fills from the bottom up. The fill is limited by narrowing the
				// clip to the bottom part, while the chunk is still laid out over the full content
				// rect. For example, at 25% of an 80-pixel height, the clip keeps the lowest 20
				// pixels.
				Rectangle origRect = progressBarRect;
				int height = (int)(progressBarRect.Height * ((float)amtToFill / 100));

				progressBarRect.Y = progressBarRect.Bottom - height;
				progressBarRect.Height = height;
				clipRect.Intersect(progressBarRect);
				progressBarRect = origRect;
			}
			
			this.DrawThemeBackground(ref drawParams, themeFiller, themeState, progressBarRect, clipRect);

			return true;
		}

		/// <summary>
		/// DrawProgressBarBorder
		/// </summary>
		/// <param name="orientation">Determines whether the horizontal or vertical progress bar will be drawn.</param>
		/// <param name="drawParams">Determines which UIElementDrawParam settings will be used to paint.</param>
		/// <param name="rect">Bounding rectangle for ProgressBar.</param>
		/// <param name="clipRect">Clipping rectangle for ProgressBar.</param>
		public bool DrawProgressBarBorder(Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect)
		{
			int themePart;

			if (orientation == Orientation.Horizontal)
				themePart = (int)Win32.PROGRESSPARTS.PP_BAR;
			else
				themePart = (int)Win32.PROGRESSPARTS.PP_BARVERT;

			int themeState = 0;

			return this.DrawThemeBackground(ref drawParams, themePart, themeState, rect, clipRect);
		}

		/// <summary>
		/// DrawProgressBarFill
		/// </summary>
		/// <param name="orientation">Determines whether the horizontal or vertical progress bar will be drawn.</param>
		/// <param name="drawParams">Determines which UIElementDrawParam settings will be used to paint.</param>
		/// <param name="rect">Bounding rectangle for ProgressBar.</param>
		/// <param name="clipRect">Clipping rectangle for ProgressBar.</param>
		/// <param name="percent">Amount of progress bar to fill.</param>
		/// <param name="adjustRect">adjustRect</param>
		public bool DrawProgressBarFill(Orientation orientation, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect, int percent, bool adjustRect)
		{
			int themeBackground, themeFiller;

			if (orientation == Orientation.Horizontal)
			{
				themeBackground = (int)Win32.PROGRESSPARTS.PP_BAR;
				themeFiller = (int)Win32.PROGRESSPARTS.PP_CHUNK;
			}
			else
			{
				themeBackground = (int)Win32.PROGRESSPARTS.PP_BARVERT;
				themeFiller = (int)Win32.PROGRESSPARTS.PP_CHUNKVERT;
			}

			int themeState = 0;


			// Without theme support, nothing is drawn and false is returned, so the caller can
			// fall back to its own painting.
			if ( XPThemes.ThemesSupported == false )
				return false;

			// With adjustRect false, rect is taken as the content area already. With adjustRect
			// true, the theme's border margins are removed first.
			Rectangle progressBarRect = adjustRect ? this.GetThemeBackgroundContentRect(ref drawParams, themeBackground, themeState, rect, false) : rect;

			int amtToFill = Math.Min(100, Math.Max(percent, 0));	

			if (orientation == Orientation.Horizontal)
			{
				progressBarRect.Width = (int)(progressBarRect.Width * ((float)amtToFill/100));
			}
			else
			{
				Rectangle origRect = progressBarRect;
				int height = (int)(progressBarRect.Height * ((float)amtToFill / 100));

				progressBarRect.Y = progressBarRect.Bottom - height;
				progressBarRect.Height = height;
				clipRect.Intersect(progressBarRect);
				progressBarRect = origRect;
			}
			
			return this.DrawThemeBackground(ref drawParams, themeFiller, themeState, progressBarRect, clipRect);
		}

	}
}
