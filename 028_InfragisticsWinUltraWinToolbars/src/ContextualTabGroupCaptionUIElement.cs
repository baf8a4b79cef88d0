namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using System.Drawing;
    using Infragistics.Win;
    using Infragistics.Win.AppStyling;

    /// <summary>
    /// The bar above the tabs of a <see cref="ContextualTabGroup"/> in the ribbon's caption area, showing the group's caption.
    /// </summary>
    public class ContextualTabGroupCaptionUIElement : UIElement
    {
        /// <summary>
        /// Creates the caption element of a contextual tab group.
        /// </summary>
        public ContextualTabGroupCaptionUIElement( UIElement parent ) : base( parent )
        {
        }

        internal void Initialize( ContextualTabGroup tabGroup )
        {
            this.PrimaryContext = tabGroup;
        }

        /// <summary>
        /// Returns the contextual tab group shown by the element.
        /// </summary>
        public ContextualTabGroup ContextualTabGroup
        {
            get { return this.PrimaryContext as ContextualTabGroup; }
        }

        /// <summary>
        /// Shows the group's caption.
        /// </summary>
        protected override void PositionChildElements( )
        {
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            ContextualTabGroup tabGroup = this.ContextualTabGroup;

            if ( null == tabGroup )
                return;

            TextUIElement textElement = null;

            if ( null != oldElements )
            {
                foreach ( UIElement element in oldElements )
                {
                    if ( element is TextUIElement )
                        textElement = (TextUIElement)element;
                }
            }

            if ( null == textElement )
                textElement = new TextUIElement( this, tabGroup.Caption );
            else
                textElement.Text = tabGroup.Caption;

            textElement.Rect = this.RectInsideBorders;
            this.ChildElements.Add( textElement );
        }

        /// <summary>
        /// Resolves the caption appearance of the group.
        /// </summary>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            ContextualTabGroup tabGroup = this.ContextualTabGroup;

            if ( null != tabGroup )
                tabGroup.ResolveCaptionAppearance( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// Returns the role of the group's caption.
        /// </summary>
        public override UIRole UIRole
        {
            get { return null != this.ContextualTabGroup ? this.ContextualTabGroup.UIRole : null; }
        }
    }
}
