using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Notifications;
using Infragistics.Win.UltraWinProgressBar;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// UIElement class that represents a single status bar panel.
	/// </summary>
	public class PanelUIElement : AdjustableUIElement
	{
		/// <summary>
		/// Tab stops for the position styles, 20 pixels apart.
		/// </summary>
		private static readonly float[] DefaultTabStops = new float[] { 20f, 20f, 20f };
		private ImageAndTextUIElement imageAndtextElement = null;
		private System.Windows.Forms.MouseEventArgs lastMouseDown = null;
		/// <summary>
		/// -1 means no delta has been applied yet in the current drag.
		/// </summary>
		private int lastDelta = -1;
		
		/// <summary>
		/// Initializes a new <see cref="PanelUIElement" />.
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="panel"><see cref="UltraStatusPanel"/> that is represented by the element</param>
		public PanelUIElement
		(
			UIElement		parent,
			UltraStatusPanel panel 
		) : base( parent, true, false )
		{
			if ( panel == null )
				throw new ArgumentNullException();

			this.PrimaryContext = panel;
		}

		/// <summary>
		/// For internal use only!
		/// </summary>
		/// <returns>The UI automation provider of the panel</returns>
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
		{
			// The provider belongs to the panel, so it is the same object however often the
			// element is rebuilt.
			return this.Panel.GetUiaProviderStub().Provider;
		}
			

		/// <summary>
		/// Returns a <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/> that provides access to accessibility information about uielements. 
		/// </summary>
		public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				return this.CreateUIAutomationProvider();
			}
		}

		/// <summary>
		/// If a UIElement type supports UIAutomation, the IsUiaElement property should be overridden to return true.
		/// </summary>
		public override bool IsUiaElement
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns the panel related to the UIElement
		/// </summary>
		public UltraStatusPanel Panel
		{
			get
			{
				return this.PrimaryContext as UltraStatusPanel;
			}
		}

		/// <summary>
		/// UltraStatusBar instance on which the element instance is used
		/// </summary>		
		private UltraStatusBar UltraStatusBar
		{
			get
			{
				return this.Control as UltraStatusBar;
			}
		}

		/// <summary>
		/// Gets the border style to use when the Borders flags says to draw borders.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.Panel.BorderStyleResolved;
			}
		}

		private ImageAndTextUIElement ImageAndTextElement
		{
			get
			{
				// The shared text element is created again after disposal; otherwise only its
				// provider is refreshed to the current status bar.
				if ( this.imageAndtextElement == null ||
					 this.imageAndtextElement.Disposed )
				{
					this.imageAndtextElement = new ImageAndTextUIElement( this.UltraStatusBar, this );
				}
				else
					this.imageAndtextElement.InitProvider( this.UltraStatusBar );

				return this.imageAndtextElement;
			}
		}

		/// <summary>
		/// Returns true to be notified when the mouse hovers over the element for tooltips.
		/// </summary>
		protected override bool WantsMouseHoverNotification
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Determines whether child elements should be clipped at our client area.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Returns true if the element is enabled.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				UltraStatusPanel panel = this.Panel;

				// A disabled panel disables the element; a disposed panel falls back to the base
				// state.
				if ( panel != null && !panel.Disposed && !panel.Enabled )
					return false;

				return base.Enabled;
			}
		}

		/// <summary>
		/// Indicates whether the element is used as an accessible object.
		/// If object that returns true is the only child of its parent 
		/// then parent passes in the information about itself instead of this object
		/// </summary>
		public override bool IsAccessibleElement
		{ 
			get 
			{ 
				return true;
			}
		}

		/// <summary>
		/// Returns a reference to the <see cref="AccessibleObject"/> associated with the element for accessibility support.
		/// </summary>
		public override System.Windows.Forms.AccessibleObject AccessibilityInstance
		{
			get
			{
				return this.Panel.AccessibilityObject;
			}
		}

        /// <summary>
        /// Gets or sets the <see cref="Infragistics.Win.AppStyling.UIRole">UIRole</see> describing the purpose of the control.
        /// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
        {
            get { return this.Panel.UIRole; }
        }

		/// <summary>
		/// Initialize element data from UltraStatusPanel.
		/// </summary>
		/// <param name="panel">UltraStatusPanel from which the element data will be initialized.</param>
		protected internal void Initialize( UltraStatusPanel panel )
		{
			if ( panel == null )
				throw new ArgumentNullException();

			// Rebinds a reused element to another panel without constructing a new one.
			this.PrimaryContext = panel;
		}

		/// <summary>
		/// Draws the element using a theme.
		/// </summary>
		/// <param name="drawParams">The <see cref="UIElementDrawParams"></see> that is being used to draw.</param>
		/// <returns>True if the element was drawn.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// Themed drawing is used only with the Standard view style; returning false lets the
			// element draw itself.
			if ( this.UltraStatusBar != null && this.UltraStatusBar.ViewStyleResolved != ViewStyle.Standard )
				return false;

			return XPThemes.StatusBar.DrawStatusBarItem( 
				Infragistics.Win.ThemedStatusBar.StatusBarItem.Pane, 
				ref drawParams, 
				this.Rect, 
				drawParams.InvalidRect );
		}

		/// <summary>
		/// Called to initialize the element's appearance.
		/// </summary>
		/// <param name="appearance">Appearance data to be initialized.</param>
		/// <param name="requestedProps">The properties to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.Panel == null )
				return;

			this.Panel.ResolveAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Called when its time to create, position and size child elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
            Rectangle borderRect = this.RectInsideBorders;

			UltraStatusPanel uiPanel = this.Panel;            
            if (uiPanel == null || uiPanel.Disposed)
                return;

            // Padding is removed from both sides, so Padding.Width 2 shrinks the content width by
            // 4.
            borderRect.Inflate(-uiPanel.Padding.Width, -uiPanel.Padding.Height);

            // This method can be reentrant, which allows a child element to 
            // get populated more than once (depending on subsequent code),
            // so we need to make sure that we move the child collection
            // to a different instance to avoid duplicates.
            UIElementsCollection oldElements = this.childElementsCollection;
            this.childElementsCollection = null;

            switch (uiPanel.Style)
            {
                case PanelStyle.ControlContainer:
                    {
                        // A hosted control is moved onto the content rectangle instead of being
                        // drawn as a child element. With no control set, the panel is left with no
                        // children.
                        if (uiPanel.Control != null)
                        {
                            uiPanel.Control.Bounds = borderRect;
                            return;
                        }

                        break;
                    }

                case PanelStyle.Button:
                    {
                        // An existing button element is reused so its state survives the
                        // re-layout.
                        PanelButtonUIElement panelButtonUIElement =
                            ExtractExistingElement(oldElements, typeof(PanelButtonUIElement), true)
                            as PanelButtonUIElement;

                        if (panelButtonUIElement == null)
                            panelButtonUIElement = new PanelButtonUIElement(this.UltraStatusBar, this);

                        panelButtonUIElement.ImageAndTextElement.ImageElement.ColorMaps =
                            this.UltraStatusBar.GetTransparentColorMap(uiPanel);
                        panelButtonUIElement.ButtonType = UIElementButtonType.ButtonElement;
                        panelButtonUIElement.Style = this.UltraStatusBar.ButtonStyleButtonPanel;

                        panelButtonUIElement.Rect = borderRect; 						
                        this.ChildElements.Add(panelButtonUIElement);
                        return;
                    }

                case PanelStyle.StateButton:
                    {
                        PanelButtonUIElement panelButtonUIElement =
                            ExtractExistingElement(oldElements, typeof(PanelButtonUIElement), true)
                            as PanelButtonUIElement;

                        if (panelButtonUIElement == null)
                            panelButtonUIElement = new PanelButtonUIElement(this.UltraStatusBar, this);

                        panelButtonUIElement.ImageAndTextElement.ImageElement.ColorMaps =
                            this.UltraStatusBar.GetTransparentColorMap(uiPanel);
                        panelButtonUIElement.ButtonType = UIElementButtonType.CheckButtonElement;
                        panelButtonUIElement.Style = this.UltraStatusBar.ButtonStyleStateButtonPanel;
                        // The check state is taken from the panel on every layout, so the panel's
                        // Checked value wins over the element's own state.
                        panelButtonUIElement.InitializeCheckState(uiPanel.Checked);

                        panelButtonUIElement.Rect = borderRect; 						
                        this.ChildElements.Add(panelButtonUIElement);
                        return;
                    }

                case PanelStyle.CharacterPosition:
                case PanelStyle.CursorPosition:
                    // Always position the text element, even if the text is an empty string.
                    {
                        this.ImageAndTextElement.Rect = borderRect;
                        this.ImageAndTextElement.ImageElement.ColorMaps =
                            this.UltraStatusBar.GetTransparentColorMap(uiPanel);
                        // Position panels use a 20-pixel first tab and 20-pixel tab stops, so
                        // tab-separated parts line up in columns.
                        this.ImageAndTextElement.TextElement.FirstTabOffset = 20;
                        this.ImageAndTextElement.TextElement.TabStops = DefaultTabStops;

                        this.ChildElements.Add(this.ImageAndTextElement);
                    }
                    break;

                case PanelStyle.AutoStatusText:
                case PanelStyle.Date:
                case PanelStyle.KeyState:
                case PanelStyle.Text:
                case PanelStyle.Time:
                    // Always position the text element even if the text element is an empty
                    // string.
                    // 
                    {
                        this.ImageAndTextElement.ImageElement.ColorMaps =
                            this.UltraStatusBar.GetTransparentColorMap(uiPanel);
                        this.ImageAndTextElement.Rect = borderRect;
                        // -1 clears any tab offset left over from an earlier style, because the
                        // text element is shared across styles.
                        this.ImageAndTextElement.TextElement.FirstTabOffset = -1;
                        this.ChildElements.Add( this.ImageAndTextElement );
                    }
                    break;

                case PanelStyle.Progress:
                    {
                        ProgressBarUIElement progressBarUIElement =
                            ExtractExistingElement(oldElements, typeof(ProgressBarUIElement), true)
                            as ProgressBarUIElement;

                        // An existing progress element is reused and given the panel's current
                        // progress data.
                        if (progressBarUIElement == null)
                            progressBarUIElement = new ProgressBarUIElement(this, uiPanel.ProgressBarInfo);
                        else
                            progressBarUIElement.Initialize(uiPanel.ProgressBarInfo);

                        progressBarUIElement.Rect = borderRect;						
                        this.ChildElements.Add(progressBarUIElement);
                    }
                    break;

                case PanelStyle.Marquee:

                    // A marquee whose text has scrolled out of view gets no child, so nothing is
                    // drawn.
                    if ( this.Panel.MarqueeInfo.IsItemVisible )
                    {
                        this.ImageAndTextElement.ImageElement.ColorMaps =
                            this.UltraStatusBar.GetTransparentColorMap(uiPanel);
                        // The text rectangle is the scrolled position inside the content area, not
                        // the content area itself.
                        this.ImageAndTextElement.Rect = this.Panel.MarqueeInfo.GetDisplayRectangle(borderRect);
                        this.ChildElements.Add(this.ImageAndTextElement);
                    }

                    break;

                case PanelStyle.MDIList:
                    // Pass in the oldElements so existing buttons can be reused.
                    //
                    this.AddMDIButtons(oldElements, borderRect);
                    break;
            }
		}

		private void AddMDIButtons( UIElementsCollection oldElements, Rectangle workRect )
		{
			// A panel with no usable width gets no MDI buttons at all.
			if ( workRect.Width <= 0 )
				return;

			Form parentForm = null;

			UltraStatusPanel panel = this.Panel;
			// A Form assigned to the panel's Control takes precedence over the status bar's parent
			// form as the MDI container.
			if ( panel != null && panel.Control is Form )
				parentForm = panel.Control as Form;
			else
                parentForm = this.UltraStatusBar.ParentForm;

			if ( parentForm == null || !parentForm.IsMdiContainer )
				return;
        
			Form [] childForms = parentForm.MdiChildren;

			if ( childForms == null || childForms.Length < 1 )
				return;

			// Only visible children take part in the width split, so hidden ones get no button and
			// no space.
			int visibleChildCount = 0;
			foreach ( System.Windows.Forms.Form form in childForms )
			{
				if (form.Visible)
					visibleChildCount ++;
			}
			if ( visibleChildCount < 1 )
				return;

			// Equal share of the work width per visible child; for example 250 pixels and 3
			// visible children give 83 each.
			int designWidth		= workRect.Width / visibleChildCount;
			// Pixels left over after the equal split; 250 % (83 * 3) gives 1. When the share is 0
			// (width narrower than the child count) every pixel counts as extra, so the first
			// buttons get 1 pixel each.
			int extraPixels		= designWidth  == 0 ? 
				workRect.Width : (int)( workRect.Width % ( designWidth * visibleChildCount ) );

			// Buttons are capped at 100 pixels wide, and the leftover pixels are dropped, so the
			// buttons no longer fill the whole width.
			if ( designWidth > 100 )
			{
				designWidth = 100;
				extraPixels = 0;
			}

			// The active MDI child determines which button is drawn checked.
			Form activeForm = parentForm.ActiveMdiChild;

			UltraStatusBar statusBar = this.UltraStatusBar;

			foreach ( System.Windows.Forms.Form form in childForms )
			{
				if (form.Visible)
				{
                    // Each pass takes one more button out of the old collection, whatever form it
                    // showed before, and rebinds it to the current form below.
                    MDIButtonUIElement byForm =
                        ExtractExistingElement(oldElements, typeof(MDIButtonUIElement), true)
                        as MDIButtonUIElement;

					if ( byForm == null )
						byForm = new MDIButtonUIElement( activeForm == form, statusBar, this ) ;
					else
						byForm.InitializeCheckState( activeForm == form );

					byForm.Form = form;
					byForm.ImageAndTextElement.TextElement.TrackCharactersRendered = true;

					// The first extraPixels buttons are one pixel wider so the total matches the
					// work width; in the 250 by 3 example the widths are 84, 83 and 83.
					if ( extraPixels > 0 )
					{
						// Added an extra pixel to avoid 'holes' in the button bar
						// caused by designWidth not being always an integer
						//
						byForm.Rect	= new Rectangle( workRect.Left, workRect.Top, designWidth + 1, workRect.Height );
						extraPixels--;

						workRect.X		+= designWidth + 1;
						workRect.Width	-= designWidth + 1;
					}
					else
					{
						byForm.Rect	= new Rectangle( workRect.Left, workRect.Top, designWidth, workRect.Height );
						workRect.X		+= designWidth;
						workRect.Width	-= designWidth;
					}

					this.ChildElements.Add( byForm );

					// No room is left for further buttons; the remaining forms get no button.
					if ( workRect.Width <= 0 )
						break;
				}
			}
		}

		/// <summary>
		/// OnMouseHover
		/// </summary>
		/// <remarks>
		/// This method is called when the control has received notification from Application.AddMessageFilter 
		/// that the mouse has hovered within the control
		/// </remarks>
		protected internal override void OnMouseHover()
		{
			base.OnMouseHover();
			
			// The panel tooltip is shown after the base hover handling has run.
			this.UltraStatusBar.DisplayPanelToolTip( this.Panel );
		}

		/// <summary>
		/// Called when the mouse leaves the element's rect. 
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			// The tooltip is hidden before the base leave handling runs.
			this.UltraStatusBar.HidePanelToolTip();

			base.OnMouseLeave ();
		}

		/// <summary>
		/// OnDoubleClick
		/// </summary>
		/// <remarks>
		/// This method is called when the element is clicked twice quickly.  This method will be called in addition to
		/// the OnBeginElementDrag call which occurs on the first click.
		/// </remarks>
		/// <param name="adjustableArea" />
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if ( null == statusBar || null == panel )
				return;

			// A double click on the sizing edge auto-sizes the panel unless BeforeAutoSizePanel is
			// cancelled; a double click anywhere else opens the caret position dialog.
			if ( adjustableArea && this.Adjustable )
			{					
				CancelablePanelEventArgs e = new CancelablePanelEventArgs( panel );

				statusBar.FireEvent( StatusBarEventIds.BeforeAutoSizePanel, e );

				if ( !e.Cancel )
				{
					panel.Width = panel.AutoSizeWidth;

					statusBar.FireEvent( StatusBarEventIds.AfterAutoSizePanel, new PanelEventArgs( panel ) );
				}
			}
			else
			{
				this.Panel.ShowCaretPositionDialog( );
			}

            // PanelDoubleClick reuses the button and position of the last mouse down, so it is
            // only raised after a mouse down has been recorded.
            if (this.lastMouseDown != null)
                statusBar.FireEvent(StatusBarEventIds.PanelDoubleClick,
                    new PanelClickEventArgs(panel, lastMouseDown.Button, lastMouseDown.Clicks, lastMouseDown.X, lastMouseDown.Y));
		}


		
		/// <summary>
		/// CanStartAdjustment
		/// </summary>
		/// <param name="e"></param>
		/// <remarks>
		/// This method is called before an adjustment starts. It fires the BeforeDragResize event
		/// and returns false when the event was cancelled.
		/// </remarks>
		/// <returns></returns>

		protected override bool CanStartAdjustment( System.Windows.Forms.MouseEventArgs e )
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if ( null == statusBar || null == panel )
				return false;

			CancelablePanelEventArgs args = new CancelablePanelEventArgs( panel );

			statusBar.FireEvent( StatusBarEventIds.BeforeDragResize, args );

			// A cancelled BeforeDragResize prevents the drag from starting.
			return !args.Cancel;
		}

		/// <summary>
		/// Returns true if the element is adjustable.
		/// </summary>
		public override bool Adjustable
		{
			get 
			{
				// NoResize on the status bar overrides every panel's SizingMode.
				if ( ResizeStyle.None == this.UltraStatusBar.ResizeStyle )
					return false;

				UltraStatusPanel panel = this.Panel;
				if ( null == panel )
					return false;

				return PanelSizingMode.Adjustable == Panel.SizingMode;
			}
		}

		/// <summary>
		/// Called to determine adjustment range and the adjustment bar. We just override to 
		/// set the width of the adjustment bar.
		/// </summary>
		/// <param name="point">Point being tested for adjustment</param>
		/// <param name="range">Range of adjustment, i.e the min/max deltas allowed</param>
		public override void GetAdjustmentRange( System.Drawing.Point point, out UIElementAdjustmentRangeParams range )
		{
			base.GetAdjustmentRange( point, out range );

			// The adjustment bar is as wide as the gap between panels.
			range.leftRightAdjustmentBar.Width = this.UltraStatusBar.InterPanelSpacing;
			// The panel can shrink only down to MinWidth; for example width 120 and MinWidth 40
			// give -80.
			range.maxDeltaLeft  = -( this.Rect.Width - this.Panel.MinWidth );
			// Keeps the bar from being dragged past the right limit by its own width.
			range.maxDeltaRight = range.maxDeltaRight - range.leftRightAdjustmentBar.Width;
		}
		
		/// <summary>
		/// Called we a valid adjustment was done. You should override this method
		/// and update the adjustment factors.
		/// </summary>
		/// <param name="delta">Amount by which the user wants to resize by</param>
		public override void ApplyAdjustment( System.Drawing.Point delta )
		{
			UltraStatusBar statusBar = this.UltraStatusBar;
			UltraStatusPanel panel = this.Panel;

			if ( null == statusBar || null == panel )
				return;

			// In immediate mode the width was already changed step by step in OnNewDeltaX, so
			// applying delta again would double the resize.
			if ( ResizeStyle.Immediate != statusBar.ResizeStyle )
				panel.Width = panel.Width + delta.X;

			PanelEventArgs e = new PanelEventArgs( panel );
			statusBar.FireEvent( StatusBarEventIds.AfterDragResize, e );

			// Immediate mode stops here, after AfterDragResize has fired, so the base adjustment
			// is not applied on top of the live changes.
			if ( ResizeStyle.Immediate == statusBar.ResizeStyle )
				return;

			base.ApplyAdjustment( delta );
		}

		/// <summary>
		/// Returns the appropriate adjustable cursor when the mouse is over the element.
		/// </summary>
		/// <param name="point">Point being tested for adjustment</param>
		/// <returns>An appropriate cursor or null if the default cursor should be used.</returns>
		public override System.Windows.Forms.Cursor GetAdjustableCursor( System.Drawing.Point point )
		{
			return System.Windows.Forms.Cursors.VSplit;
		}

		/// <summary>
		/// Gets called when a new delta is received by the OnMouseMove method.
		/// </summary>
		/// <param name="newDeltaX">New delta</param>
		protected override void OnNewDeltaX( int newDeltaX )
		{
			base.OnNewDeltaX( newDeltaX );

			// In deferred mode only the reference bar moves during the drag; the width is applied
			// once, in ApplyAdjustment.
			if ( this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred )
				return;

			if ( newDeltaX == this.lastDelta )
				return;

			// -1 is the marker set at the start of each drag. The delta passed in is the total
			// from the start of the drag, so only the change since the last call is applied; for
			// example deltas 5 then 8 widen the panel by 5 and then by 3.
			if ( this.lastDelta == -1 )
				this.Panel.Width += newDeltaX;
			else
				this.Panel.Width += ( newDeltaX - this.lastDelta );

			this.lastDelta = newDeltaX;

			// Siblings must be laid out again because this panel's width change shifts them.
			this.Parent.DirtyChildElements( );

			// Repaints at once so the live resize is visible while the mouse is still moving.
			this.Control.Update( );
		}

		/// <summary>
		/// Gets called to determine whether to draw a reference bar while the user is resizing.
		/// </summary>
		protected override bool DrawAdjustmentBarWhileSizing
		{
			get
			{
				return this.UltraStatusBar.ResizeStyle == ResizeStyle.Deferred;
			}
		}

		/// <summary>
		/// Gets called when an adjustment is about to start.
		/// </summary>
		/// <param name="isUpDownAdjustment">True if adjusting top or bottom edges</param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder">True if the mouse was placed on the bottom border when the mouse down happened.</param>
		/// <param name="isLeftRightAdjustment">True if adjusting the left or right edge.</param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder">True if the mouse was placed on the right border when the mouse down happened.</param>
		protected override void OnElementAdjustmentStart( 
			bool isUpDownAdjustment,
			bool initialUpDownAdjustmentPointInBottomBorder,
			bool isLeftRightAdjustment,
			bool initialLeftRightAdjustmentPointInRightBorder
			)
		{
			// Resets the marker so the first delta of the new drag is applied in full rather than
			// relative to the previous drag.
			this.lastDelta = -1;
			base.OnElementAdjustmentStart( isUpDownAdjustment, 
										   initialUpDownAdjustmentPointInBottomBorder, 
										   isLeftRightAdjustment, 
										   initialLeftRightAdjustmentPointInRightBorder );
		}

		/// <summary>
		/// OnMouseDown
		/// </summary>
		/// <param name="e"></param>
		/// <returns></returns>
		/// <remarks>
		/// This method is called when an object receives a left mouse down.  The element 
		/// can optionally handle the message and return control or it can pass control 
		/// to the parent element
		/// </remarks>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Kept so OnClick and OnDoubleClick can report the button and position, which they do
			// not receive themselves.
			this.lastMouseDown = e;

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// OnClick
		/// </summary>
		/// <remarks>
		/// This method is called when the mouse is pressed within the elements rectangle.
		/// </remarks>
		protected internal override void OnClick()
		{
			UltraStatusBar statusBar = this.UltraStatusBar;

			// A click with no recorded mouse down raises no PanelClick, but the base handler still
			// runs.
			if ( null != statusBar && null != lastMouseDown )

				statusBar.FireEvent( StatusBarEventIds.PanelClick, 
					new PanelClickEventArgs( this.Panel, lastMouseDown.Button, lastMouseDown.Clicks, lastMouseDown.X, lastMouseDown.Y ) );


			base.OnClick();
		}

		/// <summary>
		/// Returns the panel's <see cref="INotificationBadgeProvider"/> implementation.
		/// </summary>
		/// <remarks>
		/// <para class="body">If the element returns an <see cref="INotificationBadgeProvider"/> instance here, it and all of its
		/// ancestors in the element tree (until you go off an edge of a control, or a container that implements <see cref="IUIElementNotificationBadgeContainer"/>)
		/// will paint a small badge on the corners set through the <see cref="INotificationBadgeProvider.RelativeBadgeOrigin"/> property.</para> 
		/// </remarks>
		/// <returns>An <see cref="INotificationBadgeProvider"/> instance, or null.</returns>
		protected override INotificationBadgeProvider NotificationBadgeProvider
		{
			get { return this.Panel; }
		}

	}

}
