/*
 * Draws a horizontal separator line inside a popup menu. The popup control is either the element's
 * own control or, when the element sits in a toolbars dock area, the first popup-control ancestor
 * of that control; the menu agent and toolbars manager are both reached through it. A BackStage
 * menu agent may take over both the back-color and the foreground phase. Otherwise the foreground
 * depends on the resolved style: Vista draws a light line and then a dark line, other
 * non-Office2000 styles draw one line that starts after the icon column, and Office2000 draws a
 * dark line and then a light line, inset from both sides. Both colors come first from a cached
 * style property and then from per-style defaults.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// An element that draws a separator on a popup tool
	/// </summary>
	public class PopupMenuSeparatorItemUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor for the UIElement.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		public PopupMenuSeparatorItemUIElement( UIElement parent )
			: base( parent ) { }

		/// <summary>
		/// Stores the menu item context as PrimaryContext, which is what the MenuItem property
		/// reads when appearance is resolved.
		/// </summary>
		internal PopupMenuSeparatorItemUIElement( UIElement parent, object menuItemContext )
			: this( parent )
		{
			this.Initialize( menuItemContext );
		}
		#endregion // Constructor

		#region DrawBackColor

		/// <summary>
		/// Called when the background of the element should be drawn.
		/// </summary>
		/// <param name="drawParams">Contains information that can be used while drawing.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			BackStageMenuAgent backStageMenuAgent = this.MenuAgent as BackStageMenuAgent;

			// When the BackStage agent reports that it drew the separator for this phase, neither
			// the base back color nor the icon area background is drawn.
			if (backStageMenuAgent != null && backStageMenuAgent.DrawSeparator(ref drawParams, this.Rect, DrawPhase.BeforeDrawBackColor ))
				return;

			base.DrawBackColor( ref drawParams );

			// Paints the icon-column background over the base back color, bounded by the rect of
			// the owning menu item area.
			ToolbarsManagerUtilities.DrawIconAreaBackColor( ref drawParams, false, drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, this.MenuAgent, this );
		}
		#endregion // DrawBackColor

		#region DrawForeground

		/// <summary>
		/// Called when the foreground of the element should be drawn.
		/// </summary>
		/// <param name="drawParams">Contains information that can be used during drawing.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			BackStageMenuAgent backStageMenuAgent = this.MenuAgent as BackStageMenuAgent;

			if (backStageMenuAgent != null && backStageMenuAgent.DrawSeparator(ref drawParams, this.Rect, DrawPhase.AfterDrawForeground ))
				return;

			Rectangle rectInsideBorders = this.RectInsideBorders;

			// Vista is checked first because the general non-Office2000 branch would otherwise
			// also handle it.
			if ( ToolbarStyle.WindowsVista == this.ToolbarsManager.StyleResolved )
			{
				Rectangle iconAreaRect = this.RectInsideBorders;

				Point p1 = Point.Empty;
				Point p2 = Point.Empty;

				if ( this.MenuAgent.ShouldShowImages( this ) || this.MenuAgent.ShouldShowAddRemoveCheckColumn( this ) )
				{
					PopupMenuItemAreaUIElement itemAreaElem = this.GetAncestor( typeof( PopupMenuItemAreaUIElement ) ) as PopupMenuItemAreaUIElement;

					if ( itemAreaElem != null )
					{
						Rectangle iconAreaRectOnItem = ToolbarsManagerUtilities.GetImageAreaRectForOfficeXP( itemAreaElem.RectInsideBorders, this.MenuAgent, this );
						// Stretches the width so its right edge lines up with the icon area of the
						// item area. For example, with an icon-area right of 30 and a left of 2,
						// the width becomes 28 and the line starts at x 31. If no item-area
						// ancestor is found, both X values stay zero.
						iconAreaRect.Width = iconAreaRectOnItem.Right - iconAreaRect.Left;

						p1.X = iconAreaRect.Right + 1;
						p2.X = rectInsideBorders.Right - 1;
					}
				}
				else
				{
					p1.X = rectInsideBorders.X + 1;
					p2.X = rectInsideBorders.Right - 1;
				}

				// The light line sits one pixel below the top inside the borders, and the dark
				// line is then drawn one pixel higher, on the top row itself.
				p1.Y = rectInsideBorders.Y + 1;
				p2.Y = p1.Y;

				// Drawing the dark separator first with a unique color left behind
				// a thin light artifact that distracted from the separator. So the
				// light color is drawn first and then the dark color.
				//
				Pen lightPen = drawParams.GetPen( DrawCache.PenType.Solid, this.SeparatorColor2 );
				drawParams.Graphics.DrawLine( lightPen, p1, p2 );

				p1.Y--;
				p2.Y--;

				// This pen is created here and disposed of here, unlike the light pen, which comes
				// from the drawParams cache.
				using ( Pen darkPen = new Pen( this.SeparatorColor ) )
				{
					drawParams.Graphics.DrawLine( darkPen, p1, p2 );
				}
			}
			else if (this.ToolbarsManager.IsNonOffice2000Style)
			{
				Rectangle iconAreaRect = this.RectInsideBorders;

				Point p1 = Point.Empty;
				Point p2 = Point.Empty;

				if ( this.MenuAgent.ShouldShowImages( this ) || this.MenuAgent.ShouldShowAddRemoveCheckColumn( this ) )
				{
						Rectangle iconRect = this.MenuAgent.GetImageRect( this, false, VAlign.Default );

						// The gap is measured from the left edge to the image rect's right edge,
						// plus the text's left padding; image paddings are added only when images
						// are shown. For example, image right 24, left 0, text padding 4, image
						// paddings 2 and 3 give a width of 33.
						iconAreaRect.Width = iconRect.Right - iconAreaRect.Left 
							+ this.MenuAgent.Metrics.MenuitemTextPaddingLeft;

						if ( this.MenuAgent.ShouldShowImages( this ) )
						{
							iconAreaRect.Width += 
								this.MenuAgent.Metrics.MenuitemImagePaddingLeft
								+ this.MenuAgent.Metrics.MenuitemImagePaddingRight;
						}

					p1.X = iconAreaRect.Right;
					p2.X = rectInsideBorders.Right - 1;
				}
				else
				{
					p1.X = rectInsideBorders.X + 1;
					p2.X = rectInsideBorders.Right - 1;
				}

				p1.Y = rectInsideBorders.Y + 1;
				p2.Y = p1.Y;

				Pen pen = drawParams.GetPen( DrawCache.PenType.Solid, this.SeparatorColor );

				// Office2010 swaps to a dotted pen, except in popup galleries, which keep the
				// solid line.
				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2010 && !(this.MenuAgent is PopupGalleryAgent) )
					pen = drawParams.GetPen( DrawCache.PenType.Dotted, this.SeparatorColor );

				drawParams.Graphics.DrawLine(pen, p1, p2 );
			}
			else
			{
				// Office2000 places the dark line at 4 pixels below the top and the light line at
				// 5, both inset by the same padding on the left and right.
				int leftX = rectInsideBorders.X + this.MenuAgent.Metrics.MenuitemSeparatorPaddingLeftRight2000;
				int yH = rectInsideBorders.Y + 4;

				using ( Pen pen = Utilities.CreatePen( this.SeparatorColor ) )
					drawParams.Graphics.DrawLine( pen,
						new Point( leftX, yH ),
						new Point( rectInsideBorders.Right - this.MenuAgent.Metrics.MenuitemSeparatorPaddingLeftRight2000, yH ) );

				using ( Pen pen = Utilities.CreatePen( this.SeparatorColor2 ) )
					drawParams.Graphics.DrawLine( pen,
						new Point( leftX, yH + 1 ),
						new Point( rectInsideBorders.Right - this.MenuAgent.Metrics.MenuitemSeparatorPaddingLeftRight2000, yH + 1 ) );
			}
		}
		#endregion // DrawForeground

		#region DrawImageBackground

		/// <summary>
		/// Called when the image background area of the element should be drawn.
		/// </summary>
		/// <param name="drawParams">Contains settings that can be used while drawing.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			base.DrawImageBackground( ref drawParams );

			// Uses the same bounding rect as the back-color icon area, so the two layers line up.
			ToolbarsManagerUtilities.DrawIconAreaImageBackground( ref drawParams, false, this.Enabled, drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, this.MenuAgent, this);
		}
		#endregion // DrawImageBackground

		#region InitAppearance

		/// <summary>
		/// Returns the resolved appearance
		/// </summary>
		/// <param name="appearance">structure to receive appearance properties</param>
		/// <param name="requestedProps">structure containing flags for what properties are being requested</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The menu item's own appearance is resolved first, except under a BackStage agent.
			// The menu agent then resolves whatever properties are still requested.
			if ( null != this.MenuItem && !(this.MenuAgent is BackStageMenuAgent) )
			{
				// set the flags to indicate we don't want to check if the properties are set to the default
				this.MenuItem.ResolveAppearance( ref appearance, ref requestedProps, false );
			}

			this.MenuAgent.ResolveMenuAppearance( ref appearance, ref requestedProps, this );
		}		
		#endregion // InitAppearance

		#region Internal Props

		#region MenuAgent
		internal MenuAgentBase MenuAgent
		{
			get { return this.PopupControlBase.MenuAgent; }
		}
		#endregion //MenuAgent

		#region MenuItem
		internal MenuItemBase MenuItem
		{
			get
			{
				return this.PrimaryContext as MenuItemBase;
			}
		}
		#endregion //MenuItem

		#region PopupControlBase

		internal PopupControlBase PopupControlBase
		{
			get
			{
				// When the control is a dock area, this walks up the Control parents to the first
				// PopupControlBase and returns null if there is none. Any other control is cast
				// directly, which throws if it is not a PopupControlBase.
				if (this.Control is UltraToolbarsDockArea)
				{
					for(Control parent = this.Control.Parent;
						parent != null; parent = parent.Parent)
					{
						if (parent is PopupControlBase)
							return (PopupControlBase)parent;
					}
					return null;
				}
				else
					return (PopupControlBase)this.Control;
			}
		}

		#endregion //PopupControlBase

		#region ToolbarsManager
		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.PopupControlBase.ToolbarsManager; }
		}
		#endregion //ToolbarsManager

		#region OwningMenuItemAreaRectInsideBorders
		private Rectangle OwningMenuItemAreaRectInsideBorders
		{
			get
			{
				// Falls back to the element's own Rect when there is no MenuItemAreaUIElement
				// ancestor.
				MenuItemAreaUIElement ancestor = (MenuItemAreaUIElement)this.GetAncestor( typeof( MenuItemAreaUIElement ) );
				if (ancestor == null)
					return this.Rect;

				return ancestor.RectInsideBorders;
			}
		}
		#endregion //OwningMenuItemAreaRectInsideBorders

		#region SeparatorColor
		private Color SeparatorColor
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager; 

				if ( mgr == null )
					return SystemColors.ControlDark;

				// Color.Empty from the cached custom property means it is not set, so the
				// per-style default is used instead. A null manager gives ControlDark without
				// looking at styles.
				Color color = (Color)StyleUtils.GetCachedPropertyVal( mgr, StyleUtils.CustomProperty.MenuItemSeparatorColor, Color.Empty, Color.Empty, Color.Empty );

				if (!color.IsEmpty )
					return color;

				switch( mgr.StyleResolved )
				{
					case ToolbarStyle.OfficeXP:
						// OfficeXP derives its color by darkening the system Control color by 35
						// through DarkenColor.
						return UltraToolbarsManager.DarkenColor( SystemColors.Control, 35 );
					case ToolbarStyle.Office2007:
						return Office2007ColorTable.Colors.ColorBoxBorder;
					case ToolbarStyle.Office2003:
					case ToolbarStyle.VisualStudio2005:
						return mgr.MSColors.SeparatorDark;
					case ToolbarStyle.WindowsVista:
						return WindowsVistaColorTable.Colors.MenuIconAreaBorderDark;
					case ToolbarStyle.Office2000:
					default:
						return SystemColors.ControlDark;
				}
			}
		}
		#endregion //SeparatorColor

		#region SeparatorColor2
		private Color SeparatorColor2
		{
			get
			{
				UltraToolbarsManager mgr = this.ToolbarsManager; 

				if ( mgr == null )
					return SystemColors.ControlLightLight;

				// Resolved in the same order as SeparatorColor, but only Vista has a default of
				// its own; every other style falls back to ControlLightLight.
				Color color = (Color)StyleUtils.GetCachedPropertyVal( mgr, StyleUtils.CustomProperty.MenuItemSeparatorColor2, Color.Empty, Color.Empty, Color.Empty );
				if ( !color.IsEmpty )
					return color;

				if ( mgr.StyleResolved == ToolbarStyle.WindowsVista )
					return WindowsVistaColorTable.Colors.MenuIconAreaBorderLight;
				else
					return SystemColors.ControlLightLight;
			}
		}
		#endregion //SeparatorColor2

		#endregion //Internal Props

		#region Methods

			#region Internal Methods

		internal void Initialize( object menuItemContext )
		{
			// MenuItem casts this context to MenuItemBase, so a context of any other type leaves
			// MenuItem null and skips the item's own appearance.
			this.PrimaryContext = menuItemContext;
		}

			#endregion //Internal Methods

		#region PositionChildElements

		/// <summary>
		/// Positions the UIElement's child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// Default separators do not contain any children so don't do anything here
		}
		#endregion //PositionChildElements

		#endregion //Methods
	}
}
