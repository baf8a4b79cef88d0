using System;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Security.Permissions;
using System.ComponentModel;

namespace Infragistics.Win.IGControls
{
    /// <summary>
    /// A specialization of the ListBox to add a few new features.
    /// </summary>
    [ToolboxItem( false )]
    public class IGListBox : ListBox
    {
        private const int InvalidIndex = -1;

        private bool drawInsertionMark = false;
        private Rectangle lastInsertionRect = new Rectangle();
        private object nativeWindow;
        private bool autoDragItems = false;
        private int lastInsertionIndex = InvalidIndex;
        private bool lastInsertAboveItem = true;

        /// <summary>
        /// Class constructor for IGListBox.
        /// </summary>
        public IGListBox()
            : base()
        {
            this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
        }

        /// <summary>
        /// Gets or sets whether or not to draw the insertion mark when dragging items over the listbox.
        /// </summary>
        [DefaultValue( false )]
        public bool DrawInsertionMark
        {
            get
            {
                return this.drawInsertionMark;
            }
            set
            {
                this.drawInsertionMark = value;
            }
        }

        /// <summary>
        /// Gets or sets whether or not this control will automatically begin a drag operation when the left mouse
        /// button is used to select items.
        /// </summary>
        [DefaultValue( false )]
        public bool AutoDragItems
        {
            get
            {
                return this.autoDragItems;
            }
            set
            {
                this.autoDragItems = value;
            }
        }

        /// <summary>
        /// Computes what the insertion mark would look like for the given point in the client space of the control.
        /// </summary>
        /// <param name="clientPt">Pont whose item to use as the insertion point.</param>
        public int CalculateInsertionIndex( Point clientPt )
        {
            int item = this.GetIndexFromPoint( clientPt, false );
            if ( item == InvalidIndex )
            {
                return InvalidIndex;
            }

            Rectangle bounds = this.GetItemRectangle( item );

            // A point in the upper half of an item, including its exact middle, counts as above
            // it. For a row with Top=20 and Height=15, the midpoint is 20+7=27, so Y values from
            // 20 to 27 mean above.
            bool aboveItem = ( clientPt.Y <= bounds.Top + bounds.Height / 2 );

            // We basically always want to draw the insertion mark above 
            if ( !aboveItem )
            {
                // A point below the middle means inserting after the item, so the index moves to
                // item+1. A point under the last item can therefore give Items.Count.
                item++;
            }

            return item;
        }

        private void DrawInsertMarker( Point clientPt )
        {
            if ( !this.IsHandleCreated || !this.drawInsertionMark )
            {
                return;
            }

            int index = this.GetIndexFromPoint( clientPt, false );
            if ( index == InvalidIndex )
            {
                ClearInsertionMark();
                return;
            }

            Rectangle bounds = this.GetItemRectangle( index );

            bool aboveItem = ( clientPt.Y <= bounds.Top + bounds.Height / 2 );

            // Drawing an unchanged mark again would erase it, because reversible lines cancel in
            // pairs. So the method leaves early when index, side and bounds all match the last
            // mark.
            if ( index == this.lastInsertionIndex &&
                aboveItem == this.lastInsertAboveItem &&
                bounds == this.lastInsertionRect )
            {
                return;
            }

            // The old mark must be removed before a new one is drawn, or the two inversions would
            // leave stray lines on screen.
            ClearInsertionMark();

            // An item that is scrolled out of view gets no mark. lastInsertionIndex is already
            // reset by the clear above, so the next call will try again.
            if ( bounds.IsEmpty || !this.DisplayRectangle.IntersectsWith( bounds ) )
            {
                return;
            }

            this.lastInsertionIndex = index;
            this.lastInsertAboveItem = aboveItem;

            Graphics g = null;
            Pen p = null;

            try
            {
                g = Graphics.FromHwnd( this.Handle );
                p = SystemPens.WindowText;
                DrawInsertionMarkImpl( g, p, bounds, aboveItem );
            }
            finally
            {
                if ( g != null )
                {
                    g.Dispose();
                }
            }

            OnInsertionMarkChanged( this.lastInsertionIndex, this.lastInsertAboveItem );
        }

