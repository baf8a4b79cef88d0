#region Using directives

using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Win.Layout;

using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// UIElement for the <see cref="UnpinnedTabArea"/> control.
	/// </summary>
	/// <remarks><para class="body">
	/// This control's element can have the following child elements: <see cref="Infragistics.Win.UltraWinTabs.TabGroupUIElement"/>.
	/// </para></remarks>
	public class UnpinnedTabAreaUIElement : ControlUIElementBase
	{
        #region Constructor

        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="control">The <see cref="UnpinnedTabArea"/> control this element represents</param>
		/// <param name="dockManager">The <see cref="Infragistics.Win.UltraWinDock.UltraDockManager"/> that is the ultracontrol context for this element</param>
        public UnpinnedTabAreaUIElement(UnpinnedTabArea control, UltraDockManager dockManager)
			: base(control, dockManager)
		{
		}

        #endregion //Constructor

        #region Properties

        #region Manager

        /// <summary>
		/// Returns the <see cref="UltraDockManager"/>
		/// </summary>
		public UltraDockManager Manager
		{
			get
			{
				return this.UltraControl as UltraDockManager;
			}
		}
		#endregion //Manager

		#region BorderStyle

		/// <summary>
		/// Returns the effective border style we apply when drawing our border.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UltraDockManager manager = this.Manager;

				return manager == null
					? UIElementBorderStyle.None
					: manager.BorderStyleUnpinnedTabAreaResolved;
			}
		} 
		#endregion //BorderStyle

		#region TabArea

        /// <summary>
        /// Returns the associated <see cref="UnpinnedTabArea"/>
        /// </summary>
		public UnpinnedTabArea TabArea
		{
			get
			{
				return (UnpinnedTabArea)this.Control;
			}
		}

		#endregion TabArea

		#region UIRole

		/// <summary>
		/// Returns the role of the element.
		/// </summary>
		public override UIRole UIRole
		{
			get { return StyleUtils.GetRole(this.TabArea); }
		} 
		#endregion //UIRole
        #endregion //Properties

        #region Methods

        #region InitAppearance

        /// <summary>
		/// Sets the properties of an appearance object with the resolved values.
		/// </summary>
		/// <param name="appearance">The appearance object to initialize</param>
		/// <param name="requestedProps">The requested properties</param>
		protected override void InitAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps)
		{
			UltraDockManager manager = this.Manager;

			if (manager != null)
			{
				manager.ResolveUnpinnedTabAreaAppearance(ref appearance, ref requestedProps, this.TabArea);
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		} 
		#endregion //InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept only so ExtractExistingElement can reuse them; clearing
			// the collection first means any group not reached in the loop below loses its
			// element.
			UIElementsCollection currentElements = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle remainingRect = this.RectInsideBorders;

			// Attach the tab area to the edge that is opposite of the associated pinned tab area.
			// 
			if ( this.TabArea.Dock == DockStyle.Right )
				remainingRect.Offset( 2, 0 );
			else if ( this.TabArea.Dock == DockStyle.Bottom )
				remainingRect.Offset( 0, 2 );

			// If we are displaying multiple rows on the auto hide edge, then we must show
			// them beneath the restricted rect, so we must especially take into account
			// the restricted rect.
			// 
			bool vertical = this.TabArea.IsVertical;
			// Position the tab area below the restricted rect area.
			// 
			// Use the Manager's current InnerUnpinnedTabAreaBounds instead of its RestrictedRect 
			// since the 'RestrictedRect' gets set as a result of positioning all the elements properly, as
			// a result, 'RestrictedRect' will be stale when we are called
			Rectangle innerRect = this.Manager.InnerUnpinnedTabAreaBounds;
			// Shifting by the gap between the inner bounds and the control's own edge pushes every
			// group past that gap, e.g. inner top 40 and control top 10 gives a 30 pixel shift
			// down and 30 off the height.
			Point offset;
			if ( vertical )
				offset = new Point( 0, innerRect.Top - this.Control.Top );
			else
				offset = new Point( innerRect.Left - this.Control.Left, 0 );

			// The offset moves the origin, so the same amount comes off the size to keep the far
			// edge fixed.
			if ( ! offset.IsEmpty )
			{
				remainingRect.Offset( offset );
				remainingRect.Width -= offset.X;
				remainingRect.Height -= offset.Y;
			}

			foreach ( UnpinnedTabManager tabGProvider in this.TabArea.TabGroups )
			{
				// Running out of width ends the loop the same way running out of height does;
				// groups after this point get no element either way.
				if ( remainingRect.Width <= 0 )
					break;

				if ( remainingRect.Height <= 0 )
					return;

				// attempt to find an existing element associated with the tab group
				UIElement element = ExtractExistingElement(
					currentElements, 
					typeof( TabGroupUIElement ), 
					true, 
					tabGProvider ) as UIElement;

				// verify that we can reuse the element
				if ( null == element || 
					(element is TabGroupUIElement && ((TabGroupUIElement)element).TabManager != tabGProvider) )
				{
					element = tabGProvider.CreateTabAreaUIElement(this);
				}

				// The group gets exactly its required size and nothing is clipped to what is left,
				// so the last group may reach past the remaining rect.
				Size requiredSize = tabGProvider.GetRequiredSize();
                tabGProvider.AvailableSize = requiredSize;

				element.Rect = new Rectangle(remainingRect.Location, requiredSize);

				// add the element to our child collection
				//
				this.ChildElements.Add(element);

				// position the postion of the next tab headerbar the end of
				// the current one plus an extra buffer
				//
				const int extraBuffer = 11;

				// Unpinned tab groups can have multiple rows. So update the remaining rect's
				// location and size to make room for the new tab header area element.
				// 
				if ( vertical )
				{
					// An 11 pixel gap follows each group along the strip; e.g. a 60 high group
					// starting at y 0 puts the next at y 71.
					remainingRect.Y += element.Rect.Height + extraBuffer;
					remainingRect.Height -= element.Rect.Height + extraBuffer;
				}
				else
				{
					remainingRect.X += element.Rect.Width + extraBuffer;
					remainingRect.Width -= element.Rect.Width + extraBuffer;
				}
			}
		}
		#endregion //PositionChildElements

		#endregion // Methods
	}
}
