#region Using directives

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;

using Infragistics.Win.UltraWinDock;
using Infragistics.Shared;
#endregion //Using directives

namespace Infragistics.Win.UltraWinDock
{
    #region WindowDockingAreaSplitterUIElement Class
    /// <summary>
	/// This class provides the runtime behavior of a splitter element between WindowDockingAreas.
	/// </summary>
	public class WindowDockingAreaSplitterUIElement : PaneSplitterUIElementBase
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="verticalSplit"></param>
		public WindowDockingAreaSplitterUIElement(Infragistics.Win.UIElement parent,
			bool verticalSplit) : base(parent, verticalSplit)
		{
		}
		#endregion //Constructor

		#region DockingAreaControl

		private WindowDockingArea DockingAreaControl
		{
			get 
			{
				return this.Control as WindowDockingArea;
			}
		}

		#endregion //DockingAreaControl

		#region Pane

		private DockAreaPane Pane
		{
			get 
			{ 
				WindowDockingArea dockingAreaControl = this.DockingAreaControl;
				if ( dockingAreaControl != null )
					return dockingAreaControl.DockAreaPane;

				return null;
			}
		}

		#endregion //Pane

		#region Panes

		/// <summary>
		/// See <see cref="PaneSplitterUIElementBase.Panes"/> for more information.
		/// </summary>
		protected override DockablePaneBase[] Panes
		{
			get 
			{ 
				// The array always has exactly one entry, and that entry may be null when no
				// control or pane is present.
				return new DockablePaneBase[] { this.Pane }; 
			}
		}

		#endregion //Panes

		#region Role

		internal override StyleUtils.SplitterRole Role
		{
			get
			{
				if (this.IsVerticalSplitterBar == false)
					return StyleUtils.SplitterRole.DockAreaSplitterHorz;
				else
					return StyleUtils.SplitterRole.DockAreaSplitterVert;			
			}
		}

		#endregion //Role

		#region GetAdjustmentRange

