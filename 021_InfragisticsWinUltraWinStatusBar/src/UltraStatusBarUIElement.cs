using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>
	/// A StatusBar Control Element
	/// </summary>
	public class UltraStatusBarUIElement : ControlUIElementBase
	{	
		#region Private Vars

		// cache the textele so we don't need to create new instances every time we repositionelements
		private ImageAndTextUIElement imageAndtextElement;
		private SizeGripUIElement sizeGripElement;
		private UltraStatusBarBorderAreaResizeUIElement[] borderResizeElements;

		#endregion Private Vars

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the 
		/// <see cref="UltraStatusBarUIElement"/> class.
		/// </summary>
		/// <param name="owner">The owner.</param>
		public UltraStatusBarUIElement(UltraStatusBar owner)
			: base(owner, owner)
		{
		}
		#endregion Constructor
		#region Properties
		/// <summary>
		/// Returns a reference to the UltraStatusBar.
		/// </summary>
		public UltraStatusBar UltraStatusBar
		{
			get
			{
				return this.Control as UltraStatusBar;
			}
		}
		#endregion Properties
		#region DockAreaUIElement

		/// <summary>
		/// Gets the sides which are bordered for this element
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get 
			{ 
				Border3DSide borders = base.BorderSides;

				// hide the top edge when we are rounded and docked bottom.
				if (this.StatusBar.IsFormRounded && this.StatusBar.Dock == System.Windows.Forms.DockStyle.Bottom)
					borders &= ~System.Windows.Forms.Border3DSide.Top;

				return borders;
			}
			set
			{
				base.BorderSides = value;
			}
		}

		/// <summary>
		/// Gets the border style used on this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{ 
				return this.UltraStatusBar.BorderStyleResolved; 
			}
		}

		/// <summary>
		/// Returns the SizeGrip ui element
		/// </summary>
		private SizeGripUIElement SizeGripElement
		{
			get
			{
				if (this.sizeGripElement == null || this.sizeGripElement.Disposed)
					this.sizeGripElement = new SizeGripUIElement(this);

				return this.sizeGripElement;
			}
		}

		/// <summary>
		/// Gets an ImageAndTextUIElement reused for all panels.
		/// </summary>
		private ImageAndTextUIElement ImageAndTextElement
		{
			get
			{
				if (this.imageAndtextElement == null || this.imageAndtextElement.Disposed)
					this.imageAndtextElement = new ImageAndTextUIElement( this.UltraStatusBar, this );
				else
					this.imageAndtextElement.InitProvider(this.UltraStatusBar);

				return this.imageAndtextElement;
			}
		}

		/// <summary>
		/// Returns the owning status bar.
		/// </summary>
		internal UltraStatusBar StatusBar
		{
			get
			{
				return this.Control as UltraStatusBar;
			}
		}

		/// <summary>
		/// Returns the role used to resolve the application style of this element.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole(this.UltraStatusBar, StyleUtils.Role.StatusBar);
			}
		}

		/// <summary>
		/// Draws the themed background of the status bar.
		/// </summary>
		/// <param name="drawParams">The draw parameters.</param>
		/// <returns>True if the element was drawn using a theme.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
            if (this.UltraStatusBar != null && this.UltraStatusBar.ViewStyleResolved != ViewStyle.Standard)
                return false;

            if (drawParams.AppearanceData.GetBackColor(this.Enabled) == Color.Transparent)
			{
				return XPThemes.StatusBar.DrawStatusBarItem( ThemedStatusBar.StatusBarItem.Background, ref drawParams, this.Rect, drawParams.InvalidRect );
			}
			else
			{
				DrawBackColor( ref drawParams );

				return XPThemes.StatusBar.DrawStatusBarItem( ThemedStatusBar.StatusBarItem.Background, ref drawParams, this.Rect, drawParams.InvalidRect );
			}
		}

		/// <summary>
		/// Raises the DrawBackColor event and provides a UI element with the opportunity to draw its background color.
		/// </summary>
		/// <param name="drawParams"><see cref="Infragistics.Win.UIElementDrawParams"/> used to draw background color.</param>
		/// <remarks>
		/// The default implementation is to call the base class which will draw the background using
		/// colors from the element's appearance. Derived implementations should draw the background
		/// of the element.
		/// </remarks>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if (this.UltraStatusBar != null && this.UltraStatusBar.ViewStyleResolved == ViewStyle.VisualStudio2005)
			{
				Blend blend = new Blend();

				blend.Factors	 = new float[]	{0.0f, 0.10f, 0.35f, 1.0f, 1.0f };
				blend.Positions	 = new float[]	{0.0f, 0.5f, 0.6f, 0.95f,  1.0f };

				drawParams.DrawBackColor( ref drawParams.AppearanceData, this.RectInsideBorders, drawParams.InvalidRect, this.Enabled, blend );
			}
			else
			{
				base.DrawBackColor(ref drawParams);
			}
		}
		#endregion DockAreaUIElement

		/// <summary>
		/// Returns a hit test code for a given point.  Typically 
		/// used to return codes used with UIElement.NonClientArea.
		/// </summary>
		/// <param name="point">Point is in Control coordinates</param>
		/// <returns>The hit test code</returns>
		/// <seealso cref="UIElement.InternalGetNonClientHitTestCode"/>
		/// <seealso cref="UIElement.GetNonClientHitTestCode"/>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public override int GetNonClientHitTestCode(Point point)
		{
			// The size grip reports a bottom-right hit-test code, so dragging it resizes the
			// window from that corner.
			if(this.SizeGripElement.Contains(point))
			{
				return UltraStatusBarBorderAreaResizeUIElement.HTBOTTOMRIGHT;
			}
			return UltraStatusBarBorderAreaResizeUIElement.HTCLIENT;
		}

		#region InitAppearance
		/// <summary>
		/// Initializes an AppearanceData structure with default values 
		/// for the corresponding <see cref="UltraStatusBar"/>
		/// </summary>
		/// <param name="appearance">The appearance to be initialized</param>
		/// <param name="requestedProps">The flags indicating the requested properties</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraStatusBar bar = this.UltraStatusBar;
			if (bar != null && !bar.Disposing)
			{
				bar.ResolveAppearance(ref appearance, ref requestedProps);
			}

			base.InitAppearance (ref appearance, ref requestedProps);
		}
		#endregion //InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Positions child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept so panel and splitter elements can be reused by matching
			// context. The collection is then cleared so that only the elements added below
			// remain.
			UIElementsCollection oldElements = this.ChildElements;

			// Null the child collection
			//
			this.childElementsCollection = null;

			// Get client rect
			//
			Rectangle rect = RectInsideBorders;

			UltraStatusBar statusBar = this.UltraStatusBar;

			// get border size if our form is rounded
			int borderSize = 4;

			// syntactic sugar
			if( statusBar.ToolbarsManager != null )
				borderSize = statusBar.ToolbarsManager.RoundedFormBorderWidth;

			if(statusBar.IsFormRounded)
			{
				Form parentForm = statusBar.ParentForm;
				if ( parentForm.WindowState == FormWindowState.Maximized && statusBar.IsDockedBottom )
					borderSize = XPThemes.FrameBorderSize.Width;

				// A rounded form loses the border on both sides, and at the bottom when docked
				// there. For example, a 200-pixel-wide area with a 4-pixel border leaves 192
				// pixels.
				rect.X += borderSize;
				rect.Width -= borderSize * 2;

				if ( statusBar.IsDockedBottom )
					rect.Height -= borderSize;
			}

			int gripWidth = 16;
			// Add SizeGrip if it is visible
			//
			if (statusBar.SizeGripVisibleResolved == DefaultableBoolean.True)
			{
				// The grip is at most 16 pixels and never larger than the remaining height or
				// width. It is pushed 2 pixels right and down past the corner because of the white
				// space built into its image.
				gripWidth = Math.Min(gripWidth, Math.Min( rect.Height, rect.Width) );

				// the size grip element has 2 pts of white space on its top and right
				this.SizeGripElement.Rect = new Rectangle(rect.Right - gripWidth + 2, rect.Bottom - gripWidth + 2,
					gripWidth, gripWidth);

				this.ChildElements.Add(this.SizeGripElement);
				
				// Adjust work rectangle to account for gripWidth
				//
				rect.Width = SizeGripElement.Rect.Left - rect.X;
				// If the grip leaves no width, layout stops here, so no panels and no
				// border-resize elements are added.
				if (rect.Width <= 0)
				{
					return;
				}
			}

			if(statusBar.IsFormRounded)
				rect.Width -= 2;

			// Still drawing a border that isn't visible on Explorer Bar because it's drawn
			// within the rounded corners, so if we determine the status bar is rounded and
			// docked bottom, we'll draw UIElements on the round corners to resize the window.
			// 
			if ( statusBar.IsFormRounded && NativeWindowMethods.IsDWMCompositionEnabled == false && statusBar.IsDockedBottom )
			{
				Rectangle selfRect = this.Rect;

				Rectangle innerRect = new Rectangle();

				// bottom edge
				innerRect.X = selfRect.Left; 
				innerRect.Y = selfRect.Height - borderSize; 
				innerRect.Height = borderSize;
				innerRect.Width = selfRect.Right - innerRect.Left;
				if( innerRect.Width > 1 )
					this.InitBorderElement( 0, UltraStatusBarBorderAreaResizeUIElement.HTBOTTOM, innerRect );

				// left edge
				innerRect.X = selfRect.Left; 
				innerRect.Y = selfRect.Top; 
				innerRect.Height = selfRect.Height - borderSize;
				innerRect.Width = borderSize;

				if( innerRect.Height > 1 )
					this.InitBorderElement( 1, UltraStatusBarBorderAreaResizeUIElement.HTLEFT, innerRect );

				// Right edge
				innerRect.X = selfRect.Right - borderSize;
				innerRect.Y = selfRect.Top;
				innerRect.Width = borderSize;
				innerRect.Height = selfRect.Height - borderSize;

				if( innerRect.Height > 1 )
					this.InitBorderElement( 2, UltraStatusBarBorderAreaResizeUIElement.HTRIGHT, innerRect );

				innerRect.X		= selfRect.Right - borderSize; 
				innerRect.Y     = selfRect.Bottom - borderSize; 
				innerRect.Height = borderSize;
				innerRect.Width  = borderSize;

				this.InitBorderElement( 3, UltraStatusBarBorderAreaResizeUIElement.HTBOTTOMRIGHT, innerRect );

				innerRect.X = selfRect.Left;
				innerRect.Y = selfRect.Bottom - borderSize;
				innerRect.Height = borderSize;
				innerRect.Width  = borderSize;

				this.InitBorderElement( 4, UltraStatusBarBorderAreaResizeUIElement.HTBOTTOMLEFT, innerRect );
			}

			// apply the status bar padding
			UIElementMargins rectMargins = this.UltraStatusBar.Padding; 
			
			rect = rect - rectMargins;

			switch( this.UltraStatusBar.ViewStyleResolved )
			{
				case ViewStyle.Office2003:
				{
					rect.Height -= 1;
					rect.X += 1;
					break;
				}
			}

			if( !statusBar.PanelsVisibleResolved )
			{
				// even if the status bar panels aren't visible, any linked controls
				// should be visible.
				foreach( UltraStatusPanel panel in statusBar.Panels )
				{
					// make sure each panel's associated control is visible.
					panel.SetCustomControlVisibility(false);
				}

				// Each Element will keep a reference to its appearance, to reduce calls to panel.ResolveAppearance
				// ImageAndTextUIElement appearances should be set from within the status bar class.
				((ImageUIElementBase)this.ImageAndTextElement.ImageElement).ColorMaps = this.UltraStatusBar.GetTransparentColorMap(null);
				this.ImageAndTextElement.Rect = rect;
				
				this.ChildElements.Add( this.ImageAndTextElement );
			}
			else
			{
				UltraStatusBar bar = this.UltraStatusBar;
				
				UltraStatusPanelsCollection panels = bar.Panels;

				if( panels == null || panels.Disposed || panels.Count == 0)
					return;
				
				// Get client rect
				//
				Rectangle clientRect = rect;

				// Remaining width
				//
				int remainingWidth = clientRect.Width;

				// Total width of all the panels that have a SizingMode of autosize
				//
				int totalAutoWidth = clientRect.Width;

				// Total of all the spring panel sizes
				//
				int totalSpringSizes = 0;

				// Total autosize widths
				//
				int autoSizeWidth = 0;

				// Number of spring panels
				//
				int numSpringPanels = 0;

				// Space between panels
				//
				int interPanelSpacing = bar.InterPanelSpacing;

				UltraStatusPanel panel = null;

				// Get total sizes
				// 
				int panelCount = 0;
				// First pass: auto panels take their AutoSizeWidth, spring panels their MinWidth
				// and fixed panels their Width, and every panel also takes one spacing. The pass
				// stops as soon as the width runs out.
				for (int i = 0; i < panels.Count; i++)
				{
					panel = bar.Panels[i];
					panelCount = i;

					// ignore disposed panels
					//
					if (panel.Visible == false || panel.Disposed)
					{
						continue;
					}

					switch( panel.SizingMode )
					{
						case PanelSizingMode.Automatic:
						{
							totalAutoWidth	-= panel.AutoSizeWidth;
							remainingWidth	-= panel.AutoSizeWidth;
							autoSizeWidth	+= panel.AutoSizeWidth;
							break;
						}
						case PanelSizingMode.Spring:
						{
							totalAutoWidth	-= panel.MinWidth;
							remainingWidth	-= panel.MinWidth;
							numSpringPanels++;
							totalSpringSizes+= panel.MinWidth;
							break;
						}
						case PanelSizingMode.Fixed:
						default:
						{
							totalAutoWidth	-= panel.Width;
							remainingWidth	-= panel.Width;
							break;
						}	
					}

					// adjust for the space between them.
					totalAutoWidth -= interPanelSpacing;
					remainingWidth -= interPanelSpacing;

					if ( remainingWidth <= 0 )
						break;
				}

				// If the pass reached the last panel, the final spacing is given back, since no
				// panel follows it. For example, a width of 300 with panels of 100 and 50 and a
				// spacing of 2 leaves 150.
				if (panelCount == panels.Count - 1)
				{
					totalAutoWidth += interPanelSpacing;
					remainingWidth += interPanelSpacing;
				}

				// On overflow, panels get their natural widths clipped to what is left. Once the
				// width reaches zero, the remaining panels have their hosted controls hidden.
				if (remainingWidth <= 0)
				{
					// The client area can't hold that content, so let's get what we can in...Only pos auto panels.

					for (int i = 0; i < panels.Count; i++)
					{
						panel = bar.Panels[i];

						// If we're out of space or this panel is hidden, then clear its custom control and get out of this loop.
						//
						if ( rect.Width <= 0 || panel.Visible == false || panel.Disposed == true )
						{
							panel.SetCustomControlVisibility( false );
							continue;
						}

						int width = 0;
						switch ( panel.SizingMode )
						{
							case PanelSizingMode.Automatic:
								width = panel.AutoSizeWidth;
								break;
							case PanelSizingMode.Spring:
								width = panel.MinWidth;
								break;
							case PanelSizingMode.Fixed:
							default:
								width = panel.Width;
								break;
						}
						
						this.AddPanelHelper(panel, oldElements, ref rect, width);
						this.AddPanelSplitterHelper(panel, oldElements, ref rect, interPanelSpacing);

						// make sure any controls associated with this panel are visible
						panel.SetCustomControlVisibility(true);
					}
				}
				else if( totalAutoWidth > 0 )
				{
					// Positive, layout all the automode panels
					// Width left over that is available after removal of the fixed panels.
					remainingWidth	= totalSpringSizes + totalAutoWidth;

					// Subtract the min size of each panel from the total remaining size
					int springWidthSegment = 
						numSpringPanels == 0
						? 0
						: remainingWidth / numSpringPanels;

					int widthSegment	= springWidthSegment;

					// Determine if any of the panels have a min size bigger than the 
					//      width segments, and if so modify the value
					if( numSpringPanels > 0 )
					{
						for( int i = 0; i < panels.Count; i++ )
						{
							panel = bar.Panels[ i ];

							if ( panel != null && 
								panel.Visible == true && 
								panel.Disposed == false &&
								panel.SizingMode == PanelSizingMode.Spring &&
								panel.MinWidth > springWidthSegment )
							{
								remainingWidth -= panel.MinWidth;
								numSpringPanels--;
							}
						}
						
						if ( numSpringPanels > 0 )
							widthSegment = remainingWidth / numSpringPanels;
					}


					// If the leftover width is exactly zero, this branch is skipped and no panels
					// are added.
					for( int i = 0; i < panels.Count; i++ )
					{
						panel = bar.Panels[ i ];

						// If we're out of space or this panel is hidden, then clear its custom control and get out of this loop.
						//
						if ( rect.Width <= 0 || 
							panel.Visible == false || 
							panel.Disposed == true )
						{
							panel.SetCustomControlVisibility( false );
							continue;
						}

						int workWidth = 0;

						switch ( panel.SizingMode )
						{
							case PanelSizingMode.Automatic:
							{
								workWidth = panel.AutoSizeWidth;
								break;
							}
							case PanelSizingMode.Spring:
							{
								if ( panel.MinWidth > springWidthSegment )
								{
									workWidth = panel.MinWidth;
									break;
								}
								else
								{
									// The last spring panel takes whatever is left, so integer
									// division never leaves stray pixels. For example, 100 split
									// among 3 panels gives 33, 33 and 34.
									workWidth = ((numSpringPanels == 1) ? remainingWidth : widthSegment);

									remainingWidth -= workWidth;
									numSpringPanels--;
									break;
								}
							}
							case PanelSizingMode.Fixed:
							default:
							{
								workWidth = panel.Width;
								break;
							}	
						}

						this.AddPanelHelper(panel, oldElements, ref rect, workWidth);
						this.AddPanelSplitterHelper(panel, oldElements, ref rect, interPanelSpacing);

						// make sure any controls associated with this panel are visible
						panel.SetCustomControlVisibility(true);
					}
				}
			}

			#region Add BorderResizeArea Elements

			// Still drawing a border that isn't visible on Explorer Bar because it's drawn
			// within the rounded corners, so if we determine the status bar is rounded and
			// docked bottom, we'll draw UIElements on the round corners to resize the window.
			// 
			// add ui element for the border resize area
			if( this.borderResizeElements != null
				&& statusBar.IsFormRounded)
			{
				for(int i = 0; i < this.borderResizeElements.Length; ++i)
				{
					if(this.borderResizeElements[i] != null
						&& this.childElementsCollection != null)
					{
						this.childElementsCollection.Add(this.borderResizeElements[i]);
					}
				}
			}

			#endregion //Add BorderResizeArea Elements
		}

		private void AddPanelSplitterHelper(UltraStatusPanel panel, UIElementsCollection oldElements, 
			ref Rectangle workRect, int width)
		{
			// The spacing is always consumed, but a splitter element is created only for
			// adjustable panels when resizing is enabled.
			width = Math.Min( width, workRect.Width );

			if( width <= 0 )
				return;

			if ( this.UltraStatusBar.ResizeStyle != ResizeStyle.None && 
				panel != null &&
				panel.SizingMode == PanelSizingMode.Adjustable )
			{
				PanelSplitterUIElement splitterElement = 
					ExtractExistingElementWithContext(oldElements, typeof(PanelSplitterUIElement), panel) 
					as PanelSplitterUIElement;

				if (splitterElement == null)
					splitterElement = new PanelSplitterUIElement(this, panel);
				else
					splitterElement.Initialize(panel);

				splitterElement.Rect = new Rectangle(workRect.X, workRect.Y, width, workRect.Height);

				this.ChildElements.Add( splitterElement );
			}

			workRect.Width -= width;
			workRect.X += width;
		}

		/// <summary>
		/// A matching old element is removed from the old list by nulling its slot, so it can be
		/// claimed only once.
		/// </summary>
		private UIElement ExtractExistingElementWithContext(UIElementsCollection oldElements, Type elementType, object context)
		{
			if (context == null)
				return null;

			Type contextType = context.GetType();
			
			for (int i = 0; i < oldElements.Count; i++)
			{
				UIElement element = oldElements[i];
				
				if (element != null &&
					element.GetType() == elementType &&
					element.GetContext(contextType) == context)
				{
					oldElements[i] = null;
					return element;
				}
			}

			return null;
		}

		private void AddPanelHelper(UltraStatusPanel panel, UIElementsCollection oldElements, 
			ref Rectangle workRect, int width)
		{
			PanelUIElement panelel = 
				ExtractExistingElementWithContext(oldElements, typeof(PanelUIElement), panel) as PanelUIElement;

			if (panelel == null)
				panelel = new PanelUIElement(this, panel);
			else
				panelel.Initialize(panel);

			width = Math.Min( width, workRect.Width );

			// When a marquee panel's width changes, its text is marked dirty so it scrolls again
			// from the correct position.
			if (panel.Style == PanelStyle.Marquee)
			{
				if (panelel.Rect.Width != width )
				{
					// Force the statuspanels to reappear at the right spot.
					panel.DirtyText();
				}
			}

			panelel.Rect = new Rectangle(workRect.X, workRect.Y, width, workRect.Height);

			this.ChildElements.Add( panelel );

			workRect.Width -= width;
			workRect.X += width;
		}
		#endregion //PositionChildElements

		/// <summary>
		/// Initializes a pre-existing border element or creates one and adds it to the collection.
		/// </summary>
		/// <param name="index">The index into the collection</param>
		/// <param name="hitTestCode">The hit test code of the border element</param>
		/// <param name="rect">The rectangle of the border element</param>
		private void InitBorderElement(int index, int hitTestCode, Rectangle rect)
		{
			// Still drawing a border that isn't visible on Explorer Bar because it's drawn
			// within the rounded corners, so if we determine the status bar is rounded and
			// docked bottom, we'll draw UIElements on the round corners to resize the window.
			//
			if(this.borderResizeElements == null)
			{
				// The five slots hold, in order: bottom, left, right, bottom-right and
				// bottom-left. Each element is created once and then only has its rectangle
				// updated.
				this.borderResizeElements = new UltraStatusBarBorderAreaResizeUIElement[5];
			}

			if(this.borderResizeElements[index] == null)
			{
				this.borderResizeElements[index] = new UltraStatusBarBorderAreaResizeUIElement(this, this.StatusBar, hitTestCode);
			}

			this.borderResizeElements[index].Rect = rect;
		}
	}

}
