#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// The colors and layout a color palette shows: the grid of colors (rows by columns), the
	/// custom colors, the size of a color well and which parts of the palette are shown. A
	/// palette info can be shared by several palettes; every change is announced through
	/// <see cref="UltraComponentBase.PropertyChanged"/>.
	/// </summary>
	[ToolboxItem(false)]
	public class UltraPaletteInfo : UltraComponentBase
	{
		#region Default palette

		// The basic colors of the standard color dialog, six rows of eight columns.
		private static readonly int[][] DefaultPalette = new int[][]
		{
			new int[] { 0xFF8080, 0xFFFF80, 0x80FF80, 0x00FF80, 0x80FFFF, 0x0080FF, 0xFF80C0, 0xFF80FF },
			new int[] { 0xFF0000, 0xFFFF00, 0x80FF00, 0x00FF40, 0x00FFFF, 0x0080C0, 0x8080C0, 0xFF00FF },
			new int[] { 0x804040, 0xFF8040, 0x00FF00, 0x008080, 0x004080, 0x8080FF, 0x800040, 0xFF0080 },
			new int[] { 0x800000, 0xFF8000, 0x008000, 0x008040, 0x0000FF, 0x0000A0, 0x800080, 0x8000FF },
			new int[] { 0x400000, 0x804000, 0x004000, 0x004040, 0x000080, 0x000040, 0x400040, 0x400080 },
			new int[] { 0x000000, 0x808000, 0x808040, 0x808080, 0x408080, 0xC0C0C0, 0x400040, 0xFFFFFF },
		};

		#endregion Default palette

		#region Private Members

		private const int DefaultExtent = 16;

		private int columnWidth = DefaultExtent;
		private int rowHeight = DefaultExtent;
		private GridPaletteRowsCollection rows;
		private GridPaletteColumnsCollection columns;
		private CustomColorsCollection customColors;
		private GridPaletteMetrics metrics;
		private ColorPaletteViewStyle viewStyle = ColorPaletteViewStyle.Combined;
		private ColorComponents colorComponents = ColorComponents.RGB;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private DefaultableBoolean allowAlpha = DefaultableBoolean.Default;
		private ColorGrabberZoomAreaLocation colorGrabberZoomAreaLocation = ColorGrabberZoomAreaLocation.Default;
		private DefaultableBoolean showOptionsButton = DefaultableBoolean.Default;
		private DefaultableBoolean showColorGrabber = DefaultableBoolean.Default;
		private DefaultableBoolean showCustomColors = DefaultableBoolean.Default;
		private DefaultableBoolean showSecondaryColor = DefaultableBoolean.Default;
		private DefaultableBoolean showSwapButton = DefaultableBoolean.Default;

		#endregion Private Members

		#region Constructors

		/// <summary>Initializes a palette info with the default colors.</summary>
		public UltraPaletteInfo()
		{
			this.ResetToDefaultPalette();
		}

		/// <summary>Initializes a palette info with the default colors in the container.</summary>
		public UltraPaletteInfo( IContainer container ) : this()
		{
			if ( container != null )
				container.Add( this );
		}

		#endregion Constructors

		#region Grid

		/// <summary>The rows of the color grid.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridPaletteRowsCollection Rows
		{
			get
			{
				if ( this.rows == null )
				{
					this.rows = new GridPaletteRowsCollection( 6, this );
					this.rows.SubObjectPropChanged += this.OnGridChanged;
				}

				return this.rows;
			}
		}

		/// <summary>The columns of the color grid.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridPaletteColumnsCollection Columns
		{
			get
			{
				if ( this.columns == null )
				{
					this.columns = new GridPaletteColumnsCollection( 8, this );
					this.columns.SubObjectPropChanged += this.OnGridChanged;
				}

				return this.columns;
			}
		}

		/// <summary>The number of rows of the color grid.</summary>
		[Browsable(false)]
		public int RowCount
		{
			get { return this.rows != null ? this.rows.Count : 0; }
		}

		/// <summary>The number of columns of the color grid.</summary>
		[Browsable(false)]
		public int ColumnCount
		{
			get { return this.columns != null ? this.columns.Count : 0; }
		}

		/// <summary>The width of a color well, in pixels.</summary>
		[DefaultValue(DefaultExtent)]
		public int ColumnWidth
		{
			get { return this.columnWidth; }
			set
			{
				if ( value < 1 )
					throw new ArgumentOutOfRangeException( "value" );

				this.columnWidth = value;
				this.NotifyPropChange( PaletteInfoPropertyIds.ColumnsCollection );
			}
		}

		/// <summary>The height of a color well, in pixels.</summary>
		[DefaultValue(DefaultExtent)]
		public int RowHeight
		{
			get { return this.rowHeight; }
			set
			{
				if ( value < 1 )
					throw new ArgumentOutOfRangeException( "value" );

				this.rowHeight = value;
				this.NotifyPropChange( PaletteInfoPropertyIds.RowsCollection );
			}
		}

		/// <summary>The measures of the color grid.</summary>
		[Browsable(false)]
		internal GridPaletteMetrics Metrics
		{
			get
			{
				if ( this.metrics == null )
					this.metrics = new GridPaletteMetrics( this );

				return this.metrics;
			}
		}

		/// <summary>
		/// Replaces the color grid with the basic colors: six rows of eight columns.
		/// </summary>
		public void ResetToDefaultPalette()
		{
			this.Rows.Clear();
			this.Columns.Clear();

			for ( int c = 0; c < DefaultPalette[0].Length; c++ )
				this.Columns.Add();

			foreach ( int[] rowColors in DefaultPalette )
			{
				Color[] colors = new Color[rowColors.Length];

				for ( int c = 0; c < rowColors.Length; c++ )
					colors[c] = Color.FromArgb( unchecked( (int)0xFF000000 ) | rowColors[c] );

				this.Rows.Add( new GridPaletteRow( colors ) );
			}
		}

		private void OnGridChanged( PropChangeInfo propChange )
		{
			this.metrics = null;
			this.NotifyPropChange( PaletteInfoPropertyIds.Color, propChange );
		}

		#endregion Grid

		#region Custom colors

		/// <summary>The colors the user has added to the palette.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CustomColorsCollection CustomColors
		{
			get
			{
				if ( this.customColors == null )
				{
					this.customColors = new CustomColorsCollection();
					this.customColors.CollectionChanged += this.OnCustomColorsChanged;
				}

				return this.customColors;
			}
		}

		/// <summary>Inserts a custom color at the index.</summary>
		public void InsertCustomColor( int index, Color color )
		{
			index = Math.Max( 0, Math.Min( index, this.CustomColors.Count ) );
			this.CustomColors.Insert( index, color );
		}

		/// <summary>Removes the custom color at the index.</summary>
		public void RemoveCustomColorAt( int index )
		{
			this.CustomColors.RemoveAt( index );
		}

		private void OnCustomColorsChanged( object sender, EventArgs e )
		{
			this.NotifyPropChange( PaletteInfoPropertyIds.Color );
		}

		#endregion Custom colors

		#region View settings

		/// <summary>Which parts make up the palette.</summary>
		[DefaultValue(ColorPaletteViewStyle.Combined)]
		public ColorPaletteViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set { this.viewStyle = value; this.NotifyPropChange( PaletteInfoPropertyIds.Color ); }
		}

		/// <summary>The components a color is edited in.</summary>
		[DefaultValue(ColorComponents.RGB)]
		public ColorComponents ColorComponents
		{
			get { return this.colorComponents; }
			set { this.colorComponents = value; this.NotifyPropChange( PaletteInfoPropertyIds.Color ); }
		}

		/// <summary>The border of the palette.</summary>
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; this.NotifyPropChange( PaletteInfoPropertyIds.Color ); }
		}

		/// <summary>Whether a color may be translucent.</summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean AllowAlpha
		{
			get { return this.allowAlpha; }
			set { this.allowAlpha = value; this.NotifyPropChange( PaletteInfoPropertyIds.Color ); }
		}

		/// <summary>Where the magnified area of the color grabber appears.</summary>
		[DefaultValue(ColorGrabberZoomAreaLocation.Default)]
		public ColorGrabberZoomAreaLocation ColorGrabberZoomAreaLocation
		{
			get { return this.colorGrabberZoomAreaLocation; }
			set { this.colorGrabberZoomAreaLocation = value; this.NotifyPropChange( PaletteInfoPropertyIds.Color ); }
		}

		/// <summary>Whether the options button is shown.</summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowOptionsButton
		{
			get { return this.showOptionsButton; }
			set { this.showOptionsButton = value; this.NotifyPropChange( PaletteInfoPropertyIds.Color ); }
		}

		/// <summary>Whether the color grabber is shown.</summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowColorGrabber
		{
			get { return this.showColorGrabber; }
			set { this.showColorGrabber = value; this.NotifyPropChange( PaletteInfoPropertyIds.Color ); }
		}

		/// <summary>Whether the custom colors are shown.</summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowCustomColors
		{
			get { return this.showCustomColors; }
			set { this.showCustomColors = value; this.NotifyPropChange( PaletteInfoPropertyIds.Color ); }
		}

		/// <summary>Whether the secondary color is shown.</summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowSecondaryColor
		{
			get { return this.showSecondaryColor; }
			set { this.showSecondaryColor = value; this.NotifyPropChange( PaletteInfoPropertyIds.Color ); }
		}

		/// <summary>Whether the button that swaps the two colors is shown.</summary>
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean ShowSwapButton
		{
			get { return this.showSwapButton; }
			set { this.showSwapButton = value; this.NotifyPropChange( PaletteInfoPropertyIds.Color ); }
		}

		#endregion View settings

		#region Serialization

		/// <summary>
		/// Writes the settings of the categories named by the context, under the names the
		/// palette info streamer reads.
		/// </summary>
		internal void SerializationHelper( SerializationInfo info, StreamingContext context )
		{
			PaletteInfoCategories categories = context.Context is PaletteInfoCategories ? (PaletteInfoCategories)context.Context : PaletteInfoCategories.All;

			if ( ( categories & PaletteInfoCategories.ViewStyle ) == PaletteInfoCategories.ViewStyle )
			{
				info.AddValue( "AllowAlpha", this.allowAlpha );
				info.AddValue( "BorderStyle", this.borderStyle );
				info.AddValue( "ColorComponents", this.colorComponents );
				info.AddValue( "ColorGrabberZoomAreaLocation", this.colorGrabberZoomAreaLocation );
				info.AddValue( "ShowColorGrabber", this.showColorGrabber );
				info.AddValue( "ShowCustomColors", this.showCustomColors );
				info.AddValue( "ShowOptionsButton", this.showOptionsButton );
				info.AddValue( "ShowSecondaryColor", this.showSecondaryColor );
				info.AddValue( "ShowSwapButton", this.showSwapButton );
				info.AddValue( "ViewStyle", this.viewStyle );
			}

			if ( ( categories & PaletteInfoCategories.Layout ) == PaletteInfoCategories.Layout )
			{
				info.AddValue( "ColumnWidth", this.columnWidth );
				info.AddValue( "RowHeight", this.rowHeight );
				info.AddValue( "Columns", this.Columns );
				info.AddValue( "Rows", this.Rows );
			}

			if ( ( categories & PaletteInfoCategories.CustomColors ) == PaletteInfoCategories.CustomColors && this.customColors != null )
				info.AddValue( "CustomColors", this.customColors );
		}

		#endregion Serialization

		#region Dispose

		/// <summary>
		/// Releases the collections.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( this.rows != null )
					this.rows.SubObjectPropChanged -= this.OnGridChanged;
				if ( this.columns != null )
					this.columns.SubObjectPropChanged -= this.OnGridChanged;
				if ( this.customColors != null )
					this.customColors.CollectionChanged -= this.OnCustomColorsChanged;
			}

			base.Dispose( disposing );
		}

		#endregion Dispose
	}
}
