using System;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// A collection of <see cref="ComponentRoleInfo"/> instances.
	/// </summary>
	public class ComponentRoleInfoCollection : DisposableObjectCollectionBase
	{
		internal ComponentRoleInfoCollection()
		{
		}

		/// <summary>
		/// Returns the initial capacity of the collection.
		/// </summary>
		protected override int InitialCapacity
		{
			get
			{ return 10; }
		}

		/// <summary>
		///  Returns true if the collection is read-only.
		/// </summary>
		public override bool IsReadOnly
		{
			get
			{ return true; }
		}

		/// <summary>
		/// Returns the <see cref="ComponentRoleInfo"/> at the specified index.
		/// </summary>
		public ComponentRoleInfo this[ int index ]
		{
			// The "as" cast yields null for an item that is not a ComponentRoleInfo instead of
			// throwing.
			get { return this.GetItem( index ) as ComponentRoleInfo; }
		}

		/// <summary>
		/// Returns the <see cref="ComponentRoleInfo"/> at with the specified name.
		/// </summary>
		public ComponentRoleInfo this[ string name ]
		{
			// Linear search that returns the first item whose name matches through
			// StyleUtilities.AreEqual. Returns null when no item matches or the collection is
			// empty.
			get
			{
				for ( int i = 0, count = this.Count; i < count; i++ )
				{
					if ( StyleUtilities.AreEqual( this[i].Name, name ) )
						return this[i];
				}

				return null;
			}
		}

		internal int Add( ComponentRoleInfo role )
		{
			return this.List.Add( role );
		}

		/// <summary>
		/// Orders items by Name using String.Compare, which is culture-sensitive, so the order can
		/// differ between cultures.
		/// </summary>
		internal void Sort()
		{
			this.List.Sort( new ItemComparer() );
		}

		private class ItemComparer : System.Collections.IComparer
		{
			#region IComparer Members

			int System.Collections.IComparer.Compare( object x, object y )
			{
				ComponentRoleInfo x1 = x as ComponentRoleInfo;
				ComponentRoleInfo y1 = y as ComponentRoleInfo;

				// Every item must be a ComponentRoleInfo. Any other item makes x1 or y1 null, and
				// reading Name then throws.
				return String.Compare( x1.Name, y1.Name );
			}
			#endregion IComparer Members
		}
	}
}
