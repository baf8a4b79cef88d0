#region Using directives
using System;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Drawing.Imaging;
using System.Drawing;
using Infragistics.Win;


#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// This UI class that supports LabelTool objects.
    /// </summary>
    /// <remarks>
    /// <para class="body"><b>LabelToolUIElement</b> represents a label on a <b>ToolbarBase</b> derived object or within a capsule in a TaskPane view. This class cannot be directly instantiated but instead are implicitly created when you assign a LabelTool object to the Tools collection by means of a <see cref="InstanceProps"/> object.</para>
    /// <para class="body">A label presents a read only text or image to the user. Typically the label is used as a label for other controls in the user interface.</para>
    /// </remarks>
	public class LabelToolUIElement : UIElement, IProvideToolElementResizeInfo
	{
        #region Member Variables

        // Set to true when we get an OnMouseDown and
        // it's for the left mouse button. When OnClick
        // is called we will process only if the flag
        // is set to true, ensuring that the OnClick event 
        // is not picked up because we clicked on a control-box
        // and then dragged off.
        //
        private	bool				leftButtonDown;

        #endregion Member Variables

		#region Constructor

        internal LabelToolUIElement(UIElement parent, ToolBase labelTool)
			: base( parent )
		{  
            // Only tools on toolbars or ribbon groups are resolved
            // as the element's context.
            //
            if (false == (labelTool.OwnerIsToolbarInternal) && false == (labelTool.OwnerIsRibbonGroup) )
                return;
            
            base.PrimaryContext = labelTool;
		}

		#endregion Constructor

		#region Base Class Overrides

            #region InitAppearance

        /// <summary>
        /// Initializes an <see cref="Infragistics.Win.AppearanceData"/> structure with the appropriate properties from the element's resolved appearance.
        /// </summary>
        /// <param name="appearance">An <see cref="Infragistics.Win.AppearanceData"/> structure that is passed in uninitialized.</param>
        /// <param name="requestedProps">A value that specifies the properties for which values are being pulled.</param>
		///
        /// <seealso cref="Infragistics.Win.AppearanceData"/>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			object resolveContext = null;

            UltraToolbarsManager tbm = this.ToolbarsManager;

            if ( tbm != null )
            {
                switch ( tbm.StyleResolved )
                {
                    case ToolbarStyle.Office2007:
                    case ToolbarStyle.ScenicRibbon:
                    case ToolbarStyle.Office2010:
                    case ToolbarStyle.Office2013:
			            // We need to pass in some help to the resolution mechanism
			            // to help it resolve to the appearance based on the Ribbon states
			            resolveContext = new ToolBase.ResolveAppearanceRibbonButtonInfo(UIElementButtonType.Normal, UIElementButtonState.Normal);

                        break;
                }
            }
			
            this.Tool.ResolveAppearance( false, ref appearance, ref requestedProps, false, false, resolveContext );

            // If the tool is displayed in a vertical toolbar and the text aligns are both set,
            // reverse them in a way that takes the text rotation into account.
            if ( this.Tool.IsVertical && 
                appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) && appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
            {
                HAlign textHAlign = appearance.TextHAlign;
                VAlign textVAlign = appearance.TextVAlign;
                DrawUtility.VerticalTranslateAlignment( ref textHAlign, ref textVAlign, false );

                appearance.TextHAlign = textHAlign;
                appearance.TextVAlign = textVAlign;
            }

            /* If we're in a QAT that's below the ribbon, then don't let it inherit the TextHAlign */
            QuickAccessToolbar qAT = this.Tool.OwningToolbarBase as QuickAccessToolbar;
			if (qAT != null && qAT.Location == QuickAccessToolbarLocation.BelowRibbon)
				requestedProps &= ~AppearancePropFlags.TextHAlign;
		}

		#endregion InitAppearance

            #region OnAfterDraw

        /// <summary>
        /// Called after the element's DrawBackColor, DrawImage and DrawBorders methods have been called to allow for custom drawing.
        /// </summary>
        /// <remarks>
        /// <p class="body">This method can be overriden by a derived class to perform additional drawing. This method is invoked after the element's DrawBackColor and DrawBorders methods have been called.</p>
        /// </remarks>
		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
            UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
            
			if ( toolbarsManager == null )
				return;

			if ( toolbarsManager.CustomizingTool( this.Tool ) )
				toolbarsManager.DrawToolSelectionRect( this, ref drawParams, this.Tool );

			if ( null != this.Tool )
				this.Tool.DrawToolInsertionBar( this, ref drawParams );
		}
		#endregion OnAfterDraw

            #region OnClick

        /// <summary>
        /// Invoked when the element is clicked by the user.
        /// </summary>
        /// <remarks>
        /// <p class="body">Note: This method will be invoked even if the click is performed by means of the keyboard (i.e. the user hits Enter). Additionally, this method will not be invoked if the element is disabled.</p>
        /// </remarks>
        ///
        /// <seealso cref="Infragistics.Win.UIElement.Enabled"/>
		protected internal override void OnClick()
		{
            // If we didn't get a mouse down then we
            // shouldn't be processing this click (drag off)
            if (false == leftButtonDown)
                return;

			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if ( toolbarsManager == null )
				return;

			if ( toolbarsManager.Customizing )
				return;

			if ( false == this.Tool.EnabledResolved )
				return;

			this.Tool.IncrementClickCount();

			this.Tool.OnToolClick();
		}

		#endregion OnClick

			#region OnDoubleClick

		/// <summary>
		/// Called when the mouse is double clicked while it is over this element.
		/// </summary>
        /// <param name="adjustableArea">Specifies if the mouse is being double-clicked in the element's non-interior area when the element allows for adjusting (<see cref="Infragistics.Win.UIElement.IsAdjustableAreaHandledByParent"/>).</param>
        /// <remarks>
        /// <p class="body">Note: Double-Click events should only be expected if the double-click operation occurs in a time quick enough to be recognized by the system as a double-click event. This will be dependant on the Windows OS and hardware configuration of the user's machine. This method will not be invoked if the element is disabled.</p>
        /// </remarks>
        ///
        /// <seealso cref="Infragistics.Win.UltraWinToolbars.UltraToolbarsManager.InitializeTool"/>
        /// <seealso cref="Infragistics.Win.UIElement.Enabled"/>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            if (this.Tool is TaskPaneToolbarLabelTool)
            {
                base.OnDoubleClick(adjustableArea);
            }
            else if (this.Tool != null && this.Tool.OwnerIsToolbarInternal)
            {
				this.ToolbarsManager.FireEvent(ToolbarEventIds.ToolDoubleClick, new ToolEventArgs(this.Tool));
            }
            else
            {
                base.OnDoubleClick(adjustableArea);
            }

        }

		#endregion OnDoubleClick

            #region OnMouseDown

        /// <summary>
        /// Called when a mouse down event on a mouse button occurs while the mouse is over the element.
		/// Returning True will prevent further processing of this mouse down event by the element's control and its parent element.
        /// </summary>
		/// <param name="e">Mouse click parameters.</param>
		/// <param name="adjustableArea">If true, the object  will handle this event as
		/// it is occuring in the element's 'adjustable area'.  See the base
		/// method for details.</param>
        /// <param name="captureMouseForElement">If non-null, the  object's UI element will capture the mouse and direct notifications to this element.</param>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref Infragistics.Win.UIElement captureMouseForElement)
		{
            // Record whether the left button is down... We only handle left buttons
            leftButtonDown = (e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left ;

			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if ( toolbarsManager == null )
				return true;

			if ( toolbarsManager.Customizing )
				return true;

			// A navigable TaskPaneToolbarLabelTool needs to set the focus when it is clicked.
			return this.Tool is TaskPaneToolbarLabelTool && base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}
		#endregion OnMouseDown

            #region OnMouseEnter

        /// <summary>
        /// Called when the mouse enters the element's rectangle.
        /// </summary>
		protected internal override void OnMouseEnter()
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if ( toolbarsManager == null || toolbarsManager.Customizing )
				return;

			this.Tool.DisplayToolTip();

			// This should be called to make sure that the BackColor is drawn when the 
			// mouse enters and leaves the area.
			base.OnMouseEnter();
		}
		#endregion OnMouseEnter

            #region OnMouseHover

        /// <summary>
        /// Called when the mouse stops moving within the element.
        /// </summary>
		protected internal override void OnMouseHover()
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if ( toolbarsManager == null )
				return;

			toolbarsManager.ImmediateToolTipDisplayMode = true;

			// Only display the tool tip if we don't have an ActiveTool
			if ( toolbarsManager.ActiveTool == null )
				this.Tool.DisplayToolTip();
		}
		#endregion OnMouseHover

            #region OnMouseLeave

        /// <summary>
        /// Called when the mouse leaves the element's rectangle.
        /// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if ( toolbarsManager == null || toolbarsManager.Customizing )
				return;

			this.Tool.HideToolTip();

			toolbarsManager.ImmediateToolTipDisplayMode = false;

			// This should be called to make sure that the BackColor is drawn when the 
			// mouse enters and leaves the area.
			base.OnMouseLeave();
		}
		#endregion OnMouseLeave

            #region OnMouseMove

		 /// <summary>
		 /// Called when the mouse is moved within the element.
		 /// </summary>
		 /// <param name="e">Provides information about the system mouse event.</param>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
			if ( toolbarsManager == null || toolbarsManager.Customizing )
				return;

			this.Tool.DisplayToolTip();

			// We need to change the mouse cursor from over a child UIElement with a different MouseCursor.
			base.OnMouseMove( e );
		}		
		#endregion OnMouseMove

            #region PointInAdjustableArea
            /// <summary>
            /// Determines whether the specified point is in the elements adjustable area.
            /// </summary>
            /// <param name="point">Point to check.</param>
            /// <returns>True if the specified point is in the element's adjustable area.</returns>
            public override bool PointInAdjustableArea(Point point)
            {
                // Check if the element is vertical....
                //
                if (this.Tool.IsVertical)
                    return UltraToolbarsManager.PointInToolResizeArea(
                        ToolResizeEdges.Top |
                        ToolResizeEdges.Bottom,
                        this.Rect,
                        point);

                return UltraToolbarsManager.PointInToolResizeArea(
                    ToolResizeEdges.Left |
                ToolResizeEdges.Right,
                    this.Rect,
                    point);
            }
            #endregion PointInAdjustableArea

            #region WantsMouseHoverNotification

            /// <summary>
            /// Indicates whether a UIElement requests notification when the mouse first hovers over it.
            /// </summary>
            protected override bool WantsMouseHoverNotification
            {
                get
                {
					UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
					if ( toolbarsManager == null || toolbarsManager.Customizing )
						return false;

					return null != this.Tool &&
						this.Tool.ToolTipTextResolved.Length > 0;
				}
            }
            #endregion WantsMouseHoverNotification

            #region UIRole
            /// <summary>
            /// Returns the role of the item.
            /// </summary>
            public override Infragistics.Win.AppStyling.UIRole UIRole
            {
                get
                {
                    ToolBase tool = this.Tool;

                    if (tool != null)
                    {
                        if (tool.OwnerIsRibbonGroup)
                            return tool.UIRoleOnRibbonGroups;
                        else
                            return tool.UIRoleOnToolbars;
                    }

                    return null;
                }
            }
            #endregion UIRole

            #region NotificationBadgeProvider

            /// <summary>
            /// Returns the object which provides the notification badge for this element.
            /// </summary>
            protected override Infragistics.Win.Notifications.INotificationBadgeProvider NotificationBadgeProvider
            {
                get { return this.Tool; }
            }

            #endregion // NotificationBadgeProvider

            #region PositionChildElements

