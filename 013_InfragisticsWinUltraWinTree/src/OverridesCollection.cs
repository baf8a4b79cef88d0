using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The per-level settings of an <see cref="UltraTree"/>: the override at index N applies to
	/// the nodes at level N. Reading a level that has none yet creates the overrides up to it.
	/// </summary>
	public class OverridesCollection : SubObjectsCollectionBase
	{
		private UltraTree control;

		internal OverridesCollection( UltraTree control )
		{
			this.control = control;
		}

		/// <summary>The override for the given level.</summary>
		public Override this[int level]
		{
			get
			{
				if ( level < 0 )
					throw new ArgumentOutOfRangeException( "level" );

				while ( this.Count <= level )
				{
					Override o = new Override( this.control );
					o.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.InternalAdd( o );
				}

				return (Override)this.GetItem( level );
			}
		}

		/// <summary>False: levels can be added.</summary>
		public override bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>The initial capacity of the list.</summary>
		protected override int InitialCapacity
		{
			get { return 3; }
		}

		internal void Add( Override levelOverride )
		{
			levelOverride.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.InternalAdd( levelOverride );
		}

		/// <summary>Removes the settings of every level.</summary>
		public void Clear()
		{
			foreach ( Override o in this )
				o.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.InternalClear();
			this.NotifyPropChange( PropertyIds.Override );
		}

		internal void InitControl( UltraTree control )
		{
			this.control = control;
			foreach ( Override o in this )
				o.InitControl( control );
		}

		/// <summary>Passes a change of one level's settings on.</summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.Override, propChange );
		}
	}
}
