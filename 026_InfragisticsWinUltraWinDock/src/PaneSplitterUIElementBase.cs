#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.AppStyling;

#endregion //Using directives

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// Base of the dock manager's splitter bars. It takes its appearance from the manager's splitter bar
	/// settings and raises the BeforeSplitterDrag and AfterSplitterDrag events for the panes it sizes.
	/// </summary>
	public abstract class PaneSplitterUIElementBase : SplitterUIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="verticalSplit">True for a bar that moves left and right</param>
		protected PaneSplitterUIElementBase( UIElement parent, bool verticalSplit ) : base( parent, verticalSplit )
		{
		}

		#endregion //Constructor

		#region Properties

		/// <summary>
		/// Returns the panes the splitter sizes.
		/// </summary>
		protected abstract DockablePaneBase[] Panes { get; }

		internal abstract StyleUtils.SplitterRole Role { get; }

		/// <summary>
		/// Returns true for a bar that moves left and right.
		/// </summary>
		public bool IsVerticalSplitterBar
		{
			get { return this.SupportsLeftRightAdjustments; }
		}

		/// <summary>
		/// Returns the dock manager of the control the element is in.
		/// </summary>
		protected UltraDockManager UltraDockManager
		{
			get
			{
				ManagedContainerControlBase control = this.Control as ManagedContainerControlBase;
				return null == control ? null : control.Owner as UltraDockManager;
			}
		}

		/// <summary>
		/// Returns the application styling role of the splitter.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraDockManager manager = this.UltraDockManager;
				return null == manager ? base.UIRole : StyleUtils.GetRole( manager, this.Role );
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Resolves the splitter's appearance from the manager's splitter bar settings.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraDockManager manager = this.UltraDockManager;
			if ( null != manager )
				manager.ResolveSplitterBarAppearance( ref appearance, ref requestedProps,
					this.IsVerticalSplitterBar ? Orientation.Vertical : Orientation.Horizontal, this.Role );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Raises BeforeSplitterDrag as a drag starts; when a handler cancels it, the bar cannot move.
		/// </summary>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			base.GetAdjustmentRange( point, out range );

			UltraDockManager manager = this.UltraDockManager;
			if ( null == manager )
				return;

			CancelablePanesEventArgs args = new CancelablePanesEventArgs( this.Panes );
			manager.FireEvent( DockManagerEventIds.BeforeSplitterDrag, args );

			if ( args.Cancel )
				range = new UIElementAdjustmentRangeParams();
		}

		/// <summary>
		/// Raises AfterSplitterDrag once the derived element has sized its panes.
		/// </summary>
		public override void ApplyAdjustment( Point delta )
		{
			base.ApplyAdjustment( delta );

			UltraDockManager manager = this.UltraDockManager;
			if ( null != manager )
				manager.FireEvent( DockManagerEventIds.AfterSplitterDrag, new PanesEventArgs( this.Panes ) );
		}

		#endregion Methods
	}

	/// <summary>
	/// The splitter bar between two neighbouring child panes of a split group pane.
	/// </summary>
	public class PaneSplitterUIElement : PaneSplitterUIElementBase
	{
		#region Member Variables

		private DockablePaneBase paneBefore;
		private DockablePaneBase paneAfter;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="verticalSplit">True for a bar that moves left and right</param>
		/// <param name="paneBefore">The pane left of or above the bar</param>
		/// <param name="paneAfter">The pane right of or below the bar</param>
		public PaneSplitterUIElement( UIElement parent, bool verticalSplit, DockablePaneBase paneBefore, DockablePaneBase paneAfter )
			: base( parent, verticalSplit )
		{
			this.Initialize( paneBefore, paneAfter );
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns the pane left of or above the bar.
		/// </summary>
		public DockablePaneBase PaneBefore
		{
			get { return this.paneBefore; }
		}

		/// <summary>
		/// Returns the pane right of or below the bar.
		/// </summary>
		public DockablePaneBase PaneAfter
		{
			get { return this.paneAfter; }
		}

		/// <summary>
		/// Returns the group pane whose child panes the bar splits.
		/// </summary>
		public DockableGroupPane GroupPane
		{
			get { return null == this.paneBefore ? null : this.paneBefore.Parent; }
		}

		/// <summary>
		/// Returns the two panes the bar sizes.
		/// </summary>
		protected override DockablePaneBase[] Panes
		{
			get { return new DockablePaneBase[] { this.paneBefore, this.paneAfter }; }
		}

		internal override StyleUtils.SplitterRole Role
		{
			get { return this.IsVerticalSplitterBar ? StyleUtils.SplitterRole.GroupPaneSplitterVert : StyleUtils.SplitterRole.GroupPaneSplitterHorz; }
		}

		#endregion Properties

		#region Methods

		internal void Initialize( DockablePaneBase paneBefore, DockablePaneBase paneAfter )
		{
			this.paneBefore = paneBefore;
			this.paneAfter = paneAfter;
		}

		/// <summary>
		/// The bar moves no further than leaves each of its two panes its minimum size.
		/// </summary>
		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			base.GetAdjustmentRange( point, out range );

			if ( null == this.paneBefore || null == this.paneAfter )
			{
				range = new UIElementAdjustmentRangeParams();
				return;
			}

			Size before = this.paneBefore.Size;
			Size after = this.paneAfter.Size;
			Size minBefore = this.paneBefore.MinimumSizeResolved;
			Size minAfter = this.paneAfter.MinimumSizeResolved;

			if ( this.IsVerticalSplitterBar )
			{
				range.maxDeltaLeft = Math.Max( range.maxDeltaLeft, Math.Min( 0, minBefore.Width - before.Width ) );
				range.maxDeltaRight = Math.Min( range.maxDeltaRight, Math.Max( 0, after.Width - minAfter.Width ) );
			}
			else
			{
				range.maxDeltaUp = Math.Max( range.maxDeltaUp, Math.Min( 0, minBefore.Height - before.Height ) );
				range.maxDeltaDown = Math.Min( range.maxDeltaDown, Math.Max( 0, after.Height - minAfter.Height ) );
			}
		}

		/// <summary>
		/// Moves the size the bar was dragged by from one pane to the other.
		/// </summary>
		public override void ApplyAdjustment( Point delta )
		{
			if ( null != this.paneBefore && null != this.paneAfter )
			{
				Size before = this.paneBefore.Size;
				Size after = this.paneAfter.Size;

				if ( this.IsVerticalSplitterBar )
				{
					before.Width += delta.X;
					after.Width -= delta.X;
				}
				else
				{
					before.Height += delta.Y;
					after.Height -= delta.Y;
				}

				this.paneBefore.Size = before;
				this.paneAfter.Size = after;
			}

			base.ApplyAdjustment( delta );

			if ( null != this.Parent )
				this.Parent.DirtyChildElements();
		}

		#endregion Methods
	}
}
