/*
 * Static helpers for the dock code fall into three groups: two routines that paint grip lines from
 * a base colour, a classifier that turns property change notifications into TabManagerChangeType
 * flags, and wrappers around Windows Forms calls that can throw SecurityException. Most wrappers
 * assert UIPermission for all windows when Infragistics.Win.Utilities.CanAssert allows it and
 * return null if the call is still denied. ActivateForm, FocusControl and SetCursorPosition
 * instead fall back to a native API on denial. The change classifier recurses through the Trigger
 * chain of PropChangeInfo, so the innermost change decides the flags.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Drawing.Drawing2D;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	#region Utilities

	/// <summary>
	/// Utilities class.
	/// </summary>
	/// <remarks><para class="body">This class provides utility methods that are not 
	/// specific to a particular component.</para></remarks>
	public class Utilities
	{

		#region Private Constructor

		/// <summary>
		/// Private constructor to prevent this class from being instantiated.
		/// </summary>
		private Utilities()
		{
		}

		#endregion // Private Constructor

		#region Internal/Private Properties

		/// <summary>
		/// True only when the running runtime reports a major version of 1.
		/// </summary>
		internal static readonly bool IsClr1 = Environment.Version.Major == 1;

		#endregion // Internal/Private Properties

		#region Public Methods

		#region DrawMac9Lines

		/// <summary>
		/// Renders a mac 9 drag indicator in the specified <see cref="System.Drawing.Rectangle"/>.
		/// </summary>
		/// <param name="g">The <see cref="System.Drawing.Graphics"/> object to draw with.</param>
		/// <param name="rect"><b>Client</b> coordinates of the <see cref="System.Drawing.Rectangle"/> to draw the drag indicator in.</param>
		/// <param name="baseColor"><see cref="System.Drawing.Color"/> to use as the base color when rendering the drag indicator.</param>
		/// <param name="vertical"><b>True </b> if the drag indicator is vertical, otherwise <b>false</b>.</param>
		public static void DrawMac9Lines(
			Graphics g,
			Rectangle rect,
			Color baseColor,
			bool vertical)
		{
			// Only zero sizes are rejected here; the pens are created after this check.
			if (rect.Width == 0 || rect.Height == 0)
				return;

			Pen lightlightPen = new Pen(DrawUtility.LightLight(baseColor));
			Pen darkdarkPen = new Pen(DrawUtility.DarkDark(baseColor));

			// Lines step across the axis given by start and end: vertical steps along X and draws
			// columns, horizontal steps along Y and draws rows.
			int start = vertical ? rect.Left : rect.Top;
			int end = vertical ? rect.Right : rect.Bottom;

			if ((end - start) % 2 != 0)
				end--;

			// Parity is taken from start so the line at start is always light and the next one
			// dark, whichever parity start has.
			int mod = start % 2;

			for (int i = start; i < end; i++)
			{
				bool isDark = (i % 2 != mod);

				Pen pen = isDark ? darkdarkPen : lightlightPen;

				if (vertical)
				{
					// Dark lines run from one pixel in to the far edge minus one, and light lines
					// from the near edge to the far edge minus two, so each dark line is shifted
					// one pixel from its light neighbour.
					if (isDark)
					{
						g.DrawLine(pen,
							i,
							rect.Top + 1,
							i,
							rect.Bottom - 1);
					}
					else
					{
						g.DrawLine(pen,
							i,
							rect.Top,
							i,
							rect.Bottom - 2);
					}
				}
				else
				{
					if (isDark)
					{
						g.DrawLine(pen,
							rect.Left + 1,
							i,
							rect.Right - 1,
							i);
					}
					else
					{
						g.DrawLine(pen,
							rect.Left,
							i,
							rect.Right - 2,
							i);
					}
				}
			}

			lightlightPen.Dispose();
			darkdarkPen.Dispose();
		}

		#endregion //DrawMac9Lines

		#region DrawVC6Lines

		/// <summary>
		/// Renders a VC 6 drag indicator in the specified <see cref="System.Drawing.Rectangle"/>.
		/// </summary>
		/// <param name="g">The <see cref="System.Drawing.Graphics"/> object to draw with.</param>
		/// <param name="rect"><b>Client</b> coordinates of the <see cref="System.Drawing.Rectangle"/> to draw the drag indicator in.</param>
		/// <param name="baseColor"><see cref="System.Drawing.Color"/> to use as the base color when rendering the drag indicator.</param>
		/// <param name="vertical"><b>True </b> if the drag indicator is vertical, otherwise <b>false</b>.</param>
		public static void DrawVC6Lines(
		    Graphics g,
		    Rectangle rect,
		    Color baseColor,
		    bool vertical)
		{
			if (rect.Width == 0 || rect.Height == 0)
				return;

			// Shrinking by one makes Right and Bottom the last pixel that can be drawn.
			rect.Width -= 1;
			rect.Height -= 1;

			// Two bars of three pixels with a gap need at least seven pixels across the bars, so a
			// narrower rectangle draws nothing.
			if (!vertical && rect.Height < 7)
				return;

			if (vertical && rect.Width < 7)
				return;

			Rectangle r;

			if (vertical)
				r = new Rectangle(rect.Left, rect.Top, 2, rect.Height);
			else
				r = new Rectangle(rect.Left, rect.Top, rect.Width, 2);

			Pen lightlightPen = new Pen(DrawUtility.LightLight(baseColor));
			Pen darkPen = new Pen(DrawUtility.Dark(baseColor));

			// For a horizontal grip with Top 0 and Height 20, the height becomes 19 and center is
			// 9.
			int center = vertical ? rect.Left + rect.Width / 2 : 
                                    rect.Top + rect.Height / 2;

			// The first bar begins three pixels before center; in that example its top edge is at
			// 6 and its bottom edge at 8.
			if (vertical)
				r.X = center - 3;
			else
				r.Y = center - 3;

			// Light lines go on the left and top edges and dark lines on the right and bottom
			// edges of each bar.
			g.DrawLine(lightlightPen, r.Left, r.Top, r.Left, r.Bottom);
			g.DrawLine(darkPen, r.Right, r.Top, r.Right, r.Bottom);
			g.DrawLine(lightlightPen, r.Left, r.Top, r.Right, r.Top);
			g.DrawLine(darkPen, r.Left, r.Bottom, r.Right, r.Bottom);

			// The second bar begins one pixel after center, at 10 in that example, leaving row 9
			// empty between the bars.
			if (vertical)
				r.X = center + 1;
			else
				r.Y = center + 1;

			g.DrawLine(lightlightPen, r.Left, r.Top, r.Left, r.Bottom);
			g.DrawLine(darkPen, r.Right, r.Top, r.Right, r.Bottom);
			g.DrawLine(lightlightPen, r.Left, r.Top, r.Right, r.Top);
			g.DrawLine(darkPen, r.Left, r.Bottom, r.Right, r.Bottom);

			lightlightPen.Dispose();
			darkPen.Dispose();
		}

		#endregion //DrawVC6Lines

		#region GetTabChangeType

		/// <summary>
		/// Bit flags, so a caller gets several refresh actions OR'ed together; None means the
		/// change needs no action.
		/// </summary>
		[Flags]
		internal enum TabManagerChangeType
		{
			None = 0x0,
			Collection = 0x1,
			AllMetrics = 0x2,
			Invalidate = 0x4,
			Font = 0x8,
			PropertyCache = 0x10,
		}

		/// <summary>
		/// Maps a single property id to flags; any id not listed, and the listed ones that do not
		/// affect tab areas, yield None.
		/// </summary>
		internal static TabManagerChangeType GetTabChangeType( PropertyIds property )
		{
			switch ( property )
			{
				case PropertyIds.ActiveTabAppearance:
				case PropertyIds.TabAppearance:
				case PropertyIds.HotTrackingTabAppearance:
				case PropertyIds.SelectedTabAppearance:
				case PropertyIds.Appearance:
					return TabManagerChangeType.AllMetrics 
                        | TabManagerChangeType.Invalidate | TabManagerChangeType.Font;

				case PropertyIds.Settings:
				case PropertyIds.GroupSettings:
				case PropertyIds.DefaultPaneSettings:
				case PropertyIds.DefaultGroupSettings:
					return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate 
                        | TabManagerChangeType.Font;

				case PropertyIds.TabAreaAppearance:
					return TabManagerChangeType.Invalidate;

				case PropertyIds.ShowCloseButton:
				case PropertyIds.ChildPaneStyle:
				case PropertyIds.Text:
				case PropertyIds.TextTab:
				case PropertyIds.Size:
				case PropertyIds.TabStyle:
				case PropertyIds.WindowStyle:
				case PropertyIds.CaptionStyle:
				case PropertyIds.IsMdiChild:
				case PropertyIds.CompressUnpinnedTabs:
				case PropertyIds.UnpinnedTabStyle:
				case PropertyIds.TabLocation:
				case PropertyIds.Closed:
				case PropertyIds.CloseButtonLocation:
				case PropertyIds.TabSizing:
					return TabManagerChangeType.AllMetrics
                        | TabManagerChangeType.Invalidate;

				case PropertyIds.ToolTipTab:
				case PropertyIds.ToolTipCaption:
					return TabManagerChangeType.None;

				case PropertyIds.IsSelectedTab:
					return TabManagerChangeType.Invalidate;

				case PropertyIds.Pinned:
					return TabManagerChangeType.Collection | TabManagerChangeType.Invalidate;

				case PropertyIds.TabWidth:
					return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate;

				case PropertyIds.CaptionLocation:
					return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate;

				// Following don't affect the tab areas
				// 
				case PropertyIds.CloseButtonBehavior:
				case PropertyIds.PinButtonBehavior:
				case PropertyIds.SlidingGroupButtonStyle:
				case PropertyIds.Maximized:
				case PropertyIds.Minimized:
				case PropertyIds.MinimumSize:
				case PropertyIds.MaximumSize:
					return TabManagerChangeType.None;
			}

			return TabManagerChangeType.None;
		}

		/// <summary>
		/// Classifies a change from its notification; a null notification means no action.
		/// </summary>
		internal static TabManagerChangeType GetTabChangeType( PropertyIds propertyChanged, PropChangeInfo propChangeInfo )
		{
			if ( null == propChangeInfo )
				return TabManagerChangeType.None;
			
			object source = propChangeInfo.Source;

			// For settings and collection sources the notification's own PropId decides, so a
			// PropId that is not a PropertyIds value gives None.
			if ( source is PaneSettings || source is GroupSettings
				|| source is DockAreasCollection || source is DockablePanesCollection )
			{
				if ( ! ( propChangeInfo.PropId is PropertyIds ) )
					return TabManagerChangeType.None;

				PropertyIds propertyId = (PropertyIds)propChangeInfo.PropId;

				// When a nested change exists, the recursion passes this PropId as
				// propertyChanged. For example, a Settings change triggered by an appearance
				// change reaches the AppearanceBase branch with Settings, misses its switch and
				// gets AllMetrics, Invalidate and Font from the simple map.
				return null != propChangeInfo.Trigger 
					? GetTabChangeType( propertyId, propChangeInfo.Trigger ) 
					: GetTabChangeType( propertyId );
			}

			// Tab appearance changes are graded: any font change in the chain needs a full refresh
			// with Font, an image, alignment or FontData change needs metrics and repaint, and
			// anything else only a repaint.
			if ( source is AppearanceBase )
			{
				switch ( propertyChanged )
				{
					case PropertyIds.TabAppearance:
					case PropertyIds.ActiveTabAppearance:
					case PropertyIds.HotTrackingTabAppearance:
					case PropertyIds.SelectedTabAppearance:
						if ( IsFontDataChange( propChangeInfo ) )
							return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate | TabManagerChangeType.Font;

						if ( propChangeInfo.PropId is AppearancePropIds )
						{
							switch ( (AppearancePropIds)propChangeInfo.PropId )
							{
								case AppearancePropIds.Image:
								case AppearancePropIds.ImageHAlign:
								case AppearancePropIds.ImageVAlign:
								case AppearancePropIds.TextHAlign:
								case AppearancePropIds.TextVAlign:
								case AppearancePropIds.FontData:
									return TabManagerChangeType.AllMetrics | TabManagerChangeType.Invalidate;
							}
						}

						return TabManagerChangeType.Invalidate;
				}

				// Other properties whose source is an appearance, such as Appearance itself, fall
				// back to the simple map.
				return GetTabChangeType( propertyChanged );
			}

			return TabManagerChangeType.None;
		}

		/// <summary>
		/// Walks down the Trigger chain for as long as the source is an appearance and the change
		/// has a trigger.
		/// </summary>
		private static bool IsFontDataChange( PropChangeInfo propChangeInfo )
		{
			if ( null == propChangeInfo )
				return false;

			if ( propChangeInfo.PropId is FontDataPropIds )
				return true;

			// Once the chain is entered, the innermost notification alone decides the result.
			if ( propChangeInfo.Source is AppearanceBase && null != propChangeInfo.Trigger )
				return IsFontDataChange( propChangeInfo.Trigger );

			if ( ! ( propChangeInfo.PropId is Infragistics.Win.AppearancePropIds ) )
				return false;

			Infragistics.Win.AppearancePropIds propId = (Infragistics.Win.AppearancePropIds)propChangeInfo.PropId;

			return   propId == AppearancePropIds.FontData;
		}

		#endregion // GetTabChangeType

		#region IsWindowVisible

		/// <summary>
		/// A handle that maps to no managed control, or whose lookup is denied, is judged by the
		/// WS_VISIBLE bit of its window style.
		/// </summary>
		internal static bool IsWindowVisible( IntPtr hwnd )
		{
			// first try to see if its a control
			Control ctrl = ControlFromHandle( hwnd );

			if ( null != ctrl )
			{
				if (!ctrl.Visible)
					return false;
			}
			else
			{
				// otherwise examine the window style
				IntPtr hStyle = NativeWindowMethods.GetWindowLong(hwnd, NativeWindowMethods.GWL_STYLE);

				if (!NativeWindowMethods.AreBitsPresent(hStyle, NativeWindowMethods.WS_VISIBLE))
					return false;
			}

			return true;
		}

		#endregion // IsWindowVisible

		#region PositionDialogButtons

		internal static void PositionDialogButtons( string buttonSizeResource, Button[] buttons )
		{
			// GetObject will return a Size for this resource.
			//
			Size newButtonSize = (Size)SR.GetObject( "DockControlsFormButtonSize" );

			PositionDialogButtons( newButtonSize, buttons );
		}

		/// <summary>
		/// Buttons are laid out right to left from the largest Right and Top among them, abutting
		/// with no gap; buttons[0] ends up rightmost.
		/// </summary>
		internal static void PositionDialogButtons( Size size, Button[] buttons )
		{
			if ( buttons == null || buttons.Length == 0 )
				return;

			// Setup the origin point. This should be the top right corner
			// of the right-most button.
			// 
			Point origin = Point.Empty;
			// The two maxima may come from different buttons. For example, Rights of 300 and 280
			// at Top 200 with size 75 by 23 give origin (300,200).
			foreach ( Button aButton in buttons )
			{
				if ( aButton.Right > origin.X )
					origin.X = aButton.Right;

				if ( aButton.Top > origin.Y )
					origin.Y = aButton.Top;
			}

			// Size and arrange the buttons from right to left.
			// In the end, the origin will represent the left-most point
			// after the buttons have been positioned.
			// 
			for ( int i = 0; i < buttons.Length; i++ )
			{
				Button button = buttons[ i ];

				button.Size = size;
				// In that example the first button is placed at X 225 and the second at X 150.
				origin.Offset( -size.Width, 0 );
				button.Location = origin;
			}
		}

		#endregion // PositionDialogButtons

		#region ActivateForm

		/// <summary>
		/// On a denied Activate, a hidden form or one without a handle is left alone.
		/// </summary>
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

				if ( form.IsMdiChild )
				{
					// An MDI child is activated through its MdiClient parent by sending
					// WM_MDIACTIVATE with the child's handle; a top-level form is brought forward
					// with SetForegroundWindow.
					MdiClient client = GetParent( form ) as MdiClient;

					if ( null != client )
					{
						try
						{
							const int WM_MDIACTIVATE = 0x0222;

							NativeWindowMethods.SendMessageApi( client.Handle, WM_MDIACTIVATE,
								form.Handle, IntPtr.Zero );
						}
						catch ( SecurityException )
						{
						}
					}
				}
				else
				{
					try
					{
						NativeWindowMethods.SetForegroundWindowApi( form.Handle );
					}
					catch ( SecurityException )
					{
					}
				}
			}
		}

		#endregion // ActivateForm

		#region ActiveForm

		/// <summary>
		/// Returns null both when no form is active and when the lookup is denied, so callers
		/// cannot tell the two apart.
		/// </summary>
		internal static Form ActiveForm
		{
			get
			{
				try
				{
					UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );

					if ( Infragistics.Win.Utilities.CanAssert )
						uiPermission.Assert();

					return Form.ActiveForm;
				}
				catch ( SecurityException )
				{
				}

				return null;
			}
		}

		#endregion // ActiveForm

		#region ControlFromHandle

		/// <summary>
		/// Null means either that the handle has no managed control or that the lookup was denied.
		/// </summary>
		internal static Control ControlFromHandle( IntPtr handle )
		{
			try
			{
				UIPermission uiPermission = new UIPermission(UIPermissionWindow.AllWindows);

				if (Infragistics.Win.Utilities.CanAssert)
					uiPermission.Assert();

				return Control.FromHandle(handle);
			}
			catch (SecurityException)
			{
			}

			return null;
		}

		#endregion // ControlFromHandle

		#region FindForm

		internal static Form FindForm( Control control )
		{
			try
			{
				UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );

				if ( Infragistics.Win.Utilities.CanAssert )
					uiPermission.Assert();

				return control.FindForm();
			}
			catch ( SecurityException )
			{
			}

			return null;
		}

		#endregion // FindForm

		#region FocusControl

		/// <summary>
		/// A successful Focus returns its own result; after a denial the native SetFocus is tried
		/// only for focusable controls, and the answer is read back from Focused.
		/// </summary>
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

		#endregion // FocusControl

		#region GetContainerControl

		internal static IContainerControl GetContainerControl( Control control )
		{
			try
			{
				UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );

				if ( Infragistics.Win.Utilities.CanAssert )
					uiPermission.Assert();

				return control.GetContainerControl();
			}
			catch ( SecurityException )
			{
			}

			return null;
		}

		#endregion // GetContainerControl

		#region GetOwner

		internal static Form GetOwner( Form form )
		{
			try
			{
				UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );

				if ( Infragistics.Win.Utilities.CanAssert )
					uiPermission.Assert();

				return form.Owner;
			}
			catch ( SecurityException )
			{
			}

			return null;
		}

		#endregion // GetOwner

		#region GetParent

		/// <summary>
		/// A null result can mean a top-level control, a null argument or a denied lookup.
		/// </summary>
		internal static Control GetParent( Control control )
		{
			if ( null == control )
				return null;

			try
			{
				UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );

				if ( Infragistics.Win.Utilities.CanAssert )
					uiPermission.Assert();

				return control.Parent;
			}
			catch ( SecurityException )
			{
			}

			return null;
		}

		#endregion // GetParent

		#region SetActiveControl

		/// <summary>
		/// A denied assignment is swallowed and the active control stays unchanged.
		/// </summary>
		internal static void SetActiveControl( IContainerControl container, Control activeControl )
		{
			try
			{
				container.ActiveControl = activeControl;
			}
			catch ( SecurityException )
			{
			}
		}

		#endregion // SetActiveControl

		#region SetCursorPosition

		/// <summary>
		/// A denied managed setter is retried through the native SetCursorPos, and a second denial
		/// is ignored.
		/// </summary>
		internal static void SetCursorPosition( Point screenPosition )
		{
			try
			{
				Cursor.Position = screenPosition;
			}
			catch ( SecurityException )
			{
				try
				{
					NativeWindowMethods.SetCursorPosApi( screenPosition );
				}
				catch ( SecurityException )
				{
				}
			}
		}

		#endregion // SetCursorPosition

		#region VerifyPermission

		/// <summary>
		/// With an assert on this frame, the demand made from the helper stops its stack walk here,
		/// so only this assembly's grant is checked; without it the demand checks every caller and
		/// throws SecurityException if any lacks the permission.
		/// </summary>
		internal static void VerifyPermission( System.Security.IStackWalk permission )
		{
			if ( Infragistics.Win.Utilities.CanAssert )
				permission.Assert();

			VerifyPermissionHelper( permission );
		}

		private static void VerifyPermissionHelper( System.Security.IStackWalk permission )
		{
			permission.Demand();
		}

		#endregion // VerifyPermission

		#region GetWeakReferenceTarget

		/// <summary>
		/// The target can still come back null if it is collected between the IsAlive check and the
		/// Target read.
		/// </summary>
		internal static object GetWeakReferenceTarget( WeakReference weakRef )
		{
			try
			{
				if ( null == weakRef || ! weakRef.IsAlive )
					return null;

				return weakRef.Target;
			}
			catch ( InvalidOperationException )
			{
				return null;
			}
		}

		#endregion // GetWeakReferenceTarget

		#region GetClientAreaOffset

		/// <summary>
		/// Returns how far the client area's top-left is from the window's outer top-left. For a
		/// top-level form at (100,100) whose client origin is at (108,131) on screen, the result is
		/// (8,31).
		/// </summary>
		internal static Point GetClientAreaOffset( Form form )
		{
			Point screenPos = form.Bounds.Location;

			Point parentScreenPos;
			Control parent = GetParent( form );

			// A child form's Bounds are in its parent's client coordinates, so they are mapped to
			// the screen through the parent; a form without a parent already has screen
			// coordinates.
			if ( null == parent )
				parentScreenPos = screenPos;
			else
				parentScreenPos = parent.PointToScreen( screenPos );

			Point clientPos = form.PointToScreen( form.ClientRectangle.Location );
			return new Point( clientPos.X - parentScreenPos.X, clientPos.Y - parentScreenPos.Y );
		}

		#endregion // GetClientAreaOffset

		#region CreateImageFromResource

		/// <summary>
		/// The resource name is resolved in the namespace of UltraDockManager. The stream is left
		/// open because Image.FromStream needs it for the life of the image, and the attribute
		/// suppresses the dispose warning for that.
		/// </summary>
		[ SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope") ]
		internal static Bitmap CreateImageFromResource( string imageResourceName )
		{
			Bitmap renderBmp = null;
			Stream resourceStream = null;

			try
			{
				// The resource resides in the assembly of UltraDockManager, so use its
				// type for getting the resource.
				// 
				resourceStream = typeof( UltraDockManager ).Module.Assembly.GetManifestResourceStream( typeof( UltraDockManager ), imageResourceName );

				if ( null != resourceStream )
					renderBmp = Image.FromStream( resourceStream, true ) as Bitmap;
			}
			catch ( Exception )
			{
				renderBmp = null;
			}

			return renderBmp;
		}

		#endregion // CreateImageFromResource

		#region GetMdiParent

		/// <summary>
		/// A null form, a form with no MDI parent and a denied lookup all give null.
		/// </summary>
		internal static Form GetMdiParent( Form form )
		{
			if ( null == form )
				return null;

			try
			{
				UIPermission perm = new UIPermission( UIPermissionWindow.AllWindows );

				if (Infragistics.Win.Utilities.CanAssert)
					perm.Assert();

				return form.MdiParent;
			}
			catch ( SecurityException )
			{
			}

			return null;
		}

		#endregion // GetMdiParent

		#endregion Public Methods
	}
	#endregion // Utilities
}
