#region Using directives
using System;
using System.Drawing;
using System.Windows.Forms;

#endregion
namespace Infragistics.Win.UltraWinToolbars
{
	#region class TaskPaneSplitterUIElement

	/// <summary>
	/// A <see cref="SplitterUIElement"/> for resizing a <see cref="TaskPaneToolbarUIElement"/>
	/// </summary>
    public class TaskPaneSplitterUIElement : SplitterUIElement
    {
        #region Member Variables

        /// <summary>
        /// int.MinValue means no delta has been applied yet in the current drag, so the first delta
        /// is taken as the full change from the drag's start.
        /// </summary>
        private int lastDelta = int.MinValue;

        #endregion //Member Variables

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="TaskPaneSplitterUIElement"/> class.
		/// </summary>
		/// <param name="taskPaneElement">The <see cref="TaskPaneToolbarUIElement"/> that this splitter is used to size.</param>
		/// <param name="vertical">Specifies whether the splitter shows the vertical resize cursor.</param>
		public TaskPaneSplitterUIElement(TaskPaneToolbarUIElement taskPaneElement, bool vertical) : base(taskPaneElement, vertical) {}
		#endregion //Constructor

        #region Props

        private UltraTaskPaneToolbar TaskPaneToolbar
        {
            get
            {
                if (this.parentElement == null)
                    return null;

                // Valid only while the parent is a TaskPaneToolbarUIElement, which the constructor
                // requires.
                return ((TaskPaneToolbarUIElement)this.parentElement).Toolbar;
            }
        }

        private bool IsVerticalSplitterBar
        {
            get { return this.SupportsLeftRightAdjustments; }
        }
        #endregion Props

        #region Private Methods

        private void OnNewDelta(int newDelta)
        {
            UltraTaskPaneToolbar taskPane = this.TaskPaneToolbar;

            if (taskPane == null)
                return;

            // A delta that matches the last one has already been applied, so repeating it would
            // resize the pane again by the same amount.
            if (newDelta == this.lastDelta)
                return;

            // Deltas are measured from the start of the drag, so only the change since the
            // previous delta is applied. For example, deltas of 10 and then 25 move the extent by
            // 10 and then by 15.
            int extent = taskPane.InternalDockedContentExtent;

            if (taskPane.DockedPosition == Infragistics.Win.UltraWinToolbars.DockedPosition.Top 
                || taskPane.DockedPosition == Infragistics.Win.UltraWinToolbars.DockedPosition.Left)            
            {
                extent += newDelta - (this.lastDelta == int.MinValue ? 0 : this.lastDelta);
            }
            else
            {
                extent -= newDelta - (this.lastDelta == int.MinValue ? 0 : this.lastDelta);
            }

            // Stored before the extent is applied so the next delta is measured from this one.
            this.lastDelta = newDelta;

            taskPane.DockedContentExtent = extent;
            // The dock area is resized and the control repainted at once, so the pane follows the
            // mouse while dragging rather than only after the drag ends.
            taskPane.DockArea.RefreshDockAreaSize();

            this.Control.Update();
        } 


        #endregion //Private Methods

        #region Base Class Overrides

        #region AdjustForControlPosition

        // Task panes docked at the bottom or right are sized opposite to the mouse deltas,
        // while those docked at the top or left are sized by the same value as the deltas.
        protected override bool AdjustForControlPosition
        {
            get
            {
                // Assumes a task pane is present; this is only read during an adjustment on a
                // splitter with a parent pane.
                switch (this.TaskPaneToolbar.DockedPosition)
                {
                    case DockedPosition.Bottom:
                    case DockedPosition.Right:
                        return true;
                }

                return false;
            }
        }
        #endregion AdjustForControlPosition

