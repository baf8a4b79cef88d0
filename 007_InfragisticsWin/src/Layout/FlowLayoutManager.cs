using System;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Lays out items one after the other in lines: left to right, or top to bottom when
	/// <see cref="Vertical"/>, starting a new line when the next item does not fit and
	/// <see cref="WrapItems"/> is on. Items get their preferred sizes.
	/// </summary>
	public class FlowLayoutManager : LayoutManagerBase
	{
		#region Member Variables

		/// <summary>The default of <see cref="Alignment"/>.</summary>
		public const FlowLayoutAlignment AlignmentDefault = FlowLayoutAlignment.Near;

		private bool vertical;
		private bool wrapItems = true;
		private int horizontalGap = 5;
		private int verticalGap = 5;
		private FlowLayoutAlignment alignment = AlignmentDefault;
		private DefaultableFlowLayoutAlignment horizontalAlignment = DefaultableFlowLayoutAlignment.Default;
		private DefaultableFlowLayoutAlignment verticalAlignment = DefaultableFlowLayoutAlignment.Default;

		#endregion Member Variables

		#region Properties

		/// <summary>Whether the items flow top to bottom instead of left to right.</summary>
		public bool Vertical
		{
			get { return this.vertical; }
			set { if ( value != this.vertical ) { this.vertical = value; this.OnLayoutChanged(); } }
		}

		/// <summary>Whether an item that does not fit starts a new line.</summary>
		public bool WrapItems
		{
			get { return this.wrapItems; }
			set { if ( value != this.wrapItems ) { this.wrapItems = value; this.OnLayoutChanged(); } }
		}

		/// <summary>The horizontal space between items.</summary>
		public int HorizontalGap
		{
			get { return this.horizontalGap; }
			set { if ( value != this.horizontalGap ) { this.horizontalGap = value; this.OnLayoutChanged(); } }
		}

		/// <summary>The vertical space between items.</summary>
		public int VerticalGap
		{
			get { return this.verticalGap; }
			set { if ( value != this.verticalGap ) { this.verticalGap = value; this.OnLayoutChanged(); } }
		}

		/// <summary>How items of different sizes are aligned across their line.</summary>
		public FlowLayoutAlignment Alignment
		{
			get { return this.alignment; }
			set { if ( value != this.alignment ) { this.alignment = value; this.OnLayoutChanged(); } }
		}

		/// <summary>Where the items are placed horizontally in the container.</summary>
		public DefaultableFlowLayoutAlignment HorizontalAlignment
		{
			get { return this.horizontalAlignment; }
			set { if ( value != this.horizontalAlignment ) { this.horizontalAlignment = value; this.OnLayoutChanged(); } }
		}

		/// <summary>Where the items are placed vertically in the container.</summary>
		public DefaultableFlowLayoutAlignment VerticalAlignment
		{
			get { return this.verticalAlignment; }
			set { if ( value != this.verticalAlignment ) { this.verticalAlignment = value; this.OnLayoutChanged(); } }
		}

		/// <summary><see cref="HorizontalAlignment"/> with Default taken as Near.</summary>
		public DefaultableFlowLayoutAlignment HorizontalAlignmentResolved
		{
			get { return Resolve( this.horizontalAlignment ); }
		}

		/// <summary><see cref="VerticalAlignment"/> with Default taken as Near.</summary>
		public DefaultableFlowLayoutAlignment VerticalAlignmentResolved
		{
			get { return Resolve( this.verticalAlignment ); }
		}

		private static DefaultableFlowLayoutAlignment Resolve( DefaultableFlowLayoutAlignment value )
		{
			return DefaultableFlowLayoutAlignment.Default == value ? DefaultableFlowLayoutAlignment.Near : value;
		}

		#endregion Properties

		#region Layout

		// One line of items: the items, their sizes and the line's extent along and across the flow.
		private sealed class Line
		{
			internal readonly List<ILayoutItem> Items = new List<ILayoutItem>();
			internal readonly List<Size> Sizes = new List<Size>();
			internal int Length;
			internal int Thickness;
		}

		// Sizes along the flow (x for a horizontal flow) and across it.
		private int Along( Size size ) { return this.vertical ? size.Height : size.Width; }
		private int Across( Size size ) { return this.vertical ? size.Width : size.Height; }
		private int GapAlong { get { return this.vertical ? this.verticalGap : this.horizontalGap; } }
		private int GapAcross { get { return this.vertical ? this.horizontalGap : this.verticalGap; } }

		private List<Line> BuildLines( int maximumExtent, bool minimum )
		{
			List<Line> lines = new List<Line>();
			Line line = null;

			foreach ( ILayoutItem item in this.LayoutItems )
			{
				if ( null == item || !item.IsVisible )
					continue;

				Size size = minimum ? item.MinimumSize : item.PreferredSize;
				int along = this.Along( size );

				if ( null == line || ( this.wrapItems && line.Items.Count > 0 && maximumExtent > 0
					&& line.Length + this.GapAlong + along > maximumExtent ) )
				{
					line = new Line();
					lines.Add( line );
				}

				if ( line.Items.Count > 0 )
					line.Length += this.GapAlong;

				line.Items.Add( item );
				line.Sizes.Add( size );
				line.Length += along;
				line.Thickness = Math.Max( line.Thickness, this.Across( size ) );
			}

			return lines;
		}

		private Size Measure( List<Line> lines )
		{
			int along = 0, across = 0;
			for ( int i = 0; i < lines.Count; i++ )
			{
				along = Math.Max( along, lines[ i ].Length );
				across += lines[ i ].Thickness + ( i > 0 ? this.GapAcross : 0 );
			}
			return this.vertical ? new Size( across, along ) : new Size( along, across );
		}

		/// <summary>
		/// Returns the size the items need when a line may be at most
		/// <paramref name="maximumExtent"/> long (wide for a horizontal flow, high for a vertical
		/// one); 0 or less puts every item on one line.
		/// </summary>
		public Size CalculatePreferredSize( ILayoutContainer container, object containerContext, int maximumExtent )
		{
			return this.Measure( this.BuildLines( maximumExtent, false ) );
		}

		/// <summary>Returns the size the items need within the container's current extent.</summary>
		public override Size CalculatePreferredSize( ILayoutContainer container, object containerContext )
		{
			return this.CalculatePreferredSize( container, containerContext, this.Along( container.GetBounds( containerContext ).Size ) );
		}

		/// <summary>Returns the size the items' minimum sizes need within the container's extent.</summary>
		public override Size CalculateMinimumSize( ILayoutContainer container, object containerContext )
		{
			return this.Measure( this.BuildLines( this.Along( container.GetBounds( containerContext ).Size ), true ) );
		}

		/// <summary>Positions the items in the container's bounds.</summary>
		public override void LayoutContainer( ILayoutContainer container, object containerContext )
		{
			Rectangle bounds = container.GetBounds( containerContext );
			List<Line> lines = this.BuildLines( this.Along( bounds.Size ), false );
			Size used = this.Measure( lines );

			DefaultableFlowLayoutAlignment alongAlignment = this.vertical ? this.VerticalAlignmentResolved : this.HorizontalAlignmentResolved;
			DefaultableFlowLayoutAlignment acrossAlignment = this.vertical ? this.HorizontalAlignmentResolved : this.VerticalAlignmentResolved;

			int boundsAlong = this.Along( bounds.Size );
			int across = Offset( acrossAlignment, this.Across( bounds.Size ) - this.Across( used ) );

			foreach ( Line line in lines )
			{
				int along = Offset( alongAlignment, boundsAlong - line.Length );

				for ( int i = 0; i < line.Items.Count; i++ )
				{
					Size size = line.Sizes[ i ];
					int itemAcross = across;
					if ( FlowLayoutAlignment.Center == this.alignment )
						itemAcross += ( line.Thickness - this.Across( size ) ) / 2;
					else if ( FlowLayoutAlignment.Far == this.alignment )
						itemAcross += line.Thickness - this.Across( size );

					Rectangle rect = this.vertical
						? new Rectangle( bounds.X + itemAcross, bounds.Y + along, size.Width, size.Height )
						: new Rectangle( bounds.X + along, bounds.Y + itemAcross, size.Width, size.Height );

					container.PositionItem( line.Items[ i ], rect, containerContext );
					along += this.Along( size ) + this.GapAlong;
				}

				across += line.Thickness + this.GapAcross;
			}
		}

		private static int Offset( DefaultableFlowLayoutAlignment alignment, int space )
		{
			space = Math.Max( 0, space );
			switch ( alignment )
			{
				case DefaultableFlowLayoutAlignment.Center: return space / 2;
				case DefaultableFlowLayoutAlignment.Far: return space;
				default: return 0;
			}
		}

		/// <summary>Flow layout items need no constraint, so any constraint is accepted.</summary>
		protected override void ValidateConstraintObject( object constraint )
		{
		}

		#endregion Layout
	}
}
