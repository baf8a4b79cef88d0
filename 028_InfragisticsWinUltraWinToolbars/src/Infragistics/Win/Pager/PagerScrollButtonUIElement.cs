#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

#endregion Using directives

namespace Infragistics.Win.Pager
{
    /// <summary>
    /// A scroll button of a <see cref="PagerUIElement"/>: clicking it moves the pager's position by one increment.
    /// </summary>
    public class PagerScrollButtonUIElement : ButtonUIElementBase
    {
        private ScrollButton scrollButtonType;
        private PagerInfo pagerInfo;

        internal PagerScrollButtonUIElement( UIElement parent, PagerInfo pagerInfo, ScrollButton scrollButtonType )
            : base( parent )
        {
            this.pagerInfo = pagerInfo;
            this.scrollButtonType = scrollButtonType;
        }

        /// <summary>
        /// Returns the direction of the button.
        /// </summary>
        public ScrollButton ScrollButtonType
        {
            get { return this.scrollButtonType; }
        }

        /// <summary>
        /// Moves the pager's position.
        /// </summary>
        protected override bool ButtonClick( )
        {
            if ( null != this.pagerInfo )
                this.pagerInfo.ProcessScrollButtonClick( this );

            return true;
        }

        /// <summary>
        /// Returns the pager's button style.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            get { return null != this.pagerInfo ? this.pagerInfo.ButtonStyleResolved : base.ButtonStyle; }
        }

        /// <summary>
        /// Resolves the pager's scroll button appearance for the button's state.
        /// </summary>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            if ( null != this.pagerInfo )
                this.pagerInfo.ResolveScrollButtonAppearance( this.scrollButtonType, this.ButtonState, ref appearance, ref requestedProps );

            base.InitAppearance( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// Draws the arrow of the button.
        /// </summary>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
            drawParams.DrawArrowIndicator( this.scrollButtonType, this.RectInsideBorders, this.ButtonState );
        }

        /// <summary>
        /// Returns the role of the button.
        /// </summary>
        public override UIRole UIRole
        {
            get { return null != this.pagerInfo ? this.pagerInfo.GetRoleFromScrollButtonType( this.scrollButtonType ) : null; }
        }
    }
}
