using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The key tips a <see cref="KeyTipManager"/> shows or reserves at one level; sorted by value, equal and overlapping
	/// values stand next to each other.
	/// </summary>
	internal class KeyTipCollection : IEnumerable
	{
		#region Member Variables

		private KeyTipManager keyTipManager;
		private List<KeyTip> keyTips = new List<KeyTip>();

		#endregion Member Variables

		#region Constructor

		internal KeyTipCollection( KeyTipManager keyTipManager )
		{
			this.keyTipManager = keyTipManager;
		}

		#endregion Constructor

		#region Properties

		internal int Count
		{
			get { return this.keyTips.Count; }
		}

		internal KeyTip this[ int index ]
		{
			get { return this.keyTips[ index ]; }
		}

		#endregion Properties

		#region Methods

		internal void Add( KeyTip keyTip )
		{
			this.keyTips.Add( keyTip );
		}

		internal void RemoveAt( int index )
		{
			this.keyTips.RemoveAt( index );
		}

		/// <summary>
		/// Returns the key tip of the provider, or null.
		/// </summary>
		internal KeyTip Search( IKeyTipProvider provider )
		{
			foreach ( KeyTip keyTip in this.keyTips )
			{
				if ( keyTip.Provider == provider )
					return keyTip;
			}

			return null;
		}

		/// <summary>
		/// Sorts the key tips by value, ordinally, so that a value comes right before the values it begins.
		/// </summary>
		internal void Sort()
		{
			this.keyTips.Sort( delegate( KeyTip x, KeyTip y ) { return string.CompareOrdinal( x.Value, y.Value ); } );
		}

		/// <summary>
		/// Returns a collection of the same key tips; sorting or removing from it leaves this one as it is.
		/// </summary>
		internal KeyTipCollection Clone()
		{
			KeyTipCollection clone = new KeyTipCollection( this.keyTipManager );

			clone.keyTips.AddRange( this.keyTips );

			return clone;
		}

		public IEnumerator GetEnumerator()
		{
			return this.keyTips.GetEnumerator();
		}

		#endregion Methods
	}
}
