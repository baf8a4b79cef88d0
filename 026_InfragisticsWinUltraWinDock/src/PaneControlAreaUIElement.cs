using System;



using Infragistics.Shared;




namespace Infragistics.Win.UltraWinDock
{
	using System.Windows.Forms;
	using System.Drawing;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinTabs;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// UI Element used to represent the control area within a pane.
	/// </summary>
	/// <seealso cref="PaneUIElement"/>
	/// <seealso cref="PaneCaptionUIElement"/>
	/// <seealso cref="PaneCaptionButtonUIElement"/>
	/// <seealso cref="PaneSplitterUIElement"/>
	/// <seealso cref="PaneCaptionGrabHandleUIElement"/>
	/// <seealso cref="DockableWindowPlaceholderUIElement"/>
	public class PaneControlAreaUIElement : UIElement
	{
		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="PaneControlAreaUIElement"/>
		/// </summary>
		/// <param name="parent">Reference to the parent element</param>
		public PaneControlAreaUIElement(UIElement parent)
			: base(parent) { }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The owning pane is looked up from the element context on every access and is not cached,
		/// so every member must allow for it being null.
		/// </summary>
		private DockablePaneBase Pane
		{
			get
			{
				return this.GetContext( typeof( DockablePaneBase ), true ) as DockablePaneBase;
			}
		}

		#endregion Properties

		#region BorderStyle

