using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinToolbars
{
    #region BackStageContentAreaMenuUIElement Class

	/// <summary>
	/// UIElement for a MenuItemAreaUIElement in a FileMenu.NavigationMenu.
	/// </summary>
	[CLSCompliant(false)]
    public class BackStageContentAreaMenuUIElement : MenuItemAreaUIElement
	{

        #region Private Member Variables
        #endregion //Private Member Variables

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent UIElement. Currently this is this is <see cref="BackStageContentAreaUIElement"/>.</param>
        /// <param name="menuAgent">The menu agent providing the display data.</param>
        internal BackStageContentAreaMenuUIElement(UIElement parent, MenuAgentBase menuAgent)
            : base(parent, menuAgent)
        {
        }
        #endregion //Constructor

        #region Base Overrides

        #region InitAppearance
        /// <summary>
		/// Initializes the provided appearance and prop flags.
		/// </summary>
		/// <param name="appearance">The AppearanceData class to initialize</param>
		/// <param name="requestedProps">Which properties to set</param>
		protected override void InitAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
            // The base appearance resolves first so that a back color it sets explicitly is kept
            // and only an unset back color falls back to transparent.
            base.InitAppearance(ref appearance, ref requestedProps);

            // This element doesn't get it's backcolor from the appearance of the file menu
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
                false == appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                // Transparent lets the parent content area's background show through behind the
                // menu items.
                appearance.BackColor = Color.Transparent;
                // Clearing the flag marks the back color as resolved so later resolution steps do
                // not replace the transparent value.
                requestedProps &= (~AppearancePropFlags.BackColor);
            }
        }
        #endregion //InitAppearance

		#region PositionChildElements
		
		/// <summary>
		/// Called when the child elements need to be positioned.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Items are laid out starting from the first index the agent reports for its default
			// context, not always from index zero.
			this.PositionMenuItems(this.MenuAgent.MenuItems, this.MenuAgent.GetFirstItemIndex(this.MenuAgent.DefaultContext));
		}
		#endregion //PositionChildElements

		#region GetContext
		/// <summary>
		/// Returns an appropriate context by type
		/// </summary>
        /// <param name="type">The type of context to return e.g. <see cref="UltraToolbarsManager"/>.</param>
		/// <param name="checkParentElementContexts">If true, also looks through the element's ancestors for the right context.</param>
		public override object GetContext(System.Type type, bool checkParentElementContexts)
		{
            // A null type skips the menu agent check and goes straight to the base lookup.
            if (type != null)
            {
                // Any request for MenuAgentBase or a type derived from it gets this element's own
                // agent, ahead of whatever an ancestor would return.
                if (type == typeof(MenuAgentBase) ||
                    type.IsSubclassOf(typeof(MenuAgentBase)))
                    return this.MenuAgent;
            }

            return base.GetContext(type, checkParentElementContexts);
		}
		#endregion //GetContext
		#endregion //Base Overrides

        #region Public properties
        #endregion //Public properties

        #region Private Methods
        #endregion //Private Methods

        #region Internal Methods
        /// <summary>
        /// The element is reused across layouts, so the owner reparents it each time it positions
        /// its children.
        /// </summary>
        internal void SetParentInternal(UIElement parent)
        {
            this.SetParent(parent);
        }
        #endregion //Internal Methods
    }

    #endregion //BackStageContentAreaMenuUIElement Class

	#region BackStageHeaderUIElement Class

	/// <summary>
	/// UIElement for BackStage within an ApplicationMenu2010
	/// </summary>
	[CLSCompliant(false)]
    public class BackStageHeaderUIElement : UIElement
    {
        #region Private Member Variables
        #endregion //Private Member Variables

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent UIElement. Currently this is this is <see cref="BackStageViewControlUIElement"/>.</param>
        internal BackStageHeaderUIElement(UIElement parent)
            : base(parent)
        {
        }
        #endregion //Constructor

        #region Base Overrides

        #region BorderStyle
        /// <summary>
		/// Returns the border style that this element will attempt to draw
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}
		#endregion //BorderStyle

		#region BorderSides
		/// <summary>
		/// Returns the sides of the border that should be drawn
		/// </summary>
		public override Border3DSide BorderSides
		{
			get { return Border3DSide.Bottom; }
		}
		#endregion //BorderSides

		#region DrawBorders
		/// <summary>
		/// Method called to draw element borders.
		/// </summary>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// The border is drawn by hand instead of by the base class so that the bottom edge can
			// use a gradient.
			Rectangle borderedRect = this.Rect;
			// Bottom is exclusive, so Bottom - 1 puts the line on the last pixel row inside the
			// rect.
			Point startPoint = new Point(borderedRect.Left, borderedRect.Bottom - 1);
			Point endPoint = new Point(borderedRect.Right - 2, borderedRect.Bottom - 1);

			// The gradient runs from BorderColor at the left end to BorderColor2 at the right end.
			using (LinearGradientBrush brush = new LinearGradientBrush(startPoint, endPoint, drawParams.AppearanceData.BorderColor, drawParams.AppearanceData.BorderColor2))
			{
				// draw the bottom border as a single gradient line
				using (Pen pen = new Pen(brush))
				{
					drawParams.Graphics.DrawLine(pen, startPoint, endPoint);
				}
			}
		}
		#endregion //DrawBorders

		#region InitAppearance
		/// <summary>
		/// Initializes the provided appearance and prop flags.
		/// </summary>
		/// <param name="appearance">The AppearanceData class to initialize</param>
		/// <param name="requestedProps">Which properties to set</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // The header's look comes entirely from the ApplicationMenu2010 header appearance;
            // nothing is resolved here first.
            this.ApplicationMenu2010.ResolveHeaderAppearance(ref appearance, ref requestedProps);
		}
        #endregion //InitAppearance
        #endregion //Base Overrides

        #region Public properties

        /// <summary>
        /// Returns the owning ApplicationMenu2010.
        /// </summary>
        public ApplicationMenu2010 ApplicationMenu2010
        {
            // This is null when no ancestor supplies an ApplicationMenu2010 context, and
            // InitAppearance would then throw.
            get { return (ApplicationMenu2010)this.GetContext(typeof(ApplicationMenu2010)); }
        }

        #endregion //Public properties

        #region Private Methods
        #endregion //Private Methods

        #region Internal Methods
        internal void SetParentInternal(UIElement parent)
        {
            this.SetParent(parent);
        }
        #endregion //Internal Methods
    }
    #endregion //BackStageHeaderUIElement Class

    #region BackStageMainUIElement Class

	/// <summary>
	/// UIElement for BackStage within an ApplicationMenu2010
	/// </summary>
	[CLSCompliant(false)]
    public class BackStageMainUIElement : UIElement
    {
        #region Member Variables
        private ApplicationMenu2010 fileMenu;
        private BackStageContentAreaUIElement contentAreaElement;
        private NavigationMenuAreaUIElement navigationMenuElement;
        #endregion //Member Variables

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent UIElement. Currently this is this is <see cref="BackStageViewControlUIElement"/>.</param>
        /// <param name="backStage">The BackStage represented by the element.</param>
        internal BackStageMainUIElement(UIElement parent, ApplicationMenu2010 backStage)
            : base(parent)
        {
            this.fileMenu = backStage;
        }
        #endregion //Constructor

        #region Base Overrides

        #region BorderSides
        /// <summary>
		/// Returns the sides of the border that should be drawn
		/// </summary>
		public override Border3DSide BorderSides
		{
			// no sides
			get { return 0; }
		}
		#endregion //BorderSides

		#region BorderStyle
		/// <summary>
		/// Returns the border style that this element will attempt to draw
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}
		#endregion //BorderStyle

		#region InitAppearance
		/// <summary>
		/// Initializes the provided appearance and prop flags.
		/// </summary>
		/// <param name="appearance">The AppearanceData class to initialize</param>
		/// <param name="requestedProps">Which properties to set</param>
		protected override void InitAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
		}
        #endregion //InitAppearance

		#region PositionChildElements
		
		/// <summary>
		/// Called when the child elements need to be positioned.
		/// </summary>
		protected override void PositionChildElements()
		{
            // Clearing and re-adding the same cached children keeps the list in step with each
            // layout without creating new elements.
            this.ChildElements.Clear();

			Rectangle rectInsideBorders = this.RectInsideBorders;

			// Position new given element to the left of the rect
			// Give it the whole height of the rect
			// instantiate this.navigationMenuElement
			// set the parent to the menu element
			// set rect of navigation element
			// add the element to the child elements
			NavigationMenuAreaUIElement navMenuElement = this.NavigationMenuElement;
			// The cached element may have been handed to another parent, so it is pointed back at
			// this element before it is sized.
			navMenuElement.SetParentInternal(this);

			// The navigation column is only as wide as the navigation menu needs, and it takes the
			// full height.
			Size calculateRequiredSize = this.ApplicationMenu2010.NavigationMenu.CalculateRequiredSize();

			// For example, with an inner rect of (0,0,800,600) and a required width of 150, the
			// nav rect is (0,0,150,600) and the content gets (150,0,650,600).
			Rectangle navRect = new Rectangle(rectInsideBorders.Location, new Size(calculateRequiredSize.Width, rectInsideBorders.Height));

			// Adjust the rect inside borders to exclude the nav element
			rectInsideBorders.X += navRect.Width;
			// If the required width is larger than the available width, the content width here
			// goes negative.
			rectInsideBorders.Width -= navRect.Width;

			navMenuElement.Rect = navRect;
			this.ChildElements.Add(navMenuElement);

			// Place the content area in whatever is left
			// instantiate this.contentAreaElement
			// set the parent
			// set the content area rect
			// add to child elements
			BackStageContentAreaUIElement contentAreaElement = this.ContentAreaElement;
			// The getter on the line above has already created the field, so it is not null here.
			this.contentAreaElement.SetParentInternal(this);
			this.contentAreaElement.Rect = rectInsideBorders;
			this.ChildElements.Add(this.contentAreaElement);
		}
		#endregion //PositionChildElements
        #endregion //Base Overrides

        #region Private Properties
        #region ContentAreaElement
        internal BackStageContentAreaUIElement ContentAreaElement
		{
			get
			{
				if (this.contentAreaElement == null)
				{
					// The content area and the navigation column are built from the same
					// NavigationMenu agent.
					this.contentAreaElement = new BackStageContentAreaUIElement(this, this.fileMenu.NavigationMenu);
				}

				return this.contentAreaElement;
			}
		}
		#endregion //ContentAreaElement

		#region NavigationMenuElement
		private NavigationMenuAreaUIElement NavigationMenuElement
		{
			get
			{
				if (this.navigationMenuElement == null)
				{
					this.navigationMenuElement = new NavigationMenuAreaUIElement(this, this.fileMenu.NavigationMenu);
				}

				return this.navigationMenuElement;
			}
		}
        #endregion //NavigationMenuElement
        #endregion //Private Properties

        #region Internal Properties

        internal ApplicationMenu2010 ApplicationMenu2010
        {
            get { return this.fileMenu; }
        }

        #endregion //Internal Properties

        #region Internal Methods
        internal void SetParentInternal(UIElement parent)
        {
            this.SetParent(parent);
        }
        #endregion //Internal Methods

        #region CreateUIAutomationProvider

        /// <summary>
        /// To be overriden by derived-classes in order to create their own corresponding provider fragment.
        /// </summary>
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {
            // The stub customizes navigation between the navigation area and the content area;
            // only its Provider is handed out.
            return new BackStageMainUIElementUiaProviderStub(this).Provider;
        }

        #endregion //CreateUIAutomationProvider

        #region IsUiaDelegatingElement
        // This element should not be treated as an interactive element so it delegates to its child 
        // and doesn't create a fragment of its own. Additional navigation logic is provided on the stub instead.
        //
        /// <summary>
        /// Returns true if this element wants uia calls made against it to be delegated to its first visible child. This flag indicates that this element should not create and support providing it's own fragment. This property is overriden by derived classes.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property was intended primarily for use by elements that do not directly expose automation properties but instead wish to simply support the rest of the uia tree with respect to navigation and simulation. Once this flag is set to true, calling this element's provider's GetPropertyValue method will return the values provided by its corresponding child or its child's first visible descendant if the child is in turn delegating.</p>
        /// </remarks>
        /// <seealso cref="HasUIAutomationProvider"/>
        public override bool IsUiaDelegatingElement
        {
            get
            {
                // No fragment of its own is created for this element; UIA calls are passed to its
                // first visible child.
                return true;
            }
        }

        #endregion //IsUiaDelegatingElement

        #region BackStageMainUIElementUiaProviderStub Private Class

        /// <summary>
        /// A stub for BackStageMainUIElement
        /// </summary>
        public class BackStageMainUIElementUiaProviderStub : UIElementDelegateUIAProviderFragment
        {
            #region Constructor
            [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults")]
            internal BackStageMainUIElementUiaProviderStub(UIElement element)
                : base(element)
            {
            }
            #endregion //Constructor

            // The navigation cycles within the element/provider hierarchy to match the visual element hierarchy.
            // Traversing down (next) moves from the navigation area to the content area while traversing
            // upwards moves back to the navigation area.
            //
            #region NavigateChildren

            /// <summary>
            /// This method is used to customize the navigation logic in a fragment.
            /// </summary>
            /// <param name="childStub">The specific child fragment from which the navigation is initiated - only valid when <paramref name="forward"/> is false.</param>
            /// <param name="forward">The direction in which to navigate - true for the Next direction, false for the Previous direction.</param>
            /// <returns>The specific fragment to navigate to. Return null if no navigation is desired.</returns>
            public override System.Windows.Automation.Provider.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Next from the navigation area goes to the content area, and Previous from the
                // content area goes back to it; every other case uses the default order.
                if (childStub == this.NavigationAreaStub &&
                    forward)
                {
                    return this.ContentAreaStub.Provider;
                }
                else if (childStub == this.ContentAreaStub &&
                    false == forward)
                {
                    return this.NavigationAreaStub.Provider;
                }

                return base.NavigateChildren(childStub, forward);
            }

            #region ContentAreaStub
            private BackStageContentAreaUIElement.BackStageContentAreaUIElementUiaProviderStub ContentAreaStub
            {
                get
                {
                    // This assumes a BackStageContentAreaUIElement descendant exists; if none
                    // does, elem is null and the next line throws.
                    UIElement elem = this.UIElement.GetDescendant(typeof(BackStageContentAreaUIElement));
                    return UIAutomation.Utilities.GetStub(elem.UIAutomationProvider) as BackStageContentAreaUIElement.BackStageContentAreaUIElementUiaProviderStub;
                }
            }
            #endregion //ContentAreaStub

            #region NavigationAreaStub

            private BackStageMenuAgent.BackStageMenuAgentUiaProviderStub NavigationAreaStub
            {
                get
                {
                    BackStageMainUIElement mainElement = this.UIElement as BackStageMainUIElement;
                    // The navigation area's UIA provider belongs to the file menu's
                    // BackStageMenuAgent, not to a child element.
                    IProvideUIAutomation provider = mainElement.ApplicationMenu2010.BackStageMenuAgent;
                    return UIAutomation.Utilities.GetStub(provider.UIAutomationProvider) as BackStageMenuAgent.BackStageMenuAgentUiaProviderStub;
                }
            }
            #endregion //NavigationAreaStub
            #endregion //NavigateChildren
        }

        #endregion //BackStageMainUIElementUiaProviderStub Private Class
    }
    #endregion //BackStageMainUIElement Class
}
