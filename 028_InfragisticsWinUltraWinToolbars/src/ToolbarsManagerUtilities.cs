namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Drawing;
    using System.ComponentModel;
    using System.Security;
    using System.Security.Permissions;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Resources;

	using Infragistics.Shared;
	using Infragistics.Win;
    using System.Threading;
    using NativeWindowMethods = Infragistics.Win.NativeWindowMethods;




	/// <summary>
	/// Internal utilities class
	/// </summary>
	sealed internal class ToolbarsManagerUtilities
	{
		internal const ControlStyles DoubleBufferControlStyle = ControlStyles.OptimizedDoubleBuffer;

		#region Constructors

		private ToolbarsManagerUtilities()
		{
		}

		#endregion Constructors

		#region Properties

		#region ActiveForm

		/// <summary>
		/// Wrapper around the Form.ActiveForm property.
		/// </summary>
		internal static Form ActiveForm
		{
			get
			{
				try
				{
					UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
					if (Utilities.CanAssert)
						permission.Assert();

					Form form = Form.ActiveForm;

					// Skip forms that are being disposed and use their owner instead.
					while ( null != form && ( form.Disposing || form.IsDisposed ) )
						form = form.Owner;

					if (form != null && (form.Disposing || form.IsDisposed ))
						
						return null;

					return form;
				}
				catch (System.Security.SecurityException)
				{
					return null;
				}
			}
		}

		#endregion // Activeform

		#region ApplicationName

		internal static string ApplicationName
		{
			get
			{
				string name = Application.ProductName;

				if ( name == null || name.Length == 0 )
					return SR.GetString( "DefaultApplicationName" );

				return name;
			}
		}

		#endregion // ApplicationName

		#region AreLayeredWindowsSupported

		internal static bool AreLayeredWindowsSupported
		{
			get
			{
				// Layered windows are a per-OS feature, so this is asked of the running system
				// each time rather than cached.
				return OSFeature.Feature.IsPresent( OSFeature.LayeredWindows );
			}
		}

		#endregion // AreLayeredWindowsSupported

		#region IsWindows7OrLater

		public static bool IsWindows7OrLater
		{
			get
			{
				Version version = Environment.OSVersion.Version;
				// Version 6.1 is the lowest that passes, so 6.0 fails while 6.2 and any major
				// above 6 pass.
				return version.Major > 6 || ( version.Major == 6 && version.Minor >= 1 );
			}
		}

		#endregion // IsWindows7OrLater

		#endregion Properties

		#region Methods

        #region ActivateForm

        /// <summary>
        /// Wrapper around the Form.Activate method.
        /// </summary>
        /// <param name="form">The form to activate.</param>
        internal static void ActivateForm(Form form)
        {
            try
            {
                form.Activate();
            }
            catch (System.Security.SecurityException)
            {
                // A hidden form or one without a handle cannot take the native activation, so the
                // fallback is skipped.
                if (false == form.Visible || false == form.IsHandleCreated)
                    return;

                if (form.IsMdiChild)
                {
                    MdiClient mdiClient = GetParent(form) as MdiClient;
                    if (mdiClient != null)
                    {
                        try
                        {
                            // An MDI child is activated by asking its MdiClient, not by making it
                            // the foreground window; a second security failure here is swallowed.
                            NativeWindowMethods.SendMessageApi(mdiClient.Handle, NativeWindowMethods.WM_MDIACTIVATE, form.Handle, IntPtr.Zero);
                        }
                        catch (System.Security.SecurityException)
                        {
                        }
                    }                    
                }
                else
                {
                    // Bring the form to the foreground instead.
                    try
                    {
                        NativeWindowMethods.SetForegroundWindowApi(form.Handle);
                    }
                    catch (System.Security.SecurityException)
                    {
                    }
                }
            }
        }

        #endregion ActivateForm

        #region AddSizesWithoutOverflow

        internal static Size AddSizesWithoutOverflow(Size size1, Size size2)
        {
            Size retSize = new Size();
            
            // Adding in a long keeps two large widths from wrapping to a negative int; the sum is
            // capped at Int32.MaxValue, so 2,000,000,000 + 2,000,000,000 gives 2,147,483,647.
            long w = size1.Width;
            w += size2.Width;
            retSize.Width = (int)Math.Min(w, Int32.MaxValue);

            long h = size1.Height;
            h += size2.Height;
            retSize.Height = (int)Math.Min(h, Int32.MaxValue);

            return retSize;
        }

        #endregion AddSizesWithoutOverflow

		#region CalculateDistanceFromRect

		// Returns the proximity between the x, y value and the closest point on the outside of the rectangle
		internal static int CalculateDistanceFromRect(Rectangle rect, Point location)
		{
			// If the point is inside the rect, they are at the same position, so return 0
			if (rect.Contains(location))
				return 0;

			// Otherwise, figure out the shortest distance from all sides of the rectangle
			int distance = rect.Left - location.X;
			// Each term is positive only on the side where the point lies outside, so the largest
			// one is the gap along one axis, not a diagonal distance. A point 3 left of and 5
			// above the rect gives 5.
			distance = Math.Max(distance, rect.Top - location.Y);
			// Right and Bottom are exclusive, hence the +1: a point at X == Right is 1 away.
			distance = Math.Max(distance, location.X - rect.Right + 1);
			distance = Math.Max(distance, location.Y - rect.Bottom + 1);

			return distance;
		}

		#endregion //CalculateDistanceFromRect

		#region DrawIconAreaBackColor

		internal static void DrawIconAreaBackColor( ref UIElementDrawParams drawParams, bool isExpanded, Rectangle clipRect, Rectangle menuItemAreaRectInsideBorders,
			MenuAgentBase menuAgent, object context )
		{
			// Draw the rounded icon area back color
			if ( menuAgent.ToolbarsManager.IsNonOffice2000Style )
			{
				// Nothing is drawn when neither the image column nor the add/remove check column
				// is shown, because the image area would have no purpose.
				if ( menuAgent.ShouldShowImages( context ) || menuAgent.ShouldShowAddRemoveCheckColumn( context ) )
				{
					Rectangle imageAreaRectAdjusted = GetImageAreaRectForOfficeXP( menuItemAreaRectInsideBorders, menuAgent, context );
					Rectangle clipRectAdjusted = Rectangle.Intersect( imageAreaRectAdjusted, clipRect );

					AppearanceData iconAreaAppearanceData = new AppearanceData( );
					AppearancePropFlags requestedProps = AppearancePropFlags.BackColor |
						AppearancePropFlags.BackColor2 |
						AppearancePropFlags.BackGradientStyle |
						AppearancePropFlags.BorderColor |
						AppearancePropFlags.BackHatchStyle;

					ToolbarStyle style					= menuAgent.ToolbarsManager.StyleResolved;
					bool styleIsWindowsVista			= style == ToolbarStyle.WindowsVista;

					// BorderColor2 is only resolved for the Vista style, since only that branch
					// draws a second border line.
					if ( styleIsWindowsVista )
						requestedProps |= AppearancePropFlags.BorderColor2;

					menuAgent.ResolveIconAreaAppearance( ref iconAreaAppearanceData, ref requestedProps, isExpanded );

					// When both columns show, the check column blend is used instead of the
					// general gradient blend.
					if ( menuAgent.ShouldShowAddRemoveCheckColumn( context ) && menuAgent.ShouldShowImages( context ) )
					{
						drawParams.DrawBackColor( ref iconAreaAppearanceData, imageAreaRectAdjusted, clipRectAdjusted, true,
							menuAgent.ToolbarsManager.CheckColumnGradientBlend );
					}
					else
					{
						drawParams.DrawBackColor( ref iconAreaAppearanceData, imageAreaRectAdjusted, clipRectAdjusted, true, 
							menuAgent.ToolbarsManager.GradientBlend );
					}

					// For Office 2007, we have to draw the border here 
					switch ( style )
					{
						case ToolbarStyle.Office2007:
						case ToolbarStyle.ScenicRibbon:
						case ToolbarStyle.Office2010:
						case ToolbarStyle.Office2013:
							// These styles draw one separator line on the right edge of the icon
							// area here, since the border is not part of the back color fill.
							Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, iconAreaAppearanceData.BorderColor );

							drawParams.Graphics.DrawLine(
								pen,
								new Point( clipRectAdjusted.Right, clipRectAdjusted.Bottom - 1 ),
								new Point( clipRectAdjusted.Right, clipRectAdjusted.Top ) );
							break;

						default:
							// Vista draws two adjacent vertical lines, BorderColor2 at Right and
							// BorderColor one pixel to its left.
							if ( styleIsWindowsVista )
							{
								Pen penD6E7F6 = drawParams.GetPen( DrawCache.PenType.Solid, iconAreaAppearanceData.BorderColor2 );
								drawParams.Graphics.DrawLine( penD6E7F6, 
									new Point( clipRectAdjusted.Right, clipRectAdjusted.Bottom - 1 ),
									new Point( clipRectAdjusted.Right, clipRectAdjusted.Top ) );

								// This pen is created here rather than taken from the draw cache,
								// so it has to be disposed by the using block.
								using ( Pen penA3BAE9 = new Pen( iconAreaAppearanceData.BorderColor ) )
								{
									drawParams.Graphics.DrawLine( penA3BAE9,
										new Point(clipRectAdjusted.Right - 1, clipRectAdjusted.Bottom - 1 ),
										new Point(clipRectAdjusted.Right - 1, clipRectAdjusted.Top ) );
								} 
							}
							break;
					}
				}
			}
		}

		#endregion //DrawIconAreaBackColor

		#region DrawIconAreaImageBackground

		internal static void DrawIconAreaImageBackground( ref UIElementDrawParams drawParams, bool isExpanded, bool enabled, Rectangle clipRect, Rectangle menuItemAreaRectInsideBorders,
			MenuAgentBase menuAgent, object context )
		{
			// Draw the rounded icon area back color and image background
			if ( menuAgent.ToolbarsManager.IsNonOffice2000Style )
			{
				if ( menuAgent.ShouldShowImages( context ) || menuAgent.ShouldShowAddRemoveCheckColumn( context ) )
				{
					AppearanceData iconAreaAppearanceData = new AppearanceData( );

					AppearancePropFlags requestedProps = AppearancePropFlags.ImageBackground |
						AppearancePropFlags.ImageBackgroundAlpha |
						AppearancePropFlags.ImageHAlign |
						AppearancePropFlags.ImageVAlign |
						AppearancePropFlags.ImageBackgroundStyle;

					menuAgent.ResolveIconAreaAppearance( ref iconAreaAppearanceData, ref requestedProps, isExpanded );

					// The image area rectangle is only worked out when an image background was
					// actually resolved.
					if ( iconAreaAppearanceData.ImageBackground != null )
					{
						Rectangle imageAreaRectAdjusted = GetImageAreaRectForOfficeXP( menuItemAreaRectInsideBorders, menuAgent, context );
						Rectangle clipRectAdjusted = Rectangle.Intersect( imageAreaRectAdjusted, clipRect );

						drawParams.DrawImageBackground( ref iconAreaAppearanceData, imageAreaRectAdjusted, clipRectAdjusted, enabled );
					}
				}
			}
		}

		#endregion //DrawIconAreaImageBackground

		#region FocusControl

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
					// SetFocus is tried only when the control can take focus; either way the
					// result is read back from Focused.
					if ( control.CanFocus )
						NativeWindowMethods.SetFocusApi( control.Handle );
				}
				catch ( SecurityException )
				{
				}
			}

			// The return value shows whether focus really landed, because the native fallback
			// gives no result of its own.
			return control.Focused;
		}

		#endregion //FocusControl

        #region ControlFromChildHandle

        /// <summary>
        /// Wrapper around the Control.FromChildHandle method.
        /// </summary>
        /// <param name="handle">Window handle.</param>
        /// <returns>Returns the control for the specified handle.</returns>
        internal static Control ControlFromChildHandle(IntPtr handle)
        {
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    permission.Assert();

                return Control.FromChildHandle(handle);
            }
            catch (SecurityException)
            {
                // We don't have permissions. Fail silently returning null.
                return null;
            }
        }

        #endregion // ControlFromChildHandle

        #region ControlFromHandle

        /// <summary>
        /// Wrapper around the Control.FromHandle method.
        /// </summary>
        /// <param name="handle">Window handle</param>
        /// <returns>Returns the control for the specified handle.</returns>
        internal static Control ControlFromHandle(IntPtr handle)
        {
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    permission.Assert();

                return Control.FromHandle(handle);
            }
            catch (SecurityException)
            {
                // We don't have permissions. Fail silently returning null.
                return null;
            }
        }		

        #endregion // ControlFromHandle

        #region ContainsFocus

        internal static bool ContainsFocus( ControlContainerTool containerTool )
		{
			return containerTool != null && ContainsFocus( containerTool.Control );
		}

		internal static bool ContainsFocus( PopupControlContainerAgent containerAgent )
		{
			return containerAgent != null && ContainsFocus( containerAgent.ContainedControl );
		}

		private static bool ContainsFocus( Control containedControl )
		{
			// Without a handle the control cannot hold focus, and the native walk below would have
			// no window to compare against.
			if ( containedControl == null || false == containedControl.IsHandleCreated )
				return false;
			
			// The managed check is tried first; the native walk covers focus held in owned windows
			// whose managed parent chain does not reach this control.
			if ( containedControl.ContainsFocus )
				return true;

			try
			{
				Form form = UltraToolbarsManager.FindFormHelper( containedControl );

				if ( form == null )
					return false;

				// A non-top-level form such as an MDI child is replaced by its top-level form,
				// since the focused window is walked up to a top-level handle.
				if ( false == form.TopLevel )
				{
					form = form.TopLevelControl as Form;
					if ( form == null )
						return false;
				}

				IntPtr formHandle = form.Handle;

				// Walk up the window hierarchy from the focused window until the form is reached,
				// using the parent window or, when there is none, the window stored by GWL_HWNDPARENT.
				// If neither exists, the focus is outside of the form.
				// 
				IntPtr handle2 = NativeWindowMethods.GetFocusApi();
				// Parent links are followed before the owner link, so owned popup windows still
				// count as inside the form.
				while ( handle2 != IntPtr.Zero )
				{
					if ( handle2 == formHandle )
						break;

					IntPtr parent = NativeWindowMethods.GetParentApi( handle2 );
					IntPtr owner = NativeWindowMethods.GetWindowLong( handle2, NativeWindowMethods.GWL_HWNDPARENT );
					if ( parent != IntPtr.Zero )
						handle2 = parent;
					else if ( owner != IntPtr.Zero )
						handle2 = owner;
					else
						return false;
				}

				// Walk up the hierarchy and see if the control containing focus is a child of the control
				// being checked
				for ( Control curControl = UltraToolbarsManager.GetActiveControl( form ); curControl != null; curControl = curControl.Parent )
				{
					if ( curControl == containedControl )
						return true;

					// Break if we've reached the top level form
					if ( curControl == form )
						break;
				}
			}
            catch ( SecurityException )
            {
            }

			// A security failure during the walk is reported as no focus.
			return false;
		}

        #endregion // ContainsFocus

        #region GetContainerControl

        /// <summary>
        /// Wrapper around the Control.GetContainerControl method.
        /// </summary>
        /// <param name="control">The control to get the container of.</param>
        /// <returns>The container of the specified control, an IContainerControl.</returns>
        internal static IContainerControl GetContainerControl(Control control)
        {
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    permission.Assert();

                return control.GetContainerControl();
            }
            catch (SecurityException)
            {
                // We don't have permissions. Return null.
                return null;
            }
        }

        #endregion //GetContainerControl

        #region GetContextMenuSourceControl

        internal static Control GetContextMenuSourceControl(ContextMenuStrip menu)
        {
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    permission.Assert();

                return menu.SourceControl;
            }
            catch (System.Security.SecurityException)
            {
                return null;
            }
        }

        #endregion //GetContextMenuSourceControl

        #region GetImageAreaRectForOfficeXP

        internal static Rectangle GetImageAreaRectForOfficeXP(Rectangle menuItemAreaRectInsideBorders, MenuAgentBase menuAgent, object context)
        {
            Rectangle retVal = menuItemAreaRectInsideBorders;

            // With images hidden the image width becomes 0, but padding and the check column can
            // still widen the area.
            if (menuAgent.ShouldShowImages(context) == false)
                retVal.Width = 0;
            else
                retVal.Width = menuAgent.GetImageSize( context ).Width + ( menuAgent.Metrics.MenuitemImagePaddingLeft + menuAgent.Metrics.MenuitemImagePaddingRight );

            if (menuAgent.IncludePaddingAroundMenuItems)
                retVal.Width += menuAgent.Metrics.PaddingAroundMenuitem;

            // Make room for the add/remove check column.
            //
            if ( menuAgent.ShouldShowAddRemoveCheckColumn( context ) )
                 retVal.Width +=  2 + menuAgent.ToolbarsManager.CheckMarkElementSize.Width;

            if (menuAgent.IncludePaddingAroundMenuItems)
            {
                retVal.Y += menuAgent.Metrics.PaddingAroundMenuitem;
                // Padding is taken from both top and bottom, so Height shrinks by twice the
                // padding while Y moves down by it once.
                retVal.Height -= 2 * menuAgent.Metrics.PaddingAroundMenuitem;
            }

            return retVal;
        } 

        #endregion //GetImageAreaRectForOfficeXP

		#region GetName

		internal static string GetName( Control control )
		{
			string name = null;
			if ( control != null )
			{
				// First check the site name.
				if ( control.Site != null && control.Site.Name != null )
					name = control.Site.Name;
				else
					name = control.Name;
			}	

			if ( string.IsNullOrEmpty( name ) )
				return null;

			return name;
		}

		#endregion GetName

        #region GetParent

        /// <summary>
        /// Wrapper around the Control.Parent property.
        /// </summary>
        /// <param name="control">The control to get the parent of.</param>
        /// <returns>The parent of the control.</returns>
        internal static Control GetParent(Control control)
        {            
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    permission.Assert();
                
                return control.Parent;
            }
            catch (SecurityException)
            {
                return null;
            }
        }

        #endregion //GetParent

        #region GetMdiParent

        /// <summary>
        /// Wrapper around the Form.MdiParent property.
        /// </summary>
        /// <param name="form">The form to get the mdi parent of.</param>
        /// <returns>The form's mdi parent.</returns>
        internal static Form GetMdiParent(Form form)
        {            
            try
            {
                UIPermission permission = new UIPermission(UIPermissionWindow.AllWindows);
                if (Utilities.CanAssert)
                    permission.Assert();
                
                return form.MdiParent;
            }
            catch (SecurityException)
            {
                return null;
            }
        }

        #endregion //GetMdiParent

		#region GetOwner

		internal static Form GetOwner( Form form )
		{
			try
			{
				UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
				if ( Utilities.CanAssert )
					permission.Assert( );

				return form.Owner;
			}
			catch ( SecurityException )
			{
				return null;
			}
		}

		#endregion // GetOwner

        #region GetWeakReferenceTarget

        /// <summary>
        /// Wrapper around the System.WeakReference.Target property.
        /// </summary>
        /// <param name="weakRef">WeakReference to get the value of.</param>
        /// <returns>Null if the object is not alive. Otherwise, the reference to the object being pointed by the weak reference.</returns>
        internal static object GetWeakReferenceTarget(System.WeakReference weakRef)
        {
            try
            {
                // IsAlive is checked first so a collected target gives null without touching
                // Target.
                if (weakRef == null || !weakRef.IsAlive)
                    return null;

                return weakRef.Target;
            }
            catch (System.InvalidOperationException)
            {
                // If Target is accessed after the object was garbage collected.
                return null;
            }
        }

        #endregion //GetWeakReferenceTarget

		#region InterpolateValue

		internal static int InterpolateValue( int sourceRangeStart, int sourceRangeEnd, int sourceValue, int destinationRangeStart, int destinationRangeEnd, bool ensureInRange )
		{
			// A zero-width source range would divide by zero, and a zero-width destination has
			// only one value, so destinationRangeStart is returned.
			if ( sourceRangeStart == sourceRangeEnd || destinationRangeStart == destinationRangeEnd )
				return destinationRangeStart;

			int sourceRange = sourceRangeEnd - sourceRangeStart;
            int sourceDistance = sourceValue - sourceRangeStart;
            // The ratio is not clamped, so a sourceValue outside the source range extrapolates
            // unless ensureInRange is set.
            double sourceRatio = (double)sourceDistance / (double)sourceRange;

            int destinationRange = destinationRangeEnd - destinationRangeStart;
            // Example: source 0..10, value 3, destination 100..200 gives ratio 0.3, distance 30,
            // result 130.
            int destinationDistance = (int)Math.Round(sourceRatio * destinationRange);

            int destinationValue = destinationRangeStart + destinationDistance;

			if ( ensureInRange )
			{
                // Min and max are taken because the destination range may run downward, as in
                // 200..100.
                int min = Math.Min(destinationRangeStart, destinationRangeEnd);
                int max = Math.Max(destinationRangeStart, destinationRangeEnd);

				destinationValue = Math.Max(destinationValue, min);
				destinationValue = Math.Min(destinationValue, max);
			}

            return destinationValue;
		}
		
		#endregion //InterpolateValue

		#region InterpolateValueInverted

		internal static int InterpolateValueInverted( int sourceRangeStart, int sourceRangeEnd, int sourceValue, int destinationRangeStart, int destinationRangeEnd, bool ensureInRange )
		{
			// Swapping the source ends reverses the mapping: with source 0..10, value 3 and
			// destination 100..200 the result is 170.
			return ToolbarsManagerUtilities.InterpolateValue( sourceRangeEnd, sourceRangeStart, sourceValue, 
				destinationRangeStart, destinationRangeEnd, ensureInRange );
		}

		#endregion //InterpolateValueInverted

		#region IsNullOrEmpty

		internal static bool IsNullOrEmpty( string value )
		{
			return ( value == null || value.Length == 0 );
		}

		#endregion IsNullOrEmpty

        #region ParseFormattedText

        internal static Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue ParseFormattedText(string rawText, bool throwError)
        {
            // A null or empty text gives null without parsing, whatever throwError says.
            if (null == rawText || 0 == rawText.Length)
                return null;

            System.Exception exc;
            Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue rtnVal = Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.Parse(rawText, Infragistics.Win.FormattedLinkLabel.ParsedFormattedTextValue.ValueType.AutoDetect, out exc);
			if (null == exc)
				return rtnVal;

			// The parse exception is rethrown only on request; otherwise a failed parse gives
			// null.
			if (throwError)
				throw exc;

			return null;
		}		

		#endregion //ParseFormattedText

        #region PointFromLParam

        /// <summary>
        /// Converts the mouse location packed in an LParam to a signed point.
        /// On multi-monitor machines the coordinates can be negative because they are relative to the origin of the primary monitor.
        /// </summary>
        /// <param name="lParam">LParam to convert</param>
        /// <returns>Point that LParam is mapped to in SIGNED space.</returns>
        internal static Point PointFromLParam(IntPtr lParam)
        {
            // Only the low 32 bits carry the point, and this also works where IntPtr is 64 bits
            // wide.
            int lParamAsInt = unchecked((int)lParam.ToInt64());
            // Casting each 16-bit half to short keeps the sign, so coordinates left of or above
            // the primary monitor come out negative.
            return new Point(unchecked((short)(lParamAsInt & 0xffff)),
                       unchecked((short)((lParamAsInt >> 16) & 0xffff)));
        }
        
        #endregion //PointFromLParam

        #region RefreshLastElementEntered

        // If a tool's appearance is changed from inside the MouseEnterElement or the
        // MouseLeaveElement events, the element would otherwise never receive the
        // corresponding mouse enter or mouse leave message.
        //
        internal static void RefreshLastElementEntered( Control ctrl )
        {
            IUltraControlElement ctrl2 = ctrl as IUltraControlElement;
            // Each link is checked in turn because controls that are not IUltraControlElement, or
            // that have nothing entered yet, have nothing to refresh.
            if ( null != ctrl2 
                && null != ctrl2.MainUIElement
                && null != ctrl2.MainUIElement.LastElementEntered )
                ctrl2.MainUIElement.RefreshLastElementEntered( );
        }

        #endregion // RefreshLastElementEntered

        #region SetActiveControl

        internal static void SetActiveControl( IContainerControl container, Control activeControl )
        {
			try
			{
				container.ActiveControl = activeControl;
			}
			catch ( System.Security.SecurityException )
			{
			}
        }

        #endregion // SetActiveControl

        #region SetControlCapture

        internal static void SetControlCapture( Control control, bool capture )
        {
            // Nothing is done when the capture state already matches, which avoids a needless
            // native call.
            if ( control.Capture == capture )
                return;

            if ( ! capture )
            {
                // Releasing capture has no fallback; only acquiring it falls back to the native
                // call when the security check fails.
                control.Capture = capture;
            }
            else
            {
                try
                {
                    control.Capture = capture;
                }
                catch ( System.Security.SecurityException )
                {
                    try
                    {
                        // SetCapture needs a window handle, so a control without one is left
                        // uncaptured.
                        if ( control.IsHandleCreated )
                            NativeWindowMethods.SetCaptureApi( control.Handle );
                    }
                    catch ( System.Security.SecurityException )
                    {
                    }
                }
            }
        }

        #endregion // SetControlCapture

        #region SetCursorPosition

        internal static void SetCursorPosition(Point screenPosition)
        {
            try
            {
                Cursor.Position = screenPosition;
            }
            catch (System.Security.SecurityException)
            {
                try
                {
                    NativeWindowMethods.SetCursorPosApi(screenPosition);
                }
                catch (System.Security.SecurityException)
                {
                }
            }
        }

        #endregion //SetCursorPosition

		#region SetParent

		/// <summary>
        /// Sets the parent of the control. Font based auto scaling of a container control is
        /// turned off while the parent is changed and restored afterwards.
		/// </summary>
		/// <param name="control"></param>
        /// <param name="newParent"></param>
        /// <seealso cref="System.Windows.Forms.Control.Parent"/>
		internal static void SetParent(Control control, Control newParent)
		{
			ContainerControl container = control as ContainerControl;

			if (container != null &&
				container.AutoScaleMode == AutoScaleMode.Font)
			{
				// Font scaling is turned off for the move, then set back to Font, so the container
				// keeps its mode.
				container.AutoScaleMode = AutoScaleMode.None;
				control.Parent = newParent;
				container.AutoScaleMode = AutoScaleMode.Font;
			}
			else
				control.Parent = newParent;
		}

		#endregion //SetParent

		#region ValidateKeyTip

		internal static void ValidateKeyTip( ref string keyTip )
		{
			if ( keyTip != null )
			{
				// A key tip may have at most three characters; longer ones throw, and the argument
				// name given is "value".
				if ( keyTip.Length > 3 )
					throw new ArgumentException( SR.GetString( "KeyTipTooLong" ), "value" );

				// An empty key tip is normalised to null, so callers only deal with null, not the
				// empty string.
				if ( keyTip.Length == 0 )
					keyTip = null;
			}
		}

		#endregion ValidateKeyTip

        #region VerifyPermission

        /// <summary>
        /// assert and demand permission
        /// </summary>
        /// <param name="permission">IPermission object</param>
        internal static void VerifyPermission( IStackWalk permission )
        {
			// The Assert is made here and the Demand in a separate method, so the Demand's stack
			// walk passes through this frame and stops at the assertion.
			if ( Utilities.CanAssert )
				permission.Assert();
            VerifyPermissionHelper( permission );
        }

		private static void VerifyPermissionHelper( IStackWalk permission )
        {
            permission.Demand();
        }

		#endregion // VerifyPermission

		// We should always check all the appearances' resolved properties in case one of the ___Def form ResolveAppearance
		// methods was not called.
		#region ResolveVistaMenuItemAppearanceDefaults

		internal static void ResolveVistaMenuItemAppearanceDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, PopupItemInfo info )
		{
			bool isActive = ( ( info & PopupItemInfo.Active ) != 0 );
			bool isSelected = ( ( info & PopupItemInfo.Selected ) != 0 );

			if ( isActive )
			{
				// Each default applies only when the property was requested and not already set,
				// and its flag is then cleared from requestedProps so later resolution does not
				// overwrite it. The XOR only clears the bit because the request check has just
				// proved it set.
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
					&& ( AppearancePropFlags.BackColor & requestedProps ) != 0 )
				{
					appearance.BackColor = WindowsVistaColorTable.Colors.MenuItemHighlightOverlayColor;
					requestedProps ^= AppearancePropFlags.BackColor;
				}
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor2 )
					&& ( AppearancePropFlags.BackColor2 & requestedProps ) != 0 )
				{
					appearance.BackColor2 = WindowsVistaColorTable.Colors.MenuItemHighlightOverlayColor2;
					requestedProps ^= AppearancePropFlags.BackColor2;
				}
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor )
					&& ( AppearancePropFlags.BorderColor & requestedProps ) != 0 )
				{
					appearance.BorderColor = WindowsVistaColorTable.Colors.MenuItemBorderHighlight;
					requestedProps ^= AppearancePropFlags.BorderColor;
				}
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 )
					&& ( AppearancePropFlags.BorderColor2 & requestedProps ) != 0 )
				{
					appearance.BorderColor2 = WindowsVistaColorTable.Colors.MenuItemBorderHighlight2;
					requestedProps ^= AppearancePropFlags.BorderColor2;
				}
			}

			// Checked after the active block, so on an item both active and selected the active
			// colors win because their flags are already cleared.
			if ( isSelected )
			{
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor )
					&& ( AppearancePropFlags.BackColor & requestedProps ) != 0 )
				{
					appearance.BackColor = Color.FromArgb( 230, 239, 244 );
					requestedProps ^= AppearancePropFlags.BackColor;
				}
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor )
					&& ( AppearancePropFlags.BorderColor & requestedProps ) != 0 )
				{
					appearance.BorderColor = Color.FromArgb( 211, 217, 233 );
					requestedProps ^= AppearancePropFlags.BorderColor;
				}
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.FontBold )
					&& ( AppearancePropFlags.FontBold & requestedProps ) != 0 )
				{
					appearance.FontData.Bold = DefaultableBoolean.True;
					requestedProps ^= AppearancePropFlags.FontBold;
				}
			}

			// If the item is active, we need to draw the back color in a rounded rectangle, even if its not selected.
			if ( isSelected || isActive )
			{
				if ( false == appearance.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle )
					&& ( AppearancePropFlags.BackGradientStyle & requestedProps ) != 0 )
				{
					appearance.BackGradientStyle = GradientStyle.Vertical;
					requestedProps ^= AppearancePropFlags.BackGradientStyle;
				}
			}
		}

		#endregion // ResolveVistaMenuItemAppearanceDefaults

		#region GetLocalizedShortcutString

		/// <summary>
		/// Returns the localized string of the specified Shortcut.
		/// </summary>
		/// <param name="shortcut">The Shortcut to localize.</param>
		/// <returns>
		/// The localized keys.
		/// </returns>
		public static string GetLocalizedShortcutString(Shortcut shortcut)
		{
			// Non-English cultures use the shared localized text; English uses the Keys
			// converter's own names.
			if (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName != "en")
				return Utilities.GetLocalizedShortcutString(shortcut);

			return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)shortcut);
		}

		#endregion //GetLocalizedShortcutString

		#region GetToolOwnerType

		/// <summary>
		/// Returns the type of the owner of a tool based on the specified owner object.
		/// </summary>
		/// <param name="toolOwner"></param>
		/// <returns></returns>
		public static ToolOwnerType GetToolOwnerType(object toolOwner)
		{
			// The order matters only where a type derives from another checked above it; anything
			// that matches nothing maps to None.
			if (toolOwner == null)
				return ToolOwnerType.None;
			
			if (toolOwner is UltraToolbarsManager)
				return ToolOwnerType.ToolbarsManager;
		
			if (toolOwner is UltraToolbar)
				return ToolOwnerType.Toolbar;
			
			if (toolOwner is PopupMenuTool)
				return ToolOwnerType.PopupMenu;
			
			if (toolOwner is RibbonGroup)
				return ToolOwnerType.RibbonGroup;
			
			if (toolOwner is ApplicationMenuFooterToolbar)
				return ToolOwnerType.ApplicationMenuFooterToolbar;
			
			if (toolOwner is ApplicationMenuLeftArea)
				return ToolOwnerType.ApplicationMenuLeftArea;
			
			if (toolOwner is ApplicationMenuRightArea)
				return ToolOwnerType.ApplicationMenuRightArea;
			
			if (toolOwner is MiniToolbar)
				return ToolOwnerType.MiniToolbar;
			
			if (toolOwner is NavigationToolbar)
				return ToolOwnerType.NavigationToolbar;
			
			if (toolOwner is QuickAccessToolbar)
				return ToolOwnerType.QuickAccessToolbar;
			
			if (toolOwner is RibbonTabItemToolbar)
				return ToolOwnerType.RibbonTabItemToolbar;
			
			if (toolOwner is NavigationMenu)
				return ToolOwnerType.ApplicationMenu2010NavigationMenu;
			else
				return ToolOwnerType.None;
		}

		#endregion // GetToolOwnerType

		#region DrawRegionedAreaForGlass

		/// <summary>
		/// Draws the specified element with a clip region so the drawing doesn't affect the glass region and draws
		/// the control with the glass region as the clip region.
		/// </summary>
		/// <param name="glassDockArea">The glass dock area.</param>
		/// <param name="element">The element to draw.</param>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> used for drawing.</param>
		/// <returns>True if the specified area uses a fancy glass region and that it was painted appropriately, false otherwise.</returns>
		public static bool DrawRegionedAreaForGlass(ISupportGlass glassDockArea, UIElement element,
			ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			if (null == glassDockArea || !glassDockArea.HasTransparentRegion)
				return false;

			Region transparentRegion = glassDockArea.TransparentRegion;

			using (Region clipRegion = element.Region)
			{
				// XOR removes the transparent glass part from the element area; the fill is then
				// limited to the bounds of what remains.
				clipRegion.Xor(transparentRegion);

				RectangleF boundsF = clipRegion.GetBounds(drawParams.Graphics);
				// The float bounds are cut to whole pixels, not rounded.
				Rectangle bounds = new Rectangle((int)(boundsF.Left), (int)(boundsF.Top), (int)(boundsF.Width), (int)(boundsF.Height));
				drawParams.DrawBackColor(bounds);
			}

			return true;
		}

		#endregion // DrawRegionedAreaForGlass

		#region PopulateMenuItemsCollection

		internal static void PopulateMenuItemsCollection( MenuItemsCollection menuItems, ToolsCollection tools, MenuItemBase[] oldMenuItems )
		{
			foreach ( ToolBase tool in tools )
			{
				if ( tool.VisibleResolved )
				{
					ToolBase actualTool = tool.UnderlyingTool;

					// A visible tool without an underlying tool is skipped; later tools,
					// the placeholder and the empty item are still added.
					if ( actualTool == null )
						continue;

					actualTool.AddMenuItems( tool, menuItems, oldMenuItems );
				}
			}

			// The new-tool placeholder is always added after the real tools, so it shows last.
			ToolBase toolPlaceholder = tools.NewToolPlaceHolder;

			if ( toolPlaceholder != null )
				toolPlaceholder.AddMenuItems( toolPlaceholder, menuItems, oldMenuItems );

			if ( menuItems.Count < 1 )
			{
				// Add a single empty menu item so a popup can still be shown
				// when there are no visible tools.
				//
				EmptyMenuItem item = new EmptyMenuItem( tools.Owner );
				menuItems.Add( item );
			}
		}

		#endregion // PopulateMenuItemsCollection

		#region DrawRegionedBackgroundImageForGlass

		/// <summary>
		/// Draws the background image only for background color region and also draws the background color outside of the background image region.
		/// </summary>
		/// <param name="glassDockArea">The ISupportGlass dock area.</param>
		/// <param name="element">The <see cref="UIElement"/>.</param>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"/> to use for drawing.</param>
		/// <returns>True if the area that the region paints to is a fancy glass region that was painted correctly, false otherwise.</returns>
		internal static bool DrawRegionedBackgroundImageForGlass(ISupportGlass glassDockArea, UIElement element,
			ref Infragistics.Win.UIElementDrawParams drawParams)
		{
			if (null == glassDockArea || !glassDockArea.HasTransparentRegion)
				return false;

			Region transparentRegion = glassDockArea.TransparentRegion;

			using (Region clipRegion = element.Region)
			{
				clipRegion.Xor(transparentRegion);

				RectangleF boundsF = clipRegion.GetBounds(drawParams.Graphics);
				Rectangle bounds = new Rectangle((int)(boundsF.Left), (int)(boundsF.Top), (int)(boundsF.Width), (int)(boundsF.Height));

				// When the border is not transparent, the image is laid out inside it; otherwise
				// it covers the whole element rect.
				Rectangle rectInsideBorders = drawParams.AppearanceData.BorderAlpha != Alpha.Transparent ?
					drawParams.Element.RectInsideBorders : drawParams.Element.Rect;

                drawParams.DrawImageBackground(ref drawParams.AppearanceData, rectInsideBorders, bounds, drawParams.Element.Enabled);
			}

			return true;
		}

		#endregion // DrawRegionedBackgroundImageForGlass

		#region SetAppearanceHolderCollection

		public static void SetAppearanceHolderCollection( AppearanceHolder holder, UltraToolbarsManager manager )
		{
			// An existing collection is never replaced, and a null manager leaves the holder as it
			// is.
			if ( null == manager || null != holder.Collection )
				return;

			holder.Collection = manager.Appearances;
		}

		#endregion // SetAppearanceHolderCollection

		#region ShouldToolbarsManagerRenderCustomGlassArea

		/// <summary>
		/// Determines whether UltraToolbarsManager should render custom glass area such as the caption glass area.
		/// </summary>
		/// <param name="formDisplayStyle">The <see cref="FormDisplayStyle"/>.</param>
		/// <returns></returns>
		public static bool ShouldToolbarsManagerRenderCustomGlassArea(FormDisplayStyle formDisplayStyle)
		{
			return formDisplayStyle == FormDisplayStyle.RoundedCorners || formDisplayStyle == FormDisplayStyle.StandardValidOSVersionOnly;
		}

		#endregion // ShouldToolbarsManagerRenderCustomGlassArea

		#region ResolveSplitMonitorAction

		internal static SplitMonitorAction ResolveSplitMonitorAction( MultiMonitorDropDownBehavior multiMonitorBehavior, SplitMonitorAction defaultSplitMonitorAction )
		{
			if ( multiMonitorBehavior == MultiMonitorDropDownBehavior.Default )
				return defaultSplitMonitorAction;

			// The cast relies on the non-Default members of MultiMonitorDropDownBehavior having
			// the same values as SplitMonitorAction.
			return (SplitMonitorAction)multiMonitorBehavior;
		}

		#endregion // ResolveSplitMonitorAction

		#endregion Methods
	}
}
