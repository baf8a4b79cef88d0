using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.Misc
{
	#region UltraTilePanelControlUIElement

	/// <summary>
	/// The main element of an <see cref="UltraTilePanel"/>: it draws the panel's background and
	/// border around the tile containers.
	/// </summary>
	public class UltraTilePanelControlUIElement : ControlUIElementBase
	{
		private UltraTilePanel panel;

		/// <summary>
		/// Initializes the element of the given panel.
		/// </summary>
		public UltraTilePanelControlUIElement(UltraTilePanel panel) : base(panel, panel)
		{
			this.panel = panel;
		}

		/// <summary>
		/// The panel's border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.panel.BorderStyleResolved; }
		}

		/// <summary>
		/// Takes the panel's appearance.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.panel.ResolveAppearance(ref appearance, ref requestedProps);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// The tiles and their containers are controls, so the element has no children.
		/// </summary>
		protected override void PositionChildElements()
		{
			if (this.childElementsCollection != null)
			{
				this.childElementsCollection.DisposeElements();
				this.childElementsCollection = null;
			}
		}
	}

	#endregion // UltraTilePanelControlUIElement

	#region TileContainerPanelUIElement

	/// <summary>
	/// The element of a <see cref="TileContainerPanel"/>: it paints the panel's background and,
	/// among the normal tiles, the borders of the empty tile areas and of the drop area of a tile
	/// being dragged.
	/// </summary>
	public class TileContainerPanelUIElement : ControlUIElementBase
	{
		private TileContainerPanel container;

		/// <summary>
		/// Initializes the element of the given container.
		/// </summary>
		public TileContainerPanelUIElement(TileContainerPanel container) : base(container, container.OwnerTilePanel)
		{
			this.container = container;
		}

		/// <summary>
		/// Takes the tile panel's appearance.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraTilePanel panel = this.container.OwnerTilePanel;
			if (panel != null)
				panel.ResolveAppearance(ref appearance, ref requestedProps);

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>
		/// Draws the empty tile areas and the drop area over the background.
		/// </summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			UltraTilePanel panel = this.container.OwnerTilePanel;
			if (panel == null || this.container.ContainerState != TileState.Normal)
				return;

			foreach (Rectangle rect in panel.EmptyTileAreasBounds)
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				panel.ResolveEmptyTileAreaAppearance(ref appData, ref flags, true, true);
				drawParams.DrawBorders(panel.EmptyTileAreaBorderStyleResolved, System.Windows.Forms.Border3DSide.All, appData.BorderColor, rect, drawParams.InvalidRect);
			}

			if (!panel.DropAreaBounds.IsEmpty)
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				panel.ResolveDropAreaAppearance(ref appData, ref flags);
				drawParams.DrawBorders(panel.DropAreaBorderStyleResolved, System.Windows.Forms.Border3DSide.All, appData.BorderColor, panel.DropAreaBounds, drawParams.InvalidRect);
			}
		}

		/// <summary>
		/// The tiles are controls, so the element has no children.
		/// </summary>
		protected override void PositionChildElements()
		{
			if (this.childElementsCollection != null)
			{
				this.childElementsCollection.DisposeElements();
				this.childElementsCollection = null;
			}
		}
	}

	#endregion // TileContainerPanelUIElement
}
