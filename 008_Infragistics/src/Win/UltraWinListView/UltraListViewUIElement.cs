namespace Infragistics.Win.UltraWinListView
{
	using System;
	using System.Drawing;

	using Infragistics.Shared;
	using Infragistics.Win;
	using System.Windows.Forms;
	using Infragistics.Win.UltraWinScrollBar;
	using Infragistics.Win.AppStyling;

	/// <summary>
	/// UIElement that is base class for other elements.
	/// </summary>
	public class UltraListViewUIElement : ControlUIElementBase
	{
		#region Private Vars

        private UltraListView listView = null;

		#endregion Private Vars

		#region Constructor

		internal UltraListViewUIElement( UltraListView listView )
			: base( listView, listView )
		{
			this.listView = listView;
		}

		#endregion Constructor

		#region Overrides

			#region BorderStyle

		/// <summary>
		/// Returns the resolved BorderStyle
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Reads the raw setting rather than the resolved one, so an explicit None keeps
				// the border off even when themed.
				UIElementBorderStyle borderStyle = this.listView.BorderStyle;

				// A themed border is drawn by the theme, so a plain Solid style is reported to
				// reserve one pixel of border space.
				if ( this.IsBorderThemed && borderStyle != UIElementBorderStyle.None )
					return UIElementBorderStyle.Solid;
				else
					return this.listView.BorderStyleResolved;
			}
		}

		#endregion BorderStyle

			#region IsBorderThemed

		private bool IsBorderThemed
		{
			get
			{
				UltraListView listView = this.listView;

				// Theming needs both the control's OS-theme setting and an active system theme.
				if ( !listView.UseOsThemesResolved || !XPThemes.IsThemeActive )
					return false;

				AppearanceData appearanceData = new AppearanceData( );
				AppearancePropFlags requestedProps = AppearancePropFlags.ThemedElementAlpha;
				listView.ResolveClientAreaAppearance( ref appearanceData, ref requestedProps );
				// A themed alpha resolved to Transparent turns the themed border off; any other
				// outcome, including an unresolved alpha, keeps it on.
				if ( requestedProps == AppearancePropFlags.None && appearanceData.ThemedElementAlpha == Alpha.Transparent )
					return false;

				return true;
			}
		}

			#endregion IsBorderThemed
			
			#region DrawTheme

		/// <summary>
		/// Draws the theme for this element. Returns false if the element
		/// shouldn't use a theme. Default implementation returns false.
		/// </summary>
		/// <param name="drawParams">Contains drawing information</param>
		/// <returns>Returns false if the element shouldn't draw its theme. Returns true after drawing its theme.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// With no border, false is returned so the base class draws without a theme.
			if ( this.BorderStyle == UIElementBorderStyle.None )
				return false;

			// Back color and image background are painted first because the themed tree-view
			// background is drawn over them.
			this.DrawBackColor( ref drawParams );
			this.DrawImageBackground( ref drawParams );

			return XPThemes.TreeView.DrawBackground( true, ref drawParams, this.Rect, drawParams.InvalidRect );
		}

		#endregion DrawTheme

			#region CurrentState

		/// <summary>
		/// Returns the controls current appearance state
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				return (long)this.listView.CurrentState;
			}
		}

		#endregion CurrentState

			#region ClipChildren

		/// <summary>
		/// Gets value indicating whether child elements should
		/// be clipped to this control's area.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#endregion ClipChildren

			#region UIRole

		/// <summary>
		/// Gets the UI element's role
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraListView listViewControl = this.Control as UltraListView;
				UltraListViewRole listViewRole = null != listViewControl ? listViewControl.ComponentRole as UltraListViewRole : null;

				return null != listViewRole ? listViewRole.GetRole( UltraListViewRoleInfo.ToInteger( UltraListViewApplicationStylingRole.ListViewControlArea ) ) : null;
			}
		}

			#endregion UIRole

		#region GetGlyphInfo
		/// <summary>
		/// Gets the GlyphInfo object to use for drawing glyphs.
		/// </summary>
		/// <param name="glyphType">The type of glyph being drawn.</param>
		/// <param name="glyphInfo">The GlyphInfo object.</param>
		/// <returns>True if glyphInfo has been set to a valid value.</returns>
		public override bool GetGlyphInfo(GlyphType glyphType, out GlyphInfoBase glyphInfo)
		{
			ComponentRole role = this.ComponentRole;

			// First check the resolution order to see whether we should resolve to
			// the glyph info on the role or fall back to the default.
			if (role != null)
			{
				ResolutionOrderInfo resolutionOrderInfo = role.GetResolutionOrderInfo();

				if (resolutionOrderInfo.UseStyleAfter || resolutionOrderInfo.UseStyleBefore)
				{
					switch (glyphType)
					{
						case GlyphType.CheckBox:
							glyphInfo = role.CheckBoxGlyphInfo;
							break;
						case GlyphType.RadioButton:
							glyphInfo = role.RadioButtonGlyphInfo;
							break;
						default:
							// Invalid glyph type.
							glyphInfo = null;
							break;
					}

					if (glyphInfo != null)
						return true;
				}
			}

			// Get the default value from the base class.
			return base.GetGlyphInfo(glyphType, out glyphInfo);
		}

		#endregion GetGlyphInfo

        #region InitAppearance

        /// <summary>
        /// Provides an opportunity for subclasses to modify the appearance
        /// </summary>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
            this.listView.ResolveClientAreaAppearance( ref appearance, ref requestedProps );
        }
        #endregion InitAppearance

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements
        /// </summary>
        protected override void PositionChildElements()
		{
			// Existing children are kept in a local list so they can be pulled out and reused
			// below instead of recreated.
			UIElementsCollection elements = this.ChildElements;
			// reset the elements collection so the services of the base class can repopulate it
			// NOTE: Although it is more efficient, we should not use this.ClearChildElements()
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;

            bool showGroups = this.listView.ShowGroupsResolved;
            ControlMetrics metrics = this.listView.Metrics;

            bool needsHorizScrollbar = metrics.NeedsScrollbarHorizontal;
            bool needsVertScrollbar = metrics.NeedsScrollbarVertical;

            bool iconicView = this.listView.IsViewIconic;
            bool detailedView = (UltraListViewStyle.Details == this.listView.View);
            // Column headers only take space in Details view; in every other view the height is 0,
            // so nothing is offset below.
            int columnHeadersHeight = detailedView ? this.listView.Metrics.ColumnHeaderAreaHeight : 0;
            bool listView = (UltraListViewStyle.List == this.listView.View);

            int scrollbarHeight = metrics.HorizontalScrollBarHeight;
			int scrollbarWidth = metrics.VerticalScrollBarWidth;
            

            // position the ColumnHeaderArea
            //
            if (columnHeadersHeight > 0)
            {
                Rectangle columnRect = rect;
                columnRect.Height = columnHeadersHeight;
                columnRect.Width = metrics.ColumnHeaderAreaWidth;

                UltraListViewColumnHeaderAreaUIElement columnHeaderAreaUI = null;

                columnHeaderAreaUI = UltraListViewUIElement.ExtractExistingElement(elements, typeof(UltraListViewColumnHeaderAreaUIElement), true) as UltraListViewColumnHeaderAreaUIElement;
                if (columnHeaderAreaUI == null)
                {
                    columnHeaderAreaUI = new UltraListViewColumnHeaderAreaUIElement(this);
                }

                Point scrollPosition = this.listView.ScrollManager.ScrollPosition;
                // The header area shifts left by the horizontal scroll offset so the headers stay
                // lined up with the scrolled item columns.
                columnRect.X -= scrollPosition.X;
				columnHeaderAreaUI.Rect = columnRect;

                this.ChildElements.Add(columnHeaderAreaUI);
            }

            Size viewableItemSize = metrics.ItemViewableAreaSize;

            // Iconic and List views fill the viewable width; Details uses the container width,
            // which can be wider than the view and is scrolled.
            int usedWidth = iconicView || listView ? viewableItemSize.Width : metrics.ItemContainerSize.Width;
            Size usedItemSize = new Size(usedWidth, viewableItemSize.Height);

            // Widen used width to make room for full-width selection highlights.
            if (this.listView.ItemSettingsResolved.FullRowSelect)
                usedItemSize.Width = Math.Max(usedItemSize.Width, viewableItemSize.Width);

            // position the ItemContainerArea
            //
            if (showGroups)
            {
                UltraListViewGroupContainerUIElement groupContainer = null;
                groupContainer = UltraListViewUIElement.ExtractExistingElement(elements, typeof(UltraListViewGroupContainerUIElement), true) as UltraListViewGroupContainerUIElement;
                if (groupContainer == null)
                {
                    groupContainer = new UltraListViewGroupContainerUIElement(this);
                }

                Rectangle rectGroupContainer = new Rectangle(rect.Location, usedItemSize);
                // The group container is at least as wide as the viewable area so group headers
                // fill the visible width.
                rectGroupContainer.Width = Math.Max(usedItemSize.Width, viewableItemSize.Width);
                rectGroupContainer.Y += columnHeadersHeight;

                groupContainer.Rect = rectGroupContainer;

                this.ChildElements.Add(groupContainer);
            }
            else
            {
                UltraListViewItemContainerUIElement itemContainer = null;
                itemContainer = UltraListViewUIElement.ExtractExistingElement(elements, typeof(UltraListViewItemContainerUIElement), true) as UltraListViewItemContainerUIElement;
                if (itemContainer == null)
                {
                    itemContainer = new UltraListViewItemContainerUIElement(this);
                }

                Rectangle rectItemContainer = new Rectangle(rect.Location, usedItemSize);
                rectItemContainer.Y += columnHeadersHeight;

                itemContainer.Rect = rectItemContainer;

                this.ChildElements.Add(itemContainer);
			}

            // add scrollbars
            //
            if (needsHorizScrollbar)
            {
                Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollbarInfo = this.listView.ScrollManager.HScrollBarInfo;

                ScrollBarUIElement scrollbar;

				// The first remaining scrollbar element is reused only if its orientation matches;
				// otherwise a new one is created.
				scrollbar = (ScrollBarUIElement)UltraListViewUIElement.ExtractExistingElement(elements, typeof(ScrollBarUIElement), true);
				if (null == scrollbar || Orientation.Horizontal != scrollbar.Orientation)
					scrollbar = new ScrollBarUIElement( this, scrollbarInfo );

                Rectangle rectScrollbar = rect;
                rectScrollbar.Height = scrollbarHeight;
                // The horizontal scrollbar sits directly below the headers plus the viewable item
                // area.
                rectScrollbar.Y += viewableItemSize.Height + columnHeadersHeight;
                if (needsVertScrollbar)
                    rectScrollbar.Width -= scrollbarWidth;

                scrollbar.Rect = rectScrollbar;

                this.ChildElements.Add(scrollbar);
            }


            if (needsVertScrollbar)
            {
                Infragistics.Win.UltraWinScrollBar.ScrollBarInfo scrollbarInfo = this.listView.ScrollManager.VScrollBarInfo;

                ScrollBarUIElement scrollbar;

				// The horizontal scrollbar, if any, was already taken out above, so this finds
				// whichever one remains.
				scrollbar = (ScrollBarUIElement)UltraListViewUIElement.ExtractExistingElement(elements, typeof(ScrollBarUIElement), true);
				if ( null == scrollbar || scrollbar.Orientation != Orientation.Vertical)
					scrollbar = new ScrollBarUIElement(this, scrollbarInfo);

                Rectangle rectScrollbar = rect;
                rectScrollbar.Width = scrollbarWidth;
                rectScrollbar.X += viewableItemSize.Width;
                if (needsHorizScrollbar)
                    rectScrollbar.Height -= scrollbarHeight;

                scrollbar.Rect = rectScrollbar;

                this.ChildElements.Add(scrollbar);
            }
		}

		#endregion PositionChildElements

        #region MouseWheeling

        #region SupportsHorizontalMousePanning
        /// <summary>
        /// Indicates whether the element supports horizontal mouse panning
        /// </summary>
        protected override bool SupportsHorizontalMousePanning
        {
            get
            {
                return this.listView.Metrics.NeedsScrollbarHorizontal;
            }
        }
        #endregion SupportsHorizontalMousePanning

        #region OnMousePanHorizontal
        /// <summary>
        /// Called when a mouse panning message has been received. 
        /// </summary>
        /// <param name="delta">Specifies the X-component panning movement since the last mouse message was received. A negative value indicates that the data is panned to the right.</param>
        protected override void OnMousePanHorizontal(int delta)
        {
            // A zero delta is ignored so no scroll event is raised.
            if (delta != 0)
            {
                // A pan of more than 50 units scrolls by a large change and anything smaller by a
                // small change; for example, delta 60 gives LargeIncrement and delta -10 gives
                // SmallDecrement.
                bool largeChange = Math.Abs(delta) > 50;
                ScrollEventType eventType = largeChange
                    ? delta > 0 ? ScrollEventType.LargeIncrement : ScrollEventType.LargeDecrement
                    : delta > 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;

                this.listView.ScrollManager.Scroll(Orientation.Horizontal, eventType, Infragistics.Win.UltraWinListView.UltraListViewScrollManager.ScrollSource.MousePan);
            }
        }
        #endregion OnMousePanHorizontal

        #region SupportsVerticalMousePanning
        /// <summary>
        /// Indicates whether the element supports vertical mouse panning
        /// </summary>
        protected override bool SupportsVerticalMousePanning
        {
            get
            {
                return this.listView.Metrics.NeedsScrollbarVertical;
            }
        }
        #endregion SupportsVerticalMousePanning

        #region OnMousePanVertical
        /// <summary>
        /// Called when a mouse panning message has been received. 
        /// </summary>
        /// <param name="delta">Specifies the Y-component panning movement since the last mouse message was received. A negative value indicates that the data is panned down.</param>
        protected override void OnMousePanVertical(int delta)
        {
            if (delta != 0)
            {
                bool largeChange = Math.Abs(delta) > 50;
                ScrollEventType eventType = largeChange
                    ? delta > 0 ? ScrollEventType.LargeIncrement : ScrollEventType.LargeDecrement
                    : delta > 0 ? ScrollEventType.SmallIncrement : ScrollEventType.SmallDecrement;

                this.listView.ScrollManager.Scroll(Orientation.Vertical, eventType, Infragistics.Win.UltraWinListView.UltraListViewScrollManager.ScrollSource.MousePan);
            }
        }
        #endregion OnMousePanVertical

        #endregion MouseWheeling

        #region PerformKeyAction

		/// <summary>
		/// Method to allow elements to override or implement key action mappings
		/// </summary>
		/// <param name="actionCode"></param>
		/// <param name="shiftKeyDown"></param>
		/// <param name="ctlKeyDown"></param>
		/// <returns> True if key has been handled; false otherwise</returns>
        protected override bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
        {
			return this.listView.PerformKeyAction(actionCode, shiftKeyDown, ctlKeyDown);
        }

        #endregion PerformKeyAction

        #region KeyActionMappings

		/// <summary>
		/// Returns non-null KeyActionMappings to use for this element. Subclasses may override or return null.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return this.listView.KeyActionMappings;
			}
		}

        #endregion KeyActionMappings

		#region OnPreMouseDown

		/// <summary>
		/// This is an overridable method. Will be called before MouseDown action is performed on the UIElement. Derived classes can return back true to cancel it. 
		/// </summary>
		/// <param name="msgInfo">Contains different mouse message info. ClickedChild property specifies the UIElement over which button was clicked. Use PerformAction method to alter the default behavior.</param>
		/// <returns>Indicate whether the mouse down should be cancelled. Always returns false.</returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			UltraListView listView = this.listView;

			// Takes focus on mouse down only when the control is enabled and focus is not already
			// inside it.
			if ( listView.Enabled && ! listView.ContainsFocus )
			{
				try
				{
					// Types with the same public key focus through the helper that falls back to
					// the native call; other types use plain Focus.
					if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( listView.GetType( ) ) )
						ListViewUtilities.FocusControl( listView );
					else
						listView.Focus( );
				}
				catch
				{
				}
			}

			// Always return false (cancel flag) as the selectable items manage their mouse down
			// while down actions are taken care of by UltraListView.
			//
			return false;
		}

		#endregion // OnPreMouseDown

		#region SupportsSelection

		/// <summary>
		/// Returns whether the given element supports selection.
		/// </summary>
		/// <param name="element"></param>
		/// <param name="mouseDownEventArgs"></param>
		/// <returns></returns>
		protected override bool SupportsSelection(Infragistics.Win.UIElement element, System.Windows.Forms.MouseEventArgs mouseDownEventArgs)
		{
			if (this.listView.LassoSelectEnabled)
			{
				Infragistics.Shared.ISelectableItem selectableItem = null != element ? element.SelectableItem : null;

				// When the element belongs to the lasso selection manager, selection is supported
				// only if lasso selection is supported for the pressed mouse button.
				//
				if (null != selectableItem && selectableItem == this.listView.LassoSelectionManager)
					return this.listView.ItemSettingsResolved.IsLassoSelectSupported(mouseDownEventArgs.Button);
			}

			return base.SupportsSelection(element, mouseDownEventArgs);
		}

		#endregion // SupportsSelection
  
        #region DirtyAssociatedItemElements

        /// <summary>
        /// Returns true if any related item container reports redrawn items; returns false for a
        /// null or empty array or when there is no list view.
        /// </summary>
        internal bool DirtyAssociatedItemElements(UltraListViewItem[] items, bool invalidate)
		{
			if (null == items || items.Length == 0 || null == this.listView)
				return false;

			bool showGroups = this.listView.ShowGroupsResolved;

			// Get the item container element(s).
			//
			UltraListViewItemContainerUIElement[] itemContainers = null;

			if (showGroups)
			{
				// Construct a list of all the unique groups that contain any of the dirtied items.
				//
				System.Collections.ArrayList relatedGroups = new System.Collections.ArrayList(this.listView.VisibleGroups.Count);

				for (int i = 0; i < items.Length; i++)
				{
					UltraListViewItem item = items[i];

					UltraListViewGroup group = item == null ? null : item.Group;

					if (group != null && !relatedGroups.Contains(group))
						relatedGroups.Add(group);
				}

				// Now get the proper item container based on the group it belongs to.
				//
				itemContainers = new UltraListViewItemContainerUIElement[relatedGroups.Count];

				for (int i = 0; i < relatedGroups.Count; i++)
				{
					UltraListViewGroup group = (UltraListViewGroup)relatedGroups[i];

					// Each group is matched to its own item container; a group with no element on
					// screen gives null, which is skipped below.
					itemContainers[i] = this.GetDescendant(typeof(UltraListViewItemContainerUIElement), group)
						as UltraListViewItemContainerUIElement;
				}
			}
			else
			{
				itemContainers = new UltraListViewItemContainerUIElement[] {
					this.GetDescendant(typeof(UltraListViewItemContainerUIElement)) as UltraListViewItemContainerUIElement,
				};
			}

			bool itemsWereRedrawn = false;

			if (null != itemContainers)
			{
				// Dirty related containers.
				//
				for (int i = 0; i < itemContainers.Length; i++)
				{
					UltraListViewItemContainerUIElement itemContainer = itemContainers[i];

					if (null != itemContainer)
					{
						bool itemsWereRedrawnFlag = itemContainer.DirtyAssociatedItemElements( items, invalidate );
						// The container call is made first, so every container gets dirtied even
						// after one has already reported a redraw.
						itemsWereRedrawn = itemsWereRedrawn || itemsWereRedrawnFlag;
					}
				}
			}

			return itemsWereRedrawn;
		}

        #endregion DirtyAssociatedItemElements

        #region IsTouchSupported
        /// <summary>
        /// Gets a value indicating whether the UIElement and its children can perform touch action responses when the backing control is in touch mode.
        /// </summary>
        public override bool AreTouchMetricsEnabled
        {
            get
            {
                // IgnoreTouchMode turns touch metrics off for this element and its children
                // whatever the base setting is.
                if (null != this.listView && this.listView.IgnoreTouchMode)
                    return false;

                return base.AreTouchMetricsEnabled;
            }
        }
        #endregion //IsTouchSupported

        #endregion Overrides
    }

	#region ListViewUtilities

	// Utilities class for focusing the control even in partial trust so the control
	// can be activated in partial trust.
	// 
	/// <summary>
	/// Internal UltraListView utilities class.
	/// </summary>
	internal class ListViewUtilities
	{
		#region FocusControl

		/// <summary>
		/// Tries Control.Focus first and, if a SecurityException is thrown, falls back to the
		/// native SetFocus on the handle; returns whether the control ended up focused.
		/// </summary>
		internal static bool FocusControl( System.Windows.Forms.Control control )
		{
			try
			{
				return control.Focus( );
			}
			catch ( System.Security.SecurityException )
			{
				try
				{
					// The native call is made only when the control can take focus; a second
					// SecurityException is ignored.
					if ( control.CanFocus )
						Infragistics.Win.NativeWindowMethods.SetFocusApi( control.Handle );
				}
				catch ( System.Security.SecurityException )
				{
				}
			}

			return control.Focused;
		}

		#endregion // FocusControl

		
	}

	#endregion // ListViewUtilities
}
