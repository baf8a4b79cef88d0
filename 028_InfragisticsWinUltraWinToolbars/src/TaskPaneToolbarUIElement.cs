using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Windows.Automation.Provider;
using System.Windows.Automation;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An element class for an <see cref="UltraTaskPaneToolbar"/>.
	/// </summary>
	public class TaskPaneToolbarUIElement : UIElement
	{
		#region Private Variables

		/// <summary>
		/// The dock area is passed on to the lazily created header ToolbarUIElement.
		/// </summary>
		private UltraToolbarsDockArea dockArea;

		// cached copy of key objects that this class is dependent upon.
		private UltraTaskPaneToolbar toolbar;

        // the header element
        private ToolbarUIElement headerElement;

		private TaskPaneSplitterUIElement splitterElement;
		private Infragistics.Win.Pager.PagerUIElement pagerElement;
		private NavigationButtonAreaUIElement navigationAreaElement;

		//cache the last mouse down/up button to see if it's left. 
		//Otherwise ignore the double click processing is needed.
		private MouseButtons lastMouseUpOrDownButton;

		#endregion // Private Variables

        #region Constructor
        /// <summary>
        /// Initializes a new <see cref="TaskPaneToolbarUIElement"/>
        /// </summary>
        /// <param name="parent">The parent element.</param>
        /// <param name="toolbar">The associated <see cref="UltraTaskPaneToolbar"/></param>
        /// <param name="ultraToolbarsDockArea">The associated <see cref="UltraToolbarsDockArea"/></param>
		internal TaskPaneToolbarUIElement(UltraToolbarsDockAreaUIElement parent, UltraTaskPaneToolbar toolbar, UltraToolbarsDockArea ultraToolbarsDockArea ) : base( parent ) 
		{
			this.dockArea = ultraToolbarsDockArea;

			this.InitializeElement( toolbar );
		}
		#endregion Constructor

		#region Public Properties

		#region ToolbarElement

		// The header area element is cached here so it does not have to be looked up
		// in the ChildElements collection.
		//
        internal ToolbarUIElement ToolbarElement
		{
			get
			{
                // The header element is created once and re-initialized in PositionChildElements,
                // so it keeps its state between layouts.
                if ( null == this.headerElement )
                    this.headerElement = new ToolbarUIElement( this, this.toolbar.HeaderToolbar, this.dockArea );

                return this.headerElement;
			}
		}

        /// <summary>
        /// Returns the <see cref="TaskPaneSplitterUIElement"></see> used on the left/right edge of the toolbar.
        /// </summary>
        private TaskPaneSplitterUIElement SplitterElement
        {
            get
            {
                // the element is created only when it is needed and reused afterwards
                if ( null == splitterElement )
                    splitterElement = new TaskPaneSplitterUIElement(this, this.toolbar.IsVertical);
                
                return splitterElement;
            }
        }

        /// <summary>
        /// Returns if the toolbar needs a <see cref="TaskPaneSplitterUIElement"/>
        /// </summary>
        private bool IsSplitterElementNeeded
        {
            get
            {
                /* Splitter is not needed when the toolbar is floating, because our
                 * floating window has its own sizing borders and we don't want resizing
                 * of our elements done with the splitter accidentally interfering 
                 * with the floating window's resizing behavior;
                 */
                return this.toolbar.DockedPosition != DockedPosition.Floating && this.toolbar.AllowResize;
            }
        }
		#endregion // ToolbarElement		

		/// <summary>
		/// Returns the associated <see cref="UltraTaskPaneToolbar"/>.
		/// </summary>
		public UltraTaskPaneToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> of the associated toolbar.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.Toolbar.ToolbarsManager;	}
		}

		#region PagerElement
		/// <summary>
		/// Returns the element responsible for hosting the <see cref="UltraPager"/> instance associated with the TaskPaneToolbar.
		/// </summary>
		private Infragistics.Win.Pager.PagerUIElement PagerElement
		{
			get
			{
				if (pagerElement == null)
					pagerElement = new Infragistics.Win.Pager.PagerUIElement(this, this.toolbar.PagerInfo);

				return pagerElement;
			}
		}
		#endregion //PagerElement
		
		#region NavigationAreaElement

		private NavigationButtonAreaUIElement NavigationAreaElement
		{
			get
			{
				if (this.navigationAreaElement == null)
					this.navigationAreaElement = new NavigationButtonAreaUIElement(this);

				return this.navigationAreaElement;
			}
		}
		#endregion //NavigationAreaElement

		#endregion // Public Properties

		#region Private methods

		private Point GetToolbarDragOffset( Point dragPoint )
		{
			// if grabbing in the middle of the toolbar in our NC header, allow dragging
			// similar to how regular toolbars work.
			Size toolbarSize = this.toolbar.CalculateFloatingWindowSize( );
			// The drag offset does not depend on where the mouse is pressed: half the floating
			// width but at least 20, and half the header height plus 4. For example, a 200-wide
			// window with a 24 header gives (100, 16).
			return new Point( Math.Max( 20, toolbarSize.Width / 2 ), this.toolbar.HeaderToolbarHeight / 2 + 4 );
		}

		#endregion Private methods
        
		#region Base class overrides

		#region BorderStyle
		/// <summary>
		/// Determines the style of border that will be drawn around this instance's Rect.
		/// </summary>
		/// <remarks>
		/// <p class="body">Override this property to return a value other than the default <see cref="BorderStyle"/> style. Try to be consistent with the standard 
		/// Windows drawing methodology when choosing a border style to apply. For example, UltraCombo UIElements return the BorderStyle from the DrawUtility.</p>
		/// </remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return base.BorderStyle;
			}
		}
		#endregion //BorderStyle


		#region InitAppearance 
		/// <summary>
		/// Applies the appearance properties to the passed in <see cref="AppearanceData"/>.
		/// </summary>
		/// <param name="appearance">The appearance object to modify.</param>
		/// <param name="requestedProps">The properties that are desired from this call. This value should be updated by the derived class if it successfully resolves a particular value. In addition, each of the overriden implementations 
		/// should typically call its respective parent class so that the values from its context are taken into consideration.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.toolbar.ResolveTaskPaneAppearance(ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance

        #region OnAfterDraw
        /// <summary>
        /// Executes logic after the element is drawn.
        /// </summary>
        /// <param name="drawParams">Drawing parameters for this element.</param>
        protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
        {
            UltraToolbarsManager manager = this.ToolbarsManager;

			// The selection rectangle is drawn only while the customize dialog has this toolbar
			// selected.
			if (manager != null && manager.Customizing && manager.CustomizeDialog != null && manager.CustomizeDialog.SelectedObject == this.Toolbar)
			{
				// Cancel popups when a toolbar is selected.
				manager.PopupManager.CloseAllPopups();

				// Draw the selection rect 1 pixel inside the area within the borders of the toolbar.
				manager.DrawToolSelectionRect( Rectangle.Inflate( this.Rect, -1, -1 ), ref drawParams );
			}

			base.OnAfterDraw( ref drawParams );
        }
        #endregion //OnAfterDraw
        
		#region OnDoubleClick
        /// <summary>
        /// Responds to double clicking the area inside the element. 
        /// </summary>
        /// <param name="adjustableArea">Indicates whether the element is within the adjustable area of the control.</param>
        /// <remarks>
        /// <p class="body">
        /// This method will be called whenever a UIElement is double clicked by the mouse. In a typical
        /// implementation, the user double clicks on a UI element to activate a feature such as editing.
        /// When a UI element is double clicked, all UI elements which intersect with the point will
        /// be called until one returns true.
        /// </p>
        /// </remarks>
        protected internal override void OnDoubleClick (bool adjustableArea) 
		{
			// The double-click logic is in a separate method so it can be called from elsewhere.
			//
			this.ProcessDoubleClick();
		}
		#endregion //OnDoubleClick


		#region OnMouseDown
		/// <summary>
		/// Responds to the MouseDown notification if an element was hit.
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		/// <param name="adjustableArea">Indicates whether the element is within the adjustable area of the control.</param>
		/// <param name="captureMouseForElement">A reference to a UIElement whose OnMouseMove and OnMouseUp methods will be called when capturing the mouse.</param>
		/// <returns>If true, this message has been dealt with and should not be passed onto other elements.</returns>
		/// <remarks>
		/// <p class="body">
		/// OnMouseDown is called whenever the mouse is depressed and a respective element has been hit by the supplied point.
		/// </p>
		/// </remarks>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// save which mouse button was pressed.
			this.SaveMouseButton(e.Button);


			// If the toolbars are locked AND the toolbar is not floating,
			// don't bother checking for the standard drag logic.
			//
			if (!this.ToolbarsManager.LockToolbars || this.Toolbar.DockedPosition == DockedPosition.Floating)
			{ 
				// Trigger a drag if this is the left mouse button.
				//
				if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
				{
					// The dock area element is found as an ancestor and is given mouse capture, so
					// later moves and the mouse up drive the drag.
					UltraToolbarsDockAreaUIElement parentElem = this.GetAncestor(typeof(UltraToolbarsDockAreaUIElement)) as UltraToolbarsDockAreaUIElement;

					if (null != parentElem && 
						// If the dock area is the popup area
						// then don't do dragging.
						!parentElem.IsPopupArea)
					{
						captureMouseForElement = parentElem;

						Point toolbarDragOffset = this.GetToolbarDragOffset(new Point(e.X, e.Y) );

						// If the toolbar is not being torn away, then we need to get the owning
						// TaskPaneToolbar.
						UltraToolbar toDrag = this.Toolbar.OwningTaskPaneToolbar == null ? this.Toolbar : this.Toolbar.OwningTaskPaneToolbar;
						parentElem.OnDragToolbarBegin(toDrag);

						this.ToolbarsManager.OnDragToolbarBegin( toDrag, toolbarDragOffset );

						return true;
					}
				}

			}

			// Right clicks, locked docked toolbars, and popup dock areas all fall through to the
			// base handling.
			return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);		
		}
		#endregion //OnMouseDown

		#region OnMouseUp
		/// <summary>
		/// Responds to the MouseUp notification if an element was hit.
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		/// <returns>If true, this message has been dealt with and should not be passed onto other elements.</returns>
		/// <remarks>
		/// <p class="body">
		/// OnMouseUp is called whenever the an element has the mouse captured and the mouse has been depressed and a respective element has been hit by the supplied point.
		/// </p>
		/// </remarks>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			// save which mouse button was released
			this.SaveMouseButton(e.Button);

			return base.OnMouseUp(e);
		}
		#endregion //OnMouseUp


		#region PositionChildElements
		/// <summary>
		/// Invoked when positioning child elements. Subclasses may override this method to provide their own positioning logic.
		/// </summary>
		protected override void PositionChildElements() 
		{
            // Reinitialize the ChildElements on every invocation of this method so that
            // repeated calls don't result in duplicate child elements.
            //
            ((ArrayList)ChildElements).Clear();

			Rectangle currentRect = this.RectInsideBorders;

			// This can happen when border has been set to none and the toolbar
			// is located at the right.
			if (currentRect.Width <= 0 || currentRect.Height <= 0)
				return;

			// The 3-pixel splitter is taken from the edge that faces the form's content: for
			// example, the right side when the toolbar is docked left.
			if (this.IsSplitterElementNeeded)
			{
				Rectangle splitterRect;

				switch (this.toolbar.DockedPosition)
				{
					case DockedPosition.Left:
						splitterRect = new Rectangle(currentRect.Right - 3, currentRect.Top, 3, currentRect.Height);
						currentRect.Width -= 3;
						break;

					case DockedPosition.Right:
						splitterRect = new Rectangle(currentRect.Left, currentRect.Top, 3, currentRect.Height);
						currentRect.Width -= 3;
						currentRect.X += 3;
						break;

					case DockedPosition.Top:
						splitterRect = new Rectangle(currentRect.Left, currentRect.Bottom - 3, currentRect.Width, 3);
						currentRect.Height -= 3;
						break;
					case DockedPosition.Bottom:
						splitterRect = new Rectangle(currentRect.Left, currentRect.Top, currentRect.Width, 3);
						currentRect.Height -= 3;
						currentRect.Y += 3;
						break;
					default:
						splitterRect = Rectangle.Empty;
						break;
				}

				if (!splitterRect.Size.IsEmpty)
				{
					SplitterElement.Rect = splitterRect;
					this.ChildElements.Add(this.SplitterElement);

					// Layout stops if the splitter took all the remaining space, so the header
					// never gets a non-positive size.
					if (currentRect.Width <= 0 || currentRect.Height <= 0)
						return;
				}
			}

            ToolbarUIElement toolbarElement = ToolbarElement;
			toolbarElement.InitializeElement(this.toolbar.HeaderToolbar);

			Rectangle toolbarRect = currentRect;
			// Tool widths are fitted to the header width before the header rectangle is set.
			this.toolbar.HeaderToolbar.AdjustToolWidths(currentRect.Width);

			// The header is capped at the remaining height, so a short element shows a clipped
			// header and leaves a pager of 0 or less.
			toolbarRect.Height = Math.Min(this.toolbar.HeaderToolbarHeight, currentRect.Height);
			toolbarElement.Rect = toolbarRect;
			this.ChildElements.Add(toolbarElement);

			currentRect.Height -= toolbarRect.Height;
			currentRect.Y += toolbarRect.Height;

			if (this.toolbar.ShowNavigationArea)
			{
				NavigationButtonAreaUIElement navElement = this.NavigationAreaElement;
				// The navigation area uses the toolbar's own width and height, not the remaining
				// rectangle's size.
				navElement.Rect = new Rectangle(currentRect.X, currentRect.Y, this.toolbar.NavigationAreaWidth, this.toolbar.NavigationAreaHeight);
				this.ChildElements.Add(navElement);

				currentRect.Height = currentRect.Height - navElement.Rect.Height;
				currentRect.Y = currentRect.Y + navElement.Rect.Height;
			}

			// The border is always 1 pixel
			currentRect.Height -= 1;
			currentRect.Y += 1;

			// The pager control is moved into this toolbar's dock area before the element is bound
			// to it.
			this.toolbar.ReparentPagerControl(this.ToolbarsManager.GetToolbarDockArea(this.toolbar), true);
			// If this element is not hosted in the toolbar's dock area, the pager element is given
			// no pager info.
			if (this.toolbar.DockArea != this.Control)
				this.PagerElement.Initialize(null);
			else
				this.PagerElement.Initialize(this.toolbar.PagerInfo);

			this.PagerElement.Rect = currentRect;
			this.ChildElements.Add(this.PagerElement);
		}
		#endregion //PositionChildElements

		#region UIRole
		/// <summary>
		/// Returns the UIRole associated with the element or null if the element should delegate to its parent.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{ 
				return this.toolbar.UIRole;
			}
		}
		#endregion //UIRole

		#region WantsInputNotification
        /// <summary>
        /// Helps to determine if the element wants to be notified of an input message.
        /// </summary>
        /// <param name="inputType">Indicates the input type to return whether it is interested or not. For example, you might not want to be notified of double clicking or include double clicking within the WantsInputNotification.</param>
        /// <param name="point">Mouse location</param>
        /// <returns>True if element wants to be notified of the input type specified.</returns>
        protected override bool WantsInputNotification(UIElementInputType inputType, Point point ) 
		{
			if ( this.toolbar != null && this.toolbar.PreventMouseInputNotification(inputType))
				return false;

			return base.WantsInputNotification (inputType, point);
		}	
		#endregion					
		#endregion Base class overrides

        #region Methods [Private]
        private void SaveMouseButton(MouseButtons mouseButtons)
		{
			//save which mouse button was pressed or released
			this.lastMouseUpOrDownButton = MouseButtons.None;

			if ( (mouseButtons & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left )
				this.lastMouseUpOrDownButton = this.lastMouseUpOrDownButton | System.Windows.Forms.MouseButtons.Left;

			if ( (mouseButtons & System.Windows.Forms.MouseButtons.Right) == System.Windows.Forms.MouseButtons.Right )
				this.lastMouseUpOrDownButton = this.lastMouseUpOrDownButton | System.Windows.Forms.MouseButtons.Right;
		}
        #endregion Methods [Private]

        #region Methods [Internal]
        internal void InitializeElement(UltraTaskPaneToolbar toolbar)
        {
            this.toolbar = toolbar;
            // The toolbar is set as the primary context, which the UIA stub's Toolbar lookup
            // relies on through GetContext.
            this.PrimaryContext = toolbar;
        }

        /// <summary>
		/// This method will get called when a double click is sent to this toolbars dock area.
		/// </summary>
		internal void ProcessDoubleClick()
		{
			UltraToolbar toolbar = this.Toolbar;

			if (toolbar == null)
				return;

			if (this.ToolbarsManager == null)
				return;

			// At design time the double click is always handled, ignoring Enabled, LockToolbars
			// and AllowFloating.
			if (!this.ToolbarsManager.IsDesignMode)
			{
				if (!this.ToolbarsManager.Enabled || this.ToolbarsManager.LockToolbars)
					return;

				// We don't want to ignore the double-click if it is floating.
				//
				if (toolbar.DockedPosition != DockedPosition.Floating &&
					!toolbar.SettingsResolved.AllowFloatingResolved)
					return;
			}

			// fire the drag toolbar end function.
			this.ToolbarsManager.OnDragToolbarEnd();
			
			//only handle when the dbclick is left mouse since right dbclick seems to generate
			//listdown message, listup message, dblistdown message , listup message because of the 
			//enable/disable option of the toolbars and menus.
			if ((this.lastMouseUpOrDownButton & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left)
			{
				ToolbarModifiedEventArgs args;

				if ( toolbar.DockedPosition == DockedPosition.Floating )
				{
					// When floating, the toolbar tries the last docked position and then a new
					// one; the event fires only if one of them succeeds.
					if ( toolbar.RestoreLastDockedPosition( ) ||
						toolbar.SetNewDockedPosition( ) )
					{
						args = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Docked );
						this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, args );
					}
				}
				else
				{
					toolbar.DockedPosition = DockedPosition.Floating;

					args = new ToolbarModifiedEventArgs( toolbar, ToolbarChangeType.Undocked );

					// Point.Empty means no stored floating location, so the window keeps where it
					// opened.
					if ( toolbar.FloatingLocation != Point.Empty )
					{
						FloatingToolbarWindowBase window = this.ToolbarsManager.GetFloatingWindow ( toolbar );

						if ( window != null )
							window.Location = toolbar.FloatingLocation;
					}

					this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolbarModified, args );
				}
			}
		}
        #endregion Methods [Internal]

        #region Interface Implementations

        #region UIA Provider

        /// <summary>
        /// Creates the UI Automation provider for this element.
        /// </summary>
        protected override IRawElementProviderFragment CreateUIAutomationProvider()
        {
            return new TaskPaneToolbarUIElementUiaProviderStub(this).Provider;
        }

        /// <summary>
        /// Indicates if the associated element supports UIA
        /// </summary>
        /// <value>If true, the derived type is a UIA element.</value>
        public override bool IsUiaElement
        {
            get
            {
                return true;
            }
        }

        #region Nested type: TaskPaneToolbarUIElementUiaProviderStub
        public class TaskPaneToolbarUIElementUiaProviderStub : UIElement.UIElementUIAProviderStub
        {
            #region Constructor
            internal TaskPaneToolbarUIElementUiaProviderStub(UIElement taskPaneToolbarUIElement)
                : base(taskPaneToolbarUIElement)
            {
            }
            #endregion Constructor 
            
            #region CreateAutomationId
            /// <summary>
            /// See base class documentation
            /// </summary>
            protected override string CreateAutomationId()
            {
                // The automation id includes the toolbar key, so every task pane gets its own id.
                return string.Format("TaskPane - {0}", Toolbar.Key);
            }
            #endregion CreateAutomationId

        	#region GetControlType
			public override ControlType GetControlType()
			{
				return ControlType.ToolBar;
			}
        	#endregion

        	#region GetDefaultName
        	protected internal override string GetDefaultName()
			{
				return string.Format("TaskPane : {0}", Toolbar.Key);
			}
        	#endregion

            #region GetIsKeyboardFocusable
            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }
            #endregion GetIsKeyboardFocusable

        	#region Toolbar
        	private UltraToolbarBase Toolbar
        	{
        		get
        		{
        			return this.UIElement.GetContext(typeof(UltraToolbarBase)) as UltraToolbarBase;
        		}
        	}
        	#endregion

            #region ToolbarStub
            private FragmentUIAProviderStub ToolbarStub
            {
                get
                {
                    return Infragistics.Win.UIAutomation.Utilities.GetStub(((IProvideUIAutomation)this.Toolbar).UIAutomationProvider);
                }
            }
            #endregion ToolbarStub 
        }
        #endregion

        #endregion 
        #endregion Interface Implementations
    }
}
