using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    #region BackStageViewControlUIElement Class
	/// <summary>
	/// UIElement for the BackStageViewControl.
	/// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Visible", Justification = "Following precedence of UltraPopupControlContainer")]
	[CLSCompliant(false)]
    public class BackStageViewControlUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Constructor providing a reference to the associated ApplicationMenu2010 which hosts the BackStage.
		/// </summary>
		/// <param name="menuControl">The BackStageViewControl using the element.</param>
        internal BackStageViewControlUIElement(BackStageViewControl menuControl)
            : base(menuControl, menuControl.ToolbarsManager)
		{
            // fileMenu is set before anything calls GetContext, which reads it without a null
            // check.
            this.fileMenu = menuControl.BackStage;

            // The control is the primary context, so lookups by its type resolve to it.
            this.PrimaryContext = menuControl;
		}

		#region Base Overrides

        #region AreTouchMetricsEnabled
        /// <summary>
        /// Indicates if touch metrics are enabled for the element.
        /// </summary>
        public override bool AreTouchMetricsEnabled
        {
            get
            {
                return this.fileMenu.Ribbon.ToolbarsManager.TouchMetricsEnabledResolved;
            }
        }
        #endregion //AreTouchMetricsEnabled

		#region BorderSides
		/// <summary>
		/// Returns the sides of the border that should be drawn
		/// </summary>
		public override Border3DSide BorderSides
		{
			get 
			{
                ToolbarStyle style = this.BackStage.Ribbon.ToolbarsManager.StyleResolved;

                // Office2010 and Office2013 styles leave out the top border, where the back stage
                // meets the ribbon.
                if (style == ToolbarStyle.Office2010 ||
                    style == ToolbarStyle.Office2013)
                {
                    return Border3DSide.Bottom | Border3DSide.Left | Border3DSide.Right;
                }

                return Border3DSide.All; 
            }
		}
		#endregion //BorderSides

		#region BorderStyle
		/// <summary>
		/// Returns the border style that this element will attempt to draw
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
            get { return UIElementBorderStyle.Solid; }
		}
		#endregion //BorderStyle

		#region GetContext
		/// <summary>
		/// Returns an appropriate context by type
		/// </summary>
        /// <param name="type">The type of context to return e.g. <see cref="ApplicationMenu2010"/>.</param>
		/// <param name="checkParentElementContexts">If true, also looks through the element's ancestors for the right context.</param>
		public override object GetContext( System.Type type, bool checkParentElementContexts )
		{
            if (type != null)
            {
                // This matches ApplicationMenu2010, any base type it has and any interface it
                // implements, so those requests get the file menu.
                if (type.IsAssignableFrom(this.fileMenu.GetType()))
                    return this.fileMenu;
                else if (type.IsAssignableFrom(typeof(Ribbon)))
                    return this.fileMenu.Ribbon;
            }

			return base.GetContext(type, checkParentElementContexts);
		}
		#endregion //GetContext

		#region InitAppearance
		/// <summary>
		/// Initializes the provided appearance and prop flags.
		/// </summary>
		/// <param name="appearance">The AppearanceData class to initialize</param>
		/// <param name="requestedProps">Which properties to set</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            this.BackStage.ResolveAppearance(ref appearance, ref requestedProps);
		}
        #endregion //InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Called when the child elements need to be positioned.
		/// </summary>
		protected override void PositionChildElements()
		{
			BackStageViewControl control = this.Control as BackStageViewControl;

			// The scroll range is updated at each layout, before any children are placed.
			if (control != null)
				control.ResizeDockArea();

            this.ChildElements.Clear();
			Rectangle rectInsideBorders = this.RectInsideBorders;

			// The header is shown only in the Office2010 display style; in any other style the
			// element has no children.
			if (this.BackStage.DisplayStyleResolved == ApplicationMenu2010DisplayStyle.Office2010)
			{
				// Position new header element to the top of the rect
				// Give it the whole width of the rect
				// instantiate this.headerElement
				// set the parent to the Backstage element
				// set rect of header element
				// add the element to the child elements
				BackStageHeaderUIElement headerElement = this.HeaderElement;
				headerElement.SetParentInternal(this);

				Rectangle headerRect = new Rectangle(rectInsideBorders.Location, new Size(rectInsideBorders.Width, this.BackStage.BackStageHeaderHeight));

				// Adjust the rect inside borders to exclude the header element
                rectInsideBorders.Y += headerRect.Height;
                // The reduced rect is not used after this point; the content itself is hosted in
                // the scroll panel, which the control places below the header.
                rectInsideBorders.Height -= headerRect.Height;

				headerElement.Rect = headerRect;

				this.ChildElements.Add(headerElement);
			}
            
		}
		#endregion //PositionChildElements
        #endregion //Base Overrides

        #region Private Properties
        #region HeaderElement

		private BackStageHeaderUIElement HeaderElement
		{
			get
			{
				if (this.headerElement == null)
				{
					this.headerElement = new BackStageHeaderUIElement(this );
				}

				return this.headerElement;
			}
		}
		#endregion //HeaderElement
        #endregion //Private Properties

        #region Internal Properties

        internal ApplicationMenu2010 BackStage
        {
            // This goes through GetContext, which returns fileMenu for this type.
            get { return this.GetContext(typeof(ApplicationMenu2010)) as ApplicationMenu2010; }
        }
        #endregion //Internal Properties

        #region Member Variables

        private ApplicationMenu2010 fileMenu;
        private BackStageHeaderUIElement headerElement;

        #endregion //Member Variables
    }
    #endregion //BackStageViewControlUIElement Class
}