		/// <summary>
		/// Provides information about the bounds of split notification.
		/// </summary>
		/// <param name="point">Mouse position in the window, new position of the split bar</param>
		/// <param name="range">Adjustment range (specified with <see cref="Infragistics.Win.UIElementAdjustmentRangeParams.maxDeltaLeft"/>, <see cref="Infragistics.Win.UIElementAdjustmentRangeParams.maxDeltaRight"/></param>
		public override void GetAdjustmentRange(Point point, out Infragistics.Win.UIElementAdjustmentRangeParams range)
		{
			base.GetAdjustmentRange(point, out range);

			if ( this.Disposed )
				return;

			DockAreaPane pane = this.Pane;
			if ( pane == null )
				return;

			Control control = this.Control;
			// Calculate the client rect and determine the distance right and left of the 
			// splitter bar.
			Rectangle rect = this.UltraDockManager.InnerDockedControlsBounds;

			Size size = pane.MinimumSizeResolved;
			Size maximumSize = pane.MaximumSizeResolved;

			DockAreaPane fillPane = this.UltraDockManager.FillPane;
			Size fillPaneMaximumSize = Size.Empty;
			bool setFillPaneRightOrBottom = false;
			bool setFillPaneLeftOrTop = false;

			Size fillPaneMaxInsetBy = Size.Empty;
			Size fillPaneMinInsetBy = Size.Empty;
			Size fillPaneSize = Size.Empty;

			bool fillPaneFound = false;
			
			// A DockAreaPane used as fill takes priority; otherwise the first visible child of the
			// host docked Fill is used. A zero minimum or maximum means no limit.
			if (fillPane != null)
			{
				// Get the max size.
				//
				fillPaneMaximumSize = fillPane.MaximumSizeResolved;
				fillPaneMinInsetBy = fillPane.MinimumSizeResolved;
				fillPaneSize = fillPane.DisplaySize;
				fillPaneFound = true;
			}
			else if (this.UltraDockManager.HostControl != null)
			{
				foreach (Control ctrl in this.UltraDockManager.HostControl.Controls)
				{
					if (ctrl.Visible && ctrl.Dock == DockStyle.Fill)
					{
						// Get the max size.
						//
						fillPaneFound = true;
						fillPaneMaximumSize = ctrl.MaximumSize;
						fillPaneMinInsetBy = ctrl.MinimumSize;
						fillPaneSize = ctrl.Size;
						break;
					}
				}
			}

			if (fillPaneFound)
			{
				// Leave room for the minimum size of the filling control.
				//
				switch (control.Dock)
				{
					case DockStyle.Left:
					case DockStyle.Right:
						if (fillPaneMinInsetBy.Width > 0)
							rect.Width -= fillPaneMinInsetBy.Width;
						break;
					case DockStyle.Top:
					case DockStyle.Bottom:
						if (fillPaneMinInsetBy.Height > 0)
							rect.Height -= fillPaneMinInsetBy.Height;
						break;
				}

				if (fillPaneMaximumSize.Width > 0)
				{
					// Here fillPaneSize is reused to hold how much the fill can still grow before
					// it reaches its maximum, never below 0. For example, a maximum of 600 and a
					// current size of 450 give 150.
					fillPaneSize.Width = Math.Max(0, fillPaneMaximumSize.Width - fillPaneSize.Width);
					// Set a flag that we need to determin if the specified fill pane will restrict the delta right bar.
					//
					setFillPaneRightOrBottom = true;
				}
				if (fillPaneMaximumSize.Height > 0)
				{
					fillPaneSize.Height = Math.Max(0, fillPaneMaximumSize.Height - fillPaneSize.Height);
					// Set a flag that we need to determine if the specified fill pane will restrict the delta bottom bar.
					//
					setFillPaneLeftOrTop = true;
				}
			}

			if(this.IsVerticalSplitterBar)
			{
				range.leftRightAdjustmentBar.Width = this.RectInsideBorders.Width;

				if ( control.Dock == DockStyle.Right )	//Dockedright
				{
					// Reset the start vars for the delta left and right.
					//
					range.maxDeltaLeft = -rect.Width;

					// See if the pane has a maximum size.
					//
					if (maximumSize.Width > 0)
					{
						// For example, a maximum of 300 with a current size of 250 gives -50,
						// which allows a drag of 50 to the left. A result of 0 or more means the
						// pane is already at its maximum, so leftward dragging is blocked.
						int temp = -(maximumSize.Width - pane.Size.Width);

						if (temp >= 0)
							range.maxDeltaLeft = 0;
						else if (temp > range.maxDeltaLeft)
							range.maxDeltaLeft = temp;
					}

					// See if the pane has a minimum size.
					//
					if (size.Width > 0)
					{
						int temp = pane.Size.Width - size.Width;

						if (temp <= 0)
							range.maxDeltaRight = 0;
						else if (temp < range.maxDeltaRight)
							range.maxDeltaRight = temp;
					}

					// See if we need to adjust the delta right.
					//
					if (setFillPaneRightOrBottom)
						range.maxDeltaRight = Math.Min(fillPaneSize.Width, range.maxDeltaRight);
				}
				else if ( control.Dock == DockStyle.Left)	//DockedLeft
				{
					// Reset the start vars for the delta left and right.
					//
					range.maxDeltaRight = rect.Width;

					// See if the pane has a maximum size.
					//
					if (maximumSize.Width > 0)
					{
						int temp = maximumSize.Width - pane.Size.Width;

						if (temp <= 0)
							range.maxDeltaRight = 0;
						else if (temp < range.maxDeltaRight)
							range.maxDeltaRight = temp;
					}

					// See if the pane has a minimum size.
					//
					if (size.Width > 0)
					{
						int temp = -(pane.Size.Width - size.Width);

						if (temp >= 0)
							range.maxDeltaLeft = 0;
						else if (temp > range.maxDeltaLeft)
							range.maxDeltaLeft = temp;
					}

					// See if we need to adjust the delta left.
					//
					if (setFillPaneRightOrBottom)
						range.maxDeltaLeft = Math.Max(-fillPaneSize.Width, range.maxDeltaLeft);
				}

			}
			else
			{
				range.upDownAdjustmentBar.Height = this.RectInsideBorders.Height;

				if ( control.Dock == DockStyle.Bottom )	//Dockedbottom
				{
					// Reset the start vars for the delta up and down.
					//
					range.maxDeltaUp = -rect.Height;

					// See if the pane has a maximum size.
					//
					if (maximumSize.Height > 0)
					{
						int temp = -(maximumSize.Height - pane.Size.Height);

						if (temp >= 0)
							range.maxDeltaUp = 0;
						else if (temp > range.maxDeltaUp)
							range.maxDeltaUp = temp;
					}

					// See if the pane has a minimum size.
					//
					if (size.Height > 0)
					{
						int temp = pane.Size.Height - size.Height;

						if (temp <= 0)
							range.maxDeltaDown = 0;
						else if (temp < range.maxDeltaDown)
							range.maxDeltaDown = temp;
					}					

					// See if we need to adjust the delta down.
					//
					if (setFillPaneLeftOrTop)
						range.maxDeltaDown = Math.Min(fillPaneSize.Height, range.maxDeltaDown);
				}
				else if ( control.Dock == DockStyle.Top )	//Dockedtop
				{
					// Reset the start vars for the delta up and down.
					//
					range.maxDeltaDown = rect.Height;

					// See if the pane has a maximum size.
					//
					if (maximumSize.Height > 0)
					{
						int temp = maximumSize.Height - pane.Size.Height;

						if (temp <= 0)
							range.maxDeltaDown = 0;
						else if (temp < range.maxDeltaDown)
							range.maxDeltaDown = temp;
					}

					// See if the pane has a minimum size.
					//
					if (size.Height > 0)
					{
						int temp = -(pane.Size.Height - size.Height);

						if (temp >= 0)
							range.maxDeltaUp = 0;
						else if (temp > range.maxDeltaUp)
							range.maxDeltaUp = temp;
					}	

					// See if we need to adjust the delta up.
					//
					if (setFillPaneLeftOrTop)
						range.maxDeltaUp = Math.Max(-fillPaneSize.Height, range.maxDeltaUp);
				}
			}

			return;
		}
		#endregion //GetAdjustmentRange

