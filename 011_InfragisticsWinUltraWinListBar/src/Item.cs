using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListBar
{
    // --------------- Item -----------------
    /// <summary>
    /// Represents an instance of the Item object. 
    /// </summary>
    /// <remarks>
    /// <p class="body">The <b>Item</b> object represents a single item in the <see cref="Group"/>'s collection of items.  
    /// The type of UIElement that is displayed on the control (button or field) is determined by the setting of the 
    /// <see cref="Group.Style"/> property. <b>Item</b> objects are grouped and contained by instances of the 
    /// <see cref="Group"/> object.  <b>Item</b> objects cannot be shared between <see cref="Group"/> objects 
    /// since the <b>Item's</b> <see cref="Item.Group"/> property identifies the <b>Item's</b> owning <b>Group</b>, and
    /// the <see cref="Group"/> is added to the a specific <see cref="UltraListBar"/> object through the 
    /// <see cref="UltraListBar.Groups"/> collection.</p>
    /// </remarks>
    /// <seealso cref="ItemsCollection"/>
    /// <seealso cref="Group"/>
    /// <seealso cref="GroupsCollection"/>
    /// <seealso cref="UltraListBar"/>
	[ TypeConverter( typeof( Item.ListItemTypeConverter ) ) ]
	[Serializable()]
	public class Item : KeyedSubObjectBase, ISerializable, IDeserializationCallback
	{
		#region TypeConverter

        /// <summary>
        /// Provides a type converter to convert <see cref="Item"/> objects to other representations.
        /// </summary>
        /// <remarks>
        /// <p class="body">The <see cref="Item"/> type converter converts <b>Item</b> <see cref="Item.Key"/> property 
        /// values to string representations for use at design-time.</p>
        /// </remarks>
		public sealed class ListItemTypeConverter : TypeConverter
		{
            #region CanConvertTo 
            /// <summary>
            /// Determines if a conversion can be performed
            /// </summary>
            /// <param name="context"><see cref="ITypeDescriptorContext"/> which provides formatting context.</param>
            /// <param name="destinationType"><see cref="Type"/> representing type to which the conversion will take place</param>
            /// <returns><b>True</b> if the specified conversion can be made, <b>false</b> if not.</returns> 
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Claiming InstanceDescriptor support lets the designer ask for code that rebuilds
				// the item from its parameterless constructor.
				if (destinationType == typeof (System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;
					
				return base.CanConvertTo(context, destinationType);
			}
            #endregion // CanConvertTo

            #region ConvertTo

            /// <summary>
            /// Performs conversion of <see cref="Item"/> object to a string, or an InstanceDescriptor.
            /// </summary>
            /// <remarks>
            /// <p class="body">The ConvertTo method of the Item type converter converts instances of the Item object 
            /// to other representations.  This method accepts the same parameters as the base TypeConverter's ConvertTo
            /// method, but checks for the String or InstanceDescriptor data types as the destination. If the <i>destinationType</i>
            /// is String, the ConvertTo method converts the <i>value</i> parameter to a string representation of the 
            /// <b>Item's</b> <see cref="Item.Key"/> property value. If the <i>destinationType</i> is an InstanceDescriptor, the 
            /// <b>Item's</b> type <see cref="System.Reflection.ConstructorInfo"/> is passed to a new instance of the InstanceDescriptor class.  
            /// Otherwise ConvertTo calls the base TypeConverter's ConvertTo method.</p>
            /// </remarks>
            /// <param name="context"><see cref="ITypeDescriptorContext"/> which provides formatting context.</param>
            /// <param name="culture">Locale and language preferences which should be respected when formatting the output string.</param>
            /// <param name="value">Value to be converted.</param>
            /// <param name="destinationType">Type to which the conversion should be made.</param>
            /// <returns>Converted value.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				// A null destination type is rejected before any conversion is tried, because both
				// the type check below and the base conversion depend on it.
				if (destinationType == null)
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_0"));

					
				// Only Item values get a descriptor. Any other value, or a String destination,
				// goes on to the base converter.
				if (destinationType == typeof (System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is Item)
				{
					// This looks up the runtime type's parameterless constructor, so a derived
					// item type is described by its own constructor and not by Item's.
					System.Reflection.ConstructorInfo constructorInfo = value.GetType().GetConstructor( new Type[0] );

					// If the runtime type has no parameterless constructor, no descriptor is built
					// and the base converter decides the result.
					if (constructorInfo != null)
						return new System.ComponentModel.Design.Serialization.InstanceDescriptor( constructorInfo, new object[0], false );
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
            #endregion ConvertTo
		}

		#endregion

        #region Private Vars

        /// <summary>
        /// Null until the item is added to a group. Index returns -1, and VerifyCanBeModified does
        /// nothing, while it is null.
        /// </summary>
        private Group owningGroup;
        /// <summary>
        /// Created lazily by the Appearance getter or setter, or restored by deserialization.
        /// HasAppearance treats null as "no appearance".
        /// </summary>
        private AppearanceHolder appearanceHolder;
        /// <summary>
        /// -1 means no small image. InitMemberVariables sets it to -1, and values below 0 are not
        /// serialized.
        /// </summary>
        private int smallImageIndex;
        private int largeImageIndex;
        /// <summary>
        /// Set from outside through MouseInItemImage. The image element reads it so the flat-mode
        /// back color stays drawn while the mouse is over the image.
        /// </summary>
        private bool mouseInItemImage;
        private bool mouseInItemText;
        /// <summary>
        /// Starts as the localized default caption. ShouldSerializeText compares against the same
        /// value, so a caption never changed from the default is not saved.
        /// </summary>
        private string text = defaultItemText;

        #endregion //Private Vars

        #region Constructors

        /// <summary>
        /// A static readonly field initializer runs before any instance field initializer uses it,
        /// so the text field never starts out null here.
        /// </summary>
        private static readonly string defaultItemText = SR.GetString("LDR_Item_defaultItemText");

        /// <summary>
        /// Initializes a new instance of the <see cref="Item"/> class.
        /// </summary>
        /// <remarks>
        /// <p class="body">The constructors listed are those exposed for programmatically creating an Item. Note that Item
        /// objects are typically created for a user through the <see cref="ItemsCollection.Add()"/> method.</p>
        /// </remarks>
        public Item()
		{
			// Both image indexes start at -1, meaning no image. Without this they would be 0 and
			// would pick the first image in the list.
			InitMemberVariables();
		}

        /// <summary>
        /// Initializes a new instance of the <b>Item</b> class.
        /// </summary>
        /// <param name="owningGroup">Specifies the owning group</param>
        internal Item(Group owningGroup)
		{
			// The group is assigned before PrimaryCollection is set, because that step reads this
			// group's Items collection.
			this.owningGroup = owningGroup;

            // The group may be null. In that case the item has no primary collection until
            // InitGroup is called.
            if (this.owningGroup != null)
                base.PrimaryCollection = this.owningGroup.Items;

			InitMemberVariables();
		}

        /// <summary>
        /// Initializes a new instance of the <b>Item </b>class.
        /// </summary>
        /// <param name="owningGroup">Specifies the owning group</param>
		/// <param name="key">Specifies the key</param>
        internal Item(Group owningGroup, string key) : base(key)
		{
			this.owningGroup = owningGroup;

            if (this.owningGroup != null)
                base.PrimaryCollection = this.owningGroup.Items;

			// Runs after the key is set by the base constructor. It only resets the image indexes.
			InitMemberVariables();
		}

        /// <summary>
        /// Constructor used when deserializing
        /// </summary>
        /// <param name="info">Serialized data</param>
        /// <param name="context">Streaming context.</param>
		protected Item( SerializationInfo info, StreamingContext context )
		{
			// Entries are read by name, so their order does not matter and unknown names are
			// ignored. Names must match those written in GetObjectData.
			InitMemberVariables();

			SerializationInfoEnumerator e = info.GetEnumerator( );
			while( e.MoveNext( ) )
			{
				SerializationEntry entry = e.Current;

				switch ( entry.Name )
				{
					case "Key":
						this.Key = (string)entry.Value;
					    break;

					case "Text":
						text = (string)entry.Value;
					    break;

					case "Tag":
						this.Tag = entry.Value;
					    break;

					case "SmallImageIndex":
						smallImageIndex = (int)entry.Value;
					    break;

					case "LargeImageIndex":
						largeImageIndex = (int)entry.Value;
					    break;

					// A null or mistyped value leaves no appearance. The change handler is
					// attached later, in OnDeserialization, not here.
					case "Appearance":
						appearanceHolder = entry.Value as AppearanceHolder;
					    break;
				}
			}
        }

        #endregion //Constructors

        #region ISerializable Members

        /// <summary>
        /// The explicit implementation writes only the values whose ShouldSerialize check passes. A
        /// value left at its default is simply absent from the stream, so the reader falls back to
        /// its own default.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{	    
			#region Key
			if ( this.ShouldSerializeKey() )
				info.AddValue("Key", this.Key ) ;
			#endregion //Key

			#region Text
			if ( this.ShouldSerializeText() )
				info.AddValue("Text", this.Text ) ;
			#endregion //Text

			#region SmallImageIndex
			if ( this.ShouldSerializeSmallImageIndex() )
				info.AddValue("SmallImageIndex", this.smallImageIndex ) ;
			#endregion //SmallImageIndex

			#region LargeImageIndex
			if ( this.ShouldSerializeLargeImageIndex() )
				info.AddValue("LargeImageIndex", this.largeImageIndex ) ;
			#endregion //LargeImageIndex

			#region Appearance
			if ( this.ShouldSerializeAppearance() )
				info.AddValue("Appearance", this.appearanceHolder ) ;
			#endregion //Appearance

			#region Tag
			if ( this.ShouldSerializeTag() )
				info.AddValue("Tag", this.Tag ) ;
			#endregion //Tag

			// Derived types add their own entries through the virtual GetObjectData after the base
			// entries are written. Their names must not collide with the names used here.
			this.GetObjectData(info, context);
        }

        #endregion //ISerializable Members

        #region OnDispose

        /// <summary>
        /// Called when the object is disposed.
        /// </summary>
        protected override void OnDispose()
		{
			// The handler is detached before Reset, so the reset does not raise a change
			// notification back into a disposed item.
			if (appearanceHolder != null)
			{
				appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				appearanceHolder.Reset();
				appearanceHolder = null;
			}
		}
        #endregion //OnDispose

        #region ToString

        /// <summary>
        /// Returns the object as a string, which for an <see cref="Item"/> object is the <see cref="Item.Key"/> property .
        /// </summary>
        /// <returns>A string representing the <b>Item</b> instance.</returns>
        public override string ToString()
		{
			// Returns the key, which is an empty string for items added without a key. It is not
			// the caption.
			return this.Key;
		}

        #endregion //ToString

        #region Rename

        /// <summary>
        /// The order matters. Any current edit is ended, the item is scrolled into view, and then
        /// Update forces layout, so the text element exists with a valid rect before the search.
        /// </summary>
        public void Rename()
		{
			this.Group.Control.ExitEditMode();

			this.EnsureVisible();

			// Force positioning before attempting to find our element
			this.Group.Control.Update();

			// If the item still cannot be shown, for example when it lies outside the visible
			// range after scrolling, no edit starts.
			if (!this.IsVisible)
				return;

			// Searches by context for this item's text element. If no element is found, for
			// example because nothing was laid out, the method returns without editing.
			UIElement textElement = this.Group.UIElement.GetDescendant(typeof(ItemTextUIElement), this);

			if (textElement == null)
				return;

			Rectangle rect = textElement.Rect;
			HorizontalAlignment alignment = HorizontalAlignment.Left;
	       

			// The editor is placed over the text element's rect and is always left-aligned.
			this.Group.Control.EnterEditModeHelper(null, this, rect, alignment);
		}

        #endregion //Rename

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a sub object has been modified
        /// </summary>
        /// <param name="propChangeInfo">The <see cref="PropChangeInfo"/> information.</param>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{
			// Only changes coming from this item's own root appearance are forwarded, as an
			// Appearance change. Changes from any other source are ignored.
			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				// Nested appearances need to be cleared since the object
				// represented by the root appearance has changed.
				//
				this.NotifyPropChange( PropertyIds.Appearance, propChangeInfo );
				return;
			}
		}

        #endregion //OnSubObjectPropChanged

        #region InitMemberVariables

        private void InitMemberVariables()
		{            
			this.smallImageIndex = this.largeImageIndex = -1;
		}
        #endregion //InitMemberVariables

        #region Public Properties

        #region Index

		/// <summary>
		/// Computed by searching the owning group's Items list, so it costs a linear scan on each
		/// call. It is -1 when the item has no group.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get
			{
                if (owningGroup == null)
                    return -1;

				return owningGroup.Items.IndexOf(this);
			}
        }    
        #endregion //Index

        #region Group

        /// <summary>
        /// Returns the owning <see cref="Group"/> object.
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Group Group
		{
			get
			{
				return owningGroup;
			}
		}
		#region InitGroup

		/// <summary>
		/// Initializes the owning group
		/// </summary>
		/// <param name="group">The owning group</param>
		internal void InitGroup(Group group)
		{
			// Called when an existing item is given a group. This happens on deserialization and
			// when an item is added through the IList members.
			this.owningGroup = group;

			if (this.owningGroup != null)
			{
				base.PrimaryCollection = this.owningGroup.Items;
				
				// Hooks the appearance holder to the control's shared Appearances. This only
				// happens if an appearance already exists and the group already has a control.
				if (this.appearanceHolder != null &&
					group.Control != null)
					this.appearanceHolder.Collection = group.Control.Appearances;
			}
		}
		#endregion //InitGroup

        #endregion //Group

        #region IsVisible

        /// <summary>
        /// Determines if the item is visible
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsVisible
		{
			// Group is not null-checked here, so calling this on an item with no group throws.
			get
			{
				// The item is only visible if its Group is visible
				if (this.Group.Selected)
				{
					int itemIndex = this.Index;

					// Visible means the index lies in the group's inclusive range FirstItemIndex
					// to LastItemIndex. For example, with a range of 3 to 7, index 7 is visible
					// and index 8 is not.
					if (itemIndex >= this.Group.FirstItemIndex && itemIndex <= this.Group.LastItemIndex)
						return true;
				}

				return false;
			}
		}
        #endregion //IsVisible

        #region EnsureVisible

        /// <summary>
        /// Selects the group first and rebuilds the control's elements, so that the group's visible
        /// range is current before it is tested.
        /// </summary>
        public void EnsureVisible()
		{
			if (!this.Group.Selected)
			{
				this.Group.Selected = true;

				this.Group.Control.UIElement.VerifyChildElements(true);
			}

			if (this.IsVisible)
				return;

			// Scrolls so this item becomes the first one shown. Marking the child elements dirty
			// and then verifying them repositions the items right away.
			this.Group.UIElement.FirstItemIndex = this.Index;			
			this.Group.UIElement.DirtyChildElements(true);

			// make sure the line element is valid
			this.Group.UIElement.VerifyChildElements(true);
        }
        #endregion //EnsureVisible

        #region Text

        /// <summary>
        /// Return or set the item text. Also referred to as the Caption.
        /// </summary>
        [Localizable( true )]
		public string Text
		{
			get
			{
				return this.text;
			}
			set
			{
				// Checked before the equality test, so setting the same text on an item that
				// cannot be modified still throws.
				this.VerifyCanBeModified();

				// Setting an equal string raises no change notification.
				if (value == this.text)
					return;

				this.text = value;
				this.NotifyPropChange(PropertyIds.Text);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeText()
		{
			// Throws if Text has been set to null, because Equals is called on it.
			return !this.Text.Equals(defaultItemText);
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetText()
		{
			this.Text = defaultItemText;
        } 
        #endregion //Text

        #region SmallImageIndex

        /// <summary>
        /// Returns or sets the index value into the <see cref="UltraListBar.SmallImageList"/>. If the <b>SmallImageIndex</b> 
        /// is not a valid index, the <see cref="UltraListBar.DefaultImageSmall"/> is drawn for the current item. 
        /// The default value is -1, indicating no small image. This setting will have
        /// no effect when the <see cref="Group.Style"/> property is set to LargeImage.
        /// </summary>
        public int SmallImageIndex
		{
			get
			{
				return smallImageIndex;
			}
			set
			{
				// Unlike Text, an unchanged value returns before VerifyCanBeModified, so assigning
				// the same value is always allowed.
				if (smallImageIndex != value)
				{
					this.VerifyCanBeModified();
					smallImageIndex = value;
					this.NotifyPropChange(PropertyIds.SmallImageIndex);
				}
			}
		}

        /// <summary>
        /// Determines if the SmallImageIndex property should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSmallImageIndex()
		{
			// Any negative value counts as "no image" and is not serialized. The deserialization
			// default is -1.
			return this.smallImageIndex >= 0;
		}

        /// <summary>
        /// Resets the SmallImageIndex property
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSmallImageIndex()
		{
			this.SmallImageIndex = -1;
        } 
        #endregion //SmallImageIndex

        #region LargeImageIndex

        /// <summary>
        /// Returns or sets the index value into the <see cref="UltraListBar.LargeImageList"/>. If the <b>LargeImageIndex</b> 
        /// is not a valid index, the <see cref="UltraListBar.DefaultImageLarge"/> is drawn for the current item. 
        /// The default value is -1, indicating no large image. This setting will have 
        /// no effect when the <see cref="Group.Style"/> property is set to SmallImage.
        /// </summary>
        public int LargeImageIndex
		{
			get
			{
				return largeImageIndex;
			}
			set
			{
				if (largeImageIndex != value)
				{
					this.VerifyCanBeModified();
					largeImageIndex = value;
					this.NotifyPropChange(PropertyIds.LargeImageIndex);
				}
			}
		}

        /// <summary>
        /// Determines if the LargeImageIndex property should be serialized
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeLargeImageIndex()
		{
			// Same rule as the small index: only indexes of 0 or more are written.
			return this.largeImageIndex >= 0;
		}

        /// <summary>
        /// Resets the LargeImageIndex property
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLargeImageIndex()
		{
			this.LargeImageIndex = -1;
        } 
        #endregion //LargeImageIndex

        #endregion //Public Properties

        #region Internal Properties

        #region GetUIElement

        internal ItemUIElement GetUIElement()
		{
			// Requires a group with a UIElement. Returns null if the item has no element at the
			// moment, for example when it is scrolled out of view.
			return (ItemUIElement)this.Group.UIElement.GetDescendant(typeof(ItemUIElement), this);
        }
        #endregion //GetUIElement

        #region GetImage

        /// <summary>
        /// The order of precedence is: an appearance image first, then the image-list entry for the
        /// group style, then the control's default image.
        /// </summary>
        internal System.Drawing.Image GetImage()
		{
			System.Drawing.Image image = this.GetItemAppearanceImage();

			if (image != null)
				return image;

			// Any style other than LargeImage uses the small image list.
			if (this.Group.Style == GroupStyle.LargeImage)
			{
				ImageList imageList =this.Group.Control.LargeImageList;

				// An index outside 0..Count-1, or an empty or missing list, falls back to the
				// default image. For example, index 5 with 3 images gives DefaultImageLarge.
				if (imageList != null && imageList.Images.Count > 0)
					if (this.largeImageIndex > -1 && this.largeImageIndex < imageList.Images.Count)
						return imageList.Images[this.largeImageIndex];

				return this.Group.Control.DefaultImageLarge;
			}
			else
			{
				ImageList imageList =this.Group.Control.SmallImageList;
				if (imageList != null && imageList.Images.Count > 0)
					if (this.smallImageIndex > -1 && this.smallImageIndex < imageList.Images.Count)
						return imageList.Images[this.smallImageIndex];

				return this.Group.Control.DefaultImageSmall;
			}
        } 
        #endregion //GetImage

        #region GetItemAppearanceImage
        internal System.Drawing.Image GetItemAppearanceImage()
		{
			// Checks the holder directly and does not go through the Appearance getter, which
			// would create an appearance as a side effect.
			if (this.appearanceHolder == null || this.appearanceHolder.Appearance == null || this.appearanceHolder.Appearance.Image == null)
				return null;


			ImageList imageList = null;

			// The image list is passed so an appearance image given as an index can be resolved.
			// With no group or control, null is passed.
			if (this.Group != null && this.Group.Control != null)
			{
				if (this.Group.Style == GroupStyle.LargeImage)			
					imageList = this.Group.Control.LargeImageList;
				else
					imageList = this.Group.Control.SmallImageList;
			}

			// This goes through the Appearance getter, which also re-links the holder to the
			// control's Appearances collection.
			return this.Appearance.GetImage(imageList);
        } 
        #endregion //GetItemAppearanceImage

        #region Appearance

        /// <summary>
        /// Returns or sets the <see cref="AppearanceBase">Item's Appearance</see> object which defines how this object should look. The setting of <b>Appearance</b> object properites to non-default values will override settings of properties of objects higher in the object hierarchy, specifically those of the <see cref="Group.Appearance"/> object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				// Reading Appearance creates the holder and attaches the change handler. Merely
				// reading it can therefore allocate an appearance.
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Re-linked on every read, so a holder created before the item joined a group
				// picks up the control's collection later.
				if (this.Group != null && this.Group.Control != null)
					appearanceHolder.Collection = this.Group.Control.Appearances;

				return appearanceHolder.Appearance;
			}
			set
			{
				// Assigning is skipped only when an appearance already exists and is the same
				// object. Otherwise it is stored and a change is raised.
				if ( null == this.appearanceHolder || ( ! this.appearanceHolder.HasAppearance ) || value != this.appearanceHolder.Appearance )
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;

					if (this.Group != null && this.Group.Control != null)
						appearanceHolder.Collection = this.Group.Control.Appearances;

					this.NotifyPropChange(PropertyIds.Appearance);
				}
			}
		}

        /// <summary>
        /// Indicates whether this object has <see cref="Appearance"/> settings.  
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get 
			{ 
				// False without creating a holder. Use this instead of Appearance to test without
				// allocating.
				return appearanceHolder != null && appearanceHolder.HasAppearance;
			}
		}

        internal bool MouseInItemImage
        {
            get
            {
                return this.mouseInItemImage;
            }
            set
            {
                this.mouseInItemImage = value;
            }
        }

        internal bool MouseInItemText
        {
            get
            {
                return this.mouseInItemText;
            }
            set
            {
                this.mouseInItemText = value;
            }
        }
        #region ShouldSerializeAppearance

        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearance()
		{
			// HasAppearance guarantees the holder is not null before ShouldSerialize is called on
			// it.
			return ( HasAppearance && appearanceHolder.ShouldSerialize() ); 
		}
        #endregion //ShouldSerializeAppearance

        #region ResetAppearance

		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
		{
			// Without an appearance nothing happens, and no change is raised.
			if (HasAppearance)
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.Appearance);
			}
        } 
        #endregion //ResetAppearance

        #endregion //Appearance

        #endregion //Internal Properties

        #region Public Methods

        #region ResolveAppearance

        /// <summary>
        /// Merges the resolved appearance and required properties object from items 
        /// group.
        /// </summary>
        /// <param name="appData">A reference to the AppearanceData structure instance that is to receive the resolved item appearance.</param>
        /// <param name="requestedProps">Flag structure indicating which appearance properties to resolve. The members of this structure will be updated by this method leaving only unresolved properties flagged.</param>        
        public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			// The item's own appearance settings take precedence. Whatever it leaves unresolved
			// falls through to the group.
			if (HasAppearance)
			{
				// Resolve appearance and merge it into app.
				appearanceHolder.Appearance.MergeData(ref appData, ref requestedProps);

				// If all of the properties are resolved, return.
				if (requestedProps == 0)
					return;
			}

			// Group is not null-checked, so resolving an appearance on an item with no group
			// throws.
			this.Group.ResolveItemAppearance( ref appData, ref requestedProps );
        }

        #endregion //ResolveAppearance

        #region IDeserializationCallback Members

        /// <summary>
        /// The handler is attached here because the deserialization constructor only stores the
        /// holder. Without this, appearance changes would not reach the item.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            if (appearanceHolder != null)
                appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // Derived types run their own fix-ups after the appearance handler is attached.
            OnDeserialization(sender);
		}

		#endregion //IDeserializationCallback Members

        #endregion //Public Methods

        #region Protected Methods

        #region GetObjectData
        /// <summary>
        /// Called when the <b>Item</b>'s <see cref="Item.GetObjectData"/> method is called to serialize
        /// the object.
        /// </summary>
        /// <param name="info">The SerializationInfo object which receives the object's serialized data.</param>
        /// <param name="context">The destination of the serialization.</param>
		[SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
		protected virtual void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
		}
		#endregion //GetObjectData

        #region OnDeserialization
        /// <summary>
        /// Called from the item's <see cref="Item.OnDeserialization"/> method.
        /// </summary>
        /// <param name="sender">The source of the deserialization event.</param>
        protected virtual void OnDeserialization( Object sender )
		{
		}
        #endregion //OnDeserialization		
		
		#region VerifyCanBeModified
        /// <summary>
        /// <b>Infrastructure.</b> Called by the framework to verify whether this instance can be modified. An exception will be thrown if the methods return <b>false</b>.
        /// </summary>
        protected internal void VerifyCanBeModified()
		{
			// We can be modified iff owning group allows it.
			//
			if ( this.Group != null )
				this.Group.VerifyCanBeModified( );
		}
		#endregion //VerifyCanBeModified
        #endregion //Protected Methods
    }
    #region ItemEnumerator

    /// <summary>
    /// Enumerator for <see cref="ItemsCollection"/> collection.
    /// </summary>
    /// <remarks>
    /// <p class="body">The <b>ItemEnumerator</b> is an object returned by the <see cref="ItemsCollection.GetEnumerator()"/>
    /// and is used to iterate over the <see cref="ItemsCollection"/> collection.</p>
    /// <p class="body">The <see cref="Current"/> property returns the <see cref="Item"/> at the current location in the 
    /// enumerator.</p>
    /// </remarks>
    /// <seealso cref="Item"/>
    /// <seealso cref="ItemsCollection"/>
    /// <seealso cref="ItemsCollection.GetEnumerator()"/>
    /// <seealso cref="Current"/>
    public class ItemEnumerator : DisposableObjectEnumeratorBase
    {
        internal ItemEnumerator(ItemsCollection items) : base(items)
        {
        }

        /// <summary>
        /// The <see cref="Item"/> in the <see cref="ItemsCollection"/> at the current location in the enumerator.
        /// </summary>
        public Item Current
        {
            // The cast throws if the underlying collection holds anything that is not an Item.
            get { return (Item)((System.Collections.IEnumerator)this).Current; }
        }
    }
    #endregion //ItemEnumerator
}
