using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.ComponentModel.Design;
using Infragistics.Shared;

using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Automation;
using SWA = System.Windows.Automation;
using SWAP = System.Windows.Automation.Provider;

namespace Infragistics.Win
{
	/// <summary>
	/// ValueList for UltraCombo and UltraDropDown
	/// </summary>
    [TypeConverter(typeof(ValueListTypeConverter))]
	[Serializable] 
	public class ValueList : KeyedSubObjectBase, ISerializable, IFilterableValueList, IValueList, IDeserializationCallback, ICheckedItemList, IProvideItemImageSize, IDropDownResizeHandleOwner, IProvideContentsVersion
	{
		#region ValueListBindableAttribute

		/// <summary>
		/// Indicates whether this class is bindable.
		/// </summary>
    	[AttributeUsage( AttributeTargets.Class )]
        public class ValueListBindableAttribute : Attribute
		{				

			private bool bindable;
						
			/// <summary> 
			/// Constructor for the BindableAttribute
			/// </summary>
			/// <param name="bindable"></param>
			public ValueListBindableAttribute( bool bindable )
			{
				this.bindable = bindable;
			}

			/// <summary> 
			/// Returns the read-only bindable property.
			/// </summary>
			public bool Bindable
			{
				get
				{
					return this.bindable;
				}
			}
		}
		#endregion ValueListBindableAttribute
		#region ValueListTypeConverter

		/// <summary>
		/// Type converter for the value list.
		/// </summary>
        public sealed class ValueListTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether the converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
                if (destinationType == typeof(InstanceDescriptor))
				{
					return true;
				}

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the object to the specified type and returns the converted object.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="culture"></param>
			/// <param name="value"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (null == destinationType)
				{
                    throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_173"));
				}