        private void DrawInsertionMarkImpl( Graphics g, Pen p, Rectangle rect, bool drawAbove )
        {
            if ( drawAbove )
            {
                // Each mark is two horizontal lines one pixel apart, plus short vertical ticks at
                // both ends. The outer ticks reach 3 pixels either side of the edge and the inner
                // ticks reach 2. The erase path depends on this exact set of lines.
                this.DrawLine( p, rect.Left + 2, rect.Top - 1, rect.Right - 2, rect.Top - 1 );
                this.DrawLine( p, rect.Left + 2, rect.Top, rect.Right - 2, rect.Top );
                this.DrawLine( p, rect.Left, rect.Top - 3, rect.Left, rect.Top + 3 );
                this.DrawLine( p, rect.Left + 1, rect.Top - 2, rect.Left + 1, rect.Top + 2 );
                this.DrawLine( p, rect.Right - 1, rect.Top - 3, rect.Right - 1, rect.Top + 3 );
                this.DrawLine( p, rect.Right - 2, rect.Top - 2, rect.Right - 2, rect.Top + 2 );
            }
            else
            {
                // Draw it over the bottom edge instead
                this.DrawLine( p, rect.Left + 2, rect.Bottom - 1, rect.Right - 2, rect.Bottom - 1 );
                this.DrawLine( p, rect.Left + 2, rect.Bottom, rect.Right - 2, rect.Bottom );
                this.DrawLine( p, rect.Left, rect.Bottom - 3, rect.Left, rect.Bottom + 3 );
                this.DrawLine( p, rect.Left + 1, rect.Bottom - 2, rect.Left + 1, rect.Bottom + 2 );
                this.DrawLine( p, rect.Right - 1, rect.Bottom - 3, rect.Right - 1, rect.Bottom + 3 );
                this.DrawLine( p, rect.Right - 2, rect.Bottom - 2, rect.Right - 2, rect.Bottom + 2 );
            }

            this.lastInsertionRect = rect;
        }

        private void DrawLine( Pen pen, int x1, int y1, int x2, int y2 )
        {
            Point screenStart = this.PointToScreen( new Point( x1, y1 ) );
            Point screenEnd = this.PointToScreen( new Point( x2, y2 ) );

            // DrawReversibleLine inverts the screen pixels it covers, so drawing the same line a
            // second time restores them. Erasing a mark therefore means drawing it again with
            // identical coordinates, and the colour passed here is only a hint for the inversion.
            ControlPaint.DrawReversibleLine( screenStart, screenEnd, pen.Color );
        }

        private void ClearInsertionMark()
        {
            if ( this.lastInsertionIndex != InvalidIndex )
            {
                // The index is reset before the event is raised, so handlers see -1 and no mark is
                // shown.
                this.lastInsertionIndex = InvalidIndex;
                this.EraseLastInsertionMark();
                this.OnInsertionMarkChanged( this.lastInsertionIndex, this.lastInsertAboveItem );
            }
        }

        private void EraseLastInsertionMark()
        {
            // The mark may already be erased, so don't draw it twice.
            if ( !this.lastInsertionRect.IsEmpty )
            {
                // Repeating the last mark's rectangle and side erases it, because the lines are
                // reversible. The graphics object and pen colour do not decide what gets erased.
                this.DrawInsertionMarkImpl( null, SystemPens.ControlText, this.lastInsertionRect, this.lastInsertAboveItem );
            }

            // Emptying the rectangle keeps a later erase from drawing the mark again, which would
            // make it reappear.
            this.lastInsertionRect = Rectangle.Empty;
        }

