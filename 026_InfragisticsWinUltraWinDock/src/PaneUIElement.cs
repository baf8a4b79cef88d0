#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;

#endregion //Using directives

namespace Infragistics.Win.UltraWinDock
{
	#region PaneUIElement

	/// <summary>
	/// The element of a pane: its caption, when the pane shows one, and its content area.
	/// </summary>
	/// <seealso cref="PaneCaptionUIElement"/>
	/// <seealso cref="PaneControlAreaUIElement"/>
	public class PaneUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="PaneUIElement"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		public PaneUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns the pane the element shows.
		/// </summary>
		public DockablePaneBase Pane
		{
			get { return this.PrimaryContext as DockablePaneBase; }
		}

		/// <summary>
		/// Returns the pane's resolved border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				DockablePaneBase pane = this.Pane;
				return null == pane ? UIElementBorderStyle.None : pane.SettingsResolved.BorderStylePane;
			}
		}

		// A pane shows its own caption when its parent is not a tab group (whose caption stands for
		// the selected tab), when it is a tab group itself, or when it draws a floating window's caption.
		private static bool HasCaption( DockablePaneBase pane )
		{
			if ( pane.SettingsResolved.ShowCaption == DefaultableBoolean.False || pane.IsUnpinned )
				return false;

			if ( null != pane.Manager && pane.Manager.IsFloatingDockAreaCaption( pane ) )
				return true;

			if ( null != pane.Parent && pane.Parent.ChildPaneStyle == ChildPaneStyle.TabGroup )
				return false;

			if ( pane is DockableControlPane )
				return true;

			DockableGroupPane group = pane as DockableGroupPane;
			return null != group && group.ChildPaneStyle == ChildPaneStyle.TabGroup && !( pane is DockAreaPane && pane.DockedState == DockedState.Floating );
		}

		#endregion Properties

		#region Methods

		internal void Initialize( DockablePaneBase pane )
		{
			this.PrimaryContext = pane;
		}

		/// <summary>
		/// Resolves the pane's appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			DockablePaneBase pane = this.Pane;
			if ( null != pane )
				pane.SettingsResolved.ResolvePaneAppearance( ref appearance, ref requestedProps, pane.IsActive );
		}

		/// <summary>
		/// Places the caption on the side the pane's caption location names and the content area in the rest.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			DockablePaneBase pane = this.Pane;
			if ( null == pane || null == pane.Manager )
				return;

			Rectangle workRect = this.RectInsideBorders;

			if ( HasCaption( pane ) )
			{
				Size captionSize = pane.Metrics.CaptionSize;
				Rectangle captionRect = workRect;

				switch ( pane.CaptionLocation )
				{
					case Location.Left:
						captionRect.Width = Math.Min( captionSize.Width, workRect.Width );
						workRect.X += captionRect.Width;
						workRect.Width -= captionRect.Width;
						break;
					case Location.Right:
						captionRect.Width = Math.Min( captionSize.Width, workRect.Width );
						captionRect.X = workRect.Right - captionRect.Width;
						workRect.Width -= captionRect.Width;
						break;
					case Location.Bottom:
						captionRect.Height = Math.Min( captionSize.Height, workRect.Height );
						captionRect.Y = workRect.Bottom - captionRect.Height;
						workRect.Height -= captionRect.Height;
						break;
					default:
						captionRect.Height = Math.Min( captionSize.Height, workRect.Height );
						workRect.Y += captionRect.Height;
						workRect.Height -= captionRect.Height;
						break;
				}

				PaneCaptionUIElement caption = ExtractExistingElement( oldElements, typeof( PaneCaptionUIElement ), true ) as PaneCaptionUIElement;
				if ( null == caption )
					caption = new PaneCaptionUIElement( this, pane );
				else
					caption.Initialize( pane );

				caption.Rect = captionRect;
				this.ChildElements.Add( caption );
			}

			PaneControlAreaUIElement area = ExtractExistingElement( oldElements, typeof( PaneControlAreaUIElement ), true ) as PaneControlAreaUIElement;
			if ( null == area )
				area = new PaneControlAreaUIElement( this );

			area.Rect = workRect;
			this.ChildElements.Add( area );
		}

		#endregion Methods
	}

	#endregion PaneUIElement

	#region PaneCaptionUIElement

	/// <summary>
	/// The caption of a pane: its image and text, its grab handle in the Office2003 caption style, and
	/// the pane's caption buttons.
	/// </summary>
	public class PaneCaptionUIElement : UIElement
	{
		#region Member Variables

		private DockablePaneBase pane;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="PaneCaptionUIElement"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="pane">The pane whose caption the element shows</param>
		public PaneCaptionUIElement( UIElement parent, DockablePaneBase pane ) : base( parent )
		{
			this.Initialize( pane );
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns the pane whose caption the element shows.
		/// </summary>
		public DockablePaneBase Pane
		{
			get { return this.pane; }
		}

		/// <summary>
		/// Returns the resolved border style of the pane's caption.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return null == this.pane ? UIElementBorderStyle.None : this.pane.SettingsResolved.BorderStyleCaption; }
		}

		private bool IsVertical
		{
			get
			{
				Location location = this.pane.CaptionLocation;
				return location == Location.Left || location == Location.Right;
			}
		}

		// The caption of a tab group stands for its selected pane, so it shows that pane's text and buttons.
		private DockablePaneBase DisplayedPane
		{
			get
			{
				DockableGroupPane group = this.pane as DockableGroupPane;
				if ( null != group && group.ChildPaneStyle == ChildPaneStyle.TabGroup && null != group.SelectedTabPane )
					return group.SelectedTabPane;

				return this.pane;
			}
		}

		#endregion Properties

		#region Methods

		internal void Initialize( DockablePaneBase pane )
		{
			this.pane = pane;
			this.PrimaryContext = pane;
		}

		/// <summary>
		/// Resolves the caption's appearance: the active caption colors while the pane is active.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			DockablePaneBase displayed = this.DisplayedPane;
			if ( null != displayed )
				displayed.SettingsResolved.ResolveCaptionAppearance( ref appearance, ref requestedProps,
					displayed.IsActive, displayed.IsHotTracking( HotTrackPaneArea.Caption ) );
		}

		/// <summary>
		/// Places the caption buttons at the far end, the grab handle at the near end and the image and text between them.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			DockablePaneBase displayed = this.DisplayedPane;
			if ( null == displayed || null == displayed.Manager )
				return;

			Rectangle workRect = this.RectInsideBorders;
			bool isVertical = this.IsVertical;
			int buttonExtent = isVertical ? workRect.Width : workRect.Height;

			// Buttons from the far end inwards: close, pin, maximize, minimize, menu.
			PaneButton[] buttons = new PaneButton[] { PaneButton.Close, PaneButton.Pin, PaneButton.Maximize, PaneButton.Minimize, PaneButton.Menu };
			foreach ( PaneButton button in buttons )
			{
				if ( !displayed.ShowButton( button ) )
					continue;

				Rectangle buttonRect;
				if ( isVertical )
				{
					buttonRect = new Rectangle( workRect.X, workRect.Bottom - buttonExtent, buttonExtent, buttonExtent );
					workRect.Height -= buttonExtent;
				}
				else
				{
					buttonRect = new Rectangle( workRect.Right - buttonExtent, workRect.Y, buttonExtent, buttonExtent );
					workRect.Width -= buttonExtent;
				}

				PaneCaptionButtonUIElement buttonElement = null;
				foreach ( UIElement old in oldElements )
				{
					PaneCaptionButtonUIElement candidate = old as PaneCaptionButtonUIElement;
					if ( null != candidate && candidate.Button == button )
						buttonElement = candidate;
				}

				if ( null == buttonElement )
					buttonElement = new PaneCaptionButtonUIElement( this, button );
				else
					oldElements.Remove( buttonElement );

				buttonElement.Initialize( displayed );
				buttonElement.Rect = buttonRect;
				this.ChildElements.Add( buttonElement );
			}

			if ( displayed.Manager.CaptionStyleResolved == CaptionStyle.Office2003 && displayed.SettingsResolved.GrabHandleStyle != CaptionGrabHandleStyle.NoGlyph )
			{
				int extent = PaneCaptionGrabHandleUIElement.PreGrabHandleOffset + PaneCaptionGrabHandleUIElement.DefaultGrabHandleExtent + PaneCaptionGrabHandleUIElement.PostGrabHandleOffset;
				Rectangle handleRect = workRect;

				if ( isVertical )
				{
					handleRect.Height = Math.Min( extent, workRect.Height );
					workRect.Y += handleRect.Height;
					workRect.Height -= handleRect.Height;
				}
				else
				{
					handleRect.Width = Math.Min( extent, workRect.Width );
					workRect.X += handleRect.Width;
					workRect.Width -= handleRect.Width;
				}

				PaneCaptionGrabHandleUIElement handle = ExtractExistingElement( oldElements, typeof( PaneCaptionGrabHandleUIElement ), true ) as PaneCaptionGrabHandleUIElement;
				if ( null == handle )
					handle = new PaneCaptionGrabHandleUIElement( this, displayed );
				else
					handle.Initialize( displayed );

				handle.Rect = handleRect;
				this.ChildElements.Add( handle );
			}

			if ( displayed.Manager.DrawCaptionImageAndText( this.pane ) )
			{
				ImageAndTextUIElementEx text = ExtractExistingElement( oldElements, typeof( ImageAndTextUIElementEx ), true ) as ImageAndTextUIElementEx;
				if ( null == text )
					text = new ImageAndTextUIElementEx( this );

				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.Image;
				displayed.SettingsResolved.ResolveCaptionAppearance( ref appearance, ref flags, displayed.IsActive, false );

				text.Text = displayed.Text;
				text.Image = appearance.GetImage( displayed.Manager.ImageList );
				text.Vertical = isVertical;
				text.Rect = workRect;
				this.ChildElements.Add( text );
			}
		}

		/// <summary>
		/// A press on the caption is handed to the drag manager, as a press on a pane's tab is, so the
		/// pane can be dragged to float or dock elsewhere.
		/// </summary>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( null != this.pane && null != this.pane.Manager && this.pane.Manager.DragManager.ProcessMouseDown( this, e ) )
				return true;

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>
		/// A double click on the caption toggles the pane between docked and floating when its settings ask for it.
		/// </summary>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{
			DockablePaneBase displayed = this.DisplayedPane;
			if ( null != displayed && displayed.SettingsResolved.DoubleClickAction == PaneDoubleClickAction.ToggleDockedState )
				displayed.ToggleDockState();
			else
				base.OnDoubleClick( adjustableArea );
		}

		#endregion Methods
	}

	#endregion PaneCaptionUIElement

	#region PaneCaptionButtonUIElement

	/// <summary>
	/// A button of a pane's caption: close, pin, maximize, minimize or menu.
	/// </summary>
	public class PaneCaptionButtonUIElement : ButtonUIElementBase
	{
		#region Member Variables

		private PaneButton button;
		private DockablePaneBase pane;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="PaneCaptionButtonUIElement"/>
		/// </summary>
		/// <param name="parent">Parent element</param>
		/// <param name="button">The button the element shows</param>
		public PaneCaptionButtonUIElement( UIElement parent, PaneButton button ) : base( parent )
		{
			this.button = button;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// Returns the button the element shows.
		/// </summary>
		public PaneButton Button
		{
			get { return this.button; }
		}

		/// <summary>
		/// Returns the pane the button acts on.
		/// </summary>
		public DockablePaneBase Pane
		{
			get { return this.pane; }
		}

		#endregion Properties

		#region Methods

		internal void Initialize( DockablePaneBase pane )
		{
			this.pane = pane;
		}

		/// <summary>
		/// Passes the click to the pane, which raises BeforePaneButtonClick and AfterPaneButtonClick around the button's action.
		/// </summary>
		protected override bool ButtonClick()
		{
			if ( null != this.pane && null != this.pane.Manager )
				this.pane.ProcessButtonClick( this.button, this );

			return true;
		}

		/// <summary>
		/// Resolves the button's colors from the manager's caption button settings.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.pane && null != this.pane.Manager )
				this.pane.Manager.ResolveCaptionButtonAppearance( ref appearance, ref requestedProps, this.pane, this.ButtonState );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Draws the manager's image for the button, centered.
		/// </summary>
		protected override void DrawImage( ref UIElementDrawParams drawParams )
		{
			if ( null == this.pane || null == this.pane.Manager )
				return;

			Image image = this.pane.Manager.GetPaneButtonImage( this.button, this.pane );
			if ( null == image )
				return;

			Rectangle rect = this.RectInsideBorders;
			int x = rect.X + ( rect.Width - image.Width ) / 2;
			int y = rect.Y + ( rect.Height - image.Height ) / 2;
			drawParams.Graphics.DrawImage( image, x, y, image.Width, image.Height );
		}

		#endregion Methods
	}

	#endregion PaneCaptionButtonUIElement

	#region DockableWindowUIElement

	/// <summary>
	/// The main element of a <see cref="DockableWindow"/>: the element of the control pane it holds.
	/// </summary>
	public class DockableWindowUIElement : ControlUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="DockableWindowUIElement"/>
		/// </summary>
		/// <param name="control">The window</param>
		/// <param name="dockManager">The window's dock manager</param>
		public DockableWindowUIElement( DockableWindow control, UltraDockManager dockManager ) : base( control, dockManager )
		{
		}

		/// <summary>
		/// Places the control pane's element over the whole window.
		/// </summary>
		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			DockableControlPane pane = ((DockableWindow)this.Control).ControlPane;
			if ( null == pane || null == pane.Manager )
				return;

			PaneUIElement element = ExtractExistingElement( oldElements, typeof( PaneUIElement ), true ) as PaneUIElement;
			if ( null == element )
				element = new PaneUIElement( this );

			element.Initialize( pane );
			element.Rect = this.RectInsideBorders;
			this.ChildElements.Add( element );
		}
	}

	#endregion DockableWindowUIElement
}
