using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting.Messaging;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared;

namespace Infragistics.Win.Misc
{
	#region UltraPanelClientArea

	/// <summary>
	/// The client area of the panel.
	/// </summary>
	[ToolboxItem( false )]
	[Designer( "Infragistics.Win.Misc.Design.UltraPanelClientAreaDesigner, Infragistics4.Win.v18.1.Design, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", 
		typeof( IDesigner ) )]
	public class UltraPanelClientArea : CommonControls.AutoScrollContainerPanel, IUltraControlElement
	{
		#region Private Vars

		/// <summary>
		/// Created lazily by ControlUIElement and disposed with the control; null until first
		/// requested and again after Dispose.
		/// </summary>
		private UltraPanelClientAreaUIElement controlElement;
		/// <summary>
		/// When true, AdjustFormScrollbars is skipped; clearing it triggers one catch-up
		/// adjustment.
		/// </summary>
		private bool adjustFormScrollbarsSuspended;

		#endregion // Private Vars

		#region Constructor

		internal UltraPanelClientArea( UltraPanel panel ) : base( panel )
		{
		}

		#endregion // Constructor

		#region ControlElement

		/// <summary>
		/// The client area has no element hierarchy of its own to invalidate, so dirtying goes to
		/// the owning panel's control element.
		/// </summary>
		internal override void DirtyOwnerElement( )
		{
			this.OwnerPanel.ControlUIElementInternal.DirtyChildElements( );
		}

		/// <summary>
		/// The element fills the client area, so it follows the area's size.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			Infragistics.Win.Utilities.ProcessEvent( this, ControlUIElementBase.ProcessEvent.Resize, e );

			base.OnResize( e );
		}

		#endregion // ControlElement

		#region Dispose

		/// <summary>
		/// Releases the unmanaged resources used by the <b>UltraPanelClientArea</b> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">A Boolean value that specifies whether the managed resources should be disposed, true, or just the unmanaged resources, false.</param>
		protected override void Dispose( bool disposing )
		{
			// The element is only touched when disposing managed state; it is set to null so a
			// later ControlUIElement access builds a fresh one instead of using a disposed one.
			if ( disposing && null != this.controlElement )
			{
				this.controlElement.Dispose( );
				this.controlElement = null;
			}

			base.Dispose( disposing );
		}
		
		#endregion // Dispose

		#region ExceptionClassName

		internal override string ExceptionClassName
		{
			get
			{
				return typeof( UltraPanelClientArea ).Name;
			}
		}

		#endregion // ExceptionClassName

		#region Event Handlers

        /// <summary>
        /// Overrides base OnClick.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClick( EventArgs e )
        {
            base.OnClick( e );
            this.OwnerPanel.OnClickClient( e );
        }