        private void CreateSubclasser()
        {
            // Create a subclassing window object and hook handle creation
            // so we can set the hook on new handles.
            try
            {
                SecurityPermission certificate = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
                // The assert happens only where Utilities allows it. If the demand then fails, the
                // subclasser is simply not created, and auto-drag and scroll-erase stop working
                // without any error.
                if ( Utilities.CanAssert )
                {
                    certificate.Assert();
                }

                this.CreateSubclasserUnsafe();
            }
            catch ( SecurityException )
            {
                // Do nothing.
            }
        }

        private void CreateSubclasserUnsafe()
        {
            this.nativeWindow = new ListBoxNativeWindow( this );
        }

        [SecurityPermissionAttribute( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode )]
        [SecurityPermissionAttribute( SecurityAction.InheritanceDemand, Flags = SecurityPermissionFlag.UnmanagedCode )]
        private class ListBoxNativeWindow : NativeWindow
        {
            private IGListBox list;

            private const int WM_LBUTTONDOWN = 0x0201;
            private const int WM_ERASEBKGND = 0x0014;
            private const int WM_HSCROLL = 0x0114;
            private const int WM_VSCROLL = 0x0115;
            private const int LB_SETTOPINDEX = 0x0197;
            private const int WM_MOUSEMOVE = 0x0200;

            private int initialMouseDownIndex = InvalidIndex;

            internal ListBoxNativeWindow( IGListBox list )
            {
                this.list = list;

                if ( list.IsHandleCreated )
                {
                    this.AssignHandle( list.Handle );
                }
                else
                {
                    list.HandleCreated += new EventHandler( this.list_HandleCreated );
                }
            }

            protected override void WndProc( ref Message msg )
            {
                switch ( msg.Msg )
                {
                    case WM_ERASEBKGND:
                        {
                            // The background erase is skipped only for owner-drawn lists that have
                            // items and use AllPaintingInWmPaint. In those lists OnDrawItem paints
                            // the empty area below the last item itself.
                            if ( this.list.DrawMode == DrawMode.Normal || this.list.Items.Count <= 0
                                || !this.list.GetStyle( ControlStyles.AllPaintingInWmPaint ) )
                            {
                                break;
                            }

                            // We need this here to avoid flickering since we turn off default painting
                            msg.Result = IntPtr.Zero;
                            return;
                        }
                    case WM_HSCROLL:
                    case WM_VSCROLL:
                    case LB_SETTOPINDEX:
                        {
                            // Scrolling moves the item pixels but not the reversible lines, so the
                            // mark is erased before the scroll. Otherwise a later erase would
                            // invert the wrong pixels and leave marks behind.
                            this.list.EraseLastInsertionMark();
                            break;
                        }
                    case WM_MOUSEMOVE:
                        {
                            if ( Control.MouseButtons == MouseButtons.Left && this.list.AutoDragItems )
                            {
                                int x = Utilities.GetXLParam( msg.LParam );
                                int y = Utilities.GetYLParam( msg.LParam );
                                int i = this.list.GetIndexFromPoint( new Point( x, y ), true );

                                // A drag starts only once the pointer has moved off the item
                                // pressed at button-down. Before the drag, the selection is set to
                                // just that item, so the drag carries the pressed item rather than
                                // whatever dragging the pointer selected.
                                if ( i != this.initialMouseDownIndex && this.initialMouseDownIndex != InvalidIndex )
                                {
                                    this.list.ClearSelected();
                                    this.list.SetSelected( this.initialMouseDownIndex, true );
                                    // Resetting the index stops this press from starting a second
                                    // drag.
                                    this.initialMouseDownIndex = InvalidIndex;

                                    if ( this.list.InitiateDrag() )
                                    {
                                        msg.Result = IntPtr.Zero;
                                        return;
                                    }
                                }
                            }

                            break;
                        }
                    case WM_LBUTTONDOWN:
                        {
                            if ( this.list.AutoDragItems )
                            {
                                int x = Utilities.GetXLParam( msg.LParam );
                                int y = Utilities.GetYLParam( msg.LParam );
                                int i = this.list.GetIndexFromPoint( new Point( x, y ), true );

                                this.initialMouseDownIndex = i;

                                // Pressing on an item that is already selected, with no modifier
                                // keys held, starts the drag at once. Passing the press on to the
                                // list first would make it collapse a multi-item selection down to
                                // the clicked item.
                                if ( this.list.SelectionMode != SelectionMode.None &&
                                    Control.ModifierKeys == Keys.None && i >= 0 &&
                                    this.list.SelectedIndices.Contains( i ) )
                                {
                                    if ( this.list.InitiateDrag() )
                                    {
                                        this.initialMouseDownIndex = InvalidIndex;
                                        msg.Result = IntPtr.Zero;
                                        return;
                                    }
                                }

                                // The list box handles the press itself, which can change the
                                // selection and may run a modal mouse loop. The index is then read
                                // again afterwards so it matches the state after the press.
                                base.WndProc( ref msg );

                                // Handling the press can lead to the control being disposed, and
                                // then the handle must not be queried.
                                if ( !this.list.IsDisposed && !this.list.Disposing )
                                {
                                    this.initialMouseDownIndex = this.list.GetIndexFromPoint( new Point( x, y ), true );
                                }
                                return;
                            }
                            break;
                        }
                }

                base.WndProc( ref msg );
            }

