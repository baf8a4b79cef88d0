/*
 * Runs a drag of a color well onto the custom palette. DragStart records the well's color and
 * index, builds the floating preview and drop indicator, installs a keyboard message filter and,
 * when the well is in the custom palette, removes its color at once. DragMove follows the cursor
 * and decides where a drop would land; DragEnd inserts the color there if the drop is valid, and
 * DragCancel, which Escape also triggers, puts a removed color back at its old index. Both end by
 * releasing capture and the drag resources.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win.UltraColorPalette.UIElements;
using System.Drawing;
using Infragistics.Win.UltraColorPalette;

namespace Infragistics.Win.UltraColorPalette
{

	#region ColorWellDragManager

	internal class ColorWellDragManager : IDisposable
	{
		#region Member Variables

		private UltraColorPalette colorPalette;
		private ColorWellUIElement colorWellUIElementBeingDragged;
		private Color colorBeingDragged;
		private int indexBeingDragged;
		/// <summary>
		/// Set by DragStart; DragCancel uses it to restore the color that DragStart removed from
		/// the custom palette.
		/// </summary>
		private bool isDraggingFromCustomPalette;

		private DragDropIndicatorManager dragDropIndicatorManager;
		private Bitmap dragPreviewBitmap;
		private UltraColorWellMessageFilter ultraColorWellMessageFilter;
		/// <summary>
		/// The well nearest the drop point, or null when the drop targets the add-custom-color
		/// button; DragEnd reads its Coords.X as the insertion index.
		/// </summary>
		private ColorWellUIElement dropColorWellUIElement;
		/// <summary>
		/// Near inserts before the drop well and Far after it, as chosen in DragMove.
		/// </summary>
		private IndicatorAlignment indicatorAlignment;
		private bool isDropValid;

		#endregion // Member Variables
		
		#region Constructor

		internal ColorWellDragManager(UltraColorPalette colorPalette)
		{
			this.colorPalette = colorPalette;
		}

		#endregion // Constructor

		#region Private Properties

		private UltraColorPalette ColorPalette
		{
			get { return this.colorPalette; }
		}

		#endregion // Private Properties

		#region Public Properties

		/// <summary>
		/// A drag counts as active from DragStart until the indicator manager is disposed by
		/// DragEnd, DragCancel or Dispose.
		/// </summary>
		public bool IsDragging
		{
			get
			{
				return this.dragDropIndicatorManager != null;
			}
		}

		#endregion // Public Properties

		#region Private Methods

		/// <summary>
		/// Renders the dragged well to a bitmap that the drag indicator shows under the cursor,
		/// after first releasing any earlier bitmap.
		/// </summary>
		private Bitmap CreateDragPreviewImage()
		{
			this.DisposeDragPreviewImage();

			this.dragPreviewBitmap = this.colorWellUIElementBeingDragged.DrawToBitmap(false, AlphaBlendMode.Optimized);
			return this.dragPreviewBitmap;
		}

		private void DisposeDragPreviewImage()
		{
			if (this.dragPreviewBitmap != null)
			{
				this.dragPreviewBitmap.Dispose();
			}
		}

		private void DisposeDragDropIndicatorManager()
		{
			if (this.dragDropIndicatorManager != null)
			{
				this.dragDropIndicatorManager.HideDragIndicator();

				this.dragDropIndicatorManager.Dispose();
				this.dragDropIndicatorManager = null;
			}
		}

		/// <summary>
		/// Removes the message filter, hides and disposes the indicators, and disposes the preview
		/// bitmap.
		/// </summary>
		private void DisposeDragResources()
		{
			this.DisposeMessageFilter();
			this.DisposeDragDropIndicatorManager();
			this.DisposeDragPreviewImage();
		}

		private void DisposeMessageFilter()
		{
			if (this.ultraColorWellMessageFilter != null)
			{
				Utilities.RemoveMessageFilter(this.ultraColorWellMessageFilter);
				this.ultraColorWellMessageFilter = null;
			}
		}

		#endregion // Private Methods

		#region Public Methods

		/// <summary>
		/// The removed color goes back at its original index, so cancelling leaves the custom
		/// palette as it was before the drag.
		/// </summary>
		public void DragCancel()
		{
			this.ColorPalette.UIElement.TerminateCapture();

			this.DisposeDragResources();

			if (this.isDraggingFromCustomPalette)
			{
				UltraPaletteInfo paletteInfo = this.ColorPalette.PaletteInfo;

				paletteInfo.InsertCustomColor(this.indexBeingDragged, this.colorBeingDragged);
			}
		}

		public void DragEnd()
		{
			this.ColorPalette.UIElement.TerminateCapture();

			// Example: dropping right of the center of the well at Coords.X 3 gives Far and index
			// 4; with no drop well recorded, the color is inserted at index 0.
			if (this.isDropValid)
			{
				UltraPaletteInfo paletteInfo = this.ColorPalette.PaletteInfo;
				int index = 0;

				if (this.dropColorWellUIElement != null)
				{
					index = this.dropColorWellUIElement.Coords.X;

					if (this.indicatorAlignment == IndicatorAlignment.Far)
						++index;
				}

				paletteInfo.InsertCustomColor(index, this.colorBeingDragged);
			}

			this.DisposeDragResources();
		}

		/// <summary>
		/// Each move resets isDropValid, so only the latest cursor position decides whether DragEnd
		/// inserts the color.
		/// </summary>
		public void DragMove()
		{
			// get cursor position
			Point screenLocation = Cursor.Position;
			Point clientLocation = colorPalette.PointToClient(screenLocation);

			Point dragIndicatorLocation = screenLocation;
			// Offsetting by half the well's size centers the preview on the cursor; for a 16x16
			// well with the cursor at (100,200) the preview is placed at (92,192).
			dragIndicatorLocation.X -= this.colorWellUIElementBeingDragged.Rect.Width / 2;
			dragIndicatorLocation.Y -= this.colorWellUIElementBeingDragged.Rect.Height / 2;

			this.dragDropIndicatorManager.ShowDragIndicator(dragIndicatorLocation);

			bool foundDropIndicatorPosition = false;
			this.isDropValid = false;

			UIElement element = this.colorPalette.UIElement.ElementFromPoint(clientLocation);
			if (element != null)
			{
                System.Drawing.Rectangle rect = Rectangle.Empty;

				// first see if we are over a color well
				this.dropColorWellUIElement = element as ColorWellUIElement;
				if (this.dropColorWellUIElement == null)
				{
					// otherwise see if we are in the custom palette area
					CustomPaletteUIElement customPaletteUIElement = element.GetAncestor(typeof(CustomPaletteUIElement)) as CustomPaletteUIElement;
					if (customPaletteUIElement != null)
					{
						this.isDropValid = true;
						this.dropColorWellUIElement = customPaletteUIElement.FindClosestColorWellUIElement(clientLocation);
					}
				}

				// Only wells inside the custom palette can take a drop; wells in other palettes
				// fall through to the add-button check.
				if (this.dropColorWellUIElement != null &&
					this.dropColorWellUIElement.Parent is CustomPaletteUIElement)
				{
					rect = this.colorPalette.RectangleToScreen(dropColorWellUIElement.Rect);

					int center = this.dropColorWellUIElement.Rect.Left + this.dropColorWellUIElement.Rect.Width / 2;
					// A cursor exactly on the center counts as Near, which inserts before that
					// well.
					this.indicatorAlignment = clientLocation.X <= center ? IndicatorAlignment.Near : IndicatorAlignment.Far;

					this.dragDropIndicatorManager.ShowDropIndicator(rect, this.indicatorAlignment, Orientation.Vertical);

					this.isDropValid = true;
					foundDropIndicatorPosition = true;
				}
				else 
				{
					// otherwise see if we are over the add new well

					AddCustomColorButtonUIElement addCustomColorButtonUIElement = element as AddCustomColorButtonUIElement;
					// When the cursor is not on the add button itself but inside the custom
					// palette, the add button of that palette becomes the target and the recorded
					// drop well is cleared.
					if ( addCustomColorButtonUIElement == null )
					{
						this.dropColorWellUIElement = null;

						// get the custom palette element (either directly or as an ancestor
						CustomPaletteUIElement customPaletteUIElement = element.GetAncestor(typeof(CustomPaletteUIElement)) as CustomPaletteUIElement;
						if (customPaletteUIElement != null)
						{
							// find the add new well element
							addCustomColorButtonUIElement = customPaletteUIElement.GetDescendant(typeof(AddCustomColorButtonUIElement)) as AddCustomColorButtonUIElement;
						}
					}

					if (addCustomColorButtonUIElement != null)
					{
						rect = this.colorPalette.RectangleToScreen(addCustomColorButtonUIElement.Rect);

						this.dragDropIndicatorManager.ShowDropIndicator(rect, IndicatorAlignment.Near, Orientation.Vertical);

						this.isDropValid = true;
						foundDropIndicatorPosition = true;
					}
				}
			}

			// Hides the drop indicator when neither a custom palette well nor an add button is
			// under the cursor.
			if (!foundDropIndicatorPosition)
			{
				this.dragDropIndicatorManager.HideDropIndicator();
			}
		}

		public bool DragStart(ColorWellUIElement colorWellUIElement)
		{
			this.colorWellUIElementBeingDragged = colorWellUIElement;
			this.colorBeingDragged = this.colorWellUIElementBeingDragged.Color;
			this.indexBeingDragged = this.colorWellUIElementBeingDragged.Index;
            this.isDraggingFromCustomPalette = (colorWellUIElementBeingDragged.GetAncestor(typeof(CustomPaletteUIElement)) != null);

            this.dragDropIndicatorManager = new DragDropIndicatorManager(Point.Empty, new UIElement[] { this.colorWellUIElementBeingDragged }, Orientation.Vertical, this.colorWellUIElementBeingDragged.Control, 1.0);
			
			Bitmap dragPreview = this.CreateDragPreviewImage();
			this.dragDropIndicatorManager.InitializeDragIndicator(dragPreview);

			DragDropIndicatorSettings dropSettings = new DragDropIndicatorSettings();
			dropSettings.Color = Color.FromArgb(74, 144, 226);
			this.dragDropIndicatorManager.InitializeDropIndicator(dropSettings);

			this.ultraColorWellMessageFilter = new UltraColorWellMessageFilter(this);
			Utilities.AddMessageFilter(this.ultraColorWellMessageFilter);

			// Removing the color now means it is missing from the palette during the drag; DragEnd
			// inserts it at its new place and DragCancel at its old index.
			if (this.isDraggingFromCustomPalette)
			{
				UltraPaletteInfo paletteInfo = this.ColorPalette.PaletteInfo;
				paletteInfo.RemoveCustomColorAt(indexBeingDragged);
			}
			
			return true;
		}

		#endregion // Public Methods

		#region UltraColorWellMessageFilter

		/// <summary>
		/// While installed, it swallows the keyboard messages in its range so the palette gets no
		/// key input during the drag, and turns Escape into a cancel.
		/// </summary>
		private class UltraColorWellMessageFilter : IMessageFilter
		{
			private ColorWellDragManager colorWellDragManager;

			internal UltraColorWellMessageFilter(ColorWellDragManager colorWellDragManager)
			{
				this.colorWellDragManager = colorWellDragManager;
			}

			[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
			bool IMessageFilter.PreFilterMessage(ref Message m)
			{
				// Messages below WM_KEYFIRST or above the upper bound are passed on unchanged.
				if (m.Msg < (int)WinMessages.WM_KEYFIRST ||
					m.Msg > 0x109)
						return false;

				if (m.Msg == (int)WinMessages.WM_KEYDOWN &&
					(int)m.WParam == (int)Keys.Escape)
				{
					this.colorWellDragManager.DragCancel();
				}

				return true;
			}
		}

		#endregion // UltraColorWellMessageFilter

		#region IDisposable

		public void Dispose()
		{
			// no finalizer is defined, so GC.SuppressFinalize is not needed
			this.DisposeDragResources();
		}

		#endregion // IDisposable
	}

	#endregion // ColorWellDragManager
}
