using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Places a column, or a group, in its band's row layout: the origin and span of its cells in
	/// the layout grid, where its label goes and how many cells the label takes, its preferred and
	/// least sizes, insets and weights, and the group it belongs to.
	/// </summary>
	/// <remarks>
	/// <p class="body">An origin of -1 places the item relative to the item before it; a span of 0
	/// uses the default span of 2, which gives the label one cell and the cell one. The resolved
	/// values are the ones the band's row layout calculated.</p>
	/// <p class="body">The object serves the band's layout both as the layout item and as its
	/// constraint.</p>
	/// </remarks>
	[Serializable]
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class RowLayoutColumnInfo : SubObjectBase, ISerializable, ILayoutItem, IGridBagConstraint
	{
		#region Constants

		private const int DefaultSpan = 2;
		private const int DefaultLabelSpan = 1;

		#endregion // Constants

		#region Private Members

		private UltraGridColumn column;
		private UltraGridGroup group;

		private int originX = -1;
		private int originY = -1;
		private int spanX;
		private int spanY;
		private LabelPosition labelPosition = LabelPosition.Default;
		private int labelSpan;
		private Size preferredCellSize = Size.Empty;
		private Size preferredLabelSize = Size.Empty;
		private Size minimumCellSize = Size.Empty;
		private Size minimumLabelSize = Size.Empty;
		private float weightX;
		private float weightY;
		private Insets cellInsets;
		private Insets labelInsets;
		private RowLayoutSizing? allowCellSizing;
		private RowLayoutSizing? allowLabelSizing;
		private UltraGridGroup parentGroup;

		// The parent group as it was serialized; the band resolves it to a group once its
		// groups are loaded.
		private string parentGroupKey;
		private int parentGroupIndex = -1;

		private bool spansEntireLayoutHeight;

		#endregion // Private Members

		#region Cached values

		// The origins and spans the band's row layout calculated for the item.
		internal int cachedOriginXResolved = -1;
		internal int cachedOriginYResolved = -1;
		internal int cachedSpanXResolved;
		internal int cachedSpanYResolved;

		internal bool shouldPositionCellElement = true;
		internal bool shouldPositionLabelElement = true;

		// Sizes the band sets while auto-fitting all columns; they win over the preferred sizes
		// until the preferred size is set again.
		internal Size autoFitAllColumns_preferredCellSizeOverride = Size.Empty;
		internal Size autoFitAllColumns_preferredLabelSizeOverride = Size.Empty;

		// Bumped whenever the preferred cell height changes, so size overrides taken against
		// the old height are dropped.
		internal int preferredCellSizeHeightVersion;

		private Rectangle cachedHeaderRect = Rectangle.Empty;
		private Rectangle cachedItemRectCell = Rectangle.Empty;
		private Rectangle cachedItemRectHeader = Rectangle.Empty;

		#endregion // Cached values

		#region Constructors

		internal RowLayoutColumnInfo( UltraGridColumn column )
		{
			this.column = column;
		}

		internal RowLayoutColumnInfo( UltraGridGroup group )
		{
			this.group = group;
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected RowLayoutColumnInfo( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "OriginX":
						this.originX = Utils.DeserializeProperty( entry, this.originX );
						break;
					case "OriginY":
						this.originY = Utils.DeserializeProperty( entry, this.originY );
						break;
					case "SpanX":
						this.spanX = Utils.DeserializeProperty( entry, this.spanX );
						break;
					case "SpanY":
						this.spanY = Utils.DeserializeProperty( entry, this.spanY );
						break;
					case "LabelPosition":
						this.labelPosition = Utils.DeserializeProperty( entry, this.labelPosition );
						break;
					case "LabelSpan":
						this.labelSpan = Utils.DeserializeProperty( entry, this.labelSpan );
						break;
					case "PreferredCellSize":
						this.preferredCellSize = Utils.DeserializeProperty( entry, this.preferredCellSize );
						break;
					case "PreferredLabelSize":
						this.preferredLabelSize = Utils.DeserializeProperty( entry, this.preferredLabelSize );
						break;
					case "MinimumCellSize":
						this.minimumCellSize = Utils.DeserializeProperty( entry, this.minimumCellSize );
						break;
					case "MinimumLabelSize":
						this.minimumLabelSize = Utils.DeserializeProperty( entry, this.minimumLabelSize );
						break;
					case "WeightX":
						this.weightX = Utils.DeserializeProperty( entry, this.weightX );
						break;
					case "WeightY":
						this.weightY = Utils.DeserializeProperty( entry, this.weightY );
						break;
					case "CellInsets":
					case "LabelInsets":
						Insets insets = (Insets)Utils.DeserializeProperty( entry, typeof( Insets ), null );
						if ( null != insets )
							( "CellInsets" == entry.Name ? this.CellInsets : this.LabelInsets ).CopyFrom( insets );
						break;
					case "AllowCellSizing":
						this.allowCellSizing = Utils.DeserializeProperty( entry, RowLayoutSizing.Both );
						break;
					case "AllowLabelSizing":
						this.allowLabelSizing = Utils.DeserializeProperty( entry, RowLayoutSizing.Both );
						break;
					case "ParentGroupKey":
						this.parentGroupKey = Utils.DeserializeProperty( entry, (string)null );
						break;
					case "ParentGroupIndex":
						this.parentGroupIndex = Utils.DeserializeProperty( entry, -1 );
						break;
				}
			}
		}

		/// <summary>
		/// Writes the settings that are set.
		/// </summary>
		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeOriginX( ) )
				Utils.SerializeProperty( info, "OriginX", this.originX );
			if ( this.ShouldSerializeOriginY( ) )
				Utils.SerializeProperty( info, "OriginY", this.originY );
			if ( this.ShouldSerializeSpanX( ) )
				Utils.SerializeProperty( info, "SpanX", this.spanX );
			if ( this.ShouldSerializeSpanY( ) )
				Utils.SerializeProperty( info, "SpanY", this.spanY );
			if ( this.ShouldSerializeLabelPosition( ) )
				Utils.SerializeProperty( info, "LabelPosition", this.labelPosition );
			if ( this.ShouldSerializeLabelSpan( ) )
				Utils.SerializeProperty( info, "LabelSpan", this.labelSpan );
			if ( this.ShouldSerializePreferredCellSize( ) )
				Utils.SerializeProperty( info, "PreferredCellSize", this.preferredCellSize );
			if ( this.ShouldSerializePreferredLabelSize( ) )
				Utils.SerializeProperty( info, "PreferredLabelSize", this.preferredLabelSize );
			if ( this.ShouldSerializeMinimumCellSize( ) )
				Utils.SerializeProperty( info, "MinimumCellSize", this.minimumCellSize );
			if ( this.ShouldSerializeMinimumLabelSize( ) )
				Utils.SerializeProperty( info, "MinimumLabelSize", this.minimumLabelSize );
			if ( this.ShouldSerializeWeightX( ) )
				Utils.SerializeProperty( info, "WeightX", this.weightX );
			if ( this.ShouldSerializeWeightY( ) )
				Utils.SerializeProperty( info, "WeightY", this.weightY );
			if ( this.ShouldSerializeCellInsets( ) )
				Utils.SerializeProperty( info, "CellInsets", this.cellInsets );
			if ( this.ShouldSerializeLabelInsets( ) )
				Utils.SerializeProperty( info, "LabelInsets", this.labelInsets );
			if ( this.allowCellSizing.HasValue )
				Utils.SerializeProperty( info, "AllowCellSizing", this.allowCellSizing.Value );
			if ( this.allowLabelSizing.HasValue )
				Utils.SerializeProperty( info, "AllowLabelSizing", this.allowLabelSizing.Value );

			// The parent group is written by key and by index, so it can be found again whether or
			// not the groups keep their keys.
			if ( null != this.ParentGroup )
			{
				Utils.SerializeProperty( info, "ParentGroupKey", this.ParentGroupKey );
				Utils.SerializeProperty( info, "ParentGroupIndex", this.ParentGroupIndex );
			}
		}

		#endregion // Constructors

		#region Column, Group, Band

		internal void InitColumn( UltraGridColumn column )
		{
			this.column = column;
		}

		/// <summary>
		/// Returns the column the settings belong to, or null for a group's settings.
		/// </summary>
		[Browsable( false )]
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// Returns the group the settings belong to, or null for a column's settings.
		/// </summary>
		[Browsable( false )]
		public UltraGridGroup Group
		{
			get { return this.group; }
		}

		/// <summary>
		/// Returns whether the settings belong to a column or to a group.
		/// </summary>
		[Browsable( false )]
		public RowLayoutColumnInfoContext ContextType
		{
			get { return null != this.group ? RowLayoutColumnInfoContext.Group : RowLayoutColumnInfoContext.Column; }
		}

		internal UltraGridBand Band
		{
			get
			{
				if ( null != this.column )
					return this.column.Band;

				return null != this.group ? this.group.Band : null;
			}
		}

		internal static UltraGridColumn GetColumnFromLayoutItem( ILayoutItem item )
		{
			return GridUtils.GetColumnFromLayoutItem( item );
		}

		#endregion // Column, Group, Band

		#region Change notification

		private void OnChanged( PropertyIds propId )
		{
			// The band's row layout is calculated again from the new settings.
			UltraGridBand band = this.Band;
			if ( null != band )
				band.DirtyRowLayoutCachedInfo( );

			this.NotifyPropChange( propId );
		}

		/// <summary>
		/// Passes a change of the insets on.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			UltraGridBand band = this.Band;
			if ( null != band )
				band.DirtyRowLayoutCachedInfo( );

			if ( propChange.Source == this.cellInsets )
				this.NotifyPropChange( PropertyIds.CellInsets, propChange );
			else if ( propChange.Source == this.labelInsets )
				this.NotifyPropChange( PropertyIds.LabelInsets, propChange );
		}

		#endregion // Change notification

		#region Origin and span

		/// <summary>
		/// Returns or sets the column of the layout grid the item starts in; -1 places it after
		/// the item before it.
		/// </summary>
		public int OriginX
		{
			get { return this.originX; }
			set
			{
				if ( value == this.originX )
					return;

				if ( value < -1 )
					throw new ArgumentOutOfRangeException( "value" );

				this.originX = value;
				this.OnChanged( PropertyIds.OriginX );
			}
		}

		/// <summary>
		/// Returns or sets the row of the layout grid the item starts in; -1 places it below the
		/// item before it.
		/// </summary>
		public int OriginY
		{
			get { return this.originY; }
			set
			{
				if ( value == this.originY )
					return;

				if ( value < -1 )
					throw new ArgumentOutOfRangeException( "value" );

				this.originY = value;
				this.OnChanged( PropertyIds.OriginY );
			}
		}

		/// <summary>
		/// Returns or sets the number of layout columns the item spans; 0 uses the default.
		/// </summary>
		public int SpanX
		{
			get { return this.spanX; }
			set
			{
				if ( value == this.spanX )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				this.spanX = value;
				this.OnChanged( PropertyIds.SpanX );
			}
		}

		/// <summary>
		/// Returns or sets the number of layout rows the item spans; 0 uses the default.
		/// </summary>
		public int SpanY
		{
			get { return this.spanY; }
			set
			{
				if ( value == this.spanY )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				this.spanY = value;
				this.OnChanged( PropertyIds.SpanY );
			}
		}

		/// <summary>
		/// Sets origin and span at once.
		/// </summary>
		public void Initialize( int originX, int originY, int spanX, int spanY )
		{
			this.originX = originX;
			this.originY = originY;
			this.spanX = spanX;
			this.spanY = spanY;

			this.OnChanged( PropertyIds.RowLayoutColumnInfo );
		}

		private void VerifyBandRowLayoutCache( )
		{
			UltraGridBand band = this.Band;
			if ( null != band )
				band.VerifyRowLayoutCache( );
		}

		/// <summary>
		/// Copies the origins and spans the band's row layout calculated for the item.
		/// </summary>
		internal void VerifyLayoutItemDimensions( bool calledFromBandCache )
		{
			UltraGridBand band = this.Band;
			if ( null == band )
				return;

			// Called from the band's own calculation the band is already verifying its cache,
			// and LayoutItemDimensions returns what it just calculated.
			GridBagLayoutItemDimensionsCollection dimensions = band.LayoutItemDimensions;

			if ( null != dimensions && dimensions.Exists( this ) )
			{
				GridBagLayoutItemDimensions dims = dimensions[ this ];

				this.cachedOriginXResolved = dims.OriginX;
				this.cachedOriginYResolved = dims.OriginY;
				this.cachedSpanXResolved = dims.SpanX;
				this.cachedSpanYResolved = dims.SpanY;
			}

			LabelPosition position = this.LabelPositionResolved;
			this.shouldPositionCellElement = LabelPosition.LabelOnly != position;
			this.shouldPositionLabelElement = LabelPosition.None != position;
		}

		/// <summary>
		/// Returns the layout column the item starts in, as the band's row layout placed it.
		/// </summary>
		[Browsable( false )]
		public int OriginXResolved
		{
			get
			{
				this.VerifyBandRowLayoutCache( );

				if ( this.cachedOriginXResolved >= 0 )
					return this.cachedOriginXResolved;

				return Math.Max( 0, this.originX );
			}
		}

		/// <summary>
		/// Returns the layout row the item starts in, as the band's row layout placed it.
		/// </summary>
		[Browsable( false )]
		public int OriginYResolved
		{
			get
			{
				this.VerifyBandRowLayoutCache( );

				if ( this.cachedOriginYResolved >= 0 )
					return this.cachedOriginYResolved;

				return Math.Max( 0, this.originY );
			}
		}

		/// <summary>
		/// Returns the number of layout columns the item spans.
		/// </summary>
		[Browsable( false )]
		public int SpanXResolved
		{
			get
			{
				this.VerifyBandRowLayoutCache( );

				if ( this.cachedSpanXResolved > 0 )
					return this.cachedSpanXResolved;

				return this.spanX > 0 ? this.spanX : DefaultSpan;
			}
		}

		/// <summary>
		/// Returns the number of layout rows the item spans.
		/// </summary>
		[Browsable( false )]
		public int SpanYResolved
		{
			get
			{
				this.VerifyBandRowLayoutCache( );

				if ( this.cachedSpanYResolved > 0 )
					return this.cachedSpanYResolved;

				return this.spanY > 0 ? this.spanY : DefaultSpan;
			}
		}

		internal void InternalSetSpansEntireLayoutHeight( bool value )
		{
			this.spansEntireLayoutHeight = value;
		}

		/// <summary>
		/// Returns true when the item covers every layout row that has a height.
		/// </summary>
		internal bool SpansEntireLayoutHeight
		{
			get { return this.spansEntireLayoutHeight; }
		}

		#endregion // Origin and span

		#region Label

		/// <summary>
		/// Returns or sets where the label goes relative to the cell. Default uses the band's
		/// RowLayoutLabelPosition.
		/// </summary>
		public LabelPosition LabelPosition
		{
			get { return this.labelPosition; }
			set
			{
				if ( value == this.labelPosition )
					return;

				GridUtils.ValidateEnum( typeof( LabelPosition ), value );

				this.labelPosition = value;
				this.OnChanged( PropertyIds.LabelPosition );
			}
		}

		/// <summary>
		/// Returns where the label goes: the item's setting, else the band's, else left of the
		/// cell in card view and above it otherwise.
		/// </summary>
		[Browsable( false )]
		public LabelPosition LabelPositionResolved
		{
			get
			{
				if ( LabelPosition.Default != this.labelPosition )
					return this.labelPosition;

				UltraGridBand band = this.Band;
				if ( null == band )
					return LabelPosition.Top;

				if ( LabelPosition.Default != band.RowLayoutLabelPosition )
					return band.RowLayoutLabelPosition;

				return band.CardView ? LabelPosition.Left : LabelPosition.Top;
			}
		}

		/// <summary>
		/// Returns or sets the number of layout cells the label takes of the item's span; 0 uses
		/// the default of 1.
		/// </summary>
		public int LabelSpan
		{
			get { return this.labelSpan; }
			set
			{
				if ( value == this.labelSpan )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				this.labelSpan = value;
				this.OnChanged( PropertyIds.LabelSpan );
			}
		}

		/// <summary>
		/// Returns the number of layout cells the label takes: none without a label, the whole
		/// span for a label alone, else the label span.
		/// </summary>
		[Browsable( false )]
		public int LabelSpanResolved
		{
			get
			{
				switch ( this.LabelPositionResolved )
				{
					case LabelPosition.None:
						return 0;
					case LabelPosition.LabelOnly:
						return this.SpanYResolved;
				}

				return this.labelSpan > 0 ? this.labelSpan : DefaultLabelSpan;
			}
		}

		/// <summary>
		/// Returns true when the cell's element is placed (the item is not a label alone).
		/// </summary>
		internal bool ShouldPositionCellElement
		{
			get { return this.shouldPositionCellElement; }
		}

		/// <summary>
		/// Returns true when the label's element is placed (the item has a label).
		/// </summary>
		internal bool ShouldPositionLabelElement
		{
			get { return this.shouldPositionLabelElement; }
		}

		#endregion // Label

		#region Sizes

		/// <summary>
		/// Returns or sets the preferred size of the cell; a 0 component uses the column's own.
		/// </summary>
		public Size PreferredCellSize
		{
			get
			{
				if ( ! this.autoFitAllColumns_preferredCellSizeOverride.IsEmpty )
					return this.autoFitAllColumns_preferredCellSizeOverride;

				return this.preferredCellSize;
			}
			set
			{
				this.autoFitAllColumns_preferredCellSizeOverride = Size.Empty;

				if ( value == this.preferredCellSize )
					return;

				if ( value.Height != this.preferredCellSize.Height )
					this.preferredCellSizeHeightVersion++;

				this.preferredCellSize = value;
				this.OnChanged( PropertyIds.PreferredCellSize );
			}
		}

		/// <summary>
		/// Returns or sets the preferred size of the label; a 0 component uses the header's own.
		/// </summary>
		public Size PreferredLabelSize
		{
			get
			{
				if ( ! this.autoFitAllColumns_preferredLabelSizeOverride.IsEmpty )
					return this.autoFitAllColumns_preferredLabelSizeOverride;

				return this.preferredLabelSize;
			}
			set
			{
				this.autoFitAllColumns_preferredLabelSizeOverride = Size.Empty;

				if ( value == this.preferredLabelSize )
					return;

				this.preferredLabelSize = value;
				this.OnChanged( PropertyIds.PreferredLabelSize );
			}
		}

		/// <summary>
		/// Returns or sets the least size of the cell.
		/// </summary>
		public Size MinimumCellSize
		{
			get { return this.minimumCellSize; }
			set
			{
				if ( value == this.minimumCellSize )
					return;

				this.minimumCellSize = value;
				this.OnChanged( PropertyIds.MinimumCellSize );
			}
		}

		/// <summary>
		/// Returns or sets the least size of the label.
		/// </summary>
		public Size MinimumLabelSize
		{
			get { return this.minimumLabelSize; }
			set
			{
				if ( value == this.minimumLabelSize )
					return;

				this.minimumLabelSize = value;
				this.OnChanged( PropertyIds.MinimumLabelSize );
			}
		}

		/// <summary>
		/// Returns or sets how the user can size the cell: unset uses the band's setting.
		/// </summary>
		public RowLayoutSizing AllowCellSizing
		{
			get { return this.allowCellSizing ?? this.AllowCellSizingResolved; }
			set
			{
				GridUtils.ValidateEnum( typeof( RowLayoutSizing ), value );

				this.allowCellSizing = value;
				this.NotifyPropChange( PropertyIds.AllowCellSizing );
			}
		}

		/// <summary>
		/// Returns or sets how the user can size the label: unset uses the band's setting.
		/// </summary>
		public RowLayoutSizing AllowLabelSizing
		{
			get { return this.allowLabelSizing ?? this.AllowLabelSizingResolved; }
			set
			{
				GridUtils.ValidateEnum( typeof( RowLayoutSizing ), value );

				this.allowLabelSizing = value;
				this.NotifyPropChange( PropertyIds.AllowLabelSizing );
			}
		}

		internal RowLayoutSizing AllowCellSizingResolved
		{
			get
			{
				if ( this.allowCellSizing.HasValue )
					return this.allowCellSizing.Value;

				UltraGridBand band = this.Band;
				return null != band ? band.AllowRowLayoutCellSizingResolved : RowLayoutSizing.Both;
			}
		}

		internal RowLayoutSizing AllowLabelSizingResolved
		{
			get
			{
				if ( this.allowLabelSizing.HasValue )
					return this.allowLabelSizing.Value;

				UltraGridBand band = this.Band;
				return null != band ? band.AllowRowLayoutLabelSizingResolved : RowLayoutSizing.Both;
			}
		}

		#endregion // Sizes

		#region Insets and weights

		private Insets GetInsets( ref Insets insets )
		{
			if ( null == insets )
			{
				insets = new Insets( );
				insets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			return insets;
		}

		/// <summary>
		/// Returns the space left around the cell inside its layout area.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Insets CellInsets
		{
			get { return this.GetInsets( ref this.cellInsets ); }
		}

		/// <summary>
		/// Returns the space left around the label inside its layout area.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Insets LabelInsets
		{
			get { return this.GetInsets( ref this.labelInsets ); }
		}

		/// <summary>
		/// Returns the insets of a layout item: a header's label insets, a column's cell insets,
		/// else those of the item's constraint.
		/// </summary>
		internal static Insets GetItemInsetsHelper( ILayoutItem item )
		{
			HeaderBase header = item as HeaderBase;
			if ( null != header )
				return header.RowLayoutColumnInfo.LabelInsets;

			UltraGridColumn column = item as UltraGridColumn;
			if ( null != column )
				return GetItemInsetsHelper( column );

			IGridBagConstraint constraint = item as IGridBagConstraint;
			if ( null != constraint && null != constraint.Insets )
				return constraint.Insets;

			return new Insets( );
		}

		internal static Insets GetItemInsetsHelper( UltraGridColumn column )
		{
			return column.RowLayoutColumnInfo.CellInsets;
		}

		/// <summary>
		/// Returns or sets the share of extra width the item takes.
		/// </summary>
		public float WeightX
		{
			get { return this.weightX > 0 ? this.weightX : this.WeightXDefault; }
			set
			{
				if ( value == this.weightX )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				this.weightX = value;
				this.OnChanged( PropertyIds.WeightX );
			}
		}

		/// <summary>
		/// Returns or sets the share of extra height the item takes.
		/// </summary>
		public float WeightY
		{
			get { return this.weightY; }
			set
			{
				if ( value == this.weightY )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value" );

				this.weightY = value;
				this.OnChanged( PropertyIds.WeightY );
			}
		}

		/// <summary>
		/// The width weight the band gives the rightmost item when the last column is extended
		/// and no item has a weight of its own.
		/// </summary>
		internal float WeightXDefault;

		#endregion // Insets and weights

		#region Parent group

		/// <summary>
		/// Returns or sets the group the item sits in, in a group layout.
		/// </summary>
		public UltraGridGroup ParentGroup
		{
			get { return this.parentGroup; }
			set
			{
				if ( value == this.parentGroup )
					return;

				if ( null != value && value == this.group )
					throw new ArgumentException( "A group cannot be its own parent group.", "value" );

				this.parentGroup = value;
				this.parentGroupKey = null;
				this.parentGroupIndex = -1;

				this.OnChanged( PropertyIds.ParentGroup );
			}
		}

		internal string ParentGroupKey
		{
			get { return null != this.parentGroup ? this.parentGroup.Key : this.parentGroupKey; }
		}

		internal int ParentGroupIndex
		{
			get { return null != this.parentGroup ? this.parentGroup.Index : this.parentGroupIndex; }
		}

		#endregion // Parent group

		#region Cached rectangles

		/// <summary>
		/// The rectangle the header took when the layout was last positioned.
		/// </summary>
		internal Rectangle CachedHeaderRect
		{
			get { return this.cachedHeaderRect; }
			set { this.cachedHeaderRect = value; }
		}

		/// <summary>
		/// The rectangle of the cell in the last positioned row layout.
		/// </summary>
		internal Rectangle CachedItemRectCell
		{
			get { return this.cachedItemRectCell; }
			set { this.cachedItemRectCell = value; }
		}

		/// <summary>
		/// The rectangle of the label in the last positioned header layout; the header rectangle
		/// follows it.
		/// </summary>
		internal Rectangle CachedItemRectHeader
		{
			get { return this.cachedItemRectHeader; }
			set
			{
				this.cachedItemRectHeader = value;
				this.cachedHeaderRect = value;
			}
		}

		/// <summary>
		/// Forgets the cached rectangles so they are taken again at the next positioning.
		/// </summary>
		internal void ClearCachedRects( bool clearItemRects, bool clearHeaderRect )
		{
			if ( clearItemRects )
			{
				this.cachedItemRectCell = Rectangle.Empty;
				this.cachedItemRectHeader = Rectangle.Empty;
			}

			if ( clearHeaderRect )
				this.cachedHeaderRect = Rectangle.Empty;
		}

		#endregion // Cached rectangles

		#region Copy, ShouldSerialize, Reset

		internal virtual RowLayoutColumnInfo Clone( )
		{
			RowLayoutColumnInfo clone = null != this.group
				? new RowLayoutColumnInfo( this.group )
				: new RowLayoutColumnInfo( this.column );

			clone.InitializeFrom( this );
			return clone;
		}

		/// <summary>
		/// Copies the settings of the source.
		/// </summary>
		public void InitializeFrom( RowLayoutColumnInfo source )
		{
			if ( null == source )
				throw new ArgumentNullException( "source" );

			this.originX = source.originX;
			this.originY = source.originY;
			this.spanX = source.spanX;
			this.spanY = source.spanY;
			this.labelPosition = source.labelPosition;
			this.labelSpan = source.labelSpan;
			this.preferredCellSize = source.preferredCellSize;
			this.preferredLabelSize = source.preferredLabelSize;
			this.minimumCellSize = source.minimumCellSize;
			this.minimumLabelSize = source.minimumLabelSize;
			this.weightX = source.weightX;
			this.weightY = source.weightY;
			this.allowCellSizing = source.allowCellSizing;
			this.allowLabelSizing = source.allowLabelSizing;
			this.parentGroup = source.parentGroup;
			this.parentGroupKey = source.parentGroupKey;
			this.parentGroupIndex = source.parentGroupIndex;

			if ( null != source.cellInsets )
				this.CellInsets.CopyFrom( source.cellInsets );
			else if ( null != this.cellInsets )
				this.cellInsets.Reset( );

			if ( null != source.labelInsets )
				this.LabelInsets.CopyFrom( source.labelInsets );
			else if ( null != this.labelInsets )
				this.labelInsets.Reset( );

			this.preferredCellSizeHeightVersion++;
			this.OnChanged( PropertyIds.RowLayoutColumnInfo );
		}

		private bool ShouldSerializeOriginX( ) { return this.originX != -1; }
		private bool ShouldSerializeOriginY( ) { return this.originY != -1; }
		private bool ShouldSerializeSpanX( ) { return this.spanX != 0; }
		private bool ShouldSerializeSpanY( ) { return this.spanY != 0; }
		private bool ShouldSerializeLabelPosition( ) { return LabelPosition.Default != this.labelPosition; }
		private bool ShouldSerializeLabelSpan( ) { return this.labelSpan != 0; }
		private bool ShouldSerializePreferredCellSize( ) { return ! this.preferredCellSize.IsEmpty; }
		private bool ShouldSerializePreferredLabelSize( ) { return ! this.preferredLabelSize.IsEmpty; }
		private bool ShouldSerializeMinimumCellSize( ) { return ! this.minimumCellSize.IsEmpty; }
		private bool ShouldSerializeMinimumLabelSize( ) { return ! this.minimumLabelSize.IsEmpty; }
		private bool ShouldSerializeWeightX( ) { return this.weightX != 0; }
		private bool ShouldSerializeWeightY( ) { return this.weightY != 0; }
		private bool ShouldSerializeCellInsets( ) { return null != this.cellInsets && this.cellInsets.ShouldSerialize( ); }
		private bool ShouldSerializeLabelInsets( ) { return null != this.labelInsets && this.labelInsets.ShouldSerialize( ); }
		private bool ShouldSerializeAllowCellSizing( ) { return this.allowCellSizing.HasValue; }
		private bool ShouldSerializeAllowLabelSizing( ) { return this.allowLabelSizing.HasValue; }
		private bool ShouldSerializeParentGroup( ) { return null != this.parentGroup; }

		/// <summary>
		/// Returns true when any setting differs from its default.
		/// </summary>
		public bool ShouldSerialize( )
		{
			return this.ShouldSerializeOriginX( ) || this.ShouldSerializeOriginY( )
				|| this.ShouldSerializeSpanX( ) || this.ShouldSerializeSpanY( )
				|| this.ShouldSerializeLabelPosition( ) || this.ShouldSerializeLabelSpan( )
				|| this.ShouldSerializePreferredCellSize( ) || this.ShouldSerializePreferredLabelSize( )
				|| this.ShouldSerializeMinimumCellSize( ) || this.ShouldSerializeMinimumLabelSize( )
				|| this.ShouldSerializeWeightX( ) || this.ShouldSerializeWeightY( )
				|| this.ShouldSerializeCellInsets( ) || this.ShouldSerializeLabelInsets( )
				|| this.ShouldSerializeAllowCellSizing( ) || this.ShouldSerializeAllowLabelSizing( )
				|| this.ShouldSerializeParentGroup( );
		}

		/// <summary>
		/// Puts every setting back to its default.
		/// </summary>
		public void Reset( )
		{
			this.originX = -1;
			this.originY = -1;
			this.spanX = 0;
			this.spanY = 0;
			this.labelPosition = LabelPosition.Default;
			this.labelSpan = 0;
			this.preferredCellSize = Size.Empty;
			this.preferredLabelSize = Size.Empty;
			this.minimumCellSize = Size.Empty;
			this.minimumLabelSize = Size.Empty;
			this.autoFitAllColumns_preferredCellSizeOverride = Size.Empty;
			this.autoFitAllColumns_preferredLabelSizeOverride = Size.Empty;
			this.weightX = 0;
			this.weightY = 0;
			this.allowCellSizing = null;
			this.allowLabelSizing = null;
			this.parentGroup = null;
			this.parentGroupKey = null;
			this.parentGroupIndex = -1;

			if ( null != this.cellInsets )
				this.cellInsets.Reset( );

			if ( null != this.labelInsets )
				this.labelInsets.Reset( );

			this.preferredCellSizeHeightVersion++;
			this.OnChanged( PropertyIds.RowLayoutColumnInfo );
		}

		#endregion // Copy, ShouldSerialize, Reset

		#region ILayoutItem

		// As the band's layout item the settings stand for the whole item, label and cell.

		private IProvideRowLayoutColumnInfo Provider
		{
			get { return null != this.group ? (IProvideRowLayoutColumnInfo)this.group : this.column; }
		}

		bool ILayoutItem.IsVisible
		{
			get { return null != this.group ? this.group.IsVisibleInLayout : null != this.column && this.column.IsVisibleInLayout; }
		}

		Size ILayoutItem.MinimumSize
		{
			get { return null != this.Provider ? this.Provider.MinimumSize : Size.Empty; }
		}

		Size ILayoutItem.PreferredSize
		{
			get { return null != this.Provider ? this.Provider.PreferredSize : Size.Empty; }
		}

		#endregion // ILayoutItem

		#region IGridBagConstraint

		AnchorType IGridBagConstraint.Anchor
		{
			get { return AnchorType.Center; }
		}

		FillType IGridBagConstraint.Fill
		{
			get { return FillType.Both; }
		}

		Insets IGridBagConstraint.Insets
		{
			get { return this.CellInsets; }
		}

		int IGridBagConstraint.OriginX
		{
			get { return this.originX; }
		}

		int IGridBagConstraint.OriginY
		{
			get { return this.originY; }
		}

		int IGridBagConstraint.SpanX
		{
			get { return this.spanX > 0 ? this.spanX : DefaultSpan; }
		}

		int IGridBagConstraint.SpanY
		{
			get { return this.spanY > 0 ? this.spanY : DefaultSpan; }
		}

		float IGridBagConstraint.WeightX
		{
			get { return this.WeightX; }
		}

		float IGridBagConstraint.WeightY
		{
			get { return this.WeightY; }
		}

		#endregion // IGridBagConstraint

		#region OnDispose

		/// <summary>
		/// Unhooks the insets when the settings are disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.cellInsets )
				this.cellInsets.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null != this.labelInsets )
				this.labelInsets.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			base.OnDispose( );
		}

		#endregion // OnDispose
	}
}
