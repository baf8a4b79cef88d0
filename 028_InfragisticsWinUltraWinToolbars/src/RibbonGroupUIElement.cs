namespace Infragistics.Win.UltraWinToolbars
{
	using System;
    using Infragistics.Win;
	using System.Drawing;
	using System.Windows.Forms;
    using System.Collections;
    using Infragistics.Win.UIAutomation;
    using Infragistics.Win.UIAutomation.Stubs;
    using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;
    using Utilities = Infragistics.Win.Utilities;

    /// <summary>
    /// UI element associated with a <see cref="RibbonGroup"/> object.
    /// </summary>
	public class RibbonGroupUIElement : UIElement
	{
        #region Constants

        


        private const int SEPARATORPADDING = 5;
	 
		 
		 private const int SEPARATORWIDTH = 3;
		 
		 
		 private const int OFFICE2010SEPERATORWIDTH = 3;
		 

        #endregion // Constants

        #region Member Variables

        private RibbonGroup group;

		private RibbonGroupCaptionAreaUIElement	    captionAreaElement;
		private RibbonGroupSeparatorUIElement       separatorElement;


		 
 private Office2010GroupSeparatorUIElement  office2010SeperatorElement;
		 

        #endregion // Member Variables

        #region Base Class Overrides

        /// <summary>
        /// Returns true. Read-only.
        /// </summary>
        public override bool IsUiaElement
        {
            get { return true; }
        }

        public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get
            {
                IProvideUIAutomation provideAutomation = this.GetContext(typeof(RibbonGroup)) as IProvideUIAutomation;

                return null != provideAutomation ? provideAutomation.UIAutomationProvider : null;
            }
        }

        #endregion // Base Class Overrides

        #region Constructor

		internal RibbonGroupUIElement( UIElement parent, RibbonGroup group ) : base( parent )
		{
			this.Initialize( group );
		}

        #endregion // Constructor

        #region Properties

        #region Public Properties

		#region CaptionAreaElement

		internal RibbonGroupCaptionAreaUIElement CaptionAreaElement
		{
			get
			{
				if ( null == this.captionAreaElement )
					this.captionAreaElement = new RibbonGroupCaptionAreaUIElement( this );

				return this.captionAreaElement;
			}
		}

		#endregion // CaptionAreaElement

        #region Group

        public RibbonGroup Group
        {
            get { return this.group; }
        }

        #endregion // Group

        #endregion // Public Properties

        #region Private Properties

        #region SeparatorElement

        private RibbonGroupSeparatorUIElement SeparatorElement
        {
            get 
            {
                if ( null == this.separatorElement )
                    this.separatorElement = new RibbonGroupSeparatorUIElement( this );

                return this.separatorElement;
            }
        }

        #endregion // SeparatorElement

        #region Office2010GroupSeparatorUIElement
		 
        private Office2010GroupSeparatorUIElement Office2010SeparatorElement
        {
            get
            {
                if (null == this.office2010SeperatorElement)
                    this.office2010SeperatorElement = new Office2010GroupSeparatorUIElement(this);

                return this.office2010SeperatorElement;
            }
        }

		#endregion // Office2010GroupSeparatorUIElement

        #endregion // Private Properties

        #endregion // Properties

        #region Methods

        #region Initialize

        internal void Initialize( RibbonGroup group )
        {
            this.group = group;			
            this.PrimaryContext = group;
        }

        #endregion // Initialize

        #endregion // Methods

        #region OVERRIDDEN

        #region BorderStyle
        /// <summary>
        /// Determines a RibbonGroup's border style.
        /// </summary>
        /// <remarks>
        /// The <see cref="group"/> element may be associated with a <see cref="Infragistics.Win.UltraWinToolbars.Ribbon"/>
        /// object. If this <see cref="Ribbon"/> object has a GroupBorderStyle other than <see cref="Infragistics.Win.UIElementBorderStyle.Default"/>,
        /// then that value is returned. Otherwise, the <see cref="UIElement.BorderStyle"/> property value is returned.
        /// </remarks>
        public override Infragistics.Win.UIElementBorderStyle BorderStyle
        {
            get
            {
                if ( this.group != null )
                {
                    Ribbon ribbon = this.group.Ribbon;

                    if ( ribbon != null )
                        return ribbon.GroupBorderStyleResolved;
                }

                return base.BorderStyle;
            }
            set
            {
                throw new NotSupportedException();
            }
        } 
        #endregion //BorderStyle

        #region ClipSelf
        /// <summary>
        /// Gets a value indicating whether the child elements are clipped to this ui element's region. Default value of this property is false. We only set it to true
        /// if we need to clip child elements. For example, a table header element may need to clip it's child elements(header text, header sort arrow) to that of
        /// it's own region. The default value is optimized for performance because elements cannot be clipped to their own border, so we compare the region of the 
        /// immediate parent to the region of the child when clipping.
        /// </summary>
        protected override bool ClipSelf
        {
            get
            {
                return DrawUtility.IsRoundedBorderStyle(this.BorderStyle);
            }
        }
        #endregion // ClipSelf

        
        #region ContinueDescendantSearch

        /// <summary>
		/// Determines whether to continue the search for off-spring element.
		/// </summary>
		/// <param name="type">Type of the element to look for.</param>
		/// <param name="contexts">Array of the contexts being looked for.</param>
		protected override bool ContinueDescendantSearch( Type type, object[] contexts )
		{
			if ( null != contexts )
			{
				RibbonGroup group = this.Group;
				for ( int i = 0; i < contexts.Length; i++ )
				{
					if ( contexts[i] is ToolBase )
					{
						ToolBase tool = (ToolBase)contexts[i];
						// Stops the search under this group for a tool that belongs to another
						// group, but still continues for this group's own dialog box launcher
						// tool.
						if ( tool.OwningRibbonGroup != group && tool != group.DialogBoxLauncherTool )
							return false;
					}
				}
			}

			return true;
		}

		#endregion // ContinueDescendantSearch

        #region DrawBorders

        /// <summary>
        /// Borders are drawn in DrawChildElements instead, so they paint over the background and
        /// the caption.
        /// </summary>
        protected override void DrawBorders(ref UIElementDrawParams drawParams)
        {
            // Do nothing. We will make a different method call to draw the borders so we can do it in 
            // OnDrawChildElements stage after the background and group captions are drawn.
        }
        #endregion // DrawBorders
        
        #region DrawChildElements

        // We should delay rendering of borders to when later when the group background has been drawn.
        protected override void DrawChildElements(ref UIElementDrawParams drawParams)
        {
            base.DrawChildElements(ref drawParams);

             // Borders are skipped during a transition frame and when the border is fully
             // transparent.
             if (!drawParams.IsDrawingTransition && drawParams.AppearanceData.BorderAlpha != Alpha.Transparent)
            {
                base.DrawBorders(ref drawParams);
            }
        }
        #endregion // DrawChildElements

        #region InitAppearance


        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            RibbonGroup group = this.Group;
            if (group != null)
                group.ResolveAppearance(ref appearance, ref requestedProps);

            base.InitAppearance(ref appearance, ref requestedProps);
        } 
        #endregion // InitAppearance

        #region OnAfterDraw


        protected override void OnAfterDraw(ref UIElementDrawParams drawParams)
        {
            ControlUIElementBase controlElement = drawParams.ControlElement;
            UltraToolbarsManager manager = controlElement != null ? controlElement.UltraControl as UltraToolbarsManager : null;
            
            // The selection frame is drawn only while customizing with this group selected, and it
            // is inset 1 pixel inside the borders.
            if (manager != null && manager.Customizing && manager.CustomizeDialog != null && manager.CustomizeDialog.SelectedObject == this.Group)
                manager.DrawToolSelectionRect(Rectangle.Inflate(this.RectInsideBorders, -1, -1), ref drawParams);
            

            base.OnAfterDraw(ref drawParams);
        } 
        #endregion // OnAfterDraw





            #region OnMouseEnter

        protected internal override void OnMouseEnter()
        {
            this.group.IsHotTracked = true;
            this.Invalidate();

            // transitions
            if (this.group.IsHotTrackResolved && this.group.AreTransitionsEnabled)
                this.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.BackColor);

            base.OnMouseEnter();
        }

        #endregion // OnMouseEnter

        #region OnMouseLeave

        protected internal override void OnMouseLeave()
        {
            this.group.IsHotTracked = false;
            this.Invalidate();

            // transitions
            if (!this.group.IsHotTrackResolved && this.group.AreTransitionsEnabled)
                this.InitiateTransition(UltraToolbarsManager.DefaultTransitionSettings, UIElementTransitionType.BackColor);

            base.OnMouseLeave();
        } 
        #endregion // OnMouseLeave

        #region PositionChildElements



        protected override void PositionChildElements()
        {
            Rectangle rect = this.RectInsideBorders;

            // Take over the ChildElements collection manually
            UIElementsCollection saveChildElements = this.childElementsCollection;
            this.childElementsCollection = null;

            // Returns only when both sizes are non-positive. The early returns leave the element
            // with no children, because the collection was already detached.
            if ( rect.Height <= 0 && rect.Width <= 0 )
                return;

            RibbonGroup group = this.Group;

            if ( group == null )
                return;

			Ribbon ribbon = group.Ribbon;

            if ( ribbon == null )
                return;

            int groupCaptionHeight = ribbon.Metrics.DefaultGroupCaptionHeightWithBorders;

            Rectangle captionRect = this.Rect;
            // The caption sits at the bottom of the full rect, borders included. With a bottom of
            // 100 and a height of 20, it spans Y 80 to 100.
            captionRect.Y = captionRect.Bottom - groupCaptionHeight;
            captionRect.Height = groupCaptionHeight;

            this.CaptionAreaElement.Rect = captionRect;

            this.ChildElements.Add( this.CaptionAreaElement );

            if ( ribbon.Style == RibbonStyle.Scenic || ribbon.Style == RibbonStyle.Office2013 )
            {
                // In high contrast mode don't draw anything.
                // 
                if ( ! Utilities.IsHighContrast )
                {
                    // Check for the OwningPopupTool
                    // 
                    if ( null == group.OwningPopupTool && ! group.Layout.IsCollapsed )
                    {
                        // The separator is 3 px wide at the right edge, inset 5 px top and bottom.
                        // For a height of 90 it is 80 px tall.
                        Rectangle separatorRect = new Rectangle( this.Rect.Right - SEPARATORWIDTH, this.Rect.Top + SEPARATORPADDING, SEPARATORWIDTH, this.Rect.Height - ( 2 * SEPARATORPADDING ) );

                        // position it
                        //
                        this.SeparatorElement.Rect = separatorRect;

                        // add it
                        //
                        this.ChildElements.Add( this.SeparatorElement );
                    }
                }
            }
			 
			 else if (ribbon.Style == RibbonStyle.Office2010 && !Infragistics.Win.Utilities.IsHighContrast && group.OwningPopupTool == null && !group.Layout.IsCollapsed)
            {
                UIElementBorderStyle borderStyle = UIElementBorderStyle.None;
                int offset = 0;
                int width = Ribbon.RibbonMetrics.GetGroupSeparatorWidthOffice2010(out offset, out borderStyle);
				 
				 // Make it 1 wider since we are drawing a 1px border at the end.
				 // 
                int borderWidth = width - offset + 1;

                Rectangle separatorRect = new Rectangle(this.Rect.Right - borderWidth, this.Rect.Top, borderWidth, this.Rect.Height);

                // position it
                //
                this.Office2010SeparatorElement.Rect = separatorRect;

                // add it
                //
                this.ChildElements.Add(this.Office2010SeparatorElement);
            }
			 
            // process child items
            //
            rect.Height -= ribbon.Metrics.DefaultGroupCaptionHeight;
            group.LayoutItems(rect, this, saveChildElements);
        }

        #endregion // PositionChildElements





        #region RectInsideBorders

        public override System.Drawing.Rectangle RectInsideBorders
        {
            get
            {
                // Assumes the group is set; otherwise Group.Ribbon throws. Without a ribbon, the
                // base border widths apply.
                Ribbon ribbon = this.Group.Ribbon;

                if ( ribbon != null )
                {
                    Rectangle rect = this.Rect;
                    UIElementBorderWidths borderWidths = ribbon.GetGroupBorderWidths();

                    rect.X += borderWidths.Left;
                    rect.Width -= borderWidths.Left + borderWidths.Right;

                    rect.Y += borderWidths.Top;
                    rect.Height -= borderWidths.Top + borderWidths.Bottom;

                    return rect;
                }

                return base.RectInsideBorders;
            }
        }

        #endregion // RectInsideBorders

        #region Region

        /// <summary>
        /// Gets the region that UI element draws in.
        /// </summary>
        /// <remarks>
        /// <para class="body">Determines the region based on the <see cref="UIElement.BorderStyle"/> of the element.</para>
        /// <para class="note"><b>Note:</b> if the UIElement's <see cref="UIElement.BorderStyle"/> is <see cref="UIElementBorderStyle.Rounded2"/> or <see cref="UIElementBorderStyle.RoundedThick2"/>
        /// a path will be created for the border drawing radius, otherwise <see cref="System.Drawing.Rectangle"/> is returned.</para>
        /// </remarks>
        public override System.Drawing.Region Region
        {
            get 
            {
                return DrawUtility.CreateBorderRegion(this.Rect, this.BorderStyle);
            }
        }
        #endregion

        #region UIRole

        public override AppStyling.UIRole UIRole
        {
            get { return this.group.UIRole; }
        }

        #endregion // UIRole

        #region WantsInputNotification
        /// <summary>
        /// Returns true or false to indicate whether the element is interested in the InputNotification callback.
        /// </summary>
        /// <remarks>
        /// <i>Use this property to turn off behaviors, such as hot-tracking, for a given control element type. If this property
        /// returns <b>false</b>, the specified instance of UIElement will not be included in the queue of elements that are
        /// notified of a user interface input event.</i>
        /// </remarks>
        protected override bool WantsInputNotification( UIElementInputType inputType, Point point )
        {
            // Without a group, the element never takes input notifications.
            return this.group != null && this.group.PreventMouseInputNotification( inputType ) == false;
        }
        #endregion //WantsInputNotification

        #endregion // OVERRIDDEN

        #region STATIC METHODS

        #region ExtractExistingElement

        internal static UIElement ExtractExistingElement( ArrayList oldElements, Type elementType, object elementContext )
		{
			return ExtractExistingElement( oldElements, elementType, true, elementContext ) as UIElement;
		}

		#endregion // ExtractExistingElement

		#endregion //STATIC METHODS

	}
}
