#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

#endregion Using directives

namespace Infragistics.Win.Pager
{
    /// <summary>
    /// The element that shows a <see cref="PagerInfo"/>: its scroll buttons and the area in which
    /// the pager's <see cref="PagerInfo.ContentControl"/> is placed.
    /// </summary>
    public class PagerUIElement : UIElement
    {
        private PagerInfo pagerInfo;

        /// <summary>
        /// Creates a pager element for the given pager info.
        /// </summary>
        public PagerUIElement( UIElement parent, PagerInfo pagerInfo ) : base( parent )
        {
            this.pagerInfo = pagerInfo;
        }

        /// <summary>
        /// Sets the pager info shown by the element; null shows none.
        /// </summary>
        public void Initialize( PagerInfo pagerInfo )
        {
            if ( this.pagerInfo == pagerInfo )
                return;

            if ( null != this.pagerInfo && this.pagerInfo.ActiveElement == this )
                this.pagerInfo.ActiveElement = null;

            this.pagerInfo = pagerInfo;
            this.DirtyChildElements( );
        }

        /// <summary>
        /// Returns the pager info shown by the element.
        /// </summary>
        public PagerInfo PagerInfo
        {
            get { return this.pagerInfo; }
        }

        /// <summary>
        /// Places the visible scroll buttons and puts the content control in the remaining area.
        /// </summary>
        protected override void PositionChildElements( )
        {
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            if ( null == this.pagerInfo )
                return;

            this.pagerInfo.ActiveElement = this;
            this.pagerInfo.BeforePositionPagerElements( this );

            Rectangle content = this.RectInsideBorders;
            bool isVertical = this.pagerInfo.Orientation == Orientation.Vertical;
            int extent = this.pagerInfo.ButtonExtentResolved;
            IUltraControl ultraControl = this.Control as IUltraControl;
            bool isFlat = null != ultraControl && ultraControl.IsFlatMode;

            if ( this.pagerInfo.IsScrollButtonVisible( true, this.Rect.Size, isFlat ) )
            {
                Rectangle buttonRect = isVertical
                    ? new Rectangle( content.X, content.Y, content.Width, extent )
                    : new Rectangle( content.X, content.Y, extent, content.Height );

                this.ChildElements.Add( this.GetButton( oldElements, isVertical ? ScrollButton.Up : ScrollButton.Left, buttonRect ) );

                if ( isVertical ) { content.Y += extent; content.Height -= extent; }
                else { content.X += extent; content.Width -= extent; }
            }

            if ( this.pagerInfo.IsScrollButtonVisible( false, this.Rect.Size, isFlat ) )
            {
                Rectangle buttonRect = isVertical
                    ? new Rectangle( content.X, content.Bottom - extent, content.Width, extent )
                    : new Rectangle( content.Right - extent, content.Y, extent, content.Height );

                this.ChildElements.Add( this.GetButton( oldElements, isVertical ? ScrollButton.Down : ScrollButton.Right, buttonRect ) );

                if ( isVertical ) content.Height -= extent;
                else content.Width -= extent;
            }

            UltraPagerContentControl contentControl = this.pagerInfo.ContentControl;

            if ( null != contentControl && contentControl.Parent == this.Control )
                contentControl.Bounds = content;
        }

        private PagerScrollButtonUIElement GetButton( UIElementsCollection oldElements, ScrollButton type, Rectangle rect )
        {
            PagerScrollButtonUIElement button = null;

            if ( null != oldElements )
            {
                foreach ( UIElement element in oldElements )
                {
                    PagerScrollButtonUIElement old = element as PagerScrollButtonUIElement;

                    if ( null != old && old.ScrollButtonType == type )
                        button = old;
                }
            }

            if ( null == button )
                button = new PagerScrollButtonUIElement( this, this.pagerInfo, type );

            button.Rect = rect;
            return button;
        }

        /// <summary>
        /// Returns the pager's border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get { return null != this.pagerInfo ? this.pagerInfo.BorderStyleResolved : UIElementBorderStyle.None; }
        }

        /// <summary>
        /// Resolves the pager's content area appearance.
        /// </summary>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            if ( null != this.pagerInfo )
                this.pagerInfo.ResolveContentAreaAppearance( ref appearance, ref requestedProps );

            base.InitAppearance( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// Lets the pager paint its content area when no content control covers it.
        /// </summary>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
            if ( null != this.pagerInfo )
                this.pagerInfo.DrawContentArea( ref drawParams );
        }

        /// <summary>
        /// Returns the pager's role.
        /// </summary>
        public override UIRole UIRole
        {
            get { return null != this.pagerInfo ? this.pagerInfo.UIRole : null; }
        }
    }
}