		#region ApplyAdjustment
		/// <summary>
		/// Notifies of new split bar position and causes the pane controls to be resized.
		/// </summary>
		/// <param name="delta">Delta between original mouse position at time sizing began and current mouse position when mouse button is released.</param>
		/// <remarks>
		/// <p class="body">Not to be confused with adjust callback exposed through events which provide a point and a range. In __ApplyAdjustment__ the new point is
		/// passed as a delta, while in the corresponding event the new point is passed as a direct coordinate.</p>
		/// </remarks>
		public override void ApplyAdjustment( Point delta )
		{
			DockablePaneBase dockablePane = this.Pane;
			Control control = this.Control;

			if (control == null)
				return;

			//If we're not being referenced by a pane, there is nothing to adjust
			//
			if (dockablePane.Manager == null)
				return;

			// Layout is suspended during the size change, so siblings reflow once on
			// ResumeLayout(true) instead of once for each property set.
			Control parentControl = Utilities.GetParent(this.Control);
			if (parentControl != null)
				parentControl.SuspendLayout();

			if (this.IsVerticalSplitterBar)
			{
				if (control.Dock == DockStyle.Right)
					control.Width -= delta.X;
				else if (control.Dock == DockStyle.Left)
					control.Width += delta.X;
			}
			else
			{
				// Any dock other than Bottom is treated like Top here; down makes it taller.
				if (control.Dock == DockStyle.Bottom)
					control.Height -= delta.Y;
				else
					control.Height += delta.Y;
			}

			if (parentControl != null)
				parentControl.ResumeLayout(true);

			// Ensure that all UIElements for the child docked controls are verified.
			//
			this.UltraDockManager.VerifyPaneControlElements(control);

			// make sure the base method is called. This is necessary for accessibility.
			//
			base.ApplyAdjustment(delta);
		}
		#endregion //ApplyAdjustment	
		
		#region OnDoubleClick
		/// <summary>
		/// Overridden. Called when the element receives a double click notification.
		/// </summary>
		/// <param name="adjustableArea"><b>True</b> if the double-click occurred in an adjustable area; <b>False</b> if the double-click occurred in a fixed area.</param>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
			DockAreaPane dockablePane = this.Pane;

