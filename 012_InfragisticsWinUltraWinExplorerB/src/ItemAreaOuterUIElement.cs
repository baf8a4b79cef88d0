namespace Infragistics.Win.UltraWinExplorerBar
{
	using System.Drawing;

	using Infragistics.Win;
	using Infragistics.Win.Layout;


	#region Outer Item Area UI Element

	/// <summary>
	/// A UIElement that represents the are around the items within a group (not the group connector area).
	/// </summary>
	public class ItemAreaOuterUIElement : UIElement
	{
		#region Member Variables

		
		/// <summary>
		/// Tracks whether the pointer is over this area. It is set and cleared in OnMouseEnter and
		/// OnMouseLeave and read through IsMouseOver.
		/// </summary>
		private bool isMouseOver = false;

		#endregion // Member Variables

		#region Constructor

		internal ItemAreaOuterUIElement(UIElement parent) : base(parent)
		{
		}

		#endregion // Constructor

		#region BorderStyle, BorderSides

		/// <summary>
		/// Determines the <see cref="P:Infragistics.Win.UIElement.BorderStyle"/> for this element. This is an overridable property.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.Group.SettingsResolved.BorderStyleItemArea; }
		}
		
		/// <summary>
		/// Specifies which borders are to be displayed for this element
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get { return System.Windows.Forms.Border3DSide.All; }
		}

		#endregion // BorderStyle, BorderSides

		#region InitAppearance

		/// <summary>
		/// Called to allow the element set it's own initial values to the appearance
		/// </summary>
		/// <param name="appearance">param to set values on</param>
		/// <param name="requestedProps">Specifies which properties are being requested</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Before the element is attached to a group and control, no appearance is resolved and
			// the caller's defaults stand.
			if ( null == this.Group || null == this.ExplorerBar )
				return;

			// Strip off contrast properties flags cause we always want to fallback on
			// group item area appearance if they are unresolved.
			// 
			requestedProps &= ~(AppearancePropFlags)0x3E00008;

			// Resolution is delegated to the group so that this element and InternalInitAppearance
			// share one rule.
			this.Group.ResolveOuterItemAreaAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region Invalidate
		/// <summary>
		/// Invalidates the associated UI element and repaints the associated UltraExplorerBar.
		/// </summary>
		public override void Invalidate()
		{
			base.Invalidate();

			// if the group has a container and we are invalidating a uielement dependant on selection state, then invalidate the container
			UltraExplorerBarGroup group = this.Group;
			// A group hosting a control draws part of itself through that control, so it must be
			// repainted along with this element.
			if (group.IsControlContainer && group.HasContainerControl() )
				group.Container.Invalidate();
		}

		#endregion Invalidate

		#region IsElementDrawn
		/// <summary>
		/// Indicates whether the element should be drawn.
		/// </summary>
		public override bool IsElementDrawn
		{
			get 
			{
				// SSP 2/11/03
				// Added animations support.
				//
				UltraExplorerBar expBar = this.ExplorerBar;
				// During an expand or collapse animation of the whole bar for this group, the
				// element is hidden until the animation is actually running, not while it is only
				// pending.
				if ( null != expBar && expBar.AnimationGroup == this.Group && !expBar.IsAnimationPending && 
					( UltraExplorerBar.AnimationTypes.ExplorerBarCollapse == expBar.AnimationType
					|| UltraExplorerBar.AnimationTypes.ExplorerBarExpand == expBar.AnimationType ) )
					return false;

				return base.IsElementDrawn;
			}
		}
		#endregion IsElementDrawn

		#region OnMouseEnter

		/// <summary>
		/// Fired when the cursor moves over the control
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			try
			{
				base.OnMouseEnter();
			}
			finally
			{
				// Set in finally so the state is recorded even if the base handler throws.
				this.isMouseOver = true;

				// Only invalidate if not animating, because that may lead to other invalidations.
				// Also only invalidate the child elements. SSP 2/11/03
				//
				if ( null != this.ExplorerBar && !this.ExplorerBar.IsAnimationActive )
					this.DirtyChildElements( true );
			}
		}
		#endregion OnMouseEnter

		#region OnMouseLeave
		/// <summary>
		/// Called when an element is no longer the active element for mouse events.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraExplorerBarGroup group = this.Group;

			// Without a group or control, the base handler is not called and the mouse-over flag
			// keeps its value.
			if ( null == group || null == group.ExplorerBar )
				return;

			try
			{
				base.OnMouseLeave();
			}
			finally
			{
				this.isMouseOver = false;
				
				// SSP 2/11/03
				// We need to invalidate the child elements because that's where the scroll buttons get
				// drawn and we want to invalidate them.
				//
				this.DirtyChildElements( true );
			}
		}
		#endregion OnMouseLeave

		#region UIRole 

		/// <summary>
		/// Gets/sets the UIRole for the element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				return StyleUtils.GetRole( this.ExplorerBar, StyleUtils.Role.GroupItemAreaOuter );
			}
		}

		#endregion // UIRole

		#region PositionChildElements

		/// <summary>
		/// Positions the element's child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;
			Rectangle middleRect = new Rectangle( 0, 0, 0, 0 );

			// Save off the current item area collection so we can retain
			// the middle item area element. This also prevents the need
			// to reallocate throughout the life of the control.
			//
			UIElementsCollection oldChildElements = this.ChildElements;
			// Clearing the collection makes the ChildElements access below start a fresh list.
			// Reusable elements are pulled out of the old one first.
			this.childElementsCollection = null;

			// Save off the current values of the flags that we need to
			// compare against to see if we need to reallocate ui elements.
			//
			UltraExplorerBar explorerBar = this.ExplorerBar;
			// Read once so that the middle-area shrink and the handle allocation agree within one
			// layout pass.
			bool navPaneDockedState = explorerBar.IsNavigationPaneCollapsed;

			ItemAreaMiddleUIElement middleUI = 
				(ItemAreaMiddleUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof( ItemAreaMiddleUIElement ), true );

			// 3/22/02 - SAB
			//
			// If the item area middle element doesn't exist then
			// allocate it
			//
			if ( null == middleUI )
			{
				middleUI = new ItemAreaMiddleUIElement( this );
			}

			// Remove the margins from the item area element.
			// 
			middleRect = UltraExplorerBarUtility.RectMinusMargins( rect, this.Group.SettingsResolved.ItemAreaOuterMargins );
			
			// When the pane is collapsed, the bottom strip is reserved for the resize handle. For
			// example, a 100-pixel-high middle area with a 10-pixel handle becomes 90 pixels high.
			if ( navPaneDockedState )
				middleRect.Height -= FlyoutResizeHandleUIElement.elementSize.Height;

			middleUI.Rect = middleRect;
			
			this.ChildElements.Add( middleUI );

			// SSP 5/28/02
			// If the nav-pane is docked then allocate and add the flyout resize handle.
			//
			if ( navPaneDockedState )
			{
				FlyoutResizeHandleUIElement flyoutResizeHandle = null;

				if ( null == ( flyoutResizeHandle = UIElement.ExtractExistingElement( oldChildElements, typeof( FlyoutResizeHandleUIElement ), true ) as FlyoutResizeHandleUIElement ) )
				{
					// Alllocate the flyout resize handle ui element.
					//
					flyoutResizeHandle = new FlyoutResizeHandleUIElement( this );
				}
				else
				{
					// A reused handle is reinitialized so state from the previous layout does not
					// carry over.
					flyoutResizeHandle.Initialize( );
				}
				
				Rectangle flyoutResizeHandleRect = rect;
				Size elementSize = FlyoutResizeHandleUIElement.elementSize;

				// The handle is anchored to the bottom-right corner of the inner rect, taken
				// before the margins are removed, so it can overlap the margin area.
				flyoutResizeHandleRect.Y = rect.Bottom - elementSize.Height;
				flyoutResizeHandleRect.X = rect.Right - elementSize.Width;
				flyoutResizeHandleRect.Size = elementSize;

				flyoutResizeHandle.Rect = flyoutResizeHandleRect;
				
				this.ChildElements.Add( flyoutResizeHandle );
			}
		}
		#endregion // PositionChildElements


		#region Group
		/// <summary>
		/// Returns a reference to the group.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get 
			{
				// The group comes from the parent element. Under any other parent this returns
				// null, and the null-guarded members then do nothing.
				GroupUIElement parentUIElement = this.parentElement as GroupUIElement;

				return null != parentUIElement ? parentUIElement.Group : null;
			}
		}
		#endregion // Group

		#region ExplorerBar
		/// <summary>
		/// Returns a reference to the UltraExplorerBar object.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				if ( null == this.Group || null == this.Group.ExplorerBar )
					return null;

				// This returns the hosting control, not Group.ExplorerBar. The group check only
				// ensures a group is attached first.
				return this.ControlElement.UltraControl as UltraExplorerBar;
			}
		}
		#endregion // ExplorerBar

		#region IsMouseOver

		internal bool IsMouseOver
		{
			get
			{
				return this.isMouseOver;
			}
		}

		#endregion // IsMouseOver

		// SSP 10/20/03
		// Added an internal accessor for InitAppearance method which calls the group's ResolveOuterItemAreaAppearance
		// method.
		// 
		internal void InternalInitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// This lets group code resolve this element's appearance with the same flag stripping
			// as in painting.
			this.InitAppearance( ref appearance, ref requestedProps );
		}
		
	}

	#endregion // Outer Item Area UI Element
}
