using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// A UIElement that provides sizing.
	/// </summary>
	public class SizeGripUIElement: UIElement
	{
		#region Constants
		/// <summary>
		/// The default width
		/// </summary>
		public const int DefaultWidth = 16;
		#endregion //Constants

		#region Member Variables
        private System.Windows.Forms.AccessibleObject accessibleObject;
		#endregion //Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="SizeGripUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent of the element</param>
		public SizeGripUIElement(UIElement parent) : base(parent)
		{
		}
		#endregion //Constructor

		#region Base Class Overrides		
	
		#region StatusBar
		/// <summary>
		/// Returns the <see cref="UltraStatusBar"/> instance to which this element is associated
		/// </summary>
		public UltraStatusBar StatusBar
		{
			get { return this.Control as UltraStatusBar; }
		}
		#endregion //StatusBar

		#region Cursor
		/// <summary>
		/// Returns the cursor that should be used when the mouse is over this element.
		/// </summary>
		public override System.Windows.Forms.Cursor Cursor
		{
			get
			{
				// The diagonal sizing cursor appears only when the status bar can resize its
				// container.
				if (this.StatusBar != null && this.StatusBar.CanResizeContainer())
					return System.Windows.Forms.Cursors.SizeNWSE;

				return base.Cursor;
			}
		}
		#endregion //Cursor

		#region IsAccessibleElement
		/// <summary>
		/// Indicates whether the element is considered by the AccessibilityInstance
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		} 
		#endregion //IsAccessibleElement

		#region AccessibilityInstance
		/// <summary>
		/// Returns the object resonsible for handling accessibility for this element.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				// The accessible object is created once and reused after that. This assumes the
				// element is attached to an UltraStatusBar.
				if (this.accessibleObject == null)
					this.accessibleObject = this.StatusBar.CreateAccessibilityInstance(this);

				return this.accessibleObject;
			}
		}
		#endregion //AccessibilityInstance

		#region UIRole
		/// <summary>
		/// Returns the <see cref="UIRole"/> for the element.
		/// </summary>
		public override UIRole UIRole
		{
			get 
			{ 
				return StyleUtils.GetRole( this.StatusBar, StyleUtils.Role.SizeGrip ); 
			}
		}
		#endregion //UIRole

		#region DrawTheme
		/// <summary>
		/// Draws the background image for this element.
		/// </summary>
		/// <param name="drawParams">
		/// A <see cref="UIElementDrawParams"/> instance describing the parameters for drawing an element.
		/// </param>
		protected override bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			// If the gripper pane cannot be drawn with themes, false is returned so the non-themed
			// drawing runs. The gripper is drawn only on top of a themed pane.
			if ( !XPThemes.StatusBar.DrawStatusBarItem(
					ThemedStatusBar.StatusBarItem.GripperPane,
					ref drawParams, this.Rect, drawParams.InvalidRect) )
			{
				return false;
			}

			XPThemes.StatusBar.DrawStatusBarItem(
				ThemedStatusBar.StatusBarItem.Gripper,
				ref drawParams, this.Rect, drawParams.InvalidRect);

			return true;
		}
		#endregion //DrawTheme

		#region DrawForeground
		/// <summary>
		/// Draws the businessobject to the “drawParams.Graphics” utilizing the appropriate DrawText member
		/// </summary>
		/// <param name="drawParams">
		/// A <see cref="UIElementDrawParams"/> instance describing the parameters for drawing an element.
		/// </param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{			
			UltraStatusBar statusBar = this.StatusBar;

			// With no status bar, VisualStudio2010 is used, which falls through to the standard
			// ControlPaint size grip.
			ViewStyle viewStyle = statusBar != null ? statusBar.ViewStyleResolved : ViewStyle.VisualStudio2010; 

			if ( viewStyle == ViewStyle.Office2003 ||
				 viewStyle == ViewStyle.VisualStudio2005 ||
				 viewStyle == ViewStyle.Office2007 )
			{
				this.DrawGripper( drawParams );
				return;
			}
						
			// The back color has its alpha blend applied before the standard size grip is painted.
			Color backColor = drawParams.GetAlphaBlendColor( drawParams.AppearanceData.GetBackColor( this.Enabled ) );
			ControlPaint.DrawSizeGrip( drawParams.Graphics, backColor, this.Rect );
		}
		#endregion //DrawForeground

		#region OnMouseDown
		/// <summary>
		/// This method is called whenever the MouseDown is captured at a UIElement, and is called before any mouse up or mouse down processing takes place.
		/// </summary>
		/// <param name="e">The mouse arguments</param>
		/// <param name="adjustableArea">
		/// <b>true</b> if the mouse is located over an adjustable area. 
		/// See <see cref="UIElement.GetAdjustableArea"/> for more info.
		/// </param>
		/// <param name="captureMouseForElement">
		/// If captureMouseForElement is set to true, that element will receive all mouse notifications (up and down), before any processing, for as long as the button remains down
		/// </param>
		/// <returns>
		/// <b>true</b>, if further processing of the mouse event should stop. Otherwise, <b>false</b>.
		/// </returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// If the container resize has started, the mouse-down is handled here and the base
			// processing is skipped.
			if (this.ResizeForm(e))
				return true;

			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
		}
		#endregion //OnMouseDown

		#region Navigate
		/// <summary>
		/// Returns the accessibility object in the requested direction.
		/// </summary>
		/// <param name="navdir">A <see cref="System.Windows.Forms.AccessibleNavigation"/> value specifying direction to navigate</param>
		/// <returns>An AccessibleObject representing the next accessibile element requested.</returns>
		public override System.Windows.Forms.AccessibleObject Navigate(System.Windows.Forms.AccessibleNavigation navdir)
		{
			if (navdir == System.Windows.Forms.AccessibleNavigation.Left ||
				navdir == System.Windows.Forms.AccessibleNavigation.Previous)
			{
				UltraStatusBar statusBar = this.StatusBar;

				if (statusBar != null && statusBar.Panels.Count > 0)
					return statusBar.Panels[statusBar.Panels.Count - 1].AccessibilityObject;
			}

			return base.Navigate(navdir);
		}
		#endregion //Navigate
		#endregion //Base Class Overrides

		#region Methods

		#region Private

		#region DrawGripper
		private void DrawGripper( UIElementDrawParams drawParams )
		{
			// Dark and light dots are drawn; Office2007 takes both colors from its color table.
			bool isOffice2007 = this.StatusBar.ViewStyleResolved == ViewStyle.Office2007;

			Color darkColor = isOffice2007 ?
				Office2007ColorTable.Colors.StatusBarGrabHandleDarkSquare :
				this.StatusBar.MSColors.GrabHandleDarkSquare;
			
			Color lightColor = isOffice2007 ?
				Office2007ColorTable.Colors.StatusBarGrabHandleLightSquare :
				Color.White;

			Rectangle borderRect = this.RectInsideBorders;

			Brush darkBrush = Utilities.CreateSolidBrush( darkColor );
			Brush lightBrush = Utilities.CreateSolidBrush(lightColor);

			int left = borderRect.X;
			int top = borderRect.Y;

			const int itemSize = 4;

			// We draw the dots starting from the bottom left up to the right top
			// corner of the resizable area.
			//			
			left = borderRect.Right - itemSize - 1;
			top = borderRect.Bottom - itemSize - 1;

			int col = 1;
			int row = 3;

			while ( row > 0 )
			{
				// The light square is offset by one pixel and drawn before the dark one, so it
				// shows as a highlight.
				drawParams.Graphics.FillRectangle( lightBrush, left + 1, top + 1, 2, 2 );
				drawParams.Graphics.FillRectangle( darkBrush, left, top, 2, 2 );

				top -= 4;
				col++;

				// A column ends when it has its dot count or the next dot would cross the top
				// border. A short grip can therefore draw fewer dots.
				if ( col > row || top < borderRect.Top + 1 )
				{
					// Move to the next row.
					//
					col = 1;
					row--;

					left -= 4;
					top = borderRect.Bottom - itemSize - 1;
				}
			}

			// The brushes are disposed only when drawing finishes normally. An exception during
			// drawing would skip this.
			darkBrush.Dispose();
			lightBrush.Dispose();
		}
		#endregion //DrawGripper

		#region ResizeForm
		private bool ResizeForm(
			System.Windows.Forms.MouseEventArgs e)
		{
			// Only a left-button press starts resizing the container.
			if ( (e.Button & System.Windows.Forms.MouseButtons.Left) == 0 )
				return false;

			UltraStatusBar statusBar = this.Control as UltraStatusBar;
			if (statusBar == null)
				return false;

			if (!statusBar.CanResizeContainer())
				return false;
			
			System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();

			// A handler that cancels BeforeDragSizeGrip stops the resize, and the normal
			// mouse-down handling runs instead.
			statusBar.FireEvent(StatusBarEventIds.BeforeDragSizeGrip, ce);

			if (ce.Cancel)
				return false;

			Control parent = this.Control.Parent;
			// Capture is released before the resize starts, so the control does not keep the mouse
			// while the parent is being resized.
			this.Control.Capture = false;
			System.Windows.Forms.Cursor.Current = Cursors.SizeNWSE;

			IntPtr res = Infragistics.Win.UltraWinStatusBar.NativeWindowMethods.StartContainerResize(parent, 17);

			// A zero result is taken to mean the resize was handled, so further mouse processing
			// stops.
			return res == IntPtr.Zero;
		}
		#endregion //ResizeForm        

		#endregion //Private

		#region Protected
		
		#region InitAppearance
		/// <summary>
		/// Protected method.  Initializes the the appearance structure with values from the item and the Control's default appearance.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> object to initialize.</param>
		/// <param name="requestedProps"><see cref="AppearancePropFlags"/> requested.</param>
		protected override void InitAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			UltraStatusBar statusBar = this.StatusBar;

			// Resolve the role's appearance if the resolution order uses the style.
			//
			if ( statusBar != null )
			{
				UIRole uiRole = this.UIRole;

				if ( uiRole != null )
				{
					ResolutionOrderInfo orderInfo = Infragistics.Win.AppStyling.ComponentRole.GetResolutionOrderInfo( this.GetComponentRole() );

					if ( orderInfo.UseStyleBefore || orderInfo.UseStyleAfter )
						uiRole.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
				}
			}

			// Make sure the resizing area's back color is drawn transparent.
			//
			if ( 0 != (AppearancePropFlags.BackColorAlpha & requestedProps ) )
			{
				appearance.BackColorAlpha = Alpha.Transparent;
				// XOR clears the flag, which is known to be set, so the base does not resolve it
				// again.
				requestedProps = requestedProps ^ AppearancePropFlags.BackColorAlpha;
			}

			// The themed element is drawn transparent unless the standard view style is used.
			//
			if ( 0 != (requestedProps & AppearancePropFlags.ThemedElementAlpha) &&
				statusBar.ViewStyleResolved != ViewStyle.Standard )
			{
				appearance.ThemedElementAlpha = Alpha.Transparent;
				requestedProps = requestedProps ^ AppearancePropFlags.ThemedElementAlpha;
			}

			// If a background image is requested, its flag is cleared and ForegroundAlpha is left
			// untouched. Only when there is no image request is the foreground made transparent.
			if ( 0 != ( requestedProps & AppearancePropFlags.ImageBackground ) )
			{
				requestedProps = requestedProps ^ AppearancePropFlags.ImageBackground;
			}
			else if ( 0 != ( requestedProps & AppearancePropFlags.ForegroundAlpha ) )
			{
				appearance.ForegroundAlpha = Alpha.Transparent;
				requestedProps = requestedProps ^ AppearancePropFlags.ForegroundAlpha;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region DrawImage
		/// <summary>
		/// Draws the UIElements alphatransparent picture to the “drawParams.Graphics” .
		/// </summary>
		/// <param name="drawParams">
		/// A <see cref="UIElementDrawParams"/> instance describing the parameters for drawing an element.
		/// </param>
		protected override void DrawImage(ref UIElementDrawParams drawParams)
		{
			System.Drawing.Image image = drawParams.AppearanceData.GetImage(null);

			drawParams.DrawImage(image, this.rectValue, false, null);
		}
		#endregion //DrawImage

		#endregion //Protected

		#endregion Methods

		#region SizeGripAccessibleObject

        /// <summary>
        /// Provides accessibility support for sizegrip
        /// </summary>
        public class SizeGripAccessibleObject : UIElementAccessibleObject
        {
            /// <summary>
            /// Creates a new instance of the sizegrip accessible object.
            /// </summary>
            public SizeGripAccessibleObject(SizeGripUIElement element) : base(element, Shared.SR.GetString("AccessibleName_SizeGrip"), Shared.SR.GetString("AccessibleDesc_SizeGrip"))
            {
            }

            /// <summary>
            /// Gets the role of the sizegrip accessible object
            /// </summary>
            public override AccessibleRole Role
            {
                // Reports the Grip role to accessibility clients.
                get { return AccessibleRole.Grip; }
            }
        } 
        #endregion //SizeGripAccessibleObject

    }
}
