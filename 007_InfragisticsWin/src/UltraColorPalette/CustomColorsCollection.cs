using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;
using System.Drawing;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraColorPalette
{
	/// <summary>
	/// Specifies a collection of colors for the custom color palette of the UltraColorPalette.
	/// </summary>
	[Serializable()]
	public class CustomColorsCollection : CollectionBase, ISerializable
	{
		#region Constructor

		/// <summary>
		/// Initializes a new, empty instance of the <see cref="CustomColorsCollection"/> class.
		/// </summary>
		public CustomColorsCollection()
		{
		}
		#endregion //Constructor

		#region Overrides

		#region OnClearComplete
		/// <summary>
		/// Raises the <see cref="CollectionChanged"/> event after the collection was cleared.
		/// </summary>
		protected override void OnClearComplete()
		{
			base.OnClearComplete ();
			this.OnCollectionChanged(EventArgs.Empty);
		}

		#endregion //OnClearComplete

		#region OnInsertComplete

		/// <summary>
		/// Raises the <see cref="CollectionChanged"/> event after a color was inserted.
		/// </summary>
		/// <param name="index">Index of the inserted color.</param>
		/// <param name="value">The inserted color.</param>
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete (index, value);
			this.OnCollectionChanged(EventArgs.Empty);
		}
		#endregion //OnInsertComplete

		#region OnRemoveComplete

		/// <summary>
		/// Raises the <see cref="CollectionChanged"/> event after a color was removed.
		/// </summary>
		/// <param name="index">Index of the removed color.</param>
		/// <param name="value">The removed color.</param>
		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete (index, value);
			this.OnCollectionChanged(EventArgs.Empty);
		}
		#endregion //OnRemoveComplete

		#region OnSetComplete

		/// <summary>
		/// Raises the <see cref="CollectionChanged"/> event after a color was replaced.
		/// </summary>
		/// <param name="index">Index of the replaced color.</param>
		/// <param name="oldValue">The previous color.</param>
		/// <param name="newValue">The new color.</param>
		protected override void OnSetComplete( int index, object oldValue, object newValue )
		{
			base.OnSetComplete (index, oldValue, newValue);
			this.OnCollectionChanged(EventArgs.Empty);
		}
		#endregion //OnSetComplete

		#endregion //Overrides

		#region Methods

		#region Add

		/// <summary>
		/// Adds a color to the end of the collection.
		/// </summary>
		/// <param name="color">The color to add.</param>
		public void Add( Color color)
		{
			// The item goes straight into InnerList, which skips CollectionBase's insert hooks, so
			// OnInsertComplete is called directly to raise CollectionChanged exactly once.
			this.InnerList.Add(color);
			this.OnInsertComplete(this.Count - 1, color);
		}
		#endregion //Add

		#region Insert
		/// <summary>
		/// Inserts a color at the specified index.
		/// </summary>
		/// <param name="index">Index at which the color is inserted.</param>
		/// <param name="color">The color to insert.</param>
		public void Insert(int index, Color color)
		{
			// The index is passed on unchecked, so an out-of-range index throws from the inner
			// list before any event is raised.
			this.InnerList.Insert(index, color);
			this.OnInsertComplete(index, color);
		}
		#endregion //Insert

		#endregion //Methods

		#region Indexer

		/// <summary>
		/// Gets a color at the specified index in the collection.
		/// </summary>
		/// <returns>
		/// The color at the specified index
		/// </returns>
		public Color this[int index]
		{
			get
			{
				// Read-only indexer; colors are replaced only through the IList members, which
				// raise OnSetComplete.
				return (Color)this.InnerList[index];
			}
		}
		#endregion //Indexer

		#region Events

		#region CollectionChanged

		/// <summary>
		/// Occurs when the collection is changed by adding or deleting color items
		/// </summary>
		public event EventHandler CollectionChanged;

		/// <summary>
		/// Invoked when the collection changes.
		/// <seealso cref="CollectionChanged"/>
		/// </summary>
		protected virtual void OnCollectionChanged(EventArgs e)
		{		
			// The delegate is read twice, so a handler removed on another thread between the check
			// and the call could leave it null.
			if (this.CollectionChanged != null)
				this.CollectionChanged(this, e);
		}
		#endregion // CollectionChanged

		#endregion // Events

		#region Interfaces

		#region ISerializable


		/// <summary>
		/// Initialiazes a new instance of the <see cref="CustomColorsCollection"/> class.
		/// </summary>
		/// <param name="info">Contains the information required to serialize the <see cref="CustomColorsCollection"/>.</param>
		/// <param name="context">Contains the source of the deserialized stream associated with the <see cref="CustomColorsCollection"/>.</param> 
		public CustomColorsCollection(SerializationInfo info, StreamingContext context) 
		{
			// Every entry in the serialization info is read as a color, in stored order; a value
			// that can't be read becomes Color.Empty.
			SerializationInfoEnumerator en = info.GetEnumerator();
			while(en.MoveNext())
			{
				SerializationEntry entry = en.Current;
				Color color = Infragistics.Shared.Serialization.Utils.DeserializeProperty<Color>(entry, Color.Empty);
				// Add raises CollectionChanged once for each color, though handlers can hardly be
				// attached during deserialization.
				this.Add(color);
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Retrieves the serialized information for the control.
		/// </summary>		
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Entries are keyed by their index as a string ("0", "1", …), and the constructor
			// reads them back in the same order.
			for (int i = 0; i < this.Count; i++)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(
					info, i.ToString(), this[i]);
		}

		#endregion // ISerializable

		#endregion // Interfaces

	}
}