            private void list_HandleCreated( object sender, EventArgs e )
            {
                this.list.HandleCreated -= new EventHandler( this.list_HandleCreated );
                this.AssignHandle( this.list.Handle );
            }
        }

        /// <summary>
        /// Called when the drag threshold is reached in the WndProc and the ability to drag items is enabled.
        /// </summary>
        /// <returns>Returns true if a drag operation was initiated successfully, false otherwise.</returns>
        protected virtual bool InitiateDrag()
        {
            if ( this.AutoDragItems && this.SelectedIndices.Count > 0 )
            {
                // Copy the selection to an array so we aren't left with a live selection indices array.
                object[] objs = new object[this.SelectedIndices.Count];
                for ( int i = 0; i < objs.Length; i++ )
                {
                    objs[i] = this.Items[this.SelectedIndices[i]];
                }

                // Mouse capture is released before DoDragDrop. DoDragDrop blocks until the drop
                // finishes, and it runs its own mouse tracking.
                Utilities.SetControlCapture( this, false );

                this.DoDragDrop( objs, DragDropEffects.All );
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fired when the insertion mark changes locations.
        /// </summary>
        protected virtual void OnInsertionMarkChanged( int index, bool aboveItem )
        {
            // Does Nothing by default, used by subclasses
        }

        [SuppressMessage( "Microsoft.Security", "CA2103:ReviewImperativeSecurity" )]
        private int GetIndexFromPoint( Point pt, bool preventAutoScroll )
        {
            try
            {
                SecurityPermission certificate = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode );
                if ( Utilities.CanAssert )
                {
                    certificate.Assert();
                }

                return this.GetIndexFromPointUnsafe( pt, preventAutoScroll );
            }
            catch ( SecurityException )
            {
                // This fallback is used when native hit-testing is not permitted. IndexFromPoint
                // can return an index past the last item, so it is capped at Count-1. With no
                // items this gives -1.
                return Math.Min( this.Items.Count - 1, this.IndexFromPoint( pt ) );
            }
        }

        private int GetIndexFromPointUnsafe( Point pt, bool preventAutoScroll )
        {
            // Turn client side point into screen-space
            pt = this.PointToScreen( pt );
            NativeWindowMethods.POINT p = new NativeWindowMethods.POINT( pt.X, pt.Y );
            // LBItemFromPt expects screen coordinates. Its last argument allows auto-scrolling
            // when the point is near the list's edge, which the mouse handlers turn off.
            return NativeWindowMethods.LBItemFromPt( this.Handle, p, !preventAutoScroll );
        }

        /// <summary>
        /// Gets the current insertion index. This returned index takes into account whether the insertion
        /// mark is drawn above or below the item.
        /// </summary>
        public int CurrentInsertionIndex
        {
            get
            {
                int index = this.lastInsertionIndex;
                // If not drawing above the item, then we draw BELOW it. This means
                // that in a drop target scenario, we should tell the drop target cell it is
                // inserting into the cell at index + 1.
                if ( index != InvalidIndex && !this.lastInsertAboveItem )
                {
                    index++;
                }

                return index;
            }
        }

        /// <summary>
        /// Executed when the handle is created.
        /// </summary>
        protected override void OnHandleCreated( EventArgs e )
        {
            // A subclasser that is still attached is kept, so the messages are not hooked twice.
            // One whose handle was released with the old window is replaced for the new handle.
            if ( this.nativeWindow == null || ( (NativeWindow)this.nativeWindow ).Handle == IntPtr.Zero )
            {
                // Hook the subclassed control to receive messages.
                this.CreateSubclasser();
            }

            base.OnHandleCreated( e );

            if ( this.Created )
            {
                // Owner-drawn lists repaint the whole control on resize, so the filled area below
                // the last item stays correct.
                if ( this.DrawMode == DrawMode.OwnerDrawFixed || this.DrawMode == DrawMode.OwnerDrawVariable )
                {
                    SetStyle( ControlStyles.ResizeRedraw, true );
                }
            }
        }

        /// <summary>
        /// Executed when the control is created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if ( this.DrawMode == DrawMode.OwnerDrawFixed || this.DrawMode == DrawMode.OwnerDrawVariable )
            {
                SetStyle( ControlStyles.ResizeRedraw, true );
            }
        }

