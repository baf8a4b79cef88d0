using System;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>
    /// The summaries button of a column header: it shows the layout's summary button image and,
    /// when clicked, the summary dialog of the column.
    /// </summary>
    public class RowSummariesButtonUIElement : UIElement
    {
        internal const int ROW_SUMMARIES_BUTTON_WIDTH = 13;

        ///<summary>
        /// Initializes a new <b>RowSummariesButtonUIElement</b>
        ///</summary>
        ///<param name="parent"><b>UIElement</b> parent.</param>
        public RowSummariesButtonUIElement( UIElement parent ) : base( parent )
        {
        }

        /// <summary>
        /// Returns the header that this element belongs to.
        /// </summary>
        private ColumnHeader Header
        {
            get
            {
                return this.GetContext( typeof( HeaderBase ), true ) as ColumnHeader;
            }
        }

        /// <summary>
        /// Raised while the mouse is over the button, flat otherwise.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                System.Windows.Forms.Control control = this.Control;
                if ( null == control )
                    return UIElementBorderStyle.None;

                Point mousePoint = control.PointToClient( System.Windows.Forms.Control.MousePosition );
                return this.PointInElement( mousePoint ) ? UIElementBorderStyle.RaisedSoft : UIElementBorderStyle.None;
            }
        }

        /// <summary>
        /// Draws the summary button image, scaled down to fit inside the borders and centered.
        /// </summary>
        /// <param name="drawParams">Structure that contains parameters that are required to draw an element.</param>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
            ColumnHeader header = this.Header;
            UltraGridLayout layout = null != header ? header.Band.Layout : null;
            Image image = null != layout ? layout.SummaryButtonImage : null;

            if ( null == image )
                return;

            Rectangle rect = this.Rect;
            int borderWidth = layout.GetBorderThickness( UIElementBorderStyle.RaisedSoft );
            rect.Inflate( -borderWidth, -borderWidth );

            int imgWidth = image.Width;
            int imgHeight = image.Height;

            if ( imgWidth > rect.Width || imgHeight > rect.Height )
            {
                double ratio = Math.Min( (double)rect.Width / imgWidth, (double)rect.Height / imgHeight );
                imgWidth = (int)( ratio * imgWidth );
                imgHeight = (int)( ratio * imgHeight );
            }

            Rectangle destRect = new Rectangle(
                rect.X + ( rect.Width - imgWidth ) / 2, rect.Y + ( rect.Height - imgHeight ) / 2,
                imgWidth, imgHeight );

            drawParams.Graphics.DrawImage( image, destRect );
        }

        /// <summary>
        /// Draws element's back color.
        /// </summary>
        /// <param name="drawParams">Structure that contains parameters that are required to draw an element.</param>
        protected override void DrawBackColor( ref UIElementDrawParams drawParams )
        {
        }

        /// <summary>
        /// Called when the mouse pointer is located over an element.
        /// </summary>
        protected internal override void OnMouseEnter( )
        {
            // The border follows the mouse, so the element is painted again.
            base.OnMouseEnter( );
            this.Invalidate( );
        }

        /// <summary>
        /// Called when the mouse pointer leaves the element.
        /// </summary>
        protected internal override void OnMouseLeave( )
        {
            base.OnMouseLeave( );
            this.Invalidate( );
        }

        /// <summary>
        /// Shows the summary dialog of the column, between the BeforeSummaryDialog event, which
        /// may cancel it, and the AfterSummaryDialog event.
        /// </summary>
        protected internal override void OnClick( )
        {
            base.OnClick( );

            ColumnHeader header = this.Header;
            UltraGridColumn column = null != header ? header.Column : null;
            UltraGrid grid = null != column ? column.Layout.Grid as UltraGrid : null;

            if ( null == grid )
                return;

            using ( SummaryDialog dialog = new SummaryDialog( column ) )
            {
                BeforeSummaryDialogEventArgs e = new BeforeSummaryDialogEventArgs( column, dialog );
                grid.FireEvent( GridEventIds.BeforeSummaryDialog, e );

                if ( e.Cancel )
                    return;

                bool summariesChanged = dialog.ShowSummaryDialog( );

                grid.FireEvent( GridEventIds.AfterSummaryDialog, new AfterSummaryDialogEventArgs( column, summariesChanged ) );
            }
        }
    }
}
