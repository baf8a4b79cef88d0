using System;
using System.ComponentModel;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Type converter for a collection which when expanded will display the items in the collection.
	/// </summary>
	/// <remarks>
	/// <p class="body">This type converter should be associated with any collection which should expand to 
	/// show all of the items in the collection when the collection is expanded in the design time property 
	/// browser. In code this type converter can be used to display the number of items in the collection 
	/// when the property is shown as a simple value. The collection must implement <see cref="ICollection"/> 
	/// in order for the expansion to work.</p>
	/// </remarks>
	public class ExpandableCollectionConverter : TypeConverter
	{
		/// <summary>
		/// This always returns true.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Returns the collection members.
		/// </summary>
		/// <param name="context">Ignored by this implementation</param>
		/// <param name="value">The value stored in the property</param>
		/// <param name="attributes">Ignored by this implementation</param>
		/// <returns>A PropertyDescriptorCollection for the specified value.</returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			// A null result tells the property grid there is nothing to expand.
			PropertyDescriptorCollection desc = null;

			// cast the value as an ICollection
			ICollection c = value as ICollection;

			// if the collection is null or doesn't contain any items, return 
			// null
			if (c == null || c.Count == 0)
				return null;

			// create an array to store the descriptors in
			PropertyDescriptor[] descs = new PropertyDescriptor[c.Count];

			// get the enumerator for the collection
			IEnumerator e = c.GetEnumerator();
			
			// if not enumerator, then not much we can do.
			if (e == null)
				return null;

			// Count is read once so names are padded to one width and the list loop stays in the
			// array bounds.
			int cCount = c.Count;

			if (value is IList)
			{
				IList il = value as IList;

				for (int i = 0; i < cCount; i++)
				{
					// Null items leave a null slot in the array rather than a descriptor.
					object o = il[i];

					if (o != null)
					{
						string param = this.GetItemName(i, o, cCount);
						descs[i] = new CollectionItemPropertyDescriptor(o, param, i);
					}
				}
			}
			else
			{
				// The index advances for null items too, so each descriptor keeps the position of
				// its item.
				int i = 0;

				// If the enumerator returns more items than Count said, descs[i] throws once i
				// reaches the array length.
				while (e.MoveNext())
				{
					object item = e.Current;

					// if the item is null, skip it
					if (item != null)
					{
						string param = this.GetItemName(i, item, cCount);
						descs[i] = new CollectionItemPropertyDescriptor(item, param, i);
					}

					i++;
				}	
			}

			desc = new PropertyDescriptorCollection(null);

			foreach (PropertyDescriptor pd in descs)
			{
				if (pd != null)
					desc.Add(pd);
			}

			return desc;
		}

		/// <summary>
		/// Creates the name to be used to identify an expanded item in the collection.
		/// </summary>
		/// <param name="index">The index of the item in the collection.</param>
		/// <param name="item">The object at the identified index.</param>
		/// <param name="count">The count of items in the collection</param>
		protected virtual string GetItemName(int index, object item, int count)
		{
			// Indexes are padded to the width of the count so they line up and sort as text; with
			// 12 items index 3 becomes " 3 - TypeName".
			int indexLength = count.ToString().Length;

			if (item == null)
			{
				return string.Format("{0}", index.ToString().PadLeft(indexLength, ' '));
			}
			else
			{
				return string.Format("{0} - {1}", index.ToString().PadLeft(indexLength, ' '), item.GetType().Name);
			}
		}
	}
}