        /// <summary>
        /// Overrides base OnDoubleClick.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            this.OwnerPanel.OnDoubleClickClient(e);
        }

        /// <summary>
        /// Overrides base <see cref="OnMouseClick"/>.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            this.OwnerPanel.OnMouseClickClient(e);
        }

        /// <summary>
        /// Overridden. Overrides base OnMouseDoubleClick.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDoubleClick( MouseEventArgs e )
        {
            base.OnMouseDoubleClick( e );
            this.OwnerPanel.OnMouseDoubleClickClient( e );
        }
        
        /// <summary>
        /// Overrides base OnMouseDown.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown( MouseEventArgs e )
        {
            base.OnMouseDown( e );
            this.OwnerPanel.OnMouseDownClient( e );
        }

        /// <summary>
        /// Overrides base OnMouseEnter.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter( EventArgs e )
        {
            base.OnMouseEnter( e );
            this.OwnerPanel.OnMouseEnterClient( e );
        }

        /// <summary>
        /// Overrides base OnMouseHover.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseHover( EventArgs e )
        {
            base.OnMouseHover( e );
            this.OwnerPanel.OnMouseHoverClient( e );
        }

        /// <summary>
        /// Overrides base OnMouseLeave.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave( EventArgs e )
        {
            base.OnMouseLeave( e );
            this.OwnerPanel.OnMouseLeaveClient( e );
        }

        /// <summary>
        /// Overrides base OnMouseMove.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove( MouseEventArgs e )
        {
            base.OnMouseMove( e );
            this.OwnerPanel.OnMouseMoveClient( e );
        }

        /// <summary>
        /// Overrides base OnMouseUp.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp( MouseEventArgs e )
        {
            base.OnMouseUp( e );
            this.OwnerPanel.OnMouseUpClient( e );
        }

        /// <summary>
        /// Overrides base OnPaint and paints borders.
        /// </summary>
        /// <param name="e">A <b>PaintEventArgs</b></param>
        protected override void OnPaint( PaintEventArgs e )
        {
			// Equal sizes mean no custom scroll bars take room inside the panel; the panel's child
			// elements are verified before drawing so the client area paints against current
			// layout.
			if ( this.Size == this.OwnerPanel.Size )
				this.OwnerPanel.ControlUIElementInternal.VerifyChildElements( true );

            // Double buffering is passed inverted: the element draws its own buffer only when the
            // control style does not already buffer.
            this.ControlUIElement.Draw( e.Graphics, e.ClipRectangle,
                !this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), this.OwnerPanel.AlphaBlendMode );
			
			base.OnPaint( e );

            // The panel is notified after the background and base painting, so its paint handlers
            // draw on top.
            this.OwnerPanel.OnPaintClient( e );
        }

		/// <summary>
		/// Overridden. Notifies the owner panel of scroll.
		/// </summary>
		/// <param name="se"></param>
		protected override void OnScroll( ScrollEventArgs se )
		{
			// Unlike the mouse handlers, the owner panel is notified before the base raises the
			// Scroll event.
			this.OwnerPanel.OnScroll( se );
			base.OnScroll( se );
		}

        /// <summary>
        /// Overridden. Raises the MouseWheel event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseWheel( MouseEventArgs e )
        {
			// With PreventScrollingWithMouseWheel set, the base handler that scrolls is skipped,
			// but the panel is still told about the wheel.
			if ( ! this.OwnerPanel.PreventScrollingWithMouseWheel )
				base.OnMouseWheel( e );

            this.OwnerPanel.OnMouseWheelClient( e );
        }


        #endregion // Event Handlers

        #region PanelName
        internal override string PanelName
        {
            get
            {
                return "ClientArea";
            }
        }
        #endregion //PanelName
        
        #region ScrollToControl

        /// <summary>
        /// Scrolls to the specified control.
        /// Returns the position of scrollable container panel. The position of 
        /// the scrollable container panel is its autoscroll which when
        /// subtracted from dockingarea and scrollable panel's client rectangle
        /// would translate client area rectangle to the scrollable panel coord
        /// system and when added to scrollable panel would translate into docking
        /// area coord system.
        /// </summary>
		protected override System.Drawing.Point ScrollToControl( Control activeControl )
		{
			// Scroll-into-view is decided by the owner panel; InternalScrollToControl gives the
			// panel access to the base behaviour without recursing back here.
			return this.OwnerPanel.ScrollToControl( activeControl );
		}

        #endregion  //ScrollToControl		
        #region Implementation of IUltraControlElement

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}

		#endregion // Implementation of IUltraControlElement

		#region Private Methods And Properties

        /// <summary>
        /// Safe to call before the element exists; nothing is dirtied then.
        /// </summary>
        internal void DirtyControlElement( )
        {
            if ( null != this.controlElement )
                this.controlElement.DirtyChildElements( );
        }
		
        internal Point InternalScrollToControl( Control activeControl )
        {
            return base.ScrollToControl( activeControl );
        }

        /// <summary>
        /// Lets the owner panel run this control's painting with a paint argument of its own.
        /// </summary>
        internal void OnPaintInternal( PaintEventArgs e )
        {
            this.OnPaint( e );
        }

		internal UltraPanelClientAreaUIElement ControlUIElement 
		{
			get
			{
				if ( null == this.controlElement ) 
					this.controlElement = new UltraPanelClientAreaUIElement( this );

				return this.controlElement;
			}
		}

		internal UltraPanel OwnerPanel
		{
			get
			{
				// Owner.Control is assumed to always be an UltraPanel; any other owner throws
				// InvalidCastException here.
				return (UltraPanel)this.Owner.Control;
			}
		}

        internal bool AdjustFormScrollbarsSuspended
        {
            get { return this.adjustFormScrollbarsSuspended; }
            set
            {
                // Setting the same value again does nothing, so repeated resumes do not trigger
                // extra adjustments.
                if ( this.adjustFormScrollbarsSuspended != value )
                {
                    this.adjustFormScrollbarsSuspended = value;

                    // Adjustments skipped while suspended are not replayed; one adjustment with
                    // enable true stands in for them on resume.
                    if ( ! this.adjustFormScrollbarsSuspended )
                        this.AdjustFormScrollbars( true );
                }
            }
        }

		#endregion // Private Methods And Properties
	}

	#endregion // UltraPanelClientArea

	#region UltraPanelClientAreaUnsafe

	/// <summary>
	/// Routes window creation, messages and scroll handling through
	/// AutoScrollContainerPanelUnsafeHelper; the Internal members give that helper access to the
	/// base implementations.
	/// </summary>
	internal class UltraPanelClientAreaUnsafe : UltraPanelClientArea,
		CommonControls.IAutoScrollContainerPanelUnsafe
	{
		internal UltraPanelClientAreaUnsafe( UltraPanel panel ) : base( panel )
		{
		}

        // While the scrollbar adjustment is suspended, the form scrollbars are left as they are.
        protected override void AdjustFormScrollbars( bool enable )
        {
            // Returning early also keeps the helper from being created or called during
            // suspension.
            if ( this.AdjustFormScrollbarsSuspended )
                return;

            this.UnsafeHelper.AdjustFormScrollbars( enable );
        }

		#region CreateParams

		protected override System.Windows.Forms.CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;

                this.UnsafeHelper.UpdateCreateParams( cp );

				return cp;
			}
		}

		#endregion // CreateParams

		#region InitializeScrollInfo

		internal override void InitializeScrollInfo( bool vertical, UltraWinScrollBar.ScrollBarInfo scrollBarInfo )
		{
			this.UnsafeHelper.InitializeScrollInfo( vertical, scrollBarInfo );
		}

		#endregion // InitializeScrollInfo

		#region IsFullTrust

		internal override bool IsFullTrust 
		{
			get	
			{
				// This variant always reports full trust.
				return true;
			}
		}

		#endregion // IsFullTrust

        #region ScrollToControl

        protected override System.Drawing.Point ScrollToControl( System.Windows.Forms.Control activeControl )
        {
            return (System.Drawing.Point)this.UnsafeHelper.ScrollToControl( activeControl );
        }
        
        #endregion // ScrollToControl

		#region UpdateScrollInfo

		internal override void UpdateScrollInfo( ScrollEventArgs e, bool vertical, Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollBarInfo )
		{
			this.UnsafeHelper.UpdateScrollInfo( e, vertical, scrollBarInfo );
		}

		#endregion // UpdateScrollInfo

		#region WndProc

		protected override void WndProc( ref System.Windows.Forms.Message m )
		{
			// The base WndProc is not called here; the helper is expected to call back through
			// InternalWndProc.
			this.UnsafeHelper.WndProc( ref m );
		}

		#endregion // WndProc
		
		#region IAutoScrollContainerPanelUnsafe Implementation

		/// <summary>
		/// Calls the base directly, bypassing the override above, so the helper does not loop back
		/// into itself.
		/// </summary>
		void CommonControls.IAutoScrollContainerPanelUnsafe.InternalAdjustFormScrollbars( bool enable )
		{
			base.AdjustFormScrollbars( enable );
		}

		Point CommonControls.IAutoScrollContainerPanelUnsafe.InternalScrollToControl( Control activeControl )
		{
			return base.ScrollToControl( activeControl );
		}

		void Infragistics.Win.Misc.CommonControls.IAutoScrollContainerPanelUnsafe.InternalWndProc( ref System.Windows.Forms.Message m )
		{
			base.WndProc( ref m );
		}

		#endregion // IAutoScrollContainerPanelUnsafe Implementation

		#region UnsafeHelper

		/// <summary>
		/// Created on first use by UnsafeHelper; this control is passed both as the panel and as
		/// the unsafe callback interface.
		/// </summary>
		CommonControls.AutoScrollContainerPanelUnsafeHelper unsafeHelper = null;

		private CommonControls.AutoScrollContainerPanelUnsafeHelper UnsafeHelper
		{
			get
			{
				if ( null == this.unsafeHelper )
					this.unsafeHelper = new CommonControls.AutoScrollContainerPanelUnsafeHelper( this, this );

				return this.unsafeHelper;
			}
		}

		#endregion // UnsafeHelper
	}

	#endregion // UltraPanelClientAreaUnsafe
}
