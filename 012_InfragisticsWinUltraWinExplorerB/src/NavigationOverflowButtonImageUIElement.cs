using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Element for the image in a navigation overflow button UI element.
    /// </summary>
    public class NavigationOverflowButtonImageUIElement : ImageUIElement
    {
        /// <summary>
        /// Initializes a new <see cref="NavigationOverflowButtonImageUIElement"/>
        /// </summary>
        /// <param name="parent">The parent element</param>
        /// <param name="image">The image to display.</param>
        public NavigationOverflowButtonImageUIElement( UIElement parent, Image image ) : base( parent, image ) 
        {
        }

        #region BaseClass Overrides

        #region BorderSides
        /// <summary>
        /// Returns the sides that the borders should appear on. (read-only)
        /// </summary>
        /// <value>
        /// <para class="body">
        /// Determines which sides will have borders painted. 
        /// This only has an effect if the <see cref="BorderStyle"/> has been set for the element.
        /// </para>
        /// <para class="body">The element returns <see cref="System.Windows.Forms.Border3DSide.All"/>.</para>
        /// </value>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get { return System.Windows.Forms.Border3DSide.All; }
        }
        #endregion // BorderSides

        #region BorderStyle
        /// <summary>
        /// Returns the border style (read-only)
        /// </summary>
        /// <value>
        /// <para class="body">
        /// Determines the apperance of the element's border. Border sides, which are
        /// specified by the <see cref="BorderSides"/> property, only appear when this 
        /// property is set to something other than <see cref="UIElementBorderStyle.None"/>.
        /// </para>
        /// <para class="body">
        /// The <see cref="NavigationOverflowButtonImageUIElement"/> returns <see cref="UIElementBorderStyle.RaisedSoft"/> when office2000 borders are visible,
        /// <see cref="UIElementBorderStyle.Solid"/> for the XP view style and <see cref="UIElementBorderStyle.None"/> otherwise.
        /// </para>
        /// </value>
        public override UIElementBorderStyle BorderStyle
        {

            get
            {
                if ( this.ExplorerBar.IsViewStyleOffice2000 )
                    return UIElementBorderStyle.RaisedSoft;

                if ( this.ExplorerBar.IsViewStyleXP )
                    return UIElementBorderStyle.Solid;

                return UIElementBorderStyle.None;
            }
        }
        #endregion // BorderStyle

        #region DrawBackColor
        /// <summary>
        /// Responsible for drawing the backcolor of element.
        /// </summary>
        /// <param name="drawParams">The UIElement drawing parameters.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Under the XP style the hovered image fills its whole rectangle with the highlight
            // brush set in InitAppearance.
            if (this.ExplorerBar.IsViewStyleXP &&
                this.NavigationOverflowButtonUIElement != null &&
            this.NavigationOverflowButtonUIElement.IsMouseOver)
            {
                // Use the FillRectangle method.
                //
                drawParams.Graphics.FillRectangle(drawParams.BackBrush, this.Rect);
            }
            else
                base.DrawBackColor(ref drawParams);
        }
        #endregion //DrawBackColor

        #region DrawBorders
        /// <summary>
        /// Overridden. Draws the element's borders.
        /// </summary>
        /// <param name="drawParams">Drawing parameters</param>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // Borders appear only in the Office2000 and XP styles, and only while the owning
            // button is hovered, which gives the raised look on hover.
            if ( this.ExplorerBar.IsViewStyleOffice2000 || this.ExplorerBar.IsViewStyleXP )
            {
                if ( this.NavigationOverflowButtonUIElement != null &&
                    this.NavigationOverflowButtonUIElement.IsMouseOver )
                    base.DrawBorders(ref drawParams);
            }
        }
        #endregion //DrawBorders

        #region InitAppearance
        /// <summary>
        /// Called to initialize an appearance object.
        /// </summary>
        /// <param name="appearance">The appearance object that is getting initialized.</param>
        /// <param name="requestedProps">The requested appearance properties that need to be initialized.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {

            // NavigationOverflowButtonUIElement is dereferenced without a null check, so under XP
            // this element expects to sit inside an overflow button.
            if (this.ExplorerBar.IsViewStyleXP && this.NavigationOverflowButtonUIElement.IsMouseOver)
            {
                // The highlight border is set for any hover; the back color then shows whether the
                // left button is down (pressed) or not (hover).
                UltraExplorerBarUtility.SetAppearanceColor(ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, 
                    XPItemColor.HighlightBorder);
                // The global button state is read because this element handles no mouse events of
                // its own.
                if ( ( Control.MouseButtons & MouseButtons.Left ) == MouseButtons.Left )
                    UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, XPItemColor.HighlightMouseDown );
                else
                    UltraExplorerBarUtility.SetAppearanceColor( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, XPItemColor.HighlightMouseOver );
            }
                
        }
        #endregion //InitAppearance

        #endregion // BaseClass Overrides

        #region Properties

        #region ExplorerBar
        /// <summary>
        /// Returns the containing <see cref="UltraExplorerBar"/>
        /// </summary>
        public UltraExplorerBar ExplorerBar
        {
            get
            {
                return this.Control as UltraExplorerBar;
            }
        }
        #endregion // ExplorerBar

        #region Group
        /// <summary>
        /// Returns the associated <see cref="UltraExplorerBarGroup"/> if there is one.
        /// </summary>
        public UltraExplorerBarGroup Group
        {
            get { return this.PrimaryContext as UltraExplorerBarGroup; }
        }
        #endregion // Group

        #region NavigationOverflowButtonUIElement
        internal NavigationOverflowButtonUIElement NavigationOverflowButtonUIElement
        {
            // The parent is expected to be the overflow button or customize button that built this
            // image.
            get { return this.Parent as NavigationOverflowButtonUIElement; }
        }
        #endregion // NavigationOverflowButtonUIElement
        #endregion // Properties

    }
}
