/*
 * Holds the serializable parts of a grid color palette: a streamer that restores palette settings
 * category by category, a generic collection base with its item base, and the column item and
 * column collection built on them. When reading, the streamer's constructor keeps only the entries
 * whose category flag is set in the streaming context, while its GetObjectData hands all writing
 * to the palette info. A collection writes a Count, one entry per item named by its index, and an
 * optional Tag. Reading back adds each entry of the item type and, once the whole graph is
 * restored, hooks each item's change event to the collection. Items carry SpacingBefore,
 * SpacingAfter and Tag, each saved only when it is not the default, and columns add a type
 * converter for designer code generation.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Collections;
using Infragistics.Shared;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;
using System.Collections.Generic;

namespace Infragistics.Win.UltraColorPalette
{
	[Serializable()]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public sealed class UltraPaletteInfoStreamer : ISerializable
	{
		private UltraPaletteInfo paletteInfo;
		/// <summary>
		/// Selects which groups of settings the deserialization constructor reads; the internal
		/// constructor stores the value exactly as given.
		/// </summary>
		private PaletteInfoCategories categories;

		internal int columnWidth = 16; //Default For Column Size is 16 pixels

		internal int rowHeight = 16; //Default For Row Height is 16 pixels

		internal GridPaletteRowsCollection rows;

		internal GridPaletteColumnsCollection columns;

		internal AppearancesManager appearancesManager;

		internal ColorComponents colorComponents = ColorComponents.RGB;

		internal UIElementBorderStyle borderStyle;

		internal DefaultableBoolean allowAlpha;

		internal ColorGrabberZoomAreaLocation colorGrabberZoomAreaLocation;

		internal CustomColorsCollection customColors;

		internal DefaultableBoolean showOptionsButton;

		internal DefaultableBoolean showColorGrabber;

		internal DefaultableBoolean showCustomColors;

		internal DefaultableBoolean showSecondaryColor;

		internal DefaultableBoolean showSwapButton;

		internal ColorPaletteViewStyle viewStyle;

		#region Constructor

		/// <summary>
		/// Used for writing: GetObjectData delegates to the paletteInfo passed in here.
		/// </summary>
		internal UltraPaletteInfoStreamer(UltraPaletteInfo paletteInfo, PaletteInfoCategories categories)
		{
			this.paletteInfo = paletteInfo;
			this.categories = categories;
		}

		#endregion //Constructor

		#region Private constructor

		#pragma warning disable 1591 
		UltraPaletteInfoStreamer(SerializationInfo info, StreamingContext context)
		{
			// A PaletteInfoCategories value in the streaming context limits what is read; any
			// other context reads every category.
			if(context.Context is PaletteInfoCategories)
				this.categories = (PaletteInfoCategories)context.Context;
			else
				this.categories = PaletteInfoCategories.All;

			// Each flag is set only when all bits of its category are in categories. For example,
			// categories of ViewStyle alone leaves getSizingStuff false, so Rows, Columns,
			// RowHeight and ColumnWidth keep their field defaults.
			bool getViewStuff		= (PaletteInfoCategories.ViewStyle == (this.categories & PaletteInfoCategories.ViewStyle));
			bool getCollectionStuff = (PaletteInfoCategories.Colors == (this.categories & PaletteInfoCategories.Colors));
			bool getSizingStuff		= (PaletteInfoCategories.Layout == (this.categories & PaletteInfoCategories.Layout));
			bool getCustomColors	= (PaletteInfoCategories.CustomColors == (this.categories & PaletteInfoCategories.CustomColors));
			
			SerializationInfoEnumerator entries;


			#region Read values.

			entries = info.GetEnumerator();
			// Entries are matched by name and unlisted names are skipped. A matched entry whose
			// category is off is passed over without changing its field.
			while (entries.MoveNext())
			{
				SerializationEntry entry = entries.Current;
				switch (entry.Name)
				{
                    case("AllowAlpha"):
						if (getViewStuff)
						{
							Utils.DeserializeProperty( entry, ref this.allowAlpha);
						}						
						break;
					// AppearancesManager is the only entry read under the Colors category.
					case("AppearancesManager"):
						if (getCollectionStuff)
						{
							Utils.DeserializeProperty( entry, ref this.appearancesManager);
						}
						break;
					case("BorderStyle"):
						if (getViewStuff)
						{
							Utils.DeserializeProperty( entry, ref this.borderStyle);
						}						
						break;
					case("ColorComponents"):
						if (getViewStuff)
						{
							Utils.DeserializeProperty( entry, ref this.colorComponents);
						}						
						break;
					case("ColorGrabberZoomAreaLocation"):
						if (getViewStuff)
						{
							Utils.DeserializeProperty( entry, ref this.colorGrabberZoomAreaLocation );
						}						
						break;
					case("ColumnWidth"):
						if(getSizingStuff)
						{
							Utils.DeserializeProperty( entry, ref this.columnWidth);
						}						
						break;
					case("Columns"):
						if(getSizingStuff)
						{
							Utils.DeserializeProperty( entry, ref this.columns);
						}						
						break;
					// CustomColors has its own category, separate from the view settings.
					case("CustomColors"):
						if(getCustomColors)
						{
							Utils.DeserializeProperty( entry, ref this.customColors);
						}			
						break;
					case("RowHeight"):
						if (getSizingStuff)
						{
							Utils.DeserializeProperty( entry, ref this.rowHeight);
						}											
						break;
					case("Rows"):
						if (getSizingStuff)
						{
							Utils.DeserializeProperty( entry, ref this.rows);
						}											
						break;
					case("ShowColorGrabber"):
						if (getViewStuff)
						{
							Utils.DeserializeProperty( entry, ref this.showColorGrabber);
						}						
						break;
					case("ShowCustomColors"):
						if(getViewStuff)
						{
							Utils.DeserializeProperty( entry, ref this.showCustomColors);
						}
						break;
					case("ShowOptionsButton"):
						if (getViewStuff)
						{
							Utils.DeserializeProperty( entry, ref this.showOptionsButton);
						}						
						break;
					case("ShowSecondaryColor"):
						if (getViewStuff)
						{
							Utils.DeserializeProperty( entry, ref this.showSecondaryColor);
						}						
						break;
					case("ShowSwapButton"):
						if (getViewStuff)
						{
							Utils.DeserializeProperty( entry, ref this.showSwapButton);
						}						
						break;
					case("ViewStyle"):
						if (getViewStuff)
						{
							Utils.DeserializeProperty( entry, ref this.viewStyle);
						}						
						break;
				}
			}
			#endregion // Read values.
		}

		#pragma warning restore 1591 

		#endregion // Private constructor

		#region ISerializable Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// With no palette info, nothing is written; the deserialization constructor never sets
			// paletteInfo.
			if (null == this.paletteInfo)
				return;

			this.paletteInfo.SerializationHelper(info, context);
		}
		#endregion
	}

	[Serializable()]
	public abstract partial class GridPaletteCollectionBase<T> : 
		SubObjectsCollectionBase,
		IList,
		System.Collections.Generic.IList<T>,
		ISerializable,
		IDeserializationCallback
		where T : GridPaletteCollectionBase<T>.GridPaletteItemBase
	{
		private UltraPaletteInfo paletteInfo;
		private int initialCapacity;

		#region Constructor
		/// <summary>
		/// Only stores the capacity and the owning palette info; no items are created here.
		/// </summary>
		internal GridPaletteCollectionBase(int initialCapacity, UltraPaletteInfo paletteInfo)
		{
			this.Initialize(initialCapacity, paletteInfo);
		}
		#endregion

		#region Base class overrides
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool IsReadOnly
		{
			get
			{
				return true; // this is intentional to hide all add/remove methods.
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected override int InitialCapacity
		{
			get
			{
				return this.initialCapacity;
			}
		}
				
		#endregion Base class overrides

		#region Protected/Internal methods

		/// <summary>
		/// Factory used by Add and InitializeFrom; each derived collection returns its own item
		/// type.
		/// </summary>
		internal abstract T CreateNewItem();

		/// <summary>
		/// A change raised by an item of type T is passed upward under this collection's
		/// PropertyId; a change from any other source takes the base path.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			T item = propChange.Source as T;

			if (item != null)
				this.NotifyPropChange( this.PropertyId, propChange);
			else
				base.OnSubObjectPropChanged(propChange);
		}

		/// <summary>
		/// Identifies this collection in change notifications, for example ColumnsCollection for
		/// the column collection.
		/// </summary>
		protected abstract Enum PropertyId { get; }

		private void Initialize(int initialCapacity, UltraPaletteInfo paletteInfo)
		{
			this.initialCapacity = initialCapacity;
			this.paletteInfo = paletteInfo;
		}

		/// <summary>
		/// Rebuilds this collection as a copy. It clears first, which also sends a change
		/// notification, then adds one new item per source item and copies that item's settings.
		/// The source must be a different collection, because Clear runs before the loop reads the
		/// source.
		/// </summary>
		internal void InitializeFrom(GridPaletteCollectionBase<T> sourceItems)
		{
			// first empty out the collection.
			//
			this.Clear();

			
			foreach (T gpi in sourceItems)
			{
				// New items come from this collection's CreateNewItem, so the copy holds this
				// collection's item type.
				T newItem = this.Add();
				newItem.InitializeFrom(gpi);
			}
		}

		protected virtual void OnDeserialization()
		{
		}

		/// <summary>
		/// True when there is at least one item or a Tag to save, so an empty collection without a
		/// tag is skipped.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return this.Count > 0 || this.ShouldSerializeTag();
		}

		#endregion

		#region Public interface

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraPaletteInfo PaletteInfo
		{
			get 
			{ 
				return this.paletteInfo; 
			}
		}

		public T this[int index] { get { return (T)this.List[index]; } }

		/// <summary>
		/// Creates the item through the derived CreateNewItem, adds it through the base Add, and
		/// returns it so the caller can set its properties.
		/// </summary>
		public T Add()
		{
			T item = this.CreateNewItem();
			this.Add(item);
			return item;
		}

		/// <summary>
		/// Removes every item with InternalClear, then raises a single change notification for the
		/// whole collection.
		/// </summary>
		public void Clear()
		{
			this.InternalClear();
			base.NotifyPropChange( this.PropertyId);
		}

		/// <summary>
		/// Looks up the item by position and removes it by reference.
		/// </summary>
		public void RemoveAt(int index)
		{
			T item = this[index];
			this.Remove(item);
		}

        #endregion

        #region IList Members

        /// <summary>
        /// Casts to T, so a value of any other type throws InvalidCastException.
        /// </summary>
        int IList.Add(object value)
        {
            return this.Add((T)value);
        }

        bool IList.Contains(object value)
        {
            return this.Contains(value);
        }

        void IList.Clear()
        {
            this.Clear();
        }

        int IList.IndexOf(object value)
        {
            return this.IndexOf(value);
        }

        /// <summary>
        /// Insertion through the non-generic IList is not supported, while IList&lt;T&gt;.Insert
        /// forwards to the base Insert.
        /// </summary>
        void IList.Insert(int index, object value)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// These interface views report the collection as writable, unlike the public IsReadOnly,
        /// which returns true.
        /// </summary>
        bool IList.IsReadOnly { get { return false; } }

        bool IList.IsFixedSize { get { return false; } }

        #endregion

        #region ICollection<T> Members

        int ICollection<T>.Count
        {
            get { return this.Count; }
        }

        bool ICollection<T>.IsReadOnly
        {
            get { return false; }
        }

        #endregion

        #region IList<T> Members

        T IList<T>.this[int index]
        {
            get
            {
                return this[index];
            }
            // Items cannot be replaced by index through either indexer.
            set
            {
                throw new System.NotSupportedException();
            }
        }

        object System.Collections.IList.this[int index]
        {
            get
            {
                return this[index];
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }

        void IList.Remove(object value)
        {
            this.Remove((T)value);
        }

        void IList.RemoveAt(int index)
        {
            this.RemoveAt(index);
        }

        int IList<T>.IndexOf(T item)
        {
            return this.IndexOf(item);
        }

        void IList<T>.Insert(int index, T item)
        {
            this.Insert(index, item);
        }

        void IList<T>.RemoveAt(int index)
        {
            this.RemoveAt(index);
        }

        void ICollection<T>.Add(T item)
        {
            this.Add(item);
        }

        void ICollection<T>.Clear()
        {
            this.Clear();
        }

        bool ICollection<T>.Contains(T item)
        {
            return this.Contains(item);
        }

        /// <summary>
        /// Copies directly from the underlying List into the array, starting at arrayIndex.
        /// </summary>
        void ICollection<T>.CopyTo(T[] array, int arrayIndex)
        {
            this.List.CopyTo(array, arrayIndex);
        }

        bool ICollection<T>.Remove(T item)
        {
            return this.Remove(item);
        }

        /// <summary>
        /// Yields each stored item cast to T, in list order.
        /// </summary>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            foreach (T item in this.List)
            {
                yield return item;
            }
        }

        #endregion

        #region Serialization/Deserialization

		#region Private Constructor

		#pragma warning disable 1591 

		/// <summary>
		/// Rebuilds the collection from entries written by GetObjectData. Entries whose type is T
		/// or derives from T become items; all other entries are matched by name.
		/// </summary>
		public GridPaletteCollectionBase(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator entries = info.GetEnumerator();

			while (entries.MoveNext())
			{
				SerializationEntry entry = entries.Current;

				// Items are recognized by type, not by name, because GetObjectData names them by
				// index (0, 1, 2 and so on).
				if (entry.ObjectType == typeof(T) ||
					entry.ObjectType.IsSubclassOf(typeof(T))
					)
				{
					T item = (T)Utils.DeserializeProperty(entry, typeof(T), null);

					// A null result is skipped, so the collection can end up with fewer items than
					// the saved Count.
					if (item != null)
						this.Add(item);
				}
				else
				{
					switch (entry.Name)
					{
						case "Count":
							// The capacity can only grow: a saved Count of 5 against a current
							// capacity of 0 gives 5.
							this.initialCapacity = Math.Max(this.initialCapacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.initialCapacity));
							break;

						case "Tag":
							base.DeserializeTag(entry);
							break;
					}
				}
			}
		}

#pragma warning restore 1591 

		#endregion Private Contructor
		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Writes Count first, then item i under the name i.ToString(), then Tag if it should
			// be saved. Three items give entries Count, 0, 1, 2; the numeric names never collide
			// with Count or Tag.
			Utils.SerializeProperty(info, "Count", this.Count);
			for (int i = 0; i < this.Count; i++)				
				Utils.SerializeProperty(info, i.ToString(), this[i]);
			if (this.ShouldSerializeTag())
				Utils.SerializeProperty(info, "Tag", this.Tag);
		}

		#endregion ISerializable Members

		#region IDeserializationCallback Members

		/// <summary>
		/// Runs after the whole graph is deserialized. Each restored item's SubObjectPropChanged is
		/// wired to the base handler before the virtual OnDeserialization hook runs.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			foreach (T item in this)
				item.SubObjectPropChanged += new SubObjectPropChangeEventHandler(base.SubObjectPropChangeHandler); 
			this.OnDeserialization();
		}

		#endregion // IDeserializationCallback Members

		#endregion // Serialization/Deserialization

		#region GridPaletteItemBase class
		[Serializable()]
		public abstract class GridPaletteItemBase : 
			SubObjectBase,
			ISerializable,
			IDeserializationCallback
		{
			/// <summary>
			/// The owning collection, set only through InitializeParentCollection; while it is
			/// unset, Index returns -1 and PaletteInfo returns null.
			/// </summary>
			private GridPaletteCollectionBase<T> parentCollection;

			#region Constructors

			/// <summary>
			/// NOTE: DONT'T USE USE THIS CONSTRUCTOR OUTSIDE OF THIS CLASS.<br/>
			/// Initializes a new <see cref="GridPaletteItemBase"/>
			/// </summary>
			/// <exclude/>
			public GridPaletteItemBase()
			{
			}

			#endregion // Constructors

			#region Serialization methods

			#region Private Constructor

			#pragma warning disable 1591 

			/// <summary>
			/// Reads Tag directly into the tag field, and reads the spacings through their setters,
			/// which raise a change notification when the value differs from the current one.
			/// </summary>
			public GridPaletteItemBase(SerializationInfo info, StreamingContext context)
			{
				SerializationInfoEnumerator entries = info.GetEnumerator();

				while (entries.MoveNext())
				{
					SerializationEntry entry = entries.Current;
					switch (entry.Name)
					{
						case "Tag":
							Utils.DeserializeProperty(entry, ref tagValue);
							break;
						case "SpacingBefore":
							this.SpacingBefore = Utils.DeserializeProperty(entry, this.SpacingBefore);
							break;
						case "SpacingAfter":
							this.SpacingAfter = Utils.DeserializeProperty(entry, this.SpacingAfter);
							break;
					}
				}
			}

#pragma warning restore 1591 
			#endregion Private Contructor

			#region ISerializable Members

			void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
			{
				GetObjectData(info, context);
			}

			/// <summary>
			/// Writes only values that differ from their defaults, so an item with default spacings
			/// and no tag produces no entries.
			/// </summary>
			[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
			protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				if (this.ShouldSerializeSpacingBefore())
					Utils.SerializeProperty(info, "SpacingBefore", this.SpacingBefore);
				if (this.ShouldSerializeSpacingAfter())
					Utils.SerializeProperty(info, "SpacingAfter", this.SpacingAfter);
				if (this.ShouldSerializeTag())
					Utils.SerializeProperty(info, "Tag", this.Tag);
			}

			#endregion // ISerializable Members

			#region IDeserializationCallback Members

			void IDeserializationCallback.OnDeserialization(object sender)
			{
				OnDeserialization();
			}

			#endregion // IDeserializationCallback Members

			#endregion // Serialization methods

			#region Private/Internal methods/properties

			#region Initialization

			protected virtual void OnDeserialization()
			{
			}

			#endregion // Initialization

			#region ShouldSerialize

			public virtual bool ShouldSerialize()
			{
				return this.ShouldSerializeHelper();
			}

			/// <summary>
			/// True when the tag or either spacing needs saving.
			/// </summary>
			internal virtual bool ShouldSerializeHelper(bool typeConverter = false)
			{
				bool shouldSerialize = false;
				return shouldSerialize || ShouldSerializeTag() || ShouldSerializeSpacingAfter() || ShouldSerializeSpacingBefore();
			}

			#endregion // ShouldSerialize

			#region Reset

			/// <summary>
			/// Resets through the public reset methods, so each spacing that was not already 0
			/// raises its notification.
			/// </summary>
			public virtual void Reset()
			{
				ResetSpacingAfter();
				ResetSpacingBefore();

				this.ResetTag();
			}

			#endregion // Reset

			#region InitializeFrom

			/// <summary>
			/// Copies both spacings through their setters; the tag is not copied.
			/// </summary>
			internal virtual void InitializeFrom(GridPaletteCollectionBase<T>.GridPaletteItemBase sourceItem)
			{
				this.SpacingBefore = sourceItem.SpacingBefore;
				this.SpacingAfter = sourceItem.SpacingAfter;
			}

			internal void InitializeParentCollection(GridPaletteCollectionBase<T> parentCollection)
			{
				this.parentCollection = parentCollection;
			}
			#endregion // InitializeFrom
			#endregion // Private/Internal methods/properties

			#region Public interface
			#region Index
			/// <summary>
			/// The position in the parent collection, found with IndexOf on each call, or -1 when
			/// there is no parent.
			/// </summary>
			public int Index
			{
				get 
				{ 
					if(this.parentCollection != null)
						return this.parentCollection.IndexOf(this);
					else
						return -1;
				}
			}
			#endregion // Index
			#region PaletteInfo
			[Browsable(false)]
			public UltraPaletteInfo PaletteInfo
			{
				get 
				{ 
					if(this.parentCollection == null)
						return null;
					else
						return this.parentCollection.PaletteInfo;
				}
			}
			#endregion // PaletteInfo
			#region ParentCollection
			protected GridPaletteCollectionBase<T> ParentCollection
			{
				get 
				{ 
					return this.parentCollection;
				}
			}
			#endregion // ParentCollection
			#region SpacingAfter
			private const int DEFAULT_SpacingAfter = 0;
			private int spacingAfter;

			/// <summary>
			/// Setting the current value again returns early, so no change notification is raised.
			/// </summary>
			public int SpacingAfter
			{
				get { return this.spacingAfter; }
				set
				{
					if (this.spacingAfter == value) return;
					this.spacingAfter = value;

					base.NotifyPropChange(PaletteInfoPropertyIds.SpacingAfter);
				}
			}		

			/// <summary>
			/// The default is 0, so only a nonzero spacing is serialized.
			/// </summary>
			[EditorBrowsable(EditorBrowsableState.Never)]
			public bool ShouldSerializeSpacingAfter() { return this.spacingAfter != DEFAULT_SpacingAfter; }

			[EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetSpacingAfter() { this.SpacingAfter = DEFAULT_SpacingAfter; }
			#endregion // SpacingAfter
			#region SpacingBefore
			private const int DEFAULT_SpacingBefore = 0;

			private int spacingBefore;

			public int SpacingBefore
			{
				get { return this.spacingBefore; }
				set
				{
					if (this.spacingBefore == value) return;
					this.spacingBefore = value;

					base.NotifyPropChange(PaletteInfoPropertyIds.SpacingBefore);
				}
			}

			[EditorBrowsable(EditorBrowsableState.Never)]
			public bool ShouldSerializeSpacingBefore() { return this.spacingBefore != DEFAULT_SpacingBefore; }

			[EditorBrowsable(EditorBrowsableState.Never)]
			public void ResetSpacingBefore() { this.SpacingBefore = DEFAULT_SpacingBefore; }
			#endregion // SpacingBefore
			#endregion // Public interface
		}

		#endregion // GridPaletteItemBase class
	}

	#region GridPaletteColumn class

	[Serializable()]
	[TypeConverter(typeof(GridPaletteColumn.GridPaletteColumnTypeConverter))]
	public class GridPaletteColumn : GridPaletteCollectionBase<GridPaletteColumn>.GridPaletteItemBase,ISerializable, IDeserializationCallback
	{

		#region Constructors

		/// <summary>
		/// NOTE: DONT'T USE USE THIS CONSTRUCTOR OUTSIDE OF THIS CLASS.<br/>
		/// Initializes a new <see cref="GridPaletteColumn"/>
		/// </summary>
		/// <exclude/>
		public GridPaletteColumn()
			: base()
		{
		}


		#endregion // Constructors

		/// <summary>
		/// Columns have no settings beyond the base spacings.
		/// </summary>
		internal override void InitializeFrom(GridPaletteCollectionBase<GridPaletteColumn>.GridPaletteItemBase sourceItem)
		{
			base.InitializeFrom(sourceItem);
			// no other members to copy over.
		}

		#region Serialization methods


		#region Private Constructor

		#pragma warning disable 1591 

		/// <summary>
		/// Reads the same entries as the base item constructor: Tag, SpacingBefore and
		/// SpacingAfter.
		/// </summary>
		public GridPaletteColumn(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator entries = info.GetEnumerator();

			while (entries.MoveNext())
			{
				SerializationEntry entry = entries.Current;
				switch (entry.Name)
				{
					case "Tag":
						Utils.DeserializeProperty(entry, ref tagValue);
						break;
					case "SpacingBefore":
						this.SpacingBefore = Utils.DeserializeProperty(entry, this.SpacingBefore);
						break;
					case "SpacingAfter":
						this.SpacingAfter = Utils.DeserializeProperty(entry, this.SpacingAfter);
						break;
				}
			}
		}

#pragma warning restore 1591 
		#endregion Private Contructor

		#region ISerializable Members

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}

		/// <summary>
		/// Produces the same output as the base item: non-default spacings, plus a tag if one is
		/// set.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeSpacingBefore())
				Utils.SerializeProperty(info, "SpacingBefore", this.SpacingBefore);
			if (this.ShouldSerializeSpacingAfter())
				Utils.SerializeProperty(info, "SpacingAfter", this.SpacingAfter);
			if (this.ShouldSerializeTag())
				Utils.SerializeProperty(info, "Tag", this.Tag);
		}

		#endregion // ISerializable Members

		#region IDeserializationCallback Members

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			OnDeserialization();
		}

		#endregion // IDeserializationCallback Members

		#endregion // Serialization methods

		#region GridPaletteColumnTypeConverter class

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// TypeConverter for expandable properties of type <see cref="GridPaletteColumn"/>
		/// </summary>
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		public sealed class GridPaletteColumnTypeConverter : ExpandableObjectConverter
		{
			#region CanConvertTo
			/// <summary>
			/// Returns whether this converter can convert to the specified type
			/// </summary>
			/// <param name="context">Type descriptor context</param>
			/// <returns>True if destinationType is type of <see cref="InstanceDescriptor"/></returns>
			override public bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}
			#endregion // CanConvertTo

			#region ConvertTo
			/// <summary>
			/// Converts the value to the specified type.<br/>
			/// Returns an <see cref="InstanceDescriptor"/> which can be used to serialize the item
			/// </summary>
			/// <param name="context">Type descriptor context</param>
			/// <param name="culture">Culture Info</param>
			/// <param name="value"><see cref="GridPaletteColumn"/> instance to convert</param>
			/// <param name="destinationType">Type to convert to</param>
			/// <returns>The converted value.</returns>
			override public object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				// A null destination type throws before any conversion is attempted.
				if (destinationType == null)
				{
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_20"));
				}

				// Only a GridPaletteColumn converted to InstanceDescriptor takes this path. Any
				// other request, or a runtime type without a public parameterless constructor,
				// goes to the base converter.
				if (destinationType == typeof(InstanceDescriptor) && value is GridPaletteColumn)
				{
					GridPaletteColumn gridPaletteColumn = (GridPaletteColumn)value;
					ConstructorInfo ctor;
					List<Type> types = new List<Type>();
					List<object> paramValues = new List<object>();
						
					// always generate using the default constructor
					//
					ctor = gridPaletteColumn.GetType().GetConstructor(types.ToArray());

					if (ctor != null)
					{

						// The descriptor is marked complete when nothing differs from the
						// defaults, so the designer code is just a constructor call. Otherwise it
						// is incomplete, and the serializer also writes the non-default
						// properties.
						bool initializeFromDefault = false == gridPaletteColumn.ShouldSerializeHelper(true);
						return new InstanceDescriptor(ctor, paramValues.ToArray(), initializeFromDefault);
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
			#endregion // ConvertTo
		}
		
		#endregion // GridPaletteColumnTypeConverter class

	}

	#endregion // GridPaletteColumn class
	#region GridPaletteColumnsCollection class

	[Serializable()]
	public class GridPaletteColumnsCollection : GridPaletteCollectionBase<GridPaletteColumn>
	{
		internal GridPaletteColumnsCollection(int initialCapacity, UltraPaletteInfo paletteInfo )
			: base(initialCapacity, paletteInfo)
		{
			

		}

		/// <summary>
		/// Each new item in this collection is a plain GridPaletteColumn.
		/// </summary>
		internal override GridPaletteColumn CreateNewItem()
		{
			return new GridPaletteColumn();
		}

		protected override Enum PropertyId
		{
			get 
			{ 
				return PaletteInfoPropertyIds.ColumnsCollection; 
			}
		}

		#region Serialization methods


		#region Private Constructor

		#pragma warning disable 1591 

		/// <summary>
		/// All reading happens in the base serialization constructor.
		/// </summary>
		public GridPaletteColumnsCollection(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

#pragma warning restore 1591 
		#endregion Private Constructor

		#region ISerializable Members
		#pragma warning disable 1591
		/// <summary>
		/// Adds nothing to the base output.
		/// </summary>
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
		}
		#pragma warning restore 1591
		#endregion // ISerializable Members

		#endregion // Serialization methods
	}

	#endregion // GridPaletteColumnsCollection class
}
