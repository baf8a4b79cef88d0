using Infragistics.Win.AppStyling;
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// PanelSplitterUIElement Class
	/// </summary>
	public class PanelSplitterUIElement : SplitterUIElement
	{
		/// <summary>
		/// PanelSplitterUIElement constructor
		/// </summary>
		/// <param name="parent">The parent UIElement</param>
		/// <param name="panel">Associated UltraStatusPanel.</param>
		public PanelSplitterUIElement( UIElement parent, UltraStatusPanel panel) : base( parent, true) 
		{
			if  (panel == null)
				throw new ArgumentNullException();

			this.PrimaryContext = panel;
		}
		
		/// <summary>
		/// Gets the border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
		{ 
			get 
			{ 
				return UIElementBorderStyle.None; 
			} 
		}

		/// <summary>
		/// Gets the associated panel.
		/// </summary>
		public UltraStatusPanel Panel 
		{ 
			get 
			{ 
				return this.PrimaryContext as UltraStatusPanel;
			} 
		}



		/// <summary>
		/// Gets the ultra status bar
		/// </summary>
		UltraStatusBar UltraStatusBar
		{
			get
			{
				return this.Control as UltraStatusBar;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the element's adjustment bar is drawn as the user is 
		/// dragging the device with the mouse. This property can be overridden by derived 
		/// <see cref="UIElement"/>s to customize the behavior. Defaults to <b>false</b>.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get
			{
				// Only the deferred style draws a moving bar; the immediate style resizes the
				// panel live in OnNewDeltaX instead.
				return ( this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred );
			}
		}
      
		/// <summary>
		/// Gets the <see cref="UIRole"/> for the element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole(this.Panel, StyleUtils.Role.PanelSplitter);
			}
		}
		/// <summary>
		/// This method is called to initialize a panel splitter that is 
		/// being reused. This should be called after the behavior of
		/// the panel splitter has been modified but before it is 
		/// added to the UI Element tree.
		/// </summary>
		/// <param name="panel">Associated UltraStatusPanel.</param>
		protected internal void Initialize( UltraStatusPanel panel )
		{
			if ( null == panel )
				throw new ArgumentNullException();

			this.PrimaryContext = panel;
		}

		/// <summary>
		/// Determines the range of adjustment for a point. This is called by the system when the element contains the point.
		/// </summary>
		/// <param name="point">The point to adjust.</param>
		/// <param name="range">[Out] The point adjustment range parameters.</param>
		public override void GetAdjustmentRange( System.Drawing.Point point, out UIElementAdjustmentRangeParams range )
		{
			base.GetAdjustmentRange( point, out range );
			
			// The drag bar is as wide as the gap between panels, so it covers the splitter area
			// exactly.
			range.leftRightAdjustmentBar.Width = this.UltraStatusBar.InterPanelSpacing;
         
			// Make sure that the panel won't get smaller than MinWidth pixels
			PanelUIElement panelUIElem = this.ControlElement.GetDescendant(typeof(PanelUIElement), this.Panel) as PanelUIElement;
			// If no element for this panel is in the tree, the base range stays unchanged and no
			// MinWidth limit is applied.
			if ( null == panelUIElem )
				return;
			// Negative, because dragging left shrinks the panel. Example: Rect.Width 120 with
			// MinWidth 20 allows the splitter to move at most 100 pixels left.
			range.maxDeltaLeft = -( ( panelUIElem.Rect.Width - this.Panel.MinWidth ) );
		}

		/// <summary>
		/// Performs the adjustment. This is called at the end of an adjustment gesture to commit the final adjustment customizations to the resizable data structure..
		/// </summary>
		/// <param name="delta">The adjustment delta.</param>
		public override void ApplyAdjustment( System.Drawing.Point delta )
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel   = this.Panel;
			if ( null == statusBar || null == panel)
				return;

			// don't set the width if we were adjusting using the immediate style
			// since we have already set the width
			//
			if ( statusBar.ResizeStyle != ResizeStyle.Immediate )
				panel.Width = panel.Width + delta.X;

            PanelEventArgs e = new PanelEventArgs(panel);

            // AfterDragResize fires in both modes and always after the width has been set.
            statusBar.FireEvent(StatusBarEventIds.AfterDragResize, e);

			// The base call is skipped in immediate mode, so the delta is never applied a second
			// time.
			if ( statusBar.ResizeStyle == ResizeStyle.Immediate )
				return;

			base.ApplyAdjustment(delta);
		}

		/// <summary>
		/// Gets the cursor to be shown when the element is in the position to be adjusted.
		/// </summary>
		/// <param name="point">The adjustment point.</param>
		/// <returns>The <see cref="Cursor"/> to be shown when the element is in adjusting position.</returns>
		public override Cursor GetAdjustableCursor( System.Drawing.Point point ) 
		{
			return System.Windows.Forms.Cursors.VSplit;
		}


		#region OnNewDeltaX
		/// <summary>
		/// Raised when there is a change to the deltaX in the mouse move by the user.
		/// </summary>
		/// <param name="newDeltaX">The value that the delta has been adjusted to.</param>
		protected override void OnNewDeltaX(int newDeltaX)
		{
			base.OnNewDeltaX( newDeltaX );

			if ( this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred )
				return;

			// Do nothing if the new delta is the same as the last time around. So passing
			// the transition between the vertical splitter not being adjusting to it being 
			// adjusted.
			//
			if ( newDeltaX == lastDelta )
				return;
            
			// newDeltaX is measured from where the drag began, so only the change since the last
			// call is added. Example: deltas 5 then 8 add 5 and then 3.
			if (lastDelta == int.MinValue)
				Panel.Width += newDeltaX;
			else
				Panel.Width += ( newDeltaX - lastDelta );

			lastDelta = newDeltaX;

			// The siblings have to be re-laid out, because changing this panel's width moves the
			// panels after it.
			base.Parent.DirtyChildElements();

			// Update repaints at once so the panel follows the mouse during the drag.
			this.Control.Update();
		}

		/// <summary>
		/// int.MinValue means no delta has been applied yet in the current drag. It is reset at the start of
		/// each adjustment.
		/// </summary>
		int lastDelta = int.MinValue;

		/// <summary>
		/// This method will transition the element into the adjusting state and toggle adjusting 
		/// mode of the root element.
		/// </summary>
		/// <param name="isUpDownAdjustment">Is element going to be adjusted in the vertical direction.</param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder">Is vertical adjustment point is in the bottom border area.</param>
		/// <param name="isLeftRightAdjustment">Is element going to be adjusted in the horizontal direction.</param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder">Is horizontal adjustment point is in the right border area.</param>
		protected override void OnElementAdjustmentStart( bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, 
			bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder ) 
		{
			// The reset has to happen before the base call, in case the base starts sending delta
			// notifications right away.
			lastDelta = int.MinValue;

			base.OnElementAdjustmentStart( isUpDownAdjustment, initialUpDownAdjustmentPointInBottomBorder, 
				isLeftRightAdjustment, initialLeftRightAdjustmentPointInRightBorder );
		}
		#endregion // OnNewDeltaX
   
		/// <summary>
		/// Initializes the appearance.
		/// </summary>
		/// <param name="appearance">Appearance</param>
		/// <param name="requestedProps">Requested Props</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
		}


		/// <summary>
		/// Overridden. Suppresses the themed drawing of the splitter.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns>Always returns true.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Return true to indicate that we handled the border.
			return true;
		}

		/// <summary>
		/// OnDoubleClick
		/// </summary>
		/// <param name="adjustableArea">Boolean flag that indicates whether the mouse click occurred on the adjustable area.</param>
		protected internal override void OnDoubleClick( bool adjustableArea)
		{
			// Auto-sizing on double-click only happens when the click was on the adjustable area
			// of a splitter that can be adjusted.
			if ( adjustableArea && this.Adjustable )
			{
				UltraStatusBar statusBar = this.UltraStatusBar;
				UltraStatusPanel panel   = this.Panel;
				if ( null != statusBar && null != panel)
				{
					CancelablePanelEventArgs e = new CancelablePanelEventArgs( panel );
					statusBar.FireEvent( StatusBarEventIds.BeforeAutoSizePanel, e );
					// If a handler cancels BeforeAutoSizePanel, the width is left alone and
					// AfterAutoSizePanel is not raised.
					if ( !e.Cancel )
					{
						panel.Width = panel.AutoSizeWidth;
						statusBar.FireEvent( StatusBarEventIds.AfterAutoSizePanel, new PanelEventArgs( panel ) );
					}
				}
			}
			// The base handling runs whether or not the auto-size happened or was cancelled.
			base.OnDoubleClick( adjustableArea );
		}

		/// <summary>
		/// Draws the elements backcolor.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// do not draw anything
		}

		/// <summary>
		/// Determines whether adjustment can begin.
		/// </summary>
		/// <param name="e">Mouse event args.</param>
		/// <returns></returns>
		protected override bool CanStartAdjustment( MouseEventArgs e )
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel   = this.Panel;
			if ( null == statusBar || null == panel)
				return false;

			CancelablePanelEventArgs ce = new CancelablePanelEventArgs( panel );
			statusBar.FireEvent( StatusBarEventIds.BeforeDragResize, ce );
			
			// A handler that cancels BeforeDragResize stops the drag before it starts, so no
			// adjustment events follow.
			return !ce.Cancel;
		}    
	}
}
