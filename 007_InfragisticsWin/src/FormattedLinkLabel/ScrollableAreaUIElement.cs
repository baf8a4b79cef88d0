/*
 * Scrolls a client element inside a bordered area, and gives selection-bearing section elements
 * their caret, selection and background logic. ScrollableAreaUIElement keeps one scroll offset,
 * which is zero or negative on each axis. It hosts the client element in a clipping
 * ContainerElement sized to the viewport, lays out optional horizontal and vertical scroll bars,
 * and moves the client element to match the offset. Offset changes come from scroll bar events,
 * from Scroll and ScrollSmallChange, or from scroll-into-view requests; each passes through
 * SetScrollDelta, which clamps the offset, moves the client, syncs the scroll bar values and
 * dirties the layout. SectionUIElement maps one node onto the screen. It caches the node-relative
 * rectangle of the current selection, turns points into caret positions by descending into child
 * sections, and lazily decides whether its own back color needs drawing.
 */
namespace Infragistics.Win.FormattedLinkLabel
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// UIElement that scrolls an area to bring selections into view.
    /// </summary>
    public class ScrollableAreaUIElement : UIElement
    {
        #region Data Members

        /// <summary>
        /// The element being scrolled; required at construction. It is not a direct child of this
        /// element: ContainerElement adds it as its own child so the client is clipped to the
        /// viewport.
        /// </summary>
        private UIElement clientElem;
		/// <summary>
		/// Created on first access through ContainerElem and reused by every later layout pass.
		/// </summary>
		private ScrollableAreaUIElement.ContainerElement containerElem;

		/// <summary>
		/// Created lazily by HorizScrollbarInfo and VertScrollbarInfo, which also hook the Scroll
		/// event; OnDispose unhooks and disposes them.
		/// </summary>
		private UltraWinScrollBar.ScrollBarInfo horizScrollbarInfo;
		private UltraWinScrollBar.ScrollBarInfo vertScrollbarInfo;

		/// <summary>
		/// Created the first time the matching bar is laid out as visible, then reused by later
		/// PositionChildElements passes.
		/// </summary>
		private UltraWinScrollBar.ScrollBarUIElement horizScrollbarElem;
		private UltraWinScrollBar.ScrollBarUIElement vertScrollbarElem;

		/// <summary>
		/// Set by callers and read by ViewPort, PositionChildElements and ResetScrollbarValues;
		/// changing them does not trigger a new layout by itself.
		/// </summary>
		private bool horizScrollbarVisible = false;
		private bool vertScrollbarVisible = false;

		/// <summary>
		/// Offset of the client element's origin from the viewport's origin. SetScrollDelta clamps
		/// each axis to the range from (viewport size minus client size) up to 0, so the offset is
		/// never positive. Each scroll bar value is the negation of its axis.
		/// </summary>
		private Point scrollDelta = Point.Empty;

		/// <summary>
		/// Reentrancy guards for layout and for scroll bar events; each is set and cleared in a
		/// try/finally.
		/// </summary>
		private bool inPositionChildElements;
		private bool inOnScrollbarScrolled;

		#endregion

		#region Constructors

        internal ScrollableAreaUIElement(UIElement parent, UIElement clientElem)
            : base(parent)
        {
			// A client element is mandatory, because OffsetClientElem, SetScrollDelta and the
			// scroll bar sizing read its Rect without null checks.
			if (null == clientElem) throw new ArgumentNullException();

			this.clientElem = clientElem;
        }
        #endregion

        #region Public Properties

		/// <summary>
		/// Gets the the scrallable clientArea. This is the element that contains all children put into the owning ScrollableAreaElement
		/// </summary>
		/// <value></value>
		public ScrollableAreaUIElement.ContainerElement ContainerElem
		{
			get
			{
				// The container is created lazily with this element as its parent, so it exists
				// before the first layout adds it to ChildElements.
				if (null == this.containerElem)
					this.containerElem = new ScrollableAreaUIElement.ContainerElement(this);

				return this.containerElem;
			}
		}

		#endregion

		#region Internal Properties

        internal UIElement ClientElem { get { return this.clientElem; } }

		#region Provide Scrollbar support
		private UltraWinScrollBar.ScrollBarInfo HorizScrollbarInfo
		{
			get
			{
				if (this.horizScrollbarInfo == null)
				{
					// The info is bound to the hosting control, and its Scroll event is attached
					// only here, once per instance.
					this.horizScrollbarInfo = new UltraWinScrollBar.ScrollBarInfo(this.Control, Orientation.Horizontal, null);
					this.horizScrollbarInfo.Scroll += new ScrollEventHandler(this.OnHorizScrollbarScrolled);
				}

				return this.horizScrollbarInfo;
			}
		}

		private UltraWinScrollBar.ScrollBarInfo VertScrollbarInfo
		{
			get
			{
				if (this.vertScrollbarInfo == null)
				{
					this.vertScrollbarInfo = new UltraWinScrollBar.ScrollBarInfo(this.Control, Orientation.Vertical, null);
					this.vertScrollbarInfo.Scroll += new ScrollEventHandler(this.OnVertScrollbarScrolled);
				}

				return this.vertScrollbarInfo;
			}
		}
		/// <summary>
		/// Merges one axis's new scroll bar value into the offset. int.MinValue marks an axis that
		/// did not change.
		/// </summary>
		private void OnScrollbarScrolled(int horizScrollbarValue, int vertScrollbarValue)
		{
			// SetScrollDelta calls ResetScrollbarValues, which could write scroll bar values and
			// raise Scroll again. While this flag is set, that reset is skipped and any nested
			// call returns here.
			if (this.inOnScrollbarScrolled)
				return;

			this.inOnScrollbarScrolled  = true;

			try
			{
				Point newScrollDelta = this.scrollDelta;

				// A scroll bar value v means the content is shifted by -v; for example, a vertical
				// value of 40 gives an offset Y of -40.
				if (horizScrollbarValue != int.MinValue)
					newScrollDelta.X = -horizScrollbarValue;

				if (vertScrollbarValue != int.MinValue)
					newScrollDelta.Y = -vertScrollbarValue;

				this.SetScrollDelta(newScrollDelta);
			}
			finally
			{
				this.inOnScrollbarScrolled = false;
			}
		}

		/// <summary>
		/// Positive deltas raise the offset toward 0, so the content moves right or down and
		/// earlier content comes into view. SetScrollDelta clamps the result, and it returns false
		/// when clamping leaves the offset unchanged.
		/// </summary>
		internal bool Scroll(int deltaX, int deltaY)
		{
			Point newScrollDelta = this.scrollDelta;
			newScrollDelta.Offset(deltaX, deltaY);
			return this.SetScrollDelta(newScrollDelta);
		}

		/// <summary>
		/// Moves the client element so its top-left sits at the viewport origin plus scrollDelta.
		/// Only the difference from where it is now is applied.
		/// </summary>
		private void OffsetClientElem()
		{
			Rectangle viewPort = this.ViewPort;
			Rectangle clientElemRect = this.clientElem.Rect;
			// Example: viewport X 2, scrollDelta.X -30 and client X currently -10 give dx = 2 - 30
			// + 10 = -18, so the client moves 18 pixels left and lands at -28.
			int dx = viewPort.X + this.scrollDelta.X - clientElemRect.X;
			int dy = viewPort.Y + this.scrollDelta.Y - clientElemRect.Y;

			if (dx != 0 || dy != 0)
			{
				this.clientElem.Offset(dx, dy, true);
				this.Invalidate();

				FormattedTextEditInfo editInfo = (FormattedTextEditInfo)this.GetContext(typeof(FormattedTextEditInfo));
				// When a spell checker target is attached, it is told about each axis that moved.
				// The second argument is true unless that axis's scroll bar exists and its thumb
				// is being dragged.
				if (null != editInfo && editInfo.HasSpellCheckerTarget)
				{
					if (dx != 0)
						editInfo.SpellCheckerTarget.RaiseScrolled(true, null == this.horizScrollbarInfo || !this.horizScrollbarInfo.IsThumbInDrag);

					if (dy != 0)
						editInfo.SpellCheckerTarget.RaiseScrolled(false, null == this.vertScrollbarInfo || !this.vertScrollbarInfo.IsThumbInDrag);
				}
			}
		}


		/// <summary>
		/// The area inside the borders, minus the space each visible scroll bar occupies along the
		/// right or bottom edge. The visibility flags must be current before this is read.
		/// </summary>
		internal Rectangle ViewPort
		{
			get
			{
				Rectangle viewPort = this.RectInsideBorders;

				if (this.VertScrollbarVisible)
					viewPort.Width -= this.VertScrollbarWidth;

				if (this.HorizScrollbarVisible)
					viewPort.Height -= this.HorizScrollbarHeight;

				return viewPort;
			}
		}



		/// <summary>
		/// Scrolls the specified client point into view.
		/// </summary>
		/// <param name="pointToScrollIntoView">Point to scroll into view</param>
		/// <returns>True if the scrolableArea was scrolled, false otherwise</returns>
		public bool ScrollClientPointIntoView(Point pointToScrollIntoView)
		{
			// A point is treated as a zero-size rectangle, so the same scroll-into-view logic
			// applies.
			return this.ScrollClientRectIntoView(new Rectangle(pointToScrollIntoView, new Size(0,0)));
		}

		/// <summary>
		/// Computes the offset that would bring the rectangle into the viewport. The rectangle is
		/// in the same coordinates as the viewport and the already-offset client element, and the
		/// result is not clamped.
		/// </summary>
		private Point CalcScrollDataHelper(Rectangle rectToScrollIntoView)
		{
			Rectangle cliLocationRect = this.ViewPort;

			// If the rectangle is already fully visible, the current offset is returned unchanged
			// and SetScrollDelta will report no scroll.
			if (cliLocationRect.Contains(rectToScrollIntoView))
				return this.scrollDelta;

			// Clipping to the client's bounds stops the area from scrolling toward space the
			// client does not cover.
			Rectangle rectToScrollIntoViewDescend = Rectangle.Intersect(rectToScrollIntoView, this.clientElem.Rect);

			Point newScrollDelta = this.scrollDelta;

			// Example: viewport X 0 to 100 and target 150 to 160. Right 160 is past 100, so the
			// offset X drops by 60 and the target's right edge lands on the viewport's right edge.
			// A target left of the viewport raises the offset instead.
			if (rectToScrollIntoViewDescend.X < cliLocationRect.X)
				newScrollDelta.X += cliLocationRect.X - rectToScrollIntoViewDescend.X;
			else
				if (rectToScrollIntoViewDescend.Right > cliLocationRect.Right)
				{
					newScrollDelta.X -= rectToScrollIntoViewDescend.Right - cliLocationRect.Right;

					if (rectToScrollIntoViewDescend.X < cliLocationRect.X)
						newScrollDelta.X += cliLocationRect.X - rectToScrollIntoViewDescend.X;
				}

			// The vertical axis follows the same rules, using Y, Bottom and the viewport's height.
			if (rectToScrollIntoViewDescend.Y < cliLocationRect.Y)
				newScrollDelta.Y += cliLocationRect.Y - rectToScrollIntoViewDescend.Y;
			else
				if (rectToScrollIntoViewDescend.Bottom > cliLocationRect.Bottom)
				{
					newScrollDelta.Y -= rectToScrollIntoViewDescend.Bottom - cliLocationRect.Bottom;

					if (rectToScrollIntoViewDescend.Y < cliLocationRect.Y)
						newScrollDelta.Y += cliLocationRect.Y - rectToScrollIntoViewDescend.Y;
				}

			return newScrollDelta;
		}

		/// <summary>
		/// Scrolls the specified client rect into view in the client element.
		/// </summary>
		/// <param name="rectToScrollIntoView">Rect to scroll into view</param>
		/// <returns>True if the scrolableArea was scrolled, false otherwise</returns>
		public bool ScrollClientRectIntoView(Rectangle rectToScrollIntoView)
		{
			// Clamping in SetScrollDelta can leave the target only partly visible when it lies
			// near the client's edge.
			Point newScrollDelta = this.CalcScrollDataHelper(rectToScrollIntoView);

			return this.SetScrollDelta(newScrollDelta);
		}

        /// <summary>
        /// The only place scrollDelta changes. It returns true only when the clamped offset differs
        /// from the current one.
        /// </summary>
        internal bool SetScrollDelta(Point newScrollDelta)
		{
			Rectangle rc = this.ViewPort;    
			Rectangle rcCliRect = this.clientElem.Rect;

			// Example: viewport width 100 and client width 250 bound X to -150 through 0, so -200
			// becomes -150 and 10 becomes 0. A client narrower than the viewport, such as 50 wide,
			// always gives X = 0.
			newScrollDelta.X = Math.Min(0, Math.Max(rc.Width - rcCliRect.Width, newScrollDelta.X));
			newScrollDelta.Y = Math.Min(0, Math.Max(rc.Height - rcCliRect.Height, newScrollDelta.Y));

			if (this.scrollDelta != newScrollDelta)
			{
				this.scrollDelta = newScrollDelta;

				// The client is moved before the scroll bars are synced, and both steps read the
				// new offset. The layouts of the client and of any enclosing
				// FormattedLinkEmbeddableUIElement are then marked dirty so the children are
				// positioned again.
				this.OffsetClientElem();

				this.ResetScrollbarValues(false);

                this.clientElem.DirtyChildElements();

				UIElement productDescriptionElem = this.GetAncestor(typeof(FormattedLinkEmbeddableUIElement));

				if (null != productDescriptionElem)
					productDescriptionElem.DirtyChildElements();

				return true;
			}
			return false;
		}

        internal Point ScrollDelta { get { return this.scrollDelta; } }

		/// <summary>
		/// When no event args are passed, the value is read back from the scroll bar info itself.
		/// </summary>
		private void OnHorizScrollbarScrolled(object sender, ScrollEventArgs e)
		{
			int newValue;
			if (null != e)
				newValue = e.NewValue;
			else
				newValue = this.HorizScrollbarInfo.Value;

			this.OnScrollbarScrolled(newValue, int.MinValue);
		}

		private void OnVertScrollbarScrolled(object sender, ScrollEventArgs e)
		{
			int newValue;
			if (null != e)
				newValue = e.NewValue;
			else
				newValue = this.VertScrollbarInfo.Value;

			this.OnScrollbarScrolled(int.MinValue, newValue);
		}

		internal bool HorizScrollbarVisible
		{
			get { return this.horizScrollbarVisible; }
			// The setter only stores the flag. The change shows up in ViewPort and in bar layout
			// on the next PositionChildElements.
			set
			{
				if (this.horizScrollbarVisible != value)
				{
					this.horizScrollbarVisible = value;
				}
			}
		}

		internal bool VertScrollbarVisible
		{
			get { return this.vertScrollbarVisible; }
			set
			{
				if (this.vertScrollbarVisible != value)
				{
					this.vertScrollbarVisible = value;
				}
			}
		}

		/// <summary>
		/// Clamps a value to the scroll bar's reachable range before assigning it.
		/// </summary>
		private void SetValueHelper(bool horizScrollbar, int val)
		{
			UltraWinScrollBar.ScrollBarInfo scrollInfo = horizScrollbar ? this.HorizScrollbarInfo : this.VertScrollbarInfo;

			// Example: Minimum 0, Maximum 500 and LargeChange 120 give a top value of 500 + 1 -
			// 120 = 381, so a request for 400 stores 381 and a request for -5 stores 0.
			int scrollValue = Math.Max(scrollInfo.Minimum, Math.Min(scrollInfo.Maximum + 1 - scrollInfo.LargeChange, val));

			scrollInfo.Value = scrollValue;
		}

        /// <summary>
        /// Brings one scroll bar's range, value, page sizes and enabled state in line with the
        /// client size, the viewport and scrollDelta.
        /// </summary>
        internal void ResetScrollbarValuesHelper(bool horizScrollbar, bool fromPositionChildElems)
        {
			Rectangle rcViewPort = this.ViewPort;
			Size cliSize = this.clientElem.Rect.Size;

			UltraWinScrollBar.ScrollBarInfo scrollInfo = horizScrollbar ? this.HorizScrollbarInfo : this.VertScrollbarInfo;

			int cliSizeXory		= horizScrollbar ? cliSize.Width : cliSize.Height;
			int scrollDeltaXory = horizScrollbar ? this.scrollDelta.X : this.scrollDelta.Y;

			// The page size is never less than 10, even when the viewport is smaller or empty.
			int viewPortXory	= Math.Max (10, horizScrollbar ? rcViewPort.Width : rcViewPort.Height);

			// The largest scroll value at which the last page still fills the viewport; for
			// example, client 500 and viewport 120 give 381.
			int maxScrollValue	= cliSizeXory + 1 - viewPortXory;

			scrollInfo.Minimum	= 0;
            
			// The value is lowered first, so it never sits above the smaller Maximum assigned on
			// the next step.
			if (scrollInfo.Value > cliSizeXory)
				this.SetValueHelper(horizScrollbar, cliSizeXory);
				
			scrollInfo.Maximum = cliSizeXory;

			// An offset that scrolls past the last full page is limited to -maxScrollValue before
			// it becomes the scroll bar value.
			if (-scrollDeltaXory > maxScrollValue)
                scrollDeltaXory = -maxScrollValue;

			this.SetValueHelper(horizScrollbar, -scrollDeltaXory);

             scrollInfo.LargeChange = viewPortXory;
           
            // One small step is a tenth of the page and at least 1; for example, a page of 120
            // gives 12, and the minimum page of 10 gives 1.
            scrollInfo.SmallChange = Math.Max(1, scrollInfo.LargeChange/10);

			// The bar stays enabled while the client overflows the viewport on that axis, or while
			// the content is still offset and can scroll back.
			scrollInfo.Enabled = horizScrollbar ? 
									cliSize.Width > rcViewPort.Width || this.scrollDelta.X != 0
								:(
									cliSize.Height > rcViewPort.Height || this.scrollDelta.Y != 0);
        }

		/// <summary>
		/// Only visible bars are synced. Nothing is synced during OnScrollbarScrolled, so a bar
		/// being dragged does not have its value rewritten by the scroll it caused.
		/// </summary>
		internal void ResetScrollbarValues(bool fromPositionChildElems)
		{
			if (!this.inOnScrollbarScrolled)
			{
				if (this.VertScrollbarVisible)
					this.ResetScrollbarValuesHelper(false, fromPositionChildElems);

				if (this.HorizScrollbarVisible)
					this.ResetScrollbarValuesHelper(true, fromPositionChildElems);
			}
		}

		/// <summary>
		/// With an app-styling role, the width comes from the role and any scroll bar look already
		/// allocated; without one, the system scroll bar width is used. Touch metrics can widen it.
		/// </summary>
		internal int VertScrollbarWidth
		{
			get
			{
				int scrollBarWidth;
				ControlUIElementBase mainElem = this.ControlElement;
				AppStyling.ComponentRole role = mainElem != null ? mainElem.ComponentRole : null;

				if (role != null)
				{
                    // The look is used only if the scroll bar info has already allocated one, so
                    // InitializeScrollbarLook must run first for a custom look to affect the
                    // width.
                    UltraWinScrollBar.ScrollBarLook scrollBarLook = this.vertScrollbarInfo != null ? this.vertScrollbarInfo.GetScrollBarLookIfAllocated() : null;
					scrollBarWidth = UltraWinScrollBar.ScrollBarLook.GetVerticalScrollBarWidthResolved(scrollBarLook, role);
				}
				else
					scrollBarWidth = SystemInformation.VerticalScrollBarWidth;

                // In touch mode, the width is raised to at least the touch element width.
                if (this.AreTouchMetricsEnabled)
                    scrollBarWidth = Math.Max(scrollBarWidth, Touch.TouchUtilities.GetTouchElementSize().Width);

                return scrollBarWidth;
			}
		}
        
        /// <summary>
        /// Gets the height of the <see cref="System.Windows.Forms.HScrollBar"/>.
        /// </summary>
		internal int HorizScrollbarHeight
		{
			get
			{
				int scrollBarHeight;
				ControlUIElementBase mainElem = this.ControlElement;
				AppStyling.ComponentRole role = mainElem != null ? mainElem.ComponentRole : null;

				if (role != null)
				{
					// Mirrors VertScrollbarWidth, using the horizontal bar's look, the system
					// horizontal scroll bar height and the touch element height.
					UltraWinScrollBar.ScrollBarLook scrollBarLook = this.horizScrollbarInfo != null ? this.horizScrollbarInfo.GetScrollBarLookIfAllocated() : null;
					scrollBarHeight = UltraWinScrollBar.ScrollBarLook.GetHorizontalScrollBarHeightResolved(scrollBarLook, role);
				}
				else
					scrollBarHeight = SystemInformation.HorizontalScrollBarHeight;

                if (this.AreTouchMetricsEnabled)
                    scrollBarHeight = Math.Max(scrollBarHeight, Touch.TouchUtilities.GetTouchElementSize().Height);


                return scrollBarHeight;
			}
        }

        #endregion // Provide Scrollbar support

		/// <summary>
		/// Scrolls one SmallChange step on one axis. It does nothing if that axis's scroll bar info
		/// was never created, because SmallChange is read from the info.
		/// </summary>
		internal void ScrollSmallChange(bool horizontal, bool leftOrUp)
		{
			if (horizontal)
			{
				if (this.horizScrollbarInfo != null)
				{
					int amount = this.horizScrollbarInfo.SmallChange;

					// Moving left or up is a positive delta, which raises the offset toward 0;
					// moving right or down negates the amount.
					if (!leftOrUp)
						amount = -amount;

					this.Scroll(amount, 0);
				}
			}
			else
			{
				if (this.vertScrollbarInfo != null)
				{
					int amount = this.vertScrollbarInfo.SmallChange;

					if (!leftOrUp)
						amount = -amount;

					this.Scroll(0, amount);
				}
			}
		}
		#endregion

        #region Override Methods

        /// <summary>
        /// Positions the children of the element
        /// </summary>
        protected override void PositionChildElements()
        {
			// Layout calls SetScrollDelta, which dirties child elements. The flag stops a nested
			// layout pass from starting while this one runs.
			if (this.inPositionChildElements)
				return;

			this.inPositionChildElements = true;

            try
            {
				// Children are rebuilt from scratch each pass: the container at the viewport
				// first, then the visible bars and a corner filler.
				this.ChildElements.Clear();
				
				this.ContainerElem.Rect = this.ViewPort;

				this.ChildElements.Add(this.ContainerElem);

				// The looks are applied before the widths are read, because the width and height
				// properties consult the allocated scroll bar look.
				this.InitializeScrollbarLook();

				Rectangle rcInside	= this.RectInsideBorders;
				int vertScrollbarWidth  = this.VertScrollbarWidth;
				int horizScrollbarHeight = this.HorizScrollbarHeight;

				if (this.VertScrollbarVisible)
				{
					if (this.vertScrollbarElem == null)
						this.vertScrollbarElem = new UltraWinScrollBar.ScrollBarUIElement(this, this.VertScrollbarInfo);

					Rectangle vertScrollbarRect = rcInside;
					// The vertical bar runs along the right inner edge. When both bars show, it is
					// shortened by the horizontal bar's height so the two do not overlap.
					vertScrollbarRect.X = rcInside.Right - vertScrollbarWidth;
					vertScrollbarRect.Width = vertScrollbarWidth;

					if (this.HorizScrollbarVisible)
						vertScrollbarRect.Height -= horizScrollbarHeight;

					this.vertScrollbarElem.Rect = vertScrollbarRect;

					this.ChildElements.Add(this.vertScrollbarElem);
				}

				if (this.HorizScrollbarVisible)
				{
					if (this.horizScrollbarElem == null)
						this.horizScrollbarElem = new UltraWinScrollBar.ScrollBarUIElement(this, this.HorizScrollbarInfo);

					Rectangle horizScrollbarRect = rcInside;
					horizScrollbarRect.Y = rcInside.Bottom - horizScrollbarHeight;
					horizScrollbarRect.Height = horizScrollbarHeight;

					if (this.VertScrollbarVisible)
						horizScrollbarRect.Width -= vertScrollbarWidth;

					this.horizScrollbarElem.Rect = horizScrollbarRect;

					this.ChildElements.Add(this.horizScrollbarElem);
				}

				// A plain element fills the square where the two bars meet; a new one is created
				// on every pass.
				if (this.VertScrollbarVisible && this.HorizScrollbarVisible)
				{
					UIElement cornerElem = new UIElement(this);
					cornerElem.Rect = new Rectangle(rcInside.Right - vertScrollbarWidth,
													rcInside.Bottom - horizScrollbarHeight,
													vertScrollbarWidth, horizScrollbarHeight);

					this.ChildElements.Add(cornerElem);
				}

				// Re-clamping the current offset picks up any change in the viewport or client
				// size; a corrected offset moves the client and syncs the bars.
				this.SetScrollDelta(this.scrollDelta);

				// This call always syncs the visible bars, even when the offset did not change and
				// SetScrollDelta skipped its own reset.
				this.ResetScrollbarValues(true);

				// Aligns the client with the container's new position even when the offset itself
				// is unchanged.
				this.OffsetClientElem();
			}
			finally
			{
				this.inPositionChildElements = false;
			}
        }

		private void InitializeScrollbarLook()
		{
			if (this.HorizScrollbarVisible)
			{
				this.InitializeScrollbarLook(this.HorizScrollbarInfo);
			}

			if (this.VertScrollbarVisible)
			{
				this.InitializeScrollbarLook(this.VertScrollbarInfo);
			}
		}
		/// <summary>
		/// The view style and look come from the owner of the nearest EmbeddableUIElementBase
		/// ancestor, resolved with that ancestor's owner context. Without such an ancestor, the
		/// default view style and a null look are used.
		/// </summary>
		private void InitializeScrollbarLook(UltraWinScrollBar.ScrollBarInfo scrollInfo)
		{
			EmbeddableUIElementBase mainElem = (EmbeddableUIElementBase)this.GetAncestor(typeof(EmbeddableUIElementBase));

			UltraWinScrollBar.ScrollBarViewStyle vs = UltraWinScrollBar.ScrollBarViewStyle.Default;

			Infragistics.Win.UltraWinScrollBar.ScrollBarLook lookTemp = null;
			if (mainElem != null)
			{
				EmbeddableEditorOwnerBase ownerEditorBase = mainElem.Owner;
				object ctx = mainElem.OwnerContext;
				vs = ownerEditorBase.GetScrollBarViewStyle(ctx);

				lookTemp = ownerEditorBase.GetScrollBarLook(ctx);
			}

			scrollInfo.ViewStyle = vs;

			scrollInfo.ScrollBarLook = lookTemp;
		}


		/// <summary>
		/// Called when the object is being disposed.
		/// </summary>
        protected override void OnDispose()
		{
			// Each scroll bar info is unhooked before it is disposed, and the field is cleared so
			// later lazy access would create a new instance.
			if (this.vertScrollbarInfo != null)
			{
				this.vertScrollbarInfo.Scroll -= new ScrollEventHandler(this.OnVertScrollbarScrolled);
				this.vertScrollbarInfo.Dispose();
				this.vertScrollbarInfo = null;
			}

			if (this.horizScrollbarInfo != null)
			{
				this.horizScrollbarInfo.Scroll -= new ScrollEventHandler(this.OnHorizScrollbarScrolled);
				this.horizScrollbarInfo.Dispose();
				this.horizScrollbarInfo = null;
			}

			base.OnDispose();
		}
		/// <summary>
		/// Draws the back color
		/// </summary>
		/// <param name="drawParams"></param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // To avoid blank area while we still draw the clientArea (that may be smaller than the viewport).
        }


		/// <summary>
		/// Draws the image background
		/// </summary>
		/// <param name="drawParams"></param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
			// To avoid blank area while we still draw the clientArea (that may be smaller than the viewport).
        }

		#endregion

		#region Nested Types

		/// <summary>
		/// Element that is used in the scrollableAreaelement to Clip its <see cref="ScrollableAreaUIElement.ClientElem"/> so it doesnt paint ontop of any Scrollbars 
		/// If <see cref="ScrollableAreaUIElement.VertScrollbarVisible"/> is true, the right side of this element will be ClientArea.Right - the Scrollbar's width
		/// If <see cref="ScrollableAreaUIElement.HorizScrollbarVisible"/> is true, the bottom side of this element will be ClientArea.Bottom - the Scrollbar's Height. 
		/// </summary>
		public class ContainerElement : UIElement
		{
			/// <summary/>
			public ContainerElement(ScrollableAreaUIElement parent)
				: base(parent)
			{
				// The container exists only to host its parent's client element, so a parent is
				// required.
				if (null == parent)
					throw new ArgumentNullException();
			}

			#region Properties

			/// <summary>
			/// Gets whether the child elements should be clipped in positioning
			/// </summary>
			protected override bool ClipChildren
			{
				// Clipping keeps a client larger than the viewport from painting over the scroll
				// bars or the borders.
				get { return true; }
			}


			#endregion

			#region Methods


			/// <summary>
			/// Positions the child elements of the element by adding any required child elements to the ChildElement collection in the desired z-order.
			/// </summary>
			protected override void PositionChildElements()
			{
				// The container's only child is the parent's client element. Its position is set
				// by the parent's offset logic, not here.
				this.ChildElements.Clear();

				ScrollableAreaUIElement scrollableArea = this.Parent as ScrollableAreaUIElement;

				if (scrollableArea != null && scrollableArea.clientElem != null)
					this.ChildElements.Add(scrollableArea.clientElem);
			}

			/// <summary>
			/// Draws the back color
			/// </summary>
			/// <param name="drawParams"></param>
			protected override void DrawBackColor(ref UIElementDrawParams drawParams)
			{
				// To avoid blank area while we still draw the <see cref="ScrollableAreaUIElement.ClientElem"/> (that may be smaller than the viewport).
			}

			/// <summary>
			/// Draws the image background of the element
			/// </summary>
            protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
			{
				// To avoid blank area while we still draw the <see cref="ScrollableAreaUIElement.ClientElem"/> (that may be smaller than the viewport).
			}
			#endregion
		}
		#endregion
	}
    #region SectionUIElement

    /// <summary>
    /// Class representing a section element inside <see cref="FormattedTextUIElement"/>.
    /// </summary>
    public class SectionUIElement : UIElement
    {
        /// <summary>
        /// The node this section displays. It is set by Initialize and used for appearance,
        /// borders, the UI role and caret offsets.
        /// </summary>
        private NodeBase node;
        /// <summary>
        /// The selected area, relative to this element's top-left corner; empty means nothing in
        /// this section is selected.
        /// </summary>
        private Rectangle selectedPortion = Rectangle.Empty;
        /// <summary>
        /// This section's caret positions, relative to its node; an empty range means the section
        /// takes no caret.
        /// </summary>
        private FormattedTextEditInfo.Range caretRange = FormattedTextEditInfo.Range.Empty;

        /// <summary>
        /// A tri-state cache for ShouldDrawBackColor. Default means not yet resolved.
        /// </summary>
        private DefaultableBoolean shouldDrawBackColor = DefaultableBoolean.Default;

        /// <summary>
        /// The line this section was placed on; reset to 0 with the edit info.
        /// </summary>
        private int lineNumber = 0;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent"></param>
        public SectionUIElement(UIElement parent) : base(parent) { }

        #region Public and Internal Methods

        #region Node

        internal NodeBase Node { get { return this.node; } }

        /// <summary>
        /// The search starts at the parent, so the result is the nearest enclosing section other
        /// than this one, or null.
        /// </summary>
        internal SectionUIElement ParentSectionElem
		{
			get
			{
				UIElement parentElem = this.parentElement;
				while (parentElem != null && !(parentElem is SectionUIElement))
					parentElem = parentElem.Parent;
				return parentElem as SectionUIElement;
			}
		}

		internal FormattedTextUIElement FormattedTextElem
		{
			get
			{
				// The search starts at this element itself, returning the nearest
				// FormattedTextUIElement on the way up, or null.
				UIElement parentElem = this;
				while (parentElem != null && !(parentElem is FormattedTextUIElement))
					parentElem = parentElem.Parent;
				return parentElem as FormattedTextUIElement;
			}
		}

		internal virtual FormattedTextUIStateInfo UIStateInfo
		{
			get
			{
				FormattedTextUIElement formattedTextUIElem = this.FormattedTextElem;
				return formattedTextUIElem != null ? formattedTextUIElem.UIStateInfo : null;
			}
		}

        /// <summary>
        /// Binds the section to a node and makes the node the element's primary context. It also
        /// clears the selection, the line number and the back color cache, so a reused element
        /// holds nothing from its previous node.
        /// </summary>
        internal void Initialize(NodeBase node)
        {
            this.node = node;
            this.PrimaryContext = this.node;
            this.ResetEditInfo();

            this.shouldDrawBackColor = DefaultableBoolean.Default;
        }

        #endregion // Node

        #region ResetEditInfo

        internal void ResetEditInfo()
        {
            this.selectedPortion = Rectangle.Empty;
            this.ResetLineNumber();
        }

        #endregion // ResetEditInfo

        #region InitializeEditInfo

        internal void ResetSelectedPortion()
        {
            this.selectedPortion = Rectangle.Empty;
        }

        /// <summary>
        /// Recomputes selectedPortion from the editor's current selection. Selection positions
        /// cover the whole text and are converted into this section's node-relative caret
        /// positions.
        /// </summary>
        internal virtual void InitializeEditInfo(PositionElementsCache cache)
		{
			FormattedTextEditInfo editInfo = cache.EditInfo;
			NodeBase currNode = this.Node;

			if (null != currNode && null != editInfo)
			{
				this.selectedPortion = Rectangle.Empty;

				FormattedTextEditInfo.Range selRange = editInfo.CurrentSelection;
				FormattedTextEditInfo.Range curNodeRangeInFullText = editInfo.CaretInfoCache.GetCaretRange(currNode);
				if (selRange.IntersectsWith(curNodeRangeInFullText) && !editInfo.HideSelection)
				{
					// Example: selection 10 to 20 over a node starting at 8 becomes 2 to 12, and
					// intersecting with a section caret range of 0 to 5 leaves 2 to 5 to be
					// measured.
					selRange.Offset(-curNodeRangeInFullText.Start);
					selRange.Intersect(this.CaretRange);
					this.selectedPortion = this.GetSelectionRect(cache, selRange);
				}
			}
		}
        #endregion // InitializeEditInfo

        #region GetSelectedRectHelper

        /// <summary>
        /// Converts the stored relative selection into the element's coordinates by adding
        /// Rect.Location; an empty selection stays empty.
        /// </summary>
        internal Rectangle GetSelectedRectHelper()
        {
            Rectangle selectedPortion = this.selectedPortion;

            if (!selectedPortion.IsEmpty)
                selectedPortion.Offset(this.Rect.Location);

            return selectedPortion;
        }

        #endregion //GetSelectedRectHelper

        #region CaretRange

        internal FormattedTextEditInfo.Range CaretRange { get { return this.caretRange; } set { this.caretRange = value; } }

        #endregion // CaretRange

        #region GetCaretPositionFromPoint

        /// <summary>
        /// Returns an absolute caret position for the point, or -1. Child sections are asked first,
        /// and this section's own range is the fallback.
        /// </summary>
        internal virtual int GetCaretPositionFromPoint(PositionElementsCache cache, Point location)
        {
            // See if any of the children elements should be used to for figuring out caret position.
            if (this.HasChildElements)
            {
                // The nearest child is chosen in this order: to the left, to the right, above,
                // below. A child's answer is used only when it is 0 or more.
                SectionUIElement sectionElem = FormattedTextEditInfo.GetClosestSectionElemToLeft(this.ChildElements, location);

                if (null == sectionElem)
                    sectionElem = FormattedTextEditInfo.GetClosestSectionElemToRight(this.ChildElements, location);

                if (null == sectionElem)
                    sectionElem = FormattedTextEditInfo.GetClosestSectionElemAbove(this.ChildElements, location);

                if (null == sectionElem)
                    sectionElem = FormattedTextEditInfo.GetClosestSectionElemBelow(this.ChildElements, location);

                if (null != sectionElem)
                {
                    int caretPos = sectionElem.GetCaretPositionFromPoint(cache, location);
                    
                    if (caretPos >= 0)
                        return caretPos;
                }
            }

			if (!this.CaretRange.IsEmpty)
			{
				NodeBase node = this.Node;
                
                if (null != node)
				{
					int caretPos = 0;
					Rectangle rc = this.Rect;
					// The section counts as two slots, split at its horizontal midpoint. Example:
					// Rect X 40 and width 20 put the midpoint at 50, so X 55 gives slot 1.
					if (location.X > rc.X + rc.Width / 2)
						++caretPos;

					// A disallowed slot is replaced. A result of -1 skips the offset and is
					// returned as is.
					caretPos = AdjustForDisallowedPositions(caretPos, this.DisallowCaretPositions, this.CaretRange);

					if (caretPos >= 0)
						caretPos += this.CaretRange.Start + cache.EditInfo.GetNodeCaretStartPosition(node);

					return caretPos;
				}
			}

			return -1;
		}

		/// <summary>
		/// Moves a position out of a disallowed range. The position just before the range is tried
		/// first, then the range's End; if neither lies in validRange, -1 is returned. A position
		/// outside the disallowed range is returned unchanged.
		/// </summary>
		internal static int AdjustForDisallowedPositions(int pos, FormattedTextEditInfo.Range disallowedPositions, FormattedTextEditInfo.Range validRange)
		{
			if (disallowedPositions.Contains(pos))
			{
				pos = disallowedPositions.Start - 1;

				if (!validRange.Contains(pos))
					pos = disallowedPositions.End;

				if (!validRange.Contains(pos))
					pos = -1;
			}

			return pos;
		}

        #endregion // GetCaretPositionFromPoint

        #region GetCaretRect

        /// <summary>
        /// Asks for the caret rectangle only, passing an empty selection range.
        /// </summary>
        internal Rectangle GetCaretRect(PositionElementsCache cache, int caretPosition)
        {
            Rectangle selectionRect;
            Rectangle caretRect;
            this.GetCaretAndSelectionRects(cache, FormattedTextEditInfo.Range.Empty, caretPosition, out selectionRect, out caretRect);
            return caretRect;
        }

        #endregion // GetCaretRect

        #region GetSelectionRect

        /// <summary>
        /// Asks for the selection rectangle only, passing -1 so no caret is computed.
        /// </summary>
        internal Rectangle GetSelectionRect(PositionElementsCache cache, FormattedTextEditInfo.Range selectionRange)
        {
            Rectangle selectionRect;
            Rectangle caretRect;
            this.GetCaretAndSelectionRects(cache, selectionRange, -1, out selectionRect, out caretRect);
            return selectionRect;
        }

        #endregion // GetSelectionRect

        #region GetCaretAndSelectionRects

        /// <summary>
        /// Both rectangles are relative to this element's top-left and stay empty when the section
        /// has no caret range or there is no edit info.
        /// </summary>
        internal virtual void GetCaretAndSelectionRects(PositionElementsCache cache, FormattedTextEditInfo.Range selectionRange, int caretPosition, out Rectangle selectionRect, out Rectangle caretRect)
		{
			selectionRect = Rectangle.Empty;
			caretRect = Rectangle.Empty;

			// Do not draw anything if there is nothing to draw for. Check if EditInfo and/or CaretRange is default (this means that
			// there is nothing to draw for this node).
			FormattedTextEditInfo editInfo = cache.EditInfo;
			Rectangle rect = this.Rect;
			FormattedTextEditInfo.Range nodeCaretRange = this.CaretRange;
			if (null == editInfo || nodeCaretRange.IsEmpty)
			{
				return;
			}
			else
			{
				// Here, a selection marks the whole element only when it equals this section's
				// caret range exactly.
				if (nodeCaretRange.Equals(selectionRange))
					selectionRect = new Rectangle(0, 0, rect.Width, rect.Height);
				
				// Negative or disallowed caret positions leave the caret rectangle empty, while
				// any selection already found is kept.
				if (caretPosition < 0 || this.DisallowCaretPositions.Contains(caretPosition))
					return;
				
				// The caret is a 1-pixel-wide bar at the left edge for the range start, or at x
				// equal to Width for the range end; any other position gets no caret here.
				if (caretPosition == nodeCaretRange.Start)
				{
					caretRect = new Rectangle(0, 0, 1, rect.Height);
				}
				else if (caretPosition == nodeCaretRange.End)
				{
					caretRect = new Rectangle(rect.Width, 0, 1, rect.Height);
				}
			}
		}

        #endregion // GetCaretAndSelectionRects

        #region DisallowCaretPositions

        /// <summary>
        /// The base section disallows no caret positions.
        /// </summary>
        internal virtual FormattedTextEditInfo.Range DisallowCaretPositions { get { return FormattedTextEditInfo.Range.Empty; } }

        #endregion // DisallowCaretPositions

        #region ShouldDrawSelectedBackColor

        internal virtual bool ShouldDrawSelectedBackColor { get { return true; } }

        #endregion // ShouldDrawSelectedBackColor

        #region DrawSelectedBackColor

        /// <summary>
        /// Fills the selected area with the system highlight color. In semi-transparent mode, alpha
        /// level 150 is used so the content underneath still shows.
        /// </summary>
        internal void DrawSelectedRectHelper(ref UIElementDrawParams drawParams, bool semiTransparent)
        {
            Rectangle selectedRect = this.GetSelectedRectHelper();

            if (!selectedRect.IsEmpty)
            {
                drawParams.AppearanceData.BackColor = SystemColors.Highlight;
                
                if (semiTransparent)
                {
                    drawParams.AppearanceData.BackColorAlpha = Alpha.UseAlphaLevel;
                    drawParams.AppearanceData.AlphaLevel = 150;
                }

                drawParams.DrawBackColor(selectedRect);
            }
        }


        #endregion // DrawSelectedBackColor

        #region LineNumber

        internal int LineNumber { get { return this.lineNumber; } set { this.lineNumber = value; } }

        internal void ResetLineNumber() { this.lineNumber = 0; }

        #endregion // LineNumber

        #region ShouldDrawBackColor

        /// <summary>
        /// Resolved once per node and cached. The node is asked to resolve the back color, image
        /// and gradient properties, in the context of the parent section's node.
        /// </summary>
        internal bool ShouldDrawBackColor
        {
            get
            {
                if (DefaultableBoolean.Default == this.shouldDrawBackColor)
                {
                    AppearancePropFlags requestedProps =
                        AppearancePropFlags.BackColor |
                        AppearancePropFlags.ImageBackground |
                        AppearancePropFlags.BackColor2 |
                        AppearancePropFlags.BackGradientStyle |
                        AppearancePropFlags.BackHatchStyle;

                    AppearancePropFlags propsToResolve = requestedProps;

                    SectionUIElement parentSectionElem = this.ParentSectionElem;

                    AppearanceData appData = new AppearanceData();
                    this.Node.ResolveAppearance(ref appData, ref propsToResolve, this, null != parentSectionElem ? parentSectionElem.Node : null);

                    // If propsToResolve comes back equal to the requested set, no background
                    // property was resolved and the cache becomes False; any difference makes it
                    // True.
                    this.shouldDrawBackColor = requestedProps == propsToResolve ? DefaultableBoolean.False : DefaultableBoolean.True;
                }

                return DefaultableBoolean.True == shouldDrawBackColor;
            }
        }

        /// <summary>
        /// Lets callers override or clear the cached decision; setting Default forces a fresh
        /// resolution on the next read.
        /// </summary>
        internal void InternalSetShouldDrawBackColor(DefaultableBoolean val) { this.shouldDrawBackColor = val; }

        #endregion // ShouldDrawBackColor

        #region GetLineNumber

        /// <summary>
        /// Gets the line number that this section element belongs to.
        /// </summary>
        /// <returns></returns>
        public int GetLineNumber() { return this.LineNumber; }

        #endregion // GetLineNumber

        #endregion // Public and Internal Methods

        #region Base class overrides

        #region InitAppearance

        /// <summary>
        /// Called by the framework to allow the element to dynamically override the default AppearanceData settings
        /// </summary>
        /// <param name="appData">Reference to an AppearanceData structure that will receive the attribute values for the element</param>
        /// <param name="flags">Reference to a flags value that identifies which property values are not defaults</param>
        protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            // Appearance comes entirely from the node; without a node, the defaults are left
            // untouched.
            NodeBase node = this.Node;
            
            if (null != node)
                node.ResolveAppearance(ref appData, ref flags, this);
        }
        #endregion // InitAppearance

        #region BorderSides

        /// <summary>
        /// Test only related borderSides
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get
            {
                // The getter reads the node's resolved border sides, converted to Border3DSide;
                // the setter only forwards to the base class.
                return StyleInfo.ToBorder3DSide(this.Node.BorderSidesResolved);
            }
            set
            {
                base.BorderSides = value;
            }
        }
        #endregion

        #region BorderStyle

        /// <summary>
        /// Test only related border style.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.Node.BorderStyleResolved;
            }
            set
            {
                base.BorderStyle = value;
            }
        }
        #endregion

        #region DrawBackColor

        /// <summary>
        /// Overriden. Called to draw back color.
        /// </summary>
        /// <param name="drawParams">Draw params.</param>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // The base back color is painted only when the node resolves a background. The
            // selection highlight is then drawn opaquely on top.
            if (this.ShouldDrawBackColor)
                base.DrawBackColor(ref drawParams);

            if (this.ShouldDrawSelectedBackColor)
            {
                this.DrawSelectedRectHelper(ref drawParams, false);
            }
        }

        #endregion // DrawBackColor

        #region DrawImageBackground

        /// <summary>
        /// Overriden. Implements drawing of ImageBackgroung. Here we do not want to draw background image. 
        /// Null-impl't it.
        /// </summary>
        /// <param name="drawParams">Draw params.</param>
        protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
        {
            // Draw it only in derived classes that need it.
        }

        #endregion // DrawImageBackground

        #region PositionChildElements

        /// <summary>
        /// Overriden.
        /// </summary>
        protected override void PositionChildElements()
        {
            // This base section adds no child elements; it only updates the tooltip item for this
            // element.
            NodeToolTipItem.SetToolTipItem(this);
        }

        #endregion // PositionChildElements

        #region UIRole

        /// <summary>
        /// Gets the role of the element, using the link role when the section is inside an anchor.
        /// </summary>
        public override AppStyling.UIRole UIRole
        {
            get
            {
                NodeBase thisNode = this.Node;
                // A section whose node has a NodeAnchor ancestor uses the "Link" role; otherwise,
                // and when there is no node, the base role is used.
                bool inAnchor = null != thisNode ? null != thisNode.GetAncestor(typeof(NodeAnchor)) : false;
                return inAnchor ? this.GetUIRole("Link") : base.UIRole;
            }
        }

        #endregion // UIRole

        #endregion // Base class overrides
    }
    #endregion // SectionUIElement
}
