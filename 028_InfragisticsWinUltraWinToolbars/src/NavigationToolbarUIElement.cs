using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region NavigationToolbarUIElement class

	/// <summary>
	/// The element of the <see cref="NavigationToolbar"/>: a toolbar element whose layout puts the back
	/// and forward buttons and the recent history button before the tools.
	/// </summary>
	public class NavigationToolbarUIElement : ToolbarUIElement
	{
		internal NavigationToolbarUIElement( UIElement parent, UltraToolbarBase toolbar, UltraToolbarsDockArea ultraToolbarsDockArea )
			: base( parent, toolbar, ultraToolbarsDockArea )
		{
		}

		// The navigation toolbar the element shows.
		internal NavigationToolbar NavigationToolbar
		{
			get { return this.ToolbarInternal as NavigationToolbar; }
		}
	}

	#endregion //NavigationToolbarUIElement class

	#region NavigationToolbarButtonAreaUIElement class

	/// <summary>
	/// The area of the back and forward buttons of the <see cref="NavigationToolbar"/>.
	/// </summary>
	public class NavigationToolbarButtonAreaUIElement : UIElement
	{
		internal NavigationToolbarButtonAreaUIElement( ToolbarUIElement parent )
			: base( parent )
		{
		}

		internal NavigationToolbar NavigationToolbar
		{
			get { return ( (ToolbarUIElement)this.Parent ).ToolbarInternal as NavigationToolbar; }
		}

		/// <summary>
		/// Resolves the appearance of the button area.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			NavigationToolbar toolbar = this.NavigationToolbar;

			if ( null != toolbar )
				toolbar.ResolveNavigationButtonAreaAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Places the back button in the left half and the forward button in the right half.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;
			int width = rect.Width / 2;

			NavigationToolbarButtonType[] types = { NavigationToolbarButtonType.Back, NavigationToolbarButtonType.Forward };

			for ( int i = 0; i < types.Length; i++ )
			{
				NavigationToolbarButtonUIElement button = (NavigationToolbarButtonUIElement)UIElement.ExtractExistingElement( oldElements, typeof( NavigationToolbarButtonUIElement ), true );

				if ( null == button )
					button = new NavigationToolbarButtonUIElement( this, types[i] );
				else
					button.Initialize( types[i] );

				button.Rect = new Rectangle( rect.X + i * width, rect.Y, width, rect.Height );
				this.ChildElements.Add( button );
			}
		}

		/// <summary>
		/// The styling role of the button area.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				NavigationToolbar toolbar = this.NavigationToolbar;
				return null != toolbar ? StyleUtils.GetRole( toolbar.ToolbarsManager, StyleUtils.Role.NavigationToolbarButtonArea ) : null;
			}
		}
	}

	#endregion //NavigationToolbarButtonAreaUIElement class

	#region NavigationToolbarButtonUIElement class

	/// <summary>
	/// The back or the forward button of the <see cref="NavigationToolbar"/>; its button type is its
	/// primary context.
	/// </summary>
	public class NavigationToolbarButtonUIElement : ButtonUIElementBase
	{
		private NavigationToolbarButtonType buttonType;

		internal NavigationToolbarButtonUIElement( NavigationToolbarButtonAreaUIElement parent, NavigationToolbarButtonType buttonType )
			: base( parent )
		{
			this.Initialize( buttonType );
		}

		internal void Initialize( NavigationToolbarButtonType buttonType )
		{
			this.buttonType = buttonType;
			this.PrimaryContext = buttonType;
		}

		internal NavigationToolbar NavigationToolbar
		{
			get { return ( (NavigationToolbarButtonAreaUIElement)this.Parent ).NavigationToolbar; }
		}

		/// <summary>
		/// The button is enabled while there is history in its direction.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				NavigationToolbar toolbar = this.NavigationToolbar;

				if ( null == toolbar )
					return false;

				return this.buttonType == NavigationToolbarButtonType.Back ? toolbar.CanNavigateBack : toolbar.CanNavigateForward;
			}
			set { base.Enabled = value; }
		}

		/// <summary>
		/// Navigates one place back or forward.
		/// </summary>
		protected override bool ButtonClick()
		{
			NavigationToolbar toolbar = this.NavigationToolbar;

			if ( null != toolbar && this.Enabled )
			{
				if ( this.buttonType == NavigationToolbarButtonType.Back )
					toolbar.NavigateBackInternal( 1, true, NavigationSource.BackButton );
				else
					toolbar.NavigateForwardInternal( 1, true, NavigationSource.ForwardButton );
			}

			return false;
		}

		/// <summary>
		/// Resolves the appearance of the button in its current state.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			NavigationToolbar toolbar = this.NavigationToolbar;

			if ( null != toolbar )
				toolbar.ResolveNavigationButtonAppearance( ref appearance, ref requestedProps, NavigationToolbarRecentHistoryButtonUIElement.GetRoleState( this ), this.buttonType );
		}
	}

	#endregion //NavigationToolbarButtonUIElement class

	#region NavigationToolbarRecentHistoryButtonUIElement class

	/// <summary>
	/// The button of the <see cref="NavigationToolbar"/> that drops down the recent history.
	/// </summary>
	public class NavigationToolbarRecentHistoryButtonUIElement : ButtonUIElementBase
	{
		internal NavigationToolbarRecentHistoryButtonUIElement( ToolbarUIElement parent )
			: base( parent )
		{
		}

		internal NavigationToolbar NavigationToolbar
		{
			get { return ( (ToolbarUIElement)this.Parent ).ToolbarInternal as NavigationToolbar; }
		}

		/// <summary>
		/// The button is enabled while there is history.
		/// </summary>
		public override bool Enabled
		{
			get
			{
				NavigationToolbar toolbar = this.NavigationToolbar;
				return null != toolbar && ( toolbar.CanNavigateBack || toolbar.CanNavigateForward );
			}
			set { base.Enabled = value; }
		}

		/// <summary>
		/// Drops down the recent history menu.
		/// </summary>
		protected override bool ButtonClick()
		{
			NavigationToolbar toolbar = this.NavigationToolbar;

			if ( null != toolbar && this.Enabled )
				toolbar.ShowRecentHistoryMenu( this.Rect );

			return false;
		}

		/// <summary>
		/// Resolves the appearance of the button in its current state.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			NavigationToolbar toolbar = this.NavigationToolbar;

			if ( null != toolbar )
				toolbar.ResolveRecentHistoryButtonAppearance( ref appearance, ref requestedProps, GetRoleState( this ), this.Enabled );
		}

		// The role state that the mouse puts a navigation button in.
		internal static RoleState GetRoleState( ButtonUIElementBase button )
		{
			if ( button.IsMouseDownAndOver )
				return RoleState.Pressed;

			return button.IsMouseOver ? RoleState.HotTracked : RoleState.Normal;
		}
	}

	#endregion //NavigationToolbarRecentHistoryButtonUIElement class
}
