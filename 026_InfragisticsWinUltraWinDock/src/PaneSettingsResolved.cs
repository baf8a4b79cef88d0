using System;
using System.ComponentModel;
using System.Drawing;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>
	/// The resolved settings of a pane: each value is the pane's own <see cref="DockablePaneBase.Settings"/>
	/// where it is set, else the manager's <see cref="UltraDockManager.DefaultPaneSettings"/>, else the default.
	/// </summary>
	/// <seealso cref="DockablePaneBase.SettingsResolved"/>
	/// <seealso cref="PaneSettings"/>
	public class PaneSettingsResolved
	{
		#region Member Variables

		private DockablePaneBase pane;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new instance of a <see cref="PaneSettingsResolved"/> object.
		/// </summary>
		/// <param name="pane">The <see cref="DockablePaneBase"/> whose settings are resolved</param>
		public PaneSettingsResolved( DockablePaneBase pane )
		{
			this.pane = pane;
		}

		#endregion Constructor

		#region Non-Public Properties

		internal UltraDockManager Manager
		{
			get { return this.pane == null ? null : this.pane.Manager; }
		}

		// The pane's settings are read only when it has created them, so resolving creates none.
		private bool HasSettings
		{
			get { return this.pane != null && this.pane.HasSettings; }
		}

		private bool HasDefaultSettings
		{
			get { return this.Manager != null && this.Manager.HasDefaultPaneSettings; }
		}

		#endregion Non-Public Properties

		#region Public Properties

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.AllowPin"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean AllowPin
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.AllowPin != DefaultableBoolean.Default )
					return this.pane.Settings.AllowPin;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.AllowPin != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.AllowPin;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.AllowDragging"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean AllowDragging
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.AllowDragging != DefaultableBoolean.Default )
					return this.pane.Settings.AllowDragging;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.AllowDragging != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.AllowDragging;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.AllowDockLeft"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean AllowDockLeft
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.AllowDockLeft != DefaultableBoolean.Default )
					return this.pane.Settings.AllowDockLeft;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.AllowDockLeft != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.AllowDockLeft;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.AllowDockTop"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean AllowDockTop
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.AllowDockTop != DefaultableBoolean.Default )
					return this.pane.Settings.AllowDockTop;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.AllowDockTop != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.AllowDockTop;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.AllowDockRight"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean AllowDockRight
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.AllowDockRight != DefaultableBoolean.Default )
					return this.pane.Settings.AllowDockRight;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.AllowDockRight != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.AllowDockRight;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.AllowDockBottom"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean AllowDockBottom
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.AllowDockBottom != DefaultableBoolean.Default )
					return this.pane.Settings.AllowDockBottom;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.AllowDockBottom != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.AllowDockBottom;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.AllowClose"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean AllowClose
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.AllowClose != DefaultableBoolean.Default )
					return this.pane.Settings.AllowClose;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.AllowClose != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.AllowClose;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.AllowFloating"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean AllowFloating
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.AllowFloating != DefaultableBoolean.Default )
					return this.pane.Settings.AllowFloating;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.AllowFloating != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.AllowFloating;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.AllowMaximize"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean AllowMaximize
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.AllowMaximize != DefaultableBoolean.Default )
					return this.pane.Settings.AllowMaximize;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.AllowMaximize != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.AllowMaximize;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.AllowMinimize"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean AllowMinimize
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.AllowMinimize != DefaultableBoolean.Default )
					return this.pane.Settings.AllowMinimize;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.AllowMinimize != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.AllowMinimize;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.AllowResize"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean AllowResize
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.AllowResize != DefaultableBoolean.Default )
					return this.pane.Settings.AllowResize;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.AllowResize != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.AllowResize;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.CanDisplayAsMdiChild"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean CanDisplayAsMdiChild
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.CanDisplayAsMdiChild != DefaultableBoolean.Default )
					return this.pane.Settings.CanDisplayAsMdiChild;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.CanDisplayAsMdiChild != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.CanDisplayAsMdiChild;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.AllowDockAsTab"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean AllowDockAsTab
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.AllowDockAsTab != DefaultableBoolean.Default )
					return this.pane.Settings.AllowDockAsTab;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.AllowDockAsTab != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.AllowDockAsTab;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved <see cref="PaneSettings.ShowCaption"/>: the pane's setting, else the manager's
		/// <see cref="UltraDockManager.DefaultPaneSettings"/>, else True. Never returns Default.
		/// </summary>
		[Browsable( false )]
		public DefaultableBoolean ShowCaption
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.ShowCaption != DefaultableBoolean.Default )
					return this.pane.Settings.ShowCaption;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.ShowCaption != DefaultableBoolean.Default )
					return this.Manager.DefaultPaneSettings.ShowCaption;

				return DefaultableBoolean.True;
			}
		}

		/// <summary>
		/// Returns the resolved border style of the pane; never returns Default.
		/// </summary>
		[Browsable( false )]
		public UIElementBorderStyle BorderStylePane
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.BorderStylePane != UIElementBorderStyle.Default )
					return this.pane.Settings.BorderStylePane;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.BorderStylePane != UIElementBorderStyle.Default )
					return this.Manager.DefaultPaneSettings.BorderStylePane;

				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Returns the resolved border style of the pane's caption; never returns Default.
		/// </summary>
		[Browsable( false )]
		public UIElementBorderStyle BorderStyleCaption
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.BorderStyleCaption != UIElementBorderStyle.Default )
					return this.pane.Settings.BorderStyleCaption;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.BorderStyleCaption != UIElementBorderStyle.Default )
					return this.Manager.DefaultPaneSettings.BorderStyleCaption;

				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Returns the resolved maximum tab width; -1 when no maximum is set.
		/// </summary>
		[Browsable( false )]
		public int TabWidth
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.TabWidth >= 0 )
					return this.pane.Settings.TabWidth;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.TabWidth >= 0 )
					return this.Manager.DefaultPaneSettings.TabWidth;

				return -1;
			}
		}

		/// <summary>
		/// Returns the resolved padding on the left side of the pane's content.
		/// </summary>
		[Browsable( false )]
		public int PaddingLeft
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.PaddingLeft >= 0 )
					return this.pane.Settings.PaddingLeft;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.PaddingLeft >= 0 )
					return this.Manager.DefaultPaneSettings.PaddingLeft;

				return 0;
			}
		}

		/// <summary>
		/// Returns the resolved padding on the right side of the pane's content.
		/// </summary>
		[Browsable( false )]
		public int PaddingRight
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.PaddingRight >= 0 )
					return this.pane.Settings.PaddingRight;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.PaddingRight >= 0 )
					return this.Manager.DefaultPaneSettings.PaddingRight;

				return 0;
			}
		}

		/// <summary>
		/// Returns the resolved padding on the top side of the pane's content.
		/// </summary>
		[Browsable( false )]
		public int PaddingTop
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.PaddingTop >= 0 )
					return this.pane.Settings.PaddingTop;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.PaddingTop >= 0 )
					return this.Manager.DefaultPaneSettings.PaddingTop;

				return 0;
			}
		}

		/// <summary>
		/// Returns the resolved padding on the bottom side of the pane's content.
		/// </summary>
		[Browsable( false )]
		public int PaddingBottom
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.PaddingBottom >= 0 )
					return this.pane.Settings.PaddingBottom;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.PaddingBottom >= 0 )
					return this.Manager.DefaultPaneSettings.PaddingBottom;

				return 0;
			}
		}

		/// <summary>
		/// Returns the resolved action of a double click on the pane's caption or tab; never returns Default.
		/// </summary>
		[Browsable( false )]
		public PaneDoubleClickAction DoubleClickAction
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.DoubleClickAction != PaneDoubleClickAction.Default )
					return this.pane.Settings.DoubleClickAction;

				if ( this.HasDefaultSettings && this.Manager.DefaultPaneSettings.DoubleClickAction != PaneDoubleClickAction.Default )
					return this.Manager.DefaultPaneSettings.DoubleClickAction;

				return PaneDoubleClickAction.ToggleDockedState;
			}
		}

		/// <summary>
		/// Returns the resolved style of the caption's grab handle.
		/// </summary>
		[Browsable( false )]
		public CaptionGrabHandleStyle GrabHandleStyle
		{
			get
			{
				if ( this.HasSettings && this.pane.Settings.GrabHandleStyle != CaptionGrabHandleStyle.Default )
					return this.pane.Settings.GrabHandleStyle;

				if ( this.HasDefaultSettings )
					return this.Manager.DefaultPaneSettings.GrabHandleStyle;

				return CaptionGrabHandleStyle.Default;
			}
		}

		/// <summary>
		/// Returns true if the pane's tab shows an image.
		/// </summary>
		[Browsable( false )]
		public bool HasTabImage
		{
			get
			{
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.Image;
				this.ResolveTabAppearance( ref appearance, ref requestedProps, TabState.Normal, false );

				return null != this.Manager && null != appearance.GetImage( this.Manager.ImageList );
			}
		}

		#endregion Public Properties

		#region Appearance Resolution

		// Merges the pane's own appearance before the manager's default one, so the pane's values win.
		private delegate AppearanceBase AppearanceGetter( PaneSettings settings );
		private delegate bool HasAppearanceGetter( PaneSettings settings );

		private void MergeSettings( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, HasAppearanceGetter has, AppearanceGetter get )
		{
			if ( this.HasSettings && has( this.pane.Settings ) )
				get( this.pane.Settings ).MergeData( ref appearance, ref requestedProps );

			if ( this.HasDefaultSettings && has( this.Manager.DefaultPaneSettings ) )
				get( this.Manager.DefaultPaneSettings ).MergeData( ref appearance, ref requestedProps );
		}

		// The general Appearance comes after every more specific one.
		private void MergeGeneral( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.MergeSettings( ref appearance, ref requestedProps, s => s.HasAppearance, s => s.Appearance );
		}

		// The application style's role is merged before or after the control's settings, as its resolution order says.
		private delegate void ControlMerge( ref AppearanceData appearance, ref AppearancePropFlags requestedProps );

		private void Resolve( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIRole role, ResolutionOrderInfo order, RoleState state, ControlMerge merge )
		{
			if ( null != role && order.UseStyleBefore )
				role.ResolveAppearance( ref appearance, ref requestedProps, state );

			if ( order.UseControlInfo )
				merge( ref appearance, ref requestedProps );

			if ( null != role && order.UseStyleAfter )
				role.ResolveAppearance( ref appearance, ref requestedProps, state );
		}

		private static void ApplyDefaults( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Color backColor, Color foreColor )
		{
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 0 != ( requestedProps & AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = backColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 0 != ( requestedProps & AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = foreColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor3DBase ) && 0 != ( requestedProps & AppearancePropFlags.BorderColor3DBase ) )
			{
				appearance.BorderColor3DBase = appearance.BackColor;
				requestedProps &= ~AppearancePropFlags.BorderColor3DBase;
			}
		}

		private RoleState GetRoleState( bool hotTracked, bool active, bool selected )
		{
			RoleState state = RoleState.Normal;
			if ( hotTracked )
				state |= RoleState.HotTracked;
			if ( active )
				state |= RoleState.Active;
			if ( selected )
				state |= RoleState.Selected;
			return state;
		}

		private UIRole GetRole( StyleUtils.Role role, out ResolutionOrderInfo order )
		{
			if ( null == this.Manager )
			{
				order = new ResolutionOrderInfo( ResolutionOrder.ControlOnly );
				return null;
			}

			return StyleUtils.GetRole( this.pane, role, out order );
		}

		internal void ResolvePaneAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isActive )
		{
			ResolutionOrderInfo order;
			UIRole role = this.GetRole( this.pane is DockableControlPane ? StyleUtils.Role.ControlPane : StyleUtils.Role.GroupPane, out order );

			this.Resolve( ref appearance, ref requestedProps, role, order, this.GetRoleState( false, isActive, false ),
				delegate( ref AppearanceData app, ref AppearancePropFlags flags )
				{
					if ( isActive )
						this.MergeSettings( ref app, ref flags, s => s.HasActivePaneAppearance, s => s.ActivePaneAppearance );
					this.MergeSettings( ref app, ref flags, s => s.HasPaneAppearance, s => s.PaneAppearance );
					this.MergeGeneral( ref app, ref flags );
				} );

			ApplyDefaults( ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText );
		}

		internal void ResolveCaptionAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isActive, bool isHotTracked )
		{
			Location location = this.pane.CaptionLocation;
			StyleUtils.Role styleRole = location == Location.Left || location == Location.Right ? StyleUtils.Role.PaneCaptionVert : StyleUtils.Role.PaneCaptionHorz;

			ResolutionOrderInfo order;
			UIRole role = this.GetRole( styleRole, out order );

			this.Resolve( ref appearance, ref requestedProps, role, order, this.GetRoleState( isHotTracked, isActive, false ),
				delegate( ref AppearanceData app, ref AppearancePropFlags flags )
				{
					if ( isActive )
						this.MergeSettings( ref app, ref flags, s => s.HasActiveCaptionAppearance, s => s.ActiveCaptionAppearance );
					if ( isHotTracked )
						this.MergeSettings( ref app, ref flags, s => s.HasHotTrackingCaptionAppearance, s => s.HotTrackingCaptionAppearance );
					this.MergeSettings( ref app, ref flags, s => s.HasCaptionAppearance, s => s.CaptionAppearance );
					this.MergeGeneral( ref app, ref flags );
				} );

			if ( isActive )
				ApplyDefaults( ref appearance, ref requestedProps, SystemColors.ActiveCaption, SystemColors.ActiveCaptionText );
			else
				ApplyDefaults( ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText );
		}

		internal void ResolveCaptionGrabHandleAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Location location = this.pane.CaptionLocation;
			bool isVertical = location == Location.Left || location == Location.Right;

			ResolutionOrderInfo order;
			UIRole role = this.GetRole( isVertical ? StyleUtils.Role.DockCaptionGrabHandleVert : StyleUtils.Role.DockCaptionGrabHandleHorz, out order );

			this.Resolve( ref appearance, ref requestedProps, role, order, RoleState.Normal,
				delegate( ref AppearanceData app, ref AppearancePropFlags flags )
				{
					if ( isVertical )
						this.MergeSettings( ref app, ref flags, s => s.HasVerticalCaptionGrabHandleAppearance, s => s.VerticalCaptionGrabHandleAppearance );
					else
						this.MergeSettings( ref app, ref flags, s => s.HasHorizontalCaptionGrabHandleAppearance, s => s.HorizontalCaptionGrabHandleAppearance );
				} );
		}

		internal void ResolveSlidingGroupAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool isActive, bool isHotTracked, bool isSelected, bool isVertical )
		{
			ResolutionOrderInfo order;
			UIRole role = this.GetRole( isVertical ? StyleUtils.Role.SlidingGroupHeaderVert : StyleUtils.Role.SlidingGroupHeaderHorz, out order );

			this.Resolve( ref appearance, ref requestedProps, role, order, this.GetRoleState( isHotTracked, isActive, isSelected ),
				delegate( ref AppearanceData app, ref AppearancePropFlags flags )
				{
					if ( isActive )
						this.MergeSettings( ref app, ref flags, s => s.HasActiveSlidingGroupAppearance, s => s.ActiveSlidingGroupAppearance );
					if ( isSelected )
						this.MergeSettings( ref app, ref flags, s => s.HasSelectedSlidingGroupAppearance, s => s.SelectedSlidingGroupAppearance );
					if ( isHotTracked )
						this.MergeSettings( ref app, ref flags, s => s.HasHotTrackingSlidingGroupAppearance, s => s.HotTrackingSlidingGroupAppearance );
					this.MergeSettings( ref app, ref flags, s => s.HasSlidingGroupAppearance, s => s.SlidingGroupAppearance );
					this.MergeGeneral( ref app, ref flags );
				} );

			ApplyDefaults( ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText );
		}

		internal void ResolveTabAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveTabAppearance( ref appearance, ref requestedProps, TabState.Normal, true );
		}

		internal void ResolveTabAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, TabState state, bool applyDefaults )
		{
			StyleUtils.Role styleRole;
			Location location = this.pane.Parent != null ? this.pane.Parent.GroupSettingsResolved.TabLocation : Location.Bottom;

			if ( this.pane.IsUnpinned )
			{
				DockAreaPane area = this.pane.DockAreaPane;
				DockedLocation docked = area != null ? area.DockedLocation : DockedLocation.DockedLeft;
				styleRole = docked == DockedLocation.DockedRight ? StyleUtils.Role.UnpinnedTabItemVertRight
					: docked == DockedLocation.DockedTop ? StyleUtils.Role.UnpinnedTabItemHorzTop
					: docked == DockedLocation.DockedBottom ? StyleUtils.Role.UnpinnedTabItemHorzBottom
					: StyleUtils.Role.UnpinnedTabItemVertLeft;
			}
			else
			{
				styleRole = location == Location.Left ? StyleUtils.Role.GroupPaneTabItemVertLeft
					: location == Location.Right ? StyleUtils.Role.GroupPaneTabItemVertRight
					: location == Location.Top ? StyleUtils.Role.GroupPaneTabItemHorzTop
					: StyleUtils.Role.GroupPaneTabItemHorzBottom;
			}

			ResolutionOrderInfo order;
			UIRole role = this.GetRole( styleRole, out order );

			this.ResolveTabAppearance( ref appearance, ref requestedProps,
				0 != ( state & TabState.HotTrack ),
				0 != ( state & TabState.Active ),
				0 != ( state & TabState.Selected ),
				this.pane.IsUnpinned, applyDefaults, role, order );
		}

		internal void ResolveTabAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool isHotTracked, bool isActive, bool isSelected, bool isUnpinned, bool applyDefaults, UIRole role, ResolutionOrderInfo order )
		{
			this.Resolve( ref appearance, ref requestedProps, role, order, this.GetRoleState( isHotTracked, isActive, isSelected ),
				delegate( ref AppearanceData app, ref AppearancePropFlags flags )
				{
					if ( isActive )
						this.MergeSettings( ref app, ref flags, s => s.HasActiveTabAppearance, s => s.ActiveTabAppearance );
					if ( isSelected )
						this.MergeSettings( ref app, ref flags, s => s.HasSelectedTabAppearance, s => s.SelectedTabAppearance );
					if ( isHotTracked )
						this.MergeSettings( ref app, ref flags, s => s.HasHotTrackingTabAppearance, s => s.HotTrackingTabAppearance );
					this.MergeSettings( ref app, ref flags, s => s.HasTabAppearance, s => s.TabAppearance );
					this.MergeGeneral( ref app, ref flags );
				} );

			if ( applyDefaults )
				ApplyDefaults( ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText );
		}

		#endregion Appearance Resolution
	}
}
