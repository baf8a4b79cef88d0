using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement for a side strip of a popup menu.
	/// </summary>
	public class PopupMenuSideStripUIElement : UIElement
	{
		#region Constructor
		/// <summary>
		/// Constructor for the UIElement.
		/// </summary>
		/// <param name="parent">The parent UIElement.</param>
		public PopupMenuSideStripUIElement( UIElement parent )
			: base( parent ) { }
		#endregion //Constructor

		#region DrawBorders

		/// <summary>
		/// Called when the borders of the element should be drawn.
		/// </summary>
		/// <param name="drawParams">Contains information that can be used while drawing.</param>
		protected override void DrawBorders(ref UIElementDrawParams drawParams)
		{
			// do not draw any borders from the resolved border style
			// since they are drawn on the menu items
		}

		#endregion //DrawBorders

		#region InitAppearance
		/// <summary>
		/// Returns the resolved appearance.
		/// </summary>
		/// <param name="appearance">structure to receive appearance properties</param>
		/// <param name="requestedProps">structure containing flags for what properties are being requested</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The side strip appearance comes only from the menu agent; nothing is resolved from a
			// menu item.
			this.MenuAgent.ResolveSideStripAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance


		#region Internal Props

			#region MenuAgent

		internal MenuAgentBase MenuAgent
		{
			get { return this.PopupControl.MenuAgent; }
		}

			#endregion //MenuAgent

			#region PopupControl

		internal PopupControlBase PopupControl
		{
			get { return (PopupControlBase)this.Control; }
		}

			#endregion //PopupControl

			#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.PopupControl.ToolbarsManager; }
		}

			#endregion //ToolbarsManager

		#endregion //Internal Props

		#region Protected Props

			#region UIRole

		/// <summary>
		/// Returns the UIRole for this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				if ( manager != null )
					return StyleUtils.GetRole( manager, StyleUtils.Role.MenuSideStrip );

				return null;
			}
		}
			#endregion //UIRole

		#endregion //Protected Props

		#region PositionChildElements

		/// <summary>
		/// Positions the UIElement's child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rectTemp = new Rectangle ( 0, 0, 0, 0 );
			Rectangle rectImage = new Rectangle ( 0, 0, 0, 0 );

			// The same padding keeps the image off the strip edges and separates it from the
			// caption.
			int padding = this.MenuAgent.SideStripImagePadding;

			UIElementsCollection oldElements = this.ChildElements;

			// Child elements collection is cached, so clear it and extract
			// existing elements from the old collection.
			//
			this.childElementsCollection = null;

			TextUIElement textElem = null;
			ImageUIElement imgElem = null;

			// Get the resolved appearance
			//
			AppearanceData appearance = new AppearanceData();
			// Borders are never drawn on the strip, so the border color is not requested.
			AppearancePropFlags flags = ~AppearancePropFlags.BorderColor;
			this.InitAppearance( ref appearance, ref flags );

			// Create a text element for caption.	
			//
			textElem = (TextUIElement)UIElement.ExtractExistingElement( oldElements, typeof( TextUIElement ), true );

			if ( textElem == null )
				textElem = new TextUIElement( this, this.MenuAgent.SideStripText );
			else
				textElem.Text = this.MenuAgent.SideStripText;

			// The caption runs vertically and is rotated to fit the tall, narrow strip.
			textElem.Vertical = true;
			textElem.Rotated = true;

			Image img = null;

			// An image element is added only when the appearance has an image that resolves to an
			// actual image.
			if ( null != appearance.Image )
			{
				img = appearance.GetImage( this.MenuAgent.GetImageList( this ) );

				if ( null != img )
				{
					imgElem = (ImageUIElement)UIElement.ExtractExistingElement( oldElements, typeof( ImageUIElement ), true );
					if ( imgElem == null )
						imgElem = new ImageUIElement( this, img );
					else
						imgElem.Image = img;

					imgElem.ColorMaps = this.ToolbarsManager.GetTransparentColorMapTable( appearance.Image, false );
				}
			}

			// Start with the full rect.
			//
			rectTemp = this.RectInsideBorders;

			if ( null != img )
			{
				// Set up rect for the image taking any sizing into account.
				//
				rectImage = this.RectInsideBorders;

				// The image is clipped to the strip, so an oversized image never spills past the
				// inside borders.
				rectImage.Width = Math.Min( img.Width, this.RectInsideBorders.Width );
				rectImage.Height = Math.Min( img.Height, this.RectInsideBorders.Height );

				// Apply VAlign property.
				//
				int textVertTakenUp = 0;
				switch ( appearance.ImageVAlign )
				{
					case VAlign.Default:        
					case VAlign.Top:
						rectImage.Offset( 0, padding );

						// Text is pushed below the image only when both are top-aligned; for
						// example, an image of height 16 with padding 3 at top 0 moves the text
						// down by 22.
						if ( appearance.TextVAlign == VAlign.Top )
						{
							textVertTakenUp = rectImage.Bottom + padding - rectTemp.Top;

							rectTemp.Y += textVertTakenUp;
							rectTemp.Height -= textVertTakenUp;
						}
						break;
					case VAlign.Middle:
						// Only adjust the image position if the image is smaller than
						// the rect inside borders.
						//
						if ( img.Height < this.RectInsideBorders.Height )
							rectImage.Y += ( this.RectInsideBorders.Height - img.Height ) / 2;
						break;
					case VAlign.Bottom:
						rectImage.Y = this.RectInsideBorders.Bottom - rectImage.Height - padding;

						// When both are bottom-aligned, the text height is reduced so that it ends
						// one padding above the image.
						if ( appearance.TextVAlign == VAlign.Bottom )
						{
							textVertTakenUp = rectTemp.Bottom - rectImage.Top + padding;
							rectTemp.Height -= textVertTakenUp;
						}
						break;
				}

				// Apply HAlign property
				//
				switch ( appearance.ImageHAlign )
				{
					case HAlign.Left:        
						rectImage.Offset( padding, 0 );
						break;
					case HAlign.Default:
					// Only adjust the image position if the image is smaller than
					// the rect inside borders.
					//
					case HAlign.Center:
						if ( img.Width < this.RectInsideBorders.Width )
							rectImage.X += ( this.RectInsideBorders.Width - img.Width ) / 2;
						break;
					case HAlign.Right:
						rectImage.X = this.RectInsideBorders.Right - ( rectImage.Width + padding );
						break;
				}
			}

			// The caption always gets the remaining rect, even when no image was placed.
			textElem.Rect = rectTemp;

			if ( null != imgElem )
				imgElem.Rect = rectImage;


			// Only add the child elements if not null.
			//
			this.ChildElements.Add( textElem  );

			if ( null != imgElem )
				this.ChildElements.Add( imgElem );
		}
		#endregion //PositionChildElements
	}
}
