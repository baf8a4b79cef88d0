using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinExplorerBar;


using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UIElement derived class that holds the group elements of the explorer bar.
	/// </summary>
	public class GroupAreaUIElement : UIElement
	{
		// We needed a way to preserve the child elements colleciton instead of wiping
		// it out in positionchildelements. This is because in expanding/collapsing
		// a group, we only need to reposition some of the groups depending on whether
		// the group being expanded or collapsed is before or after the scoll position.
		// So, preserving some elements in the child elements collection is benifitial
		// in terms of performance and also it makes the animations smoother as we don't
		// need to create and destroy and create gui elements.
		// 
		private bool preserveChildElementsCollection = false;

        internal static readonly int HORIZONTAL_COLUMN_SPACING = 8;

        /// <summary>
        /// Initializes a new instance of GroupAreaUIElement.
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public GroupAreaUIElement( UIElement parent ) : base( parent ) { }

		#region ClipChildren, ClipSelf

		/// <summary>
		/// Indicates whether  to clip the child elements to this  area.
		/// </summary>
		protected override bool ClipChildren
		{
			get 
			{ 
				// Always clip the child elements i.e. the group headers and group 
				// area background.
				// 
				return true;
			}
		}

		/// <summary>
		/// Indicates whether  area should itself be clipped by its parent area or not.
		/// </summary>
		protected override bool ClipSelf 
		{ 
			get 
			{ 
				// Always clip the child elements i.e. the group headers and group 
				// area background.
				// 
				return true;
			}
		}

		#endregion // ClipChildren, ClipSelf

		#region DrawBackColor

		/// <summary>
		/// For drawing the back color. Don't need it since the the group areas cover the entire area.
		/// </summary>
		/// <param name="drawParams">Draw parameters.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion // DrawBackColor

		#region InitAppearance

		/// <summary>
		/// Called to init the appearance.
		/// </summary>
		/// <param name="appearance">Appearance to init.</param>
		/// <param name="requestedProps">Properties to resolve.</param>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			if ( null == this.ExplorerBar )
				return;

			this.ExplorerBar.ResolveAppearance( ref appearance, ref requestedProps );				
		}

		#endregion // InitAppearance

		#region OnAfterDraw

		/// <summary>
		/// Called after the ui element has been drawn.
		/// </summary>
		/// <param name="defaultDrawParams"></param>
		protected override void OnAfterDraw( ref UIElementDrawParams defaultDrawParams )
		{
			// Container controls are shown or hidden here, after drawing, according to whether
			// their group currently has an element.
			bool isDesignTime = this.ExplorerBar.IsDesignMode;

			AutoScrollStyle autoScrollStyle = this.ExplorerBar.AutoScrollStyleResolved;

			foreach ( UltraExplorerBarGroup group in this.ExplorerBar.Groups )
			{
				// Support for providing the container controls dynamically depending
				// on which group is expanded and collapsed.
				// 
				if ( group.IsControlContainer )
				{
					// Hide the container controls of the collapsed controls.
					UIElement groupElem = UltraExplorerBarUtility.GetGroupUIElement( group );

					// NOTE: If groupElem is not null, then we just need to do absolutely
					// nothing.
					// 
					if ( null == groupElem && ! isDesignTime )
					{
						// In auto scroll both and horizontal scroll modes, groups need to 
						// be first expanded and only then the container control made visible.
						// 
						if ( AutoScrollStyle.BringActiveControlIntoView == autoScrollStyle 
							|| ! group.ExpandedResolved )
						{
							// It doesn't even have to be a control container group.
							group.SetContainerControlVisibleStatus( false );
						}
						else if ( null != group.Container )
						{
							// The control is kept visible but parked at the hidden location, so it
							// is already shown when the group scrolls into view.
							group.SetContainerControlVisibleStatus( true );

							group.Container.Location = UltraExplorerBar.HiddenContainerControlLocation;
						}
					}

					// At design time the container is parked or hidden without changing its
					// visibility status in the other modes.
					if ( null == groupElem && isDesignTime && null != group.Container )
					{
						if ( AutoScrollStyle.BringActiveControlIntoView != autoScrollStyle )
							group.Container.Location = UltraExplorerBar.HiddenContainerControlLocation;
						else
							group.SetContainerControlVisibleStatus( false );
					}

					// Invalidate the controls when all container controls need a refresh or
					// when the group's container control needs one.
					// 
					if ( this.ExplorerBar.AllContainerControlsNeedRefresh || group.ContainerControlNeedsRefresh )
					{
						// This assumes that a control container group has a non-null Container
						// whenever a refresh is flagged.
						group.Container.Invalidate( );
						group.ContainerControlNeedsRefresh = false;
					}
				}
			}

			// The global refresh flag is reset only after every group has been processed in this
			// pass.
			this.ExplorerBar.AllContainerControlsNeedRefresh = false;
		}

		#endregion // OnAfterDraw

		#region OnMouseUp

		/// <summary>
		/// Called to when a mouse up occurs on the element.
		/// </summary>
		/// <param name="e">MouseEventArgs instance containing the event data.</param>
		/// <returns>True if the action was performed. This commonly closes dropdowns.</returns>
		protected internal override bool OnMouseUp( MouseEventArgs e )
		{
			// A right click that reaches the area itself, outside any group, shows the general
			// context menu and consumes the event.
			if ( 0 != ( MouseButtons.Right & e.Button ) && ! this.ExplorerBar.IsDesignMode )
			{
				// Invoke the group context menu if none of the groups is hot.
				// 
				this.ExplorerBar.ShowOtherContextMenu( );
				return true;
			}

			return base.OnMouseUp( e );
		}

		#endregion // OnMouseUp

		#region UIRole	
	
		/// <summary>
		/// Returns the UIRole associated with this element.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{
			get 
			{				
				return StyleUtils.GetRole( this.ExplorerBar, StyleUtils.Role.ControlArea );
			}
		}
		#endregion //UIRole

		#region ExplorerBar

		/// <summary>
		/// Returns the Control as an UltraExplorerBar.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				return this.Control as UltraExplorerBar;
			}
		}

		#endregion // ExplorerBar

		#region PositionChildElements

		/// <summary>
		/// Called to position the elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// Don't position elements while an animation is active.
			// 
			if ( this.ExplorerBar.IsAnimationActive )
				return;

            // The old collection is captured before the field is cleared below, so existing
            // elements can still be extracted and reused rather than recreated.
            UIElementsCollection oldElements = this.ChildElements;            

			// Preserve the child elements collection while an animation is pending
			// in the explorer bar style.
			// 
			this.preserveChildElementsCollection = this.ExplorerBar.IsAnimationPending
				&& this.ExplorerBar.IsExplorerBarStyle;
			// Clearing the collection makes the style-specific passes rebuild the children from
			// scratch, pulling reusable elements out of oldElements.
			if ( ! this.preserveChildElementsCollection )
				this.childElementsCollection = null;
            
			// If there are no groups then return back.
			// 
			if ( this.ExplorerBar.Groups.Count == 0 )
				return;

			// Any visible group with a non-positive virtual width, while the inner width is
			// positive, marks the cached positions dirty; one such group is enough, hence the
			// break.
			foreach ( UltraExplorerBarGroup group in this.ExplorerBar.VisibleGroupsManager.VisibleGroups )
			{				
				int areaWidth = this.ExplorerBar.Width;
				// Example: a 100 pixel wide bar with 4 pixel left and right margins leaves an
				// inner width of 92.
				int innerAreaWidth = areaWidth - ( this.ExplorerBar.MarginsResolved.Right + this.ExplorerBar.MarginsResolved.Left );

				// due to margin we may have a situation where the inner area width becomes invalid
				// (even after accounting for the minimum widths and such) because the control is 
				// too small to hold things normally
				// in that case do not draw anything
				if ( innerAreaWidth > 0 )
				{
					if ( group.VirtualRect.Width <= 0 )
					{
						// Invalidate positions of any cached group headers.
						// 
						this.ExplorerBar.VisibleGroupsManager.GroupPositionsDirty = true;
						break;
					}
				}
			}

			if ( this.ExplorerBar.IsExplorerBarStyle || this.ExplorerBar.IsVisualStudio2005ToolboxStyle )
				this.PositionChildElementsExplorerBar( oldElements );
			else if ( this.ExplorerBar.IsOutlookNavigationPaneStyle )
				this.PositionChildElementsOutlookNavigationPane( oldElements );
			else
				this.PositionChildElementsListbar( oldElements );

			// Draw a red horizontal or vertical line indicating the position in which
			// the dragged group will be dropped.
			//
			if ( this.ExplorerBar.isInDragOperation )
			{
				// This runs after the style-specific pass, so the highlight is added last and
				// draws over the group elements.
				ArrayList children = this.ChildElements;

				for ( int i = 0; i < children.Count; i++ )
				{
					GroupUIElement gne = children[i] as GroupUIElement;

					if ( null != gne && gne.Group.IsDropHighlightGroup )
					{
						// Each drop-highlight group pulls the next remaining highlight element
						// from oldElements, so more than one highlight group yields more than one
						// marker.
						GroupDropHighlightUIElement gduie = UIElement.ExtractExistingElement( oldElements, 
							typeof( GroupDropHighlightUIElement ), true ) as GroupDropHighlightUIElement;

						if ( null == gduie )
							gduie = new GroupDropHighlightUIElement( this, gne );
						else
							gduie.Initialize( gne );
					
						this.ChildElements.Add( gduie );
					}
				}
			}
        }

		private void PositionChildElementsExplorerBar( UIElementsCollection oldElements )
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;

			UltraExplorerBar explorerBar = this.ExplorerBar;
			foreach ( UltraExplorerBarGroup group in explorerBar.VisibleGroupsManager.VisibleGroups )
			{					
				Rectangle rect = group.VirtualRect;
				// Maps the group's virtual top into element coordinates. Example: virtual top 200,
				// scroll 150, inner top 2, top margin 5 gives Y = 57.
				rect.Y = rect.Top - this.ExplorerBar.ScrollPosition + rectInsideBorders.Top + this.ExplorerBar.MarginsResolved.Top;

				// Groups overlapping the visible area always get an element. While the collection
				// is preserved, groups below the bottom are kept as well, so an animation can
				// slide them in without new elements.
				if ( ( this.preserveChildElementsCollection && rect.Top > rectInsideBorders.Bottom ) 
					|| ( rect.Top <= rectInsideBorders.Bottom && rect.Bottom >= rectInsideBorders.Top ) )
				{
					GroupUIElement gue = this.GetGroupUIElement( oldElements, group );
					gue.Rect = rect;
					// With a preserved collection the element may already be a child, and adding
					// it again would duplicate it.
					if ( ! this.ChildElements.Contains( gue ) )
						this.ChildElements.Add( gue );
				}
			}
		}

		private void PositionChildElementsListbar( UIElementsCollection oldElements )
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;

			UltraExplorerBar explorerBar = this.ExplorerBar;
			// In the Office2000 toolbox style the headers are pushed down by one extra pixel.
			int itemSpaceTaken = 0;
			if ( explorerBar.IsViewStyleOffice2000 && explorerBar.Style == UltraExplorerBarStyle.Toolbox )
			{
				itemSpaceTaken = 1;
			}			

			// Forward pass: lays out headers from the top down to and including the selected
			// group.
			foreach ( UltraExplorerBarGroup group in explorerBar.VisibleGroupsManager.VisibleGroups )
			{					
				// The groups within the VisibleGroupsManager can be invalid. So check
				// whether the group is Empty or not.
				// 
				if ( Rectangle.Empty == group.VirtualRect )
					break;

				GroupUIElement gue = UIElement.ExtractExistingElement( oldElements, 
					typeof( GroupUIElement ), true ) as GroupUIElement;
				if ( null == gue )
					gue = new GroupUIElement( this, group );
				else
					gue.InitializeElement( group );
				
				Rectangle rect = group.VirtualRect;					
				rect.Offset( rectInsideBorders.Left + this.ExplorerBar.MarginsResolved.Left, 
					rectInsideBorders.Top + itemSpaceTaken + this.ExplorerBar.MarginsResolved.Top );
				gue.Rect = rect;

                this.ChildElements.Add( gue );

                // Groups after the selected one are handled by the reverse pass below.
                if ( group.Selected )
					break;
			}

			// Reverse pass: lays out headers from the bottom up, stopping before the selected
			// group so it is never added twice.
			for ( int i = explorerBar.VisibleGroupsManager.VisibleGroups.Count - 1; i > -1; i-- )
			{
				UltraExplorerBarGroup group = explorerBar.VisibleGroupsManager.VisibleGroups[i]
					as UltraExplorerBarGroup;

				// The groups within the VisibleGroupsManager can be invalid. So check
				// whether the group is Empty or not.
				// 
				if ( Rectangle.Empty == group.VirtualRect || group.Selected )
					break;

				GroupUIElement gue = UIElement.ExtractExistingElement( oldElements, 
					typeof( GroupUIElement ), true ) as GroupUIElement;

				if ( null == gue )
					gue = new GroupUIElement( this, group );
				else
					gue.InitializeElement( group );
				
				Rectangle rect = group.VirtualRect;
				rect.Offset( rectInsideBorders.Left + this.ExplorerBar.MarginsResolved.Left,
					rectInsideBorders.Top + itemSpaceTaken + this.ExplorerBar.MarginsResolved.Top );
				gue.Rect = rect;

                this.ChildElements.Add( gue );

                if ( group.Selected )
					break;
			}
		}

		// Handled the new OutlookNavPane style.
		//
		private void PositionChildElementsOutlookNavigationPane( UIElementsCollection oldElements )
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;
			UltraExplorerBar explorerBar = this.ExplorerBar;
			Rectangle rect = Rectangle.Empty;

			// Only the selected group gets a group element in this style; the other headers are
			// placed inside the navigation area element.
			if ( null != explorerBar.SelectedGroup 
				// If the selected group is invisible then it won't have an element because
				// we use the visible groups manager to figure out the visible groups and if
				// a group is invisible it doesn't end up in that collection.
				// 
				&& explorerBar.SelectedGroup.VisibleResolved )
			{
				GroupUIElement gue = UIElement.ExtractExistingElement( oldElements,
					typeof( GroupUIElement ), true ) as GroupUIElement;

				if ( null == gue )
					gue = new GroupUIElement( this, explorerBar.SelectedGroup );
				else
					gue.InitializeElement( explorerBar.SelectedGroup );

				rect = explorerBar.SelectedGroup.VirtualRect;
				rect.Offset( rectInsideBorders.Left + explorerBar.MarginsResolved.Left,
					rectInsideBorders.Top + explorerBar.MarginsResolved.Top );
				gue.Rect = rect;

				this.ChildElements.Add( gue );
			}

			NavigationSplitterBarUIElement splitterElem = UIElement.ExtractExistingElement( oldElements, typeof( NavigationSplitterBarUIElement ), true ) as NavigationSplitterBarUIElement;
			if ( null == splitterElem )
				splitterElem = new NavigationSplitterBarUIElement( this );
			rect = rectInsideBorders;
			rect.X += explorerBar.MarginsResolved.Left;
			// The splitter sits directly under the current group area, inside the top margin.
			rect.Y += explorerBar.Metrics.NavigationPane.CurrentGroupAreaHeight + explorerBar.MarginsResolved.Top;
			rect.Height = explorerBar.Metrics.NavigationPane.SplitterHeight;
			rect.Width -= explorerBar.MarginsResolved.Left + explorerBar.MarginsResolved.Right;
			splitterElem.Rect = rect;
			this.ChildElements.Add( splitterElem );

			NavigationAreaUIElement navAreaElem = UIElement.ExtractExistingElement( oldElements, typeof( NavigationAreaUIElement ), true ) as NavigationAreaUIElement;
			if ( null == navAreaElem )
				navAreaElem = new NavigationAreaUIElement( this );

			rect = rectInsideBorders;
			rect.X += explorerBar.MarginsResolved.Left;
			// The navigation area starts below the group area and the splitter. Its height is the
			// header area plus the overflow button area.
			rect.Y += explorerBar.MarginsResolved.Top + explorerBar.Metrics.NavigationPane.CurrentGroupAreaHeight
				+ explorerBar.Metrics.NavigationPane.SplitterHeight;
			rect.Height = explorerBar.Metrics.NavigationPane.NavigationGroupHeaderAreaHeight
				+ explorerBar.Metrics.NavigationPane.NavigationOverflowButtonAreaHeight;
			rect.Width -= explorerBar.MarginsResolved.Left + explorerBar.MarginsResolved.Right;
            navAreaElem.Rect = rect;

			this.ChildElements.Add( navAreaElem );
		}

		/// <summary>
		/// Reuses an existing scroll button element when one is left in oldElements, and only
		/// updates its direction.
		/// </summary>
		private ListbarScrollButtonUIElement GetScrollButtonUIElement( UIElementsCollection oldElements, bool up, UltraExplorerBarGroup group )
		{
			ListbarScrollButtonUIElement elem = UIElement.ExtractExistingElement( oldElements,
				typeof( ListbarScrollButtonUIElement ), true ) as ListbarScrollButtonUIElement;

			ScrollButton scrollButtonType = up ? ScrollButton.Up : ScrollButton.Down;

			if ( null == elem )
				elem = new ListbarScrollButtonUIElement( this, scrollButtonType );
			else
				elem.ScrollButtonType = scrollButtonType;

			elem.VerifyEnabledState( );

			return elem;
		}

		/// <summary>
		/// Returns an element for the group, reusing a matching one from oldElements when possible,
		/// and syncs its enabled state.
		/// </summary>
		internal GroupUIElement GetGroupUIElement( UIElementsCollection oldElements, UltraExplorerBarGroup group )
		{
			bool removeElementFromCollection = true;

			// Leave the element in the old collection when the child elements
			// collection is being preserved.
			// 
			if ( this.preserveChildElementsCollection )
				removeElementFromCollection = false;

			GroupUIElement gue = UIElement.ExtractExistingElement( oldElements, 
				typeof( GroupUIElement ), removeElementFromCollection, group ) as GroupUIElement;

			if ( null == gue )
				gue = new GroupUIElement( this, group );
			else
				gue.InitializeElement( group );

			// Set on both new and reused elements, because a reused element may hold a stale
			// enabled state.
			gue.Enabled = group.EnabledResolved;

			return gue;
		}
         
		#endregion // PositionChildElements
	}
}