		/// <summary>
		/// The border style of the element.
		/// </summary>
		/// <value>
		/// <p class="body">The default implementation of this method returns <see cref="UIElementBorderStyle.Inset"/>.
		/// Derived classes should override this method to specify the appropriate border style.
		/// </p>
		/// <p class="body">Although the default implementation returns a concrete value, the return
		/// type is <see cref="UIElementBorderStyle"/> to allow derived classes to return <strong>null</strong>, for
		/// example if they want to defer this determination to a child element.
		/// </p>
		/// </value>
		/// <seealso cref="UIElement.DrawBorders"/>
		/// <seealso cref="UIElement.ResolveBorders"/>
		/// <seealso cref="UIElement.BorderStyle"/>
		/// <seealso cref="UIElement.BorderThickness"/>
		/// <seealso cref="UIElement.RectInsideBorders"/>

		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				DockablePaneBase cp = this.Pane;
				return cp != null ? cp.SettingsResolved.BorderStylePane : UIElementBorderStyle.None;
			}
		}
		#endregion BorderStyle

		#region UIRole

		/// <summary>
		/// Returns the <see cref="UIRole"/> to be used by the element.  If an applicable UIRole is not resolved, the method will return null.
		/// </summary>
		/// <value>
		/// <p class="body">The default implementation of this method returns null.  Derived classes should override
		/// this method to return an appropriate <see cref="UIRole"/> and return null if the appropriate
		/// UIRole instance is not resolved.
		/// </p>
		/// <p class="note"><b>Note: </b>This method is cached when establishing the <see cref="StyleProperty"/>(s) for 
		/// the element.  The cached value is used when 
		/// resolving the properties, so that this method is not called frequently.  The <see cref="UIElement.DirtyStyleProperties"/>
		/// method can be called to dirty the cached UIRole.  The next time the element establishes its <see cref="StyleProperty"/> 
		/// (as required when a <see cref="UIElement.Rect"/> is drawn), this method will be called.  This can happen if the element's 
		/// <see cref="UIElement.ElementRole"/> changes, such as when a grid row or cell is selected or activated.  
		/// </p>
		/// </value>
		public override UIRole UIRole
		{
			get
			{
				DockablePaneBase pane = this.Pane;
				return pane == null ? null : pane.UIRoleContentArea;
			}
		}
		#endregion UIRole

		#region InitAppearance

		/// <summary>
		/// Initializes an resolves an instance of <see cref="AppearanceData"/> with the appropriate appearance properties for the element.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> instance that should be initialized with or have unresolved appearance property values resolved from the element's appearance properties.</param>
		/// <param name="requestedProps">The flags for the properties requesting resolution.</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			DockablePaneBase pane = this.Pane;

			if ( pane != null )
			{
				pane.SettingsResolved.ResolvePaneAppearance( ref appearance, ref requestedProps, pane.IsActive );
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		#endregion InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Overridden. Positions child elements.
        /// </summary>
        protected override void PositionChildElements()
		{
			// The previous children are kept aside so the positioning methods below can pull
			// reusable elements out of them. Elements not reused are dropped when the collection
			// is rebuilt.
			UIElementsCollection oldChildElements = this.ChildElements;
			// Clearing the field makes ChildElements return a fresh, empty collection, which the
			// positioning code then fills.
			this.childElementsCollection = null;	// clear just in case

			DockablePaneBase pane = this.Pane;

			// With no pane or no manager the element ends up with no children at all.
			if ( pane == null || pane.Manager == null )
				return;

			Rectangle workRect = this.RectInsideBorders;

			PaneSettingsResolved settings = pane.SettingsResolved;
			int paneLeft = settings.PaddingLeft;
			int paneRight = settings.PaddingRight;
			int paneBottom = settings.PaddingBottom;
			int paneTop = settings.PaddingTop;

			// The padding shrinks the area on all four sides. Worked example: 100x50 with padding
			// 2 on every side gives 96x46 at (2,2).
			workRect.Width -= paneLeft + paneRight;
			workRect.Height -= paneTop + paneBottom;

			workRect.X += paneLeft;
			workRect.Y += paneTop;

			if ( pane is DockableGroupPane )
				this.PositionChildPanes( workRect, (DockableGroupPane)pane, oldChildElements );
			else if ( pane is DockableControlPane )
				this.PositionChildControl( workRect, (DockableControlPane)pane );
		}

		#endregion //PositionChildElements
		
		#region PositionChildControl

		private void PositionChildControl(Rectangle workRect, DockableControlPane pane)
        {
            // A control pane without a control leaves the area empty.
            if (null == pane.Control)
                return;

            // make sure the control is parented directly to this element's control
            // 
            if (false == this.Control.Contains(pane.Control)
                || Utilities.GetParent(pane.Control) != this.Control)
                pane.Manager.ReparentControl(pane.Control, this.Control);

            // Bounds are set only on a live handle, so layout never forces a handle to be created
            // or touches a disposing control.
            if (pane.Control.IsHandleCreated
                && !pane.Control.IsDisposed
                && !pane.Control.Disposing
                && pane.Control.Created
                )
            {

                try
				{
					// Any exception from setting Bounds or from the overlay invalidation is
					// swallowed, so layout carries on.
					pane.Control.Bounds = workRect;
					pane.Manager.DelayInvalidateOverlayControl();
				}
				catch{}
			}
		}

		#endregion // PositionChildControl

		#region PositionChildPanes

		private void PositionChildPanes(Rectangle workRect, DockableGroupPane group, UIElementsCollection oldElements)
		{
			// Any style that is not listed here leaves the area without children.
			switch (group.ChildPaneStyle)
			{
				case ChildPaneStyle.HorizontalSplit:
					this.PositionSplitPanes(workRect, group, false, oldElements); break;

				case ChildPaneStyle.VerticalSplit:
					this.PositionSplitPanes(workRect, group, true, oldElements); break;;

				case ChildPaneStyle.TabGroup:
					this.PositionTabPanes(workRect, group, oldElements); break;;

				case ChildPaneStyle.SlidingGroup:
					this.PositionSlidingGroupPanes(workRect, group, oldElements); break;;
			}
		}
		#endregion PositionChildPanes

		#region GetTabLocation
		private TabLocation GetTabLocation(Location location)
		{
			switch (location)
			{
				// Unknown values fall back to Bottom, the same as Default.
				case Location.Left:
					return TabLocation.Left;
				case Location.Right:
					return TabLocation.Right;
				case Location.Bottom:
					return TabLocation.Bottom;
				default:
				case Location.Default:
					return TabLocation.Bottom;
				case Location.Top:
					return TabLocation.Top;
			}
		}
		#endregion GetTabLocation

		#region PositionTabPanes
		/// <summary>
		/// Position child elements for TabGroup style panes
		/// </summary>
		/// <param name="workRect"></param>
		/// <param name="group"></param>
		/// <param name="oldElements"></param>
		private void PositionTabPanes(Rectangle workRect, DockableGroupPane group, UIElementsCollection oldElements)
		{
			// when a DockableGroupPane is styled as TabGroup each tab/child pane shares the same working area
			// The selected child pane is placed on top (active/visible).

			if ( group.Panes.GetVisibleCount() > 1 )
			{
				// reuse the existing tab area element if it still belongs to this group's tabs
				// 
				UIElement captionTabElement = ExtractExistingElement( oldElements, typeof( TabGroupUIElement ), true ) as UIElement;

				// A reused tab element is kept only when it still drives this group's TabInfo.
				// Otherwise a new one is created.
				if ( null == captionTabElement ||
					( captionTabElement is TabGroupUIElement && ( (TabGroupUIElement)captionTabElement ).TabManager != group.TabInfo ) )
					captionTabElement = group.TabInfo.CreateTabAreaUIElement( this );

				Location tabLocation = group.GroupSettingsResolved.TabLocation;
				bool vertTab = group.GroupSettingsResolved.IsVerticalTab;
				
				// AvailableSize is set before TabAreaSize is read, because the tab area's size
				// depends on the space it is given.
				group.TabInfo.AvailableSize = workRect.Size;

				// The extent is the tab strip's thickness: width for vertical tabs, height for
				// horizontal ones. It is then clamped so it never goes beyond the work area.
				int captionTabExtent = vertTab ? 
					group.TabInfo.TabAreaSize.Width : group.TabInfo.TabAreaSize.Height;

				// restrict it to the group's size
				Size tabAreaSize = vertTab ?
					new Size( Math.Min( captionTabExtent, workRect.Width ), workRect.Height ) :
					new Size( workRect.Width, Math.Min( captionTabExtent, workRect.Height ) );

				switch (tabLocation)
				{
					case Location.Left:
						captionTabElement.Rect = new Rectangle(workRect.X, workRect.Y, tabAreaSize.Width, tabAreaSize.Height);
						// adjust the working
						workRect.Width -= tabAreaSize.Width;
						workRect.X += tabAreaSize.Width;
						break;

					case Location.Top:
						captionTabElement.Rect = new Rectangle(workRect.X, workRect.Y, tabAreaSize.Width, tabAreaSize.Height);
						// adjust the working
						workRect.Height -= tabAreaSize.Height;
						workRect.Y += tabAreaSize.Height;
						break;

					case Location.Right:
						// On the right and bottom only the width or height shrinks. The origin
						// stays where it is, because the tabs take space from the far edge.
						captionTabElement.Rect = new Rectangle(workRect.Right - tabAreaSize.Width, workRect.Y, tabAreaSize.Width, tabAreaSize.Height);
						// adjust the working
						workRect.Width -= tabAreaSize.Width;
						break;

					case Location.Bottom:
						captionTabElement.Rect = new Rectangle(workRect.X, workRect.Bottom - tabAreaSize.Height, tabAreaSize.Width, tabAreaSize.Height);
						// adjust the working
						workRect.Height -= tabAreaSize.Height;
						break;
				}

				// The tab strip appears only when more than one pane is visible. A single pane
				// uses the whole area.
				this.ChildElements.Add( captionTabElement );
			}

			DockablePaneBase selectedPane = null;
            // When the tabs use up the whole area, no content element is added, but the other
            // panes are still hidden below.
            if (workRect.Width > 0 && workRect.Height > 0)
            {
                // show the selected pane
                selectedPane = group.SelectedTabPane;

                // If there is no SelectedPane, grab the first visible pane.
                if (selectedPane == null)
                    selectedPane = group.FirstVisiblePane;

                // An empty group returns early, so the VerifyChildElements call and the hiding
                // loop are both skipped.
                if (selectedPane == null)
                    return;

                if (selectedPane is DockableControlPane)
                {
					// Only one placeholder is taken from the old elements, because only the
					// selected pane is shown.
					DockableWindowPlaceholderUIElement placeHolder = ExtractExistingElement( oldElements, typeof( DockableWindowPlaceholderUIElement ), true ) as DockableWindowPlaceholderUIElement;
					if ( placeHolder == null )
						placeHolder = new DockableWindowPlaceholderUIElement((DockableControlPane)selectedPane, this);
					else
						placeHolder.Initialize( (DockableControlPane)selectedPane );

                    // assign the rect
                    placeHolder.Rect = workRect;
                    this.ChildElements.Add(placeHolder);
                }
                else // its a DockableGroupPane
                {
                    // create the ui element
                    PaneUIElement paneElement = new PaneUIElement(this);

                    // A new PaneUIElement is always created here, unlike in the other layouts,
                    // which reuse old ones.
                    paneElement.Initialize(selectedPane);

                    // assign the rect
                    paneElement.Rect = workRect;
                    this.ChildElements.Add(paneElement);
                }
            }

			// Verifying the children before hiding the others lets the selected pane's content be
			// positioned first.
			this.VerifyChildElements(true);

            // make sure there are no other visible panes
            foreach (DockablePaneBase pane in group.Panes)
            {
                // Every visible pane other than the selected one has its controls hidden, because
                // all tabs share the same area.
                if (pane.IsVisible && pane != selectedPane)
                    pane.HideControls();
            }
        }

        #endregion PositionTabPanes

        #region PositionSlidingGroupPanes

        private void PositionSlidingGroupPanes(Rectangle workRect, DockableGroupPane group, UIElementsCollection oldElements)
        {
            // all child panes will share the same the area from the group
            // they will all size based on the pane's display size or will be restricted by the group area

            bool childrenSizedAcrossOrientation = group.GroupSettingsResolved.SlidingGroupOrientation == DefaultableOrientation.Vertical;

            // Panes are stacked one after another along the orientation, so every pane after the
            // first starts where the one before it ended.
            foreach (DockablePaneBase pane in group.Panes)
            {
                if (pane.IsVisible)
                {
                    // Once the space runs out, later panes only have their controls hidden.
                    if (workRect.Width <= 0 || workRect.Height <= 0)
                    {
                        pane.HideControls();
                    }
                    else
                    {
                        // size based off pane size
                        Rectangle paneRect = new Rectangle(workRect.Location, pane.DisplaySize);

                        // restrict based off the groups size
                        if ((paneRect.Width > workRect.Width) || !childrenSizedAcrossOrientation)
                            paneRect.Width = workRect.Width;

                        // The cross axis always spans the group. Along the orientation, the pane's
                        // display size is used, clamped to the group. The work rect moves and
                        // shrinks, so a later pane stays within the group's far edge.
                        if ((paneRect.Height > workRect.Height) || childrenSizedAcrossOrientation)
                            paneRect.Height = workRect.Height;

                        if (pane is DockableGroupPane)
                        {
                            PaneUIElement paneElement = (PaneUIElement)ExtractExistingElement(oldElements, typeof(PaneUIElement), true);
                            if (paneElement == null)
                            {
                                paneElement = new PaneUIElement(this);
                            }

                            paneElement.Initialize(pane);

                            // assign the rect
                            paneElement.Rect = paneRect;
                            this.ChildElements.Add(paneElement);
                        }
                        else if (pane is DockableControlPane)
                        {
                            DockableWindowPlaceholderUIElement placeholderElement = (DockableWindowPlaceholderUIElement)
                                ExtractExistingElement(oldElements, typeof(DockableWindowPlaceholderUIElement), true);
                            if (placeholderElement == null)
                                placeholderElement = new DockableWindowPlaceholderUIElement((DockableControlPane)pane, this);
                            else
                                placeholderElement.Initialize((DockableControlPane)pane);

                            placeholderElement.Rect = paneRect;
                            this.ChildElements.Add(placeholderElement);
                        }
                        else
                        {
                            // do nothing - this occurs if the pane does not store a DockableGroupPane
                            // or a DockableWindow
                            continue;
                        }

                        // we need to size the next pane off of this pane's size
                        if (childrenSizedAcrossOrientation)
                        {
                            workRect.X += paneRect.Width;
                            workRect.Width -= paneRect.Width;
                        }
                        else
                        {
                            workRect.Y += paneRect.Height;
                            workRect.Height -= paneRect.Height;
                        }
                    }
                }
            }
        }

        #endregion PositionSlidingGroupPanes

        #region PositionSplitPanes
        /// <summary>
        /// The group's visible panes are laid out in order with a splitter between neighbours. The
        /// last pane placed takes all the space that is left.
        /// </summary>
        private void PositionSplitPanes(Rectangle workRect, DockableGroupPane group, bool verticalSplit, UIElementsCollection oldElements)
        {
            // when a DockableGroupPane is styled as Splitted each pane shares the same working area and is separated by a splitter bar

            // This counts the visible panes. It is decremented before sizing, so it reaches 0 on
            // the last visible pane.
            int count = group.Panes.GetVisibleCount();

            DockablePaneBase paneBefore = null;
            foreach (DockablePaneBase pane in group.Panes)
            {
                // DynamicVisibility and pane is not visible
                if (!pane.IsVisible)
                    continue;

                // A pane that finds no space left is not counted down, and it does not become
                // paneBefore.
                if (workRect.Height <= 0 || workRect.Width <= 0)
                {
                    pane.HideControls();
                }
                else
                {
                    count--;


                    // The splitter comes before every pane except the first, and it takes space
                    // out of workRect by reference.
                    if (paneBefore != null)
                        this.PositionSplitterBar(ref workRect, paneBefore, pane, verticalSplit, oldElements);

                    // The splitter may have used up the last of the space, so the area is checked
                    // again.
                    if (workRect.Height <= 0 || workRect.Width <= 0)
                    {
                        pane.HideControls();
                    }
                    else
                    {
                        //  create the pane rect starting at workrect location
                        Rectangle paneRect = new Rectangle(workRect.Location, Size.Empty);

                        Size paneDisplaySize = pane.DisplaySize;

                        if (verticalSplit)
                        {
                            // it's a vertical split so the width's are individual 
                            // but the height will span the workRect

                            // the height will span the working area
                            paneRect.Height = workRect.Height;

                            // if we are at the last pane or
                            // if the pane requests more space than available
                            // we need to make the pane span the workRect
                            if (count == 0 || paneDisplaySize.Width > workRect.Width)
                                paneRect.Width = workRect.Width;
                            else
                                paneRect.Width = paneDisplaySize.Width;
                        }
                        else
                        {
                            // it's a horizontal split so the width's span 
                            // the work area because the panes are stacked
                            // vertically one on top of the other
                            paneRect.Width = workRect.Width;

                            // if we are at the last pane or
                            // if the pane requests more space than available
                            // make the pane span the workarea too
                            if (count == 0 || paneDisplaySize.Height > workRect.Height)
                                paneRect.Height = workRect.Height;
                            else
                                paneRect.Height = paneDisplaySize.Height;
                        }

                        // create or init the ui element
                        // Use already existing elements out of the old child elements as applicable.
                        // 
                        if (pane is DockableControlPane)
                        {
							DockableWindowPlaceholderUIElement placeHolder = ExtractExistingElement( oldElements, typeof( DockableWindowPlaceholderUIElement ), true ) as DockableWindowPlaceholderUIElement;
							if ( placeHolder == null )
								placeHolder = new DockableWindowPlaceholderUIElement((DockableControlPane)pane, this);
							else
								placeHolder.Initialize( (DockableControlPane)pane );

                            // assign the rect
                            placeHolder.Rect = paneRect;
                            this.ChildElements.Add(placeHolder);
                        }
                        else
                        {
							PaneUIElement paneElement = (PaneUIElement)ExtractExistingElement( oldElements, typeof( PaneUIElement ), true );
							if ( paneElement == null )
								paneElement = new PaneUIElement( this );
                            paneElement.Initialize(pane);

                            // assign the rect
                            paneElement.Rect = paneRect;
                            this.ChildElements.Add(paneElement);
                        }

                        // jump the start of the workrect
                        if (verticalSplit)
                        {
                            // Worked example: a width of 300 and a first pane of 100 leave 200. A
                            // 4px splitter then leaves 196 for the next pane at x = 104.
                            workRect.X += paneRect.Width;
                            workRect.Width -= paneRect.Width;
                        }
                        else
                        {
                            workRect.Y += paneRect.Height;
                            workRect.Height -= paneRect.Height;
                        }

                        // cache the pane
                        paneBefore = pane;
                    }
                }
			}
        }

        /// <summary>
        /// positions a splitterbar in a pane controls collection
        /// </summary>
        /// <param name="paneBefore">the pane before the paneAfter</param>
        /// <param name="paneAfter">the pane after the paneBefore</param>
        private void PositionSplitterBar(ref Rectangle workRect, DockablePaneBase paneBefore, DockablePaneBase paneAfter, bool verticalSplitter, UIElementsCollection oldElements)
        {
            // now position the splitter bar 
            PaneSplitterUIElement splitter = (PaneSplitterUIElement)ExtractExistingElement(oldElements, typeof(PaneSplitterUIElement), true);

			// make sure that the orientation of the existing splitter ui element is the same
			// as the requested one, otherwise create a new one.
			// 
			if ( splitter == null || splitter.IsVerticalSplitterBar != verticalSplitter )
				splitter = new PaneSplitterUIElement(this, verticalSplitter, paneBefore, paneAfter);
			else
				splitter.Initialize( paneBefore, paneAfter );

            // The splitter is SplitterBarWidthResolved thick across the split and spans the work
            // area along it.
            int width = verticalSplitter ? paneBefore.Manager.SplitterBarWidthResolved : workRect.Width;
            int height = verticalSplitter ? workRect.Height : paneBefore.Manager.SplitterBarWidthResolved;

            //  create the pane rect starting at workrect location
            Rectangle paneRect = new Rectangle(workRect.X, workRect.Y, width, height);

            if (verticalSplitter)
            {
                // The width is not clamped, so a splitter wider than the space left makes the work
                // area negative, and the caller then hides the next pane.
                workRect.X += paneRect.Width;
                workRect.Width -= paneRect.Width;
            }
            else
            {
                workRect.Y += paneRect.Height;
                workRect.Height -= paneRect.Height;
            }

            // assign the rect
            splitter.Rect = paneRect;

            this.ChildElements.Add(splitter);
        }
        #endregion PositionSplitPanes
    }
}
