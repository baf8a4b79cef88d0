/*
 * Exposes a static scheme-change event, recomputes resolved values when system colors change while
 * high contrast toggles or stays on, and tints per-scheme colors with an optional blend color.
 * lastIsHighContrast carries the prior high-contrast state between notifications.
 */
using Microsoft.Win32;
using System;
using System.Drawing;

namespace Infragistics.Win
{
	public sealed partial class Office2007ColorTable : MicrosoftColorTable
	{
		/// <summary>
		/// Raised when the color scheme changes
		/// </summary>
		/// <seealso cref="Office2007ColorTable"/>
		public static event System.EventHandler ColorSchemeChanged
		{
			add
			{
				Office2007ColorTable.colorSchemeChanged.AddHandler( value );
			}
			remove
			{
				Office2007ColorTable.colorSchemeChanged.RemoveHandler( value );
			}
		}

		private static void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e )
		{
			switch ( e.Category )
			{
				case UserPreferenceCategory.Color:
					Infragistics.Win.Utilities.NeedRefreshHighContrast = true;
					// Refresh when high contrast flips or while it stays on.
					if ( Infragistics.Win.Utilities.IsHighContrast != lastIsHighContrast || Infragistics.Win.Utilities.IsHighContrast )
					{
						lastIsHighContrast = Infragistics.Win.Utilities.IsHighContrast;						
						isNonThemeRefreshNeeded = true;

						UpdateResolvedValues( true, true );
					}

					break;
			}
		}

		internal static Color AdjustColor( System.Drawing.Color[ ] colorArray )
		{
			// Scheme values start at 1, so the array holds one color per scheme in that order.
			Color baseColor = colorArray[ (int)colorSchemeResolved - 1 ];
			Color color = customBlendColorResolved;
			
			// With no blend color, the base color is returned untinted.
			if ( Color.Empty == color )
				return baseColor;

			int r = AdjustColor( baseColor.R, color.R );
			int g = AdjustColor( baseColor.G, color.G );						
			int b = AdjustColor( baseColor.B, color.B );


			return System.Drawing.Color.FromArgb( baseColor.A,
				unchecked( (int)(byte)r ), unchecked( (int)(byte)g ), unchecked( (int)(byte)b ) );
		}

		/// <summary>
		/// Mixes the product and the screen of the two values, weighted by startValue; for example,
		/// 128 with 255 gives 128 + 128*127/255 = 191, and 128 with 0 gives 0 + 128*128/255 = 64.
		/// </summary>
		internal static int AdjustColor( int startValue, int baseValue )
		{
			int num = startValue * baseValue / 255;
			return num + startValue * (255 - (255 - startValue) * (255 - baseValue) / 255 - num) / 255;
		}

		
	}
}