        /// <summary>
        /// This event is fired when a drag operation is in progress and the mouse pointer is over this control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragOver( DragEventArgs e )
        {
            base.OnDragOver( e );

            if ( ( e.Effect & DragDropEffects.Copy ) != 0 ||
                ( e.Effect & DragDropEffects.Move ) != 0 ||
                ( e.Effect & DragDropEffects.Link ) != 0 )
            {
                Point clientPt = this.PointToClient( new Point( e.X, e.Y ) );
                this.DrawInsertMarker( clientPt );
            }
            else
            {
                this.ClearInsertionMark();
            }
        }

        /// <summary>
        /// Handles the QueryContinueDrag event of the control, clearing the insertion mark when necessary.
        /// </summary>
        protected override void OnQueryContinueDrag( QueryContinueDragEventArgs e )
        {
            base.OnQueryContinueDrag( e );

            if ( e.Action == DragAction.Cancel )
            {
                this.ClearInsertionMark();
            }
        }

        /// <summary>
        /// This event is fired when a Drag/Drop operation is completed on this control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragDrop( DragEventArgs e )
        {
            base.OnDragDrop( e );
            this.ClearInsertionMark();
        }

        /// <summary>
        /// This event is fired when a drag operation is in progress and the mouse pointer leaves this control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDragLeave( EventArgs e )
        {
            base.OnDragLeave( e );
            this.ClearInsertionMark();
        }

        /// <summary>
        /// Overridden to prevent Windows from erasing the background before drawing the item.  If it erased
        /// the background first, the last OnDrawItem call in a list would have no way to erase the background
        /// from the last item to the bottom of the control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDrawItem( DrawItemEventArgs e )
        {
            // The last item also fills the space from its top to the bottom of the client area.
            // Nothing else clears that space, because background erasing is suppressed.
            if (e.Index == this.Items.Count - 1)
            {
                Rectangle r = Rectangle.FromLTRB(e.Bounds.X, e.Bounds.Y, e.Bounds.Right, this.ClientRectangle.Bottom);
                using (SolidBrush b = new SolidBrush(this.BackColor))
                {
                    e.Graphics.FillRectangle(b, r);
                }
            }

            base.OnDrawItem(e);
        }
    }
}
