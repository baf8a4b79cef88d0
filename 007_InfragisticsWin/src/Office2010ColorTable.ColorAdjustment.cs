namespace Infragistics.Win {
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Runtime.Serialization.Formatters.Soap;
	using System.Security.Permissions;
	using System.ComponentModel;

	using Infragistics.Shared;
	using Microsoft.Win32;

	public sealed partial class Office2010ColorTable : MicrosoftColorTable 
	{
		#region Public Events

		/// <summary>
		/// Occurs when color scheme has changed.
		/// </summary>
		/// <remarks>
		/// This event is global to the application and is not nessairly tied to a UIElement.
		/// </remarks>
		public static event System.EventHandler ColorSchemeChanged { add { colorSchemeChanged.AddHandler(value); } remove { colorSchemeChanged.RemoveHandler(value); } }

		#endregion // Public Events 
	

		#region Methods

		#region Static Methods

		private static void OnUserPreferenceChanged(object sender, UserPreferenceChangedEventArgs e)
		{
			if (e.Category == UserPreferenceCategory.Color)
			{
				Utilities.NeedRefreshHighContrast = true;

				// Colors are re-resolved when high-contrast mode flips or while it stays on, not on every
				// color preference change.
				if (Utilities.IsHighContrast != lastIsHighContrast || Utilities.IsHighContrast)
				{
					lastIsHighContrast = Utilities.IsHighContrast;
					isNonThemeRefreshNeeded = true;

					UpdateResolvedValues(true, true);
				}
			}
		}

		private static System.Drawing.Color AdjustColor( System.Drawing.Color[] colorArray )
		{
			// The scheme value is 1-based, so it is shifted down by one to index the array;
			// colorArray must hold one entry per scheme in enum order.
			System.Drawing.Color baseColor = colorArray[ (int)colorSchemeResolved - 1 ];
			System.Drawing.Color adjustColor = customBlendColorResolved;
			// With no custom blend color set, the scheme's base color is returned unchanged.
			if ( adjustColor.IsEmpty == true )
				return baseColor;

			int red   = AdjustColor( baseColor.R, adjustColor.R );
			int green = AdjustColor( baseColor.G, adjustColor.G );
			int blue  = AdjustColor( baseColor.B, adjustColor.B );

			// Each channel is masked to its low byte so FromArgb never receives a value above 255;
			// the base color's alpha is kept.
			return System.Drawing.Color.FromArgb( baseColor.A, 
												  red & 0xFF,
												  green & 0xFF,
												  blue & 0xFF );
		}

		
		private static int AdjustColor( int startValue, int baseValue )
		{
			return Office2007ColorTable.AdjustColor( startValue, baseValue );
		}

		#endregion //Static Methods
	
		#endregion //Methods
			
	}
}
