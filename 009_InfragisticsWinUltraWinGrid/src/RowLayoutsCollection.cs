using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The saved row layouts of a band: each defines the placement of the band's items in the row
	/// layout area.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RowLayoutsCollection : KeyedSubObjectsCollectionBase
	{
		#region Private Members

		private UltraGridBand band;

		#endregion // Private Members

		#region Constructor

		internal RowLayoutsCollection( UltraGridBand band )
		{
			this.band = band;
		}

		#endregion // Constructor

		#region Properties

		/// <summary>
		/// Returns false.
		/// </summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get { return 2; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Removes all the row layouts.
		/// </summary>
		public void Clear( )
		{
			this.InternalClear( );
			this.NotifyPropChange( PropertyIds.Clear );
		}

		#endregion // Methods
	}
}