                if (destinationType == typeof(InstanceDescriptor) && value is ValueList)
				{
                    ValueList vl = (ValueList)value;
					
					// The designer recreates the list through the public ValueList(int)
					// constructor, passing internalID. If no such constructor exists, conversion
					// falls back to the base converter.
					ConstructorInfo ctor = value.GetType().GetConstructor(new Type[] {typeof(int)});
					if (ctor != null)
					{
                        // The final false marks the descriptor as incomplete, so the designer also
                        // serializes the remaining properties.
                        return new InstanceDescriptor(ctor,new object[] {vl.internalID},false);
					}
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion ValueListTypeConverter

        #region ValueListBaseUIAProviderStub

        /// <summary>
        /// Base class for UIAutomation provider stub for UltraCombo, UltraDropDown, and DataFilterValueListEditor.
        /// </summary>
        public abstract class ValueListBaseUIAProviderStub : FragmentUIAProviderStubWithParent
        {
            private List<ValueListItemUIAProviderStub> items;
            /// <summary>
            /// int.MinValue makes the first GetItem call always rebuild the stubs, because any real
            /// contents version is larger.
            /// </summary>
            private int contentsVersion = int.MinValue;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="valueList"></param>
            /// <param name="parent"></param>
            public ValueListBaseUIAProviderStub(IValueList valueList, FragmentUIAProviderStub parent)
                : base(valueList, parent)
            {
            }

            /// <summary>
            /// Returns the AutomationId.
            /// </summary>
            /// <returns></returns>
            protected override string CreateAutomationId()
            {
                return "valuelist";
            }


            /// <summary>
            /// Returns the bounds of the dropdown
            /// </summary>
            /// <returns></returns>
            public override System.Drawing.Rectangle GetBoundingRectangle()
            {
                return Rectangle.Empty;
            }

            /// <summary>
            /// Returns the control type.
            /// </summary>
            /// <returns></returns>
            public override SWA.ControlType GetControlType()
            {
                return System.Windows.Automation.ControlType.Pane;
            }

            /// <summary>
            /// Returns the first child
            /// </summary>
            /// <returns></returns>
            public override SWAP.IRawElementProviderFragment GetFirstChild()
            {
                // Index 0 on an empty list falls outside the stub range and yields null.
                return GetItem(0);
            }

            /// <summary>
            /// Returns whether the stub can receive keyboard focus
            /// </summary>
            /// <returns></returns>
            protected override bool GetIsKeyboardFocusable()
            {
                return false;
            }

            /// <summary>
            /// Returns the last child.
            /// </summary>
            /// <returns></returns>
            public override SWAP.IRawElementProviderFragment GetLastChild()
            {
                // On an empty list this asks for index -1, which yields null.
                return GetItem(ValueList.ItemCount - 1);
            }

            /// <summary>
            /// Returns the control used to marshal calls to.
            /// </summary>
            /// <returns></returns>
            protected override Control GetMarshallingControl()
            {
                return GetParentStub().MarshallingControl;
            }

            /// <summary>
            /// Returns true to clear the control array since the drop down may be recreated and thus has a new control array.
            /// </summary>
            public override bool IsDelegatingProvider
            {
                get { return true; }
            }

            /// <summary>
            /// Navigates to child item based on the specified child stub and direction.
            /// </summary>
            /// <param name="childStub"></param>
            /// <param name="forward"></param>
            /// <returns></returns>
            public override SWAP.IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
            {
                // Siblings are found by index arithmetic on the child's position, so sibling order
                // always matches item order.
                int offset = forward ? 1 : -1;

                ValueListItemUIAProviderStub itemStub = childStub as ValueListItemUIAProviderStub;
                if (itemStub != null)
                {
                    int index = itemStub.Index;
                    index += offset;
                    return GetItem(index);
                }

                // Children that are not item stubs fall back to the base navigation.
                return base.NavigateChildren(childStub, forward);
            }

            /// <summary>
            /// Returns the selected index.
            /// </summary>
            protected virtual int SelectedIndex
            {
                get { return ValueList.SelectedItemIndex; }
            }

            /// <summary>
            /// Returns the value list object.
            /// </summary>
            protected IValueList ValueList
            {
                get { return Context as IValueList; }
            }

            /// <summary>
            /// Called to create the ValueListItemUIAProviderStub.
            /// </summary>
            /// <param name="index"></param>
            protected virtual ValueListItemUIAProviderStub CreateValueListItemStub(int index)
            {
                return new ValueListItemUIAProviderStub(this, index);
            }

            internal SWAP.IRawElementProviderFragment GetItem(int index)
            {
                if (ValueList != null)
                {
                    IProvideContentsVersion contentsProvider = ValueList as IProvideContentsVersion;
                    if (contentsProvider != null)
                    {
                        // Stubs are rebuilt only when the list's contents version grows past the
                        // cached one. Between bumps the same stub objects, and so the same
                        // automation elements, are handed out.
                        if (this.contentsVersion < contentsProvider.ContentsVersion)
                        {
                            // if we've recreated the items then recreate all stubs
                            if (this.items == null)
                                this.items = new List<ValueListItemUIAProviderStub>();
                            else
                                this.items.Clear();

                            // The count comes from IValueList.ItemCount, which on a ValueList
                            // includes MRU entries. There can be more stubs than ValueListItems.
                            for (int i = 0; i < this.ValueList.ItemCount; i++)
                            {
                                items.Add( CreateValueListItemStub( i ) );
                            }

                            this.contentsVersion = contentsProvider.ContentsVersion;
                        }

                        // Out-of-range indexes return null rather than throwing. This is how
                        // GetFirstChild on an empty list and navigation past either end report
                        // that there is no element.
                        if (index < 0 || index >= items.Count)
                            return null;

                        return this.items[index].Provider;
                    }
                }

                // Lists that do not provide a contents version expose no children at all.
                return null;
            }

            /// <summary>
            /// UIAutomation provider stub for a ValueListItem. 
            /// </summary>
            /// <remarks>
            /// <para>
            /// When a ValueList is accessed via UIAutomation, the ValueList UIAutomation provider stub will create stubs for <b>all</b> 
            /// ValueListItems in the ValueList. 
            /// </para>
            /// </remarks>
            public class ValueListItemUIAProviderStub : FragmentUIAProviderStubWithParent, SWAP.ISelectionItemProvider
            {
                /// <summary>
                /// Constructor
                /// </summary>
                internal ValueListItemUIAProviderStub(ValueListBaseUIAProviderStub parent, int index) : base(index, parent)
                {
                }

                internal int Index
                {
                    get { return (int)this.Context; }
                }

                internal IValueList ValueList
                {
                    get
                    {
                        ValueListBaseUIAProviderStub valueListStub = ValueListStub;

                        if (valueListStub != null)
                            return valueListStub.ValueList;

                        return null;
                    }
                }

                private ValueListBaseUIAProviderStub ValueListStub
                {
                    get { return GetParentStub() as ValueListBaseUIAProviderStub; }
                }

                /// <summary>
                /// Returns the AutomationId.
                /// </summary>
                /// <returns></returns>
                protected override string CreateAutomationId()
                {
                    return String.Format("ValueListItem {0}", Index);
                }

                /// <summary>
                /// Returns the bounding rectangle of the ValueListItem.
                /// </summary>
                /// <returns>Bounding rectangle in screen coordinates</returns>
                public override Rectangle GetBoundingRectangle()
                {
                    return System.Drawing.Rectangle.Empty;
                }

                /// <summary>
                /// Returns the fragment root.
                /// </summary>
                /// <returns></returns>
                public override SWAP.IRawElementProviderFragmentRoot GetFragmentRoot()
                {
                    return GetParentStub().GetFragmentRoot();
                }

                /// <summary>
                /// Returns the default name.
                /// </summary>
                /// <returns></returns>
                protected internal override string GetDefaultName()
                {
                    return this.ValueList.GetText(this.Index);
                }

                /// <summary>
                /// Returns the control type.
                /// </summary>
                /// <returns></returns>
                public override SWA.ControlType GetControlType()
                {
                    return SWA.ControlType.ListItem;
                }

                /// <summary>
                /// Returns the enabled state of the element.
                /// </summary>
                /// <returns></returns>
                protected override bool GetIsEnabled()
                {
                    return (GetParentStub() as ValueListBaseUIAProviderStub).GetIsEnabled();
                }

                /// <summary>
                /// Returns whether the stub can receive keyboard focus
                /// </summary>
                /// <returns></returns>
                protected override bool GetIsKeyboardFocusable()
                {
                    // the valuelist will be handling all key movements so 
                    // the items can be navigated through by the keyboard focus
                    return false;
                }

                /// <summary>
                /// Returns the control being marshalled
                /// </summary>
                /// <returns></returns>
                protected override Control GetMarshallingControl()
                {
                    return GetParentStub().MarshallingControl;
                }

                #region ISelectionItemProvider members

                void SWAP.ISelectionItemProvider.AddToSelection()
                {
                    throw new System.NotSupportedException();
                }

                bool SWAP.ISelectionItemProvider.IsSelected
                {
                    get
                    {
                        return this.ValueListStub.SelectedIndex == this.Index;
                    }
                }

                void SWAP.ISelectionItemProvider.RemoveFromSelection()
                {
                    throw new System.NotSupportedException();
                }

                void SWAP.ISelectionItemProvider.Select()
                {
                    throw new System.NotSupportedException();
                }
				
                SWAP.IRawElementProviderSimple SWAP.ISelectionItemProvider.SelectionContainer
                {
                    get
                    {
                        return Navigate(System.Windows.Automation.Provider.NavigateDirection.Parent);
                    }
                }
                #endregion // ISelectionItemProvider members
            }
        }

        #endregion // ValueListBaseUIAProviderStub

		#region Events

		/// <summary>
		/// Occurs when a value list item is drawn.
		/// </summary>
		public event DrawValueListItemEventHandler DrawValueListItem;

		/// <summary>
		/// Occurs when the list of items changes.
		/// </summary>
		public event ValueListChangedEventHandler ListChanged;

		/// <summary>
		/// Occurs when a value list item is measured.
		/// </summary>
		public event MeasureValueListItemEventHandler MeasureValueListItem;

		internal event EventHandler InitializeValueListItems;

		/// <summary>
		/// Occurs before the user starts resizing the drop down.
		/// </summary>
		public event EventHandler BeforeDropDownResizeStart;

		/// <summary>
		/// Occurs after the user has resized the drop down.
		/// </summary>
		public event EventHandler AfterDropDownResize;

		#endregion Events

		#region ValueList Constructors

		// ***************************************************************************************
        // 
		// ValueList Constructors
		//
		// ***************************************************************************************
		/// <summary>
		/// ValueList constructor.
		/// </summary>
		/// <param name="appearances"></param>
		/// <param name="key"></param>
		internal ValueList( AppearancesCollection appearances, string key ) : base(key)
		{
			this.appearances = appearances;
			Reset();
		}

		/// <summary>
		/// ValueList constructor.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public ValueList()
		{
			Reset();
			this.appearances = null;
		}

		/// <summary>
		/// ValueList constructor.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public ValueList( int id )
		{
			Reset();
			this.internalID = id;
			this.appearances = null;
		}


        /// <summary>
        /// Called during deserialization. Implementation of <see cref="ISerializable"/>.
        /// </summary>
        protected ValueList(SerializationInfo info, StreamingContext context)
        {
			// Defaults are restored first, then only the entries present in the stream overwrite
			// them. Unknown names are ignored.
			Reset( );

			// By default ValueLists are owned by an appearancescollection.
			// Set it to null for now.
			//
			appearances = null;
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Appearance":
						appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), appearanceHolder );
						break;
					case "DisplayStyle":
						displayStyle = (ValueListDisplayStyle)Utils.DeserializeProperty( entry, typeof( ValueListDisplayStyle ), displayStyle );
						break;
					case "Key":
						this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), this.Key );
						break;
					case "Tag":
						base.DeserializeTag(entry);
						break;
					case "SortStyle":
						sortStyle = (ValueListSortStyle)Utils.DeserializeProperty( entry, typeof( ValueListSortStyle ), sortStyle );
						break;
					case "Items":
						valueListItems = (ValueListItemsCollection)Utils.DeserializeProperty( entry, typeof( ValueListItemsCollection ), valueListItems );
						break;
					case "Id":
						internalID = (int)Utils.DeserializeProperty( entry, typeof( int ), internalID );
						break;
					case "DropDownListAlignment":
						dropdownListAlignment = (DropDownListAlignment)Utils.DeserializeProperty( entry, typeof( DropDownListAlignment ), dropdownListAlignment );
						break;
					case "DropDownListWidth":
						dropdownListWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), dropdownListWidth );
						break;
                    case "MaxDropDownItems":
                        maxDropDownItems = (int)Utils.DeserializeProperty(entry, typeof(int), maxDropDownItems);
                        break;
					case "DropDownListMinWidth":
						this.dropdownListMinWidth = (int)Utils.DeserializeProperty( entry, typeof( int ), dropdownListMinWidth );
						break;
					case "FormatFilteredItems":
						this.formatFilteredItems = (DefaultableBoolean)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), formatFilteredItems );
						break;

                    // When deserializing older versions, we need to really deserialize the values
                    case "AutoSuggestHighlightAppearanceHolder":
                    case "AutoSuggestHighlightAppearance":
                        this.autoSuggestHighlightAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.autoSuggestHighlightAppearanceHolder);
                        break;

                    // When deserializing older versions, we need to really deserialize the values
                    case "AutoSuggestHighlightSelectedAppearanceHolder":
                    case "AutoSuggestHighlightSelectedAppearance":
                        this.autoSuggestHighlightSelectedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.autoSuggestHighlightSelectedAppearanceHolder);
                        break;

                    case "PreferredDropDownSize":
                        this.preferredDropDownSize = (Size)Infragistics.Shared.Serialization.Utils.DeserializeProperty(entry, typeof(Size), this.preferredDropDownSize);
                        break;
				}
			}
        }


		/// <summary>
		/// Returns a string representation of the ValueList.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Lists without a key are shown by their position in the owning collection, and lists
			// not in a collection by their type name.
			if ( this.Key != null &&
				 this.Key.Length > 0 )
				return this.Key;
			else if ( this.PrimaryCollection != null )
				return SR.GetString("LE_ArgumentNullException_128") + this.PrimaryCollection.IndexOf( this ).ToString();

			return this.GetType().Name;
		}

		/// <summary>
		/// Called when a subobject is modified and wants to notify this object.
		/// </summary>
		/// <param name="propChange">An object encapsulating details about a property modification.</param>
		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			// handle appearance for value list font
			//
			if ( this.dropDown != null && propChange.PropId is AppearancePropIds && (AppearancePropIds)propChange.PropId == AppearancePropIds.FontData)
			{
				Appearance app = propChange.Source as Appearance;

				if ( app != null )
				{
					AppearanceData data = app.Data;
					this.SetDropDownFont( ref data );
				}
			}

			// check for changes within an appearance object held by our
			// appearance holder
			//
			if ( this.HasAppearance && (object)this.appearanceHolder.RootAppearance == propChange.Source )
			{
				// Changes inside a held appearance bump the version and return, so they are not
				// also treated as item changes.
				base.NotifyPropChange( ValueListPropIds.Appearance, propChange );
				this.BumpContentsVersion();
				return;
			}
            else if (this.HasAutoSuggestHighlightAppearance && this.autoSuggestHighlightAppearanceHolder.RootAppearance == propChange.Source)
            {
                base.NotifyPropChange(ValueListPropIds.AutoSuggestHighlightAppearance, propChange);
                this.BumpContentsVersion();
                return;
            }
            else if (this.HasAutoSuggestHighlightSelectedAppearance && this.autoSuggestHighlightSelectedAppearanceHolder.RootAppearance == propChange.Source)
            {
                base.NotifyPropChange(ValueListPropIds.AutoSuggestHighlightSelectedAppearance, propChange);
                this.BumpContentsVersion();
                return;
            }

			// check to see if the ValueListItems changed
			//
			if ( this.valueListItems != null && this.valueListItems == propChange.Source )
			{
				// Only add, clear, remove and value changes invalidate the caches. Other item
				// changes are forwarded without a bump.
				if (propChange.PropId is ValueListPropIds)
				switch ((ValueListPropIds)propChange.PropId)
				{
					case ValueListPropIds.Add:
					case ValueListPropIds.Clear:
					case ValueListPropIds.Remove:
					case ValueListPropIds.Value:
						this.BumpContentsVersion();
						break;
				}

				base.NotifyPropChange( ValueListPropIds.ValueListItems, propChange );
			}
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeDisplayStyle() )
				Utils.SerializeProperty( info, "DisplayStyle", this.DisplayStyle );

			if ( this.ShouldSerializeKey() )
				Utils.SerializeProperty( info, "Key", this.Key );

			if ( this.ShouldSerializeSortStyle() )
				Utils.SerializeProperty( info, "SortStyle", this.SortStyle );

			base.SerializeTag( info );

			if ( this.ShouldSerializeValueListItems() )
				Utils.SerializeProperty( info, "Items", this.ValueListItems );

			// The id is always written, even when it is 0, so a deserialized list keeps its
			// identity inside its collection.
			Utils.SerializeProperty( info, "Id", this.internalID );

			if ( this.ShouldSerializeDropDownListAlignment() )
				Utils.SerializeProperty( info, "DropDownListAlignment", this.DropDownListAlignment);

			if ( this.ShouldSerializeDropDownListWidth() )
				Utils.SerializeProperty( info, "DropDownListWidth", this.DropDownListWidth );

			if ( this.ShouldSerializeMaxDropDownItems() )
                Utils.SerializeProperty(info, "MaxDropDownItems", this.MaxDropDownItems);

			if ( this.ShouldSerializeDropDownListMinWidth() )
				Utils.SerializeProperty( info, "DropDownListMinWidth", this.DropDownListMinWidth );

			if ( this.ShouldSerializeFormatFilteredItems() )
				Utils.SerializeProperty( info, "FormatFilteredItems", this.FormatFilteredItems);

            if (this.ShouldSerializeAutoSuggestHighlightAppearance())
                Utils.SerializeProperty(info, "AutoSuggestHighlightAppearance", this.autoSuggestHighlightAppearanceHolder);

            if (this.ShouldSerializeAutoSuggestHighlightSelectedAppearance())
                Utils.SerializeProperty(info, "AutoSuggestHighlightSelectedAppearance", this.autoSuggestHighlightSelectedAppearanceHolder);

            if (this.ShouldSerializePreferredDropDownSize())
                Utils.SerializeProperty(info, "PreferredDropDownSize", this.preferredDropDownSize);

			// The virtual hook runs last, so derived classes can add their own entries after the
			// base ones.
			this.GetObjectData( info, context );
        }

		/// <summary>
		/// Called when the deserialization has been completed.
		/// </summary>
		/// <param name="sender"></param>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			// hook up to value list items
			//
			if ( this.valueListItems != null )
			{
				// Event hookups are not serialized, so they are restored here once the whole
				// object graph exists.
				this.valueListItems.InitValueList( this );
				this.valueListItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// hook up to appearance holder
			//
			if ( this.appearanceHolder != null )
			{
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

            if (this.autoSuggestHighlightAppearanceHolder != null)
                this.autoSuggestHighlightAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (this.autoSuggestHighlightSelectedAppearanceHolder != null)
                this.autoSuggestHighlightSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			//call base
			OnDeserialization( sender );
		}
			
		/// <summary>
		/// Initializes one instance of a valuelist from another.
		/// </summary>
		/// <param name="source">The valuelist instance whose properties are to be copied.</param>
		internal void InitializeFrom( ValueList source )
		{
			// The following properties must be set explicitly since 
			// we may have already created new instances of them 
			// and they may not be serializable
			//
			this.SortStyle = source.sortStyle;
			// SortStyle and DisplayStyle go through their setters, so the copy bumps its contents
			// version and notifies listeners.
			this.DisplayStyle = source.displayStyle;
			this.Key = source.Key;

			// initialize our items collection
			//
			if ( this.ValueListItems != null && source.ValueListItems != null )
				this.valueListItems.InitializeFrom( source.valueListItems );

			if ( source.ShouldSerializeTag() )
				this.tagValue = source.Tag;

			if ( source.HasAppearance )
			{
				// Appearances are cloned rather than shared, so editing the copy leaves the source
				// unchanged.
				this.appearanceHolder = source.appearanceHolder.Clone();
			}

            if (source.HasAutoSuggestHighlightAppearance)
            {
                this.autoSuggestHighlightAppearanceHolder = source.autoSuggestHighlightAppearanceHolder.Clone();
            }

            if (source.HasAutoSuggestHighlightSelectedAppearance)
            {
                this.autoSuggestHighlightSelectedAppearanceHolder = source.autoSuggestHighlightSelectedAppearanceHolder.Clone();
            }
			
			// internalIDs are being copied while cloning the ValueListsCollection
			// The ID of the first value list gets copied and incremented for the rest of the Valuelists in the
			// collection. This creates unique ID's for each valuelist in the valuelistscollection.
			this.internalID = source.internalID;

            this.dropdownListAlignment = source.dropdownListAlignment;
            this.dropdownListWidth = source.dropdownListWidth;
            this.maxDropDownItems = source.maxDropDownItems;

            this.formatFilteredItems = source.formatFilteredItems;
		}

		/// <summary>
		/// Returns a copy of this value list
		/// </summary>
		/// <returns></returns>
        public virtual ValueList Clone()
		{
			// The clone has no appearances collection or owner. Those are attached by whoever
			// holds it.
			ValueList vl = new ValueList( );
			vl.InitializeFrom( this );
			return vl;
		}

		internal ValueListItemsCollection GetValueListItems(bool allocateIfNecessary)
		{
			// The collection is created on first use and announced through
			// InitializeValueListItems. Bound lists verify their items on every access.
			if ( allocateIfNecessary && this.valueListItems == null )
			{
				this.valueListItems = new ValueListItemsCollection( this );
				if ( null != this.valueListItems )
					this.valueListItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                if (this.InitializeValueListItems != null)
                    this.InitializeValueListItems(this, EventArgs.Empty);
			}

			// VerifyItems runs whether or not allocation happened, as long as a collection exists
			// and the list is bound.
			if ( null != this.valueListItems && this.IsBound )
				this.VerifyItems();

			return this.valueListItems;
		}

		#endregion ValueList Constructors

		#region Public interfaces

		// ***************************************************************************************
		//
		// Public Interfaces
		//
		// ***************************************************************************************
		/// <summary>
		/// Specifies how the rows are sorted.
		/// </summary>
		/// <remarks>
		/// <i><b>Note:</b> In order for the items to be sorted in the current culture, you must set the thread's current culture before creating the rows in the row collection.</i>
		/// </remarks> 
		[LocalizedDescription("LD_ValueList_P_SortStyle")]
		[LocalizedCategory("LC_Behavior")]
		public virtual ValueListSortStyle SortStyle
		{
			get
			{
				return this.sortStyle;
			}

			set
			{
				if ( this.sortStyle != value )
				{
					this.sortStyle = value;

					// The selected item is captured before resorting so its new position can be
					// found afterwards.
					ValueListItem currItem = this.SelectedItem as ValueListItem;

					if ( this.valueListItems != null )
					{
						// The collection is marked unsorted before EnsureSortOrder, so SortItems
						// actually reorders.
						this.valueListItems.DirtySortFlag();
						this.EnsureSortOrder();
					}

					this.BumpContentsVersion();

					ValueListItemsCollection items = this.ValueListItems;

					// The selection follows the item, not the old index. If it was at 0 and ends
					// up at 4, SelectedIndex becomes 4.
					this.selectedIndex = (null != currItem) ? items.IndexOf(currItem) : -1;

					base.NotifyPropChange( ValueListPropIds.SortStyle );
				}
			}
		}

        /// <summary>
        /// Invalidates and updates the contents version which is used to recache and recalculate when contents change. This is automatically done when contents change.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Some operations on the collection require a call to BumpContentsVersion to update internal data. If the item list contents are changed directly and not through 
        /// methods and properties in the Infragistics classes, then you must call this method. Example: If the item heights are changed directly.
        /// </p>
        /// </remarks>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void BumpContentsVersion()
		{
            // Every bump also drops cached item heights. UIA stubs and the image-size cache
            // compare against this counter to decide when to rebuild.
            this.contentsVersion += 1;
            this.ItemMetrics.ResetCachedItemHeightInfo();
		}

		internal int ContentsVersion
		{
			get
			{
				return this.contentsVersion;
			}
		}

		/// <summary>
		/// Setting and Getting the display style.
		/// </summary>
		/// <remarks>
		/// <i>DisplayText -- display the Text (or ListDisplayColumn if specified).
		/// DataValue -- display the DataValue of the item.
		/// DataValueAndPicture -- display the DataValue and the picture (or the ListDisplayColumn if the ListDisplayColumn is Picture).
		/// DisplayTextAndPicture -- display the Text (or ListDisplayColumn if specified) and the picture (or the ListDisplayColumn if the ListDisplayColumn is Picture).
		/// Picture -- display the picture (or the ListDisplayColumn and the ListDisplayColumn is Picture).</i>
		/// </remarks> 
		[LocalizedDescription("LD_ValueList_P_DisplayStyle")]
		[LocalizedCategory("LC_Behavior")]
		public virtual ValueListDisplayStyle DisplayStyle
		{
			get
			{
				return this.displayStyle;
			}

			set
			{
				// Values outside the range 0 to DataValueAndPicture are rejected with
				// InvalidEnumArgumentException.
				if ( (int)value < 0 || (int)value > (int)ValueListDisplayStyle.DataValueAndPicture )
					throw new InvalidEnumArgumentException();

				if ( this.displayStyle != value )
				{
					this.SetDisplayStyle( value );
					// go ahead and dirty the caches
					this.BumpContentsVersion();
					base.NotifyPropChange( ValueListPropIds.DisplayStyle );
				}
			}
		}

		internal void SetDisplayStyle( ValueListDisplayStyle value )
		{
			this.displayStyle = value;
		}

        /// <summary>
        /// Gets/sets when images should be scaled to fit the dimensions of the list item.
        /// </summary>
        public ScaleImage ScaleItemImage
        {
            get
            {
                return this.scaleItemImage;
            }
            set
            {
                if (this.scaleItemImage != value)
                {
                    if (!Enum.IsDefined(typeof(ScaleImage), value))
                        throw new InvalidEnumArgumentException("ScaleItemImage", (int)value, typeof(ScaleImage));

                    this.scaleItemImage = value;
                }
            }
        }
        
        /// <summary>
        /// Determines if the scaleitemimage should be serialized or not.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeScaleItemImage()
        {
            return Infragistics.Win.ScaleImage.OnlyWhenNeeded != this.scaleItemImage;
        }

        /// <summary>
        /// Resets the ScaleItemImage property to its default value.
        /// </summary>
        /// <example>
        /// Default value for ScaleItemImage property is 'OnlyWhenNeeded'.
        /// </example>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetScaleItemImage()
        {
            this.scaleItemImage = Infragistics.Win.ScaleImage.OnlyWhenNeeded;
        }

		/// <summary>
		/// Returns the resolved ui element appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_ValueList_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.appearances )
					this.appearanceHolder.Collection = this.appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				if ( this.appearanceHolder == null || 
					this.appearanceHolder.HasAppearance == false || 
					this.appearanceHolder.Appearance != value )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.appearances )
						this.appearanceHolder.Collection = this.appearances;

					this.appearanceHolder.Appearance = value;
					base.NotifyPropChange( ValueListPropIds.Appearance, null );
				}
			}
		}


		internal bool IsSorted
		{
			get
			{
				return this.sortStyle != ValueListSortStyle.None;
			}
		}

		/// <summary>
		/// Returns an object used by the designer to enumerate the appearances.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AppearancesCollection Appearances
		{
			get
			{
				return appearances;
			}
		}

		// ****************************************************************************************
		// Private members
		//
		// ****************************************************************************************
		private ValueListDropDown CreateValueListDropDown()
		{
			ValueListDropDown listDropDown;

			// If the unmanaged-code assert is refused, a plain ValueListDropDown is used instead
			// of the unsafe variant.
			try
			{
				SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);

				if (Utilities.CanAssert)
				{
					sp.Assert();
				}
				
				listDropDown = this.CreateValueListDropDownUnsafe();
			}
			catch (System.Security.SecurityException)
			{
				listDropDown = new ValueListDropDown(this);
			}

			listDropDown.Name = "ValueListDropDown";

			return listDropDown;
		}
		
		private ValueListDropDown CreateValueListDropDownUnsafe()
		{
			return new ValueListDropDownUnsafe(this);
		}

		private void EnsureSortOrder()
		{
			if ( this.valueListItems != null )
			{
				this.valueListItems.SortItems();
			}
		}

		internal ValueListItem FindByTextPartial( string displayTextPrefix, ref int lastValueListIndex, 
			int beginAtIndex )
		{
			ValueListItemsCollection items = this.GetValueListItems(true);
			this.EnsureSortOrder( );
			
			return items.GetItemFromDisplayText( ref lastValueListIndex,
				displayTextPrefix, beginAtIndex,
				true );
		}

		internal ValueListItem FindByTextExact( string displayText, ref int beginAtIndex )
		{
			ValueListItemsCollection items = this.GetValueListItems(true);

			this.EnsureSortOrder( );
			
			int lastValueListIndex = -1;
			
			return items.GetItemFromDisplayText( ref lastValueListIndex,
				displayText, beginAtIndex,
				false );
		}

		internal ValueListItem FindByDisplayText( string displayText )
		{
			int lastValueListIndex = -1;

			return this.FindByDisplayText( ref lastValueListIndex, displayText );
		}

        internal ValueListItem FindByDataValue(ref int lastValueListIndex, object dataValue)
        {
			ValueListItemsCollection items = this.GetValueListItems(true);

			this.EnsureSortOrder( );
			
			return items.GetItemFromDataValue( ref lastValueListIndex, dataValue );
        }	

		internal ValueListItem FindByDisplayText( ref int lastValueListIndex, string displayText )
		{
			ValueListItemsCollection items = this.GetValueListItems(true);
			
			// This is also needed to support turning off the
			// autosort feature when items change.
			//
			this.EnsureSortOrder( );
			
			// cache these values since we use them repeatedly
			//
			ValueListDisplayStyle displayStyle = this.DisplayStyle;

			// The text is matched against whatever the current DisplayStyle shows. For DataValue
			// styles the raw text is looked up as a data value.
			if ( ValueListDisplayStyle.DataValue == displayStyle ||
				displayStyle == ValueListDisplayStyle.DataValueAndPicture )
			{
				return items.GetItemFromDataValue( ref lastValueListIndex, displayText );
			}
			else if ( displayStyle == ValueListDisplayStyle.DisplayText ||
				displayStyle == ValueListDisplayStyle.DisplayTextAndPicture )
			{
				return items.GetItemFromDisplayText( ref lastValueListIndex, displayText, -1, false );
			}
            else if (displayStyle == ValueListDisplayStyle.Default)
			{
				return items.GetItemFromDisplayTextOnly( ref lastValueListIndex, displayText );
			}

			// Picture style has no text to match, so lookups by text always return null.
			return null;
		}

		internal ValueListItem FindFirstPicture()
		{
			ValueListItemsCollection items = this.GetValueListItems(true);

			return items.FindFirstPicture();
		}

		internal ValueListItem FindByTextExact( string criteria, int beginAtIndex )
		{
			return this.FindByTextExact( criteria, ref beginAtIndex );
		}

		internal void InitAppearanceHolders()
		{
			if ( null != this.appearances )
			{
				// init our subobject
				//
				if ( this.appearanceHolder != null )
					this.appearanceHolder.Collection = this.appearances;

                if (this.autoSuggestHighlightAppearanceHolder != null)
                    this.autoSuggestHighlightAppearanceHolder.Collection = this.appearances;

                if (this.autoSuggestHighlightSelectedAppearanceHolder != null)
                    this.autoSuggestHighlightSelectedAppearanceHolder.Collection = this.appearances;

				// pass it down to our valuelistitems
				//
				if ( this.valueListItems != null )
					this.valueListItems.InitAppearanceHolders();
            }
		}


		/// <summary>
		/// Returns true if the value list has appearance.
		/// </summary>
		[Browsable(false)]
		public bool HasAppearance 
		{
			get{ return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Determines whether the appearance property should be serialized during run time.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the object to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance( )
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				base.NotifyPropChange( ValueListPropIds.Appearance );
			}
		}

		/// <summary>
		/// Always return true. Since we are always going to serialize this object.
		/// </summary>
		/// <returns></returns>
		// DO NOT MAKE THIS PUBLIC. It was added to avoid MSB from throwing
		// the serialization exception during localization. Exposing this
		// will result in a hit in the UE.
		internal protected bool ShouldSerialize ()
		{
			return true;
		}

		/// <summary>
		/// Returns whether a picture will be shown within a valuelistitem depending on the settings of this DisplayStyle.
		/// </summary>
		internal bool DisplayPicture
		{
			get
			{
                ValueListDisplayStyle displayStyle = this.DisplayStyle;

                switch (displayStyle)
                {
                    case ValueListDisplayStyle.Default:
                    case ValueListDisplayStyle.DataValueAndPicture:
                    case ValueListDisplayStyle.DisplayTextAndPicture:
                    case ValueListDisplayStyle.Picture:
                        return true;
                }

                return false;
			}
		}

		/// <summary>
		/// Performs additional cleanup of the object.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called from the base <b>Dispose</b> method.</p>
		/// </remarks>
		protected override void OnDispose()
		{
			if ( null != this.appearanceHolder )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset( );
				this.appearanceHolder = null;
			}
				
            if (null != this.autoSuggestHighlightAppearanceHolder)
            {
                this.autoSuggestHighlightAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.autoSuggestHighlightAppearanceHolder.Reset();
                this.autoSuggestHighlightAppearanceHolder = null;
            }

            if (null != this.autoSuggestHighlightSelectedAppearanceHolder)
            {
                this.autoSuggestHighlightSelectedAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.autoSuggestHighlightSelectedAppearanceHolder.Reset();
                this.autoSuggestHighlightSelectedAppearanceHolder = null;
            }

            if (null != this.dropdownResizeHandleAppearanceHolder)
            {
                this.dropdownResizeHandleAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.dropdownResizeHandleAppearanceHolder = null;
            }

			// Reading ValueListItems here creates the collection if it was never made, just to
			// dispose it.
			this.ValueListItems.Dispose();

			if ( this.dropDown != null )
				this.dropDown.Dispose();

			if ( this.customFont != null )
			{
				this.customFont.Dispose();
				this.customFont = null;
			}

			if ( this.itemMetrics != null )
			{
				this.itemMetrics.Dispose( );
				this.itemMetrics = null;
			}

			base.OnDispose();
		}

		/// <summary>
		/// Resets the DisplayStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayStyle()
		{
			this.DisplayStyle = ValueListDisplayStyle.Default;
		}

		/// <summary>
		/// Resets the SortStyle property to its default value.
		/// </summary>
		/// <example>
		/// Default value for SortStyle property is 'None'.
		/// </example>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSortStyle()
		{
			// This writes the field, so items are not resorted and no notification is raised.
			this.sortStyle = ValueListSortStyle.None;
		}


		/// <summary>
		/// Returns true if DisplyStyle should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeDisplayStyle()
		{
			return this.displayStyle != ValueListDisplayStyle.Default;
		}

		/// <summary>
		/// Returns true if SortStyle should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSortStyle()
		{
			return this.sortStyle != ValueListSortStyle.None;
		}

		/// <summary>
		/// Resets the internal contents version to its default value.
		/// </summary>
		/// <example>Default value for the contents version is '0'.</example>
		internal void ResetContentsVersion()
		{
			this.contentsVersion = 0;
		}

		/// <summary>
		/// Resets the all properties to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			// ResetCheckBoxStyle and ResetCheckBoxAlignment use their setters and so raise
			// notifications. The other resets write fields directly.
			this.ResetAppearance();
			this.ResetContentsVersion();
			this.ResetDisplayStyle();
			this.ResetSortStyle();
			this.ResetValueListItems();
			this.ResetDropDownListAlignment();
			this.ResetDropDownListWidth();
			this.ResetMaxDropDownItems();
			this.ResetDrawMode();
			this.ResetFormatString();
			this.ResetFormatProvider();
			this.ResetDropDownListMinWidth();
			this.ResetScaleItemImage();
            this.ResetCheckBoxStyle();
            this.ResetCheckBoxAlignment();
			this.ResetFormatFilteredItems();
		}

		/// <summary>
		/// Resets the appearances.
		/// </summary>
		/// <param name="appearances"></param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void InitAppearances( AppearancesCollection appearances )
		{
			this.appearances = appearances;

			if ( this.HasAppearance && appearances != null )
				this.appearanceHolder.Collection = appearances;

            if (this.HasAutoSuggestHighlightAppearance && appearances != null)
                this.autoSuggestHighlightAppearanceHolder.Collection = appearances;

            if (this.HasAutoSuggestHighlightSelectedAppearance && appearances != null)
                this.autoSuggestHighlightSelectedAppearanceHolder.Collection = appearances;
			
			if ( this.valueListItems != null )
				this.valueListItems.InitValueList( this );
		}

		#endregion Public interfaces

		#region IValueList interface implementation

		// ****************************************************************************************
		//
		// IValueList interface implementation
		//
		// ****************************************************************************************
		void IValueList.CloseUp()
		{
			ValueListDropDown dropDown = this.DropDown;

			if ( dropDown != null )
				dropDown.DoCloseUp( true );
		}

		/// <summary>
		/// The drop down is created lazily and only while an owner is set, so this can return null.
		/// </summary>
		internal ValueListDropDown DropDown
		{
			get 
			{
				if ( this.dropDown == null && owner != null )
					dropDown = this.CreateValueListDropDown();

				return this.dropDown;
			}
		}

		internal bool IsDropDownComboFocused
		{
			get
			{
				return this.dropDown != null && !this.dropDown.IsDisposed && this.dropDown.Focused;
			}
		}

		/// <summary>
		/// True when sorting by value or when the display shows the data value or only a picture.
		/// For DataValue, DataValueAndPicture and Picture the list is ordered by value even if
		/// SortStyle names text.
		/// </summary>
		bool IValueList.SortByValue
		{
			get
			{				
				// We sort by value if the sort style is ascending by value
				// or if the display style is by value in which case if we
				// didn't sort by value, the display would be wrong
				ValueListSortStyle sortStyle = this.SortStyle;
				ValueListDisplayStyle displayStyle = this.DisplayStyle;

				return sortStyle == ValueListSortStyle.AscendingByValue ||
						sortStyle == ValueListSortStyle.DescendingByValue ||
						displayStyle == ValueListDisplayStyle.DataValue ||
						displayStyle == ValueListDisplayStyle.DataValueAndPicture ||
						displayStyle == ValueListDisplayStyle.Picture;
			}
		}

		/// <summary>
		/// Called when an owner starts using the list. Only the first owner is kept until
		/// DeActivate, yet drop-down recreation and check-box info are still evaluated against the
		/// owner passed in.
		/// </summary>
		void IValueList.Activate(IValueListOwner owner)
		{
		    if ( this.owner == null )
				this.owner = owner;

			if ( owner != null )
			{
				bool createDropDown = false;
				// Check this change in Control or handle.
				// 
				if ( null != this.dropDown )
				{
					Control ctl = owner.Control;
					if ( ctl != this.lastOwner )
						createDropDown = true;
					else if ( null != ctl && ctl.IsHandleCreated )
					{
						IntPtr h = ctl.Handle;
						if ( h != this.lastOwnerHandle )
							createDropDown = true;
					}
					else if ( IntPtr.Zero != this.lastOwnerHandle )
						createDropDown = true;
				}

				if ( null != this.dropDown && createDropDown )
				{
					this.dropDown.Dispose( );
					this.dropDown = null;
				}

				if ( null != this.dropDown || null != owner.Control )
				{
					this.lastOwner = owner.Control;
					// Reading Handle creates the control's window if none exists yet.
					this.lastOwnerHandle = null == owner.Control ? IntPtr.Zero : owner.Control.Handle;

					EditorWithCombo ewc = owner as EditorWithCombo;

					// Check-box info is only computed for EditorWithCombo owners. Its owner and
					// context come from the element being edited, or are null when not in edit
					// mode.
					if ( null != ewc )
					{
						EmbeddableUIElementBase ewcElement = ewc.IsInEditMode ? ewc.ElementBeingEdited : null;

						EmbeddableEditorOwnerBase eewcOwner = ewcElement != null ? ewcElement.Owner : null;
						object viewStyleImplementation = ewcElement != null ? ewcElement.OwnerContext : null;

						this.checkBoxInfo = ValueListDropDown.GetCheckBoxInfo(this, eewcOwner, viewStyleImplementation, owner.Control);
					}
				}
			}
						
			// Activating with the current owner stops here. A different owner first closes an open
			// drop down and then replaces it.
			if ( this.owner == owner )
				return;
			
			if ( this.owner != null && ((IValueList)this).IsDroppedDown )
				((IValueList)this).CloseUp();
			
			this.owner = owner;
		}

		/// <summary>
		/// Returns the value list owner
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public IValueListOwner Owner 
		{
			get 
			{
				return this.owner;
			}
		}

		/// <summary>
		/// Only the current owner can deactivate the list. Check-box info is still cleared for any
		/// caller.
		/// </summary>
		void IValueList.DeActivate(IValueListOwner owner)
		{
			if ( this.owner == owner )
			{
				if ( ((IValueList)this).IsDroppedDown )
					((IValueList)this).CloseUp();

				this.owner = null;

				// unparent the dropdown if it has been parented
				//
                if (dropDown != null && this.CanUnparentDropdown)
                {
					if ( this.dropDown.IsHandleCreated && !this.dropDown.Disposing )
						this.dropDown.BeginInvoke( new MethodInvoker( this.UnparentDropdown ) );
					else if ( null != this.lastOwner && this.lastOwner.IsHandleCreated && !this.dropDown.Disposing )
						this.lastOwner.BeginInvoke( new MethodInvoker( this.UnparentDropdown ) );
					else
						this.dropDown.Parent = null;
                }

				// force the a new drop down if we are active again. This
				// may be able to be removed at a later time if the bugs in
				// parenting a control in two spots (embeddable/drop down)
				// are resolved.
				//
				if ( this.HasDropDownControlBeenCreated )
				{
					// A release requested while an owner was active is carried out here, once the
					// owner is gone.
					if ( this.shouldDisposeDropDown )
					{
						this.dropDown.Dispose( );
						this.dropDown = null;
						this.shouldDisposeDropDown = false;
					}
					else
					{
						// A drop down that is kept loses its selection, so the next activation
						// starts with none.
						DropDown.InitializeSelectedIndex( -1 );
					}
				}
			}

			this.checkBoxInfo = null;
		}

		private void UnparentDropdown()
		{
			// Runs later through BeginInvoke. It does nothing if an owner took the list back or
			// the drop down was disposed in the meantime.
			if ( null != dropDown && null == this.owner && !this.dropDown.IsDisposed && !this.dropDown.Disposing && this.CanUnparentDropdown)
			{
				try
				{
					IContainerControl container = Utilities.GetContainerControl(dropDown);

					// Focus is moved off the drop down before it is removed, so its container does
					// not keep a detached control as ActiveControl.
					if (container != null && container.ActiveControl == dropDown)
						container.ActiveControl = Utilities.GetParent(dropDown);
				}
				// ignore any security exceptions
				catch ( System.Security.SecurityException )
				{
				}

				this.dropDown.Parent = null;	
			}
		}

		bool IValueList.DropDown( Rectangle cellAreaInScreenCoords, int index, string text )
		{
			// Empty or null text clears the selection before dropping down, so no item is
			// highlighted.
			if ( text == null || text.Length == 0 )
			{
				index = -1;
				selectedIndex = index;
			}

			// Requires an active owner. Owner is dereferenced without a check.
			Control control = this.Owner.Control;

			this.DropDown.RightToLeft = control.RightToLeft;
			return this.DropDown.DoDropDown( cellAreaInScreenCoords, index );
		}

		string IValueList.GetText( object dataValue, ref int index )
		{
			ValueListItem vli = this.FindByDataValue( ref index, dataValue );

			if ( vli == null )
				return null;

			return vli.DisplayString;
		}

		/// <summary>
		/// Counts ValueListItems plus any MRU entries, even when the provider reports no MRU
		/// support.
		/// </summary>
		int IValueList.ItemCount
		{
			get
			{
				int count = this.ValueListItems.Count;

				if ( this.MRUListProvider != null )
					count += this.MRUListProvider.MRUList.Count;

				return count;
			}
		}

		string IValueList.GetText( int index )
		{
			// Out-of-range indexes give an empty string rather than throwing.
			if ( index < 0 || index >= this.ValueListItems.Count )
				return string.Empty;

			return this.ValueListItems[index].DisplayString;
		}

		object IValueList.GetValue( string text, ref int index )
		{
			ValueListItem vli = this.FindByDisplayText( ref index, text );

			return vli == null ? null : vli.DataValue;
		}

		object IValueList.GetValue( string text, ref int index, int beginAtIndex, bool partial )
		{
			object o = null;

			if ( ! partial )
				o = this.FindByDisplayText( ref index, text );
			else
			{
				o = this.FindByTextPartial( text, ref index, beginAtIndex );
			}

			// A null result from the finder is returned as null. A ValueListItem result is reduced
			// to its DataValue.
			if ( o == null )
				return o;

            ValueListItem vli = o as ValueListItem;
            if ( null != vli )
                return vli.DataValue;

			return o;
		}

		object IValueList.GetValue( int index )
		{
			// -1 means no item and gives null. Other indexes go straight to the collection
			// indexer.
			if( index == -1 )
				return null;

			return this.ValueListItems[ index ].DataValue;
		}

		/// <summary>
		/// Appearance is resolved in this order: style role before, then the item's own appearance,
		/// then style role after. Settings applied earlier win, because MergeData only fills flags
		/// still requested.
		/// </summary>
		void IValueList.ResolveItemAppearance( int itemIndex, ref AppearanceData appData,	ref AppearancePropFlags flags, ComponentRole componentRole )
		{
			if ( itemIndex < 0 || itemIndex >= this.ValueListItems.Count )
				return;

			ValueListItem vli = this.ValueListItems[itemIndex];

            ResolutionOrderInfo orderInfo;

			// get the role to resolve
            UIRole role = StyleUtilities.GetRole(componentRole, "ValueListItem", out orderInfo);

			// resolve the style role information
            if (orderInfo.UseStyleBefore && role != null)
                role.ResolveAppearance(ref appData, ref flags, RoleState.Normal);

            if (vli.HasAppearance)
            {
                if (orderInfo.UseControlInfo)
                {
                    // set our values in the appdata
                    vli.Appearance.MergeData(ref appData, ref flags);
                }
                // Honor the AlwaysResolveControlImage property.
                // 
                else if ( AlwaysResolveControlImage && 0 != ( AppearancePropFlags.Image & flags ) && null != vli.Appearance.Image )
                {
                    appData.Image = vli.Appearance.Image;

                    flags &= ~AppearancePropFlags.UseImageTransparent;
                }
            }

            // resolve any role information after the islands's
            //
            if (orderInfo.UseStyleAfter && role != null)
                role.ResolveAppearance(ref appData, ref flags, RoleState.Normal);
		}

		/// <summary>
		/// Used for specifying whether to resolve control image when array item doesn't have an image.
		/// </summary>
		protected virtual bool AlwaysResolveControlImage
		{
			get
			{
				return false;
			}
		}

		bool IValueList.IsDroppedDown 
		{ 
			get 
			{ 
				return this.dropDown != null && this.DropDown.IsDroppedDown;
			} 
		}

		int IValueList.SelectedItemIndex
		{
			get 
			{ 
				return this.SelectedIndex;
			}

			set
			{
                this.SelectedIndex = value;
			}
		}

		bool IValueList.ShouldDisplayText
		{
			// Only Picture style hides text.
			get { return this.DisplayStyle != ValueListDisplayStyle.Picture; }
		}

		bool IValueList.ShouldDisplayImage
		{
            get
            {
                // Default shows images too, matching DisplayPicture.
                ValueListDisplayStyle displayStyle = this.DisplayStyle;
				// ShouldDisplayText and ShouldDisplayImage complement each other.
				// 
                return displayStyle == ValueListDisplayStyle.DataValueAndPicture ||
                    displayStyle == ValueListDisplayStyle.DisplayTextAndPicture ||
					displayStyle == ValueListDisplayStyle.Picture ||
					displayStyle == ValueListDisplayStyle.Default;
            }
		}

		void IValueList.MoveNextItemPreviousItem( bool previous )
		{
			if ( this.HasDropDownControlBeenCreated && this.DropDown.IsDroppedDown )
			{
				ValueListDropDownAction action = previous ? ValueListDropDownAction.UpArrow : ValueListDropDownAction.DownArrow;
				int index = this.DropDown.HighlightItemIndex;
				// With nothing highlighted, an arrow key selects the first item instead of moving.
				if ( index == -1 )
					action = ValueListDropDownAction.SelectFirstItem;

				this.DropDown.PerformAction( action );
				return;
			}
			else
			{
				this.SelectItemByKeyboard(previous ? Keys.Up : Keys.Down);
				return;
			}
		}

		void IValueList.MoveFirstItemLastItem( bool last )
		{
			if ( this.HasDropDownControlBeenCreated && this.DropDown.IsDroppedDown )
			{
				ValueListDropDownAction action = ( last ) ? ValueListDropDownAction.BottomOfList : ValueListDropDownAction.TopOfList;
				this.DropDown.PerformAction( action );
			}
			else
			{
				this.SelectItemByKeyboard(last ? Keys.End : Keys.Home);
				return;
			}
		}

		void IValueList.ScrollPageUpPageDown( bool pageUp )
		{
			if ( this.HasDropDownControlBeenCreated && this.DropDown.IsDroppedDown )
			{
                ValueListDropDownAction itemAction = pageUp ? ValueListDropDownAction.PageUp : ValueListDropDownAction.PageDown;
				this.DropDown.PerformAction( itemAction );
			}
			else
			{
				this.SelectItemByKeyboard(pageUp ? Keys.Prior : Keys.Next);
				return;
			}
		}

		bool IFilterableValueList.IsItemVisible( int index )
		{
			return true;
		}

		/// <summary>
		/// Requires a drop down, and so an active owner. Non-string values filter as null.
		/// </summary>
		int IFilterableValueList.ApplyFilter( object value, AutoSuggestFilterMode filterMode )
		{
			ValueListDropDown dd = this.DropDown;
			return dd.ApplyFilter( value as string, filterMode, true );
		}

		void IFilterableValueList.RemoveFilter( )
		{
			ValueListDropDown dropDown = this.DropDown;
			if ( null != dropDown )
				dropDown.ApplyFilter( string.Empty, AutoSuggestFilterMode.Default, false );
		}
		#endregion IValueList interface implementation

		// ****************************************************************************************
		//
		// REGION: PRIVATE METHODS AND PROPERTIES
		#region Private/Internal methods and properties

		// ****************************************************************************************
		//
		// Private methods and properties
		//
		// ****************************************************************************************

		internal ValueListsCollection Collection
		{
			get { return PrimaryCollection as ValueListsCollection; }
			set 
			{ 
				PrimaryCollection = value;

				// Set a unique ID for this valuelist
				if (value != null && this.internalID == 0)
				{
					this.internalID = value.GetUniqueID();
				}				
			}
		}

		// Get accessor only. We need this '.Set' to be called from the collection only
		//
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public int InternalID
		{
			get { return this.internalID; }
		}


		/// <summary>
		/// True only when the drop down has a parent and no control up the parent chain is
		/// disposing or disposed. A security exception reads as false.
		/// </summary>
		internal bool CanUnparentDropdown
		{
			get
			{
                if (this.dropDown == null)
                    return false;

				try
				{
					UIPermission uiP  = new UIPermission( UIPermissionWindow.AllWindows );
					if ( Utilities.CanAssert )
						uiP.Assert( );

					Control parent = this.dropDown.Parent;

					if ( parent == null )
						return false;

					while( parent != null )
					{
						if ( parent.Disposing || parent.IsDisposed )
							return false;

						parent = parent.Parent;
					}

					return true;
				}
				catch ( System.Security.SecurityException  )
				{
					return false;
				}
			}
		}
		#endregion Private/Internal methods and properties

		#region ValueListDropDown Members

		private const int defaultDropDownListWidth = -1;
		private const DropDownListAlignment defaultDropDownListAlignment = DropDownListAlignment.Right;
		private const int defaultMaxDropDownItems = 8;
		private const CheckStyle defaultCheckBoxStyle = CheckStyle.None;
		private const ContentAlignment defaultCheckBoxAlignment = ContentAlignment.MiddleLeft;
		internal const ValueListItemMatchingMode defaultItemMatchingMode = ValueListItemMatchingMode.AllowConvertDataValueToString;

		private int dropdownListWidth = ValueList.defaultDropDownListWidth;
		private DropDownListAlignment dropdownListAlignment = ValueList.defaultDropDownListAlignment;
		private int maxDropDownItems = ValueList.defaultMaxDropDownItems;
		private DrawMode drawMode = DrawMode.OwnerDrawVariable;
		internal bool forceLoadCombo = true;

		private IntPtr lastOwnerHandle = IntPtr.Zero;

		/// <summary>
        /// Gets or sets the maximum number of items to display at one time in the drop-down list
		/// </summary>
		/// <remarks>
		/// <p class="body">The MaxDropDownItems property allows you to specify the maximum number of items to display in the drop-down list. If the count of objects is less than MaxDropDownItems, the scroll buttons will not be displayed in the drop-down list. The default value is 8.</p>
		///	<para class="body">If drop down resize handle is enabled, the <b>MaxDropDownItems</b> ignored.</para>
		/// </remarks>
        [LocalizedDescription("LD_ValueListBindableAttribute_P_MaxDropDownItems")]
		public int MaxDropDownItems
		{
			get 
			{ 
				return this.maxDropDownItems; 
			}

			set
			{
				if ( this.maxDropDownItems != value )
				{
					this.maxDropDownItems = value;
				}
			}
		}

		/// <summary>
		/// Sets or retrieves when MaxDropDownItems needs to be serialized
		/// </summary>
		/// <returns>True/False</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaxDropDownItems()
		{
			return ! ( this.maxDropDownItems == ValueList.defaultMaxDropDownItems );
		}

		/// <summary>
		/// Resets the MaxDropDownItems
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxDropDownItems( )
		{
			this.maxDropDownItems = ValueList.defaultMaxDropDownItems;
		}

		/// <summary>
		/// Gets or sets the width of the drop-down list in pixels
		/// </summary>
        /// <remarks>
        /// <p class="body">The DropDownListWidth property allows you to specify the width of the drop-down window, in pixels. The default value is -1, indicating that the width will automatically be calculated to be no less that the width of the containing element.
        /// Note that that drop-down list width will respect the <see cref="DropDownListMinWidth"/> property.</p>
        /// </remarks>
		[LocalizedDescription("LD_ValueListBindableAttribute_P_DropDownListWidth")]
		public int DropDownListWidth 
		{ 
			get 
			{ 
				return this.dropdownListWidth; 
			} 

			set
			{
				if ( this.dropdownListWidth != value )
				{
					this.dropdownListWidth = value;
				}
			}
		}

		/// <summary>
		/// Resets the DropDownListWidth
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListWidth( )
		{
			this.dropdownListWidth = ValueList.defaultDropDownListWidth;
		}

		/// <summary>
		/// Sets or retrieves when DropDownListWidth needs to be serialized
		/// </summary>
		/// <returns>True/False</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownListWidth()
		{
			return ! ( this.dropdownListWidth == ValueList.defaultDropDownListWidth );
		}

		private const int defaultDropDownListMinWidth = 0;

		private int dropdownListMinWidth = 0;

		/// <summary>
		/// Specifies minimum width in pixels of the drop-down list. Default is zero.
		/// </summary>
        /// <remarks>
        /// <p class="body">The DropDownListMinWidth property allows you to specify the minimum width of the drop-down window, in pixels. The default value is 0.</p>
        /// <p class="body">If the <see cref="DropDownListWidth"/> is explicitly specified then the <b>DropDownListMinWidth</b> will override what was specified in the DropDownListWidth property.</p>
        /// </remarks>
		[LocalizedDescription("LD_ValueListBindableAttribute_P_DropDownListMinWidth")]
		public int DropDownListMinWidth 
		{ 
			get 
			{ 
				return this.dropdownListMinWidth; 
			} 

			set
			{
				if ( this.dropdownListMinWidth != value )
				{
					// Negative values are stored as 0.
					if ( value < 0 )
						value = 0;

					this.dropdownListMinWidth = value;	
				}
			}
		}

		/// <summary>
		/// Resets the DropDownListMinWidth
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListMinWidth( )
		{
			this.dropdownListMinWidth = ValueList.defaultDropDownListMinWidth;
		}

		/// <summary>
		/// Sets or retrieves when DropDownListMinWidth needs to be serialized
		/// </summary>
		/// <returns>True/False</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownListMinWidth()
		{
			return this.dropdownListMinWidth != ValueList.defaultDropDownListMinWidth;
		}

		/// <summary>
		/// Indicates the alignment of the drop down list in relation to the control.
		/// </summary>
        /// <remarks>
        /// <p class="body">The DropDownListAlignment property allows you to specify how the drop-down window will be aligned in relation to the control. Users can choose to have the drop-down window appear to the left or the right of the control.</p>
        /// </remarks>
		[LocalizedDescription("LD_ValueListBindableAttribute_P_DropDownListAlignment")]
		public DropDownListAlignment DropDownListAlignment 
		{ 
			get 
			{ 
				return this.dropdownListAlignment; 
			} 

			set
			{
				if ( this.dropdownListAlignment != value )
				{
					this.dropdownListAlignment = value;
				}
			}
		}

		/// <summary>
		/// Sets or retrieves when DropDownListAlignment needs to be serialized
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownListAlignment()
		{
			return ! ( this.dropdownListAlignment == ValueList.defaultDropDownListAlignment );
		}

		/// <summary>
		/// Resets the dropdown list alignment to its default
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListAlignment( )
		{
			this.dropdownListAlignment = ValueList.defaultDropDownListAlignment;
		}

		/// <summary>
		/// Gets or sets the selected item. SelectedItem is of type ValueListItem.
		/// </summary>
		///<remarks>
		/// <p class="body">
		/// <b>SelectedItem</b> returns the <see cref="ValueListItem"/> object that is currently selected in the control. It is critical that you save off the return value from this property because there is no way to programmatically generate another object of the same value. You must maintain your own collection of ValueListItem objects and adjust its size by responding to the list control's Delete buttons, Insert buttons, and so on.
		/// </p>
		/// </remarks>
        [LocalizedDescription("LD_ValueListBindableAttribute_P_SelectedItem")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedItem 
		{
			get 
			{
				if ( this.selectedIndex < 0							|| 
					 this.selectedIndex >= this.ValueListItems.Count )
					return null;

				return this.ValueListItems[ this.selectedIndex ];
			}

			set
			{
				// An item not in the collection gives IndexOf -1, which clears the selection.
				int index = this.ValueListItems.IndexOf( value );
				this.SelectedIndex = index;
			}
		}

		/// <summary>
		/// Retrieves or returns the index of the currently selected item in the control. Returns (-1) if nothing is selected.
		/// </summary>
        /// <remarks>
        /// <p>The <b>SelectedIndex</b> property reflects the index (row position) of the currently selected item in the control. </p>
        /// <p class="note"><b>Note</b> If nothing is selected in the control, the SelectedIndex property is set to (-1).</p>
        /// </remarks>
        [LocalizedDescription("LD_ValueListBindableAttribute_P_SelectedIndex")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex 
		{
			// A stale index, left when items were removed, reads as -1 and is also cleared in the
			// field.
			get
			{
				if ( this.selectedIndex >= this.ValueListItems.Count )
					this.selectedIndex = - 1;

				return this.selectedIndex;
			}

			set
			{
				int itemCount = this.ValueListItems.Count;

				// Values at or past the count are ignored silently. Negative values are passed on.
				if ( value >= itemCount )
					return;

				// While the list is dropped down, the drop down owns selection, so it is set
				// there. Otherwise the change goes through ProcessSelectedIndexChanged without
				// committing.
				if ( this.HasDropDownControlBeenCreated && this.DropDown.IsDroppedDown )
				{
					this.DropDown.HighlightItemIndex = value;
					this.DropDown.SelectedIndex = value;
				}
				else
					this.ProcessSelectedIndexChanged( value, false );
			}
		}

		/// <summary>
		/// Stores the index without notifying anyone. Values outside -1 through Count-1 are
		/// ignored.
		/// </summary>
		internal void SetSelectedIndex( int value )
		{
			int itemCount = this.ValueListItems.Count;

			// SetSelectedIndex is used internally, so no checking for the drop down
			// state is neccesary.
			//
			if ( value >= itemCount || value < -1 /* since -1 is the default */ )
				return;

			this.selectedIndex = value;
		}

		/// <summary>
		/// Gets or sets a value indicating whether your code or the operating system will handle drawing of the list items.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// This property allows consumers code the ability to perform custom drawing of <b>UltraCombo</b> or <b>UltraDropDown</b> items. By default the DrawMode property is set to Normal where the operating system will handle the drawing of the combos or drop down lists.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_ValueListBindableAttribute_P_DrawMode")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DrawMode DrawMode 
		{
			get 
			{
				return this.drawMode;
			}

			set
			{
				if ( this.drawMode != value )
				{
					// Normal is rejected with an ArgumentException. Only the owner-draw modes are
					// accepted.
					if ( value == DrawMode.Normal )
						throw new ArgumentException( SR.GetString("LE_ArgumentException_173") );

					this.drawMode = value;
				}
			}
		}

		/// <summary>
		/// Resets the DrawMode
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDrawMode( )
		{
			this.drawMode = DrawMode.OwnerDrawVariable;
		}

		private string formatString = null;

		/// <summary>
		/// gets/sets a format string for displaying the displaytext.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string FormatString
		{
			get 
			{
				return this.formatString; 
			}

			set
			{
				if ( value != this.formatString )
				{
					this.formatString = value;
				}
			}
		}

		/// <summary>
		/// Resets the FormatString property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormatString()
		{
			this.formatString = null;
		}

		private System.IFormatProvider formatProvider = null;

		/// <summary>
		/// gets/sets a format provider for the format string
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IFormatProvider FormatProvider
		{
			get 
			{
				return this.formatProvider;
			}

			set
			{
				if ( value != this.formatProvider )
				{
					this.formatProvider = value;
				}
			}
		}

		/// <summary>
		/// Resets the FormatProvider property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormatProvider()
		{
			this.formatProvider = null;
		}

		private IMRUListProvider mruListProvider;

		/// <summary>
		/// Gets or sets the MRU List Provider that provides a list of recently used items.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IMRUListProvider MRUListProvider
		{
			get
			{
				return this.mruListProvider;
			}
			set
			{
				this.mruListProvider = value;
			}
		}

		/// <summary>
		/// Contains the collection of items in the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ValueListItemsCollection class contains all of the items in its parent <b>UltraCombo</b> or <b>UltraDropDown</b> control. There can only be one ValueListItemsCollection object in a valuelist's Items collection. A ValueListItemsCollection object can contain many ValueListItem instances, up to its memory limitations.
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_ValueList_P_ValueListItems")]
        [LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValueListItemsCollection ValueListItems
		{
			get { return this.GetValueListItems(true); }
		}

		/// <summary>
		/// Sets or retrieves when ValueListItems needs to be serialized
		/// </summary>
		/// <returns>True/False</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeValueListItems()
		{
			
			// Bound items come from the data source and are never persisted.
			if ( this.IsBound )
				return false;

			return this.valueListItems != null && this.valueListItems.Count > 0;
		}

		/// <summary>
		/// Resets the valuelistitems
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueListItems()
		{
			if ( this.valueListItems != null )
				this.valueListItems.Clear();
		}

		/// <summary>
		/// Returns true if this valuelist is bound to a data source.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public virtual bool IsBound
		{
			get { return false; }
		}

		private int itemHeight = 0;

		/// <summary>
		/// Gets or sets the height of an item in pixels in the drop-down list
		/// </summary>
        /// <remarks>
        /// <p>The ItemHeight property allows you to specify the height, in pixels, of an item in the drop-down list. This property is only relevant when the ValueList is bound to a member of a collection of objects. When the ValueList is bound to a single object, this property is not used.</p>
        /// <p>The size specified by ItemHeight does not apply when DrawMode is Custom. It also does not include the height of the rectangle surrounding the drop-down list.</p>
        /// </remarks>
		[LocalizedDescription("LD_ValueList_P_ItemHeight")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ItemHeight 
		{ 
			get 
			{ 
				return this.itemHeight; 
			} 

			set
			{
				if ( this.itemHeight != value )
				{
					this.itemHeight = value;
				}
			}
		}

		/// <summary>
		/// Resets the ItemHeight
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemHeight()
		{
			this.itemHeight = 0;
		}

		internal bool HasDropDown
		{
			get { return this.dropDown != null; }
		}

		internal ValueListDropDown.CheckBoxInfo CheckBoxInfo
		{
			get { return this.checkBoxInfo; }
		}

		internal ValueListItemMetrics ItemMetrics
		{
			get
			{
				if ( this.itemMetrics == null )
					this.itemMetrics = new ValueListItemMetrics( this );

				return this.itemMetrics;
			}
		}

		internal bool HasDropDownControlBeenCreated { get { return this.dropDown != null; } }

		bool shouldDisposeDropDown = false;

		#endregion ValueListDropDown Members

		// ****************************************************************************************
		//
		// Public members <--> UIWrapper members
		//
		// ****************************************************************************************

		#region Private/Internal methods and properties

		private void SelectItemByKeyboard( Keys keyAction )
		{
			// Emulates list navigation keys while no drop down is shown. An empty list ignores the
			// key.
			int itemCount = this.ValueListItems.Count;

			if ( itemCount == 0 )
				return;

			// Page Up and Page Down move by MaxDropDownItems, one visible page.
			int moveBy = this.MaxDropDownItems;

			int newSelIndex = this.SelectedIndex;

			switch ( keyAction )
			{
				case Keys.Up:
					--newSelIndex;
					break;
				case Keys.Down:
					++newSelIndex;
					break;
				case Keys.Prior:
					newSelIndex -= moveBy;
					break;
				case Keys.Next:
					newSelIndex += moveBy;
					break;
				case Keys.Home:
					newSelIndex = 0;
					break;
				case Keys.End:
					newSelIndex = itemCount - 1;
					break;
				default:
					break;
			}

			// The result is clamped to the list. For 10 items, Page Down from index 5 with a page
			// of 8 gives 13, clamped to 9, and Up from -1 gives -2, clamped to 0.
			newSelIndex = Math.Max( newSelIndex, 0 );
			newSelIndex = Math.Min( newSelIndex, itemCount - 1 );

			// Selection changes made from the keyboard are committed, so the owner and MRU
			// provider are told as well.
			if ( newSelIndex != this.SelectedIndex )
			{
				this.ProcessSelectedIndexChanged( newSelIndex, true );
			}
		}

        /// <summary>
        /// This sets the index directly and notifies the owner. forceOwnerUpdate re-notifies even
        /// when the index is unchanged.
        /// </summary>
        internal void ProcessSelectedIndexChanged( int selectedIndex, bool commit, bool forceOwnerUpdate = false )
		{
			if ( selectedIndex != this.selectedIndex || forceOwnerUpdate)
			{
				this.selectedIndex = selectedIndex;

				// For performance, we store a ref to the valuelist owner
				// instead of digging through the collection path
				//
				IValueListOwner owner = this.Owner;

				if ( null != owner )
				{
					owner.OnSelectedItemChanged( );

					EditorWithCombo ewc = owner as EditorWithCombo;

					// The trigger is set before ProcessSelectionChangeCommitted so handlers of the
					// commit can see that a navigation key caused it.
					if (commit && null != ewc)
						ewc.LastSelectionChangeCommittedTrigger = SelectionChangeCommittedTrigger.NavigationKey;


					// Without an owner nothing is committed, and the MRU provider is not informed
					// either.
					if ( commit )
						this.ProcessSelectionChangeCommitted();
				}
			}
		}

		/// <summary>
		/// notifies the owner and MRU provider about the selection commit.
		/// </summary>
		internal void ProcessSelectionChangeCommitted()
		{
			IValueListOwner owner = this.Owner;

			if ( null != owner )
				owner.OnSelectionChangeCommitted();

			IMRUListProvider mruListProvider = this.MRUListProvider;

			// Only ValueListItem selections reach the MRU provider, and only when it reports MRU
			// support.
			if ( mruListProvider != null && mruListProvider.SupportsMRUList )
			{
				ValueListItem item = this.SelectedItem as ValueListItem;
				if ( item != null )
				{
					mruListProvider.OnSelectionChangeCommitted( item );
				}
			}
		}

		#endregion Private/Internal methods and properties

		#region Public methods

        /// <summary>
        /// Gets or sets a collection used to access all the currently checked <see cref="ValueListItem"/> objects in the <see cref="ValueListItems"/> collection.
        /// </summary>
        /// <remarks>
        /// <p class="body">CheckedItems returns an instance of the <see cref="Infragistics.Win.CheckedValueListItemsCollection"/> class that contains all of the currently checked <see cref="ValueListItem"/> objects in the <see cref="ValueListItems"/> collection. A CheckedItem is of type ValueListItem. The CheckedItems collection is read-only; items can be added to and removed from the collection by calling the <see cref="ValueListItem.CheckState"/> property of the <see cref="ValueListItem"/> instance.</p>
        /// <p class="body">Use the CheckedItems collection with caution on large ValueLists. The performance of this collection may be low if there are a lot of items are shown checked via the <see cref="ValueListItem.CheckState"/> property. For example, if you have 100,000 items and 90,000 of them are checked and if you break on the CheckedItems collection in VS then VS will appear to hang but that is because the debugger will iterate over the objects trying to generate a string representation for each of them to display in the watch window. Accessing the <see cref="ValueListItem.CheckState"/> property of the <see cref="ValueListItem"/> is the preferred way of adding and removing items from the collection.</p>
        /// </remarks>
        [Browsable( false )]
        public Infragistics.Win.CheckedValueListItemsCollection CheckedItems
        {
            get { return this.ValueListItems.CheckedItems; }
        }

        internal bool CheckedItemsCreated
        {
            get { return this.ValueListItems.CheckedItemsCreated; }
        }


        /// <summary>
        /// Gets or sets the style of the check boxes displayed in the items.
        /// </summary>
        [LocalizedDescription( "LD_ValueList_P_CheckBoxStyle" )]
        [LocalizedCategory( "LC_Behavior" )]
        public CheckStyle CheckBoxStyle
        {
            get { return this.checkBoxStyle; }
            set 
            {
                if ( value != this.checkBoxStyle )
                {
                    this.checkBoxStyle = value;
                    // The check box changes item sizes, so the size cache is rebuilt.
                    this.ItemMetrics.InitializeValueListItemsSizeCache( true );
                    base.NotifyPropChange( ValueListPropIds.CheckBoxStyle );
                }
            }
        }

        /// <summary>
        /// Determines if the CheckBoxStyle property should be serialized or not.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeCheckBoxStyle()
        {
            return this.checkBoxStyle != CheckStyle.None;
        }

		/// <summary>
		/// Resets the CheckBoxStyle to its default value.
		/// </summary>
        public void ResetCheckBoxStyle()
        {
            this.CheckBoxStyle = CheckStyle.None;
        }


        /// <summary>
        /// Gets or sets the alignment of the check boxes displayed in the items.
        /// </summary>
        [LocalizedDescription("LD_ValueList_P_CheckBoxAlignment")]
        [LocalizedCategory("LC_Appearance")]
        public ContentAlignment CheckBoxAlignment
        {
            get { return this.checkBoxAlignment; }
            set 
            {
                if ( value != this.checkBoxAlignment )
                {
                    this.checkBoxAlignment = value;
					base.NotifyPropChange( ValueListPropIds.CheckBoxAlignment );
                }
            }
        }

        /// <summary>
        /// Determines if the CheckBoxAlignment property should be serialized or not.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeCheckBoxAlignment()
        {
            return this.checkBoxAlignment != ValueList.defaultCheckBoxAlignment;
        }

		/// <summary>
		///  Resets the CheckBoxAlignment to its default value.
		/// </summary>
		public void ResetCheckBoxAlignment()
        {
            this.CheckBoxAlignment = ValueList.defaultCheckBoxAlignment;
        }

		private ValueListItemMatchingMode textMatchingMode = ValueList.defaultItemMatchingMode;

		/// <summary>
		/// Indicates how the item's text should be compared when value lists try to
		/// locate the value lists based on the text entered in the text editor.
		/// </summary>
		public ValueListItemMatchingMode ItemMatchingMode
		{
			get
			{
				return this.textMatchingMode;
			}
			set
			{
				this.textMatchingMode = value;
			}
		}

		/// <summary>
		/// Determines if the ItemMatchingMode property should be serialized or not.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeItemMatchingMode()
		{
			return this.textMatchingMode != ValueList.defaultItemMatchingMode;
		}

		/// <summary>
		/// Resets the ItemMatchingMode property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemMatchingMode()
		{
			this.ItemMatchingMode = ValueList.defaultItemMatchingMode;
		}

		/// <summary>
		/// Finds the first item that starts with the specified string
		/// </summary>
		/// <remarks>
		/// <p class="body">Example: Search for a 'Bicycle'. Even if you type 'b', it should select 'Bike' in this case.</p>
		/// <p class="body">This is similar to the approach of FindString. However, instead of setting the SelectedIndex here (which this method does internally), you should use the return value and set the SelectedIndex or the SelectedItem property.</p>
		/// <p class="note"><b>Note</b> This method may misbehave for BCS objects (that is, when the DataSource is set to a custom data object that implements ITypedList). Example of ITypedList objects: DataView, DataViewManager, DataSet and DataTable. This is because these implement the ITypedList interface.</p>
		/// <p class="body">This method does not work when the ValueList is bound to a collection of non-primitive objects (that is, custom objects) because it is not possible to know which property of the objects will be displayed.</p>
		/// </remarks>
		public int FindString( string s )
		{
			return this.FindString( s, -1 );
		}

		/// <summary>
		/// Finds the first item that starts with the specified string after a specified start index
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note</b> This method may misbehave for BCS objects (that is, when the DataSource is set to a custom data object that implements ITypedList). Example of ITypedList objects: DataView, DataViewManager, DataSet and DataTable. This is because these implement the ITypedList interface.</p>
		/// <p class="body">This method does not work when the ValueList is bound to a collection of non-primitive objects (that is, custom objects) because it is not possible to know which property of the objects will be displayed.</p>
		/// </remarks>
		public int FindString( string s, int startIndex )
		{
			return this.InternalFindString( s, startIndex, false );
		}

		/// <summary>
		/// Finds the ValueListItem whose value is a match for the specified dataValue
		/// </summary>
		/// <remarks>
		/// <p class="body">This method behaves like searching in a dictionary. That  is, if the collection contains nIndex, dataValue pairs and it tries to find whether one of these pairs contains a specified dataValue.</p>
		/// </remarks>
		public ValueListItem FindByDataValue( object dataValue )
		{
			int lastValueListIndex = -1;

			return this.FindByDataValue( ref lastValueListIndex, dataValue );
		}


		/// <summary>
		/// Finds the first item that exactly matches the specified string.
		/// </summary>
		/// <remarks>
		/// <p class="body">Searching is not case sensitive.</p>
		/// <p class="body">This is similar to the approach of the FindStringExact method. However, instead of explicitly setting the SelectedIndex here (which this method does internally), you should use the return value and set the SelectedIndex or the SelectedItem property.</p>
		/// </remarks>
		public int FindStringExact( string s )
		{
			return this.FindStringExact( s, -1 );
		}

		/// <summary>
		/// Finds the first item that exactly matches the specified string
		/// </summary>
		/// <remarks>
		/// <p class="body">Searching is not case sensitive.</p>
		/// <p class="body">This method is not specific to the DisplayStyle or the TextFormatting that is applied. The actual DisplayText (ValueListItem.DisplayText) is used for comparison.</p>
		/// <p class="body">The search starts after the specified startIndex.</p>
		/// <p class="note"><b>Note</b> This method may misbehave for BCS objects (that is, when the DataSource is set to a custom data object that implements ITypedList). Example of ITypedList objects: DataView, DataViewManager, DataSet and DataTable. This is because these implement the ITypedList interface.</p>
		/// <p class="body">This method does not work when the ValueList is bound to a collection of non-primitive objects (that is, custom objects) because it is not possible to know which property of the objects will be displayed.</p>
		/// </remarks>
		public int FindStringExact( string s, int startIndex )
		{
			return this.InternalFindString( s, startIndex, true );
		}

		/// <summary>
		/// Gets the height of an item
		/// </summary>
		/// <remarks>
		/// <p class="body">The heights of the items in the drop-down list can be of varying heights, depending on several factors such as the user's monitor display DPI settings, the size of the font, the size of the pictures or images being shown, and so on. The GetItemHeight method returns the height of an item in the drop-down list.</p>
		/// <p class="body">If no item exists at the specified index, zero is returned.</p>
		/// </remarks>
		public int GetItemHeight(int index)
		{
			ValueListItemsCollection items = this.ValueListItems;
			ValueListItem vlItem = index >= 0 && index < items.Count ? items[index] : null;

			// If the item doesn't exist, the method should not crash.
			if (vlItem == null)
				return 0;

			return (this.ItemMetrics.GetItemSize( vlItem, index ) ).Height;
		}

		/// <summary>
		/// Returns the display text of the item.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This method returns the text contained in the ValueListItem. If the item is not a ValueListItem (for example null) then an empty string is returned.
		/// </p>
		/// </remarks>
		/// <param name="item">Preferably a ValueListItem object. Can be null</param>
		/// <returns>The text contained in the ValueListItem. If the item is blank (a null Object) then an empty string is returned.</returns>
		public string GetItemText( object item )
		{
			ValueListItem vli = item as ValueListItem;

			if ( null != vli )
				return vli.DisplayString;

			return string.Empty;
		}

		/// <summary>
		/// Re-synchronizes the display of the data associated with the ValueList.
		/// </summary>
		public void ReSyncContents()
		{
			this.ValueListItems.SortItems();
		}

		#endregion Public methods

		#region Protected methods

		/// <summary>
		/// Virtual method to process the virtual mouse wheel event. This provides
		/// a maintainable way to provide this type of operation.
		/// </summary>
		/// <param name="args"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ProcessOnMouseWheel( MouseEventArgs args )
		{
			if ( this.HasDropDownControlBeenCreated )
				this.DropDown.InternalOnMouseWheel( args );
		}

		#endregion Protected methods

		#region Virtual Methods (Overriden by derived classes)

		/// <summary>
		/// Refreshes the list. This method has no effect if the value list is unbound.
		/// </summary>
		/// <remarks>
		/// <p class="body">This method is called to sync up the sorting indicators for the list. This method has no effect if the value list is unbound.</p>
		/// </remarks>
		protected virtual  void VerifyItems()
		{
		}

		#endregion Virtual Methods (Overriden by derived classes)

		#region Releasing resources

		/// <summary>
		/// Releases the drop down, or marks it to be released once the value list is no longer active.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ReleaseResources()
		{
			// While an owner is active, disposal is deferred and done in DeActivate.
			if ( this.dropDown != null )
			{
				if ( this.owner != null )
				{
					this.shouldDisposeDropDown = true;
					return;
				}
				else
				{
					this.dropDown.Dispose();
					this.dropDown = null;
				}
			}
		}

		#endregion Releasing resources

		#region ICheckedItemList Interface Implementation

		/// <summary>
		/// Checks the specified items collection
		/// </summary>
		/// <param name="value">New check state.</param>
		public void SetCheckState( CheckState value )
		{
			this.ValueListItems.SetCheckStateHelper( this.ValueListItems, value, true, true );
		}

        /// <summary>
        /// Checks the specified items
        /// </summary>
        /// <param name="items">Items to set the check state for.</param>
		/// <param name="value">New check state.</param>
		public void SetCheckState( List<ValueListItem> items, CheckState value )
		{
		    this.ValueListItems.SetCheckStateHelper( items, value, true, true );
		}

        /// <summary>
        /// Checks the specified items
        /// </summary>
        /// <param name="items">Items to set the check state for.</param>
		/// <param name="value">New check state.</param>
		public void SetCheckState( ValueListItem[] items, CheckState value )
		{
		    this.ValueListItems.SetCheckStateHelper( items, value, true, true );
		}

		/// <summary>
		/// Reading gives the DataValues of checked items, or null when none are checked.
		/// </summary>
		System.Collections.IList ICheckedItemList.Value
		{
			get
			{
				CheckedValueListItemsCollection checkedItems = this.CheckedItems;

				if ( checkedItems.Count == 0 )
					return null;

				List<object> values = new List<object>( checkedItems.Count );

				foreach ( ValueListItem item in (IEnumerable<ValueListItem>)checkedItems )
					values.Add( item.DataValue );

				return values;
			}
			set
			{
				CheckedValueListItemsCollection checkedItems = this.CheckedItems;

				// Null is treated as an empty list, which unchecks everything.
				if ( value == null )
					value = new List<object>( 0 );

				if ( checkedItems.Count == 0 && value.Count == 0 )
					return;

				// build a lookup of the data values that should end up checked
				//
				Dictionary<object, object> newValues = new Dictionary<object, object>( value.Count );

				// Duplicate values are collapsed, so the later count comparisons are made against
				// distinct values.
				for ( int i = 0, count = value.Count; i < count; i++ )
				{
					object dataValue = value[i];

					if ( !newValues.ContainsKey( dataValue ) )
						newValues.Add( dataValue, null );
				}

				// find the currently checked items that are no longer in the list
				//
				List<ValueListItem> itemsToUncheck = new List<ValueListItem>( checkedItems.Count );
				bool allStillChecked = true;

				foreach ( ValueListItem item in (IEnumerable<ValueListItem>)checkedItems )
				{
					if ( !newValues.ContainsKey( item.DataValue ) )
					{
						allStillChecked = false;
						itemsToUncheck.Add( item );
					}
				}

				// Nothing changes when every checked item is still wanted and the number of
				// distinct values equals the checked count.
				if ( allStillChecked && checkedItems.Count == newValues.Count )
					return;

				// find the items whose data values are in the list
				//
				List<ValueListItem> itemsToCheck = new List<ValueListItem>( newValues.Count );
				ValueListItemsCollection items = this.ValueListItems;

				for ( int i = 0, count = items.Count; i < count; i++ )
				{
					ValueListItem item = items[i];

					if ( item == null )
						continue;

					object dataValue = item.DataValue;

					// Items whose DataValue is null are never checked. The scan stops once every
					// distinct value has found an item, so for duplicate data values only the
					// first item is checked.
					if ( !object.Equals( dataValue, null ) && newValues.ContainsKey( dataValue ) )
						itemsToCheck.Add( item );

					if ( itemsToCheck.Count == newValues.Count )
						break;
				}

				if ( itemsToCheck.Count == 0 && itemsToUncheck.Count == 0 )
					return;

				// Unchecks are applied first, without an event. The check step passes true as its
				// last argument, and when there is nothing to check the event is raised explicitly
				// below.
				items.SetCheckStateHelper( itemsToUncheck, CheckState.Unchecked, false, false );
				items.SetCheckStateHelper( itemsToCheck, CheckState.Checked, false, true );

				if ( itemsToCheck.Count == 0 && itemsToUncheck.Count > 0 )
					this.FireCheckStateChanged();

				base.NotifyPropChange( ValueListPropIds.CheckState );
			}
		}

		string ICheckedItemList.GetText( System.Collections.IList values, string listSeparator )
		{
			return this.CheckedItems.ToString( values, listSeparator );
		}

		CheckState ICheckedItemList.GetCheckState( int index )
		{
			ValueListItemsCollection items = this.ValueListItems;
			ValueListItem item = index >= 0 && index < items.Count ? items[index] : null;

			if ( item == null )
				return CheckState.Indeterminate;

			return item.CheckState;
		}

		void ICheckedItemList.SetCheckState( int index, CheckState checkState )
		{
			ValueListItemsCollection items = this.ValueListItems;
			ValueListItem item = index >= 0 && index < items.Count ? items[index] : null;

			if ( item == null )
				return;

			// The drop down's elements are dirtied and updated right away so the new check state
			// shows while it is open.
			item.CheckState = checkState;

			// refresh the drop down so the new check state shows
			//
			UIElement element = this.dropDown != null && !this.dropDown.IsDisposed ? this.dropDown.UIElement : null;

			if ( element != null )
			{
				element.DirtyChildElements( true );
				this.dropDown.Update();
			}
		}

		event EditorCheckedListSettings.CheckStateChangedHandler ICheckedItemList.CheckStateChanged
		{
			add { this.CheckStateChanged += value; }
			remove { this.CheckStateChanged -= value; }
		}

		internal event EditorCheckedListSettings.CheckStateChangedHandler CheckStateChanged;

		internal void FireCheckStateChanged()
		{
			this.FireCheckStateChanged( null, false );
		}

		internal void FireCheckStateChanged( object item, bool dirtyCheckedItems )
		{
			// The checked-items cache is only dirtied if it has been created.
			if ( dirtyCheckedItems && this.CheckedItemsCreated )
				this.CheckedItems.DirtyCheckedItems();

			if ( this.CheckStateChanged != null )
				this.CheckStateChanged( this, new EditorCheckedListSettings.CheckStateChangedEventArgs( item ) );
		}

		bool ICheckedItemList.Enabled
		{
			get { return true; }
		}

		#endregion // ICheckedItemList Interface Implementation

		#region Internal Methods

		/// <summary>
		/// Returns the part of the selected item's text that auto-suggest filtering has selected.
		/// Returns null when the list is closed, nothing is selected, no cached selection exists,
		/// or no filter is active.
		/// </summary>
		internal string GetPreviouslySelectedText( )
		{
			if ( ! this.HasDropDownControlBeenCreated || ! this.DropDown.IsDroppedDown )
				return null;

            // The filtered collection is verified first so the cached text selections reflect the
            // current filter.
            this.DropDown.FilteredItems.VerifyCollection();

			ValueListItem selItem = (ValueListItem)this.SelectedItem;
			if ( null == selItem )
				return null;

			AutoSuggestFilterModeInfo info = null;
			if ( null != selItem && ! this.DropDown.CachedTextSelections.TryGetValue( selItem, out info ) )
				return null;			

			string dispText = selItem.DisplayText;
            // Text falls back to the data value's ToString, then to an empty string.
            dispText = null != dispText ? dispText : null != selItem.DataValue ? selItem.DataValue.ToString( ) : string.Empty;
            int dispTextLength = dispText.Length;

			// Check whether auto suggest filtering is active or not.
			// 
			if ( string.IsNullOrEmpty( this.DropDown.FilteredItems.ItemFilter ) ||
				 info.SelectionStart + info.SelectionLength > dispTextLength )
				return null;

			return dispText.Substring( info.SelectionStart, info.SelectionLength );
		}

		// MRU Support -
		// Added a method to determine whether the specified item is in MRUItems or not
		//
		internal bool IsLastMRUItem( int index )
		{
			// MRU entries occupy the first MRUList.Count indexes, so the last MRU item sits at
			// Count-1 and the first regular item at Count.
			return this.HasMRUItems && index == this.MRUListProvider.MRUList.Count - 1;
		}

		// MRU Support -
		// Added a method to determine whether the item specified in the index argument
		// is first non MRU item. This method assume that at least one MRU item exists.
		//
		internal bool IsFirstNonMRUItem( int index )
		{
			return this.HasMRUItems && index == this.MRUListProvider.MRUList.Count;
		}

		// MRU Support -
		//
		internal bool HasMRUItems
		{
			get
			{
				return this.MRUListProvider != null
					&& this.MRUListProvider.SupportsMRUList
					&& this.MRUListProvider.MRUList.Count > 0;
			}
		}

		// MRU Support -
		//
		internal bool IsMRUItem( int index )
		{
			// This allows even non MRU items to be passed to this method.
			//
			return this.HasMRUItems &&	index > -1 && index < this.MRUListProvider.MRUList.Count;
		}

		// MRU Support -
		//
		internal int GetLastMRUItemIndex( )
		{
			// This returns 0 when there are items but no MRU entries.
			if ( this.ValueListItems.Count == 0 )
				return -1;

			if ( ! this.HasMRUItems )
				return 0;

			return this.MRUListProvider.MRUList.Count - 1;
		}

		internal int GetValueListItemIndexFromText( string text )
		{
			for ( int i = 0, count = this.ValueListItems.Count; i < count; i++ )
			{
				ValueListItem item = this.ValueListItems[i];

				// Use the DisplayString instead of display text. DisplayString will return 
				// ToString representaion of the DataValue if the DisplayText is null.
				// 
				if ( item.DisplayString.Equals( text ) )
					return i;
			}

			return -1;
		}

		// ****************************************************************************************
		//
		//  Event raising WRAPPERS
		//
		#region Event raising WRAPPERS

		internal void FireDrawValueListItem( DrawValueListItemEventArgs args )
		{
			if ( this.DrawValueListItem != null )
				this.DrawValueListItem(this, args);
		}

		internal void FireListChanged( ValueListChangedEventArgs args )
		{
			// If the selected item was removed, the selection is cleared before metrics and
			// ListChanged handlers run.
			ValueListItem item = this.SelectedItem as ValueListItem;

			if ( null != item && 
				!this.ValueListItems.Contains( item ) )
				this.selectedIndex = -1;

			this.ItemMetrics.OnValueListItemsCollectionContentsChanged( this, args );

            if (this.ListChanged != null)
                this.ListChanged(this, args);
		}

		internal void OnListChanged( ValueListChangedEventArgs args )
		{
			// The version is bumped before listeners run, so they see caches already invalidated.
			this.BumpContentsVersion( );
			this.FireListChanged( args );
		}

		internal void FireMeasureValueListItem( MeasureValueListItemEventArgs args )
		{
			if ( this.MeasureValueListItem != null )
				this.MeasureValueListItem( this, args );
		}

		#endregion Event raising WRAPPERS

		internal void ForceLoadCombo()
		{
			this.forceLoadCombo = true;
		}

		private int selectedIndex = -1;

		private bool itemHasImages = false;

		internal bool ItemHasImages
		{
			get
			{
			// The scan only runs after recalcItemHasImages is set, and stops at the first item
			// with an image.
			if ( ! this.recalcItemHasImages )
				return this.itemHasImages;

			this.recalcItemHasImages = false;

			this.itemHasImages = false;

			int count = this.ValueListItems.Count;
			for ( int i = 0; i < count; i++ )
			{
				if ( null != this.ValueListItems[i].Appearance.Image )
				{
					this.itemHasImages = true;

					break;
				}
			}

			return this.itemHasImages;
			}
		}

		internal bool recalcItemHasImages = false;

		private Font customFont = null;

		#endregion Wrapper Properties

		// ****************************************************************************************
		//
		// Internal helper methods that the public methods utilize
		//
		// ****************************************************************************************
		#region Internal helper methods that the public methods utilize

		internal void SetDropDownFont( ref AppearanceData appData )
		{
			if ( ! this.HasDropDownControlBeenCreated )
				return;

			this.DropDown.SetFont( ref appData );
		}

		/// <summary>
		/// Returns the first index after startIndex whose display string starts with s, or equals
		/// it when exact is true, ignoring case under the current culture. Returns -1 for an empty
		/// list, null or empty s, or a start past the end.
		/// </summary>
		private int InternalFindString( string s, int startIndex, bool exact )
		{
			if (this.ValueListItems.Count == 0)
				return -1;

			if (s == null || s.Length == 0)
				return -1;

			// The search begins after startIndex, so -1 searches from item 0. Passing the last
			// match continues with the next one.
			int newStartIndex = startIndex + 1;

			if ( newStartIndex >= this.ValueListItems.Count )
				return -1;

			int index = -1;

			for ( int i = newStartIndex, count = this.ValueListItems.Count; i < count; i++ )
			{
				ValueListItem vli = this.ValueListItems[i];

				string dispText = vli.DisplayString;

				// Ignore items that have a smaller length string than the search string prefix
				//
				if ( s.Length > dispText.Length )
					continue;

				// In exact mode the full display length is compared on both sides, so "Bike"
				// against "bik" differs, while "BIKE" against "bike" matches. In prefix mode only
				// s.Length characters are compared, so "b" matches "Bicycle".
				int len = exact ? dispText.Length : Math.Min( s.Length, dispText.Length );

				int ret = string.Compare( dispText, 0, s, 0, len, true, System.Globalization.CultureInfo.CurrentCulture );

				if ( 0 == ret )
				{
					index = i;
					break;
				}

			}

			return index;
		}

		/// <summary>
		/// Invoked when serializing
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}

		/// <summary>
		/// Invoked when deserialization has been completed
		/// </summary>
		/// <param name="sender"></param>
		protected virtual void OnDeserialization( object sender )
		{
		}

		/// <summary>
		/// Resolves an item's appearance in three layers: item, then value list, then owner. Each
		/// layer only fills properties still requested by the earlier ones.
		/// </summary>
		internal static AppearanceData GetResolvedAppearance( ValueListItem valueListItem, ValueList valueList, AppearancePropFlags requestedProps )
		{
			AppearanceData appData = new AppearanceData();

			AppearancePropFlags backgroundProps = 0;

			// cache off the owner of the value list
			//
			IValueListOwner owner = valueList != null ? valueList.Owner : null;

            if (valueListItem != null)
            {
                ResolutionOrderInfo orderInfo;

				// get the role for the valuelist item
				//
                UIRole role = StyleUtilities.GetRole(owner, "ValueListItem", out orderInfo);

				// resolve anything before the island if appropriate
				//
                if (orderInfo.UseStyleBefore && role != null)
                    role.ResolveAppearance(ref appData, ref requestedProps, RoleState.Normal);

                if (valueListItem.HasAppearance)
                {
                    if (orderInfo.UseControlInfo)
                    {
                        // set our values in the appdata
                        valueListItem.Appearance.MergeData(ref appData, ref requestedProps);
                    }
					// Honor the AlwaysResolveControlImage property.
					//
					else if ( valueList.AlwaysResolveControlImage && 0 != ( requestedProps & AppearancePropFlags.Image ) && null != valueListItem.Appearance.Image )
					{
						appData.Image = valueListItem.Appearance.Image;

                        requestedProps &= ~AppearancePropFlags.UseImageTransparent;
					}
                }
                
				// resolve the style role for this item's container
				//
                if (orderInfo.UseStyleAfter && role != null)
                    role.ResolveAppearance(ref appData, ref requestedProps, RoleState.Normal);

                // if we got back a transparent back color then we want to set it since
                // it indicates it was set as an actual transparent backcolor as opposed
                // to being unset
                if ((requestedProps & AppearancePropFlags.BackColor) == AppearancePropFlags.BackColor
					&& false == appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
                {
                    appData.BackColor = Color.Transparent;
                    requestedProps &= ~AppearancePropFlags.BackColor;
                }

				// Background properties still requested after the item layer are removed before
				// the list-level and owner resolution, so those layers do not fill them in.
				backgroundProps = requestedProps & ( ValueListDropDownAppearanceManager.BackgroundPropFlags | ValueListDropDownAppearanceManager.ImageBackgroundPropFlags );
			}
            requestedProps &= ~backgroundProps;

			#region Valuelist/owner appearances
			//
			if ( null != valueList )
			//
			// VALUELIST level appearance RESOLVED
			{
				ResolutionOrderInfo orderInfo;

				// get the role for the valuelist
				//
                UIRole role = StyleUtilities.GetRole(owner, "ValueList", out orderInfo);

				// resolve anything before the island if appropriate
				//
                if (orderInfo.UseStyleBefore && role != null)
                    role.ResolveAppearance(ref appData, ref requestedProps, RoleState.Normal);

				if ( valueList.HasAppearance && orderInfo.UseControlInfo )
				{
					// set our values in the appdata
					valueList.Appearance.MergeData( ref appData, ref requestedProps );
				}

				// resolve the style role for the valuelist
				//
                if (orderInfo.UseStyleAfter && role != null)
                    role.ResolveAppearance(ref appData, ref requestedProps, RoleState.Normal);
			}
			#endregion //Valuelist/owner appearances

			// cache off the owner of the value list
			//
			IValueListOwner valueListOwner = valueList != null ? valueList.Owner : null;

			// allow the owner to perform any additional resolution
			//
			if ( valueListOwner != null )
				valueListOwner.ResolveValueListAppearance( ref appData, requestedProps );

			// The background flags are put back into the local flags after resolution.
			requestedProps |= backgroundProps;

			return appData;
		}
		#endregion Internal methods that the public methods utilize

        #region Visual Resolution Property Impls, Helper Props/Methods

        private AppearanceHolder appearanceHolder = null;
        private int contentsVersion = 0;
		private ValueListSortStyle sortStyle = ValueListSortStyle.None;
		private ValueListDisplayStyle displayStyle = ValueListDisplayStyle.Default;
		private ValueListItemsCollection valueListItems = null;
		private IValueListOwner owner = null;

		private ValueListDropDown dropDown = null;
		private AppearancesCollection appearances = null;
		private int internalID = 0;
		internal bool isClearingSelectedItem = false;
		private const ScaleImage ScaleItemImageDefault = ScaleImage.OnlyWhenNeeded;
		private ScaleImage scaleItemImage = ScaleImage.OnlyWhenNeeded;
		private Control lastOwner = null;
		private ValueListItemMetrics itemMetrics = null;
		private ValueListDropDown.CheckBoxInfo checkBoxInfo = null;
		private CheckStyle checkBoxStyle = ValueList.defaultCheckBoxStyle;
		private ContentAlignment checkBoxAlignment = ValueList.defaultCheckBoxAlignment;
		private DropDownResizeHandleStyle dropDownResizeHandleStyle;
		private AppearanceHolder dropdownResizeHandleAppearanceHolder = null;

        private int itemImageSizeVersion = int.MinValue;
        private int lastVerifiedItemImageSizeVersion = int.MaxValue;
        private Size itemImageSize = Size.Empty;

        #endregion // Visual Resolution Property Impls, Helper Props/Methods

        #region IProvideItemImageSize Interface Implementation

        Size IProvideItemImageSize.GetItemImageSize(ComponentRole componentRole, ImageList imageList)
        {
            this.VerifyItemImageSize(componentRole, imageList);
            return this.itemImageSize;
        }

        private void VerifyItemImageSize(ComponentRole componentRole, ImageList imageList)
        {
            // if the version matches then return
            if (this.lastVerifiedItemImageSizeVersion == this.itemImageSizeVersion + this.ContentsVersion)
                return;

            // The key is recorded before the loop. If resolving an item throws, the next call will
            // not retry until a version changes.
            this.lastVerifiedItemImageSizeVersion = this.itemImageSizeVersion + this.ContentsVersion;

            IValueList list = this;
            // ItemCount includes MRU entries, while ResolveItemAppearance returns early for any
            // index at or past the item count. MRU positions therefore add no image size.
            int count = list.ItemCount;
            Image tmpImage = null;
            Size tmpImageSize = Size.Empty;

            for (int i = 0; i < count; i++)
            {
                // get the image for the item
                AppearanceData appData = new AppearanceData();
                AppearancePropFlags flags = AppearancePropFlags.Image;
                list.ResolveItemAppearance(i, ref appData, ref flags, componentRole);

                tmpImage = appData.GetImage(imageList);

                if (tmpImage != null)
                {
                    // The result is the largest width and the largest height taken separately. An
                    // image of 16x32 and one of 32x16 give 32x32.
                    tmpImageSize.Width = Math.Max(tmpImageSize.Width, tmpImage.Size.Width);
                    tmpImageSize.Height = Math.Max(tmpImageSize.Height, tmpImage.Size.Height);
                }
            }

            this.itemImageSize = tmpImageSize;
        }

        /// <summary>
        /// Invoked when the contents are bumped
        /// </summary>
        internal void BumpItemImageSizeVersion()
        {
            // This wraps to int.MinValue instead of overflowing, so incrementing keeps working
            // indefinitely. Only inequality with the last verified key matters, not ordering.
            if (this.itemImageSizeVersion == int.MaxValue)
                this.itemImageSizeVersion = int.MinValue;
            else
                this.itemImageSizeVersion++;
        }

        #endregion // IProvideItemImageSize Interface Implementation

		#region FormatFilteredItems

		private DefaultableBoolean formatFilteredItems = DefaultableBoolean.Default;

		/// <summary>
		/// Indicates whether the format and format provider are used to determine if the filtered item text matches.
		/// </summary>
		public DefaultableBoolean FormatFilteredItems
		{
			get
			{
				return this.formatFilteredItems;
			}
			set
			{
				if ( value != this.formatFilteredItems )
				{
					this.formatFilteredItems = value;
					this.NotifyPropChange( ValueListPropIds.FormatFilteredItems );
				}
			}
		}

		/// <summary>
		/// Returns true if the formatfilteredstrings property should be serialized.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeFormatFilteredItems()
		{
			return this.formatFilteredItems != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the FormatFilteredItems property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormatFilteredItems()
		{
			this.FormatFilteredItems = DefaultableBoolean.Default;
		}

		/// <summary>
		/// An explicit True or False wins. Default formats items only for the Contains filter mode.
		/// </summary>
		internal bool ShouldFormatFilteredItems( AutoSuggestFilterMode filterMode )
		{
			DefaultableBoolean formatFilteredStrings = this.FormatFilteredItems;
			return DefaultableBoolean.Default != formatFilteredStrings ? formatFilteredStrings == DefaultableBoolean.True : filterMode == AutoSuggestFilterMode.Contains;
		}
		#endregion // FormatFilteredItems

		#region DoesTextMatch

		/// <summary>
		/// Checks if string text specified by the 'text' argument matches the text of the ValueListItem specified by the 'item' argument.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="format"></param>
		/// <param name="formatProvider"></param>
		/// <param name="item"></param>
		/// <param name="itemMatchingMode"></param>
		/// <returns></returns>
		internal static bool DoesTextMatch( string text, string format, IFormatProvider formatProvider, ValueListItem item, ValueListItemMatchingMode itemMatchingMode )
		{
			// Matches when the display text equals the text exactly, or when the mode allows it
			// and the data value converted with format equals the text. Comparison is ordinal and
			// case sensitive, and a null item never matches.
			if ( null == item )
				return false;

			string itemText = item.DisplayText;

			// Compare the regular text. These are the text as returned from the GetText
			// method.
			//
			if ( itemText == text )
				return true;

			if ( ValueListItemMatchingMode.AllowConvertDataValueToString == itemMatchingMode )
			{
				object val = item.DataValue;
				string itemcomparableText = Utils.ConvertToString(item.DataValue, format, formatProvider);
				
				if ( itemcomparableText == text )
					return true;
			}

			// If the text doesn't exactly match, then return false.
			//
			return false;
		}
		#endregion // DoesTextMatch

        #region Dropdown Resize Handle Properties

        #region DropDownResizeHandleStyle

        /// <summary>
        /// Gets or sets the style of the resize handle displayed in the drop down.
        /// </summary>
        [LocalizedDescription( "LD_ValueList_P_DropDownResizeHandleStyle" )]
        [LocalizedCategory( "LC_Behavior" )]
        public DropDownResizeHandleStyle DropDownResizeHandleStyle
        {
            get
            {
                return this.dropDownResizeHandleStyle;
            }
            set
            {
                if ( this.dropDownResizeHandleStyle != value )
                {
                    if ( !Enum.IsDefined( typeof( DropDownResizeHandleStyle ), value ) )
                        throw new InvalidEnumArgumentException( "DropDownResizeHandleStyle", (int)value, typeof( DropDownResizeHandleStyle ) );

                    this.dropDownResizeHandleStyle = value;
                    base.NotifyPropChange( ValueListPropIds.DropDownResizeHandleStyle );
                }
            }
        }

        /// <summary>
        /// Resets the DropDownResizeHandleStyle property to its default value.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetDropDownResizeHandleStyle( )
        {
            this.DropDownResizeHandleStyle = DropDownResizeHandleStyle.Default;
        }

        /// <summary>
        /// Determines whether the DropDownResizeHandleStyle property should be serialized.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeDropDownResizeHandleStyle( )
        {
            return this.dropDownResizeHandleStyle != DropDownResizeHandleStyle.Default;
        }
        #endregion // DropDownResizeHandleStyle

        #region DropDownResizeHandleStyleResolved 

        /// <summary>
        /// Returns the style resolved based on the ResizeHandleStyle and the owner. If this valuelist does not belong to
        /// an editor with a resizehandlestyle then the style as returned from the ResizeHandleStyle property will be returned.
        /// Otherwise if the value is ResizeHandleStyle.Software then that will be returned.
        /// </summary>
        [LocalizedDescription( "LD_ValueList_P_DropDownResizeHandleStyleResolved" )]
        [LocalizedCategory( "LC_Behavior" )]
        public DropDownResizeHandleStyle DropDownResizeHandleStyleResolved
        {
            get
            {
                // The stored style is passed through the drop-down manager, which decides the
                // effective style.
                return DropDownManager.GetResolvedDropDownHandleStyle( this.DropDownResizeHandleStyle );
            }
        }
        #endregion // DropDownResizeHandleStyleResolved

        #region DropDownResizeHandleAppearance

        /// <summary>
        /// Gets or sets the appearance of the drop down resize handle.
        /// </summary>
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
        [LocalizedDescription( "LD_ValueList_P_DropDownResizeHandleAppearance" )]
        [LocalizedCategory( "LC_DropDownResizeHandleAppearance" )]
        public AppearanceBase DropDownResizeHandleAppearance
        {
            get
            {
                if ( null == this.dropdownResizeHandleAppearanceHolder )
                {
                    this.dropdownResizeHandleAppearanceHolder = new AppearanceHolder( );
                    this.dropdownResizeHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
                return this.dropdownResizeHandleAppearanceHolder.Appearance;
            }
            set
            {
                if ( null == this.dropdownResizeHandleAppearanceHolder )
                {
                    this.dropdownResizeHandleAppearanceHolder = new AppearanceHolder( );
                    this.dropdownResizeHandleAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.dropdownResizeHandleAppearanceHolder.Appearance = value;
                base.NotifyPropChange( ValueListPropIds.DropDownResizeHandleAppearance, null );
            }
        }
        
        /// <summary>
        /// Resets the dropdown resize handle appearance.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetDropDownResizeHandleAppearance( )
        {
            if ( this.HasDropdownResizeHandleAppearance )
            {
                this.dropdownResizeHandleAppearanceHolder.Reset( );
                base.NotifyPropChange( ValueListPropIds.DropDownResizeHandleAppearance );
            }
        }

        /// <summary>
        /// Determines whether the resize handle appearance property should be serialized during run time.
        /// </summary>
        /// <returns></returns>

        protected bool ShouldSerializeDropDownResizeHandleAppearance( )
        {
            return this.HasDropdownResizeHandleAppearance && this.dropdownResizeHandleAppearanceHolder.ShouldSerialize( );
        }

        /// <summary>
        /// Returns true if this object has a resize handle appearance.
        /// </summary>

        [Browsable( false )]
        public bool HasDropdownResizeHandleAppearance
        {
            get
            {
                return this.dropdownResizeHandleAppearanceHolder != null && this.dropdownResizeHandleAppearanceHolder.HasAppearance;
            }
        }
        #endregion // DropDownResizeHandleAppearance

        #region ResolveDropDownResizeHandleAppearance

        #region Interface Method Implementation 
        void IDropDownResizeHandleOwner.ResolveDropDownResizeHandleAppearance( ref AppearanceData appearanceData,
            ref AppearancePropFlags appearancePropFlags )
        {
            ResolutionOrderInfo orderInfo;

            // get the resolution role for the resize handle
            UIRole role = StyleUtilities.GetRole( this.owner, "ValueListDropDownResizeHandle", out orderInfo );

            // resolve anything before the island if appropriate
            if ( orderInfo.UseStyleBefore && null != role )
                role.ResolveAppearance( ref appearanceData, ref appearancePropFlags, RoleState.Normal );		

            // apply the combo's appearance if it has one and we are supposed to use control info
            if ( this.HasDropdownResizeHandleAppearance && orderInfo.UseControlInfo )
                // set our values in the appdata
                this.DropDownResizeHandleAppearance.MergeData( ref appearanceData, ref appearancePropFlags );

            // resolve any role information after the island's
            if ( orderInfo.UseStyleAfter && null != role )
                role.ResolveAppearance( ref appearanceData, ref appearancePropFlags, RoleState.Normal );
        }
        #endregion // Interface Method Implementation
        #endregion // ResolveDropDownResizeHandleAppearance

        #region IDropDownResizeHandleOwner Members

        /// <summary>
        /// Invokes the BeforeDropDownResizeStart event
        /// </summary>
        void IDropDownResizeHandleOwner.FireBeforeDropDownResizeStart()
        {
            this.OnBeforeDropDownResizeStart( EventArgs.Empty );
        }

        /// <summary>
        /// Raises the BeforeDropDownResizeStart event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnBeforeDropDownResizeStart( EventArgs e )
        {
            if ( this.BeforeDropDownResizeStart != null )
                this.BeforeDropDownResizeStart( this, e );
        }

        /// <summary>
        /// Invokes the AfterDropDownResize event.
        /// </summary>
        void IDropDownResizeHandleOwner.FireAfterDropDownResize()
        {
            this.OnAfterDropDownResize( EventArgs.Empty );
        }

        /// <summary>
        /// Raises the AfterDropDownResize event.
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnAfterDropDownResize( EventArgs e )
        {
            if ( this.AfterDropDownResize != null )
                this.AfterDropDownResize( this, e );
        }

        /// <summary>
        /// Returns the <see cref="EmbeddableElementDisplayStyle"/> of the control if available.
        /// </summary>
        EmbeddableElementDisplayStyle IDropDownResizeHandleOwner.DisplayStyle
        {
            get
            {
                // Without an owner the default display style is used.
                if ( null != this.owner )
                    return this.owner.DisplayStyle;

                return EmbeddableElementDisplayStyle.Default;
            }
        }

        #endregion // IDropDownResizeHandleOwner Members

        #region Startup

        // The drop down needs to get the scaled size through IDropDownResizeHandleOwner.
        // 
        Size IDropDownResizeHandleOwner.GetScaledSize( Size originalSize, bool scaleDown )
        {
            // Only the list area is zoomed. The 11-pixel strip added for a visible resize handle
            // is taken off before zooming and put back after, so the handle keeps its fixed
            // height. For example, a height of 111 with the handle shown is zoomed as 100 and then
            // gets 11 added back.
            if ( null == this.dropDown || this.dropDown.ZoomFactor == 1 )
                return originalSize;

            Size ret = originalSize;

            // This must test the same condition as the re-add below. Otherwise the result gains or
            // loses 11 pixels on every round trip.
            if ( this.DropDownResizeHandleStyleResolved != DropDownResizeHandleStyle.None )
                ret.Height -= 11;

            ret.Width = Utilities.GetZoomedValue( ret.Width, this.dropDown.ZoomFactor, scaleDown );
            ret.Height = Utilities.GetZoomedValue( ret.Height, this.dropDown.ZoomFactor, scaleDown );

            if ( this.DropDownResizeHandleStyleResolved != DropDownResizeHandleStyle.None )
                ret.Height += 11;

            return ret;
        }
        #endregion // Startup

        #endregion // Dropdown Resize Handle Properties

        #region ItemMatchingModeOverride

        /// <summary>
        /// Overrides the ItemMatchingMode property. This propert is internally set by certain controls such as ComboEditor to Limited.
        /// </summary>
        public static Nullable<ValueListItemMatchingMode> ItemMatchingModeOverride { get; set; }

        /// <summary>
        /// Returns either ItemMatchingModeOverride or if that's not set then ItemMatchingMode
        /// </summary>
        internal ValueListItemMatchingMode ItemMatchingModeResolved
        {
            get
            {
                // The static override, when set, applies to every ValueList in the process.
                if ( ValueList.ItemMatchingModeOverride.HasValue )
                    return ValueList.ItemMatchingModeOverride.Value;

                return this.ItemMatchingMode;
            }
        }
        #endregion // ItemMatchingModeOverride

        #region PreferredDropDownSize

        private Size preferredDropDownSize;

        /// <summary>
        /// Specifies the preferred size of the dropdown list.
        /// </summary>
        /// <remarks>
        /// <para class="body">The <b>PreferredDropDownSize</b> property allows you to specify the width and height of the drop-down window, in pixels.</para>
        /// <para class="body">If drop down resize handle is enabled, the <b>PreferredDropDownSize</b> specifies the initial size rather than the size that the drop-down will always get set to. Users can then resize the drop-down by dragging the resize handle to a different size.</para>
        /// <para class="body">If the <see cref="DropDownListWidth"/> or <see cref="MaxDropDownItems"/> is set they will override the Width and Height of the PreferredDropDownSize.</para>
        /// </remarks>
        public Size PreferredDropDownSize
        {
            get
            {
                return this.preferredDropDownSize;
            }
            set
            {
                // The stored size is always in unzoomed units. Setting a size while the drop down
                // is zoomed scales it down first, so reading it back may not equal the value set.
                Size scaledValue = ((IDropDownResizeHandleOwner)this).GetScaledSize( value, true );

                // The comparison uses the scaled value, so a set that scales to the current size
                // raises no notification.
                if ( this.preferredDropDownSize != scaledValue )
                {
                    this.preferredDropDownSize = scaledValue;
                    this.NotifyPropChange( ValueListPropIds.PreferredDropDownSize );
                }
            }
        }

        /// <summary>
        /// Resets the preferred drop down size.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetPreferredDropDownSize()
        {
            this.PreferredDropDownSize = Size.Empty;
        }

        /// <summary>
        /// Determines whether the PreferredDropDownSize property should be serialized during run time.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializePreferredDropDownSize()
        {
            return Size.Empty != this.preferredDropDownSize;
        }
        #endregion // PreferredDropDownSize

        #region GetIndexOfExactMatch

        // Returns index of the exact match. This is basically same as FindStringExact except
        // that this is InvariantCulture based so it will find exact string match regardless of the 
        // current culture.
        // 
        internal static int GetIndexOfExactMatch( IFilterableValueList valueList, string text )
        {
            if ( null == valueList )
                return -1;

            int index = -1;
            int lastValueListIndex = 0;

            bool done = false;
            bool isExactMatch = false;
            while ( !done )
            {
                int valueListIndex = -1;
                valueList.GetValue( text, ref valueListIndex, lastValueListIndex, true );

                if ( valueListIndex >= 0 )
                {
                    string str = valueList.GetText( valueListIndex );
                    isExactMatch = string.Equals( text, str, StringComparison.InvariantCultureIgnoreCase );
                    if ( isExactMatch )
                    {
                        index = valueListIndex;
                        break;
                    }

                    // The next search starts one past the last partial hit. Since each hit lies at
                    // or past the previous start, the loop always advances.
                    lastValueListIndex = valueListIndex + 1;
                }
                else
                {
                    done = true;
                }

                if ( lastValueListIndex >= valueList.ItemCount )
                    break;
            }

            return index;
        }
        #endregion // GetIndexOfExactMatch

        #region IProvideContentsVersion Members

        int IProvideContentsVersion.ContentsVersion
        {
            get
            {
                return this.ContentsVersion;
            }
        }

        #endregion

        #region AutoSuggestHighlightAppearance
        /// <summary>
        /// The selected appearance is resolved first, so when selected is true its settings take
        /// precedence over the normal highlight appearance.
        /// </summary>
        internal static AppearanceData GetResolvedAutoSuggestHighlightAppearance(ValueList valueList, bool selected, ref AppearancePropFlags requestedProps)
        {
			AppearanceData appData = new AppearanceData();

            IValueListOwner owner = valueList != null ? valueList.Owner : null;

            if (valueList != null)
            {
                ResolutionOrderInfo orderInfo;

                // get the role for the valuelist item
                //
                UIRole role = StyleUtilities.GetRole(owner, "ValueListItemAutoSuggestHighlight", out orderInfo);

                if (selected)
                {
                    // resolve anything before the island if appropriate
                    //
                    if (orderInfo.UseStyleBefore && role != null)
                        role.ResolveAppearance(ref appData, ref requestedProps, RoleState.Selected);

                    if (valueList.HasAutoSuggestHighlightSelectedAppearance && orderInfo.UseControlInfo)
                    {
                        // set our values in the appdata
                        valueList.AutoSuggestHighlightSelectedAppearance.MergeData(ref appData, ref requestedProps);
                    }

                    // resolve the style role for this item's container
                    //
                    if (orderInfo.UseStyleAfter && role != null)
                        role.ResolveAppearance(ref appData, ref requestedProps, RoleState.Selected);
                }
                
                // resolve anything before the island if appropriate
                //
                if (orderInfo.UseStyleBefore && role != null)
                    role.ResolveAppearance(ref appData, ref requestedProps, RoleState.Normal);

                if (valueList.HasAutoSuggestHighlightAppearance && orderInfo.UseControlInfo)
                {
                    // set our values in the appdata
                    valueList.AutoSuggestHighlightAppearance.MergeData(ref appData, ref requestedProps);
                }

                // resolve the style role for this item's container
                //
                if (orderInfo.UseStyleAfter && role != null)
                    role.ResolveAppearance(ref appData, ref requestedProps, RoleState.Normal);
            }

            // If nothing set bold, the highlight defaults to bold text.
            if ( ( requestedProps & AppearancePropFlags.FontBold ) != 0 )
            {                
                appData.FontData.Bold = DefaultableBoolean.True;
                requestedProps = requestedProps & ~AppearancePropFlags.FontBold;
            }

            return appData;
        }

        #region AutoSuggestHighlightAppearance
        /// <summary>
        /// Returns or sets the resolved text appearance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_ValueList_P_AutoSuggestHighlightAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase AutoSuggestHighlightAppearance
        {
            get
            {
                if (this.autoSuggestHighlightAppearanceHolder == null)
                {
                    this.autoSuggestHighlightAppearanceHolder = new AppearanceHolder();
                    this.autoSuggestHighlightAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if (this.autoSuggestHighlightAppearanceHolder != null)
                    this.autoSuggestHighlightAppearanceHolder.Collection = this.appearances;

                return this.autoSuggestHighlightAppearanceHolder.Appearance;
            }

            set
            {
                if (this.autoSuggestHighlightAppearanceHolder == null ||
                    this.autoSuggestHighlightAppearanceHolder.HasAppearance == false ||
                    this.autoSuggestHighlightAppearanceHolder.Appearance != value)
                {
                    if (this.autoSuggestHighlightAppearanceHolder == null)
                    {
                        this.autoSuggestHighlightAppearanceHolder = new AppearanceHolder();
                        this.autoSuggestHighlightAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if (this.autoSuggestHighlightAppearanceHolder != null)
                        this.autoSuggestHighlightAppearanceHolder.Collection = this.appearances;

                    this.autoSuggestHighlightAppearanceHolder.Appearance = value;
                    base.NotifyPropChange(ValueListPropIds.AutoSuggestHighlightAppearance, null);
                }
            }
        }

        /// <summary>
        /// Returns true if the text highlight appearance property has been set.
        /// </summary>
        [Browsable(false)]
        public bool HasAutoSuggestHighlightAppearance
        {
            get { return this.autoSuggestHighlightAppearanceHolder != null && this.autoSuggestHighlightAppearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Determines whether the text highlight appearance property should be serialized during run time.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAutoSuggestHighlightAppearance()
        {
            return this.HasAutoSuggestHighlightAppearance && this.autoSuggestHighlightAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the object to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAutoSuggestHighlightAppearance()
        {
            if (this.HasAutoSuggestHighlightAppearance)
            {
                this.autoSuggestHighlightAppearanceHolder.Reset();
                base.NotifyPropChange(ValueListPropIds.AutoSuggestHighlightAppearance);
            }
        }
        #endregion //AutoSuggestHighlightAppearance

        #region AutoSuggestHighlightSelectedAppearance

        /// <summary>
        /// Returns or sets the resolved text appearance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_ValueList_P_AutoSuggestHighlightSelectedAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase AutoSuggestHighlightSelectedAppearance
        {
            get
            {
                if (this.autoSuggestHighlightSelectedAppearanceHolder == null)
                {
                    this.autoSuggestHighlightSelectedAppearanceHolder = new AppearanceHolder();
                    this.autoSuggestHighlightSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if (this.autoSuggestHighlightSelectedAppearanceHolder != null)
                    this.autoSuggestHighlightSelectedAppearanceHolder.Collection = this.appearances;

                return this.autoSuggestHighlightSelectedAppearanceHolder.Appearance;
            }

            set
            {
                if (this.autoSuggestHighlightSelectedAppearanceHolder == null ||
                    this.autoSuggestHighlightSelectedAppearanceHolder.HasAppearance == false ||
                    this.autoSuggestHighlightSelectedAppearanceHolder.Appearance != value)
                {
                    if (this.autoSuggestHighlightSelectedAppearanceHolder == null)
                    {
                        this.autoSuggestHighlightSelectedAppearanceHolder = new AppearanceHolder();
                        this.autoSuggestHighlightSelectedAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    if (this.autoSuggestHighlightSelectedAppearanceHolder != null)
                        this.autoSuggestHighlightSelectedAppearanceHolder.Collection = this.appearances;

                    this.autoSuggestHighlightSelectedAppearanceHolder.Appearance = value;
                    base.NotifyPropChange(ValueListPropIds.AutoSuggestHighlightSelectedAppearance, null);
                }
            }
        }

        /// <summary>
        /// Returns true if the text highlight appearance property has been set.
        /// </summary>
        [Browsable(false)]
        public bool HasAutoSuggestHighlightSelectedAppearance
        {
            get { return this.autoSuggestHighlightSelectedAppearanceHolder != null && this.autoSuggestHighlightSelectedAppearanceHolder.HasAppearance; }
        }

        /// <summary>
        /// Determines whether the text highlight appearance property should be serialized during run time.
        /// </summary>
        /// <returns></returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAutoSuggestHighlightSelectedAppearance()
        {
            return this.HasAutoSuggestHighlightSelectedAppearance && this.autoSuggestHighlightSelectedAppearanceHolder.ShouldSerialize();
        }

        /// <summary>
        /// Resets the object to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAutoSuggestHighlightSelectedAppearance()
        {
            if (this.HasAutoSuggestHighlightSelectedAppearance)
            {
                this.autoSuggestHighlightSelectedAppearanceHolder.Reset();
                base.NotifyPropChange(ValueListPropIds.AutoSuggestHighlightSelectedAppearance);
            }
        }
        #endregion //AutoSuggestHighlightSelectedAppearance
        #endregion // AutoSuggestHighlightAppearance

        private AppearanceHolder autoSuggestHighlightAppearanceHolder = null;
        private AppearanceHolder autoSuggestHighlightSelectedAppearanceHolder = null;

        /// <summary>
        /// This method will set the <see cref="Infragistics.Win.ValueList"/> provides the <see cref="Infragistics.Win.ValueList.DropDown">dropdown 
        /// list portion</see> of the control with a <see cref="Infragistics.Win.ValueList.Owner">ValueListOwner</see> its highlight item.
        /// </summary>
        /// <param name="index">Specifies index of ValueListItem to be highlighted.</param>
        /// <param name="valueListDropDownAction">A <see cref="Infragistics.Win.ValueListDropDownAction"/>used to specify how Drop down should scroll to bring the item specified by <paramref name="index"/> into view.</param>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetDropDownHighlightItem(int index, ValueListDropDownAction valueListDropDownAction)
        {
            ValueListDropDown dropDown = this.DropDown;
            if (dropDown != null)
            {
                dropDown.HighlightItemIndex = index;
                dropDown.BringItemIntoView(index, valueListDropDownAction);
            } 
        }
    }
}