			if (dockablePane != null && dockablePane.Manager != null)
			{
				PanesEventArgs args = new PanesEventArgs( new DockablePaneBase[] { dockablePane });
				dockablePane.Manager.FireEvent( DockManagerEventIds.DoubleClickSplitterBar, args );
			}

			base.OnDoubleClick(adjustableArea);
		}
		#endregion //OnDoubleClick
	}
	#endregion //WindowDockingAreaSplitterUIElement Class

	#region WindowDockingAreaUIElement Class

	/// <summary>
	/// Represents the runtime behavior of an DockingArea control.
	/// </summary>
	public class WindowDockingAreaUIElement : Infragistics.Win.ControlUIElementBase
	{

		#region Constructor
		/// <summary>
		/// Initializes an instance of the <see cref="WindowDockingAreaUIElement"/>
		/// </summary>
		/// <param name="control"></param>
		/// <param name="dockManager"></param>
		public WindowDockingAreaUIElement(WindowDockingArea control, UltraDockManager dockManager) : base(control, dockManager)
		{
		}
		#endregion // Constructor
		#region VerifyChildElements
		/// <summary>
		/// Verifies the child elements
		/// </summary>
		/// <param name="controlElement"></param>
		/// <param name="recursive"></param>		        
        protected override void VerifyChildElements( Infragistics.Win.ControlUIElementBase controlElement, bool recursive )
		{
			bool wasBeingVerified = this.isBeingVerified;
			// The previous value is saved and restored rather than cleared, so nested verification
			// keeps the outer call's flag set.
			this.isBeingVerified = true;

			base.VerifyChildElements( controlElement, recursive );

			// Verify the children of the child elements. This is done so we can 
			// properly position the control's in a pane.
			//
			this.EnsureChildrenControlElementsVerified();

			this.isBeingVerified = wasBeingVerified;
		}
		#endregion // VerifyChildElements

		#region DockAreaPane
		///<summary>
		/// Returns the DockAreaPane with which this control is associated.
		///</summary>
		public DockAreaPane DockAreaPane
		{
			get
			{
				return ((WindowDockingArea)this.Control).DockAreaPane;
			}
		}
		#endregion // DockAreaPane

		#region IsBeingVerified
		internal bool IsBeingVerified
		{
			get
			{
				return this.isBeingVerified;
			}
		}
		#endregion // IsBeingVerified

		#region EnsureChildrenControlElementsVerified
		private void EnsureChildrenControlElementsVerified()
		{
			Control control = this.Control;

			// This is similar to the DockableControlPane logic so the docked control 
			// knows when to reset the IUltraControlElement and expect it to be reset...
			//
			DockControlBase dockedControl = control as DockControlBase;

			// Stops early while the control has its own verify pending; the children are verified
			// when that pending pass runs.
			if (dockedControl != null && dockedControl.IsVerifyChildElementsPending)
				return;

			foreach (Control child in control.Controls)
			{
				DockControlBase dock = child as DockControlBase;
				
				// The loop stops at the first child that is not a DockControlBase, so only the
				// leading run of dock controls is checked.
				if (dock == null)
					break;
				
				if (dock.HasControlUIElement && dock.ControlElement.ElementsChanged)
				{
					dock.ControlElement.Rect = dock.ClientRectangle;
					dock.ControlElement.VerifyChildElements(true);
				}
			}
		}
		#endregion //EnsureChildrenControlElementsVerified

		#region Initialize
		///<summary>
		/// Associates an instance of the control's UIElement with the specified DockAreaPane object.
		///</summary>
		///<param name="context">A DockAreaPane object.</param>
		internal void Initialize(DockAreaPane context)
		{
			this.PrimaryContext = context;
		}
		#endregion // Initialize

		#region PositionChildElements
		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			// Old elements are collected so they can be reused through ExtractExistingElement; the
			// child list is then rebuilt from empty.
			this.childElementsCollection = null;

			DockAreaPane pane = this.DockAreaPane;

			if (pane == null)
				return;

            // Don't position the child elements until the dock area control is fully initialized because it is going to be resized 
            // when it's rect changes which will result in ChildElements being initialized twice.
            if (this.Rect == Rectangle.Empty && this.Control.Size != Size.Empty)
                return;

			if (pane != null && pane.Manager != null)
			{
				Rectangle workRect = this.RectInsideBorders;

				// If splitter bar is required position splitter bar.
				//
				if (pane.Manager.IsSplitterBarRequired(pane))
					this.PositionSplitterBar(ref workRect, pane, oldElements);

				if (!this.PositionPaneElement(workRect, pane, oldElements))
					pane.HideControls();
			}
		}
		#endregion	//PositionChildElements
		
		#region PositionPaneElement
		/// <summary>
		/// Positions the PaneUIElement
		/// </summary>
		/// <param name="workRect"></param>
		/// <param name="oldElements"></param>
		/// <param name="pane"></param>
		private bool PositionPaneElement( Rectangle workRect,
			DockAreaPane pane,
			UIElementsCollection oldElements)
		{
			if (workRect.Width <= 0 || workRect.Height <= 0 || pane == null)
                return false;

			PaneUIElement element = ExtractExistingElement(oldElements, typeof(PaneUIElement), true) as PaneUIElement;

			if (element == null)
				element = new PaneUIElement(this);

			element.Initialize(pane);

			// Set the rect of the pane element.
			//
			element.Rect = workRect;

			this.ChildElements.Add(element);

            return true;
		}
		#endregion //PositionPaneElement

		#region PositionSplitterBar

		/// <summary>
		/// Positions the PaneSplitterUIElements
		/// </summary>
		/// <param name="workRect"></param>
		/// <param name="oldElements"></param>
		/// <param name="pane"></param>
		private void PositionSplitterBar( ref Rectangle workRect,
			DockAreaPane pane,
			UIElementsCollection oldElements)
		{
				int splitterWidth = pane.Manager.SplitterBarWidthResolved;

				// A bar width of zero means no splitter element is added, and workRect keeps its
				// full size.
				if (splitterWidth == 0)
					return;

                bool vertical = pane.DockedLocation == DockedLocation.DockedLeft || DockedLocation.DockedRight == pane.DockedLocation;
				
				WindowDockingAreaSplitterUIElement splitterUIElement = 
					ExtractExistingElement( oldElements, 
					typeof(WindowDockingAreaSplitterUIElement), true ) as WindowDockingAreaSplitterUIElement;

				// An old splitter is reused only when its orientation matches; a pane that moved
				// between vertical and horizontal edges gets a new one.
				if ( splitterUIElement == null || splitterUIElement.IsVerticalSplitterBar != vertical )
					splitterUIElement = new WindowDockingAreaSplitterUIElement(this, vertical);

	            Point splitterPoint;
				Size splitterSize = new  Size( splitterWidth, splitterWidth );

                // The bar sits on the edge that faces the interior, the same edge DisplayRectangle
                // trims. For example, with DockedBottom and width 4, the bar is the top 4 rows and
                // the pane starts at Y plus 4.
                switch (pane.DockedLocation)
                {
                case DockedLocation.DockedBottom:
                    splitterPoint = workRect.Location;
                    splitterSize.Width = workRect.Width;
                    
                    workRect.Height -= splitterWidth;
                    workRect.Y += splitterWidth;

                    break;
                case DockedLocation.DockedLeft:
                    splitterPoint = new Point(workRect.Right - splitterWidth, workRect.Y);
                    splitterSize.Height = workRect.Height;
                    
                    workRect.Width -= splitterWidth;

                    break;
                case DockedLocation.DockedRight:
                    splitterPoint = workRect.Location;
                    splitterSize.Height = workRect.Height;

                    workRect.Width -= splitterWidth;
                    workRect.X += splitterWidth;

                    break;
                case DockedLocation.DockedTop:
                default:
                    splitterPoint = new Point(workRect.X, workRect.Bottom - splitterWidth);
                    splitterSize.Width = workRect.Width;

                    workRect.Height -= splitterWidth;

                    break;
                }

				splitterUIElement.Rect = new Rectangle( splitterPoint, splitterSize);

				// Add the splitter element to the collections, and set
				//
				this.ChildElements.Add(splitterUIElement);
		}
		#endregion //PositionSplitterBar
		#region Member Variables

		private bool isBeingVerified;

		#endregion // Member Variables
	}
	#endregion //WindowDockingAreaUIElement Class
}
