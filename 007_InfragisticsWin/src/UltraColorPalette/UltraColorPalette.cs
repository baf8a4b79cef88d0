/*
 * Holds a primary color, a secondary color and a separately kept hue, and keeps them in step with
 * the hue slider, alpha slider, per-component text boxes and hex box, all created on first use.
 * Every change funnels into SetColor, which stores the color, moves the hue only for colors with
 * saturation, can reselect the matching grid well, requests a redraw and raises ColorChanged. The
 * slider and component handlers call back into SetColor or SetHue under the updatingFromEditor
 * flag and ignore any value reported while that flag is set. Layout comes from the PaletteInfo,
 * whose property changes mark the metrics stale, and appearances fall back to system colors for
 * each property still requested.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraColorPalette.UIElements;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// A color palette control: a grid of color wells, a continuous hue/saturation/luminance
	/// palette with hue and alpha sliders, text boxes for the color components and the hex value,
	/// a preview of the primary and secondary colors, custom colors and a screen color grabber.
	/// Which parts show is set on its <see cref="PaletteInfo"/>.
	/// </summary>
	[DefaultEvent( "ColorChanged" )]
	[DefaultProperty( "Color" )]
	public class UltraColorPalette : UltraControlBase
	{
		#region Constants

		/// <summary>
		/// Border colors for the continuous palette's selection indicator;
		/// ResolveContinuousPaletteSelectedColorIndicatorAppearance uses the focused outer color
		/// and the inner color as its defaults.
		/// </summary>
		internal static readonly Color SelectorOuterBorderColor = Color.FromArgb( 128, 128, 128 );
		internal static readonly Color SelectorOuterBorderColorFocused = Color.Black;
		internal static readonly Color SelectorInnerBorderColor = Color.White;
		internal static readonly Color SelectorInnerBorderColorFocused = Color.White;

		/// <summary>
		/// Shared arrays that CurrentColorComponents returns as they are when alpha is off, so no
		/// caller may change their entries; their order is the order of the text boxes.
		/// </summary>
		private static readonly ColorComponent[] RGBComponents = { ColorComponent.Red, ColorComponent.Green, ColorComponent.Blue };
		private static readonly ColorComponent[] HSLComponents = { ColorComponent.Hue, ColorComponent.Saturation, ColorComponent.Luminance };
		private static readonly ColorComponent[] CMYKComponents = { ColorComponent.Cyan, ColorComponent.Magenta, ColorComponent.Yellow, ColorComponent.Key };

		#endregion Constants

		#region Member Variables

		/// <summary>
		/// Created on demand by UIElement and recreated if it was disposed; while it is null or
		/// disposed there is nothing to dirty, so callers fall back to Invalidate.
		/// </summary>
		private UltraColorPaletteUIElement controlElement;
		private UltraPaletteInfo paletteInfo;
		private ColorPaletteMetrics metrics;
		private ColorWellDragManager dragManager;
		private OptionsContextMenu optionsContextMenu;
		/// <summary>
		/// The primary color starts black and the secondary white; the constructor derives the
		/// starting hue from black.
		/// </summary>
		private Color color = Color.Black;
		private Color secondaryColor = Color.White;
		/// <summary>
		/// Kept apart from the color because a gray has no hue: SetColor leaves it unchanged for
		/// colors with zero saturation, so the slider and continuous palette keep their position
		/// while the color is gray.
		/// </summary>
		private int hue;
		private ColorPreviewBoxClickAction colorPreviewBoxClickAction = ColorPreviewBoxClickAction.ShowDialog;

		private TrackBarEditor hueTrackBarEditor;
		private HueTrackBarEditorOwner hueTrackBarEditorOwner;
		internal object hueTrackBarEditorOwnerContext = "Hue";

		private TrackBarEditor alphaTrackBarEditor;
		private AlphaTrackBarEditorOwner alphaTrackBarEditorOwner;
		internal object alphaTrackBarEditorOwnerContext = "Alpha";

		private EditorWithText hexColorEditor;
		private HexColorEditorOwner hexColorEditorOwner;
		internal object hexColorEditorOwnerContext = "Hex";

		/// <summary>
		/// One masked text editor and one owner per color component, created on first request and
		/// kept for the control's lifetime even when the shown component set changes; every editor
		/// is disposed in Dispose.
		/// </summary>
		private readonly System.Collections.Generic.Dictionary<ColorComponent, EditorWithMask> componentEditors = new System.Collections.Generic.Dictionary<ColorComponent, EditorWithMask>();
		private readonly System.Collections.Generic.Dictionary<ColorComponent, ColorComponentTextEditorOwner> componentOwners = new System.Collections.Generic.Dictionary<ColorComponent, ColorComponentTextEditorOwner>();

		private Brush checkerboardBrushLarge;
		private Brush checkerboardBrushSmall;
		private Image[] images;
		/// <summary>
		/// True while a color from an editor or from SetHue is being applied; the hue, alpha and
		/// component handlers return at once while it is set, so a ValueChanged raised during that
		/// time is not fed back in.
		/// </summary>
		private bool updatingFromEditor;

		/// <summary>
		/// Keys into the Events list, one per event; the accessors and Raise use the same key for
		/// an event.
		/// </summary>
		private static readonly object EventColorChanged = new object();
		private static readonly object EventColorWellClick = new object();
		private static readonly object EventColorWellDoubleClick = new object();
		private static readonly object EventColorPreviewBoxClick = new object();
		private static readonly object EventColorPreviewBoxDoubleClick = new object();
		private static readonly object EventBeforeCustomColorsChanged = new object();
		private static readonly object EventAfterCustomColorsChanged = new object();

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="UltraColorPalette"/>.
		/// </summary>
		public UltraColorPalette()
		{
			// Black has a hue of 0, so the stored hue starts at 0.
			this.hue = (int)this.color.GetHue();
		}

		#endregion Constructor

		#region Base Overrides

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		/// <summary>
		/// Releases the editors, brushes, images and menus.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed resources are released only when called from Dispose, not from a finalizer.
			if ( disposing )
			{
				// Removing with a new delegate instance works because delegates compare equal by
				// target and method.
				if ( null != this.paletteInfo )
					this.paletteInfo.PropertyChanged -= new Infragistics.Win.PropertyChangedEventHandler( this.OnPaletteInfoPropertyChanged );
				if ( null != this.dragManager ) this.dragManager.Dispose();
				if ( null != this.optionsContextMenu ) this.optionsContextMenu.Dispose();
				if ( null != this.hueTrackBarEditor ) this.hueTrackBarEditor.Dispose();
				if ( null != this.alphaTrackBarEditor ) this.alphaTrackBarEditor.Dispose();
				if ( null != this.hexColorEditor ) this.hexColorEditor.Dispose();
				// Every component editor created so far is disposed, whichever components are
				// shown now.
				foreach ( EditorWithMask editor in this.componentEditors.Values )
					editor.Dispose();
				if ( null != this.checkerboardBrushLarge ) this.checkerboardBrushLarge.Dispose();
				if ( null != this.checkerboardBrushSmall ) this.checkerboardBrushSmall.Dispose();
				if ( null != this.images )
					foreach ( Image image in this.images )
						if ( null != image ) image.Dispose();
				if ( null != this.controlElement ) this.controlElement.Dispose();
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Lays the elements out again when the font changes.
		/// </summary>
		protected override void OnFontChanged( EventArgs e )
		{
			// The metrics are marked stale before the base raises FontChanged, so the next layout
			// measures with the new font.
			this.DirtyMetrics();
			base.OnFontChanged( e );
		}

		#endregion Base Overrides

		#region Public Properties

		/// <summary>The selected (primary) color.</summary>
		public Color Color
		{
			get { return this.color; }
			// Going through SetColor moves the hue and reselects the grid well; assigning the
			// current color does nothing and raises no event.
			set { this.SetColor( value, true, true ); }
		}

		/// <summary>The secondary color shown in the preview area.</summary>
		public Color SecondaryColor
		{
			get { return this.secondaryColor; }
			set
			{
				if ( value == this.secondaryColor )
					return;
				// Only a repaint follows; no event is raised for the secondary color.
				this.secondaryColor = value;
				this.Invalidate();
			}
		}

		/// <summary>What clicking a color preview box does.</summary>
		[DefaultValue( ColorPreviewBoxClickAction.ShowDialog )]
		public ColorPreviewBoxClickAction ColorPreviewBoxClickAction
		{
			get { return this.colorPreviewBoxClickAction; }
			set { this.colorPreviewBoxClickAction = value; }
		}

		/// <summary>The colors, layout and options of the palette.</summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[TypeConverter( typeof( PaletteInfoConverter ) )]
		public UltraPaletteInfo PaletteInfo
		{
			get
			{
				// Created on first read and listened to at once, so any later property change
				// marks the metrics stale.
				if ( null == this.paletteInfo )
				{
					this.paletteInfo = new UltraPaletteInfo();
					this.paletteInfo.PropertyChanged += new Infragistics.Win.PropertyChangedEventHandler( this.OnPaletteInfoPropertyChanged );
				}
				return this.paletteInfo;
			}
			set
			{
				if ( value == this.paletteInfo )
					return;

				// A palette info shared with another control (an UltraColorPicker hands its own to
				// its editors) is listened to here, and the old one no longer is.
				if ( null != this.paletteInfo )
					this.paletteInfo.PropertyChanged -= new Infragistics.Win.PropertyChangedEventHandler( this.OnPaletteInfoPropertyChanged );

				// A null value is stored as is, but the next read of PaletteInfo creates and
				// listens to a fresh one.
				this.paletteInfo = value;

				if ( null != this.paletteInfo )
					this.paletteInfo.PropertyChanged += new Infragistics.Win.PropertyChangedEventHandler( this.OnPaletteInfoPropertyChanged );

				// New settings can change the size of any part, so the metrics are marked stale
				// and a redraw is requested.
				this.DirtyMetrics();
			}
		}

		#endregion Public Properties

		#region Events

		/// <summary>Occurs when <see cref="Color"/> changes.</summary>
		public event EventHandler<ColorChangedEventArgs> ColorChanged
		{
			// Handlers are kept in the Events list under this event's key, where Raise looks them
			// up.
			add { this.Events.AddHandler( EventColorChanged, value ); }
			remove { this.Events.RemoveHandler( EventColorChanged, value ); }
		}

		/// <summary>Occurs when a color well is clicked.</summary>
		public event EventHandler<ColorWellEventArgs> ColorWellClick
		{
			add { this.Events.AddHandler( EventColorWellClick, value ); }
			remove { this.Events.RemoveHandler( EventColorWellClick, value ); }
		}

		/// <summary>Occurs when a color well is double-clicked.</summary>
		public event EventHandler<ColorWellEventArgs> ColorWellDoubleClick
		{
			add { this.Events.AddHandler( EventColorWellDoubleClick, value ); }
			remove { this.Events.RemoveHandler( EventColorWellDoubleClick, value ); }
		}

		/// <summary>Occurs when a color preview box is clicked.</summary>
		public event EventHandler<ColorPreviewBoxClickEventArgs> ColorPreviewBoxClick
		{
			add { this.Events.AddHandler( EventColorPreviewBoxClick, value ); }
			remove { this.Events.RemoveHandler( EventColorPreviewBoxClick, value ); }
		}

		/// <summary>Occurs when a color preview box is double-clicked.</summary>
		public event EventHandler<ColorPreviewBoxEventArgs> ColorPreviewBoxDoubleClick
		{
			add { this.Events.AddHandler( EventColorPreviewBoxDoubleClick, value ); }
			remove { this.Events.RemoveHandler( EventColorPreviewBoxDoubleClick, value ); }
		}

		/// <summary>Occurs before a custom color is added; can be cancelled.</summary>
		public event EventHandler<BeforeCustomColorsChangedEventArgs> BeforeCustomColorsChanged
		{
			add { this.Events.AddHandler( EventBeforeCustomColorsChanged, value ); }
			remove { this.Events.RemoveHandler( EventBeforeCustomColorsChanged, value ); }
		}

		/// <summary>Occurs after a custom color was added.</summary>
		public event EventHandler<AfterCustomColorsChangedEventArgs> AfterCustomColorsChanged
		{
			add { this.Events.AddHandler( EventAfterCustomColorsChanged, value ); }
			remove { this.Events.RemoveHandler( EventAfterCustomColorsChanged, value ); }
		}

		/// <summary>
		/// Looks the handler up by key and calls it with this control as sender. T is taken from
		/// the static type of the argument and must be exactly the args type the event declares:
		/// EventHandler&lt;T&gt; is not variant, so a mismatch finds no handler and nothing is
		/// raised.
		/// </summary>
		private void Raise<T>( object key, T e ) where T : EventArgs
		{
			EventHandler<T> handler = this.Events[ key ] as EventHandler<T>;
			if ( null != handler )
				handler( this, e );
		}

		#endregion Events

		#region Internal Properties

		/// <summary>
		/// Hides the base UIElement member; recreates the element when it is missing or was
		/// disposed, so a disposed element is never returned.
		/// </summary>
		internal new UltraColorPaletteUIElement UIElement
		{
			get
			{
				if ( null == this.controlElement || this.controlElement.Disposed )
					this.controlElement = new UltraColorPaletteUIElement( this, this );
				return this.controlElement;
			}
		}

		/// <summary>
		/// Created on demand; DirtyMetrics only marks metrics that already exist, so nothing is
		/// computed before first use.
		/// </summary>
		internal ColorPaletteMetrics Metrics
		{
			get
			{
				if ( null == this.metrics )
					this.metrics = new ColorPaletteMetrics( this );
				return this.metrics;
			}
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				UIElementBorderStyle borderStyle = this.PaletteInfo.BorderStyle;
				// Default resolves to Solid; any other style is used as set.
				return UIElementBorderStyle.Default == borderStyle ? UIElementBorderStyle.Solid : borderStyle;
			}
		}

		internal bool AllowAlphaResolved
		{
			// Anything but False counts as true, so Default allows alpha; the Show properties
			// below follow the same rule.
			get { return DefaultableBoolean.False != this.PaletteInfo.AllowAlpha; }
		}

		internal bool ShowColorGrabberResolved
		{
			get { return DefaultableBoolean.False != this.PaletteInfo.ShowColorGrabber; }
		}

		internal bool ShowCustomColorsResolved
		{
			get { return DefaultableBoolean.False != this.PaletteInfo.ShowCustomColors; }
		}

		internal bool ShowOptionsButtonResolved
		{
			get { return DefaultableBoolean.False != this.PaletteInfo.ShowOptionsButton; }
		}

		internal bool ShowSecondaryColorResolved
		{
			get { return DefaultableBoolean.False != this.PaletteInfo.ShowSecondaryColor; }
		}

		internal bool ShowSwapButtonResolved
		{
			// The swap button needs the secondary color shown: with ShowSecondaryColor False it
			// stays hidden even when ShowSwapButton is True.
			get { return this.ShowSecondaryColorResolved && DefaultableBoolean.False != this.PaletteInfo.ShowSwapButton; }
		}

		internal ColorComponents ColorComponentsResolved
		{
			get { return this.PaletteInfo.ColorComponents; }
		}

		internal ColorGrabberZoomAreaLocation ColorGrabberZoomAreaLocationResolved
		{
			get
			{
				ColorGrabberZoomAreaLocation location = this.PaletteInfo.ColorGrabberZoomAreaLocation;
				// Default resolves to Offset; any other location is used as set.
				return ColorGrabberZoomAreaLocation.Default == location ? ColorGrabberZoomAreaLocation.Offset : location;
			}
		}

		/// <summary>
		/// The color components shown in text boxes, in order: RGB, HSL or CMYK, with alpha last
		/// when alpha is allowed.
		/// </summary>
		internal ColorComponent[] CurrentColorComponents
		{
			get
			{
				ColorComponent[] components;
				// RGB and any value other than HSL or CMYK give the RGB set.
				switch ( this.ColorComponentsResolved )
				{
					case ColorComponents.HSL: components = HSLComponents; break;
					case ColorComponents.CMYK: components = CMYKComponents; break;
					default: components = RGBComponents; break;
				}

				// Without alpha the shared static array itself is returned.
				if ( !this.AllowAlphaResolved )
					return components;

				// With alpha a new array is built with Alpha last: RGB gives Red, Green, Blue,
				// Alpha (four boxes) and CMYK gives five.
				ColorComponent[] withAlpha = new ColorComponent[ components.Length + 1 ];
				components.CopyTo( withAlpha, 0 );
				withAlpha[ components.Length ] = ColorComponent.Alpha;
				return withAlpha;
			}
		}

		internal bool IsDraggingColorWell
		{
			// False until the first drag creates the drag manager.
			get { return null != this.dragManager && this.dragManager.IsDragging; }
		}

		internal Brush CheckerboardBrushLarge
		{
			get
			{
				// Both brushes are created once, on first use, and disposed with the control, so
				// callers use them without disposing them.
				if ( null == this.checkerboardBrushLarge )
					this.checkerboardBrushLarge = new HatchBrush( HatchStyle.LargeCheckerBoard, Color.Silver, Color.White );
				return this.checkerboardBrushLarge;
			}
		}

		internal Brush CheckerboardBrushSmall
		{
			get
			{
				if ( null == this.checkerboardBrushSmall )
					this.checkerboardBrushSmall = new HatchBrush( HatchStyle.SmallCheckerBoard, Color.Silver, Color.White );
				return this.checkerboardBrushSmall;
			}
		}

		#endregion Internal Properties

		#region Editors

		internal EmbeddableEditorBase HueTrackBarEditor
		{
			get
			{
				// Created on first use and hooked to ValueChanged once; later reads return the
				// same editor, as do the alpha and hex editors below.
				if ( null == this.hueTrackBarEditor )
				{
					this.hueTrackBarEditor = new TrackBarEditor( this.HueTrackBarEditorOwner );
					this.hueTrackBarEditor.ValueChanged += new EventHandler( this.OnHueEditorValueChanged );
				}
				return this.hueTrackBarEditor;
			}
		}

		internal EmbeddableEditorOwnerBase HueTrackBarEditorOwner
		{
			get
			{
				if ( null == this.hueTrackBarEditorOwner )
					this.hueTrackBarEditorOwner = new HueTrackBarEditorOwner( this );
				return this.hueTrackBarEditorOwner;
			}
		}

		internal EmbeddableEditorBase AlphaTrackBarEditor
		{
			get
			{
				if ( null == this.alphaTrackBarEditor )
				{
					this.alphaTrackBarEditor = new TrackBarEditor( this.AlphaTrackBarEditorOwner );
					this.alphaTrackBarEditor.ValueChanged += new EventHandler( this.OnAlphaEditorValueChanged );
				}
				return this.alphaTrackBarEditor;
			}
		}

		internal EmbeddableEditorOwnerBase AlphaTrackBarEditorOwner
		{
			get
			{
				if ( null == this.alphaTrackBarEditorOwner )
					this.alphaTrackBarEditorOwner = new AlphaTrackBarEditorOwner( this );
				return this.alphaTrackBarEditorOwner;
			}
		}

		internal EmbeddableEditorBase HexColorEditor
		{
			get
			{
				if ( null == this.hexColorEditor )
				{
					this.hexColorEditor = new EditorWithText( this.HexColorEditorOwner );
					// The hex box is read only when editing ends, so a partly typed value is never
					// parsed.
					this.hexColorEditor.AfterExitEditMode += new EventHandler( this.OnHexEditorAfterExitEditMode );
				}
				return this.hexColorEditor;
			}
		}

		internal EmbeddableEditorOwnerBase HexColorEditorOwner
		{
			get
			{
				if ( null == this.hexColorEditorOwner )
					this.hexColorEditorOwner = new HexColorEditorOwner( this );
				return this.hexColorEditorOwner;
			}
		}

		internal EmbeddableEditorBase GetColorComponentTextBoxEditor( ColorComponent colorComponent )
		{
			EditorWithMask editor;
			// Editor and owner are cached per component, so repeated calls for one component
			// return the same instances.
			if ( !this.componentEditors.TryGetValue( colorComponent, out editor ) )
			{
				editor = new EditorWithMask( this.GetColorComponentTextBoxEditorOwner( colorComponent ) );
				editor.ValueChanged += new EventHandler( this.OnComponentEditorValueChanged );
				this.componentEditors[ colorComponent ] = editor;
			}
			return editor;
		}

		internal EmbeddableEditorOwnerBase GetColorComponentTextBoxEditorOwner( ColorComponent colorComponent )
		{
			ColorComponentTextEditorOwner owner;
			if ( !this.componentOwners.TryGetValue( colorComponent, out owner ) )
			{
				owner = new ColorComponentTextEditorOwner( this, colorComponent );
				this.componentOwners[ colorComponent ] = owner;
			}
			return owner;
		}

		private void OnHueEditorValueChanged( object sender, EventArgs e )
		{
			// Values reported while a color is being applied are ignored, as are changes while the
			// slider is not in edit mode.
			if ( this.updatingFromEditor || !this.hueTrackBarEditor.IsInEditMode )
				return;

			int value;
			// A value that cannot be read as a number leaves the hue as it is.
			if ( !TryGetInt( this.hueTrackBarEditor.Value, out value ) )
				return;

			// A vertical slider is read mirrored: a value v becomes maxH - v, which SetHue then
			// clamps.
			if ( this.hueTrackBarEditor.Orientation == Orientation.Vertical )
				value = global::Infragistics.Win.UltraColorPalette.HueTrackBarEditorOwner.maxH - value;

			this.SetHue( value );
		}

		private void OnAlphaEditorValueChanged( object sender, EventArgs e )
		{
			if ( this.updatingFromEditor || !this.alphaTrackBarEditor.IsInEditMode )
				return;

			int value;
			// Alpha is clamped to 0..255 and replaces only the alpha of the current color; 300
			// gives 255 with R, G and B unchanged. The hue is not updated, as alpha does not
			// change it.
			if ( TryGetInt( this.alphaTrackBarEditor.Value, out value ) )
				this.ApplyFromEditor( Color.FromArgb( Math.Max( 0, Math.Min( 255, value ) ), this.color ), false );
		}

		private void OnComponentEditorValueChanged( object sender, EventArgs e )
		{
			if ( this.updatingFromEditor )
				return;

			// Only component editors are hooked to this handler, so the sender is one of them;
			// masked input that is not yet valid is skipped.
			EditorWithMask editor = (EditorWithMask)sender;
			if ( !editor.IsInEditMode || !editor.IsValid )
				return;

			// The component is found by matching the sender against the cached editors; a sender
			// not among them changes nothing.
			foreach ( System.Collections.Generic.KeyValuePair<ColorComponent, EditorWithMask> pair in this.componentEditors )
			{
				if ( pair.Value != editor )
					continue;

				int value;
				if ( TryGetInt( editor.Value, out value ) )
				{
					// Hue is not a channel of the color, so it goes through SetHue; any other
					// component is written into the color by WithComponent using the stored hue,
					// and the stored hue is kept.
					if ( ColorComponent.Hue == pair.Key )
						this.SetHue( value );
					else
						this.ApplyFromEditor( WithComponent( this.color, this.hue, pair.Key, value ), false );
				}
				return;
			}
		}

		private void OnHexEditorAfterExitEditMode( object sender, EventArgs e )
		{
			// Parsed with the invariant culture; when ColorPickerUtils returns no color the
			// current color stays.
			Color? parsed = ColorPickerUtils.GetColorFromString( Convert.ToString( this.hexColorEditor.Value, CultureInfo.InvariantCulture ) );
			if ( parsed.HasValue )
				this.SetColor( parsed.Value, true, true );
		}

		private void ApplyFromEditor( Color newColor, bool updateHue )
		{
			// The flag is cleared in finally, so an exception from SetColor or a ColorChanged
			// handler does not leave the editors ignored afterwards.
			this.updatingFromEditor = true;
			try
			{
				this.SetColor( newColor, updateHue, true );
			}
			finally
			{
				this.updatingFromEditor = false;
			}
		}

		/// <summary>
		/// Converts through double with the current culture and rounds half to even: "12.6" gives
		/// 13, 12.5 gives 12 and 13.5 gives 14 where the decimal separator is a dot. Null, DBNull
		/// and values that fail to convert return false with result 0.
		/// </summary>
		private static bool TryGetInt( object value, out int result )
		{
			result = 0;
			if ( null == value || DBNull.Value == value )
				return false;
			try
			{
				result = (int)Math.Round( Convert.ToDouble( value, CultureInfo.CurrentCulture ) );
				return true;
			}
			catch ( FormatException ) { return false; }
			catch ( InvalidCastException ) { return false; }
			catch ( OverflowException ) { return false; }
		}

		/// <summary>
		/// Returns the color with one component set: RGB and alpha from 0 to 255, saturation and
		/// luminance from 0 to 255, CMYK from 0 to 100.
		/// </summary>
		internal static Color WithComponent( Color color, int hue, ColorComponent component, int value )
		{
			// Every value is clamped before use, so out-of-range input is pinned rather than
			// rejected: Red 300 gives 255, Cyan -5 gives 0.
			switch ( component )
			{
				case ColorComponent.Alpha: return Color.FromArgb( Clamp( value, 255 ), color.R, color.G, color.B );
				case ColorComponent.Red: return Color.FromArgb( color.A, Clamp( value, 255 ), color.G, color.B );
				case ColorComponent.Green: return Color.FromArgb( color.A, color.R, Clamp( value, 255 ), color.B );
				case ColorComponent.Blue: return Color.FromArgb( color.A, color.R, color.G, Clamp( value, 255 ) );
				case ColorComponent.Saturation:
					// Saturation and luminance are rebuilt from the stored hue rather than the
					// color's own, so raising the saturation of a gray keeps the hue on the
					// slider; 128 maps to 128/255, about 0.502. Alpha is kept.
					return Color.FromArgb( color.A, ColorPickerUtils.GetColor( hue, color.GetBrightness(), Clamp( value, 255 ) / 255f ) );
				case ColorComponent.Luminance:
					return Color.FromArgb( color.A, ColorPickerUtils.GetColor( hue, Clamp( value, 255 ) / 255f, color.GetSaturation() ) );
				case ColorComponent.Cyan:
				case ColorComponent.Magenta:
				case ColorComponent.Yellow:
				case ColorComponent.Key:
				{
					// CMYK values are percentages: the color is split into fractions, the one
					// component is replaced by value/100 (40 gives 0.4) and the color is rebuilt
					// with its alpha kept.
					double c, m, y, k;
					ColorPickerUtils.GetCMYK( color, out c, out m, out y, out k );
					double v = Clamp( value, 100 ) / 100.0;
					if ( ColorComponent.Cyan == component ) c = v;
					else if ( ColorComponent.Magenta == component ) m = v;
					else if ( ColorComponent.Yellow == component ) y = v;
					else k = v;
					return Color.FromArgb( color.A, ColorPickerUtils.GetColor( c, m, y, k ) );
				}
			}
			// Hue and any other component leave the color unchanged here; hue changes go through
			// SetHue.
			return color;
		}

		/// <summary>
		/// Pins the value into 0..max; Clamp(-3, 255) is 0 and Clamp(300, 255) is 255.
		/// </summary>
		private static int Clamp( int value, int max )
		{
			return Math.Max( 0, Math.Min( max, value ) );
		}

		#endregion Editors

		#region Color

		/// <summary>
		/// Sets the selected color. With <paramref name="updateHue"/> the hue of the continuous
		/// palette follows the color; with <paramref name="updateGridPalette"/> the matching well
		/// of the grid palette is selected.
		/// </summary>
		internal void SetColor( Color value, bool updateHue, bool updateGridPalette )
		{
			// Equal colors return at once, with no redraw and no ColorChanged. Color equality also
			// compares named state, so Color.Black and Color.FromArgb(0, 0, 0) count as different
			// and switching between them still raises the event.
			if ( value == this.color )
				return;

			// Stored first so the steps below read the new value. The hue is rounded and capped at
			// maxH: GetHue stays below 360, but 359.6 rounds to 360, which the cap brings back.
			this.color = value;

			// A gray has no hue of its own, so the slider keeps the last one.
			if ( updateHue && value.GetSaturation() > 0 )
				this.hue = Math.Min( global::Infragistics.Win.UltraColorPalette.HueTrackBarEditorOwner.maxH, (int)Math.Round( value.GetHue() ) );

			// The grid well is reselected only while a live element exists; callers pass false
			// when the change came from a grid well.
			if ( updateGridPalette && null != this.controlElement && !this.controlElement.Disposed )
				this.controlElement.GridPaletteUIElement.Initialize( value );

			this.DirtyChildElements();
			// ColorChanged comes last, after the hue and grid are updated and the redraw is
			// requested, so handlers read the final state.
			this.Raise( EventColorChanged, new ColorChangedEventArgs() );
		}

		/// <summary>
		/// The hue of the continuous palette, from 0 to 359.
		/// </summary>
		internal int GetHue()
		{
			return this.hue;
		}

		private void SetHue( int value )
		{
			// The hue is clamped to 0..maxH first; an unchanged hue returns at once.
			value = Clamp( value, global::Infragistics.Win.UltraColorPalette.HueTrackBarEditorOwner.maxH );
			if ( value == this.hue )
				return;

			this.hue = value;
			// Only the hue is replaced; luminance, saturation and alpha come from the current
			// color.
			Color newColor = Color.FromArgb( this.color.A, ColorPickerUtils.GetColor( value, this.color.GetBrightness(), this.color.GetSaturation() ) );
			// The flag keeps the editors' own ValueChanged from feeding this color back in;
			// updateHue is false because the hue was just set and recomputing it from the color
			// could differ by rounding or be lost on a gray.
			this.updatingFromEditor = true;
			try
			{
				this.SetColor( newColor, false, true );
			}
			finally
			{
				this.updatingFromEditor = false;
			}
			// Redrawn again because SetColor returns early when the color is unchanged, as for a
			// gray whose hue moves, and the continuous palette still has to show the new hue.
			this.DirtyChildElements();
		}

		internal void SwapPrimaryAndSecondaryColors()
		{
			// Both colors are read before either is written; the secondary is set directly and the
			// old secondary becomes primary through SetColor, so hue, grid well and ColorChanged
			// follow.
			Color primary = this.color;
			Color secondary = this.secondaryColor;
			this.secondaryColor = primary;
			this.SetColor( secondary, true, true );
			// Repaints even when both colors were equal and SetColor returned without a redraw.
			this.Invalidate();
		}

		private void DirtyChildElements()
		{
			// Without a live element the whole control is invalidated instead.
			if ( null != this.controlElement && !this.controlElement.Disposed )
				this.controlElement.DirtyChildElements();
			else
				this.Invalidate();
		}

		private void DirtyMetrics()
		{
			// Only metrics already created are marked stale; the redraw is requested either way.
			if ( null != this.metrics )
				this.metrics.Dirty();
			this.DirtyChildElements();
		}

		private void OnPaletteInfoPropertyChanged( object sender, Infragistics.Win.PropertyChangedEventArgs e )
		{
			// Any property change of the palette info, whatever its id, marks the layout stale.
			this.DirtyMetrics();
		}

		#endregion Color

		#region Element notifications

		internal void SelectColorWell( ColorWellUIElement colorWellUIElement )
		{
			// updateGridPalette is false: the color comes from a grid well, so the grid is not
			// asked to reselect it.
			this.SetColor( colorWellUIElement.Color, true, false );
		}

		internal void ColorWellElementClicked( ColorWellUIElement colorWellUIElement )
		{
			// Passes the well's color and coordinates; the click alone does not change the color
			// here.
			this.Raise( EventColorWellClick, new ColorWellEventArgs( colorWellUIElement.Color, colorWellUIElement.Coords.X, colorWellUIElement.Coords.Y ) );
		}

		internal void ColorWellElementDoubleClicked( ColorWellUIElement colorWellUIElement )
		{
			this.Raise( EventColorWellDoubleClick, new ColorWellEventArgs( colorWellUIElement.Color, colorWellUIElement.Coords.X, colorWellUIElement.Coords.Y ) );
		}

		internal void ColorBoxPreviewElementClicked( ColorPreviewBoxUIElement element )
		{
			ColorPreviewBoxClickEventArgs e = new ColorPreviewBoxClickEventArgs( element.Color, element.IsPrimary );
			// The event fires before the swap, so handlers see the clicked box's color with
			// IsPrimary false while it is still the secondary.
			this.Raise( EventColorPreviewBoxClick, e );

			// Clicking the secondary box makes it the selected color.
			if ( !element.IsPrimary )
				this.SwapPrimaryAndSecondaryColors();
		}

		internal void ColorPreviewBoxElementDoubleClicked( ColorPreviewBoxUIElement element )
		{
			this.Raise( EventColorPreviewBoxDoubleClick, new ColorPreviewBoxEventArgs( element.Color, element.IsPrimary ) );

			// The dialog opens only for ShowDialog and the primary box; every other case ends
			// after the event.
			if ( ColorPreviewBoxClickAction.ShowDialog != this.colorPreviewBoxClickAction || !element.IsPrimary )
				return;

			using ( ColorDialog dialog = new ColorDialog() )
			{
				dialog.Color = this.color;
				dialog.FullOpen = true;
				// The dialog's color is given the current alpha, so a color with alpha 128 keeps
				// 128; Cancel leaves the color unchanged.
				if ( DialogResult.OK == dialog.ShowDialog( this ) )
					this.SetColor( Color.FromArgb( this.color.A, dialog.Color ), true, true );
			}
		}

		internal void AddCustomColorButtonElementClicked()
		{
			// The current color is offered for index 0, the front of the custom colors; a handler
			// setting Cancel stops it before anything changes.
			BeforeCustomColorsChangedEventArgs before = new BeforeCustomColorsChangedEventArgs( CustomColorsChangeType.Added, this.color, 0 );
			this.Raise( EventBeforeCustomColorsChanged, before );
			if ( before.Cancel )
				return;

			// Inserted at the front, then the metrics are marked stale since the custom color area
			// may need a new layout; the After event reports the same color and index.
			this.PaletteInfo.InsertCustomColor( 0, this.color );
			this.DirtyMetrics();
			this.Raise( EventAfterCustomColorsChanged, new AfterCustomColorsChangedEventArgs( CustomColorsChangeType.Added, this.color, 0 ) );
		}

		internal void ShowOptionContextMenu( Point menuPoint )
		{
			// The menu is created on first use and reused afterwards.
			if ( null == this.optionsContextMenu )
				this.optionsContextMenu = new OptionsContextMenu( this );
			this.optionsContextMenu.Show( this, menuPoint );
		}

		internal void DragStartColorWell( ColorWellUIElement colorWellUIElement )
		{
			// The drag manager is created at the first drag start; move and end do nothing before
			// it exists.
			if ( null == this.dragManager )
				this.dragManager = new ColorWellDragManager( this );
			this.dragManager.DragStart( colorWellUIElement );
		}

		internal void DragMoveColorWell()
		{
			if ( null != this.dragManager )
				this.dragManager.DragMove();
		}

		internal void DragEndColorWell()
		{
			if ( null != this.dragManager )
				this.dragManager.DragEnd();
		}

		#endregion Element notifications

		#region Appearance

		internal void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// Each call fills a property only if it is still requested, then clears its flag, so
			// the first value set for a property wins and later resolvers skip it.
			ResolveDefault( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Control );
			ResolveDefault( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText );
			ResolveDefault( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SystemColors.ControlDark );
		}

		internal void ResolveTextBoxAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolveDefault( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, SystemColors.Window );
			ResolveDefault( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.WindowText );
			ResolveDefault( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SystemColors.ControlDark );
		}

		internal void ResolveLabelAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			ResolveDefault( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText );
		}

		internal void ResolveCustomPaletteAreaAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( ref appearance, ref requestedProps );
		}

		internal void ResolveContinuousPaletteSelectedColorIndicatorAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The outer border defaults to the focused color, black, and BorderColor2 to the inner
			// color, white.
			ResolveDefault( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SelectorOuterBorderColorFocused );
			ResolveDefault( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor2, SelectorInnerBorderColor );
		}

		internal void ResolveAddCustomColorButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState )
		{
			this.ResolveButtonAppearance( ref appearance, ref requestedProps, buttonState );
		}

		internal void ResolveColorGrabberAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState )
		{
			this.ResolveButtonAppearance( ref appearance, ref requestedProps, buttonState );
		}

		internal void ResolveOptionsButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState )
		{
			this.ResolveButtonAppearance( ref appearance, ref requestedProps, buttonState );
		}

		internal void ResolveSwapButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState )
		{
			this.ResolveButtonAppearance( ref appearance, ref requestedProps, buttonState );
		}

		private void ResolveButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, UIElementButtonState buttonState )
		{
			Color backColor = SystemColors.Control;
			// Pressed wins over hover: MouseDownAndOver (0x3) has the MouseDown bit and gets
			// ControlDark, MouseOver alone gets ControlLight, and neither gives Control.
			if ( 0 != ( buttonState & ( UIElementButtonState.MouseDown | UIElementButtonState.StateButtonDown ) ) )
				backColor = SystemColors.ControlDark;
			else if ( 0 != ( buttonState & UIElementButtonState.MouseOver ) )
				backColor = SystemColors.ControlLight;

			ResolveDefault( ref appearance, ref requestedProps, AppearancePropFlags.BackColor, backColor );
			ResolveDefault( ref appearance, ref requestedProps, AppearancePropFlags.ForeColor, SystemColors.ControlText );
			ResolveDefault( ref appearance, ref requestedProps, AppearancePropFlags.BorderColor, SystemColors.ControlDark );
		}

		private static void ResolveDefault( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags prop, Color value )
		{
			// When the property is not requested nothing is set and the flag stays as it was.
			if ( 0 == ( requestedProps & prop ) )
				return;

			// Handles the four properties this file passes; the flag is cleared for whichever
			// property was requested.
			switch ( prop )
			{
				case AppearancePropFlags.BackColor: appearance.BackColor = value; break;
				case AppearancePropFlags.ForeColor: appearance.ForeColor = value; break;
				case AppearancePropFlags.BorderColor: appearance.BorderColor = value; break;
				case AppearancePropFlags.BorderColor2: appearance.BorderColor2 = value; break;
			}

			requestedProps &= ~prop;
		}

		#endregion Appearance

		#region Images

		/// <summary>
		/// Returns the image of a palette button: blank placeholders of the button's size.
		/// </summary>
		internal Image GetImage( ColorPickerImage image )
		{
			// The array is sized by the count of ColorPickerImage members and indexed by their
			// numeric values, so the members must stay numbered from 0 without gaps.
			if ( null == this.images )
				this.images = new Image[ Enum.GetValues( typeof( ColorPickerImage ) ).Length ];

			int index = (int)image;
			if ( null == this.images[ index ] )
			{
				// SwapButtonNormalSmall is 8 pixels square, SwapButtonNormal 12 and the others 16;
				// each bitmap is created once, cached and disposed with the control.
				int size = ColorPickerImage.SwapButtonNormalSmall == image ? 8
					: ColorPickerImage.SwapButtonNormal == image ? 12 : 16;
				this.images[ index ] = new Bitmap( size, size );
			}
			return this.images[ index ];
		}

		#endregion Images

		#region PaletteInfoConverter

		/// <summary>
		/// Shows the palette info's settings as expandable sub-properties.
		/// </summary>
		public class PaletteInfoConverter : ExpandableObjectConverter
		{
		}

		#endregion PaletteInfoConverter
	}
}
