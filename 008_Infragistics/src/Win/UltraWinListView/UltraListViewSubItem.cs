using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.Reflection;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewSubItem Class

	/// <summary>An object representing a subitem of an <b>UltraListViewItem</b>.</summary>
	/// <remarks>
	/// <p class="body">The UltraListViewSubItem object provides properties and methods that allow you to set the appearance and value 
	/// of each sub item of an <b>UltraListViewItem</b>.</p>
	/// </remarks>
	[Serializable]
	[ TypeConverter( typeof(UltraListViewSubItem.UltraListViewSubItemTypeConverter) ) ]
	public class UltraListViewSubItem : UltraListViewItemBase, ISerializable, ICloneable
	{
		#region Member Vars

		/// <summary>
		/// Both links are set only through Initialize and are cleared by InitializeFrom, so a clone
		/// is detached from any item or column.
		/// </summary>
		private UltraListViewItem        parentItem = null;
        private UltraListViewSubItemColumn column;

		#endregion Member Vars

		#region Constructors

		/// <summary>
		/// Constructs a new <b>UltraListViewSubItem</b> object.
		/// </summary>
		public UltraListViewSubItem()
		{
		}

		internal UltraListViewSubItem(UltraListViewItem parentItem, UltraListViewSubItemColumn column)
		{
			this.Initialize(parentItem, column);
		}

		/// <summary>
		/// Constructs a new <see cref="UltraListViewSubItem"/> object
		/// </summary>
		/// <param name="itemValue">The value of the sub item</param>
		/// <param name="tag">The tag of the sub item</param>
		/// <remarks>
		/// <p class="body">
		/// Each of the two parameters define a property of an <see cref="UltraListViewSubItem"/>. The <b>itemValue</b> constructor parameter gets assigned to the <b>Value</b> property, the 
		/// <b>tag</b> constructor parameter gets assigned to the <b>Tag</b> property for new the the new <see cref="UltraListViewSubItem"/>.
		/// </p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public UltraListViewSubItem(object itemValue, object tag)
		{
			this.itemValue = itemValue;
			this.tagValue = tag;
		}

		#endregion Constructors

		#region Public Properties

		#region Control

		/// <summary>
		/// Returns a reference to the associated control (read-only)
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override UltraListView Control
		{
			get
			{
				if (null == this.parentItem)
					return null;

				return this.parentItem.Control;
			}
		}

		#endregion Control

		#region Column
		/// <summary>
		/// Returns the UltraListViewColumn this subitem is associated with
		/// </summary>
		[ Browsable( false ) ]
		public UltraListViewSubItemColumn Column
		{
			get	{ return this.column; }

		}
		#endregion

		#region Index

		/// <summary>
		/// Returns the index of this item with its owning collection (readonly, runtime only)
		/// </summary>
		/// <remarks><p class="body">Runtime use only.</p></remarks>
		[Browsable(false) , DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		MergableProperty(false) ]
		public int Index
		{
			get
			{
				UltraListViewSubItemsCollection subItems = this.parentItem != null ?
					this.parentItem.SubItems : null;

				// Returns -1 when the sub item has no parent item or no sub items collection.
				return subItems == null ? -1 : subItems.IndexOf(this);
			}
		}

		#endregion Index

		#region IsSubItem

		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		protected internal override bool IsSubItem
		{
			get	{ return true; }
		}

		#endregion //IsSubItem

		#region Item

		/// <summary>
		/// Returns the root item for the sub item or null if no item is available. This property is read-only.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false) ]
		public UltraListViewItem Item
		{
			get	
			{
				return this.parentItem;
			}
		}

		#endregion Item

		#region Key

		/// <summary>
		/// Returns a unique value used to identify the subitem
		/// </summary>
		[Browsable(false) , DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        MergableProperty(false) ]
		public override string Key
		{
			get
			{
				// The key always comes from the column and cannot be set; a detached sub item has
				// a null key.
				return this.column == null ? null : this.column.Key;				
			}
			set
			{
				throw new NotSupportedException( SR.GetString( "LER_Exception_CannotSetKeyOnUltraListViewSubItem" ) );
			}
		}

		#endregion Key

		#region EditorOwner

		/// <summary>
		/// Returns the appropriate owner for the item's active embeddable editor.
		/// If there is no owner this method returns null.
		/// </summary>
		protected internal override EmbeddableEditorOwnerBase EditorOwner
		{
			get
			{
				UltraListViewSubItemColumn column = this.Column;

				if (null == column)
					return null;

				return column.EditorOwner;
			}
		}

		#endregion //EditorOwner

		#endregion Public Properties

		#region Private Methods

		#region Initialize

		internal void Initialize(UltraListViewItem parentItem, UltraListViewSubItemColumn column)
		{
			this.parentItem = parentItem;
            this.column = column;
		}

		#endregion Initialize

		#region Clone

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>
		/// Returns a copy of the item
		/// </summary>
		public UltraListViewSubItem Clone()
		{
			UltraListViewSubItem clone = new UltraListViewSubItem();
			clone.InitializeFrom(this);

			return clone;
		}

		#endregion Clone

		#region InitializeFrom

		/// <summary>
		/// Used to initialize an item from another item.
		/// </summary>
		/// <param name="source">The item object to copy properties from.</param>
		protected virtual void InitializeFrom(UltraListViewSubItem source)
		{
			if (source == null)
				throw new ArgumentNullException("source");

			// Base class
			//
			base.InitializeFrom(source);

			// Only base state is copied; the clone must be attached through Initialize before it
			// has a Control, Key or editor owner.
			this.parentItem  = null;
            this.column = null;
		}

		internal void InitializeFromInternal(UltraListViewSubItem source)
		{
			this.InitializeFrom(source);
		}

		#endregion InitializeFrom

		#region GetObjectData

		[SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData( info, context );
		}

		#endregion GetObjectData

		#region Serialization Constructor
		/// <summary>
		/// Internal ctor used for serialization
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected UltraListViewSubItem( SerializationInfo info, StreamingContext context ) : base ( info, context )
		{
			// Entries are enumerated but none is read here; all state comes from the base
			// serialization constructor.
			SerializationInfoEnumerator e = info.GetEnumerator();
            
			while( e.MoveNext() )
			{
				SerializationEntry entry = e.Current;
				switch (entry.Name)
				{
					case "Appearance":
						break;
					case "Value":
						break;				
					case "Tag":
						break;
				}
			}
		}
		#endregion Serialization Constructor

		#endregion Private Methods
		
		#region Base class overrides

		#region OnDispose

		/// <summary>
		/// Called when the object is about
		/// to be disposed of
		/// </summary>
		protected override void OnDispose()
		{
			base.OnDispose();
		}
		#endregion OnDispose

		#endregion Base class overrides

		// do not document
		#region UltraListViewSubItemTypeConverter type converter

		/// <summary>
		/// Type converter for the UltraListViewSubItem class
		/// </summary>
		/// <seealso cref="UltraListViewItem.UltraListViewItemTypeConverter"/>
		public sealed class UltraListViewSubItemTypeConverter : TypeConverter
		{
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
					return true;
				else
					return base.CanConvertTo(context, destinationType);
			}

			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
				object value, Type destinationType)
			{
				if (null == destinationType)
					throw new ArgumentNullException(SR.GetString("LE_V2_Exception_13"));

                // set property values in the constructor
				if (!destinationType.IsPrimitive && 
					destinationType.IsPublic && 
					destinationType == typeof(InstanceDescriptor) && 
					value is UltraListViewSubItem)
				{
					// The designer writes a sub item as a call to the (value, tag) constructor.
					// The descriptor is marked complete only when no appearance needs serializing,
					// so an appearance is written out separately.
					System.Reflection.ConstructorInfo constructorInfo = 
                        value.GetType().GetConstructor(new Type[] { typeof(object), typeof(object) });
					
					if (constructorInfo != null)
					{
						UltraListViewSubItem item = (UltraListViewSubItem)value;

						return new InstanceDescriptor(
							constructorInfo,
							new object[]{ item.Value, item.Tag },
							!item.ShouldSerializeAppearance());
					}
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion UltraListViewSubItemTypeConverter type converter
	}
	#endregion UltraListViewSubItem Class
}
