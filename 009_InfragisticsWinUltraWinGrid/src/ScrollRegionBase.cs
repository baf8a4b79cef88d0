using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Common base class of ColScrollRegion and RowScrollRegion: a band of the grid's data area
	/// with its own origin, extent and scrollbar.
	/// </summary>
	[ Serializable ]
	public abstract class ScrollRegionBase : KeyedSubObjectBase
	{
		#region Fields

		// Pixel offset that painting starts from while blitted content has not been repainted.
		internal const int SCROLL_ORIGIN_BASE = 0;

		internal ScrollRegionsCollectionBase collectionValue;
		internal ScrollRegionBase clonedFromRegion;
		internal ScrollBarInfo scrollBarInfoValue;

		private int origin;
		private int extent;
		private bool hidden;
		private SizingMode sizingMode = SizingMode.Standard;
		private Scrollbar scrollbar = Scrollbar.Default;
		private Rectangle scrollbarRect = Rectangle.Empty;
		private HeadersCollection exclusiveItems;

		internal bool scrolling;
		internal bool regenerating;
		internal bool regeneratedDuringScrolling;
		internal bool dirtyGridElement;
		internal bool originCached;
		internal bool eventInterrupted;
		internal bool scrollbarRectSet;
		internal bool scrollbarPositionDirty = true;
		internal int extentLastResize = -1;
		internal int cachedScrollOriginValue = SCROLL_ORIGIN_BASE;
		internal double oldScrollPercent = -1;
		internal ScrollEventType lastScrollType = ScrollEventType.EndScroll;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Constructor for a region that belongs to no collection yet.
		/// </summary>
		protected ScrollRegionBase() : base()
		{
		}

		internal ScrollRegionBase( ScrollRegionsCollectionBase collection ) : base()
		{
			this.collectionValue = collection;
		}

		/// <summary>
		/// Constructor used during deserialization.
		/// </summary>
		protected ScrollRegionBase( SerializationInfo info, StreamingContext context ) : base()
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "Extent":
						this.extent = (int)Utils.DeserializeProperty( entry, typeof( int ), this.extent );
						break;
					case "Hidden":
						this.hidden = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.hidden );
						break;
					case "Scrollbar":
						this.scrollbar = (Scrollbar)Utils.DeserializeProperty( entry, typeof( Scrollbar ), this.scrollbar );
						break;
					case "SizingMode":
						this.sizingMode = (SizingMode)Utils.DeserializeProperty( entry, typeof( SizingMode ), this.sizingMode );
						break;
				}
			}
		}

		#endregion Constructors

		#region GetObjectData

		/// <summary>
		/// Writes the region's non-default settings.
		/// </summary>
		[ SecurityPermission( SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter ) ]
		protected void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			if ( this.ShouldSerializeKey( ) )
				Utils.SerializeProperty( info, "Key", this.Key );
			if ( this.ShouldSerializeTag( ) )
				this.SerializeTag( info );
			Utils.SerializeProperty( info, "Extent", this.extent );
			if ( this.hidden )
				Utils.SerializeProperty( info, "Hidden", this.hidden );
			if ( Scrollbar.Default != this.scrollbar )
				Utils.SerializeProperty( info, "Scrollbar", this.scrollbar );
			if ( SizingMode.Standard != this.sizingMode )
				Utils.SerializeProperty( info, "SizingMode", this.sizingMode );
		}

		#endregion GetObjectData

		#region Collection, Layout, InitCollection

		internal ScrollRegionsCollectionBase Collection
		{
			get { return this.collectionValue; }
		}

		internal void InitCollection( ScrollRegionsCollectionBase collection )
		{
			this.collectionValue = collection;
		}

		/// <summary>
		/// Returns the layout that the region belongs to, or null when it is in no collection.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraGridLayout Layout
		{
			get { return null != this.collectionValue ? this.collectionValue.Layout : null; }
		}

		#endregion Collection, Layout, InitCollection

		#region Origin, Extent, SetOriginAndExtent

		/// <summary>
		/// Returns or sets the position of the region's leading edge, in pixels.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int Origin
		{
			get { return this.origin; }
			set { this.SetOriginAndExtent( value, this.extent ); }
		}

		/// <summary>
		/// Returns or sets the size of the region, in pixels.
		/// </summary>
		public int Extent
		{
			get { return this.extent; }
			set { this.SetOriginAndExtent( this.origin, value ); }
		}

		internal virtual void SetOriginAndExtent( int origin, int extent )
		{
			if ( origin == this.origin && extent == this.extent )
				return;

			this.origin = origin;
			this.extent = extent;
			this.originCached = false;
			this.scrollbarPositionDirty = true;

			if ( !this.IsClone && null != this.Layout )
				this.Layout.DirtyGridElement( );
		}

		#endregion Origin, Extent, SetOriginAndExtent

		#region Hidden, SizingMode, Scrollbar

		/// <summary>
		/// Returns or sets whether the region is hidden.
		/// </summary>
		public bool Hidden
		{
			get { return this.hidden; }
			set
			{
				if ( value == this.hidden )
					return;

				this.hidden = value;
				this.NotifyPropChange( PropertyIds.Hidden, null );
			}
		}

		/// <summary>
		/// Returns or sets whether the user can resize the region.
		/// </summary>
		public SizingMode SizingMode
		{
			get { return this.sizingMode; }
			set
			{
				if ( !Enum.IsDefined( typeof( SizingMode ), value ) )
					throw new InvalidEnumArgumentException( "SizingMode", (int)value, typeof( SizingMode ) );

				this.sizingMode = value;
			}
		}

		/// <summary>
		/// Returns or sets when the region's scrollbar is shown.
		/// </summary>
		public Scrollbar Scrollbar
		{
			get { return this.scrollbar; }
			set
			{
				if ( value == this.scrollbar )
					return;

				if ( !Enum.IsDefined( typeof( Scrollbar ), value ) )
					throw new InvalidEnumArgumentException( "Scrollbar", (int)value, typeof( Scrollbar ) );

				this.scrollbar = value;
				this.scrollbarPositionDirty = true;
				this.NotifyPropChange( PropertyIds.Scrollbar, null );
			}
		}

		internal Scrollbar ScrollbarResolved
		{
			get { return Scrollbar.Default == this.scrollbar ? Scrollbar.ShowIfNeeded : this.scrollbar; }
		}

		#endregion Hidden, SizingMode, Scrollbar

		#region Clone state

		internal bool IsClone
		{
			get { return null != this.clonedFromRegion; }
		}

		internal ScrollRegionBase ClonedFrom
		{
			get { return this.clonedFromRegion; }
		}

		#endregion Clone state

		#region Exclusive items

		internal HeadersCollection ExclusiveItems
		{
			get
			{
				if ( null == this.exclusiveItems )
					this.exclusiveItems = new HeadersCollection( 5 );
				return this.exclusiveItems;
			}
		}

		internal bool HasExclusiveItems
		{
			get { return null != this.exclusiveItems && this.exclusiveItems.Count > 0; }
		}

		#endregion Exclusive items

		#region IsLastVisibleRegion

		internal bool IsLastVisibleRegion
		{
			get
			{
				ScrollRegionBase region = this.IsClone ? this.ClonedFrom : this;
				return null != this.collectionValue && region == this.collectionValue.LastVisibleRegion;
			}
		}

		#endregion IsLastVisibleRegion

		#region Scrollbar info and rect

		/// <summary>
		/// Returns the scrollbar state object of the region.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ScrollBarInfo ScrollBarInfo
		{
			get
			{
				if ( this.IsClone )
					return this.ClonedFrom.ScrollBarInfo;

				if ( null == this.scrollBarInfoValue )
				{
					UltraGridLayout layout = this.Layout;
					Control control = null != layout ? layout.Grid : null;

					this.scrollBarInfoValue = new ScrollBarInfo( control,
						this.IsVerticalScrollbar ? Orientation.Vertical : Orientation.Horizontal,
						null != layout ? layout.Appearances : null );
					this.scrollBarInfoValue.Scroll += new ScrollEventHandler( this.OnScrollBarScroll );
					this.scrollBarInfoValue.ValueChanged += new EventHandler( this.OnScrollBarValueChanged );
				}

				return this.scrollBarInfoValue;
			}
		}

		private void OnScrollBarScroll( object sender, ScrollEventArgs e )
		{
			this.OnScroll( (ScrollBarInfo)sender, e.Type );
		}

		private void OnScrollBarValueChanged( object sender, EventArgs e )
		{
			this.RaiseScrollPatternScrollPercentPropertyIdChanged( );
		}

		internal Rectangle ScrollbarRect
		{
			get { return this.scrollbarRect; }
			set
			{
				this.scrollbarRectSet = true;
				if ( value == this.scrollbarRect )
					return;

				this.scrollbarRect = value;
				this.scrollbarPositionDirty = true;
			}
		}

		internal void ShowScrollbar( bool visible, bool resetScrollInfo )
		{
			ScrollBarInfo info = this.ScrollBarInfo;

			if ( visible && resetScrollInfo )
				this.ResetScrollInfo( );

			if ( info.Visible != visible )
			{
				info.Visible = visible;
				if ( null != this.Layout )
					this.Layout.DirtyGridElement( );
			}
		}

		internal bool WillScrollbarBeShown( )
		{
			return this.WillScrollbarBeShown( ScrollbarVisibility.Check );
		}

		internal bool OnScroll( ScrollBarInfo scrollBar, ScrollEventType scrollType )
		{
			return this.OnScroll( scrollBar, scrollType, true, true );
		}

		#endregion Scrollbar info and rect

		#region Invalidate

		internal void Invalidate( )
		{
			UltraGridLayout layout = this.Layout;
			if ( null == layout || null == layout.Grid || this.Hidden )
				return;

			layout.Grid.Invalidate( this.Rect );
		}

		#endregion Invalidate

		#region ShouldSerialize, Reset

		/// <summary>
		/// Returns true if any property of the region differs from its default.
		/// </summary>
		public virtual bool ShouldSerialize( )
		{
			return this.ShouldSerializeKey( ) || this.ShouldSerializeTag( ) || this.hidden
				|| Scrollbar.Default != this.scrollbar || SizingMode.Standard != this.sizingMode;
		}

		/// <summary>
		/// Resets the region's properties to their defaults.
		/// </summary>
		public virtual void Reset( )
		{
			this.ResetKey( );
			this.ResetTag( );
			this.Hidden = false;
			this.Scrollbar = Scrollbar.Default;
			this.SizingMode = SizingMode.Standard;
		}

		#endregion ShouldSerialize, Reset

		#region Abstract members

		/// <summary>
		/// Returns true if the region's scrollbar is vertical.
		/// </summary>
		protected abstract bool IsVerticalScrollbar { get; }

		/// <summary>
		/// Returns true if this region is the layout's active region of its kind.
		/// </summary>
		public abstract bool IsActiveScrollRegion { get; }

		/// <summary>
		/// Returns the rectangle of the region in client coordinates.
		/// </summary>
		public abstract Rectangle Rect { get; }

		/// <summary>
		/// Maps the region's state onto its scrollbar.
		/// </summary>
		protected abstract void ResetScrollInfo( );

		internal abstract bool OnScroll( ScrollBarInfo scrollBar, ScrollEventType scrollType, bool exitEditMode, bool invalidateRegion );

		internal abstract void CheckIfSizeChanged( );

		internal abstract bool WillScrollbarBeShown( ScrollbarVisibility assumeScrollbarsVisible );

		internal abstract void PositionScrollbar( bool resetScrollInfo );

		internal abstract void RaiseScrollPatternScrollPercentPropertyIdChanged( );

		#endregion Abstract members
	}
}
