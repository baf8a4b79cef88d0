using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Reflection;
using System.Globalization;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    #region ListTool

	/// <summary>
	/// Represents a list box on toolbars and menus. This class cannot be inherited.
	/// </summary>
	/// <seealso cref="ListTool.DisplayCheckmark"/>
	/// <seealso cref="ListTool.ListToolItems"/>
	/// <seealso cref="ListToolItem"/>
	[Serializable()]
	[TypeConverter(typeof(ListTool.ListToolConverter))]
	public class ListTool : ToolBase, ISerializable
	{
        #region TypeConverter

		/// <summary>
		/// Provides a custom type converter, which is used at design time to dynamically generate source code.
		/// </summary>
		public class ListToolConverter : ExpandableObjectConverter
		{
			/// <summary>
            /// Determines whether this converter can convert an object of the given type to the type of this converter, using the specified context.
			/// </summary>
            /// <param name="context">Describes the context information of a type.</param>
            /// <param name="destinationType">A <see cref="System.Type"/> that represents the type you wish to convert to.</param>
			/// <returns>Returns true if this converter can perform the conversion; otherwise, false.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}
			/// <summary>
            /// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
            /// <param name="context">Describes the context information of a type.</param>
            /// <param name="culture">The <see cref="System.Globalization.CultureInfo"/> to use as the current culture.</param>
            /// <param name="value">The <see cref="System.Object"/> to convert.</param>
            /// <param name="destinationType">A <see cref="System.Type"/>  that represents the type you wish to convert to.</param>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
                    // The designer recreates the tool through its single-string constructor,
                    // passing only the Key. The other properties are written separately.
                    ConstructorInfo info = typeof(ListTool).GetConstructor(new Type[] { typeof(string) });
                    ListTool listTool = (ListTool)value;

					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info, new object[] { listTool.Key }, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion //ListToolConverter

        #region ListToolItemAccessibleObject

        /// <summary>
        /// Defines the base AccessibleObject for <see cref="ListTool"/>
        /// </summary>
        public class ListToolItemAccessibleObject : AccessibleObjectWrapper
        {
            #region Member Variables

            private ListTool    tool;
            private int         itemIndex;

            #endregion //Member Variables

            #region Constructor

            /// <summary>
            /// ListToolItemAccessibleObject constructor
            /// </summary>
            public ListToolItemAccessibleObject(ListTool tool, int itemIndex)
            {
                this.tool = tool;
                this.itemIndex = itemIndex;
            }

            #endregion //Constructor

            #region Base Class Overrides

            #region Bounds

            /// <summary>
            /// Gets the bounds for the child object in screen coordinates.
            /// </summary>
            public override Rectangle Bounds
            {
                get
                {
                    UIElement uiManaged = tool.UIElement;
                    
                    if (null == uiManaged)
                        return Rectangle.Empty;
                    
                    Rectangle bounds = uiManaged.Rect;

                    // The element for this item is found by scanning the sibling menu rows of the
                    // same logical tool for the matching item index. If none matches, the whole
                    // tool's rectangle is used.
                    foreach ( UIElement element in uiManaged.Parent.ChildElements )
                    {
                        PopupMenuItemUIElement menuItemUIElement = element as PopupMenuItemUIElement;
                        
                        if ( menuItemUIElement != null 
                            && menuItemUIElement.MenuItem is ListToolMenuItem
                            && tool.IsSameLogicalTool(menuItemUIElement.MenuItem.Tool.UnderlyingTool) )
                        {
                            ListToolMenuItem listToolMenuItem = menuItemUIElement.MenuItem as ListToolMenuItem;

                            if ( listToolMenuItem.ListToolItemIndex == itemIndex )
                            {
                                bounds = menuItemUIElement.Rect;
                                break;                                
                            }
                        }
                    }

                    if (bounds.IsEmpty)
                        return bounds;

                    // The rectangle conversion is guarded because the control may not be in a
                    // state where it can map coordinates.
                    try
                    {
                        return uiManaged.Control.RectangleToScreen(bounds);
                    }
                    catch
                    {
                        // Sometimes the control passed back is not in the expected state.
                        return Rectangle.Empty;
                    }
                }
            }
            #endregion //Bounds

            #region DefaultAction

            /// <summary>
            /// Gets or sets the accessible object's default action.
            /// </summary>
            public override string DefaultAction
            {
                get
                {
                    return SR.GetString("DefaultAction_Item_On_Menu");
                }
            }
            #endregion //DefaultAction

            #region Description
            
            /// <summary>
            /// Gets the accessible object's description.
            /// </summary>
            public override string Description
            {
                get
                {
                    // No description available
                    return null;
                }
            }
            #endregion //Description

            #region DoDefaultAction

            /// <summary>
            /// Selects the item in the list.
            /// </summary>
            public override void DoDefaultAction()
            {
                tool.DoDefaultActionForItem(itemIndex);
            }
            #endregion //DoDefaultAction

            #region GetChild

            /// <summary>
            /// Retrieves the child object at the given index
            /// </summary>
            /// <param name="index">The index of the child.</param>
            public override AccessibleObject GetChild(int index)
            {
                // We have no child controls
                return null;
            }
            #endregion //GetChild

            #region GetChildCount

            /// <summary>
            /// Retrieves the child count for this instance.
            /// </summary>
            public override int GetChildCount()
            {
                // We have no child controls
                return 0;
            }
            #endregion //GetChildCount

            #region GetFocused

            /// <summary>
            /// Retrieves the child object that currently has the focus.
            /// </summary>
            public override AccessibleObject GetFocused()
            {
                AccessibleObject child = Parent.GetFocused();

                // This object reports focus only when the parent's focused child is itself.
                if ( child == AccessibleObject )
                    return AccessibleObject;    
        
                return null;
            }
            #endregion //GetFocused

            #region GetMarshallingControl

            /// <summary>
            /// Returns the current container.
            /// </summary>
            protected override Control GetMarshallingControl()
            {
                UltraToolbarsManager tBarsManager = tool.ToolbarsManagerInControl;
                
                if (null == tBarsManager)
                    return null;

                return tBarsManager.DockWithinContainer;
            }
            #endregion //GetMarshallingControl

            #region GetSelected


            /// <summary>
            /// Retrieves the child object that is currently selected.
            /// </summary>
            public override AccessibleObject GetSelected()
            {
                return GetFocused();
            }
            #endregion //GetSelected

            #region HitTest

            /// <summary>
            /// Retrieves the child object at the specified screen coordinates.
            /// </summary>
            /// <param name="x">The horizontal coordinate.</param>
            /// <param name="y">The vertical coordinate.</param>
            public override AccessibleObject HitTest(int x, int y)
            {
                return base.HitTest (x,y);
            }
            #endregion //HitTest

            #region KeyboardShortcut

            /// <summary>
            /// Gets the object's keyboard shortcut.
            /// </summary>
            public override string KeyboardShortcut
            {
                get
                {
                    // The shortcut is the first mnemonic character in the item text. When there is
                    // none, null is returned.
                    char mnemonic = Utilities.GetFirstMnemonicChar( tool.GetItemText(itemIndex) );

                    if ( mnemonic == default(char) )
                        return null;

                    return new string(mnemonic,1);
                }
            }
            #endregion //KeyboardShortcut

            #region Name

            /// <summary>
            /// Gets/Sets the name of the accessible object.
            /// </summary>
            public override string Name
            {
                get
                {
                    string graphicalObject = base.Name;

                    // A name set explicitly takes precedence over the item text with its mnemonics
                    // removed.
                    if ( graphicalObject != null && graphicalObject.Length > 0 )
                        return graphicalObject;

                    return Utilities.StripMnemonics( tool.GetItemText(itemIndex) );
                }
                set
                {
                    base.Name = value;
                }
            }
            #endregion //Name
            
            #region Navigate
            
            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
            /// <param name="navdir">One of the <see cref="AccessibleNavigation"/> enumeration values.</param>
            public override AccessibleObject Navigate(AccessibleNavigation navdir)
            {
                switch (navdir)
                {
                    // Down and Up are treated as Next and Previous. Both jump to the shared
                    // handler once navdir has been rewritten, so the direction is kept.
                    case AccessibleNavigation.Down:	    // nothing directly below
                        navdir = AccessibleNavigation.Next;
                        goto case AccessibleNavigation.Next;

                    case AccessibleNavigation.Up:		    // nothing directly up
                        navdir = AccessibleNavigation.Previous;
                        goto case AccessibleNavigation.Next;

                    case AccessibleNavigation.Next:		// forward
                    case AccessibleNavigation.Previous:	// backward
                        
                        UIElement uiManaged = tool.UIElement;
                        
                        if (null == uiManaged)
                            return null;
                        
                        bool foundItem = false;
                        ListToolMenuItem previousListToolMenuItem = null;
                        ListToolMenuItem foundListToolMenuItem  = null;

                        // Lookup all the child element
                        foreach ( UIElement element in uiManaged.Parent.ChildElements )
                        {
                            PopupMenuItemUIElement menuItemUIElement = element as PopupMenuItemUIElement;
                            
                            if ( menuItemUIElement != null 
                                && menuItemUIElement.MenuItem is ListToolMenuItem
                                && tool.IsSameLogicalTool(menuItemUIElement.MenuItem.Tool.UnderlyingTool) )
                            {
                                ListToolMenuItem listToolMenuItem = menuItemUIElement.MenuItem as ListToolMenuItem;

                                // Get the item at the specified index
                                if ( listToolMenuItem.ListToolItemIndex == itemIndex )
                                {
                                    // Previous returns the entry seen just before this one. If
                                    // this is the first entry, nothing is returned.
                                    if ( navdir == AccessibleNavigation.Previous &&
                                         previousListToolMenuItem != null )
                                    {
                                        foundListToolMenuItem = previousListToolMenuItem;
                                        break;
                                    }

                                    foundItem = true;
                                }
                                else
                                {
                                    // Next returns the first entry of the same tool after this
                                    // one.
                                    if ( foundItem && navdir == AccessibleNavigation.Next )
                                    {
                                        foundListToolMenuItem = listToolMenuItem;
                                        break;
                                    }

                                    previousListToolMenuItem = listToolMenuItem;
                                }
                            }
                        }

                        if ( foundListToolMenuItem != null )
                        {
                            // Only the item index is stored on the menu item, so it has to be
                            // converted back to a child position before the accessible child can
                            // be fetched.
                            int childIndex = tool.GetAccessibleIndex(foundListToolMenuItem.ListToolItemIndex);
                            if ( childIndex >= 0 )
                                return tool.GetAccessibleChild(childIndex);
                        }

                        return null;
                        
                    default:
                        return null;
                }
            }
            #endregion //Navigate

            #region Parent

            /// <summary>
            /// Gets the parent of the accessible object.
            /// </summary>
            public override AccessibleObject Parent
            {
                get
                {
                    return tool.AccessibilityObject;
                }
            }
            #endregion //Parent

            #region Role

            /// <summary>
            /// Gets the role of this accessible object.
            /// </summary>
            public override AccessibleRole Role
            {
                get
                {
                    return AccessibleRole.ListItem;
                }
            }
            #endregion //Role

            #region Select

            /// <summary>
            /// Modifies the selection or moves the keyboard focus of the accessible object
            /// </summary>
            /// <param name="flags">One of the <see cref="AccessibleSelection"/> values, which individually specify the selection and focus actions to apply to the object.</param>
            public override void Select(AccessibleSelection flags)
            {
                MenuAgentBase menuAgent = null;

                // Selection changes only while the owning menu is open. Other owners ignore the
                // request.
                if (tool.OwnerIsMenuInternal )
                {
                    if ( !tool.OwningMenuInternal.IsMenuAgentCreated || !tool.OwningMenuInternal.IsOpen )
                        return;
                    
                    menuAgent = tool.OwningMenuInternal.MenuAgent;
                }
                else if (tool.OwnerIsApplicationMenuArea)
                {
                    if ( !tool.OwningApplicationMenuArea.ApplicationMenu.IsOpen )
                        return;

                    menuAgent = tool.OwningApplicationMenuArea.ApplicationMenu.MenuAgent;
                }
                else
                {
                    return;
                }

                ListToolMenuItem activeListToolMenuItem = menuAgent.ActiveMenuItem as ListToolMenuItem;

                // Any flag that takes focus or adds to the selection activates the entry.
                // RemoveSelection deactivates it only if it is the active one.
                if ( (flags & (AccessibleSelection.TakeFocus | AccessibleSelection.TakeSelection | AccessibleSelection.ExtendSelection | AccessibleSelection.AddSelection))  != 0 )
                {
                    // Activating the entry that is already active would do nothing, so the method
                    // returns early.
                    if ( activeListToolMenuItem != null 
                        && activeListToolMenuItem.ListToolItemIndex == itemIndex )
                    {
                        return;
                    }
                    foreach (ListToolMenuItem menuItem in menuAgent.GetMenuItems(this.Tool))
                    {
                        if (menuItem.ListToolItemIndex == itemIndex)
                        {
                            // Disabled entries cannot take focus. Before activating an entry, any
                            // open submenus are closed.
                            if (menuItem.Enabled)
                            {
                                menuAgent.CloseOpenSubmenuTools(null, false);
                                
                                menuItem.Activate();
                            }
                            break;
                        }
                    }
                }
                else if ((flags & AccessibleSelection.RemoveSelection) != 0 &&
                         activeListToolMenuItem != null && 
                         activeListToolMenuItem.ListToolItemIndex == itemIndex)
                {
                    menuAgent.CloseOpenSubmenuTools(null, false);
                    activeListToolMenuItem.Deactivate();
                }
            }
            #endregion //Select
            
            #region State

            /// <summary>
            /// Gets the state of this accessible object.
            /// </summary>
            public override AccessibleStates State
            {
                get
                {
                    AccessibleStates state = AccessibleStates.Selectable;

                    // The selected item is reported as both Selected and Checked, whether or not a
                    // checkmark is drawn.
                    if ( tool.SelectedItemIndex == itemIndex )
                        state |= AccessibleStates.Selected | AccessibleStates.Checked;
                    
                    return state;
                }
            }

            #endregion //State

            #region Tool

            internal ListTool Tool
            {
                get { return tool; }
            }
            #endregion //Tool

            #region ItemIndex
            
            internal int ItemIndex
            {
                get { return itemIndex; }
            }
            #endregion //ItemIndex
            
            #endregion //Base Class Overrides

        }
        #endregion //ListToolItemAccessibleObject

        #region Instance variables

        private ListTool.ListToolExtraSharedProps   serializedProps;				        // used only for deserialized instances of ListTool
        
        private int                                 commandsAddedToAgent;
        private int                                 itemsAddedToAgent;
        private bool                                moreToolsItemAddedToAgent;
        private AccessibleObject                    moreToolsAccessibleObject;
        private AccessibleObject[]                  commandAccessibleObjects;
        /// <summary>
        /// -1 means no item is being resolved.
        /// </summary>
        private int                                 itemToResolve = -1;
        private int[]                               commandsAddedIndices;
        #endregion //Instance variables

        #region Constructor

		/// <summary>
		/// Initializes a new <see cref="ListTool"/>
		/// </summary>
		/// <param name="key">The unique key that identifies this tool within its ToolsCollection.</param>
		public ListTool(string key) : base(key)
		{
		}
		#endregion //Constructor

        #region ISerializable.GetObjectData

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
		#endregion //ISerializable.GetObjectData

		#region Deserialization Constructor

		/// <summary>
		/// Called during deserialization to initialize a new <see cref="ListTool"/> from the application state is restored from.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected ListTool(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// Iterate through the serialized entries and process as necessary
			foreach (SerializationEntry entry in info)
			{
				// Each setting is stored in SerializedProps rather than applied directly, because
				// ExtraSharedProps needs a parent collection. Initialize applies these values
				// later. Unknown entries are ignored.
				switch (entry.Name)
				{
					case "ListToolItems":
						SerializedProps.listToolItems = (ListToolItemsCollection)Utils.DeserializeProperty(entry, typeof(ListToolItemsCollection), null);
						break;
					case "MaxItemsToDisplay":
                        // When conversion fails, the current value is passed as the fallback.
                        SerializedProps.maxItemsToDisplay = (int)Utils.DeserializeProperty(entry, typeof(int), this.MaxItemsToDisplay);
						break;
					case "MoreItemsText":
						SerializedProps.moreItemsText = (string)Utils.DeserializeProperty(entry, typeof(string), this.MoreItemsText);
						break;
					case "DisplayCheckmark":
						SerializedProps.displayCheckmark = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.DisplayCheckmark);
						break;
				}
			}
		}
        #endregion //Deserialization Constructor

        #region Public Properties

        #region DisplayCheckMark

		/// <summary>
		/// Indicates whether a checkmark can be displayed next to the <see cref="ListToolItem"/> whose <see cref="SelectedItemIndex"/> value equals the index of the <see cref="ListToolItem"/>.
		/// </summary>
		/// <remarks>
		/// <para>The <b>DisplayCheckmark</b> property is used to indicate whether to display a checkmark next to the currently selected <b>ListToolItem</b>, the index of which is specified by the <see cref="SelectedItemIndex"/> property.</para>
		/// </remarks>
		/// <seealso cref="DisplayCheckmark"/>
		/// <seealso cref="SelectedItemIndex"/>
		/// <seealso cref="ListToolItem"/>
		/// <seealso cref="ListTool"/>
		[LocalizedDescription("LD_ListTool_P_DisplayCheckmark")]
		[LocalizedCategory("LC_Appearance")]
		public bool DisplayCheckmark
		{
			get { return this.ExtraSharedProps.DisplayCheckmark; }
			set { this.ExtraSharedProps.DisplayCheckmark = value; }
		}

		#region ShouldSerializeDisplayCheckmark

		/// <summary>
		/// Indicates whether the <see cref="DisplayCheckmark"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDisplayCheckmark()
		{
			// Only a root tool persists this setting, and only when it differs from its default of
			// true.
			return this.IsRootTool &&
				false == this.DisplayCheckmark;
		}
		#endregion //ShouldSerializeDisplayCheckmark

		#region ResetDisplayCheckmark

		/// <summary>
		/// Resets the <see cref="DisplayCheckmark"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDisplayCheckmark()
		{
			this.DisplayCheckmark = true;
		}
		#endregion //ResetDisplayCheckmark

        #endregion //DisplayCheckMark

        #region ListToolItems

		/// <summary>
		/// Returns the <see cref="ListToolItemsCollection"/> associated with this <see cref="ListTool"/>.
		/// </summary>
		/// <remarks>
		/// <para>The <see cref="ListToolItemsCollection"/> collection represents the items this tool will be displayed.</para>
		/// </remarks>
		/// <seealso cref="ListTool"/>
		/// <seealso cref="ListToolItem"/>
		/// <seealso cref="ListToolItemsCollection"/>
		/// <seealso cref="DisplayCheckmark"/>
		/// <seealso cref="MaxItemsToDisplay"/>
		/// <seealso cref="MoreItemsText"/>
		/// <seealso cref="SelectedItemIndex"/>
		[LocalizedDescription("LD_ListTool_P_ListToolItems")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ListToolItemsCollection ListToolItems
		{
			get { return this.ExtraSharedProps.ListToolItems; }
		}

		#region ShouldSerializeListToolItems

		/// <summary>
		/// Indicates whether the <see cref="ListToolItems"/> property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeListToolItems()
		{
			ListToolItemsCollection listToolCollection = this.ExtraSharedProps.listToolItems;
			return null != listToolCollection && listToolCollection.Count > 0;
		}
		#endregion //ShouldSerializeListToolItems

		#region ResetListToolItems

		/// <summary>
		/// Clears the items in the <see cref="ListToolItems"/> collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetListToolItems()
		{
            this.VerifyCanBeModified();

			this.ExtraSharedProps.ListToolItems.Clear();
		}
		#endregion //ResetListToolItems

        #endregion //ListToolItems

        #region ListToolItemsInternal

		/// <summary>
		/// Used internally only.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ListToolItemsCollection ListToolItemsInternal
		{
			get
			{
				// While serializing, this returns null when there is nothing to persist, so the
				// designer writes no content for the items.
				if (this.IsSerializing && !this.ShouldSerializeListToolItemsInternal())
					return null;

				return this.ListToolItems;
			}
		}

		#region ShouldSerializeListToolItemsInternal

		/// <summary>
		/// Indicates whether the <see cref="ListToolItemsInternal"/> property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeListToolItemsInternal()
		{
			return this.IsRootTool && this.ShouldSerializeListToolItems();
		}
		#endregion //ShouldSerializeListToolItemsInternal

        #endregion //ListToolItemsInternal

        #region MaxItemsToDisplay

		/// <summary>
		/// Gets/sets the maximum number of items at any given time.
		/// </summary>
		/// <remarks>
		/// <para>Used to display all or a number of the items in the <see cref="ListToolItemsCollection"/> collection for this <see cref="ListTool"/>. If set to zero all items are displayed.</para>
		/// </remarks>
		/// <seealso cref="ListTool"/>
		/// <seealso cref="ListToolItem"/>
		/// <seealso cref="ListToolItemsCollection"/>
		/// <seealso cref="DisplayCheckmark"/>
		/// <seealso cref="MoreItemsText"/>
		/// <seealso cref="SelectedItemIndex"/>
		[LocalizedDescription("LD_ListTool_P_MaxItemsToDisplay")]
		[LocalizedCategory("LC_Appearance")]
		public int MaxItemsToDisplay
		{
			get { return this.ExtraSharedProps.MaxItemsToDisplay; }
			set { this.ExtraSharedProps.MaxItemsToDisplay = value; }
		}

		#region ShouldSerializeMaxItemsToDisplay

		/// <summary>
		/// Indicates whether the <see cref="MaxItemsToDisplay"/> property should be persisted.
		/// </summary>
		protected bool ShouldSerializeMaxItemsToDisplay()
		{
			// Zero is the default and means every item is shown. So only a root tool with a
			// nonzero value is persisted.
			return this.IsRootTool && 0 != this.MaxItemsToDisplay;
		}
		#endregion //ShouldSerializeMaxItemsToDisplay

		#region ResetMaxItemsToDisplay

		/// <summary>
		/// Resets the <see cref="MaxItemsToDisplay"/> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaxItemsToDisplay()
		{
			this.MaxItemsToDisplay = 0;
		}
		#endregion //ResetMaxItemsToDisplay

		#endregion //MaxItemsToDisplay

        #region MoreItemsText

		/// <summary>
		/// Text to be shown to allow access to additional items when <see cref="MaxItemsToDisplay"/> is less than number of <see cref="ListToolItem"/> objects in the <see cref="ListToolItemsCollection"/> collection.
		/// </summary>
		/// <remarks>
		/// <para>The <b>MoreItemsText</b> is the text that appears as a menu item which a user can click to display a dialog containing a complete list of items.</para>
		/// </remarks>
		/// <seealso cref="ListTool"/>
		/// <seealso cref="ListToolItem"/>
		/// <seealso cref="ListToolItemsCollection"/>
		/// <seealso cref="MaxItemsToDisplay"/>
		[LocalizedDescription("LD_ListTool_P_MoreItemsText")]
		[LocalizedCategory("LC_Data")]
		public string MoreItemsText
		{
			get {  return this.ExtraSharedProps.MoreItemsText; }
			set {  this.ExtraSharedProps.MoreItemsText = value; }
		}

		#region ShouldSerialize/Reset MoreItemsText

		/// <summary>
		/// Indicates whether the <see cref="MoreItemsText"/> property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMoreItemsText() { return this.IsRootTool && this.MoreItemsText != this.DefaultMoreItemsText; }

		/// <summary>
		/// Resets the <see cref="MoreItemsText"/> 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMoreItemsText() { this.MoreItemsText = this.DefaultMoreItemsText; }

		#endregion //ShouldSerialize/Reset MoreItemsText

		#endregion //MoreItemsText

        #region SelectedItem

		/// <summary>
		/// Gets the <see cref="ListToolItem"/> object whose index matches the <see cref="SelectedItemIndex"/>.
		/// </summary>
		/// <remarks>
		/// <para>Used to access the selected item in the <see cref="ListToolItemsCollection"/> collection. Setting this property will also change the value for the <see cref="SelectedItemIndex"/> property.</para>
		/// </remarks>
		/// <seealso cref="ListTool"/>
		/// <seealso cref="ListToolItem"/>
		/// <seealso cref="ListToolItemsCollection"/>
		/// <seealso cref="SelectedItemIndex"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ListToolItem SelectedItem
		{
			get
			{
                int selectedIndex = this.SelectedItemIndex;

				// A selected index outside the current items is reset to -1 as a side effect of
				// reading this property. Because of that, SelectedItem can change
				// SelectedItemIndex.
				if (selectedIndex > -1 && selectedIndex < this.ListToolItems.Count)
					return this.ListToolItems[selectedIndex];

                // This goes through SetSelectedItemIndex. With checkmarks shown, a selected index
                // that is already -1 would toggle, so -1 is written again instead of being left
                // alone.
                this.SelectedItemIndex = -1;
                return null;				
			}
		}
		#endregion //SelectedItem

        #region SelectedItemIndex

		/// <summary>
		/// Gets/sets the index of the <see cref="ListToolItem"/> whose item is selected.
		/// </summary>
		/// <remarks>
		/// <para>Used to access the selected item in the <see cref="ListToolItemsCollection"/> collection. Setting this property will also change the value for the <see cref="SelectedItem"/> property.</para>
		/// </remarks>
		/// <seealso cref="ListTool"/>
		/// <seealso cref="ListToolItem"/>
		/// <seealso cref="ListToolItemsCollection"/>
		/// <seealso cref="SelectedItem"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual int SelectedItemIndex
		{
			get 
            {
                return this.ExtraSharedProps.SelectedItemIndex;
            }

            set 
            {
                this.SetSelectedItemIndex(value, true);
            }
		}
		#endregion //SelectedItemIndex

        #endregion //Public Properties

        #region Protected Properties

        #region DefaultMoreItemsText

		/// <summary>
		/// Returns the default value of the <see cref="MoreItemsText"/> property.
		/// </summary>
		protected internal virtual string DefaultMoreItemsText	{ get { return SR.GetString("MoreItemsPrompt"); } }

		#endregion //DefaultMoreItemsText

        #region IsListItemsCollectionReadOnly
		
        /// <summary>
        /// Indicates whether the collection of menu items is static and associated with the tool.
        /// </summary>
		protected internal virtual bool IsListItemsCollectionReadOnly	{ get { return false; } }

		#endregion //IsListItemsCollectionReadOnly

        #region SerializedProps
		private ListTool.ListToolExtraSharedProps SerializedProps
        {
            get
            {
                if (this.serializedProps == null)
					this.serializedProps = new ListTool.ListToolExtraSharedProps(this);

                return this.serializedProps;                
            }
        }
        #endregion //SerializedProps

        #endregion //Protected Properties

        #region Base Class Overrides

        #region Reset

        /// <summary>
		/// Resets the properties of the tool to default values.
		/// </summary>
		/// <seealso cref="ToolBase.Reset"/>
		public override void Reset()
		{
			base.Reset();

            // ResetDisplayCheckmark is not called here, so the checkmark setting survives a Reset.
            this.ResetListToolItems();
			this.ResetMaxItemsToDisplay();
			this.ResetMoreItemsText();

		}
        #endregion //Reset

        #region ResolveAppearance

		/// <summary>
		/// Resolves the appearance based on its current state
		/// </summary>
		/// <param name="listItemIndex">>Index of the list item to resolve against for the list item</param>
		/// <param name="appearance">Structure to populate with the resolved appearance (ref)</param>
		/// <param name="requestedProps">Flags specifying which properties to resolve (ref)</param>
		/// <param name="drawAsActive">Specifies whether the UIElement to associate with the resolution context is active</param>
		/// <param name="drawAsPressed">Specifies whether the UIElement to associate with the resolution context is pressed</param>
		public void ResolveAppearance(int listItemIndex, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive, bool drawAsPressed)
        {
            // itemToResolve carries the item index into ResolveAppearancePhase and
            // ResolveAppearancePhaseDefaults. It is reset to -1 afterwards, so resolving for the
            // tool itself applies no item appearance.
            this.itemToResolve = listItemIndex;

            this.ResolveAppearance(ref appearance, ref requestedProps, drawAsActive, drawAsPressed);

            this.itemToResolve = -1;
        }
		#endregion //ResolveAppearance

        #region AddListItemsToAgent
		internal void AddListItemsToAgent( MenuAgentBase menuAgent, ToolBase toolInMenu, bool isTabbedMdi )
		{
			if ( menuAgent == null )
				return;
            AddListItemsToAgent( menuAgent.MenuItems, toolInMenu, isTabbedMdi );
		}

		// n.b. isTabbedMdi is false if tool is not an MdiWindowList tool
        internal void AddListItemsToAgent( MenuItemsCollection menuItems, 
                                           ToolBase toolInMenu, 
                                           bool isTabbedMdi)
        {
            MenuItemBase itemAdded = null;

            // These counters are reset at the start of every fill. The accessibility code reads
            // them afterwards, so they describe only the most recent menu that was built.
            this.moreToolsItemAddedToAgent = false;
            this.commandsAddedToAgent = 0;
            this.itemsAddedToAgent = 0;

            // Window commands are added before the list items. The accessible index arithmetic
            // depends on this order.
            if (this is MdiWindowListTool)
            {
                MdiWindowListTool mdiList = this as MdiWindowListTool;

                // refresh the window list first
                mdiList.RefreshWindowList();

                // In tabbed MDI mode, only the close-windows command is offered. The arrange,
                // cascade, tile and minimize commands are skipped.
                if (!isTabbedMdi)
                {
                    if (mdiList.DisplayArrangeIconsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                        mdiList.DisplayArrangeIconsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
                    {
                        AddCommandToAgentHelper(menuItems, toolInMenu, ListToolMenuItem.ARRANGEICONS_ENTRY);
                    }
                }

                if (!isTabbedMdi)
                {
                    if (mdiList.DisplayCascadeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                        mdiList.DisplayCascadeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
                    {
                        AddCommandToAgentHelper(menuItems, toolInMenu, ListToolMenuItem.CASCADE_ENTRY);
                    }
                }

                if (mdiList.DisplayCloseWindowsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                    mdiList.DisplayCloseWindowsCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
                {
                    AddCommandToAgentHelper(menuItems, toolInMenu, ListToolMenuItem.CLOSEWINDOWS_ENTRY);
                }

                if (!isTabbedMdi)
                {
                    if (mdiList.DisplayTileHorizontalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                        mdiList.DisplayTileHorizontalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
                    {
                        AddCommandToAgentHelper(menuItems, toolInMenu, ListToolMenuItem.TILEHORIZONTAL_ENTRY);
                    }
                }

                if (!isTabbedMdi)
                {
                    if (mdiList.DisplayTileVerticalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                        mdiList.DisplayTileVerticalCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
                    {
                        AddCommandToAgentHelper(menuItems, toolInMenu, ListToolMenuItem.TILEVERTICAL_ENTRY);
                    }
                }

                if (!isTabbedMdi)
                {
                    if (mdiList.DisplayMinimizeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenu ||
                        mdiList.DisplayMinimizeCommand == MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog)
                    {
                        AddCommandToAgentHelper(menuItems, toolInMenu, ListToolMenuItem.MINIMIZE_ENTRY);
                    }
                }

            }

			// A MaxItemsToDisplay of zero means no limit. For example, with 10 items and a max of
			// 4, only items 0 to 3 are added, followed by the "more items" entry.
			int maxItemsToAdd = (this.MaxItemsToDisplay == 0) ? this.ListToolItems.Count : this.MaxItemsToDisplay;
			int itemsAdded = Math.Min(maxItemsToAdd, this.ListToolItems.Count);

			for (int itemSpot = 0; itemSpot < itemsAdded; itemSpot++)
			{
				itemAdded = new ListToolMenuItem(toolInMenu, itemSpot);
				menuItems.Add(itemAdded);

				this.itemsAddedToAgent++;
			}

			// The "more items" entry is added only when items were left out. Because it is always
			// added last, GetAccessibleChild can treat it as the final child.
			if (this.ListToolItems.Count > maxItemsToAdd)
			{
				itemAdded = new ListToolMenuItem( toolInMenu, ListToolMenuItem.MOREITEMS_ENTRY );
				menuItems.Add(itemAdded);
				this.moreToolsItemAddedToAgent= true;
			}
		}

        private void AddCommandToAgentHelper( MenuItemsCollection menuItems, ToolBase toolInMenu, int commandIndex )
        {
            MenuItemBase itemAdded = new ListToolMenuItem(toolInMenu, commandIndex);
            ((ListToolMenuItem)itemAdded).ForceFirstInGroup = 0 == commandsAddedToAgent && IsFirstInGroupResolved;
            menuItems.Add(itemAdded);

            // The array is created once with six slots, one per command. Those slots are cleared
            // whenever a new fill starts, which is when commandsAddedToAgent is zero. Otherwise
            // stale command indices from an earlier menu build would still be found by
            // GetAccessibleIndex.
            if ( commandsAddedIndices == null )
                commandsAddedIndices = new int[6];
            else if ( commandsAddedToAgent == 0)
            {
                for ( int i = 0; i < 6; i++ )
                    commandsAddedIndices[i] = 0;
            }

            // The position in this array is the order in which the command was added to the menu.
            // GetAccessibleIndex and GetAccessibleChild depend on that order to map between menu
            // position and command index.
            commandsAddedIndices[commandsAddedToAgent] = commandIndex;

            commandsAddedToAgent++;
        }


        #endregion //AddListItemsToAgent

        #region DoDefaultActionForItem
        internal virtual void DoDefaultActionForItem( int itemIndex)
		{
            // Non-negative values are list item indices, and out-of-range ones are ignored.
            // Negative values are MoreItems or window commands.
            if ( itemIndex >= 0 )
			{
				if ( itemIndex < this.ListToolItems.Count )
					this.SelectedItemIndex = itemIndex;
			}
			else if ( itemIndex == ListToolMenuItem.MOREITEMS_ENTRY )
			{
				CancelableToolEventArgs args = new CancelableToolEventArgs( this );
				this.ToolbarsManager.FireEvent( ToolbarEventIds.BeforeDisplayMoreItemsDialog, args );
				// The BeforeDisplayMoreItemsDialog handler can cancel the dialog.
				if ( args.Cancel == false )
				{
					// adjust the dialog based on the tool
					//
					if ( this.UnderlyingTool != null && this.UnderlyingTool is MdiWindowListTool )
					{
						MoreWindowsDialog dlgMoreWindows
							= new MoreWindowsDialog(this.ToolbarsManagerInControl, this.UnderlyingTool as MdiWindowListTool );

						dlgMoreWindows.StartPosition = FormStartPosition.CenterParent;
						dlgMoreWindows.ShowDialog( this.ToolbarsManagerInControl.FindContainer() );
						// An index of -1 means no window was chosen in the dialog.
						if ( dlgMoreWindows.IndexToActivate != -1 )
						{
							this.SelectedItemIndex = dlgMoreWindows.IndexToActivate;

							// Call the common default action routine passing down the index of the child host
							this.DoDefaultActionForItem(dlgMoreWindows.IndexToActivate);

						}
						// The dialog is disposed only when ShowDialog returns normally. An
						// exception would skip the Dispose call.
						dlgMoreWindows.Dispose();
						return;
					}

					MoreItemsDialog dialog = new MoreItemsDialog( this );

					dialog.StartPosition = FormStartPosition.CenterParent;
					dialog.ShowDialog( this.ToolbarsManagerInControl.FindContainer() );
					dialog.Dispose();
				}
			}
            else if ( this.UnderlyingTool is MdiWindowListTool)
            {
                MdiWindowListTool tool = this.UnderlyingTool as MdiWindowListTool;

                switch( itemIndex )
                {
                    case ListToolMenuItem.MINIMIZE_ENTRY:
                        tool.MinimizeAllWindows();
                        break;
                    case ListToolMenuItem.CLOSEWINDOWS_ENTRY:
                        tool.CloseAllWindows();
                        break;
                    case ListToolMenuItem.ARRANGEICONS_ENTRY:
                        tool.ArrangeIcons();
                        break;
                    case ListToolMenuItem.CASCADE_ENTRY:
                        tool.CascadeWindows();
                        break;
                    case ListToolMenuItem.TILEHORIZONTAL_ENTRY:
                        tool.TileWindowsHorizontally();
                        break;
                    case ListToolMenuItem.TILEVERTICAL_ENTRY:
                        tool.TileWindowsVertically();
                        break;
                    default:
                        return;
                }
            }
		}
		#endregion //DoDefaultActionForItem

        #region GetAccessibleIndex
        
        /// <summary>
        /// Converts a list item or command index into its position among the accessible children.
        /// The order is commands first, then the visible list items, then the "more items" entry.
        /// For example, with 2 commands and 5 items shown, item 3 maps to 5 and MoreItems maps to
        /// 7.
        /// </summary>
        internal int GetAccessibleIndex(int listItemIndex)
        {
            if ( listItemIndex >= 0 )
                return listItemIndex + this.commandsAddedToAgent;
        
			if ( listItemIndex == ListToolMenuItem.MOREITEMS_ENTRY )
                return this.commandsAddedToAgent + this.itemsAddedToAgent;

            // A command index that is not found falls back to 0, which is the first child.
            if ( this.commandsAddedIndices == null )
                return 0;

            for ( int i = 0; i < this.commandsAddedIndices.Length; i++ )
            {
                if ( this.commandsAddedIndices[i] == listItemIndex )
                    return i;
            }

            return 0;
        }
        #endregion //GetAccessibleIndex

        #region GetItemText

		internal string GetItemText( int itemIndex )
		{
            if ( itemIndex >= 0 )
			{
				if (itemIndex < this.ListToolItems.Count)
					return this.ListToolItems[itemIndex].Text;

				return string.Empty;
			}

            switch( itemIndex)
            {
                case ListToolMenuItem.MINIMIZE_ENTRY:
                    return SR.GetString("MdiCommandMinimizeWindows");
                case ListToolMenuItem.TILEVERTICAL_ENTRY:
                    return SR.GetString("MdiCommandTileVertical");
                case ListToolMenuItem.TILEHORIZONTAL_ENTRY:
                    return SR.GetString("MdiCommandTileHorizontal");
                case ListToolMenuItem.CLOSEWINDOWS_ENTRY:
                    return SR.GetString("MdiCommandCloseWindows");
                case ListToolMenuItem.ARRANGEICONS_ENTRY:
                    return SR.GetString("MdiCommandArrangeIcons");
                case ListToolMenuItem.CASCADE_ENTRY:
                    return SR.GetString("MdiCommandCascade");
                case ListToolMenuItem.MOREITEMS_ENTRY:
                    return this.MoreItemsText;
                default:
                    return string.Empty;
            }
		}
		#endregion //GetItemText

        #region IsDisplayed

		/// <summary>
		/// Determines whether the specified <see cref="ListToolItem"/> is displayed on its associated <see cref="ListTool"/> object.
		/// </summary>
		/// <param name="listToolItem"><see cref="ListToolItem"/> to examine.</param>
		/// <seealso cref="ListTool"/>
		/// <seealso cref="ListToolItem"/>
		/// <seealso cref="ListToolItemsCollection"/>
		/// <seealso cref="MaxItemsToDisplay"/>
		internal bool IsDisplayed(ListToolItem listToolItem)
		{
			int itemIndex = this.ListToolItems.IndexOf(listToolItem);

			if ( itemIndex < 0 )
				return false;

			// Items beyond the MaxItemsToDisplay limit are never on the menu, so the search for an
			// element can be skipped.
			if ( this.MaxItemsToDisplay != 0 && 
				this.MaxItemsToDisplay <= itemIndex)
			{
				return false;
			}

            UIElement uiElement = this.GetUIElementForItem(listToolItem);

            if (uiElement == null)
                return false;

            // Backstage items are counted as displayed only if they are at least partly inside the
            // parent's client area. This takes the scroll offset of the display rectangle into
            // account.
            if ( this.ToolBeingDisplayed.IsOnBackStage )
            {	
                Control container = uiElement.Control;

                if ( container == null )
                    return false;

                Control parentControl = Utilities.GetParent(container);

                if ( parentControl == null )
                    return false;

                Rectangle bounds = uiElement.Rect;

                bounds.Offset(parentControl.DisplayRectangle.Location);

                return parentControl.ClientRectangle.IntersectsWith(bounds);
            }

            return true;
		}
		#endregion //IsDisplayed

        #region GetKeyTipLocation
        internal Point GetKeyTipLocation( ListToolItem listToolItem )
        {
            PopupMenuItemUIElement menuItemUIElement = this.GetUIElementForItem(listToolItem);
            return ListTool.GetKeyTipLocation(menuItemUIElement);
        }

        internal static Point GetKeyTipLocation(PopupMenuItemUIElement menuItemUIElement)
        {
            if (menuItemUIElement == null)
                return Point.Empty;

            Control container = menuItemUIElement.Control;

            // A disposed control cannot map coordinates to the screen, so Point.Empty is returned.
            if (container == null || container.Disposing || container.IsDisposed)
                return Point.Empty;

            Rectangle buttonRect;
            // The key tip is centred on the image when there is one, and on the whole item
            // otherwise. Both positions are in screen coordinates.
            Rectangle imageRect = menuItemUIElement.GetImageRect();

            if (imageRect.IsEmpty)
                buttonRect = container.RectangleToScreen(menuItemUIElement.Rect);
            else
                buttonRect = container.RectangleToScreen(imageRect);

            return new Point((buttonRect.Left + buttonRect.Right) / 2,
                (buttonRect.Top + buttonRect.Bottom) / 2);
        }
        #endregion //GetKeyTipLocation

        #region SetSelectedItem 

		/// <summary>
		/// Specifies the <see cref="ListToolItem"/> object to be selected.
		/// </summary>
		/// <param name="listToolItem">Specifies the <see cref="ListToolItem"/> object to be selected.</param>
		/// <remarks>
		/// <para>Used to access the selected item in the <see cref="ListToolItemsCollection"/> collection. Calling this method will also change the value for the <see cref="SelectedItemIndex"/> property.</para>
		/// </remarks>
		/// <seealso cref="ListTool"/>
		/// <seealso cref="ListToolItem"/>
		/// <seealso cref="ListToolItemsCollection"/>
		/// <seealso cref="SelectedItemIndex"/>
		internal void SetSelectedItem(ListToolItem listToolItem)
		{
			int index = this.ListToolItems.IndexOf( listToolItem );

			if ( index < 0 )
				return;

			this.SelectedItemIndex = index;
		}
		#endregion //SetSelectedItem

        #region SetSelectedItemIndex
        internal void SetSelectedItemIndex( int value, bool fireEvents )
        {
            // When checkmarks are shown, choosing the item that is already selected clears the
            // selection. This makes selection behave as a toggle. Without checkmarks, the value is
            // simply stored.
            if ( this.DisplayCheckmark )
            {
                if ( this.ExtraSharedProps.SelectedItemIndex == value )
                    this.ExtraSharedProps.SelectedItemIndex = -1;
                else
                    this.ExtraSharedProps.SelectedItemIndex = value;
            }
            else
                this.ExtraSharedProps.SelectedItemIndex = value;

            // The ToolClick event fires even when the toggle has just cleared the selection. It
            // fires only for an index within range, and only once the manager has been
            // initialized.
            if (fireEvents)
            {
                UltraToolbarsManager manager = this.ToolbarsManager;

                if (manager != null && manager.Initialized)
                {
                    if (value > -1 && value < this.ListToolItems.Count)
                    {
                        ToolClickEventArgs e = new ToolClickEventArgs(this, this.ListToolItems[value]);
                        manager.FireEvent(ToolbarEventIds.ToolClick, e);
                    }
                }
            }
        }
        #endregion //SetSelectedItemIndex

        #region GetUIElementForItem
			
        /// <summary>
        /// Look thru menuagent to get the UIElement associated with the listToolItem
        /// </summary>
        private PopupMenuItemUIElement GetUIElementForItem(ListToolItem listToolItem)
        {
            MenuAgentBase agent = null;
            ToolBase toolBeingDisplayed = this.ToolBeingDisplayed;

            // The menu agent is looked up through whichever kind of menu owns the tool. Any other
            // owner yields null.
            if (toolBeingDisplayed.OwnerIsMenuInternal )
                agent = toolBeingDisplayed.OwningMenuInternal.MenuAgent;
            else if (toolBeingDisplayed.OwnerIsApplicationMenuArea )
                agent = toolBeingDisplayed.OwningApplicationMenuArea.ApplicationMenu.MenuAgent;
            else if ( toolBeingDisplayed.OwnerIsApplicationMenu2010NavigationMenu )
                agent = toolBeingDisplayed.OwningApplicationMenu2010NavigationMenu.ApplicationMenu2010.MenuAgent;
            
            if ( agent == null )
                return null;

            MenuItemsCollection menuitems = agent.GetMenuItems(toolBeingDisplayed);

            if ( menuitems == null )
                return null;

            ListToolMenuItem listToolMenuItem = null;

            foreach (MenuItemBase menuitem in menuitems)
            {
                listToolMenuItem = menuitem as ListToolMenuItem;

                // The match is made on item identity, and only for entries created for the tool
                // being displayed. Command and "more items" entries have negative indices and are
                // skipped.
                if ( listToolMenuItem != null &&
                     listToolMenuItem.ListToolItemIndex >= 0 && 
                     listToolMenuItem.Tool == toolBeingDisplayed &&
                     this.ListToolItems[listToolMenuItem.ListToolItemIndex] == listToolItem )
                     break;

                listToolMenuItem = null;
            }

            if ( listToolMenuItem == null )
                return null;

            return listToolMenuItem.UIElement as PopupMenuItemUIElement;
        }
        #endregion //GetUIElementForItem

        #region AccessibleChildCount
        
        internal protected override int AccessibleChildCount
        {
            get
            { 
                int count = this.commandsAddedToAgent + this.itemsAddedToAgent;
                if ( this.moreToolsItemAddedToAgent)
                    count++;

                return count;
            }
        }
        #endregion //AccessibleChildCount

        #region AddMenuItems
        
        internal override void AddMenuItems(ToolBase tool, MenuItemsCollection menuItems, MenuItemBase[] oldMenuItems)
        {
            UltraToolbarsManager manager = tool.ToolbarsManager;

            // When there is no manager, or while customizing, the base behaviour adds the tool as
            // one entry and does not expand its items.
            if ( manager == null || 
                manager.Customizing )
            {
                base.AddMenuItems (tool, menuItems, oldMenuItems);
                return;
            }

            // The tabbed-MDI flag is passed as true only for window list tools.
            this.AddListItemsToAgent( menuItems, tool, this is MdiWindowListTool && manager.IsTabbedMdi );

        }
        #endregion //AddMenuItems

        #region Bounds
        
        /// <summary>
        /// Returns the Rectangle (relative to the screen) for the tool.
        /// </summary>
        public override Rectangle Bounds
        {
            get
            {
                UIElement uiManaged = this.UIElement;
                
                if (null == uiManaged)
                    return Rectangle.Empty;
                
                Rectangle bounds = uiManaged.Rect;

                // The tool's bounds are the union of all sibling elements whose context resolves
                // to this tool. In practice this is every menu row of the list.
                foreach ( UIElement element in uiManaged.Parent.ChildElements )
                {
                    if ( element != uiManaged )
                    {
                        ToolBase tool = element.GetContext(typeof(ToolBase), false) as ToolBase;

                        if ( tool != null && tool.UnderlyingTool == this)
                            bounds = Rectangle.Union(bounds, element.Rect);
                    }
                }

                if (bounds.IsEmpty)
                    return bounds;

                try
                {
                    return uiManaged.Control.RectangleToScreen(bounds);
                }
                catch
                {
                    // Sometimes the control passed back is not in the expected state.
                    return Rectangle.Empty;
                }
            }
        }
        #endregion //Bounds

        #region ButtonStyle
        internal override UIElementButtonStyle ButtonStyle
        {
            get
            {
                UltraToolbarsManager mgr = this.ToolbarsManager;
                if (mgr != null)
                {
                    switch (mgr.StyleResolved)
                    {
                        case ToolbarStyle.Office2007:
                            return UIElementButtonStyle.ButtonKnownRole_Office2007ContextMenuList;
                        case ToolbarStyle.WindowsVista:
                            return UIElementButtonStyle.ButtonKnownRole_WindowsVistaContextMenuList;
                        case ToolbarStyle.ScenicRibbon:
                            return UIElementButtonStyle.ButtonKnownRole_ScenicRibbonContextMenuList;
                        case ToolbarStyle.Office2010:
                            return UIElementButtonStyle.ButtonKnownRole_Office2010ContextMenuList;
                        case ToolbarStyle.Office2013:
                            return UIElementButtonStyle.ButtonKnownRole_Office2013ContextMenuList;
                    }
                }

                return base.ButtonStyle;
            }
        }
        #endregion //ButtonStyle
        
        #region Clone
        
        internal protected override ToolBase Clone(bool cloneNewInstance)
        {
            ListTool tool = new ListTool(this.Key);

            tool.InitializeFrom(this, cloneNewInstance);
            return tool;
        }
        #endregion //Clone
        
        #region DefaultAccessibleRole
        
        /// <summary>
        /// Returns the default accessible role
        /// </summary>
        protected override AccessibleRole DefaultAccessibleRole
        {
            get
            {
                return AccessibleRole.List;
            }
        }
        #endregion //DefaultAccessibleRole

        #region DefaultAction
        /// <summary>
        /// Returns the default action string.
        /// </summary>
        protected override string DefaultAction
        {
            get
            {
                return null;
            }
        }
        #endregion //DefaultAction

        #region DefaultIsFirstInGroup
        /// <summary>
        /// Indicates whether the tool is the first in a group when displayed on a toolbar.
        /// </summary>
        protected internal override bool DefaultIsFirstInGroup
        {
            get { return true; }
        }
        #endregion //DefaultIsFirstInGroup
        
        #region GetAccessibleChild
        
        /// <summary>
        /// Defines the accessibility object for the item at the specified index
        /// </summary>
        /// <param name="index">>Index of accessibility object</param>
        /// <returns>Accessibility object for the item at the specified index</returns>
        internal protected override AccessibleObject GetAccessibleChild(int index)
        {
            // Accessible children follow the same order that AddListItemsToAgent used to add the
            // menu items. Commands come first, then the shown list items, then the optional "more
            // items" entry.
            if ( index < 0 )
                return null;

            if ( index < this.commandsAddedToAgent )
            {
                int itemListIndex = 0;
                if ( this.commandsAddedIndices != null )
                    itemListIndex = this.commandsAddedIndices[index];

                // Command indices are negative values below MoreItems. Each one is cached in a
                // six-entry array, at its absolute value minus 3. For example, an index of -5
                // lands in slot 2.
                if (itemListIndex < ListToolMenuItem.MOREITEMS_ENTRY)
                {
                    if ( this.commandAccessibleObjects == null )
                        this.commandAccessibleObjects = new AccessibleObject[6];

                    // This slot calculation and the size of the array both depend on how the
                    // command values are laid out. Adding a command value outside that range would
                    // index past the end of the array.
                    int commandIndex = Math.Abs(itemListIndex) - 3;

                    if ( commandAccessibleObjects[commandIndex] == null )
                        this.commandAccessibleObjects[commandIndex] = new ListToolItemAccessibleObject( this, itemListIndex ).AccessibleObject;

                    return this.commandAccessibleObjects[commandIndex];
                }

                return null;
            }

            // From here on, the index is relative to the first list item.
            index -= this.commandsAddedToAgent;

            // This also checks the live item count, because the collection may have shrunk since
            // the menu was built.
            if ( index < this.itemsAddedToAgent && 
                index < this.ListToolItems.Count )
                return this.ListToolItems[index].GetAccessibilityObject(this);

            // the more tools item will be last
            if ( this.moreToolsItemAddedToAgent )
            {
                if (this.moreToolsAccessibleObject == null)
                    this.moreToolsAccessibleObject = new ListToolItemAccessibleObject( this, ListToolMenuItem.MOREITEMS_ENTRY ).AccessibleObject;

                return this.moreToolsAccessibleObject;
            }

            return null;

        }
        #endregion //GetAccessibleChild
        
        #region GetKeyTipProviders

        internal override IKeyTipProvider[] GetKeyTipProviders()
        {
            // No key tips are provided for the tool as a whole. Per-item positions come from
            // GetKeyTipLocation.
            return new IKeyTipProvider[0];
        }
        #endregion //GetKeyTipProviders
        
        #region GetObjectData
        /// <summary>
		/// Used during serialization to serialize this instance.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// Persist only if one or more of the Properties have been modified
			if (this.ShouldSerializeListToolItemsInternal())	
				Utils.SerializeProperty(info, "ListToolItems", this.ListToolItems);

			if (this.ShouldSerializeMaxItemsToDisplay())			
				Utils.SerializeProperty(info, "MaxItemsToDisplay", this.MaxItemsToDisplay);

			if (this.ShouldSerializeMoreItemsText())		
				Utils.SerializeProperty(info, "MoreItemsText", this.MoreItemsText);

			if (this.ShouldSerializeDisplayCheckmark())		
				Utils.SerializeProperty(info, "DisplayCheckmark", this.DisplayCheckmark);

		}
        #endregion //GetObjectData
        
        #region GetToolbarUIElementType
        /// <summary>
		/// Returns Type dervied from ToolbarUIElementBase that should set the context for an instance of this tool.
		/// </summary>
        protected internal override Type GetToolbarUIElementType()
        {
            return null;
        }
        #endregion //GetToolbarUIElementType
        
        #region Initialize
        /// <summary>
		/// Called when our <see cref="ToolBase.ParentCollection"/> property is first set
		/// </summary>
		/// <param name="parentCollection">The new parent collection that is being set</param>
        protected internal override void Initialize( ToolsCollectionBase parentCollection )
        {
            base.Initialize(parentCollection);

            // if the tool was deserialized from a stream then we need to use our serializeProps to
            // initialize the extraSharedProps
            if ( this.serializedProps != null )
            {
                this.ExtraSharedProps.maxItemsToDisplay = this.serializedProps.maxItemsToDisplay;
                this.ExtraSharedProps.moreItemsText = this.serializedProps.moreItemsText;

                if ( this.serializedProps.listToolItems != null )
                {
                    // The handler is moved from the old collection to the deserialized one, so
                    // that only one collection raises change notifications for this tool.
                    if ( this.ExtraSharedProps.listToolItems != null )
                        this.ExtraSharedProps.listToolItems.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

                    this.ExtraSharedProps.listToolItems = this.serializedProps.listToolItems;

                    // The deserialized collection is initialized with this tool as its owner
                    // before it is hooked up.
                    this.ExtraSharedProps.listToolItems.Initialize(this);

                    this.ExtraSharedProps.listToolItems.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                this.ExtraSharedProps.displayCheckmark = this.serializedProps.displayCheckmark;

                this.serializedProps = null;
            }

        }
        #endregion //Initialize

        #region InitializeFrom
		/// <summary>
		/// Copies the properties of the source tool
		/// </summary>
		/// <param name="sourceTool">The source tool</param>
        /// <param name="cloneNewInstance">Indicates whether to clone a new instance or copy the source data to an existing instance.</param>
        protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
        {
            base.InitializeFrom(sourceTool, cloneNewInstance);

            ListTool listTool = sourceTool as ListTool;

            // Values are copied only when copying into an existing instance. A new clone gets its
            // items from elsewhere.
            if ( cloneNewInstance == false && listTool != null )
            {
                this.ExtraSharedProps.maxItemsToDisplay = listTool.ExtraSharedProps.MaxItemsToDisplay;
                this.ExtraSharedProps.moreItemsText = listTool.ExtraSharedProps.MoreItemsText;
                this.ExtraSharedProps.displayCheckmark = listTool.ExtraSharedProps.DisplayCheckmark;

                // Each item is cloned so that edits are not shared with the source tool.
                for ( int i = 0; i < listTool.ExtraSharedProps.ListToolItems.Count; i++ )
                {
                    // Clone each item so that modifications are not shared across toolbars managers
                    this.ExtraSharedProps.ListToolItems.Add(listTool.ExtraSharedProps.ListToolItems[i].Clone());
                }
            }
        }
		#endregion //InitializeFrom

        #region IsVisibleOnToolbars
        /// <summary>
		/// Indicates whether the tool shold be visible when displayed on toolbars.
		/// </summary>
        protected internal override bool IsVisibleOnToolbars
        {
            get { return false; }
        }
        #endregion //IsVisibleOnToolbars
        
        #region OnDispose
        /// <summary>
		/// Called when it is time to dispose of any unmanaged resources.
		/// </summary>
        protected override void OnDispose()
        {
            // The handler is detached before the collection is disposed, so that disposal raises
            // no notifications back into this tool.
            if (this.ExtraSharedProps.listToolItems != null)
			{
				this.ExtraSharedProps.listToolItems.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.ExtraSharedProps.listToolItems.Dispose();
			}

			base.OnDispose();
        }

        #endregion //OnDispose
        
        #region OnSubObjectPropChanged
        /// <summary>
		/// Called when a sub object for this instance notifies of a prop change.
		/// </summary>
		/// <param name="propChange">Object describing the property change that occurred.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Changes to the item list must realign the selection and reset the drop-down version
            // of every menu showing any instance of this tool. Those menus are then rebuilt, not
            // patched in place.
            if ( propChange.Source == this.ExtraSharedProps.listToolItems)
            {
                // we have to line up the cached selected item with the index',
                // in case either list changes (if a duplicated instance)
                // ,the tool's copy or the toolbarsmanagers

                this.ExtraSharedProps.VefirySelectedItem();

                // update any tools that are popups...this borks because we cannot recursively
                // place back the tool, so we are forced to recreate all of the menus
                if (this.SharedProps != null)
                {
                    foreach (ToolBase tool in this.SharedProps.ToolInstances)
                    {
                        if (tool.OwnerIsMenuInternal)
                            tool.OwningMenuInternal.ResetDropDownVersion();
                        else if (tool.OwnerIsApplicationMenuArea)
                            tool.OwningApplicationMenuArea.ApplicationMenu.ResetDropDownVersion();
                    }
                }

                this.NotifyPropChange(PropertyIds.ListToolItems, propChange);      
          
                return;
            }

            // Call the base class for all other SubObjects
            base.OnSubObjectPropChanged(propChange);
        }
        #endregion //OnSubObjectPropChanged
        
        #region ResolveAppearancePhase

		/// <summary>
		/// Called after the UI Role has been resolved for the initial phase
		/// </summary>
		/// <param name="phaseInfo">Information about the current resolution phase.</param>
		/// <param name="appearance">Structure to populate with the resolved appearance (ref)</param>
		/// <param name="requestedProps">Flags specifying which properties to resolve (ref)</param>
		protected override void ResolveAppearancePhase(ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            ResolutionOrderInfo order = phaseInfo.ResolutionOrder;

			if ( phaseInfo.Phase == AppearanceResolutionPhase.Tool )
			{
			  if ( phaseInfo.DrawAsActive )
			  {
				  // Non-Office2000 styles use highlight colours specific to the style. Other menus
				  // fall back to the system highlight colours.
				  if (phaseInfo.Manager.IsNonOffice2000Style)
				  {
                      if (order.UseStyleBefore)
                          phaseInfo.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Active,            AppearancePropFlags.AllRender );

                      // Each property the code fills in here is removed from requestedProps, so
                      // later phases do not override it.
                      if ( (requestedProps & AppearancePropFlags.BackColor) != 0 )
					  {
						  if ( phaseInfo.Manager.StyleResolved == ToolbarStyle.OfficeXP )
							  appearance.BackColor = XPItemColor.HighlightMouseOver;
						  else if ( phaseInfo.Manager.StyleResolved == ToolbarStyle.Office2003 )
							  appearance.BackColor = phaseInfo.Manager.MSColors.HighlightPopupMenuItem;

						  requestedProps &= ~AppearancePropFlags.BackColor;
					  }

					  if ( (requestedProps & AppearancePropFlags.BackGradientStyle) != 0 )
					  {
						  appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Solid;
						  requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					  }
					  
					  if ( (requestedProps & AppearancePropFlags.BorderColor) != 0 )
					  {
						  appearance.BorderColor = XPItemColor.HighlightBorder;
						  requestedProps &= ~AppearancePropFlags.BorderColor;
					  }
				  }
				  else if ( phaseInfo.MenuSettings != null || this.OwnerIsApplicationMenuArea )
				  {
                      if (order.UseStyleBefore)
                          phaseInfo.UIRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Active, AppearancePropFlags.AllRender);

                      if ((requestedProps & AppearancePropFlags.BackColor) != 0)
					  {
						  appearance.BackColor = SystemColors.Highlight;
						  requestedProps &= ~AppearancePropFlags.BackColor;
					  }

					  if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 )
					  {
						  appearance.ForeColor = SystemColors.HighlightText;
						  requestedProps &= ~AppearancePropFlags.ForeColor;
					  }

					  if ( (requestedProps & AppearancePropFlags.BackGradientStyle) != 0 )
					  {
						  appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Solid;
						  requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					  }
				  }
			  }
              
              if (order.UseControlInfo)
              {
                  // The item's own appearance is merged only for an index within the current item
                  // range.
                  if (this.itemToResolve >= 0 &&
                      this.itemToResolve < this.ListToolItems.Count)
                  {
                      ListToolItem contextAppearance = this.ListToolItems[this.itemToResolve];

                      if (null != contextAppearance && contextAppearance.HasAppearance)
                      {
                          contextAppearance.Appearance.MergeData(ref appearance, ref requestedProps);
                      }
                  }
              }
			}

			
			base.ResolveAppearancePhase (ref phaseInfo, ref appearance, ref requestedProps);

            if (phaseInfo.Phase == AppearanceResolutionPhase.Tool)
            {
                // Items that set no text trimming of their own get ellipsis trimming by default,
                // but only when trimming was actually requested.
                if (this.itemToResolve >= 0 &&
                    this.itemToResolve < this.ListToolItems.Count &&
                      false == appearance.HasPropertyBeenSet(AppearancePropFlags.TextTrimming) &&
                      0 != (requestedProps & AppearancePropFlags.TextTrimming))
                {
                    appearance.TextTrimming = TextTrimming.EllipsisCharacter;
                    requestedProps &= ~AppearancePropFlags.TextTrimming;
                }
            }

		}
		#endregion //ResolveAppearancePhase
		#region ResolveAppearancePhaseDefaults
		internal override void ResolveAppearancePhaseDefaults(ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( phaseInfo.Phase == AppearanceResolutionPhase.Final )
            {
                if ( phaseInfo.MenuSettings != null || this.OwnerIsApplicationMenuArea )
				{
					ListToolItem item = null;
					if ( this.itemToResolve >= 0 && 
						this.itemToResolve < this.ListToolItems.Count )
						item = this.ListToolItems[this.itemToResolve];

					if ( 0 != (requestedProps & AppearancePropFlags.FontData) )
					{
						// On menus, an item is drawn bold only when it has a
						// FormattedDescriptionOnMenu. Bold is set explicitly to False otherwise.
						appearance.FontData.Bold = ( null != item && item.FormattedDescriptionOnMenu != null ) ? DefaultableBoolean.True : DefaultableBoolean.False;
						requestedProps &= ~AppearancePropFlags.FontData;
					}
				}
            }

			base.ResolveAppearancePhaseDefaults (ref phaseInfo, ref appearance, ref requestedProps);
		}
		#endregion //ResolveAppearancePhaseDefaults

        #region ShouldSerializeWidthProperties
        /// <summary>
        /// Indicates if any properties related to size
        /// </summary>
        protected internal override bool ShouldSerializeWidthProperties
        {
            get { return true; }
        }
        #endregion //ShouldSerializeWidthProperties

        #region UIRoleOnMenus
        /// <summary>
        /// The <see cref="UIRole"/> this tool uses when it appears on menus
        /// </summary>
        public override UIRole UIRoleOnMenus
        {
            get 
            {
                UltraToolbarsManager tbarMngr = this.ToolbarsManagerInControl;
                if (tbarMngr == null)
                    return null;

                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemListItem);
            }
        }
        #endregion //UIRoleOnMenus

        #region UIRoleOnRibbonGroups

        /// <summary>
        /// The <see cref="UIRole"/> this tool uses when it appears on ribbon groups.
        /// </summary>
        public override UIRole UIRoleOnRibbonGroups
        {
            get
            {
                return null;
            }
        }
        #endregion //UIRoleOnRibbonGroups

        #region UIRoleOnToolbars
        /// <summary>
        /// The <see cref="UIRole"/> this tool uses when it appears on toolbars
        /// </summary>
        public override UIRole UIRoleOnToolbars
        {
            get
            {
                UltraToolbarsManager tbarMngr = this.ToolbarsManagerInControl;
                if (tbarMngr == null)
                    return null;

                return StyleUtils.GetRole(this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemButton);
            }
        }
        #endregion //UIRoleOnToolbars

        #endregion //Base Class Overrides

        #region Properties

        #region Private/Internal Properties

        #region ExtraSharedPropsCount
        /// <summary>
		/// Returns the number of <see cref="SubObjectBase"/> objects this instance will 
		/// need to be stored in a <see cref="SubObjectBase"/>[] collection for the purpose
		/// of allowing multiple instances to user that same <see cref="SubObjectBase"/>
		/// instance.
		/// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int ExtraSharedPropsCount { get { return base.ExtraSharedPropsCount + 1; } }
        #endregion //ExtraSharedPropsCount

        #region ExtraSharedProps

		private ListTool.ListToolExtraSharedProps ExtraSharedProps
        {
            get 
            {
				// Extra shared props live in the slot just after the base class's slots, which is
				// why ExtraSharedPropsCount adds one. The wrapper is created lazily.
				ListTool.ListToolExtraSharedProps wrapper = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as ListTool.ListToolExtraSharedProps;

                if ( wrapper == null )
                {
                    // use the root tool if available
                    if ( this.SharedProps.RootTool != null )
                    {
						wrapper = new ListTool.ListToolExtraSharedProps( this.SharedProps.RootTool as ListTool );
                    }
                    else
						wrapper = new ListTool.ListToolExtraSharedProps( this );

                    this.SetExtraSharedProps( wrapper, base.ExtraSharedPropsCount );
                }

                return wrapper;
            }
        }
        #endregion //ExtraSharedProps

        #endregion //Private/Internal Properties

        #endregion //Properties

		#region ListToolExtraSharedProps

		private class ListToolExtraSharedProps : SubObjectBase
		{
			#region Member Variables

			ListTool	owningTool;
			internal	ListToolItemsCollection listToolItems;
			internal	int						maxItemsToDisplay;
			internal	string					moreItemsText;

    
            private     ListToolItem            cachedSelectedItem;
            private     int                     selectedItemIndex = -1;

			internal	bool					displayCheckmark = true;

			#endregion //Member Variables
			
			#region Constructor

			internal ListToolExtraSharedProps( ListTool owningTool )
			{
                this.owningTool = owningTool;

                // The default text is taken from the owning tool, so a subclass that overrides
                // DefaultMoreItemsText changes it.
                this.moreItemsText = this.owningTool.DefaultMoreItemsText;
			}
			#endregion //Constructor

            #region Methods

            #region VefirySelectedItem
            
            /// <summary>
            /// Recomputes the selected index from the cached item after the collection has changed.
            /// If the item has been removed, the index becomes -1 and the cache is cleared.
            /// </summary>
            internal void VefirySelectedItem()
            {
                if ( this.cachedSelectedItem == null )
                    return;

                this.selectedItemIndex = this.ListToolItems.IndexOf(this.cachedSelectedItem);

                // if the selected item is no longer part of the collection then clear
                // the cached selected item
                if ( this.selectedItemIndex < 0 )
                    this.cachedSelectedItem = null;
            }
            #endregion //VefirySelectedItem

            #endregion //Methods

            

             #region Public Properties

		    #region DisplayCheckmark
            
            internal bool DisplayCheckmark
		    {
			    get { return this.displayCheckmark; }
                set
                {
                    if ( value != this.displayCheckmark )
                    {
                        // Every setter calls VerifyCanBeModified and notifies only when the value
                        // actually changes.
                        this.owningTool.VerifyCanBeModified();

                        this.displayCheckmark = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.DisplayCheckmark);
                    }
                }
		    }
		    #endregion //DisplayCheckmark

            #region ListToolItems
            internal ListToolItemsCollection ListToolItems
            {
                get
                {
                    if ( this.listToolItems == null )
                    {
                        // The change handler is hooked up when the collection is created.
                        // OnSubObjectPropChanged depends on it.
                        this.listToolItems = new ListToolItemsCollection( this.owningTool );

                        // Hook up a monitor to the items to observe any changes for our tool
                        this.listToolItems.SubObjectPropChanged += this.owningTool.GetSubObjectPropChangeHandler();
                    }

                    return this.listToolItems;
                }
            }
            #endregion //ListToolItems

            #region MaxItemsToDisplay
            /// <summary>
		    /// Gets/sets the maximum number of items at any given time.
		    /// </summary>
            internal int MaxItemsToDisplay
            {
                get { return this.maxItemsToDisplay; }
                set
                {
                    if (value != this.maxItemsToDisplay)
                    {
                        this.owningTool.VerifyCanBeModified();

                        this.maxItemsToDisplay = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.MaxItemsToDisplay);
                    }
                }
            }
            #endregion //MaxItemsToDisplay

            #region MoreItemsText
            
            /// <summary>
            /// Text to be shown to allow access to additional items when <see cref="MaxItemsToDisplay"/> is less than number of <see cref="ListToolItem"/> objects in the <see cref="ListToolItemsCollection"/> collection.
            /// </summary>
            public string MoreItemsText
            {
                get { return this.moreItemsText; }
                set
                {
                    if (this.moreItemsText != value)
                    {
                        this.owningTool.VerifyCanBeModified();

                        this.moreItemsText = value;
                        this.owningTool.CallNotifyPropChange(PropertyIds.MoreItemsText);
                    }
                }
            }
            #endregion //MoreItemsText

            #region SelectedItemIndex
            
            internal int SelectedItemIndex
            {
                get 
                {
                    // The getter clamps the stored index to the last item, so removing items never
                    // leaves the index out of range. When the collection is empty, this yields -1.
                    if ( this.selectedItemIndex > this.ListToolItems.Count - 1 )
                        this.selectedItemIndex = this.ListToolItems.Count - 1;

                    return this.selectedItemIndex; 
                }
                set 
                {
                    if ( value != this.selectedItemIndex )
                    {
                        this.owningTool.VerifyCanBeModified();

                        // Any negative value clears the selection and the cached item. Values that
                        // are too large throw ArgumentOutOfRangeException instead of being
                        // clamped.
                        if ( value < 0 )
                        {
                            this.selectedItemIndex = -1;
                            this.cachedSelectedItem = null;
                            return;
                        }

                        if ( value > this.ListToolItems.Count - 1 )
                            throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_11"));

                        this.selectedItemIndex = value;
                        // The item is cached so that VefirySelectedItem can find its new index
                        // after the collection changes.
                        this.cachedSelectedItem = this.ListToolItems[this.selectedItemIndex];
                    }
                }
            }


            #endregion //SelectedItemIndex

            #endregion //Public Properties
		}
		#endregion //ListToolExtraSharedProps
	}
	#endregion //ListTool
}
