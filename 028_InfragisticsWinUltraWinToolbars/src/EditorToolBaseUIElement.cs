namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using Infragistics.Win;
	using Infragistics.Win.UltraWinTabs;
	using Infragistics.Win.Notifications;
	using Infragistics.Win.AppStyling;
	/// <summary>
	/// A specialized <see cref="UIElement"/> used by <see cref="EditorToolBase"/> to display the label portion of the tool.
	/// </summary>
	/// <seealso cref="EditorToolBase.EditorAreaWidth"/>
	/// <seealso cref="EditorToolBase.EditorAreaWidthResolved"/>
	/// <seealso cref="EditorToolBase.EditorLabelWidth"/>
	/// <seealso cref="EditorToolBase.EditorLabelWidthResolved"/>
	public class EditorToolBaseUIElement : UIElement, IProvideToolElementResizeInfo
	{
		/// <summary>
		/// The ToolEditorAreaUIElement child element
		/// </summary>	
		private ToolEditorAreaUIElement editorElement;
		/// <summary>
		/// Records whether the last mouse down was with the left button, so OnClick only fires the
		/// tool click for a left-button press that began over this element.
		/// </summary>
		private bool leftButtonDown = false;
		private ToolBase tool = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorToolBaseUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent element of the element to be created.</param>
		/// <param name="tool">The editor tool.</param>
		public EditorToolBaseUIElement(UIElement parent, ToolBase tool) : base(parent)
		{
			this.InitializeElement( tool );
		}

		/// <summary>
		/// Protected property that returns the initial size of the childElementsCollection.
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get
			{
				return 2;
			}
		}

		/// <summary>
		/// Returns the cursor to use when hovering over the specified element.
		/// </summary>
		/// <remarks>
		/// <p class="body">Note that this property only applies to <see cref="UIElement"/>s contained in an <see cref="UltraToolbarsManager"/> control and the default implementation uses the <see cref="UltraToolbarsManager.CustomizeToolCursor"/> property.</p>
		/// <p class="body">Note that this property is not virtual, however derived UIElements often implement this functionality in order for a particular <see cref="UIElement"/> to have a different cursor.</p>
		/// </remarks>
		/// <value>A <see cref="Cursor"/> to use when the mouse is hovering over this element.</value>
		public override Cursor Cursor
		{
			get
			{
				if ( this.ToolbarsManager == null )
					return base.Cursor;

				// While this tool is being resized during customization, the cursor shows the
				// resize direction, which depends on the tool's orientation.
				if ( this.ToolbarsManager.ToolBeingResized == this.tool )
				{
					if ( this.tool.IsVertical )
						return this.ToolbarsManager.CustomizeToolResizeCursorNS;
					else
						return this.ToolbarsManager.CustomizeToolResizeCursorEW;
				}
				else
					return base.Cursor;
			}
		}


		/// <summary>
		/// Returns the <see cref="Tool"/>
		/// </summary>
		public ToolBase Tool
		{
			get 
			{
				return this.tool;
			}
		}

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> of the tool
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.tool.ToolbarsManager;
			}
		}

		/// <summary>
		/// Both PrimaryContext and the tool field point at the same tool; PrimaryContext is what
		/// other code gets from the element, while the field is what the members of this class
		/// read.
		/// </summary>
		internal void InitializeElement(ToolBase tool)
		{
			this.PrimaryContext = tool;
			this.tool = tool;
		}

		/// <summary>
		///  Provides the <see cref="UIElement"/> with a way to initialize an <see cref="AppearanceData"/> before it is used to calculate the optimal size.
		/// </summary>
		/// <param name="appearance">The <see cref="Infragistics.Win.AppearanceData"/> to be initialized</param>
		/// <param name="requestedProps"><see cref="Infragistics.Win.AppearancePropFlags"/> specifying which properties needs to be resolved</param>
		/// <seealso cref="Infragistics.Win.AppearanceData"/>
		/// <seealso cref="Infragistics.Win.AppearancePropFlags"/>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ToolBase.ResolveAppearanceRibbonButtonInfo? ribbonButtonInfo = null;
			bool shouldUseRibbonButtonAppearance = false;
			UltraToolbarsManager tm = this.ToolbarsManager;
			if (tm != null)
			{
				// Only the ribbon-era styles listed here resolve the label with ribbon button
				// information; every other style passes null, and the tool resolves its appearance
				// without it.
				switch (tm.StyleResolved)
				{
					case ToolbarStyle.Office2007:
					case ToolbarStyle.ScenicRibbon:
					case ToolbarStyle.Office2010:
					case ToolbarStyle.Office2013:
						shouldUseRibbonButtonAppearance = true;
						break;
				}
			}
			if (shouldUseRibbonButtonAppearance)
			{
				// The button type is its default value and the state is None, so the label takes
				// on the resting ribbon button look rather than a hot or pressed one.
				ribbonButtonInfo = new ToolBase.ResolveAppearanceRibbonButtonInfo(default(UIElementButtonType), UIElementButtonState.None);
			}

			tool.ResolveAppearance(false, ref appearance, ref requestedProps, tool.DrawAsActive, false, ribbonButtonInfo);
		}

		/// <summary>
		/// Called after an element is drawn.
		/// </summary>
		/// <param name="drawParams">Parameters used when drawing elements.</param>
		protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
			if ( this.ToolbarsManager == null )
				return;

			// The selection rectangle is left off while the tool is being resized, so it does not
			// get drawn over the resize feedback.
			if ( this.ToolbarsManager.CustomizingTool(tool) && this.ToolbarsManager.ToolBeingResized != this.tool )
				this.ToolbarsManager.DrawToolSelectionRect( this, ref drawParams, this.tool );

			if ( this.tool != null )
				this.tool.DrawToolInsertionBar( this, ref drawParams );
		}


		/// <summary>
		/// When the left button had been pressed while over this element, when the mouse is released this method will getting called.
		/// </summary>
		protected internal override void OnClick() 
		{
			if ( this.leftButtonDown == false )
				return;

			// A click is only raised for an enabled tool that is not being customized and cannot
			// enter edit mode; tools that can be edited respond to mouse down by entering edit
			// mode instead.
			if ( this.tool == null || this.ToolbarsManager == null || this.ToolbarsManager.Customizing == true 
				|| this.tool.IsToolInEditMode || this.tool.CanEnterEditMode == true || this.tool.EnabledResolved == false )
				return;
			
			// The click count is incremented before OnToolClick runs, so handlers of the click see
			// the updated count.
			this.tool.IncrementClickCount();

			this.tool.OnToolClick();			
		}


		/// <summary>
		/// Called when the left mouse button has been double clicked over this UIElement
		/// </summary>
		/// <param name="adjustableArea">Indicates if the UIElement is over an adjustable area</param>
		/// <seealso cref="UIElement.OnDoubleClick"/>
		protected internal override void OnDoubleClick(bool adjustableArea)
		{
            EditorToolBase editorTool = this.tool as EditorToolBase;

			// The ToolDoubleClick event is only fired when the tool allows it; in every other case
			// the base double-click handling runs.
			if (editorTool != null && this.ToolbarsManager != null && this.ToolbarsManager.Customizing == false && editorTool.CanRaiseToolDoubleClick )
				this.ToolbarsManager.FireEvent( ToolbarEventIds.ToolDoubleClick , new ToolEventArgs( this.tool ) );
			else
				base.OnDoubleClick( adjustableArea );
		}
		
		/// <summary>
		/// Called when a mouse button been pressed while over this UIElement
		/// </summary>
		/// <param name="e">A <b>MouseEventArgs</b> containing information about the mouse button that was pressed and the p</param>
		/// <param name="adjustableArea">Flag indicating if this UIElement represents an adjustable area (Cursor should be set via an adjustable area message</param>
		/// <param name="captureMouseForElement">An <see cref="UIElement"/> in which the <see cref="UltraToolbarsManager"/> should capture the mouse for.
		/// Defaults to <b><c>null</c></b></param>
		/// <returns></returns>
		/// <seealso cref="UIElement.OnMouseDown"/>
		/// <remarks>Only applicable when the element is contained by an <see cref="UltraToolbarsManager"/></remarks>		
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.leftButtonDown = ( e.Button & MouseButtons.Left ) == MouseButtons.Left;
			
			// Returning true while customizing stops the normal tool behavior, leaving the mouse
			// to the customization logic.
			if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing == true )
				return true;

			if ( this.leftButtonDown  )
			{
				if ( this.tool != null && this.tool.CanEnterEditMode )
				{
					// A click on the embedded editor itself is left to the editor; only a click on
					// the label, the image or the caption puts the tool into edit mode from here.
					if (this.editorElement == null ||
						false == this.editorElement.Contains(new Point(e.X, e.Y)))
						this.tool.EnterEditMode( EnterEditModeSource.ClickOnLabel, false, true );
				}

				// A left press is always handled here without reaching the base handler, so the
				// base class never captures the mouse for it.
				return false;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		
		/// <summary>
		/// Called while the mouse is over this tool when it has been moved
		/// </summary>
		protected internal override void OnMouseEnter()
		{
            if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing == true )
				return;
			
			// While another tool is in edit mode, hot tracking of this tool is suppressed unless
			// the manager allows hot tracking during edit mode.
			if ( this.ToolbarsManager.ToolBeingEdited != null && this.ToolbarsManager.ToolBeingEdited != this.tool 
				&& !this.ToolbarsManager.CanHotTrackWhileInEditMode )
				return;

			this.tool.DisplayToolTip();

			if ( this.tool.CanActivate )
			{
				// Activating this tool comes before closing menus, because the close step only
				// runs if this tool actually became the active tool.
				this.ToolbarsManager.InternalSetActiveTool( this.tool, true, false );

				// Close the opened menus.
				if ( this.ToolbarsManager.ActiveTool != null && this.ToolbarsManager.ActiveTool.Equals( this.tool ) )
				{
					// Suspeng capture releasing while closing the popup.
					this.ToolbarsManager.AllowToolbarCaptureRelease = false;
					// Capture release is turned off while the popups close, and the finally block
					// turns it back on even if closing throws.
					try
					{
						if ( this.tool.OwnerIsToolbarInternal )
						{
							if ( this.tool.OwningToolbarInternal.QuickCustomizeTool != null && this.tool.OwningToolbarInternal.QuickCustomizeTool.IsOpen )
							{
								this.tool.OwningToolbarInternal.QuickCustomizeTool.MenuAgent.CloseDropDown( true );
							}                        
							else
								this.tool.OwningToolbarInternal.CloseOpenSubmenuTools( this.tool, true );
						}
					}
					finally
					{
						this.ToolbarsManager.AllowToolbarCaptureRelease = true;
					}
				}
				else							
					return;
			}
			else
				return;

			
			// The base mouse enter is only reached when the tool was activated and any open menus
			// were closed; every earlier exit skips it.
			base.OnMouseEnter();
		}

		/// <summary>
		/// Called while the mouse is hovering over the element
		/// </summary>
		protected internal override void OnMouseHover()
		{
			// This reads ToolbarsManager without a null check, unlike the other mouse handlers in
			// this class.
			this.ToolbarsManager.ImmediateToolTipDisplayMode = true;
            
            if (this.ToolbarsManager.ActiveTool == null)
				tool.DisplayToolTip();
		}

		/// <summary>
		/// Called when the mouse is leaving this element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing == true )
                    return;
            
            this.tool.ForceDrawAsActive = false;
            this.tool.HideToolTip();

			this.ToolbarsManager.ImmediateToolTipDisplayMode = false;

			// The base leave handling and the deactivation step are skipped while any tool is in
			// edit mode, so the tool being edited keeps its active state.
			if ( this.tool.EnabledResolved == false || this.ToolbarsManager.ToolBeingEdited != null )
					return;

			
			base.OnMouseLeave();

			// At this point, make sure the button is in its unhot state if it doesn't have
			// capture and it isn't the active tool. There could be cases where MouseLeave
			// is not called when the mouse leaves the button (like when the mouse is captured), 
			// so this will ensure the button tool is cleaned up properly if that occurs.
			
			if ( this.tool.EnabledResolved )
			{
				// The tool is compared with the active tool both directly and through its
				// underlying tool, because the active tool may be either one of these instances.
				if ( this.ToolbarsManager.ActiveTool == this.tool || this.ToolbarsManager.ActiveTool == this.tool.UnderlyingTool  )
				{
					this.tool.DeactivateToolUnlessOwnerHasCapture();
				}
			}
		}


		/// <summary>
		/// Called while the mouse is moving over the element.
		/// </summary>
		/// <param name="e">MouseEventArgs</param>
		protected internal override void OnMouseMove( MouseEventArgs e )
		{
			if ( this.ToolbarsManager == null )
				return;

			if ( this.ToolbarsManager.Customizing == true )
				return;

			this.tool.DisplayToolTip();

			base.OnMouseMove( e );
		}


		/// <summary>
		/// Determines whether the mouse is over an adjustable area in the <see cref="UIElement"/>
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public override bool PointInAdjustableArea(Point point)
		{
			// Only the edges along the tool's length can be dragged: top and bottom when it is
			// vertical, left and right when it is horizontal.
			if ( this.tool.IsVertical )
				return UltraToolbarsManager.PointInToolResizeArea( ToolResizeEdges.Top | ToolResizeEdges.Bottom, this.Rect, point );
			else
				return UltraToolbarsManager.PointInToolResizeArea( ToolResizeEdges.Left | ToolResizeEdges.Right, this.Rect, point  );
		}

		#region UIRole

		/// <summary>
		/// Returns the <see cref="Infragistics.Win.AppStyling.UIRole"/> object for the element
		/// </summary>		
		public override UIRole UIRole
		{
			get
			{
				ToolBase tool = this.tool;

				if ( tool != null )
				{
					if ( tool.OwnerIsRibbonGroup )
						return tool.UIRoleOnRibbonGroups;
					else
						return tool.UIRoleOnToolbars;
				}

				return null;
			}
		}

		#endregion //UIRole
		
		#region WantsMouseHoverNotification

		/// <summary>
		/// Returns if the <see cref="UIElement"/> wants to be notified about the OnMouseHover Event.
		/// </summary>
		/// <value>When set to false this UIElement will not receive notifications about the OnMouseHover event.</value>
		protected override bool WantsMouseHoverNotification
		{
			get
			{ 
				if ( this.ToolbarsManager == null || this.ToolbarsManager.Customizing == true )
					return false; 
				
				

				// Hover notifications are wanted only when there is no popup tool, or no tool at
				// all.
				return null == this.tool || null == this.tool.PopupTool; 
			}
		}
		#endregion //WantsMouseHoverNotification

		#region NotificationBadgeProvider

		/// <summary>
		/// Returns the source of the tool badge.
		/// </summary>
		protected override Notifications.INotificationBadgeProvider NotificationBadgeProvider
		{
			get { return this.Tool; }
		}

		#endregion //NotificationBadgeProvider

		#region PositionChildElements

		/// <summary>
		/// Positions the elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle editorRect		= this.RectInsideBorders;
			ToolBase tool				= this.tool;

			// The editor rectangle shrinks by 1 pixel at the top and the bottom, except for a tool
			// in a ribbon group that serializes its ButtonGroup setting.
			if (false == (tool.HasInstanceProps &&
				tool.OwnerIsRibbonGroup &&
				tool.InstanceProps.ShouldSerializeButtonGroup()))
				editorRect.Inflate(0, -1);

			// The current children are held in a local and the collection field is set to null, so
			// child elements can be taken back for reuse through ExtractExistingElement while the
			// list is rebuilt.
			UIElementsCollection childElements = this.ChildElements;
			this.childElementsCollection = null;


			bool displaysImage = tool.InstanceDisplaysImage;
			bool displaysText = tool.InstanceDisplaysText;
			if (displaysImage | displaysText)
			{
				
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				tool.ResolveAppearance(false, ref appearance, ref flags, tool.DrawAsActive, tool.IsPressed);


				// Get the tool and create the image element.
				UltraToolbarsManager tm = tool.ToolbarsManager;

				if (displaysImage)
				{
					Image image = appearance.GetImage(tool.ImageList);
					// The default image is only used when no caption is shown, so the tool never
					// ends up with neither an image nor a caption.
					if (image == null && !displaysText)
						image = tool.DefaultImage;

					if (image != null)
					{
						// Get a child image element if one exists.
						ImageUIElement childImageElement = (ImageUIElement)UIElement.ExtractExistingElement(childElements, typeof(EditorToolImageUIElement), true);

						// If one doesn't exist, then create one.
						if (childImageElement == null)
							childImageElement = new EditorToolImageUIElement(this, image);
						else
							childImageElement.Image = image;


						// The image is inset by 2 pixels on every side. For example, with a
						// horizontal 16-pixel image, the editor begins 2 + 16 + 2 = 20 pixels to
						// the right, or 21 in a ribbon group.
						Size imageMargins	= new Size(2, 2);

						bool isOriginalOfficeStyle = tm.StyleResolved == ToolbarStyle.OfficeXP;

						// Get the actual size of the image (as it will be displayed)
						Size buttonImageSize = tool.ImageSizeResolved;

						// If the image is larger than the image size - rescale it.
						ScaleImage shouldScaleImage = tm.ShouldScaleImage( image.Size, buttonImageSize ) ? ScaleImage.OnlyWhenNeeded : ScaleImage.Never;

						// Calculate how big the image will be displayed at.
						Size imageSize = ImageAndTextUIElement.CalculateImageSize( image, shouldScaleImage, buttonImageSize, isOriginalOfficeStyle );

						// Get the color remaps.
						childImageElement.ColorMaps = tool.GetColorRemapTable(appearance.Image, true, false);

						// Calculate the position based upon the button's width and height.
						Rectangle imageElementRect	= editorRect;

						if (tool.IsVertical == false)
						{
							imageElementRect.X			+= imageMargins.Width;

							if (tool.OwnerIsRibbonGroup)
								imageElementRect.X++;

							imageElementRect.Width		= imageSize.Width;

							imageElementRect.Y			+= imageMargins.Height;
							imageElementRect.Height		-= imageMargins.Height * 2;

							editorRect.X				= imageElementRect.Right + imageMargins.Width;
							editorRect.Width			-= (imageElementRect.Width + imageMargins.Width * 2);

							if (tool.OwnerIsRibbonGroup)
								editorRect.Width--;
						}
						else
						{
							imageElementRect.Y			+= imageMargins.Height;
							imageElementRect.Height		= imageSize.Height;

							imageElementRect.X			+= imageMargins.Width;
							imageElementRect.Width		-= imageMargins.Width * 2;

							// When vertical, the editor begins two margins, which is 4 pixels,
							// below the image, although its height only shrinks by the image
							// height plus 4.
							editorRect.Y				= imageElementRect.Bottom + imageMargins.Height * 2;
							editorRect.Height			-= imageElementRect.Height + imageMargins.Height * 2;
						}


						// Set it's rect.
						childImageElement.Rect = imageElementRect;


						// Add it to the child element collection.
						this.ChildElements.Add(childImageElement);
					}
				}



				if (displaysText)
				{
					string text = tool.CaptionResolved;
					if (text != null && text.Length > 0)
					{

						UIElement childTextElement = (UIElement)UIElement.ExtractExistingElement(childElements, typeof(TextUIElement), true);
						TextUIElement textElement;
						// Get a child text element if one exists.
						if (childTextElement == null)
						{
							textElement = new TextUIElement(this, text);

							// In case we go through a custom layout also, initialize the appropriate property here.
							//
							textElement.ShouldUseTypographicFormatString = tool.OwnerIsRibbonGroup;
						}
						else
						{
							textElement	= (TextUIElement)childTextElement;

							textElement.Text			= text;
						}

						textElement.HotkeyPrefix	= tool.HotkeyPrefix;
						textElement.MultiLine		= true;


						Rectangle textElementRect	= editorRect;
						// The caption is measured with the appearance already resolved for the
						// image, so the text width matches the font that will be drawn.
						Size stringSize = tool.MeasureString(ref appearance, null, text);

						if ( tool.IsVertical == false )
						{
							textElementRect.Width		= stringSize.Width;

							editorRect.X				= textElementRect.Right + 2;
							editorRect.Width			-= (textElementRect.Width + 2);
						}
						else
						{
							// When vertical, the caption height comes from the measured text
							// width, because the text is drawn rotated.
							textElementRect.Height		= stringSize.Width;

							editorRect.Y				= textElementRect.Bottom + 2;
							editorRect.Height			-= (textElementRect.Height + 2);
						}

						textElement.Vertical	= tool.IsVertical;
						textElement.Rect		= textElementRect;					

						this.ChildElements.Add(textElement);
					}
				}
			}


            // In a ribbon group the editor is pushed right by any width beyond the tool's desired
            // width, so extra space goes between the caption and the editor; a resolved width
            // greater than zero takes the place of the logical width.
            if (tool.OwnerIsRibbonGroup && tool.InstanceDisplaysText &&
                !string.IsNullOrEmpty(tool.CaptionResolved))
            {
                int desiredWidth = tool.CalculateLogicalSizeOfToolInstance().Width;
                int calculatedWith = tool.CalculateWidthResolved(false);
                if (calculatedWith > 0)
                    desiredWidth = calculatedWith;

                if (this.Rect.Width > desiredWidth)
                {
                    int width = this.Rect.Width - desiredWidth;
                    editorRect.X += width;
                    editorRect.Width -= width;
                }
            }


			// The editor area element is made once and kept in a field, and it is added again on
			// every layout pass after the other children.
			if (editorElement == null)
			{
				editorElement = new ToolEditorAreaUIElement(this, tool);
			}

			editorElement.Rect = editorRect;
			this.ChildElements.Add(editorElement);
		}

		#endregion //PositionChildElements

		#region EditorToolImageUIElement class

		internal class EditorToolImageUIElement : ImageUIElement
		{
			internal EditorToolImageUIElement(UIElement parent, Image image)
				: base(parent, image)
			{
			}
		} 

		#endregion //EditorToolImageUIElement class

		#region IProvideToolElementResizeInfo Members

		
		bool IProvideToolElementResizeInfo.CanResizeHeight
		{
			// The tool can only be resized along its length: height when vertical and width when
			// horizontal.
			get { return this.tool.IsVertical; }
		}

		bool IProvideToolElementResizeInfo.CanResizeWidth
		{
			get { return false == this.tool.IsVertical; }
		}

		#endregion
    }
}
