using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation;
using System.Windows.Automation.Provider;
using RibbonStyle = Infragistics.Win.UltraWinForm.RibbonStyle;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Represents a visual element (child element) of a <see cref="Ribbon"/> that represents the content area of an individual <see cref="RibbonTab">ribbon tab</see>.
	/// </summary>
	/// <remarks>
	/// <p class="body"><see cref="RibbonAreaUIElement"/> can contain multiple instances of <see cref="RibbonTabPageUIElement"/> but only one is visible at a time.</p>
	/// <p class="body">One or more element types may be the parent of an instance of this element type. See <see cref="UIElement"></see> for a list of other standard element properties and facilities.</p>
	/// </remarks>
	public class RibbonTabPageUIElement : UIElement
	{
		#region Private Vars

		/// <summary>
		/// Child elements are created lazily and reused across layouts so their state survives
		/// repeated PositionChildElements calls.
		/// </summary>
		private RibbonPagerAreaUIElement pagerAreaElement = null;
		private RibbonGroupAreaUIElement groupAreaElement = null;

		/// <summary>
		/// A non-null agent means this page is shown for a single group's menu rather than as a
		/// normal tab page; it removes the border and supplies the group context and layout.
		/// </summary>
		private RibbonGroupMenuAgent groupMenuAgent = null;

		// Keeping a reference to the RibbonTab in the UIElement makes a convenient context
		// for the UIRole data.
		private RibbonTab tab = null;

		#endregion //Private Vars

		#region Constructor and Init

		internal RibbonTabPageUIElement( UIElement parent )
			: base( parent )
		{
		}

		internal void Initialize( RibbonTab tab )
		{
			this.Initialize( tab, null );
		}

		internal void Initialize( RibbonTab tab, RibbonGroupMenuAgent groupMenuAgent )
		{
			// PrimaryContext and tab are set together so GetContext and the tab-based members
			// agree.
			this.PrimaryContext = this.tab = tab;
			this.groupMenuAgent = groupMenuAgent;
		}

		#endregion //Constructor and Init

		#region GroupAreaElement

		internal RibbonGroupAreaUIElement GroupAreaElement
		{
			get
			{
				// Needs PagerAreaElement first, because the group area is parented to the pager's
				// content area.
				if ( this.groupAreaElement == null )
					this.groupAreaElement = new RibbonGroupAreaUIElement( this.PagerAreaElement.ContentAreaElement, this.tab );

				return this.groupAreaElement;
			}
		}

		#endregion //GroupAreaElement

		#region PagerAreaElement

		internal RibbonPagerAreaUIElement PagerAreaElement
		{
			get
			{
				if ( this.pagerAreaElement == null )
					this.pagerAreaElement = new RibbonPagerAreaUIElement( this, this.Ribbon );

				return this.pagerAreaElement;
			}
		}

		#endregion //PagerAreaElement

		#region Ribbon

		/// <summary>
		/// Falls back to a parent element's Ribbon context when no tab has been set through
		/// Initialize.
		/// </summary>
		private Ribbon Ribbon
		{
			get
			{
				Ribbon ribbon = this.tab != null
					? this.tab.Ribbon
					: null;

				if ( ribbon == null )
					ribbon = base.GetContext( typeof( Ribbon ), true ) as Ribbon;

				return ribbon;
			}
		}

		#endregion //Ribbon

		#region BorderSides

		/// <summary>
		/// Returns the sides where borders are displayed.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				Ribbon ribbon = this.Ribbon;
				if ( ribbon != null && !Infragistics.Win.Utilities.IsHighContrast )
				{
					// Only Scenic changes the sides, limiting the border to the top; Fluent and
					// the other styles use the base sides.
					switch ( ribbon.Style )
					{
						case RibbonStyle.Fluent:
							break;
						case RibbonStyle.Scenic:
							return Border3DSide.Top;
						case RibbonStyle.Office2010:
						case RibbonStyle.Office2013:
							return base.BorderSides;
					}
				}

				return base.BorderSides;
			}
		}

		#endregion //BorderSides

		#region BorderStyle

		/// <summary>
		/// Returns or sets the resolved border style of the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is called by the shared draw layer when it needs to determine the actual border style of an element.
		/// </p>
		/// <p class="body">
		/// Since the Ribbon dictates its own border style this member traps the problem of the system resolving element borders that weren’t specified by the user.
		/// </p>
		/// <seealso cref="UIElement.BorderStyle"/>
		/// </remarks>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Pages shown for a group menu are drawn without a border whatever the ribbon
				// metrics say.
				if ( this.groupMenuAgent != null )
					return UIElementBorderStyle.None;

				Ribbon ribbon = this.Ribbon;

				if ( ribbon != null )
					return ribbon.Metrics.TabPageBorderStyle;

				return base.BorderStyle;
			}
			set
			{
				// The border style always comes from the ribbon metrics, so assigning it is
				// rejected.
				throw new NotSupportedException();
			}
		}

		#endregion //BorderStyle

		#region ClipSelf

		/// <summary>
		/// Returns a boolean value indicating whether the element should clip the draw buffers to its region when being drawn.
		/// </summary>
		/// <remarks>
		/// <p class="note">
		/// <b>Note:</b><br /> The draw buffers are clipped such that the element, and any child elements, will draw only within the boundaries of its region. Any drawing performed by the element that is outside of the element’s region will be removed.
		/// </p>
		/// </remarks>
		/// <returns>A boolean indicating whether the element should clip the draw buffers to its region when being drawn.</returns>
		protected override bool ClipSelf
		{
			get
			{
				// Clipping is needed only for rounded borders, so children do not paint past the
				// curved corners.
				return DrawUtility.IsRoundedBorderStyle(this.BorderStyle);
			}
		}

		#endregion //ClipSelf

		#region DrawBackColor

		/// <summary>
		/// Draws the backcolor interior of the element.
		/// </summary>
		/// <param name="drawParams">An <see cref="UIElementDrawParams"/> structure used when drawing an element.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			// The base fill is drawn first; the contextual tint is layered on top as a translucent
			// gradient.
			base.DrawBackColor( ref drawParams );

			if ( Infragistics.Win.Utilities.IsHighContrast )
				return;

			Ribbon ribbon = this.tab != null ? this.tab.Ribbon : null;
			UltraToolbarsManager toolbarsManager = drawParams.ControlElement.UltraControl as UltraToolbarsManager;

			// The tint is applied only to Office2007 pages of tabs in a contextual group, and only
			// when that tab is selected.
			if ( ribbon != null && toolbarsManager != null && this.tab.ContextualTabGroup != null && toolbarsManager.StyleResolved == ToolbarStyle.Office2007 )
			{
				if ( ( ribbon.TabProvider.GetTabItemState( this.tab ) & Infragistics.Win.UltraWinTabs.TabState.Selected ) != 0 )
				{
					Rectangle rect = drawParams.Element.Rect;

					AppearanceData appearance = new AppearanceData();
					AppearancePropFlags flags = AppearancePropFlags.BackColor;
					this.tab.ContextualTabGroup.ResolveCaptionAppearance( ref appearance, ref flags );

					Color backColor1 = DrawUtility.LightLight( appearance.BackColor );
					// Each channel is averaged with white, so a lightened red of 200 becomes (200
					// + 255) / 2 = 227, keeping the original alpha.
					Color backColor1b = Color.FromArgb( backColor1.A, ( backColor1.R + 255 ) / 2, ( backColor1.G + 255 ) / 2, ( backColor1.B + 255 ) / 2 );

					Color backColor2 = backColor1b;
					Color backColor3 = Color.Transparent;

					using ( LinearGradientBrush brush = new LinearGradientBrush( rect, backColor2, backColor3, LinearGradientMode.Vertical ) )
					{
						Blend blend = new Blend( 4 );

						// The gradient fades quickly: 75% of the way to transparent within the top
						// 8% of the height and 95% by the middle, so the tint shows mostly at the
						// top edge.
						blend.Factors = new float[] { 0f, .75f, .95f, 1f };
						blend.Positions = new float[] { 0f, .08f, .5f, 1f };

						brush.Blend = blend;

						drawParams.Graphics.FillRectangle( brush, rect );
					}
				}
			}
		}

		#endregion //DrawBackColor

		#region DrawBorders

		/// <summary>
		/// Overridden. Draws the borders of the element. Only visible when the style is 'Scenic' or 'Office2010' and 
		/// is currently contained within a <see cref="ContextualTabGroup"/>.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBorders( ref UIElementDrawParams drawParams )
		{
			Ribbon ribbon = this.Ribbon;
			// Uses the ribbon's selected tab, not this page's tab, to decide whether contextual
			// borders apply.
			RibbonTab tab = ribbon != null ? ribbon.SelectedTab : null;
			ContextualTabGroup contextTab = tab != null ? tab.ContextualTabGroup : null;
			if ( contextTab != null &&
				(ribbon.Style == RibbonStyle.Scenic || ribbon.Style == RibbonStyle.Office2010 )
				&& !Utilities.IsHighContrast )
			{
				UIElementBorderStyle borderStyle = this.BorderStyle;
				// The bottom edge uses the normal border color, while the top edge takes the
				// contextual group's own color.
				drawParams.DrawBorders( borderStyle, Border3DSide.Bottom, this.Rect );
				drawParams.DrawBorders( borderStyle,
					Border3DSide.Top,
					contextTab.GetScenicTabPageBorderColor(),
					this.Rect, drawParams.InvalidRect );
			}
			else
				base.DrawBorders( ref drawParams );
		}
		#endregion //DrawBorders

		#region GetContext

		/// <summary>
		/// Overridden. Returns the context associated with a give type and optionally considers the parent element's contexts.
		/// </summary>
		/// <param name="type">The type whose context is being requested.</param>
		/// <param name="checkParentElementContexts">If true the the parent element chain will be investigated for a parent element with a primary context that matches the type.</param>
		/// <returns>An object that represents the context.</returns>
		/// <remarks>
		/// <p class="body">
		/// This method can be used to request a context from an element other than the primary context of an element returned by <see cref="UIElement.GetContext()"/>. 
		/// </p>
		/// <p class="body">
		/// You can retrieve a <b>Context</b> of the specified type by calling the <see cref="UIElement.GetContext()">GetContext</see> method. If the <i>checkParentElementContexts</i> is true, and the specified <b>Context</b> isn’t found on the current element, the method searches the chain of parent objects until it finds a <b>UIElement</b> with a <b>Context</b> of the specified type, or reaches an element with no parent.
		/// </p>
		/// </remarks>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// IsAssignableFrom lets requests for Ribbon or any of its base types resolve to this
			// page's ribbon before the parent chain is searched.
			if ( type != null && type.IsAssignableFrom( typeof( Ribbon ) ) )
				return this.Ribbon;

			// Group requests are answered by the menu agent only when the page shows a group menu;
			// otherwise they fall through to the base lookup.
			if ( type != null && type.IsAssignableFrom( typeof( RibbonGroup ) ) && this.groupMenuAgent != null )
				return this.groupMenuAgent.Group;

			return base.GetContext( type, checkParentElementContexts );
		}

		#endregion //GetContext

		#region InitAppearance

		/// <summary>
		/// Returns or sets the AppearanceData used to draw this element.
		/// </summary>
		/// <param name="appearance">An <see cref="AppearanceData"/> structure to contain the property settings.</param>
		/// <param name="requestedProps">A combination of <see cref="AppearancePropFlags"/> indicating all of the individual properties.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Ribbon ribbon = this.Ribbon;

			// Ribbon resolution runs first so the base only fills properties the ribbon left
			// unresolved.
			if ( ribbon != null )
				ribbon.ResolveTabClientAreaAppearance( this.tab, ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Called to position the child elements of this element. Used by layout engines that require manual
		/// positioning of child elements.
		/// </summary>
		/// <seealso cref="RectInsideBorders"/>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;

			// Children are rebuilt on every layout; the early returns below leave the page with no
			// children.
			this.ChildElements.Clear();

			// Returns only when both width and height are non-positive; a page with just one zero
			// extent still lays out.
			if ( rect.Height <= 0 && rect.Width <= 0 )
				return;

			RibbonTab tab = this.tab;
			RibbonTabPageLayoutItem tabLayout = this.groupMenuAgent != null 
				? this.groupMenuAgent.TabLayout 
				: this.tab != null 
					? this.tab.Layout 
					: null;
			Ribbon ribbon = tab != null ? tab.Ribbon : null;

			// The group area is initialized even without a tab, so it never keeps a stale tab.
			this.GroupAreaElement.Initialize( tab, tabLayout );

			if ( tab == null )
				return;

			// Cache the width needed given the specified height.
			tabLayout.SetCurrentExtent( rect.Width );

			// The minimum width after setting the current extent is used; the preferred width
			// replaces it only when there is spare room, and never beyond the available width.
			int width = ( (Infragistics.Win.Layout.ILayoutItem)tabLayout ).MinimumSize.Width;

			if ( width < rect.Width )
			{
				// Use the preferred width to make sure they are aligned
				width = Math.Min( rect.Width, ( (Infragistics.Win.Layout.ILayoutItem)tabLayout ).PreferredSize.Width );
			}

			// Adds the border thickness back, because the group area rect is placed from
			// this.Rect.X and includes the border space.
			width += this.Rect.Width - rect.Width;

			this.PagerAreaElement.Initialize( this.Ribbon );
			// rectValue is the full element rect including borders, so the pager covers the whole
			// page.
			this.PagerAreaElement.Rect = this.rectValue; // Use the full size (e.g. including the borders).
			this.GroupAreaElement.Rect = new Rectangle( this.Rect.X, rect.Y, width, rect.Height );

			this.PagerAreaElement.ScrollHandler = ribbon != null
				? ribbon.ScrollPositionChangedCallback
				: null;

			// ribbon is not null-checked here, unlike the scroll handler above.
			this.PagerAreaElement.Position = ribbon.CurrentGroupAreaScrollPosition;
			this.PagerAreaElement.ContentElement = this.GroupAreaElement;

			// Update the last position so that it reflects the position of the RibbonGroupAreaUIElement instead of the RibbonTabPageLayoutItem which is
			// the parent layout item for the group area (e.g. is positioned around it).
			tabLayout.LastPosition = this.GroupAreaElement.RectInsideBorders;

			if ( ribbon != null && ( ribbon.Style == RibbonStyle.Scenic || ribbon.Style == RibbonStyle.Office2010 ) )
			{
				// Scenic and Office2010 force a rounded region on the pager whatever this page's
				// own border style is.
				this.PagerAreaElement.BorderStyleRegion = UIElementBorderStyle.Rounded1;
			}
			else
			{
				this.PagerAreaElement.BorderStyleRegion = this.BorderStyle;
			}

			this.ChildElements.Add( this.PagerAreaElement );
		}

		#endregion //PositionChildElements

		#region Region

		/// <summary>
		/// Returns a region that specifies the clipping area (or hit-test area) of the element. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns the clipping area or hit-test area as a region. The clipping area is used to determine the area of the element that is drawn. When clipping is enabled for an element, the shared draw layer calls the element's Region property and uses it as a clip region on the parent buffer before drawing. The value of the ClipSelf property is used to determine whether an element region is used as a clip region.
		/// </p>
		/// <p class="note">
		/// <b>Note:</b> 
		/// The coordinates used by the element are relative to the upper-left corner of its Rect. If you override this property, you need to offset the coordinates of your custom Region to make them relative to the upper-left of the element.
		/// </p>
		/// </remarks>
		public override System.Drawing.Region Region
		{
			get
			{
				// Use the DrawUtility method for this purpose instead of 
				// ourself to guaranteed things are in agreement.
				//
				Rectangle rect = this.Rect;
				// The region uses the same helper and border style as drawing, so hit testing and
				// clipping match the drawn shape.
				return DrawUtility.CreateBorderRegion( rect, this.BorderStyle );
			}
		}

		#endregion Region

		#region UIRole

		// Added to allow the RibbonTab.UIRole to be returned for this element
		//
		/// <summary>
		/// Returns the UIRole for this element.
		/// </summary>
		public override AppStyling.UIRole UIRole
		{
			get
			{
				Ribbon ribbon = this.Ribbon;

				if ( ribbon == null )
					return null;

				UltraToolbarsManager manager = ribbon.ToolbarsManager;

				if ( manager == null )
					return null;

				// A minimized ribbon shows the page as a drop-down, so it takes the drop-down role
				// instead of the normal tab page role.
				if ( ribbon.IsMinimized_Legacy )
					return StyleUtils.GetRole( manager, StyleUtils.Role.RibbonTabPageDropDown );

				return StyleUtils.GetRole( manager, StyleUtils.Role.RibbonTabPage );
			}
		}

		#endregion //UIRole

		#region UIAutomation

		/// <summary>
		/// Returns true.
		/// </summary>
		public override bool IsUiaDelegatingElement
		{
			get
			{
				// The page takes part in UI automation only by delegating to its children, not as
				// its own node.
				return true;
			}
		}
		#endregion //UIAutomation
	}
}