        #region BorderStyle
        /// <summary>
        /// Gets the <see cref="UIElementBorderStyle"/> of the border of this element. (read-only)
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return UIElementBorderStyle.None; }
        }
        #endregion //BorderStyle

        #region DrawAdjustmentBarWhileSizing

        /// <summary>
        /// Gets a boolean indicating whether to draw the theme's adjustment bar while sizing. (read-only)
        /// By default we don't draw the adjustment bar while we are resizing since this splitter is
        /// more of a smooth resizing splitter.
        /// </summary>
        protected override bool DrawAdjustmentBarWhileSizing
        {
            get { return false; }
        }
        #endregion //DrawAdjustmentBarWhileSizing

        #region Enabled

        /// <summary>
        /// Overridden. Gets/sets a value indicating whether the Element is
        /// enabled.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                TaskPaneToolbarUIElement taskPaneElement = this.Parent as TaskPaneToolbarUIElement;
                // Resizing is turned off when the parent is not a task pane element, when it has
                // no toolbar, or when the toolbar does not allow resizing; the base enabled state
                // applies only after those checks pass.
                if (taskPaneElement == null ||
                    taskPaneElement.Toolbar == null || 
                    !taskPaneElement.Toolbar.AllowResizeResolved)
                    return false;

                return base.Enabled;
            }
            set { base.Enabled = value; }
        }
        #endregion //Enabled

        #region InitAppearance
        /// <summary>
        /// Responsible for initializing the <see cref="AppearanceData"/> structure with info from the element.
        /// </summary>
        /// <param name="appearance">The <see cref="AppearanceData"/> structure to update.</param>
        /// <param name="requestedProps">The properties to consider while updating the appearance data structure.</param>
        protected override void InitAppearance(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps)
        {
            if ( UltraToolbarsManager.ShouldSetAppearanceProperty( ref appearance, ref requestedProps, AppearancePropFlags.BackColorAlpha ) )
            {
				// To avoid dragging disjointed gradient transparent color.
                appearance.BackColorAlpha = Alpha.UseAlphaLevel;

				requestedProps &= ~AppearancePropFlags.BackColorAlpha;
            }

            base.InitAppearance(ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance

        #region ApplyAdjustment

        /// <summary>
        /// Applies the delta to the element being resized
        /// </summary>
        /// <param name="delta"></param>
        public override void ApplyAdjustment(System.Drawing.Point delta)
        {
            // The resize is already applied step by step in OnNewDelta, so the final delta is
            // ignored and only the end of the resize is reported.
            if (this.TaskPaneToolbar != null)
                this.TaskPaneToolbar.OnResizeEnd();
        }
        #endregion // ApplyAdjustment

        #region GetAdjustmentRange

        /// <summary>
        /// Gets the min and max ranges of the element's adjustment in response to a mouse down on the element.
        /// </summary>
        /// <param name="point"></param>
        /// <param name="range"></param>
        public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
        {
            base.GetAdjustmentRange(point, out range);

            UltraTaskPaneToolbar taskPane = this.TaskPaneToolbar;
            UltraToolbarsManager manager = taskPane == null ? null : taskPane.ToolbarsManager;

            // With no pane or manager the base range is kept unchanged.
            if (taskPane == null || manager == null)
                return;

            Rectangle managerBounds = manager.InnerDockedControlsBounds;

            switch (taskPane.DockedPosition)
            {	
                case DockedPosition.Left:
                    // The pane may grow by up to its maximum extent, capped by the manager's inner
                    // bounds. Shrinking is limited to MinimumDockedExtent minus Height, clamped to
                    // zero or below, so a pane already at its minimum cannot shrink.
                    range.maxDeltaRight = Math.Min(taskPane.MaximumDockedExtent, managerBounds.Width);
					range.maxDeltaLeft = Math.Min(0, taskPane.MinimumDockedExtent - taskPane.Height);
                    break;

                case DockedPosition.Right:
					// Mirrors the left case for a pane docked on the right: growing moves the
					// splitter left (a negative delta) and shrinking moves it right.
					range.maxDeltaLeft = -Math.Min(taskPane.MaximumDockedExtent, managerBounds.Width);
					range.maxDeltaRight = Math.Max(0, taskPane.Height - taskPane.MinimumDockedExtent);
                    break;

                case DockedPosition.Top:
                    range.maxDeltaDown = Math.Min(taskPane.MaximumDockedExtent, managerBounds.Height);
					range.maxDeltaUp = Math.Min(0, taskPane.MinimumDockedExtent - taskPane.Height);
                    break;

                case DockedPosition.Bottom:
					range.maxDeltaUp = -Math.Min(taskPane.MaximumDockedExtent, managerBounds.Height);
					range.maxDeltaDown = Math.Max(0, taskPane.Height - taskPane.MinimumDockedExtent);
                    break;
            }
        }
        #endregion // GetAdjustmentRange

		#region OnElementAdjustmentStart

		/// <summary>
		/// Invoked when the element is entering an adjustment mode.
		/// </summary>
		/// <param name="isUpDownAdjustment">True if the element will be adjusting in the up/down direction. If false, the element is resizing in left/right direction.</param>
		/// <param name="initialUpDownAdjustmentPointInBottomBorder">If the element will be adjusting in the up/down direction, this is true if the initial point of the drag is in the bottom border of the element</param>
		/// <param name="isLeftRightAdjustment">True if the element will be adjusting in the left/right direction. If false, the element is resizing in up/down direction.</param>
		/// <param name="initialLeftRightAdjustmentPointInRightBorder">If the element will be adjusting in the left/right direction, this is true if the initial point of the drag is in the left border of the element</param>
		protected override void OnElementAdjustmentStart(bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder)
		{
		    // Clears the stored delta so each drag begins measuring from zero.
		    this.lastDelta = int.MinValue;

			base.OnElementAdjustmentStart(isUpDownAdjustment, initialUpDownAdjustmentPointInBottomBorder, isLeftRightAdjustment, initialLeftRightAdjustmentPointInRightBorder);

            // Runs after the base has entered adjustment mode; assumes a task pane is present.
            this.TaskPaneToolbar.OnResizeBegin();
		}
		#endregion // OnElementAdjustmentStart

        #region OnNewDeltaX
        /// <summary>
        /// Handle the new delta applied to the Element when the left/right border is being adjusted.
        /// </summary>
        /// <param name="newDeltaX">The new delta to use when adjusting the element by dragging its left or right borders.</param>
        protected override void OnNewDeltaX(int newDeltaX)
        {
            base.OnNewDeltaX(newDeltaX);
            this.OnNewDelta(newDeltaX);
        }
        #endregion //OnNewDeltaX

        #region OnNewDeltaY
        /// <summary>
        /// Handle the new delta applied to the Element when the top/bottom border is being adjusted.
        /// </summary>
        /// <param name="newDeltaY">The new delta to use when adjusting the element by dragging its top or bottom borders.</param>
        protected override void OnNewDeltaY(int newDeltaY)
        {
            base.OnNewDeltaY(newDeltaY);
            this.OnNewDelta(newDeltaY);
        } 
        #endregion //OnNewDeltaY

        #region GetAdjustableCursor
        /// <summary>
        /// Returns the cursor to use when the mouse is over this UIElement.
        /// </summary>
        /// <param name="point">The location of the point to be tested.</param>
        /// <returns>A Cursor representing the mouse cursor to use when the is over this UIElement.</returns>
		public override Cursor GetAdjustableCursor(Point point)
		{
			// A splitter that adjusts left and right shows the horizontal resize cursor; otherwise
			// the vertical one.
			if (this.IsVerticalSplitterBar)
				return Cursors.SizeWE;

			return Cursors.SizeNS;
		}
        #endregion //GetAdjustableCursor

		#region OnCaptureAborted

		/// <summary>
		/// Invoked when mouse capture has been aborted for this element and the element should react accordingly.
		/// </summary>
		protected internal override void OnCaptureAborted()
		{
			// An aborted drag still reports the end of the resize, so the begin and end
			// notifications always come in pairs.
			if (this.TaskPaneToolbar != null)
				this.TaskPaneToolbar.OnResizeEnd();

			base.OnCaptureAborted();
		} 

		#endregion OnCaptureAborted

        #endregion //Base Class Overrides

    }
    #endregion //class TaskPaneSplitterUIElement
}
