using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win
{
	/// <summary>
	/// Helpers shared by the controls of the suite: permission-safe access to forms and controls,
	/// zooming, message filters, sorting, string and type helpers.
	/// </summary>
	internal static partial class Utilities
	{
		#region Permissions

		// Caches whether the UI permission can be asserted on the current thread.
		[ThreadStatic]
		private static bool? canAssert;

		/// <summary>
		/// Whether full trust can be asserted, that is, the code does not run under partial trust.
		/// </summary>
		public static bool CanAssert
		{
			get
			{
				if ( !canAssert.HasValue )
				{
					try
					{
						UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
						uiPermission.Assert();
						canAssert = true;
						CodeAccessPermission.RevertAssert();
					}
					catch ( SecurityException )
					{
						canAssert = false;
					}
					catch ( InvalidOperationException )
					{
						// An assert already active in this frame; asserting is possible.
						canAssert = true;
					}
				}

				return canAssert.Value;
			}
		}

		internal static void VerifyPermission( IStackWalk permission )
		{
			// Asserting before the demand stops the stack walk at this frame when permitted, so
			// only this assembly's grant is checked.
			if ( CanAssert )
				permission.Assert();

			permission.Demand();
		}

		internal static Infragistics.Shared.UltraLicense ValidateLicense( Type type, object instance )
		{
			try
			{
				// A missing licensing assembly gives a null license; other exceptions are passed on.
				return LicenseManager.Validate( type, instance ) as Infragistics.Shared.UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
				return null;
			}
		}

		#endregion // Permissions

		#region Forms and controls

		internal static Form ActiveForm
		{
			get
			{
				try
				{
					if ( CanAssert )
						new UIPermission( UIPermissionWindow.AllWindows ).Assert();

					return Form.ActiveForm;
				}
				catch ( SecurityException )
				{
				}

				return null;
			}
		}

		internal static void ActivateForm( Form form )
		{
			try
			{
				form.Activate();
			}
			catch ( SecurityException )
			{
				if ( !form.Visible || !form.IsHandleCreated )
					return;

				try
				{
					// MDI children are activated through their MdiClient, other forms as top level
					// windows.
					MdiClient client = GetParent( form ) as MdiClient;

					if ( form.IsMdiChild && null != client )
						NativeWindowMethods.SendMessageApi( client.Handle, NativeWindowMethods.WM_MDIACTIVATE, form.Handle, IntPtr.Zero );
					else if ( !form.IsMdiChild )
						NativeWindowMethods.SetForegroundWindowApi( form.Handle );
				}
				catch ( SecurityException )
				{
				}
			}
		}

		internal static Control ControlFromHandle( IntPtr handle )
		{
			try
			{
				if ( CanAssert )
					new UIPermission( UIPermissionWindow.AllWindows ).Assert();

				return Control.FromHandle( handle );
			}
			catch ( SecurityException )
			{
			}
			// Under Mono a handle whose window is not a control's throws here: no control for it.
			catch ( InvalidCastException )
			{
			}

			return null;
		}

		internal static Control ControlFromChildHandle( IntPtr handle )
		{
			try
			{
				if ( CanAssert )
					new UIPermission( UIPermissionWindow.AllWindows ).Assert();

				return Control.FromChildHandle( handle );
			}
			catch ( SecurityException )
			{
			}
			// Under Mono a handle whose window is not a control's throws here: no control for it.
			catch ( InvalidCastException )
			{
			}

			return null;
		}

		internal static Form FindForm( Control control )
		{
			if ( null == control )
				return null;

			try
			{
				if ( CanAssert )
					new UIPermission( UIPermissionWindow.AllWindows ).Assert();

				return control.FindForm();
			}
			catch ( SecurityException )
			{
			}

			return null;
		}

		internal static Control GetParent( Control control )
		{
			if ( null == control )
				return null;

			try
			{
				if ( CanAssert )
					new UIPermission( UIPermissionWindow.AllWindows ).Assert();

				return control.Parent;
			}
			catch ( SecurityException )
			{
			}

			return null;
		}

		internal static Form GetOwner( Form form )
		{
			if ( null == form )
				return null;

			try
			{
				if ( CanAssert )
					new UIPermission( UIPermissionWindow.AllWindows ).Assert();

				return form.Owner;
			}
			catch ( SecurityException )
			{
			}

			return null;
		}

		internal static void SetOwner( Form form, Form owner )
		{
			try
			{
				if ( CanAssert )
					new UIPermission( UIPermissionWindow.AllWindows ).Assert();

				form.Owner = owner;
			}
			catch ( SecurityException )
			{
			}
		}

		internal static Form GetMdiParent( Form form )
		{
			if ( null == form )
				return null;

			try
			{
				if ( CanAssert )
					new UIPermission( UIPermissionWindow.AllWindows ).Assert();

				return form.MdiParent;
			}
			catch ( SecurityException )
			{
			}

			return null;
		}

		internal static IContainerControl GetContainerControl( Control control )
		{
			try
			{
				if ( CanAssert )
					new UIPermission( UIPermissionWindow.AllWindows ).Assert();

				return control.GetContainerControl();
			}
			catch ( SecurityException )
			{
			}

			return null;
		}

		internal static bool FocusControl( Control control )
		{
			try
			{
				return control.Focus();
			}
			catch ( SecurityException )
			{
				try
				{
					if ( control.CanFocus )
						NativeWindowMethods.SetFocusApi( control.Handle );
				}
				catch ( SecurityException )
				{
				}
			}

			return control.Focused;
		}

		/// <summary>
		/// Focuses the control without its scrollable containers scrolling it into view.
		/// </summary>
		internal static bool FocusControlWithoutScrollingIntoView( Control control )
		{
			// Focusing through the native call bypasses the ActiveControl logic of the containers,
			// which is what scrolls a control into view.
			if ( NativeWindowMethods.IsWin32Available && control.CanFocus )
			{
				NativeWindowMethods.SetFocusApi( control.Handle );
				return control.Focused;
			}

			List<ScrollableControl> containers = new List<ScrollableControl>();
			List<Point> positions = new List<Point>();

			for ( Control parent = control.Parent; parent != null; parent = parent.Parent )
			{
				ScrollableControl scrollable = parent as ScrollableControl;

				if ( scrollable != null && scrollable.AutoScroll )
				{
					containers.Add( scrollable );
					positions.Add( scrollable.AutoScrollPosition );
				}
			}

			bool focused = FocusControl( control );

			for ( int i = 0; i < containers.Count; i++ )
				containers[ i ].AutoScrollPosition = new Point( -positions[ i ].X, -positions[ i ].Y );

			return focused;
		}

		/// <summary>
		/// Enables or greys the close command of the form's system menu (and with it the close
		/// button of its caption).
		/// </summary>
		internal static void EnableFormCloseButton( Form form, bool enable )
		{
			if ( null == form || !form.IsHandleCreated )
				return;

			IntPtr systemMenu = NativeWindowMethods.GetSystemMenuApi( form.Handle, false );

			if ( systemMenu != IntPtr.Zero )
				NativeWindowMethods.EnableMenuItemApi( systemMenu, (uint)NativeWindowMethods.SC_CLOSE,
					NativeWindowMethods.MF_BYCOMMAND | ( enable ? 0u : NativeWindowMethods.MF_GRAYED ) );
		}

		internal static void SetControlCapture( Control control, bool capture )
		{
			if ( null == control )
				return;

			try
			{
				if ( CanAssert )
					new UIPermission( UIPermissionWindow.AllWindows ).Assert();

				control.Capture = capture;
			}
			catch ( SecurityException )
			{
			}
		}

		/// <summary>
		/// Makes the owner the active control of its container when the child (or the owner) is
		/// the active control, so focus does not stay on a control that is going away.
		/// </summary>
		internal static void SetFocusToOwnerIfActive( Control owner, Control child )
		{
			SetFocusToOwnerIfActive( owner, child, IsActiveControl( child ) || ( child != null && child.ContainsFocus ) );
		}

		internal static void SetFocusToOwnerIfActive( Control owner, Control child, bool isChildActive )
		{
			if ( null == owner || !isChildActive )
				return;

			IContainerControl container = GetContainerControl( owner );

			try
			{
				if ( container != null && container.ActiveControl != owner && owner.CanSelect )
					container.ActiveControl = owner;
			}
			catch ( SecurityException )
			{
			}
			catch ( ArgumentException )
			{
			}

			if ( owner.CanFocus && !owner.Focused )
				FocusControl( owner );
		}

		/// <summary>
		/// Whether the control is the active control of its container.
		/// </summary>
		internal static bool IsActiveControl( Control control )
		{
			if ( null == control )
				return false;

			IContainerControl container = GetContainerControl( control );
			return container != null && container.ActiveControl == control;
		}

		/// <summary>
		/// Whether the active control of the container lies within the control.
		/// </summary>
		internal static bool IsActiveControlInContainer( Control control )
		{
			if ( null == control )
				return false;

			IContainerControl container = GetContainerControl( control );
			Control active = container != null ? container.ActiveControl : null;

			for ( ; active != null; active = GetParent( active ) )
			{
				if ( active == control )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Points the ActiveControl of the control's container at the control when focus is in it
		/// but the container still names another control.
		/// </summary>
		internal static void CorrectActiveControl( Control control )
		{
			if ( null == control || !control.ContainsFocus )
				return;

			IContainerControl container = GetContainerControl( control );

			try
			{
				if ( container != null && container != control && container.ActiveControl != control && control.CanSelect )
					container.ActiveControl = control;
			}
			catch ( SecurityException )
			{
			}
			catch ( ArgumentException )
			{
			}
		}

		internal static bool IsFormActive( Form form )
		{
			return form != null && ActiveForm == form;
		}

		/// <summary>
		/// Whether the form holding the control is the active form.
		/// </summary>
		internal static bool IsControlOnActiveForm( Control control )
		{
			Form form = FindForm( control );
			Form active = ActiveForm;

			if ( form == null || active == null )
				return false;

			return form == active || form.MdiParent == active && active.ActiveMdiChild == form;
		}

		/// <summary>
		/// Whether the active form is the control's form, one of its owners, or one of the forms
		/// the control's form owns.
		/// </summary>
		internal static bool IsActiveFormRelated( Control control )
		{
			Form active = ActiveForm;
			Form form = FindForm( control );

			if ( active == null || form == null )
				return false;

			for ( Form f = form; f != null; f = GetOwner( f ) ?? GetMdiParent( f ) )
			{
				if ( f == active )
					return true;
			}

			for ( Form f = active; f != null; f = GetOwner( f ) ?? GetMdiParent( f ) )
			{
				if ( f == form )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Whether the form, a form it owns or one of the other given windows is active.
		/// </summary>
		internal static bool IsFormOrOwnedFormActive( Form form, ICollection otherWindows )
		{
			Form active = ActiveForm;

			if ( null == form || null == active )
				return false;

			if ( active == form || active == form.ActiveMdiChild )
				return true;

			foreach ( Form owned in form.OwnedForms )
			{
				if ( owned == active )
					return true;
			}

			if ( otherWindows != null )
			{
				foreach ( object window in otherWindows )
				{
					if ( window == active )
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The auto scroll position (as DisplayRectangle.Location) that brings the control into view.
		/// </summary>
		internal static Point GetDisplayRectLocationToScrollControlIntoView( ScrollableControl container, Control control )
		{
			Rectangle client = container.ClientRectangle;
			Point location = container.DisplayRectangle.Location;
			Rectangle bounds = container.RectangleToClient( control.RectangleToScreen( control.ClientRectangle ) );

			if ( container.HorizontalScroll.Visible && client.Width > 0 )
			{
				if ( bounds.Right > client.Right )
					location.X += client.Right - bounds.Right;

				if ( bounds.Left + ( client.Right - bounds.Right ) < client.Left || bounds.Left < client.Left )
					location.X = container.DisplayRectangle.X + client.Left - bounds.Left;
			}

			if ( container.VerticalScroll.Visible && client.Height > 0 )
			{
				if ( bounds.Bottom > client.Bottom )
					location.Y += client.Bottom - bounds.Bottom;

				if ( bounds.Top < client.Top )
					location.Y = container.DisplayRectangle.Y + client.Top - bounds.Top;
			}

			return location;
		}

		internal static InheritanceAttribute GetInheritanceAttribute( IComponent component )
		{
			if ( null == component )
				return null;

			return TypeDescriptor.GetAttributes( component )[ typeof( InheritanceAttribute ) ] as InheritanceAttribute;
		}

		/// <summary>
		/// Finds a component by its site name: among the controls in the container, then among the
		/// components of the container's site and of the form's components field.
		/// </summary>
		internal static Component FindContainedComponentByName( Control container, string name )
		{
			if ( null == container || string.IsNullOrEmpty( name ) )
				return null;

			Control[] controls = container.Controls.Find( name, true );

			if ( controls.Length > 0 )
				return controls[ 0 ];

			for ( Control c = container; c != null; c = c.Parent )
			{
				if ( c.Site != null && c.Site.Container != null )
				{
					IComponent component = c.Site.Container.Components[ name ];

					if ( component is Component )
						return (Component)component;
				}

				foreach ( FieldInfo field in c.GetType().GetFields( BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ) )
				{
					if ( !typeof( IContainer ).IsAssignableFrom( field.FieldType ) )
						continue;

					IContainer components = field.GetValue( c ) as IContainer;

					if ( components == null )
						continue;

					foreach ( IComponent component in components.Components )
					{
						if ( component is Component && component.Site != null && component.Site.Name == name )
							return (Component)component;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Whether the data member cannot be reached from the data source, so it has to be reset.
		/// </summary>
		internal static bool IsDataMemberChangeRequired( Control bindingContextControl, object dataSource, string dataMember )
		{
			if ( null == dataSource || string.IsNullOrEmpty( dataMember ) )
				return false;

			BindingContext context = bindingContextControl != null ? bindingContextControl.BindingContext : null;

			if ( null == context )
				return false;

			try
			{
				context[ dataSource, dataMember ].GetType();
				return false;
			}
			catch ( ArgumentException )
			{
				return true;
			}
		}

		/// <summary>
		/// Renders the control into the bitmap at the rectangle.
		/// </summary>
		internal static void DrawControlToBitmap( Control control, Bitmap bitmap, Rectangle rect )
		{
			control.DrawToBitmap( bitmap, rect );
		}

		internal static Bitmap CaptureScreen( Rectangle bounds )
		{
			Bitmap bitmap = new Bitmap( Math.Max( 1, bounds.Width ), Math.Max( 1, bounds.Height ) );

			using ( Graphics g = Graphics.FromImage( bitmap ) )
				g.CopyFromScreen( bounds.Location, Point.Empty, bounds.Size );

			return bitmap;
		}

		internal static void CopyToClipboard( object data, bool copy )
		{
			Clipboard.SetDataObject( data, copy );
		}

		#endregion // Forms and controls

		#region Screens

		internal static Screen GetPrimaryScreen()
		{
			return Screen.PrimaryScreen;
		}

		internal static Screen ScreenFromPoint( Point point )
		{
			return Screen.FromPoint( point );
		}

		internal static Screen ScreenFromRectangle( Rectangle rect )
		{
			return Screen.FromRectangle( rect );
		}

		/// <summary>
		/// The screen of the rectangle; an empty rectangle takes the screen of the exclusion area.
		/// </summary>
		internal static Screen ScreenFromRectangle( Rectangle rect, Rectangle exclusionArea )
		{
			if ( rect.Width <= 0 || rect.Height <= 0 )
				return exclusionArea.IsEmpty ? Screen.FromPoint( rect.Location ) : Screen.FromRectangle( exclusionArea );

			return Screen.FromRectangle( rect );
		}

		#endregion // Screens

		#region Message filters and timers

		internal static int inWinTimerSetEnabled = 0;

		private static int nativeMessageFilterMode = 0;

		internal static void AddMessageFilter( IMessageFilter filter )
		{
			Application.AddMessageFilter( filter );
		}

		internal static void RemoveMessageFilter( IMessageFilter filter )
		{
			Application.RemoveMessageFilter( filter );
		}

		internal static void AddPreFilterMessageFilter( IMessageFilter filter )
		{
			Application.AddMessageFilter( filter );
		}

		internal static void RemovePreFilterMessageFilter( IMessageFilter filter )
		{
			Application.RemoveMessageFilter( filter );
		}

		/// <summary>
		/// Marks a stretch in which the toolbars run a native message loop; calls nest.
		/// </summary>
		internal static void EnterNativeMessageFilterMode()
		{
			nativeMessageFilterMode++;
		}

		internal static void ExitNativeMessageFilterMode()
		{
			if ( nativeMessageFilterMode > 0 )
				nativeMessageFilterMode--;
		}

		internal static System.Windows.Forms.Timer CreateTimer()
		{
			return new System.Windows.Forms.Timer();
		}

		internal static System.Windows.Forms.Timer CreateTimer( IContainer container )
		{
			return container != null ? new System.Windows.Forms.Timer( container ) : new System.Windows.Forms.Timer();
		}

		internal static object GetWeakReferenceTarget( WeakReference weakRef )
		{
			try
			{
				return null == weakRef || !weakRef.IsAlive ? null : weakRef.Target;
			}
			catch ( InvalidOperationException )
			{
				return null;
			}
		}

		internal static void ProcessEvent( Control control, ControlUIElementBase.ProcessEvent eventToProcess, EventArgs e )
		{
			ControlUIElementBase.ProcessControlEvent( control, eventToProcess, e );
		}

		internal static int GetXLParam( IntPtr lParam )
		{
			return (short)( lParam.ToInt64() & 0xFFFF );
		}

		internal static int GetYLParam( IntPtr lParam )
		{
			return (short)( ( lParam.ToInt64() >> 16 ) & 0xFFFF );
		}

		#endregion // Message filters and timers

		#region System settings

		private static bool? isHighContrast;

		/// <summary>
		/// Whether the system runs in high contrast; cached until NeedRefreshHighContrast is set.
		/// </summary>
		internal static bool IsHighContrast
		{
			get
			{
				if ( !isHighContrast.HasValue )
					isHighContrast = SystemInformation.HighContrast;

				return isHighContrast.Value;
			}
		}

		/// <summary>
		/// Setting true makes the next IsHighContrast read the system setting again.
		/// </summary>
		internal static bool NeedRefreshHighContrast
		{
			get { return !isHighContrast.HasValue; }
			set
			{
				if ( value )
					isHighContrast = null;
			}
		}

		internal static bool IsVista
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 6; }
		}

		internal static bool IsWin10OrLater
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 10; }
		}

		internal static bool IsFullDragWindowsEnabled()
		{
			return SystemInformation.DragFullWindows;
		}

		/// <summary>
		/// The time zones of the system, as TimeZoneInfo objects sorted as the system lists them.
		/// </summary>
		internal static ArrayList GetTimeZones()
		{
			ArrayList list = new ArrayList();

			if ( NativeWindowMethods.IsWin32Available )
			{
				try
				{
					using ( Microsoft.Win32.RegistryKey zones = Microsoft.Win32.Registry.LocalMachine.OpenSubKey( @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones" ) )
					{
						if ( zones != null )
						{
							foreach ( string keyName in zones.GetSubKeyNames() )
							{
								using ( Microsoft.Win32.RegistryKey zone = zones.OpenSubKey( keyName ) )
								{
									byte[] tzi = zone.GetValue( "TZI" ) as byte[];

									if ( tzi == null )
										continue;

									object index = zone.GetValue( "Index" );
									list.Add( new TimeZoneInfo( zone.GetValue( "Display" ) as string ?? keyName,
										zone.GetValue( "Std" ) as string ?? keyName, zone.GetValue( "Dlt" ) as string ?? keyName,
										index is int ? (int)index : -1, tzi ) );
								}
							}
						}
					}
				}
				catch ( SecurityException )
				{
				}
			}

			if ( list.Count == 0 )
			{
				// Where there is no registry of zones, the runtime's list gives the same zones. The
				// offsets are kept as Windows keeps them: the bias, minutes to add to local time.
				int i = 0;

				foreach ( System.TimeZoneInfo zone in System.TimeZoneInfo.GetSystemTimeZones() )
				{
					int bias = -(int)zone.BaseUtcOffset.TotalMinutes;
					int daylightBias = zone.SupportsDaylightSavingTime ? -60 : 0;
					list.Add( new TimeZoneInfo( bias, 0, daylightBias, zone.DisplayName, zone.StandardName, zone.DaylightName,
						DateTime.MinValue, DateTime.MinValue, i++ ) );
				}
			}

			return list;
		}

		#endregion // System settings

		#region Zooming and measuring

		internal static int GetZoomedValue( int value, float zoomFactor, bool scaleDown )
		{
			if ( zoomFactor == 1f || zoomFactor <= 0f )
				return value;

			return (int)Math.Round( scaleDown ? value / zoomFactor : value * zoomFactor );
		}

		/// <summary>
		/// The value zoomed by the control's zoom factor.
		/// </summary>
		internal static int GetZoomedValue( int value, UltraControlBase control, bool scaleDown )
		{
			return null == control ? value : GetZoomedValue( value, control.ZoomFactor, scaleDown );
		}

		/// <summary>
		/// The rectangle zoomed by the control's zoom factor.
		/// </summary>
		internal static Rectangle GetRectangleForZoomFactor( Rectangle rect, UltraControlBase control, bool scaleDown )
		{
			return null == control ? rect : GetRectangleForZoomFactor( rect, control.ZoomFactor, scaleDown );
		}

		internal static Rectangle GetRectangleForZoomFactor( Rectangle rect, float zoomFactor, bool scaleDown )
		{
			if ( zoomFactor == 1f || zoomFactor <= 0f )
				return rect;

			return Rectangle.FromLTRB( GetZoomedValue( rect.Left, zoomFactor, scaleDown ), GetZoomedValue( rect.Top, zoomFactor, scaleDown ),
				GetZoomedValue( rect.Right, zoomFactor, scaleDown ), GetZoomedValue( rect.Bottom, zoomFactor, scaleDown ) );
		}

		/// <summary>
		/// The font scaled by the zoom factor. When the font was created by the caller
		/// (fontWasCreated) and a new one is returned, the old one is disposed.
		/// </summary>
		internal static Font GetFontForZoomFactor( Font font, float zoomFactor, bool fontWasCreated )
		{
			if ( null == font || zoomFactor == 1f || zoomFactor <= 0f )
				return font;

			Font zoomed = new Font( font.FontFamily, font.Size * zoomFactor, font.Style, font.Unit, font.GdiCharSet, font.GdiVerticalFont );

			if ( fontWasCreated )
				font.Dispose();

			return zoomed;
		}

		internal static bool NumberContainsNoFractionalPart( double value )
		{
			return Math.Floor( value ) == value;
		}

		internal static double DegreesToRadians( double degrees )
		{
			return degrees * Math.PI / 180d;
		}

		internal static double Round( double value, bool useBankersRounding )
		{
			if ( useBankersRounding )
				return Math.Round( value );

			return Math.Round( value, MidpointRounding.AwayFromZero );
		}

		/// <summary>
		/// The text metrics of the font, in pixels of the graphics.
		/// </summary>
		internal static NativeWindowMethods.TextMetric GetGDITextMetrics( Graphics graphics, Font font )
		{
			NativeWindowMethods.TextMetric metrics = new NativeWindowMethods.TextMetric();
			FontFamily family = font.FontFamily;
			float emHeight = family.GetEmHeight( font.Style );
			float pixelSize = font.SizeInPoints * graphics.DpiY / 72f;

			metrics.tmAscent = (int)Math.Ceiling( family.GetCellAscent( font.Style ) * pixelSize / emHeight );
			metrics.tmDescent = (int)Math.Ceiling( family.GetCellDescent( font.Style ) * pixelSize / emHeight );
			metrics.tmHeight = metrics.tmAscent + metrics.tmDescent;
			metrics.tmExternalLeading = Math.Max( 0, (int)Math.Round( family.GetLineSpacing( font.Style ) * pixelSize / emHeight ) - metrics.tmHeight );
			metrics.tmWeight = font.Bold ? 700 : 400;
			metrics.tmItalic = (byte)( font.Italic ? 1 : 0 );
			metrics.tmUnderlined = (byte)( font.Underline ? 1 : 0 );
			metrics.tmStruckOut = (byte)( font.Strikeout ? 1 : 0 );
			metrics.tmCharSet = font.GdiCharSet;
			return metrics;
		}

		/// <summary>
		/// The tallest of the fonts the appearances' font data make from the base font; null when
		/// none is taller than the base font.
		/// </summary>
		internal static Font CreateLargestFont( AppearanceData[] appearances, Font baseFont, GdiDrawStringFlags flags )
		{
			Font largest = null;
			int largestHeight = baseFont.Height;

			if ( null == appearances )
				return null;

			foreach ( AppearanceData appearance in appearances )
			{
				if ( null == appearance.FontData )
					continue;

				Font font = appearance.FontData.CreateFont( baseFont );

				if ( font == null || font == baseFont )
					continue;

				if ( font.Height > largestHeight )
				{
					if ( largest != null )
						largest.Dispose();

					largest = font;
					largestHeight = font.Height;
				}
				else
				{
					font.Dispose();
				}
			}

			return largest;
		}

		/// <summary>
		/// Adjusts the rectangle for the borders of the element's border style and sides.
		/// </summary>
		internal static Rectangle AdjustRectangleForBorders( UIElement element, Rectangle rect )
		{
			UIElementBorderWidths widths = element.GetBorderWidths( element.BorderStyle, element.BorderSides );

			return Rectangle.FromLTRB( rect.Left + widths.Left, rect.Top + widths.Top,
				Math.Max( rect.Left + widths.Left, rect.Right - widths.Right ),
				Math.Max( rect.Top + widths.Top, rect.Bottom - widths.Bottom ) );
		}

		#endregion // Zooming and measuring

		#region Drawing objects

		internal static Pen CreatePen( Color color )
		{
			return new Pen( color );
		}

		internal static Pen CreatePen( Color color, float width )
		{
			return new Pen( color, width );
		}

		internal static SolidBrush CreateSolidBrush( Color color )
		{
			return new SolidBrush( color );
		}

		/// <summary>
		/// The color without its system color name, so GDI+ does not map it again.
		/// </summary>
		internal static Color GetNonSystemColor( Color color )
		{
			return color.IsSystemColor ? Color.FromArgb( color.ToArgb() ) : color;
		}

		internal static Graphics GraphicsFromHdc( IntPtr hdc )
		{
			return Graphics.FromHdc( hdc );
		}

		internal static void ReleaseGraphicsHdc( Graphics graphics, IntPtr hdc )
		{
			if ( graphics != null && hdc != IntPtr.Zero )
				graphics.ReleaseHdc( hdc );
		}

		/// <summary>
		/// Copies the area of the source graphics' surface to the location on the destination.
		/// </summary>
		internal static void CopyGraphics( Graphics destination, Point location, Graphics source, Rectangle area )
		{
			IntPtr hdcDest = destination.GetHdc();

			try
			{
				IntPtr hdcSource = source.GetHdc();

				try
				{
					NativeWindowMethods.BitBltApi( hdcDest, location.X, location.Y, area.Width, area.Height, hdcSource, area.X, area.Y, NativeWindowMethods.SRCCOPY );
				}
				finally
				{
					source.ReleaseHdc( hdcSource );
				}
			}
			finally
			{
				destination.ReleaseHdc( hdcDest );
			}
		}

		/// <summary>
		/// All the appearance property flags together.
		/// </summary>
		internal static readonly AppearancePropFlags AllPropsFlags = GetAllPropsFlags();

		private static AppearancePropFlags GetAllPropsFlags()
		{
			long all = 0;

			foreach ( object value in Enum.GetValues( typeof( AppearancePropFlags ) ) )
				all |= Convert.ToInt64( value );

			return (AppearancePropFlags)all;
		}

		/// <summary>
		/// True only when the appearance has not set this property yet and it is requested.
		/// </summary>
		internal static bool ShouldSetAppearanceProperty( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags appearanceProperty )
		{
			if ( !appearance.HasPropertyBeenSet( appearanceProperty ) )
				return ( requestedProps & appearanceProperty ) == appearanceProperty;

			return false;
		}

		/// <summary>
		/// The back color of a control: its style role and appearance in the order of the
		/// resolution order, then the color set on the control.
		/// </summary>
		internal static Color ResolveControlBackColor( UIRole role, ResolutionOrderInfo order, AppearanceBase appearance, Color backColorInternal )
		{
			AppearanceData data = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor;

			if ( role != null && order.UseStyleBefore )
				role.ResolveAppearance( ref data, ref flags, RoleState.Normal );

			if ( order.UseControlInfo && appearance != null )
				appearance.MergeData( ref data, ref flags );

			if ( role != null && order.UseStyleAfter )
				role.ResolveAppearance( ref data, ref flags, RoleState.Normal );

			if ( ( flags & AppearancePropFlags.BackColor ) == 0 && data.BackColor != Color.Empty )
				return data.BackColor;

			return backColorInternal;
		}

		internal static bool IsHotTracked( UIElementButtonState state )
		{
			return ( state & UIElementButtonState.MouseOver ) != 0;
		}

		internal static bool IsPressed( UIElementButtonState state )
		{
			return ( state & UIElementButtonState.MouseDown ) != 0 && ( state & UIElementButtonState.MouseOver ) != 0
				|| ( state & UIElementButtonState.StateButtonDown ) != 0;
		}

		internal static bool IsVerticalTabOrientation( Infragistics.Win.UltraWinTabs.TabOrientation orientation )
		{
			switch ( orientation )
			{
				case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
				case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
				case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
				case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
					return true;
			}

			return false;
		}

		/// <summary>
		/// The name of the style role for a part of a scroll bar of the orientation.
		/// </summary>
		internal static string ToRoleName( ScrollBarItem item, Orientation orientation )
		{
			bool vertical = orientation == Orientation.Vertical;
			string direction = vertical ? "Vertical" : "Horizontal";

			switch ( item )
			{
				case ScrollBarItem.ScrollBar:		return "ScrollBar" + direction;
				case ScrollBarItem.Thumb:			return "ScrollBarThumb" + direction;
				case ScrollBarItem.Track:			return "ScrollBarTrack" + direction;
				case ScrollBarItem.ScrollBarButton:	return "ScrollBarArrow" + direction;
				case ScrollBarItem.ArrowUp:			return "ScrollBarArrowUp";
				case ScrollBarItem.ArrowDown:		return "ScrollBarArrowDown";
				case ScrollBarItem.ArrowLeft:		return "ScrollBarArrowLeft";
				case ScrollBarItem.ArrowRight:		return "ScrollBarArrowRight";
				case ScrollBarItem.MinMaxUp:		return "ScrollBarMinButtonVertical";
				case ScrollBarItem.MinMaxDown:		return "ScrollBarMaxButtonVertical";
				case ScrollBarItem.MinMaxLeft:		return "ScrollBarMinButtonHorizontal";
				case ScrollBarItem.MinMaxRight:		return "ScrollBarMaxButtonHorizontal";
				case ScrollBarItem.SubTrackUp:		return "ScrollBarTrackSectionTop";
				case ScrollBarItem.SubTrackDown:	return "ScrollBarTrackSectionBottom";
				case ScrollBarItem.SubTrackLeft:	return "ScrollBarTrackSectionLeft";
				case ScrollBarItem.SubTrackRight:	return "ScrollBarTrackSectionRight";
			}

			return "ScrollBar" + direction;
		}

		#endregion // Drawing objects

		#region Text

		internal static bool IsLineLimit( TextTrimming trimming )
		{
			switch ( trimming )
			{
				case TextTrimming.EllipsisCharacterWithLineLimit:
				case TextTrimming.CharacterWithLineLimit:
				case TextTrimming.EllipsisWordWithLineLimit:
				case TextTrimming.NoneWithLineLimit:
				case TextTrimming.WordWithLineLimit:
					return true;
			}

			return false;
		}

		/// <summary>
		/// The string trimming of the text trimming; Default leaves the trimming as it is.
		/// </summary>
		internal static void TextToStringTrimming( TextTrimming textTrimming, ref StringTrimming trimming )
		{
			switch ( textTrimming )
			{
				case TextTrimming.None:
				case TextTrimming.NoneWithLineLimit:
					trimming = StringTrimming.None;
					break;
				case TextTrimming.Character:
				case TextTrimming.CharacterWithLineLimit:
					trimming = StringTrimming.Character;
					break;
				case TextTrimming.Word:
				case TextTrimming.WordWithLineLimit:
					trimming = StringTrimming.Word;
					break;
				case TextTrimming.EllipsisCharacter:
				case TextTrimming.EllipsisCharacterWithLineLimit:
					trimming = StringTrimming.EllipsisCharacter;
					break;
				case TextTrimming.EllipsisWord:
				case TextTrimming.EllipsisWordWithLineLimit:
					trimming = StringTrimming.EllipsisWord;
					break;
				case TextTrimming.EllipsisPath:
					trimming = StringTrimming.EllipsisPath;
					break;
			}
		}

		internal static StringTrimming TextToStringTrimming( TextTrimming textTrimming, StringTrimming defaultTrimming )
		{
			StringTrimming trimming = defaultTrimming;
			TextToStringTrimming( textTrimming, ref trimming );
			return trimming;
		}

		internal static bool IsNullOrEmptyString( string value )
		{
			return string.IsNullOrEmpty( value );
		}

		internal static string GetFirstLineOfString( string text )
		{
			if ( string.IsNullOrEmpty( text ) )
				return text;

			int index = text.IndexOfAny( new char[] { '\r', '\n' } );
			return index < 0 ? text : text.Substring( 0, index );
		}

		/// <summary>
		/// The character after the first single ampersand, or '\0' when there is none.
		/// </summary>
		internal static char GetFirstMnemonicChar( string text )
		{
			if ( string.IsNullOrEmpty( text ) )
				return '\0';

			for ( int i = 0; i < text.Length - 1; i++ )
			{
				if ( text[ i ] != '&' )
					continue;

				if ( text[ i + 1 ] == '&' )
				{
					i++;
					continue;
				}

				return text[ i + 1 ];
			}

			return '\0';
		}

		/// <summary>
		/// The text without its mnemonic ampersands; a doubled ampersand stays as one.
		/// </summary>
		internal static string StripMnemonics( string text )
		{
			if ( string.IsNullOrEmpty( text ) || text.IndexOf( '&' ) < 0 )
				return text;

			StringBuilder sb = new StringBuilder( text.Length );

			for ( int i = 0; i < text.Length; i++ )
			{
				if ( text[ i ] == '&' )
				{
					if ( i + 1 < text.Length )
						i++;
					else
						continue;
				}

				sb.Append( text[ i ] );
			}

			return sb.ToString();
		}

		/// <summary>
		/// The text with its accents removed, so "é" compares as "e".
		/// </summary>
		internal static string StripDiacritics( string text )
		{
			if ( string.IsNullOrEmpty( text ) )
				return text;

			string decomposed = text.Normalize( NormalizationForm.FormD );
			StringBuilder sb = new StringBuilder( decomposed.Length );

			foreach ( char c in decomposed )
			{
				if ( CharUnicodeInfo.GetUnicodeCategory( c ) != UnicodeCategory.NonSpacingMark )
					sb.Append( c );
			}

			return sb.ToString().Normalize( NormalizationForm.FormC );
		}

		/// <summary>
		/// The text with the part from start of the given length replaced.
		/// </summary>
		internal static string ReplaceSubString( string text, int start, int length, string replacement )
		{
			text = text ?? string.Empty;
			VerifySelStartAndSelLength( text, ref start, ref length );
			return text.Substring( 0, start ) + ( replacement ?? string.Empty ) + text.Substring( start + length );
		}

		/// <summary>
		/// Clamps the selection to the text: the start to 0..length and the length to what follows.
		/// </summary>
		internal static void VerifySelStartAndSelLength( string text, ref int selStart, ref int selLength )
		{
			int textLength = null == text ? 0 : text.Length;

			selStart = Math.Max( 0, Math.Min( selStart, textLength ) );
			selLength = Math.Max( 0, Math.Min( selLength, textLength - selStart ) );
		}

		internal static string GetLocalizedKeyString( Keys key )
		{
			return TypeDescriptor.GetConverter( typeof( Keys ) ).ConvertToString( null, CultureInfo.CurrentCulture, key );
		}

		internal static string GetLocalizedShortcutString( Shortcut shortcut )
		{
			if ( shortcut == Shortcut.None )
				return string.Empty;

			return GetLocalizedKeyString( (Keys)shortcut );
		}

		/// <summary>
		/// The shortcut a menu text such as "Ctrl+F4" or "Alt+F4" names; None when it names none.
		/// </summary>
		internal static Shortcut ParseShortcutString( string shortcutString )
		{
			if ( string.IsNullOrEmpty( shortcutString ) )
				return Shortcut.None;

			try
			{
				object keys = TypeDescriptor.GetConverter( typeof( Keys ) ).ConvertFromInvariantString( shortcutString.Trim() );

				if ( keys is Keys && Enum.IsDefined( typeof( Shortcut ), (int)(Keys)keys ) )
					return (Shortcut)(int)(Keys)keys;
			}
			catch ( Exception )
			{
			}

			return Shortcut.None;
		}

		internal static CheckState GetNextCheckState( CheckState state, bool isThreeState )
		{
			switch ( state )
			{
				case CheckState.Unchecked:
					return CheckState.Checked;
				case CheckState.Checked:
					return isThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
			}

			return CheckState.Unchecked;
		}

		/// <summary>
		/// The value as text through its IFormattable or its converter.
		/// </summary>
		internal static string ToString( object value, string format, IFormatProvider provider, bool useConverter )
		{
			if ( null == value || value is DBNull )
				return string.Empty;

			IFormattable formattable = value as IFormattable;

			if ( formattable != null && !string.IsNullOrEmpty( format ) )
				return formattable.ToString( format, provider );

			if ( useConverter )
			{
				TypeConverter converter = TypeDescriptor.GetConverter( value );

				if ( converter != null && converter.CanConvertTo( typeof( string ) ) )
					return converter.ConvertToString( null, provider as CultureInfo ?? CultureInfo.CurrentCulture, value );
			}

			return formattable != null ? formattable.ToString( null, provider ) : value.ToString();
		}

		#endregion // Text

		#region Types and values

		internal static Type GetUnderlyingType( Type type )
		{
			if ( null == type )
				return null;

			return Nullable.GetUnderlyingType( type ) ?? type;
		}

		internal static bool IsNullableType( Type type )
		{
			return type != null && Nullable.GetUnderlyingType( type ) != null;
		}

		internal static bool IsNumericType( Type type )
		{
			switch ( Type.GetTypeCode( GetUnderlyingType( type ) ) )
			{
				case TypeCode.Byte:
				case TypeCode.SByte:
				case TypeCode.Int16:
				case TypeCode.UInt16:
				case TypeCode.Int32:
				case TypeCode.UInt32:
				case TypeCode.Int64:
				case TypeCode.UInt64:
				case TypeCode.Single:
				case TypeCode.Double:
				case TypeCode.Decimal:
					return true;
			}

			return false;
		}

		/// <summary>
		/// Compares two values: nulls first, numbers as numbers, strings by the culture, otherwise
		/// through IComparable or their text.
		/// </summary>
		internal static int DefaultCompare( object x, object y, bool ignoreCase )
		{
			bool xNull = null == x || x is DBNull;
			bool yNull = null == y || y is DBNull;

			if ( xNull || yNull )
				return xNull == yNull ? 0 : ( xNull ? -1 : 1 );

			if ( x is string && y is string )
				return string.Compare( (string)x, (string)y, ignoreCase, CultureInfo.CurrentCulture );

			if ( IsNumericType( x.GetType() ) && IsNumericType( y.GetType() ) && x.GetType() != y.GetType() )
			{
				try
				{
					return Convert.ToDecimal( x, CultureInfo.InvariantCulture ).CompareTo( Convert.ToDecimal( y, CultureInfo.InvariantCulture ) );
				}
				catch ( OverflowException )
				{
					return Convert.ToDouble( x, CultureInfo.InvariantCulture ).CompareTo( Convert.ToDouble( y, CultureInfo.InvariantCulture ) );
				}
			}

			if ( x is IComparable && x.GetType() == y.GetType() )
				return ( (IComparable)x ).CompareTo( y );

			return string.Compare( x.ToString(), y.ToString(), ignoreCase, CultureInfo.CurrentCulture );
		}

		internal static void VerifyEnumIsValid( Enum value, string propertyName )
		{
			if ( !Enum.IsDefined( value.GetType(), value ) )
			{
				// Flags enums are valid when every bit belongs to one of the values.
				if ( value.GetType().IsDefined( typeof( FlagsAttribute ), false ) )
				{
					long bits = Convert.ToInt64( value );

					foreach ( object defined in Enum.GetValues( value.GetType() ) )
						bits &= ~Convert.ToInt64( defined );

					if ( bits == 0 )
						return;
				}

				throw new InvalidEnumArgumentException( propertyName, Convert.ToInt32( value ), value.GetType() );
			}
		}

		internal static void VerifyIsValidEnum( Type enumType, int value )
		{
			if ( !Enum.IsDefined( enumType, value ) )
				throw new InvalidEnumArgumentException( "value", value, enumType );
		}

		internal static void VerifyNonNull( object value )
		{
			if ( null == value )
				throw new ArgumentNullException();
		}

		#endregion // Types and values

		#region Sorting

		/// <summary>
		/// Sorts the list stably (equal items keep their order) with a merge sort.
		/// </summary>
		internal static void SortMerge( IList list, IComparer comparer )
		{
			if ( null == list || list.Count < 2 )
				return;

			object[] items = new object[ list.Count ];
			list.CopyTo( items, 0 );
			SortMerge( items, comparer );

			for ( int i = 0; i < items.Length; i++ )
				list[ i ] = items[ i ];
		}

		internal static void SortMerge( object[] items, IComparer comparer )
		{
			if ( null == items || items.Length < 2 )
				return;

			MergeSort( items, (object[])items.Clone(), 0, items.Length, comparer.Compare );
		}

		internal static void SortMergeGeneric<T>( IList<T> list, IComparer<T> comparer )
		{
			if ( null == list || list.Count < 2 )
				return;

			T[] items = new T[ list.Count ];
			list.CopyTo( items, 0 );
			MergeSort( items, (T[])items.Clone(), 0, items.Length, comparer.Compare );

			for ( int i = 0; i < items.Length; i++ )
				list[ i ] = items[ i ];
		}

		internal static void SortMergeGeneric<T>( T[] items, T[] workArray, IComparer<T> comparer )
		{
			if ( null == items || items.Length < 2 )
				return;

			if ( null == workArray || workArray.Length < items.Length )
				workArray = new T[ items.Length ];

			Array.Copy( items, workArray, items.Length );
			MergeSort( items, workArray, 0, items.Length, comparer.Compare );
		}

		// Sorts items[from, to) using work (holding the same values) as scratch.
		private static void MergeSort<T>( T[] items, T[] work, int from, int to, Comparison<T> compare )
		{
			if ( to - from < 2 )
				return;

			int middle = ( from + to ) / 2;

			MergeSort( work, items, from, middle, compare );
			MergeSort( work, items, middle, to, compare );

			int left = from, right = middle;

			for ( int i = from; i < to; i++ )
			{
				if ( left < middle && ( right >= to || compare( work[ left ], work[ right ] ) <= 0 ) )
					items[ i ] = work[ left++ ];
				else
					items[ i ] = work[ right++ ];
			}
		}

		#endregion // Sorting

		#region UIElementClassAttribute

		/// <summary>
		/// Names a UI element class and describes it, for tools that list the elements.
		/// </summary>
		[AttributeUsage( AttributeTargets.Class, AllowMultiple = false, Inherited = false )]
		internal sealed class UIElementClassAttribute : Attribute
		{
			private readonly string name;
			private readonly string description;

			internal UIElementClassAttribute( string name, string description )
			{
				this.name = name;
				this.description = description;
			}

			internal string Name
			{
				get { return this.name; }
			}

			internal string Description
			{
				get { return this.description; }
			}
		}

		#endregion // UIElementClassAttribute
	}
}
