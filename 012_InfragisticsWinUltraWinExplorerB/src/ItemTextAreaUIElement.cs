using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A UI Element that corresponds to the area an items text can occupy
	/// </summary>
	public class ItemTextAreaUIElement : ItemConstituentUIElementBase
	{
		/// <summary>
		/// Initializes a new ItemTextAreaUIElement
		/// </summary>
		/// <param name="parent">The parent ui element</param>
		public ItemTextAreaUIElement( ItemUIElement parent )
			: base( parent )
		{
		}
		#region Item
		/// <summary>
		/// Returns the item this element represents.
		/// </summary>
		public UltraExplorerBarItem Item	
		{ 
			get 
			{
				return ((ItemUIElement)parentElement).Item; 
			}
		}

		#endregion Item

		#region IsMouseOver
		internal bool IsMouseOver
		{
			get
			{
				Point	mouseMessagePointScreenCoords	= Cursor.Position;
				Point	mouseMessagePointClientCoords	= this.Control.PointToClient( mouseMessagePointScreenCoords );
	
				return this.Rect.Contains( mouseMessagePointClientCoords );
			}
		}
		#endregion IsMouseOver
		#region ShouldHighlight
		internal bool ShouldHighlight
		{
			get	
			{
				if ( this.Item.ExplorerBar.IsInEditMode || this.Item.ExplorerBar.isInDragOperation )
					return false;

				return	this.Item.SettingsResolved.HotTracking
					&&	this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightText
					&&	((ItemUIElement)this.parentElement).IsMouseOver;
			}
		} 
		#endregion ShouldHighlight
		#region ItemUIElement
		internal ItemUIElement ItemUIElement
		{
			get { return this.parentElement as ItemUIElement; }
		}
		#endregion ItemUIElement

		#region DrawBackColor
		/// <summary>
		/// Draw an optional back color for the image area.
		/// </summary>
		/// <param name="drawParams">Draw parameters passed in from the Draw operation.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// If a custom back color has been set for a checked item it should  take precedance
			// over highlighting. A checked item is already highlighted in a sense.
			// If the item is in edit mode, then we need to paint its backcolor so regardless we
			// are going to want to paint the back color in that case.
			// 
			if ( ! this.Item.IsInEditMode && this.Item.CheckedResolved )
				return;


			if ( null == this.Item || !this.Item.IsHotTracking || this.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.HighlightText )
				return;

			// draw the text area background as we normally would
			base.DrawBackColor( ref drawParams );
		}

		#endregion DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Draw an optional image background for this element.
		/// </summary>
		/// <param name="drawParams">Draw parameters passed in from the Draw operation.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
		#endregion

		#region BorderStyle
		/// <summary>
		/// Returns the border style of this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.Item.BorderStyleItemTextArea; }
		}


		#endregion BorderStyle

		#region ShouldResolveBackgroundAsHotTracking
		internal bool ShouldResolveBackgroundAsHotTracking
		{
			get { return this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightText; }
		}
		#endregion ShouldResolveBackgroundAsHotTracking
		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse enters this element. Marks itself dirty so its child elements can be redrawn.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;

			if (explorerBar != null &&
				this.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.HighlightEntireItem)
			{
				explorerBar.LastHotTrackItem = this.Item;
			}

			base.OnMouseEnter();

			// refresh the ItemAreaUIElement so its HotTracking drawing is updated.
			//
			this.ItemUIElement.RefreshItemAreaDisplay();
		}

		#endregion

		#region OnMouseLeave
		/// <summary>
		/// Called when the mouse leaves this element. Marks itself dirty so its child elements can be redrawn.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;

			if (explorerBar != null &&
				this.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.HighlightEntireItem)
			{
				explorerBar.LastHotTrackItem = null;
			}

			base.OnMouseLeave();

			// refresh the ItemAreaUIElement so its HotTrack drawing is updated.
			//
			this.ItemUIElement.RefreshItemAreaDisplay();
		}

		#endregion OnMouseLeave

		#region InitAppearance

		/// <summary>
		/// Initializes an AppearanceData struct with the resolved appearance properties requested in <paramref name="requestedProps"/>.
		/// </summary>
		/// <param name="appearance">The AppearanceData struct to resolve.</param>
		/// <param name="requestedProps">Indicates which properties to resolve. After the call, indicates which properties 
		///		weren't resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraExplorerBarItem item = this.Item;
			
			// Checked item should most likely not have transparent color changed.
			if ( item.CheckedResolved )
			{
				appearance.BorderColor = Color.Transparent;
				appearance.BorderColor2 = Color.Transparent;
				appearance.BorderColor3DBase = Color.Transparent;

				requestedProps &= ~(AppearancePropFlags)DrawUtility.BorderColorFlags;
			}

			
			this.Item.ResolveAppearanceHelper(	ref appearance, 
				ref requestedProps,
				item.IsInEditMode,
				item.IsHotTracking,
				item.Active,
				item.CheckedResolved,
				item.IsDisplayingLargeImages,
                this.ShouldResolveBackgroundAsHotTracking);
		}
		#endregion InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Called when the child elements need to be positioned. This method will resolve all over all the children elements locations.
		/// </summary>
		protected override void PositionChildElements()
		{
			// save the old child elements so they can be used
			// to avoid creating new ui elements
			//
			UIElementsCollection oldElements = this.ChildElements;
			
			// Must invalidate the ChildElements so that the elements we grabed above
			// we don't get added to this collection twice.
			this.childElementsCollection = null;

			EmbeddableUIElementBase elemBase = this.GetEmbeddableUIElement(oldElements);
			Rectangle rect = this.RectInsideBorders;
			// A multiline owner that is not editing is sized to the editor's measured size for
			// this width, but the measured rect is only used when it contains the whole area;
			// otherwise the full area is used.
			if (!elemBase.IsInEditMode && elemBase.Owner.IsMultiLine((object)elemBase.OwnerContext))
			{
				UltraExplorerBarItem item = elemBase.OwnerContext as UltraExplorerBarItem;
				Size size;
				if (item != null)
				{
					size = ItemMetrics.GetEditorSize(item, rect.Width);
				}
				else
				{
					size = elemBase.Editor.GetSize(elemBase.Owner, elemBase.OwnerContext, false, true, false, rect.Width);
				}
				Rectangle r = new Rectangle(rect.Location, size);
				elemBase.Rect = r.Contains(rect) ? r : rect;
			}
			else
			{
				elemBase.Rect = rect;
			}
			this.ChildElements.Add(elemBase);
		}

		private EmbeddableUIElementBase GetEmbeddableUIElement(UIElementsCollection oldElements)
		{
			// Loop through the old elements list to look for an existing embeddable element.
			// If we find an embeddable element in the cache use that.
			EmbeddableUIElementBase embeddableElementFromCache = null;
			// The first embeddable element among the old children is reused, so the editor can
			// hand back the same element rather than a new one.
			foreach (UIElement element in oldElements)
			{
				if (element is EmbeddableUIElementBase)
				{
					embeddableElementFromCache = element as EmbeddableUIElementBase;
					break;
				}
			}
			EmbeddableEditorBase editor = this.Item.SettingsResolved.Editor;
			EmbeddableUIElementBase embeddableElement = editor.GetEmbeddableElement(this, this.Item.ExplorerBar.EditorOwner,
				this.Item, true, false, false, false, embeddableElementFromCache);
			return embeddableElement;
		}

		#endregion PositionChildElements

		#region DrawsFocusRect
		/// <summary>
		/// Returns true if the element draws a focus rect when it has focus.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns false by default but can be overridden to return true to indicate that the element
		/// has the <see cref="UIElementDrawParams.HasFocus"/> flag set when it has focus. If false, it is not necessary
		/// to force a redraw of the element any time the composite <see cref="UIElementDrawParams.AnyFocusFlagsChanged"/>
		/// flag is set.</p>
		/// </remarks>
		/// <seealso cref="UIElementDrawParams.HasFocus"/>
		/// <seealso cref="UIElementDrawParams.AnyFocusFlagsChanged"/>
		protected override bool DrawsFocusRect
		{
			get
			{
				UltraExplorerBar explorerBar = this.ExplorerBar;
				UltraExplorerBarItem item = this.Item;

				if (explorerBar == null)
					return false;

				// State-button items in the Visual Studio 2005 toolbox style never draw a focus
				// rect.
				if (explorerBar.IsVisualStudio2005ToolboxStyle && item != null && item.SettingsResolved.Style == ItemStyle.StateButton)
					return false;

				// Only the active item of a focused control shows focus.
				return Control.Focused && item.Active;
			}
		}
		#endregion //DrawsFocusRect
	}
}
