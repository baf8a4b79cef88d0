using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The collection of the <see cref="UltraGridBand"/> objects of a layout: the root band first,
	/// each child band after its parent band.
	/// </summary>
	public class BandsCollection : KeyedSubObjectsCollectionBase
	{
		#region Private Members

		private UltraGridLayout layout;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Creates a bands collection of the passed in layout.
		/// </summary>
		/// <param name="layout">The layout the bands belong to.</param>
		public BandsCollection( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns the layout the bands belong to.
		/// </summary>
		[Browsable(false)]
		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}

		/// <summary>
		/// Returns false: bands are added and removed by the layout as it binds to its data.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// Returns true: the child bands of a self-referencing list share one key at every level.
		/// </summary>
		public override bool AllowDuplicateKeys
		{
			get { return true; }
		}

		/// <summary>
		/// The initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 5; }
		}

		/// <summary>
		/// Returns the band at the passed in index.
		/// </summary>
		public UltraGridBand this[ int index ]
		{
			get { return (UltraGridBand)this.GetItem( index ); }
		}

		/// <summary>
		/// Returns the band with the passed in key.
		/// </summary>
		public UltraGridBand this[ string key ]
		{
			get { return (UltraGridBand)this.GetItem( key ); }
		}

		#endregion // Properties

		#region Methods

		#region GetEnumerator

		/// <summary>
		/// Returns a type safe enumerator of the bands.
		/// </summary>
		public BandEnumerator GetEnumerator()
		{
			return new BandEnumerator( this );
		}

		#endregion // GetEnumerator

		#region InitLayout

		internal void InitLayout( UltraGridLayout layout )
		{
			this.layout = layout;
		}

		#endregion // InitLayout

		#region InternalAdd / InternalRemove / InternalClearBands

		internal int InternalAddBand( UltraGridBand band )
		{
			int index = this.InternalAdd( band );

			if ( null != this.layout )
				this.layout.OnBandsChanged( );

			this.NotifyPropChange( PropertyIds.Add );

			return index;
		}

		/// <summary>
		/// Removes the band and its descendant bands.
		/// </summary>
		internal void InternalRemove( UltraGridBand band )
		{
			if ( null == band || !this.Contains( band ) )
				return;

			for ( int i = this.Count - 1; i >= 0; i-- )
			{
				UltraGridBand child = this[i];

				if ( child != band && child.ParentBand == band )
					this.InternalRemove( child );
			}

			base.InternalRemove( band );

			if ( null != this.layout )
				this.layout.OnBandsChanged( );

			this.NotifyPropChange( PropertyIds.Remove );
		}

		internal void InternalClearBands( )
		{
			this.InternalClear( );

			if ( null != this.layout )
				this.layout.OnBandsChanged( );
		}

		#endregion // InternalAdd / InternalRemove / InternalClearBands

		#region FindBand / GetChildBand

		/// <summary>
		/// Returns the band whose parent column is the passed in chaptered column, or null.
		/// </summary>
		internal UltraGridBand FindBand( UltraGridColumn parentColumn )
		{
			if ( null == parentColumn )
				return null;

			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[i].ParentColumn == parentColumn )
					return this[i];
			}

			return null;
		}

		internal UltraGridBand GetChildBand( UltraGridColumn parentColumn )
		{
			return this.FindBand( parentColumn );
		}

		#endregion // FindBand / GetChildBand

		#region InitializeParentBandPointers

		/// <summary>
		/// Points every band at its parent band and at the parent band's chaptered column: a
		/// band that knows its parent column takes that column's band; a loaded band takes the
		/// band at its parent index, and the column of that band with its own key.
		/// </summary>
		internal static void InitializeParentBandPointers( BandsCollection bands )
		{
			if ( null == bands )
				return;

			for ( int i = 0; i < bands.Count; i++ )
			{
				UltraGridBand band = bands[i];
				UltraGridColumn parentColumn = band.ParentColumn;
				UltraGridBand parentBand = null != parentColumn ? parentColumn.Band : null;

				if ( null == parentBand && band.ParentIndex >= 0 && band.ParentIndex < bands.Count && band.ParentIndex != i )
				{
					parentBand = bands[ band.ParentIndex ];

					if ( null != band.Key && parentBand.Columns.Exists( band.Key ) )
						parentColumn = parentBand.Columns[ band.Key ];
				}

				if ( null != parentBand && ( band.ParentBand != parentBand || band.ParentColumn != parentColumn ) )
					band.InternalSetParentBand( parentBand, parentColumn );
			}

			if ( null != bands.Layout )
				bands.Layout.OnBandsChanged( );
		}

		#endregion // InitializeParentBandPointers

		#region InternalCopyFromBandsSerializer

		internal void InternalCopyFromBandsSerializer( BandsSerializer source, bool onlyExistingBands )
		{
			this.InternalCopyFromBandsSerializer( source, onlyExistingBands, false );
		}

		/// <summary>
		/// Copies the settings of the loaded (deserialized) bands onto the bands with the same key.
		/// Loaded bands without a match are added unless only the existing bands are to be updated.
		/// </summary>
		internal void InternalCopyFromBandsSerializer( BandsSerializer source, bool onlyExistingBands, bool keepSource )
		{
			if ( null == source || source == this )
				return;

			for ( int i = 0; i < source.Count; i++ )
			{
				UltraGridBand loadedBand = source[i];

				if ( null == loadedBand )
					continue;

				UltraGridBand band = null;

				// A loaded band goes with the band of the same key; failing that, with the band at the
				// same position, as the root band's key follows the bound list's name.
				if ( null != loadedBand.Key && loadedBand.Key.Length > 0 && this.Exists( loadedBand.Key ) )
					band = this[ loadedBand.Key ];
				else if ( i < this.Count && ( null == this[i].Key || !source.Exists( this[i].Key ) ) )
					band = this[i];

				if ( null != band )
					band.InitializeFrom( loadedBand, PropertyCategories.All );
				else if ( !onlyExistingBands )
				{
					loadedBand.InitLayout( this.layout );
					this.InternalAdd( loadedBand );
				}
			}

			if ( !keepSource && !onlyExistingBands && null != this.layout )
				this.layout.OnBandsChanged( );
		}

		#endregion // InternalCopyFromBandsSerializer

		#region CalculateBandMetrics

		/// <summary>
		/// Calculates the metrics of every band in hierarchical order and returns the overall
		/// extent: the right edge of the widest band.
		/// </summary>
		internal int CalculateBandMetrics( )
		{
			int overallExtent = 0;

			BandsCollection sortedBands = null != this.layout ? this.layout.SortedBands : this;
			UltraGridBand priorBand = null;

			for ( int i = 0; i < sortedBands.Count; i++ )
			{
				UltraGridBand band = sortedBands[i];

				band.CalculateBandMetrics( priorBand );

				if ( !band.HiddenResolved )
					overallExtent = Math.Max( overallExtent, band.GetOrigin( ) + band.GetExtent( ) );

				priorBand = band;
			}

			return overallExtent;
		}

		#endregion // CalculateBandMetrics

		#region OnBaseFontChanged

		internal void OnBaseFontChanged( )
		{
			for ( int i = 0; i < this.Count; i++ )
				this[i].OnBaseFontChanged( );
		}

		#endregion // OnBaseFontChanged

		#region DirtyCachedContainsCheckboxOnTopOrBottom

		internal void DirtyCachedContainsCheckboxOnTopOrBottom( )
		{
			for ( int i = 0; i < this.Count; i++ )
				this[i].DirtyCachedContainsCheckboxOnTopOrBottom( );
		}

		#endregion // DirtyCachedContainsCheckboxOnTopOrBottom

		#region CreateSortedBands

		/// <summary>
		/// Returns a new collection with the bands in hierarchical order: each band is followed by
		/// its child bands (depth first), in the order the bands were added.
		/// </summary>
		internal BandsCollection CreateSortedBands( )
		{
			BandsCollection sorted = new BandsCollection( this.layout );

			for ( int i = 0; i < this.Count; i++ )
			{
				if ( null == this[i].ParentBand || !this.Contains( this[i].ParentBand ) )
					this.AddSortedHelper( sorted, this[i] );
			}

			return sorted;
		}

		private void AddSortedHelper( BandsCollection sorted, UltraGridBand band )
		{
			if ( sorted.Contains( band ) )
				return;

			sorted.InternalAdd( band );

			for ( int i = 0; i < this.Count; i++ )
			{
				if ( this[i].ParentBand == band )
					this.AddSortedHelper( sorted, this[i] );
			}
		}

		#endregion // CreateSortedBands

		#endregion // Methods
	}

	#region BandsCollectionConverter

	/// <summary>
	/// Type converter of a <see cref="BandsCollection"/>: shows the bands as expandable properties.
	/// </summary>
	public class BandsCollectionConverter : ExpandableObjectConverter
	{
	}

	#endregion // BandsCollectionConverter

	#region BandsCollectionUITypeEditor

	/// <summary>
	/// Editor of a <see cref="BandsCollection"/> in the property grid: the bands come from the data
	/// source, so the collection is shown and not edited in a dialog.
	/// </summary>
	public class BandsCollectionUITypeEditor : UITypeEditor
	{
		/// <summary>
		/// Returns None: the bands are not edited through a dialog or a drop down.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.None;
		}
	}

	#endregion // BandsCollectionUITypeEditor
}
