using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ControlContainerUIElement class

	/// <summary>
	/// The element of a tool that shows a control in its place on a toolbar: the control, parented
	/// to the dock area, is kept over the element's rect.
	/// </summary>
	public class ControlContainerUIElement : ToolUIElement
	{
		#region Member Variables

		private Control control;

		#endregion //Member Variables

		#region Constructor

		internal ControlContainerUIElement( UIElement parent, ToolBase tool, Control control )
			: base( parent, tool )
		{
			this.control = control;
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// The control the element shows.
		/// </summary>
		public Control ContainedControl
		{
			get { return this.control; }
		}

		// The area the control takes.
		internal virtual Rectangle ControlRect
		{
			get { return this.RectInsideBorders; }
		}

		#endregion //Properties

		#region Methods

		internal void InitializeElement( ToolBase tool, Control control )
		{
			this.InitializeElement( tool );
			this.control = control;
			this.DirtyChildElements( false );
		}

		/// <summary>
		/// Initializes the appearance from the tool.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.Tool )
				this.Tool.ResolveAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Moves the control over the element when the control is on the element's dock area.
		/// </summary>
		protected override void PositionChildElements()
		{
			Control control = this.control;

			if ( null == control || control.IsDisposed || null == this.Control || control.Parent != this.Control )
				return;

			Rectangle rect = this.ControlRect;

			if ( rect.Width > 0 && rect.Height > 0 && control.Bounds != rect )
				control.Bounds = rect;
		}

		#endregion //Methods
	}

	#endregion //ControlContainerUIElement class

	#region ControlContainerToolUIElement class

	/// <summary>
	/// The element of a <see cref="ControlContainerTool"/> on a toolbar or ribbon group: the tool's
	/// image and caption, as the tool displays them, followed by its control.
	/// </summary>
	public class ControlContainerToolUIElement : ControlContainerUIElement
	{
		private const int PADDING = 2;

		#region Constructor

		internal ControlContainerToolUIElement( UIElement parent, ToolBase tool, Control control )
			: base( parent, tool, control )
		{
		}

		#endregion //Constructor

		#region ControlRect

		internal override Rectangle ControlRect
		{
			get
			{
				Rectangle rect = this.RectInsideBorders;

				foreach ( UIElement child in this.ChildElements )
				{
					int right = child.Rect.Right + PADDING;
					rect.Width -= right - rect.X;
					rect.X = right;
				}

				return rect;
			}
		}

		#endregion //ControlRect

		#region PositionChildElements

		/// <summary>
		/// Lays out the image and the caption, then the control in the rest.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			ToolBase tool = this.Tool;
			Rectangle rect = this.RectInsideBorders;

			if ( null != tool && tool.InstanceDisplaysImage )
			{
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.Image;
				tool.ResolveAppearance( ref appearance, ref flags );

				Image image = appearance.GetImage( tool.ImageList );

				if ( null != image )
				{
					ToolImageUIElement imageElement = (ToolImageUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ToolImageUIElement ), true );

					if ( null == imageElement )
						imageElement = new ToolImageUIElement( this, image );
					else
						imageElement.Image = image;

					Size size = tool.ImageSizeResolved;
					imageElement.Rect = new Rectangle( rect.X + PADDING, rect.Y + ( rect.Height - size.Height ) / 2, size.Width, size.Height );
					this.ChildElements.Add( imageElement );
					rect.Width -= imageElement.Rect.Right - rect.X;
					rect.X = imageElement.Rect.Right;
				}
			}

			string caption = null != tool && tool.InstanceDisplaysText ? tool.CaptionResolved : null;

			if ( null != caption && caption.Length > 0 )
			{
				TextUIElement textElement = (TextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true );

				if ( null == textElement )
					textElement = new TextUIElement( this, caption );
				else
					textElement.Text = caption;

				Size textSize = TextRenderer.MeasureText( caption, this.Control != null ? this.Control.Font : Control.DefaultFont );

				textElement.Rect = new Rectangle( rect.X + PADDING, rect.Y, Math.Min( textSize.Width, rect.Width ), rect.Height );
				this.ChildElements.Add( textElement );
			}

			base.PositionChildElements();
		}

		#endregion //PositionChildElements

		#region ToolImageUIElement class

		/// <summary>
		/// The image of the tool, before its control.
		/// </summary>
		public class ToolImageUIElement : ImageUIElement
		{
			internal ToolImageUIElement( UIElement parent, Image image )
				: base( parent, image )
			{
			}
		}

		#endregion //ToolImageUIElement class
	}

	#endregion //ControlContainerToolUIElement class

	#region ControlContainerToolMenuItem class

	/// <summary>
	/// The menu item of a <see cref="ControlContainerTool"/>: it shows the tool's control in the menu.
	/// </summary>
	internal class ControlContainerToolMenuItem : ToolMenuItem
	{
		internal ControlContainerToolMenuItem( ToolBase tool )
			: base( tool )
		{
		}

		// Drops the cached size, so the control's current size is measured again.
		internal void ResetCache()
		{
			this.ResetCachedSize();
		}

		protected internal override bool AllowResize
		{
			get { return true; }
		}
	}

	#endregion //ControlContainerToolMenuItem class

	#region ControlContainerToolMenuItemUIElement class

	/// <summary>
	/// The element of a <see cref="ControlContainerToolMenuItem"/>. The control is parented to the
	/// menu's control container host and kept over the element, right of the image area.
	/// </summary>
	public class ControlContainerToolMenuItemUIElement : PopupMenuItemUIElement
	{
		internal ControlContainerToolMenuItemUIElement( UIElement parent, MenuItemBase menuItem )
			: base( parent, menuItem )
		{
		}

		/// <summary>
		/// Lays out no caption: the control takes the item.
		/// </summary>
		protected override void PositionChildElements()
		{
			this.childElementsCollection = null;
		}

		// Places the control over the element and adds its rect to the region of the host.
		internal void PositionContainedControl( ref Region region )
		{
			MenuItemBase menuItem = this.MenuItem;
			ToolBase tool = null != menuItem ? menuItem.Tool : null;
			PopupMenuTool popupMenuTool = null != menuItem && null != menuItem.MenuAgent ? menuItem.MenuAgent.PopupTool as PopupMenuTool : null;

			if ( null == tool || null == popupMenuTool || null == popupMenuTool.ControlContainerHost )
				return;

			UltraToolbarsDockArea host = popupMenuTool.ControlContainerHost;
			Control control = tool.Control;

			if ( null == control || control.IsDisposed )
				return;

			if ( control.Parent != host )
				tool.SetToolWithContainedControl( true, host );

			Rectangle rect = this.RectInsideBorders;
			int imageWidth = menuItem.GetImageRect( this ).Width;
			rect.X += imageWidth;
			rect.Width -= imageWidth;

			if ( rect.Width <= 0 || rect.Height <= 0 )
				return;

			if ( control.Parent == host && control.Bounds != rect )
				control.Bounds = rect;

			if ( null == region )
				region = new Region( rect );
			else
				region.Union( rect );
		}
	}

	#endregion //ControlContainerToolMenuItemUIElement class
}