#if DEBUG
			/// <summary>
			/// Called to initialize the position of child elements.
			/// Can be overridden by derived classes to create child elements if needed or perform other initialization
			/// that should occur before the UIElement is displayed. This is called automatically when
			/// the control is painting, or when assessing the control layout. Do not call this method directly.
			/// </summary>
			/// <remarks>
			/// PositionChildElements is called during the layout phase of the control. It will be called after any
			/// operation that changes the size or rectangle of this element.
			/// </remarks>
#endif
            protected override void PositionChildElements()
            {
                UltraToolbarsManager toolbarsManager = this.ToolbarsManager;

                if (null == toolbarsManager)
                {
                    this.ChildElements.Clear();
                    return;
                }

                Rectangle rect = this.Tool.DrawAsActive? this.Rect: 
					this.RectInsideBorders;

                Rectangle textRect	 = Rectangle.Empty;
                Rectangle imageRect  = Rectangle.Empty;

				TextPlacement captionPlacement = this.Tool.CaptionPlacement;

				// Reuse the existing child elements where possible
				UIElementsCollection oldChildElements = this.ChildElements;
				this.childElementsCollection = null;

                TextUIElement textElement           = null;
                ImageUIElement imageElement         = null;
                if (this.Tool.InstanceDisplaysText)
                {
					textElement		= (TextUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof(TextUIElement), true  );

					if ( textElement == null )
					{
						textElement = new TextUIElement(this,this.Tool.CaptionResolved);
						// The specific implementation of TextUIElement should only be used when rendering on a Ribbon.
						textElement.ShouldUseTypographicFormatString = this.Tool.OwnerIsRibbonGroup;
                    }
					else
						textElement.Text = this.Tool.CaptionResolved;

                    textElement.HotkeyPrefix = this.Tool.HotkeyPrefix;

                    textElement.Vertical = this.Tool.IsVertical;
					// Enable multline text (by popular demand)
					textElement.MultiLine = true;
                }

                if (this.Tool.InstanceDisplaysImage)
                {
				    /* When on a Ribbon we need to resolve the image using different rules */
				    AppearanceData appearance = new AppearanceData();
				    AppearancePropFlags flags = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
				    Image image = null;

				    this.InitAppearance( ref appearance, ref flags );

				    if (appearance.Image != null)
					    image = appearance.GetImage(this.Tool.ImageList);
                
                    if (image == null &&
                        false == this.Tool.InstanceDisplaysText)
                        image = this.Tool.DefaultImage;

                    if ( null != image )
                    {
                        imageElement	= (ImageUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof(ImageUIElement), true  );

                        if ( imageElement == null )
                        {
                            imageElement = new ImageUIElement(this,image);
                        }
                        else
                            imageElement.Image = image;

					    // Apply image color tinting for image tools.
					    imageElement.ColorMaps = this.Tool.GetColorRemapTable(appearance.Image, true, false);
				    }
                }

                Size imageSize = this.Tool.ImageSizeResolved;

                // if the tool is to display both text and image then code left, right or indent the image and remaining text
                //
                if (null != imageElement)
                {
                    imageRect = rect;
                    if (this.Tool.IsVertical)
                    {
                        // Center horizontally if we have both image and text....
                        if (captionPlacement == TextPlacement.Left || 
                            captionPlacement == TextPlacement.Right)
                        {
                            imageRect.X += (rect.Width - imageSize.Width) / 2;
                            imageRect.Width = imageSize.Width ;
                            imageRect.Height = imageSize.Height;

                            // Center Vertically if there's no text 
                            if (null == textElement )
                                imageRect.Y += (rect.Height - imageRect.Height) / 2;
                            else
                            // Move the image to top for the right placement and to
                            // the bottom for the left placement. Simulates the superscript effect in office.
                            if (captionPlacement == TextPlacement.Right)
                                imageRect.Y += 2;
                            else
                                imageRect.Y = rect.Bottom - imageRect.Height - 2;
                        }
                        else
						if (captionPlacement == TextPlacement.Top || 
								captionPlacement == TextPlacement.Bottom)
						{
							// image is to the left of the text
							imageRect.Y += (rect.Height - imageSize.Height) / 2;
							imageRect.Height = imageSize.Height;
							imageRect.Width = imageSize.Width;
                            // Center horizontally if no text
                            if (null == textElement )
                                imageRect.X += (rect.Width - imageSize.Width) / 2;
                            else
                                if (captionPlacement == TextPlacement.Top)
                                    imageRect.X += 2;
                                else
                                    imageRect.X = rect.Right - imageRect.Width -2;
						}
                    }
                    else
                    {
                        // horizontal orientation
                        if (captionPlacement == TextPlacement.Right || 
                            captionPlacement == TextPlacement.Left)
                        {
							// Center vertically if we have both image and text....
							imageRect.Y += (rect.Height - imageSize.Height) / 2;
							imageRect.Height = imageSize.Height;
							imageRect.Width = imageSize.Width;

                            // Center horizontally if no text
                            if (null == textElement )
                                imageRect.X += (rect.Width - imageRect.Width) / 2;
                            else
                                // Superscript arrangement for horizontal tools also
                                if (captionPlacement == TextPlacement.Right)
                                imageRect.X += 2;
                            else
                                imageRect.X = rect.Right - imageRect.Width  - 2;
                        
                            // move the image over for the ribbon
                            if (this.Tool.OwnerIsRibbonGroup)
                                imageRect.X += 1;
                        }
                        else
						if (captionPlacement == TextPlacement.Bottom || 
								captionPlacement == TextPlacement.Top)
						{
							// Center horizontally if we have both image and text....
							imageRect.X += (rect.Width - imageSize.Width) / 2;
							imageRect.Width = imageSize.Width;
							imageRect.Height = imageSize.Height;
                            // Center vertically if no text
                            if (null == textElement )
                                imageRect.Y += (rect.Height - imageSize.Height) / 2;
                            else
                                // Text on top puts the image in the bottom
                                if (captionPlacement == TextPlacement.Top)
                                    imageRect.Y = rect.Bottom - imageRect.Height - 2;
                                else
                                    imageRect.Y += 2;

						}
                    }
                }

                if ( null != textElement )
                {
                    textRect = rect;

                    if (this.Tool.IsVertical)
                    {
						if (captionPlacement == TextPlacement.Left || 
							captionPlacement == TextPlacement.Right)
                        {
                            textRect.X += (1 + rect.Width - this.Tool.GetTextSize().Height) / 2;
                            textRect.Width = this.Tool.GetTextSize().Height;
                            textRect.Height = this.Tool.GetTextSize().Width;

                            // if there's no image use the whole height
                            if (null== imageElement)
                            {
                                textRect.Height = rect.Height - 1;
                                textRect.Y += 1;
							}
                            else
                            {
                                textRect.Height = rect.Height - imageRect.Height - 1;
                                if (captionPlacement == TextPlacement.Right)
                                    textRect.Y = rect.Bottom - textRect.Height  - 1;
                                else
                                textRect.Y += 1;
                            }
						}
                        else
						if (captionPlacement == TextPlacement.Top || 
								captionPlacement == TextPlacement.Bottom)
						{
                            textRect.Y += 1;
                            textRect.Height = rect.Height - 1;
                            textRect.Width = this.Tool.GetTextSize().Height;
                            
                            if(null == imageElement)
                                textRect.X += (1 + rect.Width - this.Tool.GetTextSize().Height) / 2;
                            else
								if (captionPlacement == TextPlacement.Top)
                                    textRect.X = rect.Right - this.Tool.GetTextSize().Height - 1;
                                else
                                    textRect.X += 1;

						}
                    }
                    else
                    {
                        if (captionPlacement == TextPlacement.Left || 
								captionPlacement == TextPlacement.Right)
						{
                            textRect.Y += (1 + rect.Height - this.Tool.GetTextSize().Height) / 2;
							textRect.Height = this.Tool.GetTextSize().Height;
                            
                            if(null == imageElement)
                            {
                                textRect.Width = rect.Width - 1;
                                textRect.X += 1;
                            }
                            else
                            {
                                textRect.Width = rect.Width - imageRect.Width - 1;
                                if (captionPlacement == TextPlacement.Right)
                                    textRect.X  = rect.Right - textRect.Width - 1;
                                else
                                    textRect.X += 1;
                            }

						}
                        else
						if (captionPlacement == TextPlacement.Bottom || 
								captionPlacement == TextPlacement.Top)

						{
                            textRect.X += 1;
                            textRect.Width = rect.Width - 1;
                            textRect.Height = this.Tool.GetTextSize().Height;

                            if(null == imageElement)
                                textRect.Y += (1 + rect.Height - this.Tool.GetTextSize().Height) / 2;
                            else
                                if (captionPlacement == TextPlacement.Top)
                                textRect.Y += 1;
                            else
                                textRect.Y  = rect.Bottom - textRect.Height - 1;
						}
                    }
                }

                if ( null != textElement )
                    textElement.Rect = textRect;

                if ( null != imageElement )
                    imageElement.Rect = imageRect;

                // add to the child element list at the end
                //
                if ( null != textElement )
                    this.ChildElements.Add( textElement );
                if ( null != imageElement )
                    this.ChildElements.Add( imageElement );
            }

            #endregion PositionChildElements

		#endregion Base Class Overrides

		#region Tool

		/// <summary>
		/// A read-only reference to the associated tool object.
		/// </summary>
		public ToolBase Tool
		{
			get
			{
				return base.PrimaryContext as ToolBase;
			}
		}

		#endregion Tool

		#region ToolbarsManager

		/// <summary>
		/// Returns the toolbars manager of the associated tool.
		/// </summary>
		public UltraToolbarsManager ToolbarsManager
		{
			get
			{
				ToolBase tool = this.Tool;

				if ( null != tool )
					return tool.ToolbarsManager;

				return null;
			}
		}

		#endregion ToolbarsManager

		#region InitializeElement

		/// <summary>
		/// Used to initalize a <see cref="LabelToolUIElement"/>
		/// </summary>
		/// <param name="labelTool"><see cref="ToolBase"/> associated with this UIElement</param>
		internal void InitializeElement(ToolBase labelTool)
		{
			base.PrimaryContext = labelTool;
		}

		#endregion InitializeElement

		#region IProvideToolElementResizeInfo

		#region CanResizeHeight

		bool IProvideToolElementResizeInfo.CanResizeHeight
		{
			get
			{
				return this.Tool.IsVertical;
			}
		}


		#endregion CanResizeHeight

		#region CanResizeWidth

		bool IProvideToolElementResizeInfo.CanResizeWidth
		{
			get
			{
				return false == this.Tool.IsVertical;
			}
		}		

		#endregion CanResizeWidth

		#endregion IProvideToolElementResizeInfo
	}
}
