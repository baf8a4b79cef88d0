using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Color table for the Office 2010 color schemes
	/// </summary>
	public sealed partial class Office2010ColorTable : MicrosoftColorTable
	{
		#region Public Overrides

		#region NavBar
		/// <summary>
		/// Returns a backcolor for a hot-tracked item.
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBackColor
		{
			get
			{
				// Every color getter indexes a per-scheme array by colorSchemeIndex, so each array
				// must hold one entry per scheme, in the same order, or a getter reads the wrong
				// scheme's color or goes out of range.
				return officeNavBarItemHotTrackedBackColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a backcolor2 for a hot-tracked item.
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBackColor2
		{
			get
			{
				// BackColor2 pairs with BackColor as the second stop of a two-color fill; changing
				// one without the other alters the gradient.
				return officeNavBarItemHotTrackedBackColor2[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a bordercolor for a hot-tracked item.
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBorderColor
		{
			get
			{
				return officeNavBarItemHotTrackedBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a bordercolor2 for a hot-tracked item.
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedBorderColor2
		{
			get
			{
				// BorderColor2 pairs with BorderColor in the same way as the back colors.
				return officeNavBarItemHotTrackedBorderColor2[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a forecolor for a hot-tracked item.
		/// </summary>
		public override Color OfficeNavBarItemHotTrackedForeColor
		{
			get
			{
				return officeNavBarItemHotTrackedForeColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a backcolor for a pressed item.
		/// </summary>
		public override Color OfficeNavBarItemPressedBackColor
		{
			get
			{
				return officeNavBarItemPressedBackColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a backcolor2 for a pressed item.
		/// </summary>
		public override Color OfficeNavBarItemPressedBackColor2
		{
			get
			{
				return officeNavBarItemPressedBackColor2[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a bordercolor for a pressed item.
		/// </summary>
		public override Color OfficeNavBarItemPressedBorderColor
		{
			get
			{
				return officeNavBarItemPressedBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a bordercolor2 for a pressed item.
		/// </summary>
		public override Color OfficeNavBarItemPressedBorderColor2
		{
			get
			{
				return officeNavBarItemPressedBorderColor2[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a forecolor for a pressed item.
		/// </summary>
		public override Color OfficeNavBarItemPressedForeColor
		{
			get
			{
				return officeNavBarItemPressedForeColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a backcolor inside the Peek Bar
		/// </summary>
		public override Color OfficeNavBarPeekBackColor
		{
			get
			{
				// Peek colors are read on each access, so an open peek panel picks up a scheme
				// change on its next paint.
				return officeNavBarPeekBackColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a bordercolor inside the Peek Bar
		/// </summary>
		public override Color OfficeNavBarPeekBorderColor
		{
			get
			{
				return officeNavBarPeekBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a backcolor for the pop-up menu.
		/// </summary>
		public override Color OfficeNavBarMenuBackColor
		{
			get
			{
				return officeNavBarMenuBackColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a forecolor for the pop-up menu.
		/// </summary>
		public override Color OfficeNavBarMenuForeColor
		{
			get
			{
				return officeNavBarMenuForeColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a bordercolor for the pop-up menu.
		/// </summary>
		public override Color OfficeNavBarMenuBorderColor
		{
			get
			{
				return officeNavBarMenuBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a separator color for the pop-up menu.
		/// </summary>
		public override Color OfficeNavBarMenuSeparatorColor
		{
			get
			{
				return officeNavBarMenuSeparatorColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a backcolor for a hot-tracked item in the pop-up menu.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBackColor
		{
			get
			{
				return officeNavBarHotTrackedMenuItemBackColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a backcolor2 for a hot-tracked item in the pop-up menu.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBackColor2
		{
			get
			{
				return officeNavBarHotTrackedMenuItemBackColor2[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a forecolor for a hot-tracked item in the pop-up menu.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemForeColor
		{
			get
			{
				return officeNavBarHotTrackedMenuItemForeColor[colorSchemeIndex];
			}
		}
		/// <summary>
		/// Returns a bordercolor for a hot-tracked item in the pop-up menu.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBorderColor
		{
			get
			{
				return officeNavBarHotTrackedMenuItemBorderColor[colorSchemeIndex];
			}
		}

		/// <summary>
		/// Returns a bordercolor2 for a hot-tracked item in the pop-up menu.
		/// </summary>
		public override Color OfficeNavBarHotTrackedMenuItemBorderColor2
		{
			get
			{
				return officeNavBarHotTrackedMenuItemBorderColor2[colorSchemeIndex];
			}
		}
		#endregion //NavBar

		#region OfficeNavBar Item Glow Color 
		/// <summary>
		/// Returns a back color for the active item glow effect.
		/// </summary>
		public override Color OfficeNavBarItemGlowColor
		{
			get
			{
				// The glow color follows the same index and must have an entry for every scheme
				// like the other arrays.
				return officeNavBarItemGlowColor[colorSchemeIndex];
			}
		}
		#endregion //OfficeNavBar Item Glow Color
		#endregion //Public Overrides
	}

	/// <summary>
	/// This class provides static events to notify when the Office2010ColorTable's color scheme changes. 
	/// </summary>
	public static class Office2010ColorSchemeChangedNotifier
	{
		#region Static Fields

		/// <summary>
		/// Handlers are held through weak references, so subscribing does not keep a listener
		/// alive; a listener that is collected without unsubscribing simply stops being called.
		/// </summary>
		private static WeakReferenceMulticastDelegate<EventArgs> colorSchemeChanged = new WeakReferenceMulticastDelegate<EventArgs>(typeof(EventHandler));

		#endregion //Static Fields

		#region Static Properties

		#region ColorSchemeChanged

		/// <summary>
		/// Event that's fired when the Office2010ColorTable's color scheme has changed. 
		/// </summary>
		public static event EventHandler ColorSchemeChanged
		{
			add
			{
				// Adding the same handler twice is passed straight to the weak multicast delegate;
				// this accessor does no duplicate check of its own.
				Office2010ColorSchemeChangedNotifier.colorSchemeChanged.AddHandler( value );
			}
			remove
			{
				// Removing a handler that was never added is passed straight through; this
				// accessor does no check of its own.
				Office2010ColorSchemeChangedNotifier.colorSchemeChanged.RemoveHandler( value );
			}
		}

		#endregion //ColorSchemeChanged

		#endregion //Static Properties

		#region Static Methods
		#region RaiseColorSchemeChanged

		/// <summary>
		/// Internal so only the color table side of this assembly can announce a scheme switch;
		/// callers should raise it after the new scheme index is in place so handlers read the new
		/// colors.
		/// </summary>
		internal static void RaiseColorSchemeChanged( )
		{
			// The sender is always null because the notifier is static; handlers must not rely on
			// sender to tell which table changed and should re-read colors from the table instead.
			Office2010ColorSchemeChangedNotifier.colorSchemeChanged.Invoke( null, EventArgs.Empty );
		}

		#endregion //RaiseColorSchemeChanged
		#endregion //Static Methods
	}
}
