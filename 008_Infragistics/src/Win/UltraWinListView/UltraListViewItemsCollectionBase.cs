using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// A specialized <see cref="ICollection"/> that contains instances of the <see cref="UltraListViewItemBase"/> class.
	/// </summary>
	/// <remarks>
	/// <seealso cref="IList"/>
	/// <seealso cref="ICollection"/>
	/// <seealso cref="IEnumerable"/>
	/// </remarks>
	[Serializable]
	[ListBindable(false)]
	public abstract class UltraListViewItemsCollectionBase : 
		KeyedSubObjectsCollectionBase,
		ISerializable, System.Runtime.Serialization.IDeserializationCallback
	{
		#region Member Variables

		private bool isSortDirty = false;
		private int initialCapacity = 5;

		#endregion //Member Variables

		#region Constructor
		/// <summary>
		/// Creates a new instance of the <see cref="UltraListViewItemsCollectionBase"/> class.
		/// </summary>
		internal UltraListViewItemsCollectionBase()
		{
		}
		#endregion //Constructor

		#region Deserialization Constructor
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected UltraListViewItemsCollectionBase(SerializationInfo info, StreamingContext context)
		{
			// enumerate through the items in the info collection
			foreach (SerializationEntry entry in info)
			{
				// Only entries that hold an item are added; the count and tag entries are read by
				// name below, and any other name is ignored.
				if (entry.Value is UltraListViewItemBase)
				{
					UltraListViewItemBase item = (UltraListViewItemBase)Utils.DeserializeProperty(entry, typeof(UltraListViewItemBase), null);

					// A null result from deserializing an item is skipped rather than added, so
					// the list can end up shorter than the saved count.
					if (item != null)
						this.InternalAdd(item);
				}
				else
				{
					switch (entry.Name)
					{
						case "Count":
							// The saved count can only raise the capacity, never lower it below
							// the default of 5; for example a saved count of 3 leaves it at 5, and
							// 120 raises it to 120.
							initialCapacity = Math.Max(initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity) );
							break;

						case "Tag":
							this.DeserializeTag(info, entry.Name);
							break;
					}
				}
			}
		}
		#endregion //Deserialization Constructor

		#region ISerializable.GetObjectData
		/// <summary>
		/// Used to serialize the items to the designer
		/// </summary>
		/// <param name="info">Provides information for object serialization</param>
		/// <param name="context">Provides context information for object serialization</param>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The count is written before the items so a reader can size the list before the item
			// entries follow.
			Utils.SerializeProperty(info, "Count", this.Count);

			for (int i = 0; i < this.Count; i++)
			{
				UltraListViewItemBase item = this.GetItem(i) as UltraListViewItemBase;
				// Each item is stored under its index as the entry name, which keeps the names
				// unique within the info.
				Utils.SerializeProperty(info, i.ToString(), item);
			}

			this.SerializeTag(info);
		}
		#endregion ISerializable.GetObjectData

		#region IsFixedSize
		/// <summary>
		/// Gets a value indicating if the collection has a fixed size.
		/// </summary>
		public bool IsFixedSize
		{
			get { return false; }
		}
		#endregion IsFixedSize

		#region InitialCapacity
		/// <summary>
		/// Returns the initial capacity of the list. This is at least 5, or the deserialized item count if that is larger.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}
		#endregion //InitialCapacity

		#region IsReadOnly
		/// <summary>
		/// Gets a value indicating if the collection is read-only.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsReadOnly
		{
			get { return false; }
		}
		#endregion //IsReadOnly

		#region IsSortDirty
		/// <summary>
		/// Returns true if the collection needs to be sorted
		/// </summary>
		internal bool IsSortDirty
		{
			get
			{
				return this.isSortDirty;
			}
			set
			{
				this.isSortDirty = value;
			}
		}
		#endregion //IsSortDirty	
    
		#region ShouldSerialize
		/// <summary>
		/// Indicates whether the items collection needs to be serialized.
		/// </summary>
		protected internal virtual bool ShouldSerialize()
		{
			// The collection is written out when it has at least one item or a tag worth keeping;
			// an empty collection with no tag is left out.
			return this.Count > 0 || this.ShouldSerializeTag();
		}
		#endregion //ShouldSerialize

		#region GetItemFromKey
		/// <summary>
		/// Returns the UltraListItemBase with the specified key. If none is found null is returned.
		/// </summary>
		/// <param name="key">Key to search for</param>
		/// <returns>UltraListViewItem object</returns>
		internal UltraListViewItemBase GetItemFromKey(string key)
		{
			return this.GetItem(key) as UltraListViewItemBase;
		}
		#endregion //GetItemFromKey

		#region InitializeSubItems
		internal void InitializeSubItems()
		{
			// Every entry is cast to the derived item type, so this assumes the list holds only
			// items of that type.
			if (this.List.Count > 0)
			{
				foreach (UltraListViewItem item in this)
					item.InitializeSubItems();
			}
		}
		#endregion //InitializeSubItems

		#region UltraListViewItemBaseEnumerator Class

		/// <summary>
		/// Specialized <b>Enumerator</b>-like object used to access the members of the <see cref="UltraListViewItemsCollectionBase"/>.
		/// </summary>
		public class UltraListViewItemBaseEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Creates a new instance of the <see cref="UltraListViewItemBaseEnumerator"/>
			/// </summary>
			internal UltraListViewItemBaseEnumerator(UltraListViewItemsCollectionBase items) : base(items) { }
	        
			#region Current
			/// <summary>
			/// Returns the current item
			/// </summary>
			public UltraListViewItemBase Current
			{
				get { return (UltraListViewItemBase)((System.Collections.IEnumerator)this).Current; }
			}
			#endregion Current
		}
		#endregion UltraListViewItemBaseEnumerator

		#region OnDeserialization
		/// <summary>
		/// Items created by deserialization carry no handler, so change notification is hooked up
		/// here again before the derived hook runs.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			for (int i = 0; i < this.List.Count; i++)
			{
				UltraListViewItemBase listViewItemBase = this.List[i] as UltraListViewItemBase;

				// re-hook up the event now that have to deserialize the objects
				listViewItemBase.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// Runs after all handlers are attached, so an override sees items that already report
			// property changes.
			OnDeserialization(sender);
		}

		/// <summary>
		/// Hook for derived collections to finish setup after deserialization; the base does
		/// nothing.
		/// </summary>
		protected virtual void OnDeserialization(object sender)
		{

		}
		#endregion OnDeserialization

	}
}
