#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinToolbars;

#endregion Using directives

namespace Infragistics.Win.UltraWinForm
{
	/// <summary>
	/// One of the four controls that an <see cref="UltraFormManager"/> docks to the edges of its
	/// form. The top area holds the caption, the others the borders; each draws its part of the
	/// form's frame through its <see cref="UltraFormDockAreaUIElement"/>.
	/// </summary>
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class UltraFormDockArea : Control, IUltraControlElement, ISupportGlass
	{
		#region Private Members

		private UltraFormManager formManager;
		private DockedPosition dockedPosition = DockedPosition.None;
		private UltraFormDockAreaUIElement controlElement;
		private Control hiddenContainer;
		private bool refreshingSize;
		private int updateCount;
		private Region transparentRegion;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraFormDockArea"/> class.
		/// </summary>
		public UltraFormDockArea()
		{
			this.SetStyle( ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.Selectable, false );
			this.TabStop = false;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The extent of the resize area that the designer records for the area; the designer code
		/// sets it, and the area's size comes from its form manager at run time.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue(0)]
		public int InitialResizeAreaExtent { get; set; }

		/// <summary>
		/// The form manager whose form this area belongs to.
		/// </summary>
		[DefaultValue(null)]
		public UltraFormManager FormManager
		{
			get { return this.formManager; }
			set
			{
				if ( this.formManager == value )
					return;

				this.formManager = value;

				// The element resolves through the manager, so it is built anew for it.
				this.controlElement = null;

				if ( value != null && this.dockedPosition != DockedPosition.None )
					value.DockAreaInitialized( this );

				this.RefreshDockAreaSize();
				this.Invalidate();
			}
		}

		/// <summary>
		/// The edge of the form the area is docked to.
		/// </summary>
		[DefaultValue(DockedPosition.None)]
		public DockedPosition DockedPosition
		{
			get { return this.dockedPosition; }
			set
			{
				if ( this.dockedPosition == value )
					return;

				this.dockedPosition = value;
				this.Dock = GetDockStyle( value );

				if ( this.formManager != null && value != DockedPosition.None )
					this.formManager.DockAreaInitialized( this );

				this.RefreshDockAreaSize();
				this.DirtyChildElements();
			}
		}

		/// <summary>
		/// The element that draws the area.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null && this.formManager != null )
					this.controlElement = new UltraFormDockAreaUIElement( this, false );

				return this.controlElement;
			}
		}

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get { return this.ControlUIElement; }
		}

		/// <summary>
		/// The application styling role of the area for its edge.
		/// </summary>
		internal UIRole UIRole
		{
			get
			{
				if ( this.formManager == null )
					return null;

				UltraFormStyleUtils.Role role;

				switch ( this.dockedPosition )
				{
					case DockedPosition.Left: role = UltraFormStyleUtils.Role.UltraFormDockAreaLeft; break;
					case DockedPosition.Right: role = UltraFormStyleUtils.Role.UltraFormDockAreaRight; break;
					case DockedPosition.Top: role = UltraFormStyleUtils.Role.UltraFormDockAreaTop; break;
					case DockedPosition.Bottom: role = UltraFormStyleUtils.Role.UltraFormDockAreaBottom; break;
					default: role = UltraFormStyleUtils.Role.UltraFormDockArea; break;
				}

				return UltraFormStyleUtils.GetRole( this.formManager, role );
			}
		}

		/// <summary>
		/// Returns true if the area holds a part of the frame that resizes the form.
		/// </summary>
		internal bool ContainsResizingArea
		{
			get
			{
				Form form = this.formManager != null ? this.formManager.Form : null;

				if ( form == null || this.dockedPosition == DockedPosition.None )
					return false;

				if ( form.FormBorderStyle != FormBorderStyle.Sizable && form.FormBorderStyle != FormBorderStyle.SizableToolWindow )
					return false;

				if ( form.WindowState == FormWindowState.Maximized )
					return false;

				return this.formManager.ShouldIncludeResizeArea( this.dockedPosition );
			}
		}

		/// <summary>
		/// Returns true if no other control is docked outside this one on its edge.
		/// </summary>
		internal bool IsOutermostDockArea
		{
			get
			{
				Control parent = this.Parent;

				if ( parent == null )
					return true;

				// Controls later in the collection dock first, that is further out.
				int index = parent.Controls.IndexOf( this );

				for ( int i = index + 1; i < parent.Controls.Count; i++ )
				{
					Control c = parent.Controls[i];

					if ( c.Visible && c.Dock == this.Dock )
						return false;
				}

				return true;
			}
		}

		/// <summary>
		/// The height of the menu bar of a maximized MDI child.
		/// </summary>
		internal int MdiChildMenuBarHeight
		{
			get { return this.formManager != null ? this.formManager.MdiChildMenuBarHeight : 0; }
		}

		/// <summary>
		/// Returns true if the top area shows the caption bar of a maximized MDI child.
		/// </summary>
		internal bool IsMdiParentMenuBarInDockArea
		{
			get
			{
				Form form = this.formManager != null ? this.formManager.Form : null;

				if ( form == null || !form.IsMdiContainer || this.dockedPosition != DockedPosition.Top )
					return false;

				Form child = form.ActiveMdiChild;

				return child != null && child.WindowState == FormWindowState.Maximized && child.ControlBox;
			}
		}

		/// <summary>
		/// Returns true if the caption area of the form is drawn in this area.
		/// </summary>
		internal bool IsUltraFormAreaVisibleInDockArea
		{
			get { return this.formManager != null && this.dockedPosition == DockedPosition.Top; }
		}

		/// <summary>
		/// The client area without the frame borders.
		/// </summary>
		internal Rectangle ClientAreaRect
		{
			get
			{
				Rectangle r = this.ClientRectangle;
				this.AdjustClientRect( ref r );
				return r;
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Sets the edge the area is docked to when the manager creates it.
		/// </summary>
		internal void Initialize( DockedPosition dockedPosition )
		{
			this.DockedPosition = dockedPosition;
		}

		/// <summary>
		/// Takes the frame borders out of the rectangle.
		/// </summary>
		internal void AdjustClientRect( ref Rectangle r )
		{
			if ( this.formManager == null || this.dockedPosition != DockedPosition.Top )
				return;

			int border = this.formManager.RoundedFormBorderWidth;

			r.X += border;
			r.Width = Math.Max( 0, r.Width - 2 * border );
			r.Y += border;
			r.Height = Math.Max( 0, r.Height - border );
		}

		/// <summary>
		/// Sizes the area to the extent its edge needs: the caption for the top, the frame
		/// border for the others.
		/// </summary>
		internal void RefreshDockAreaSize()
		{
			if ( this.refreshingSize || this.formManager == null || this.dockedPosition == DockedPosition.None )
				return;

			this.refreshingSize = true;

			try
			{
				int extent = this.GetExtent();

				if ( this.dockedPosition == DockedPosition.Top || this.dockedPosition == DockedPosition.Bottom )
				{
					if ( this.Height != extent )
						this.Height = extent;
				}
				else if ( this.Width != extent )
					this.Width = extent;
			}
			finally
			{
				this.refreshingSize = false;
			}
		}

		private int GetExtent()
		{
			int border = this.formManager.RoundedFormBorderWidth;

			if ( this.dockedPosition != DockedPosition.Top )
				return border;

			int extent = this.formManager.FormStyleSettings.Metrics.CaptionAreaHeight + border;

			if ( this.IsMdiParentMenuBarInDockArea )
				extent += this.MdiChildMenuBarHeight;

			return extent;
		}

		/// <summary>
		/// Positions the elements of the area anew.
		/// </summary>
		internal void DirtyChildElements()
		{
			if ( this.controlElement != null )
				this.controlElement.DirtyChildElements();
			else
				this.Invalidate();
		}

		/// <summary>
		/// Positions the elements ahead of the first paint.
		/// </summary>
		internal void CachePaint()
		{
			ControlUIElementBase element = this.ControlUIElement;

			if ( element != null )
			{
				element.Rect = this.ClientRectangle;
				element.VerifyChildElements( true );
			}
		}

		/// <summary>
		/// Redraws the area, which draws the form's frame.
		/// </summary>
		internal void InvalidateNonClientAreas()
		{
			this.Invalidate( true );
		}

		/// <summary>
		/// Returns the hidden control that holds the controls the manager takes out of view,
		/// creating it when <paramref name="create"/> is true.
		/// </summary>
		internal Control GetParentForHiddenContainedControls( bool create )
		{
			if ( this.hiddenContainer == null && create )
			{
				this.hiddenContainer = new Control();
				this.hiddenContainer.Visible = false;
				this.Controls.Add( this.hiddenContainer );
			}

			return this.hiddenContainer;
		}

		/// <summary>
		/// Removes the hidden control once it holds nothing.
		/// </summary>
		internal void ClearParentForHiddenContainedControls()
		{
			if ( this.hiddenContainer == null || this.hiddenContainer.Controls.Count > 0 )
				return;

			this.Controls.Remove( this.hiddenContainer );
			this.hiddenContainer.Dispose();
			this.hiddenContainer = null;
		}

		/// <summary>
		/// Stops the area from drawing until the matching <see cref="EndUpdate"/>.
		/// </summary>
		internal void BeginUpdate()
		{
			this.updateCount++;
		}

		/// <summary>
		/// Ends a <see cref="BeginUpdate"/>; the last one redraws the area when
		/// <paramref name="invalidate"/> is true.
		/// </summary>
		internal void EndUpdate( bool invalidate )
		{
			if ( this.updateCount > 0 )
				this.updateCount--;

			if ( this.updateCount == 0 && invalidate )
				this.Invalidate( true );
		}

		private static DockStyle GetDockStyle( DockedPosition position )
		{
			switch ( position )
			{
				case DockedPosition.Left: return DockStyle.Left;
				case DockedPosition.Right: return DockStyle.Right;
				case DockedPosition.Top: return DockStyle.Top;
				case DockedPosition.Bottom: return DockStyle.Bottom;
				default: return DockStyle.None;
			}
		}

		#endregion Methods

		#region ISupportGlass

		/// <summary>
		/// True when the area lies on the form's glass: only the top area does, and only while
		/// the form manager extends the glass frame into the caption.
		/// </summary>
		bool ISupportGlass.HasTransparentRegion
		{
			get { return this.IsOnGlass; }
		}

		/// <summary>
		/// The part of the area left to the glass, in client coordinates; null when the area has none.
		/// </summary>
		Region ISupportGlass.TransparentRegion
		{
			get
			{
				if ( !this.IsOnGlass )
					return null;

				if ( this.transparentRegion == null )
					((ISupportGlass)this).UpdateTransparentRegion();

				return this.transparentRegion;
			}
		}

		/// <summary>
		/// Builds the glass region anew from the area's current size.
		/// </summary>
		void ISupportGlass.UpdateTransparentRegion()
		{
			if ( this.transparentRegion != null )
			{
				this.transparentRegion.Dispose();
				this.transparentRegion = null;
			}

			if ( this.IsOnGlass )
				this.transparentRegion = new Region( this.ClientRectangle );
		}

		private bool IsOnGlass
		{
			get
			{
				return this.formManager != null &&
					this.dockedPosition == DockedPosition.Top &&
					this.formManager.FormStyleSettings.HasGlassArea;
			}
		}

		#endregion ISupportGlass

		#region Base Class Overrides

		/// <summary>
		/// Draws the area through its element.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			ControlUIElementBase element = this.ControlUIElement;

			if ( element == null || this.updateCount > 0 )
			{
				base.OnPaint( e );
				return;
			}

			element.Rect = this.ClientRectangle;
			element.Draw( e.Graphics, e.ClipRectangle, false, AlphaBlendMode.Standard );
		}

		/// <summary>
		/// Passes the resize on to the element.
		/// </summary>
		protected override void OnResize( EventArgs e )
		{
			base.OnResize( e );

			// The glass region follows the size; it is built again when next asked for.
			if ( this.transparentRegion != null )
			{
				this.transparentRegion.Dispose();
				this.transparentRegion = null;
			}

			ControlUIElementBase.ProcessControlEvent( this, ControlUIElementBase.ProcessEvent.Resize, e );
		}

		/// <summary>
		/// Sizes the area when it is placed on its form.
		/// </summary>
		protected override void OnParentChanged( EventArgs e )
		{
			base.OnParentChanged( e );
			this.RefreshDockAreaSize();
			ControlUIElementBase.ProcessControlEvent( this, ControlUIElementBase.ProcessEvent.ParentChanged, e );
		}

		/// <summary>
		/// Passes the mouse down on to the elements.
		/// </summary>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			base.OnMouseDown( e );
			ControlUIElementBase.ProcessControlEvent( this, ControlUIElementBase.ProcessEvent.MouseDown, e );
		}

		/// <summary>
		/// Passes the mouse move on to the elements.
		/// </summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			base.OnMouseMove( e );
			ControlUIElementBase.ProcessControlEvent( this, ControlUIElementBase.ProcessEvent.MouseMove, e );
		}

		/// <summary>
		/// Passes the mouse up on to the elements.
		/// </summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );
			ControlUIElementBase.ProcessControlEvent( this, ControlUIElementBase.ProcessEvent.MouseUp, e );
		}

		/// <summary>
		/// Passes the click on to the elements.
		/// </summary>
		protected override void OnClick( EventArgs e )
		{
			ControlUIElementBase.ProcessControlEvent( this, ControlUIElementBase.ProcessEvent.Click, e );
			base.OnClick( e );
		}

		/// <summary>
		/// Passes the double click on to the elements.
		/// </summary>
		protected override void OnDoubleClick( EventArgs e )
		{
			ControlUIElementBase.ProcessControlEvent( this, ControlUIElementBase.ProcessEvent.DoubleClick, e );
			base.OnDoubleClick( e );
		}

		/// <summary>
		/// Passes the mouse leave on to the elements.
		/// </summary>
		protected override void OnMouseLeave( EventArgs e )
		{
			base.OnMouseLeave( e );
			ControlUIElementBase.ProcessControlEvent( this, ControlUIElementBase.ProcessEvent.MouseLeave, e );
		}

		/// <summary>
		/// Passes the hover on to the elements.
		/// </summary>
		protected override void OnMouseHover( EventArgs e )
		{
			base.OnMouseHover( e );
			ControlUIElementBase.ProcessControlEvent( this, ControlUIElementBase.ProcessEvent.MouseHover, e );
		}

		/// <summary>
		/// Detaches the area from its manager.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				ControlUIElementBase.ProcessControlEvent( this, ControlUIElementBase.ProcessEvent.Disposed, EventArgs.Empty );
				this.controlElement = null;
				this.formManager = null;

				if ( this.transparentRegion != null )
				{
					this.transparentRegion.Dispose();
					this.transparentRegion = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion Base Class Overrides
	}
}
