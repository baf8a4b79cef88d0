#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// A scroll bar control. Its value, range and look are held by its
	/// <see cref="ScrollBarInfo"/>, which the control's elements draw and which raises
	/// <see cref="Scroll"/> and <see cref="ValueChanged"/>; the keyboard moves it through
	/// <see cref="KeyActionMappings"/>.
	/// </summary>
	[ToolboxItem(true)]
	[DefaultEvent("ValueChanged")]
	public class UltraScrollBar : UltraControlBase
	{
		#region Private Members

		private ScrollBarInfo scrollBarInfo;
		private UltraScrollBarControlUIElement controlElement;
		private ScrollBarKeyActionMappings keyActionMappings;
		private UltraScrollBarEventManager eventManager;
		private Appearance appearance;
		private Size nonAutoSize = Size.Empty;

		#endregion Private Members

		#region Events

		/// <summary>Raised when the user scrolls.</summary>
		public event ScrollEventHandler Scroll;

		/// <summary>Raised when <see cref="Value"/> changes, by the user or by code.</summary>
		public event EventHandler ValueChanged;

		#endregion Events

		#region Constructor

		/// <summary>
		/// Initializes a new, horizontal scroll bar.
		/// </summary>
		public UltraScrollBar()
		{
			this.SetStyle( ControlStyles.Selectable, true );
			this.TabStop = false;
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The settings of the scroll bar: value, range, orientation and look.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ScrollBarInfo ScrollBarInfo
		{
			get
			{
				if ( this.scrollBarInfo == null )
				{
					this.scrollBarInfo = new ScrollBarInfo( this, Orientation.Horizontal, null );
					this.scrollBarInfo.Scroll += this.OnScrollBarInfoScroll;
					this.scrollBarInfo.ValueChanged += this.OnScrollBarInfoValueChanged;
					this.scrollBarInfo.SubObjectPropChanged += this.OnScrollBarInfoPropChanged;
				}

				return this.scrollBarInfo;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ScrollBarInfo"/> has been created.
		/// </summary>
		[Browsable(false)]
		public bool HasScrollBarInfo
		{
			get { return this.scrollBarInfo != null; }
		}

		/// <summary>The orientation of the scroll bar.</summary>
		[DefaultValue(Orientation.Horizontal)]
		public Orientation Orientation
		{
			get { return this.ScrollBarInfo.Orientation; }
			set { this.ScrollBarInfo.Orientation = value; }
		}

		/// <summary>The position of the thumb.</summary>
		public int Value
		{
			get { return this.ScrollBarInfo.Value; }
			set { this.ScrollBarInfo.Value = value; }
		}

		/// <summary>The lowest value.</summary>
		public int Minimum
		{
			get { return this.ScrollBarInfo.Minimum; }
			set { this.ScrollBarInfo.Minimum = value; }
		}

		/// <summary>The highest value, including the last page.</summary>
		public int Maximum
		{
			get { return this.ScrollBarInfo.Maximum; }
			set { this.ScrollBarInfo.Maximum = value; }
		}

		/// <summary>The step of the arrows.</summary>
		public int SmallChange
		{
			get { return this.ScrollBarInfo.SmallChange; }
			set { this.ScrollBarInfo.SmallChange = value; }
		}

		/// <summary>The step of a click on the track, the size of a page.</summary>
		public int LargeChange
		{
			get { return this.ScrollBarInfo.LargeChange; }
			set { this.ScrollBarInfo.LargeChange = value; }
		}

		/// <summary>Whether the min and max buttons show, as the look of the scroll bar holds it.</summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowMinMaxButtons
		{
			get { return this.ScrollBarInfo.ScrollBarLook.ShowMinMaxButtons; }
			set { this.ScrollBarInfo.ScrollBarLook.ShowMinMaxButtons = value; }
		}

		/// <summary>The highest value the thumb can be dragged to.</summary>
		[Browsable(false)]
		public int MaximumDragValue
		{
			get { return this.ScrollBarInfo.MaximumDragValue; }
		}

		/// <summary>The appearance of the scroll bar.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearance == null )
				{
					this.appearance = new Appearance();
					this.appearance.SubObjectPropChanged += this.OnAppearancePropChanged;
				}

				return this.appearance;
			}
		}

		/// <summary>Returns true if the appearance has been created.</summary>
		[Browsable(false)]
		public bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		/// <summary>
		/// The size the control takes; its thickness follows the system scroll bar size when it
		/// is not set.
		/// </summary>
		public Size NonAutoSize
		{
			get { return this.nonAutoSize; }
			set
			{
				this.nonAutoSize = value;

				if ( !value.IsEmpty )
					this.Size = value;
			}
		}

		/// <summary>The key mappings of the scroll bar.</summary>
		[Browsable(false)]
		public ScrollBarKeyActionMappings KeyActionMappings
		{
			get
			{
				if ( this.keyActionMappings == null )
				{
					this.keyActionMappings = new ScrollBarKeyActionMappings();
					this.keyActionMappings.LoadDefaultMappings();
				}

				return this.keyActionMappings;
			}
		}

		/// <summary>The state the key mappings are matched against.</summary>
		[Browsable(false)]
		public ScrollBarState CurrentState
		{
			get { return this.HasScrollBarInfo && this.scrollBarInfo.IsThumbInDrag ? ScrollBarState.ThumbDrag : ScrollBarState.None; }
		}

		/// <summary>The event manager of the scroll bar.</summary>
		[Browsable(false)]
		public UltraScrollBarEventManager EventManager
		{
			get
			{
				if ( this.eventManager == null )
					this.eventManager = new UltraScrollBarEventManager( this );

				return this.eventManager;
			}
		}

		/// <summary>The element that draws the control.</summary>
		[Browsable(false)]
		public UIElement UIElement
		{
			get { return this.ControlUIElement; }
		}

		/// <summary>The element that draws the control.</summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( this.controlElement == null )
					this.controlElement = new UltraScrollBarControlUIElement( this );

				return this.controlElement;
			}
		}

		/// <summary>The size of a new scroll bar.</summary>
		protected override Size DefaultSize
		{
			get { return new Size( 100, SystemInformation.HorizontalScrollBarHeight ); }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Sets the range and the steps at once; <paramref name="maximumDragValue"/> is the
		/// highest value the thumb can be dragged to.
		/// </summary>
		public void Initialize( int minimum, int maximumDragValue, int smallChange, int largeChange )
		{
			this.ScrollBarInfo.Initialize( minimum, maximumDragValue, smallChange, largeChange );
		}

		/// <summary>
		/// Performs a scroll action as the user would.
		/// </summary>
		public bool PerformAction( ScrollBarAction action )
		{
			return this.InternalPerformKeyAction( action, false, false, true );
		}

		internal bool InternalPerformKeyAction( ScrollBarAction action, bool shift, bool control, bool programmatic )
		{
			ScrollBarInfo info = this.ScrollBarInfo;

			if ( !programmatic && !info.EnabledResolved )
				return false;

			bool vertical = info.Orientation == Orientation.Vertical;
			ScrollButton back = vertical ? ScrollButton.Up : ScrollButton.Left;
			ScrollButton forward = vertical ? ScrollButton.Down : ScrollButton.Right;

			switch ( action )
			{
				case ScrollBarAction.SmallDecrement:
				case ScrollBarAction.LineUp:
					info.SmallIncrement( back );
					break;
				case ScrollBarAction.SmallIncrement:
				case ScrollBarAction.LineDown:
					info.SmallIncrement( forward );
					break;
				case ScrollBarAction.LargeDecrement:
				case ScrollBarAction.PageUp:
					info.LargeIncrement( back );
					break;
				case ScrollBarAction.LargeIncrement:
				case ScrollBarAction.PageDown:
					info.LargeIncrement( forward );
					break;
				case ScrollBarAction.First:
					info.MinMaxButtonPressed( back );
					break;
				case ScrollBarAction.Last:
					info.MinMaxButtonPressed( forward );
					break;
				default:
					return false;
			}

			info.EndScroll();
			return true;
		}

		/// <summary>
		/// Scrolls so the thumb is centered on the point, in client coordinates.
		/// </summary>
		internal void ScrollHere( Point position )
		{
			ScrollBarInfo info = this.ScrollBarInfo;
			UIElement track = this.ControlUIElement.GetDescendant( typeof(ScrollTrackUIElement) );
			Rectangle trackRect = track != null ? track.Rect : this.ClientRectangle;
			bool vertical = info.Orientation == Orientation.Vertical;

			int length = vertical ? trackRect.Height : trackRect.Width;
			int offset = vertical ? position.Y - trackRect.Top : position.X - trackRect.Left;

			if ( length <= 0 )
				return;

			int maxDrag = info.MaximumDragValue;
			double fraction = Math.Max( 0, Math.Min( 1, offset / (double)length ) );
			int newValue = info.Minimum + (int)Math.Round( fraction * ( maxDrag - info.Minimum ) );

			info.OnScrollHelper( ScrollEventType.ThumbPosition, newValue );
			info.EndScroll();
		}

		/// <summary>Raises <see cref="Scroll"/>.</summary>
		protected virtual void OnScroll( ScrollEventArgs e )
		{
			if ( !this.EventManager.IsEnabled( UltraScrollBarEventIds.Scroll ) )
				return;

			ScrollEventHandler handler = this.Scroll;

			if ( handler == null )
				return;

			this.EventManager.IncrementInProgress( UltraScrollBarEventIds.Scroll );

			try
			{
				handler( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( UltraScrollBarEventIds.Scroll );
			}
		}

		/// <summary>Raises <see cref="ValueChanged"/>.</summary>
		protected virtual void OnValueChanged( EventArgs e )
		{
			if ( !this.EventManager.IsEnabled( UltraScrollBarEventIds.ValueChanged ) )
				return;

			EventHandler handler = this.ValueChanged;

			if ( handler == null )
				return;

			this.EventManager.IncrementInProgress( UltraScrollBarEventIds.ValueChanged );

			try
			{
				handler( this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress( UltraScrollBarEventIds.ValueChanged );
			}
		}

		private void OnScrollBarInfoScroll( object sender, ScrollEventArgs e )
		{
			this.OnScroll( e );
		}

		private void OnScrollBarInfoValueChanged( object sender, EventArgs e )
		{
			this.OnValueChanged( e );
		}

		private void OnScrollBarInfoPropChanged( PropChangeInfo propChange )
		{
			if ( this.controlElement != null )
				this.controlElement.DirtyChildElements();
		}

		private void OnAppearancePropChanged( PropChangeInfo propChange )
		{
			if ( this.appearance != null && this.appearance.HasPropertyBeenSet( AppearancePropFlags.Cursor ) )
				this.Cursor = this.appearance.Cursor;

			this.Invalidate();
		}

		/// <summary>
		/// Lets the scroll bar take the arrow keys.
		/// </summary>
		protected override bool IsInputKey( Keys keyData )
		{
			switch ( keyData & Keys.KeyCode )
			{
				case Keys.Left:
				case Keys.Right:
				case Keys.Up:
				case Keys.Down:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Home:
				case Keys.End:
					return true;
			}

			return base.IsInputKey( keyData );
		}

		/// <summary>
		/// Scrolls with the mouse wheel.
		/// </summary>
		protected override void OnMouseWheel( MouseEventArgs e )
		{
			base.OnMouseWheel( e );

			if ( e.Delta == 0 )
				return;

			this.InternalPerformKeyAction( e.Delta > 0 ? ScrollBarAction.SmallDecrement : ScrollBarAction.SmallIncrement, false, false, false );
		}

		/// <summary>
		/// Shows the scroll bar's context menu on a right click.
		/// </summary>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			base.OnMouseUp( e );

			if ( e.Button == MouseButtons.Right && this.ContextMenu == null && this.ContextMenuStrip == null )
			{
				using ( ScrollContextMenu menu = new ScrollContextMenu( this ) )
					menu.Show( this, new Point( e.X, e.Y ) );
			}
		}

		/// <summary>
		/// Creates the UI Automation provider of the scroll bar.
		/// </summary>
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider( object context )
		{
			return new UltraScrollBarUIAutomationStub( this ).Provider as System.Windows.Automation.Provider.IRawElementProviderFragment;
		}

		/// <summary>
		/// Releases the settings of the scroll bar.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.scrollBarInfo != null )
				{
					this.scrollBarInfo.Scroll -= this.OnScrollBarInfoScroll;
					this.scrollBarInfo.ValueChanged -= this.OnScrollBarInfoValueChanged;
					this.scrollBarInfo.SubObjectPropChanged -= this.OnScrollBarInfoPropChanged;
					this.scrollBarInfo.Dispose();
					this.scrollBarInfo = null;
				}

				if ( this.appearance != null )
				{
					this.appearance.SubObjectPropChanged -= this.OnAppearancePropChanged;
					this.appearance = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion Methods
	}
}
