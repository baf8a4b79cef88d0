#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

#endregion Using directives

namespace Infragistics.Win.Pager
{
    /// <summary>
    /// The control that hosts the control scrolled by a <see cref="PagerInfo"/>. The hosted control
    /// (<see cref="ControlToScroll"/>) is moved by <see cref="Position"/> along the <see cref="Orientation"/>.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class UltraPagerContentControl : Control
    {
        #region Private Variables

        private Orientation orientation = Orientation.Vertical;
        private int position;
        private Control controlToScroll;
        private int lastMaxScrollPosition;

        #endregion Private Variables

        #region Events

        /// <summary>Raised when the <see cref="Position"/> changes.</summary>
        public event EventHandler PositionChanged;

        /// <summary>Raised when the hosted control changes.</summary>
        public event EventHandler ControlToScrollChanged;

        /// <summary>Raised when the <see cref="MaxScrollPosition"/> changes.</summary>
        public event EventHandler MaxScrollPositionChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// Returns or sets the direction in which the hosted control is scrolled.
        /// </summary>
        public Orientation Orientation
        {
            get { return this.orientation; }
            set
            {
                if ( this.orientation == value )
                    return;

                this.orientation = value;
                this.PositionControlToScroll( );
                this.VerifyMaxScrollPosition( );
            }
        }

        /// <summary>
        /// Returns or sets the offset of the hosted control, between 0 and <see cref="MaxScrollPosition"/>.
        /// </summary>
        public int Position
        {
            get { return this.position; }
            set
            {
                value = Math.Max( 0, Math.Min( value, this.MaxScrollPosition ) );

                if ( this.position == value )
                    return;

                this.position = value;
                this.PositionControlToScroll( );

                if ( null != this.PositionChanged )
                    this.PositionChanged( this, EventArgs.Empty );
            }
        }

        /// <summary>
        /// Returns the control hosted and scrolled by this control.
        /// </summary>
        public Control ControlToScroll
        {
            get { return this.controlToScroll; }
        }

        /// <summary>
        /// Returns the largest <see cref="Position"/> for the hosted control.
        /// </summary>
        public int MaxScrollPosition
        {
            get { return this.GetMaxScrollPosition( this.controlToScroll ); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Returns the largest position at which the end of the given control is still in view.
        /// </summary>
        public int GetMaxScrollPosition( Control control )
        {
            if ( null == control )
                return 0;

            int length = this.orientation == Orientation.Vertical
                ? control.Height - this.ClientSize.Height
                : control.Width - this.ClientSize.Width;

            return Math.Max( 0, length );
        }

        private void PositionControlToScroll( )
        {
            if ( null == this.controlToScroll )
                return;

            this.controlToScroll.Location = this.orientation == Orientation.Vertical
                ? new Point( 0, -this.position )
                : new Point( -this.position, 0 );
        }

        private void VerifyMaxScrollPosition( )
        {
            int max = this.MaxScrollPosition;

            if ( max == this.lastMaxScrollPosition )
                return;

            this.lastMaxScrollPosition = max;

            if ( this.position > max )
                this.Position = max;

            if ( null != this.MaxScrollPositionChanged )
                this.MaxScrollPositionChanged( this, EventArgs.Empty );
        }

        private void OnControlToScrollResize( object sender, EventArgs e )
        {
            this.VerifyMaxScrollPosition( );
        }

        private void SetControlToScroll( Control control )
        {
            if ( this.controlToScroll == control )
                return;

            if ( null != this.controlToScroll )
                this.controlToScroll.Resize -= new EventHandler( this.OnControlToScrollResize );

            this.controlToScroll = control;
            this.position = 0;

            if ( null != this.controlToScroll )
            {
                this.controlToScroll.Resize += new EventHandler( this.OnControlToScrollResize );
                this.PositionControlToScroll( );
            }

            if ( null != this.ControlToScrollChanged )
                this.ControlToScrollChanged( this, EventArgs.Empty );

            this.VerifyMaxScrollPosition( );
        }

        #endregion Methods

        #region Base Class Overrides

        /// <summary>
        /// The control added becomes the hosted control.
        /// </summary>
        protected override void OnControlAdded( ControlEventArgs e )
        {
            base.OnControlAdded( e );

            this.SetControlToScroll( e.Control );
        }

        /// <summary>
        /// When the hosted control is removed, the remaining child, if any, is hosted.
        /// </summary>
        protected override void OnControlRemoved( ControlEventArgs e )
        {
            base.OnControlRemoved( e );

            if ( e.Control == this.controlToScroll )
                this.SetControlToScroll( this.Controls.Count > 0 ? this.Controls[ 0 ] : null );
        }

        /// <summary>
        /// A new size changes the largest scroll position.
        /// </summary>
        protected override void OnResize( EventArgs e )
        {
            base.OnResize( e );

            this.VerifyMaxScrollPosition( );
        }

        /// <summary>
        /// Releases the hosted control's handler.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && null != this.controlToScroll )
                this.controlToScroll.Resize -= new EventHandler( this.OnControlToScrollResize );

            base.Dispose( disposing );
        }

        #endregion Base Class Overrides
    }
}
