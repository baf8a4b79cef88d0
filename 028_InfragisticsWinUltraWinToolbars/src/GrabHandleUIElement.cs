using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.UltraWinToolbars
{
	#region GrabHandleUIElement class

	/// <summary>
	/// The grab handle at the start of a docked toolbar. A press on it starts the drag of the toolbar
	/// through the toolbar element.
	/// </summary>
	public class GrabHandleUIElement : UIElement
	{
		#region Member Variables

		private UltraToolbar toolbar;
		private UltraToolbarsDockArea dockArea;

		#endregion //Member Variables

		#region Constructor

		internal GrabHandleUIElement( ToolbarUIElement parent, UltraToolbar toolbar, UltraToolbarsDockArea dockArea )
			: base( parent )
		{
			this.dockArea = dockArea;
			this.InitializeElement( toolbar );
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The toolbar of the grab handle.
		/// </summary>
		public UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		// True when the toolbar is laid out vertically, so the handle runs across its top.
		private bool IsVertical
		{
			get { return null != this.dockArea && ( this.dockArea.DockedPosition == DockedPosition.Left || this.dockArea.DockedPosition == DockedPosition.Right ); }
		}

		/// <summary>
		/// The cursor that shows the toolbar can be moved.
		/// </summary>
		public override Cursor Cursor
		{
			get { return null != this.toolbar && this.toolbar.ToolbarsManager != null && this.toolbar.ToolbarsManager.LockToolbars ? base.Cursor : Cursors.SizeAll; }
		}

		/// <summary>
		/// The styling role of the grab handle.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = null != this.toolbar ? this.toolbar.ToolbarsManager : null;

				if ( null == manager )
					return null;

				return StyleUtils.GetRole( manager, this.IsVertical ? StyleUtils.Role.ToolbarGrabHandleVertical : StyleUtils.Role.ToolbarGrabHandleHorizontal );
			}
		}

		#endregion //Properties

		#region Methods

		internal void InitializeElement( UltraToolbar toolbar )
		{
			this.toolbar = toolbar;
			this.PrimaryContext = toolbar;
		}

		/// <summary>
		/// Resolves the grab handle appearance of the manager over the role.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraToolbarsManager manager = null != this.toolbar ? this.toolbar.ToolbarsManager : null;

			if ( null == manager )
				return;

			if ( this.IsVertical )
			{
				if ( manager.HasVerticalToolbarGrabHandleAppearance )
					manager.VerticalToolbarGrabHandleAppearance.MergeData( ref appearance, ref requestedProps );
			}
			else if ( manager.HasHorizontalToolbarGrabHandleAppearance )
				manager.HorizontalToolbarGrabHandleAppearance.MergeData( ref appearance, ref requestedProps );

			UIRole role = this.UIRole;
			if ( null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );
		}

		/// <summary>
		/// Draws the handle as a row of dots along the toolbar's edge.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( null == this.toolbar || this.toolbar.SettingsResolved.GrabHandleStyleResolved == GrabHandleStyle.None ||
				this.toolbar.SettingsResolved.GrabHandleStyleResolved == GrabHandleStyle.NoGlyph )
				return;

			Rectangle rect = this.RectInsideBorders;
			Color foreColor = drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlDark : drawParams.AppearanceData.ForeColor;
			bool vertical = this.IsVertical;

			using ( Brush brush = new SolidBrush( foreColor ) )
			{
				int length = vertical ? rect.Width : rect.Height;
				int start = ( vertical ? rect.X : rect.Y ) + 2;
				int across = ( vertical ? rect.Y + rect.Height / 2 : rect.X + rect.Width / 2 ) - 1;

				for ( int pos = start; pos + 2 <= start + length - 4; pos += 4 )
				{
					if ( vertical )
						drawParams.Graphics.FillRectangle( brush, pos, across, 2, 2 );
					else
						drawParams.Graphics.FillRectangle( brush, across, pos, 2, 2 );
				}
			}
		}

		#endregion //Methods
	}

	#endregion //GrabHandleUIElement class

	#region PopupMenuTearawayStripUIElement class

	/// <summary>
	/// The strip at the top of a menu that can be torn away. A press on it tears the menu off as a
	/// floating toolbar.
	/// </summary>
	public class PopupMenuTearawayStripUIElement : UIElement
	{
		private bool dragging;

		internal PopupMenuTearawayStripUIElement( PopupMenuControlUIElement parent )
			: base( parent )
		{
		}

		private MenuAgentBase MenuAgent
		{
			get { return ( (PopupMenuControlUIElement)this.Parent ).MenuAgent; }
		}

		/// <summary>
		/// The cursor that shows the menu can be moved.
		/// </summary>
		public override Cursor Cursor
		{
			get { return Cursors.SizeAll; }
		}

		/// <summary>
		/// The styling role of the strip.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				MenuAgentBase agent = this.MenuAgent;
				return null != agent && null != agent.ToolbarsManager ? StyleUtils.GetRole( agent.ToolbarsManager, StyleUtils.Role.MenuTearAwayStrip ) : null;
			}
		}

		/// <summary>
		/// Gives the strip the menu's border color as its background.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UIRole role = this.UIRole;
			if ( null != role )
				role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
			{
				appearance.BackColor = SystemColors.ControlDark;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}
		}

		/// <summary>
		/// A left press starts tearing the menu away; the drag follows the mouse until it is released.
		/// </summary>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			MenuAgentBase agent = this.MenuAgent;

			if ( ( e.Button & MouseButtons.Left ) == MouseButtons.Left && null != agent && null != agent.TearawayTool && null != agent.ToolbarsManager )
			{
				Point mouse = Control.MousePosition;
				Point origin = this.Control.PointToScreen( Point.Empty );

				// Until the mouse leaves the menu, the drag stays pending and the menu stays open.
				this.dragging = true;
				captureMouseForElement = this;
				agent.ToolbarsManager.OnDragTearawayBegin( agent.TearawayTool,
					new Point( mouse.X - origin.X, mouse.Y - origin.Y ),
					this.Control.RectangleToScreen( this.Control.ClientRectangle ) );
				return true;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// Moves the torn away toolbar with the mouse.
		/// </summary>
		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			MenuAgentBase agent = this.MenuAgent;

			if ( this.dragging && null != agent && null != agent.ToolbarsManager )
				agent.ToolbarsManager.OnDragTearawayMove();
			else
				base.OnMouseMove( e );
		}

		/// <summary>
		/// Ends the drag.
		/// </summary>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			MenuAgentBase agent = this.MenuAgent;

			if ( this.dragging )
			{
				this.dragging = false;

				if ( null != agent && null != agent.ToolbarsManager )
					agent.ToolbarsManager.OnDragTearawayEnd();

				return true;
			}

			return base.OnMouseUp( e );
		}
	}

	#endregion //PopupMenuTearawayStripUIElement class

	#region PopupMenuItemDescriptionUIElement class

	/// <summary>
	/// The description shown under the caption of a menu item.
	/// </summary>
	public class PopupMenuItemDescriptionUIElement : UIElement
	{
		private ParsedFormattedTextValue value;

		internal PopupMenuItemDescriptionUIElement( PopupMenuItemUIElement parent )
			: base( parent )
		{
		}

		// The parsed description text.
		internal ParsedFormattedTextValue Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		/// <summary>
		/// Draws the description text.
		/// </summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( null == this.value )
				return;

			AppearanceData appearance = drawParams.AppearanceData;
			Color color = appearance.ForeColor.IsEmpty ? SystemColors.GrayText : appearance.ForeColor;
			Font font = null != this.Control ? this.Control.Font : Control.DefaultFont;

			TextRenderer.DrawText( drawParams.Graphics, this.value.ToString(), font, this.RectInsideBorders, color, TextFormatFlags.WordBreak | TextFormatFlags.NoPrefix );
		}
	}

	#endregion //PopupMenuItemDescriptionUIElement class

	#region ActivePopupNotchUIElement class

	/// <summary>
	/// The notch at the right edge of a back stage menu item whose popup is open: a triangle
	/// pointing to the content area.
	/// </summary>
	public class ActivePopupNotchUIElement : UIElement
	{
		internal static readonly Size DefaultSizeOnNavigationMenu = new Size( 9, 18 );
		internal static readonly Size DefaultSizeOnContentArea = new Size( 7, 14 );

		private ApplicationMenu2010 applicationMenu;
		private PopupToolBase popupTool;

		internal ActivePopupNotchUIElement( UIElement parent, ApplicationMenu2010 applicationMenu, PopupToolBase popupTool )
			: base( parent )
		{
			this.applicationMenu = applicationMenu;
			this.popupTool = popupTool;
			this.PrimaryContext = popupTool;
		}

		// The corners of the notch: top right, the point at the left, bottom right.
		internal Point[] CreatePointsArray( Rectangle rect )
		{
			return new Point[]
			{
				new Point( rect.Right, rect.Top ),
				new Point( rect.Left, rect.Top + rect.Height / 2 ),
				new Point( rect.Right, rect.Bottom ),
			};
		}

		/// <summary>
		/// Fills the notch with the back color of the open popup's content.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			Color color = drawParams.AppearanceData.BackColor.IsEmpty ? SystemColors.Window : drawParams.AppearanceData.BackColor;

			using ( Brush brush = new SolidBrush( color ) )
				drawParams.Graphics.FillPolygon( brush, this.CreatePointsArray( this.Rect ) );
		}

		/// <summary>
		/// The notch has no borders.
		/// </summary>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
		}
	}

	#endregion //ActivePopupNotchUIElement class
}
