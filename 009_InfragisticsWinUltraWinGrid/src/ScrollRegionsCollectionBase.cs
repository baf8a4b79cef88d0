using System;

using System.Collections;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;

namespace Infragistics.Win.UltraWinGrid
{
	#region ScrollRegionsCollectionBase

    /// <summary>
    /// Common base class for ColScrollRegions and RowScrollRegion collections
    /// </summary>
    [StrongNameIdentityPermission(SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
    public abstract class ScrollRegionsCollectionBase : Infragistics.Shared.SubObjectsCollectionBase
	{
		#region Fields, Properties...

		private UltraGridLayout layout;

		#endregion Fields, Properties...

		#region CheckIfSizeChanged
		/// <summary>
		/// Implemented per collection type to react when the grid's size changes.
		/// </summary>
		internal abstract void CheckIfSizeChanged();
		#endregion

		#region InitFirstRegion
		internal abstract void InitFirstRegion();
		#endregion //InitFirstRegion

		#region ctors, Layout

			#region ctors
        internal ScrollRegionsCollectionBase(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		/// <summary>
		/// Constructor to satisfy the requirements of ISerializable.
		/// </summary>
		internal ScrollRegionsCollectionBase() 
		{
		}
			#endregion // ctors
			#region Layout
            /// <summary>
            /// The UltraGridLayout associated with the collection
            /// </summary>
            [
            DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
            Browsable( false ),
            ]
            public UltraGridLayout Layout
		{
			get
			{
				return this.layout;
			}

			set
			{
				this.layout = value;
			}
        }
			#endregion // Layout
		#endregion // ctors

		#region InitialCapacity

        /// <summary>
        /// Determines how big to make the internal list by default.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int InitialCapacity { get { return 3; } }

        #endregion // InitialCapacity

		#region FirstVisibleRegion

        /// <summary>
        /// Returns the first region whose Hidden flag is false. If every region is hidden, item 0
        /// is returned instead, so callers get a region rather than null whenever the collection
        /// has at least one item.
        /// </summary>
        internal ScrollRegionBase FirstVisibleRegion
        {
            get
            {
				// InitFirstRegion runs before the scan so that the collection can supply its first
				// region before Count and GetItem are read.
				this.InitFirstRegion();

                for ( int i = 0; i < this.Count; i++ )
                {
					if ( ! ((ScrollRegionBase)this.GetItem(i)).Hidden )
						return (ScrollRegionBase)this.GetItem(i);
				}

				// Fallback when all regions are hidden. With an empty collection, GetItem(0) is
				// reached, so this getter depends on InitFirstRegion leaving at least one region.
				return (ScrollRegionBase)this.GetItem(0);
			}
        }

        #endregion // FirstVisibleRegion

		#region LastVisibleRegion

		/// <summary>
		/// Mirror of FirstVisibleRegion that scans from the end. It falls back to item 0, not the
		/// last item, when every region is hidden.
		/// </summary>
		internal ScrollRegionBase LastVisibleRegion
		{
			get
			{
				// When autofit all columns is true like we do for card view, just return the first
				// and only region.
				// 
				if ( this is ColScrollRegionsCollection && this.layout.AutoFitAllColumns )
					return this.FirstVisibleRegion;

				this.InitFirstRegion();
				for ( int i = this.Count - 1; i >= 0; i-- )
				{
					if ( ! ((ScrollRegionBase)this.GetItem(i)).Hidden )
						return (ScrollRegionBase)this.GetItem(i);
				}

				return (ScrollRegionBase)this.GetItem(0);
			}
		}

		#endregion // LastVisibleRegion

		#region ShouldSerialize
		/// <summary>
		/// A collection needs serializing if it holds more than one region, or if its single region
		/// reports its own non-default state.
		/// </summary>
		internal protected bool ShouldSerialize()
		{
			if (this.Count > 1)
				return true;
			foreach (ScrollRegionBase sr in this)
				if (sr.ShouldSerialize())
					return true;
			return false;
		}
		#endregion ShouldSerialize

		#region Reset
		/// <summary>
        /// Resets all specified scrollregions individually (from which you will only get one anyways)
		/// </summary>
		public virtual void Reset()
		{
			foreach (ScrollRegionBase sr in this)
				sr.Reset();
		}
		#endregion Reset

		#region AreScrollbarsVisible

		/// <summary>
		/// Tells whether this collection's scrollbars should be shown. The caller passes an
		/// assumption about column scrollbar visibility, because row and column scrollbars affect
		/// each other's available space.
		/// </summary>
		internal abstract bool AreScrollbarsVisible(ScrollbarVisibility assumeColScrollbarsVisible);

		#endregion AreScrollbarsVisible

		#region TypedEnumerator

		/// <summary>
		/// Enumerator subclassed with a strongly-typed current property
		/// </summary>
		public class ScrollRegionBaseEnumerator : DisposableObjectEnumeratorBase
		{
            /// <summary>
            /// Constructor for the ScrollRegionBaseEnumerator
            /// </summary>
            /// <param name="rowScrollRegions">The scroll regions collection that is to be enumerated</param>
            public ScrollRegionBaseEnumerator(ScrollRegionsCollectionBase rowScrollRegions) : base(rowScrollRegions)
			{
			}

			/// <summary>
			/// Returns the current item in the list.
			/// </summary>
            public ScrollRegionBase Current
            {
                get
                {
                    return (ScrollRegionBase)((System.Collections.IEnumerator)this).Current;
                }
            }
		}

        /// <summary>
        /// Gets a typed enumerator for enumerating all the <see cref="ScrollRegionBase">ScrollRegions</see> in the collection.
        /// </summary>
        /// <returns>A typed enumerator</returns>
        /// <example>
        /// <p class="body">The following example demonstrates using this method
        /// to print each scroll region in the collection.
        /// </p>
        /// <p class="code">[C#] foreach(ScrollRegionBase sr in ultraGrid.DisplayLayout.RowScrollRegions)</p>
        /// <p class="code">{ 
        /// <br><code>	Console.WriteLine(sr);</code></br>
        /// <br><code>}</code></br>
        /// </p>
        /// </example>
        public ScrollRegionBaseEnumerator GetEnumerator()
        {
            return new ScrollRegionBaseEnumerator(this);
        }
        #endregion // TypedEnumerator
    }

	#endregion ScrollRegionsCollectionBase
}
