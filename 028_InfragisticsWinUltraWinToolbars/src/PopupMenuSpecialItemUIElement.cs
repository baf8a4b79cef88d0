using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for special button in the popup menu, e.g. maximizing a popup gallery, 
	/// have an item to open BackStage etc...
	/// </summary>
	public class PopupMenuSpecialItemUIElement : UIElement
	{
		#region Constructor
		/// <summary>
		/// Constructor for the UIElement.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		public PopupMenuSpecialItemUIElement( UIElement parent )
			: base( parent ) { }
		#endregion //Constructor

		#region BorderStyle
		/// <summary>
		/// Resolved border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// An inactive special item draws with no border; the style border shows only when
				// it is drawn as active.
				if ( this.DrawAsActive == false )
					return UIElementBorderStyle.None;

				UltraToolbarsManager mgr = this.ToolbarsManager;
				UIRole role = this.UIRole;

				UIElementBorderStyle border;

				if ( this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					border = UIElementBorderStyle.RaisedSoft;
				else
					border = UIElementBorderStyle.Solid;

				// The styled role's border style overrides the per-style default unless it is
				// Default.
				if ( null != role && null != mgr )
					border = (UIElementBorderStyle)Infragistics.Win.AppStyling.StyleUtilities.CalculateResolvedValue( mgr.ComponentRole.ResolutionOrder, role.BorderStyle, UIElementBorderStyle.Default, UIElementBorderStyle.Default, border );

				return DrawUtility.AdjustBorderStyle( border, this );
			}
		}


		#endregion //BorderStyle

		#region DrawBackColor

		/// <summary>
		/// Called when the background of the element should be drawn.
		/// </summary>
		/// <param name="drawParams">Contains information that can be used while drawing.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );

			// when we're drawing this as a non-active item (e.g. restore or max), draw the background
			// for the icon area
			if ( !this.DrawAsActive && this.DrawIconArea )
				ToolbarsManagerUtilities.DrawIconAreaBackColor( ref drawParams, false, drawParams.InvalidRect, this.OwningMenuItemAreaRectInsideBorders, this.MenuAgent, this );
		}

		#endregion //DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Called when the image background area of the element should be drawn.
		/// </summary>
		/// <param name="drawParams">Contains settings that can be used while drawing.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			base.DrawImageBackground( ref drawParams );

			// when we're drawing this as a non-active item (e.g. restore or max), draw the background
			// for the icon area
			if ( !this.DrawAsActive )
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
			// The appearance is resolved as an item of the tearaway tool; that tool must be a
			// PopupToolBase or the cast throws.
			this.ToolbarsManager.ResolvePopupItemAppearance( (PopupToolBase)this.PopupControl.MenuAgent.TearawayTool, this.UIRole, ref appearance, ref requestedProps, this.DrawAsActive, false, this.PopupControl.MenuAgent.GetUIRole( this ) );
		}

		#endregion //InitAppearance

		#region OnMouseEnter

		/// <summary>
		/// Called when the mouse enters the control.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// Hover borders are drawn on this item, so any open submenu is closed and pending
			// drop-downs are canceled to leave only one highlighted item.
			base.OnMouseEnter();

			// since we'll be applying hottrack borders to this element when we draw it
			// we should close any submenus and cancel any pending dropdowns
			//
			this.MenuAgent.CloseOpenSubmenuTools( null, true ); 
			this.MenuAgent.CancelPendingSubmenuDropDowns();
		}
		#endregion OnMouseEnter

		#region Internal Props

		#region DrawAsActive

		/// <summary>
		/// Returns whether the element is drawn like an active tool item.
		/// </summary>
		protected internal virtual bool DrawAsActive
		{
			// The base item never draws as active; subclasses override this to get hot-track
			// borders and appearance.
			get
			{
				return false;
			}
		}
		#endregion //DrawAsActive
		
		#region DrawIconArea
		/// <summary>
		/// Returns whether the background of the icon area is drawn.
		/// </summary>
		internal virtual bool DrawIconArea
		{
			get 
			{
				return true;
			}
		}
		#endregion //DrawIconArea
		
		#region MenuAgent

		internal MenuAgentBase MenuAgent
		{
			get { return this.PopupControl.MenuAgent; }
		}

			#endregion //MenuAgent

			#region OwningMenuItemAreaRectInsideBorders

		internal Rectangle OwningMenuItemAreaRectInsideBorders
		{
			get
			{
				MenuItemAreaUIElement ancestor = (MenuItemAreaUIElement)this.GetAncestor( typeof( MenuItemAreaUIElement ) );
				if (ancestor == null)
					return this.Rect;

				return ancestor.RectInsideBorders;
			}
		}

			#endregion //OwningMenuItemAreaRectInsideBorders

			#region PopupControl

		internal PopupControlBase PopupControl
		{
			get
			{
				// If the control is not a popup control then search all parents in the 
				// hierarchy.
				// 
				if ( this.Control is UltraToolbarsDockArea )
				{
					// Store the control in a local variable as its a property.
					// 
					Control ctrl = this.Control;

					// Walks up from the dock area to the nearest popup; returns null if there is
					// none.
					for ( Control parent = ctrl.Parent; null != parent; parent = parent.Parent )
					{
						if ( parent is PopupControlBase )
							return (PopupControlBase)parent;
					}

					return null;
				}
				else
				{
					return (PopupControlBase)this.Control;
				}
			}
		}

			#endregion //PopupControl

			#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.PopupControl.ToolbarsManager; }
		}

			#endregion //ToolbarsManager

		#endregion //Internal Props

		#region GetImageElement

		/// <summary>
		/// Should return specialized image ui element.
		/// </summary>
		/// <param name="oldElements">Child elements of this ui element before positioning. Use this collection to extract any existing elements.</param>
		/// <param name="rectParent">Rect inside borders based on which image element rect can be calculated.</param>
		/// <returns>Image UI element.</returns>
		protected internal virtual Infragistics.Win.ImageUIElementBase GetImageElement( UIElementsCollection oldElements, Rectangle rectParent )
		{
			// The base item supplies no image; subclasses provide the element, such as a maximize
			// glyph.
			return null;
		}
		#endregion // GetImageElement

		#region PositionChildElements

		/// <summary>
		/// Positions the UIElement's child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// First save the child elements collection, clear it and then extract the elements
			// from the old collection.
			//
			UIElementsCollection oldElements = this.ChildElements;
			// Nulling the collection makes ChildElements build a new one; oldElements is handed to
			// GetImageElement so that it can reuse an existing element.
			this.childElementsCollection = null;

			Infragistics.Win.ImageUIElementBase imageElement = this.GetImageElement( oldElements, this.RectInsideBorders );
			if ( null != imageElement )
				this.ChildElements.Add( imageElement );
		}
		#endregion //PositionChildElements
	}
}
