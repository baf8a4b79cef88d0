using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The settings of a band shown in card view: the card style, the card and label widths, the
	/// caption, and how many cards the card area shows.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class UltraGridCardSettings : SubObjectBase
	{
		#region Private Members

		private UltraGridBand band;
		private CardStyle style = CardStyle.MergedLabels;
		private bool styleSet;
		private bool allowLabelSizing = true;
		private bool allowSizing = true;
		private bool autoFit;
		private bool showCaption = true;
		private int captionLines = 1;
		private int labelWidth;
		private int width;
		private int maxCardAreaCols;
		private int maxCardAreaRows;
		private CardScrollbars cardScrollbars = CardScrollbars.Horizontal;

		#endregion // Private Members

		#region Constructor

		internal UltraGridCardSettings( UltraGridBand band )
		{
			this.band = band;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// How the labels and cells of a card are arranged.
		/// </summary>
		public CardStyle Style
		{
			get { return this.style; }
			set
			{
				if ( !this.styleSet || this.style != value )
				{
					this.style = value;
					this.styleSet = true;
					this.OnChanged( );
				}
			}
		}

		internal CardStyle StyleResolved
		{
			get { return this.style; }
		}

		/// <summary>
		/// Whether the user can resize the card labels.
		/// </summary>
		public bool AllowLabelSizing
		{
			get { return this.allowLabelSizing; }
			set { if ( this.allowLabelSizing != value ) { this.allowLabelSizing = value; this.OnChanged( ); } }
		}

		/// <summary>
		/// Whether the user can resize the cards.
		/// </summary>
		public bool AllowSizing
		{
			get { return this.allowSizing; }
			set { if ( this.allowSizing != value ) { this.allowSizing = value; this.OnChanged( ); } }
		}

		/// <summary>
		/// Whether the cards are sized to fill the card area.
		/// </summary>
		public bool AutoFit
		{
			get { return this.autoFit; }
			set { if ( this.autoFit != value ) { this.autoFit = value; this.OnChanged( ); } }
		}

		/// <summary>
		/// Whether the cards show a caption.
		/// </summary>
		public bool ShowCaption
		{
			get { return this.showCaption; }
			set { if ( this.showCaption != value ) { this.showCaption = value; this.OnChanged( ); } }
		}

		/// <summary>
		/// The number of text lines of a card's caption.
		/// </summary>
		public int CaptionLines
		{
			get { return this.captionLines; }
			set
			{
				if ( value < 1 )
					throw new ArgumentOutOfRangeException( "value" );

				if ( this.captionLines != value ) { this.captionLines = value; this.OnChanged( ); }
			}
		}

		/// <summary>
		/// The width of the card labels; 0 sizes them to their captions.
		/// </summary>
		public int LabelWidth
		{
			get { return this.labelWidth; }
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				if ( this.labelWidth != value ) { this.labelWidth = value; this.OnChanged( ); }
			}
		}

		/// <summary>
		/// The width of the cards; 0 sizes them to their cells.
		/// </summary>
		public int Width
		{
			get { return this.width; }
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				if ( this.width != value ) { this.width = value; this.OnChanged( ); }
			}
		}

		/// <summary>
		/// The most card columns the card area shows; 0 means no limit.
		/// </summary>
		public int MaxCardAreaCols
		{
			get { return this.maxCardAreaCols; }
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				if ( this.maxCardAreaCols != value ) { this.maxCardAreaCols = value; this.OnChanged( ); }
			}
		}

		/// <summary>
		/// The most card rows the card area shows; 0 means no limit.
		/// </summary>
		public int MaxCardAreaRows
		{
			get { return this.maxCardAreaRows; }
			set
			{
				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				if ( this.maxCardAreaRows != value ) { this.maxCardAreaRows = value; this.OnChanged( ); }
			}
		}

		/// <summary>
		/// Which scroll bars the card area shows.
		/// </summary>
		public CardScrollbars CardScrollbars
		{
			get { return this.cardScrollbars; }
			set { if ( this.cardScrollbars != value ) { this.cardScrollbars = value; this.OnChanged( ); } }
		}

		#endregion // Properties

		#region Methods

		private void OnChanged( )
		{
			this.NotifyPropChange( PropertyIds.CardSettings );
		}

		/// <summary>
		/// True when any setting differs from its default.
		/// </summary>
		public bool ShouldSerialize( )
		{
			return this.styleSet
				|| !this.allowLabelSizing
				|| !this.allowSizing
				|| this.autoFit
				|| !this.showCaption
				|| 1 != this.captionLines
				|| 0 != this.labelWidth
				|| 0 != this.width
				|| 0 != this.maxCardAreaCols
				|| 0 != this.maxCardAreaRows
				|| CardScrollbars.Horizontal != this.cardScrollbars;
		}

		/// <summary>
		/// Sets every setting back to its default.
		/// </summary>
		public void Reset( )
		{
			this.style = CardStyle.MergedLabels;
			this.styleSet = false;
			this.allowLabelSizing = true;
			this.allowSizing = true;
			this.autoFit = false;
			this.showCaption = true;
			this.captionLines = 1;
			this.labelWidth = 0;
			this.width = 0;
			this.maxCardAreaCols = 0;
			this.maxCardAreaRows = 0;
			this.cardScrollbars = CardScrollbars.Horizontal;
			this.OnChanged( );
		}

		/// <summary>
		/// Returns an empty string so the property grid shows no text for the object.
		/// </summary>
		public override string ToString( )
		{
			return string.Empty;
		}

		#endregion // Methods
	}
}
