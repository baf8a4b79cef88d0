/*
 * Reads values from list bar, group and item objects by property name through reflection, so
 * callers hand them over typed only as object. Each static accessor goes through the lazily
 * created singleton TypeInfo, whose property getters resolve a PropertyInfo on first use and keep
 * it in a field. Those getters first resolve the owning Type by scanning the exported types of
 * every assembly loaded in the current application domain. Once found, a type or property stays
 * cached for the life of the process, so the assembly declaring the list bar types must already be
 * loaded when the first accessor runs.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary>
    /// Has no public constructor; callers use only the internal static Get methods, and the one
    /// instance exists to hold the reflection cache.
    /// </summary>
    class UltraListbarTypeInfo
    {
        /// <summary>
        /// Shared instance created by TypeInfo on first access.
        /// </summary>
        static UltraListbarTypeInfo typeInfo;

        /// <summary>
        /// Each cache field stays null until its getter first resolves it. A failed lookup is not
        /// remembered, so the next access repeats the search.
        /// </summary>
        Type listbarType;
        Type groupType;
        Type itemType;
        PropertyInfo listbarNameProperty;
        PropertyInfo listbarLargeImageListProperty;
        PropertyInfo listbarSmallImageListProperty;
        PropertyInfo groupsProperty;
        PropertyInfo itemsProperty;
        PropertyInfo groupIndexProperty;
        PropertyInfo groupKeyProperty;
        PropertyInfo groupTextProperty;
        PropertyInfo groupStyleProperty;
        PropertyInfo itemAppearanceProperty;
        PropertyInfo itemIndexProperty;
        PropertyInfo itemKeyProperty;
        PropertyInfo itemLargeImageIndexProperty;
        PropertyInfo itemSmallImageIndexProperty;
        PropertyInfo itemTextProperty;
        PropertyInfo orientationProperty;

        /// <summary>
        /// Creation is not locked, so the singleton relies on callers not racing on first use.
        /// </summary>
        static UltraListbarTypeInfo TypeInfo
        {
            get
            {
                if (typeInfo == null)
                {
                    typeInfo = new UltraListbarTypeInfo();
                }

                return typeInfo;
            }
        }

        Type ListbarType
        {
            get
            {
                if (listbarType == null)
                {
                    // Matching is by exact full name, so a type with this name in any loaded
                    // assembly is accepted, and the first one found wins.
                    listbarType = this.GetType("Infragistics.Win.UltraWinListBar.UltraListBar");
                }

                return listbarType;
            }
        }
        
        Type GroupType
        {
            get
            {
                if (groupType == null)
                {
                    groupType = this.GetType("Infragistics.Win.UltraWinListBar.Group");
                }

                return groupType;
            }
        }
        
        Type ItemType
        {
            get
            {
                if (itemType == null)
                {
                    itemType = this.GetType("Infragistics.Win.UltraWinListBar.Item");
                }

                return itemType;
            }
        }

        /// <summary>
        /// Every group property lookup goes through GroupType. If no loaded assembly exports that
        /// type, GroupType stays null and the GetProperty call on it cannot succeed.
        /// </summary>
        PropertyInfo GroupIndexProperty
        {
            get
            {
                if (groupIndexProperty == null)
                {
                    // GetProperty by name alone finds only public properties and yields null if
                    // there is no match; that null is then passed on to the static accessor.
                    groupIndexProperty = this.GroupType.GetProperty("Index");
                }

                return groupIndexProperty;
            }
        }

        PropertyInfo GroupKeyProperty
        {
            get
            {
                if (groupKeyProperty == null)
                {
                    groupKeyProperty = this.GroupType.GetProperty("Key");
                }

                return groupKeyProperty;
            }
        }

        PropertyInfo GroupsProperty
        {
            get
            {
                if (groupsProperty == null)
                {
                    // Groups is read from the list bar itself, while Items further down is read
                    // from a group, giving the list bar, then groups, then items chain used by the
                    // accessors.
                    groupsProperty = this.ListbarType.GetProperty("Groups");
                }

                return groupsProperty;
            }
        }

        PropertyInfo GroupStyleProperty
        {
            get
            {
                if (groupStyleProperty == null)
                {
                    groupStyleProperty = this.GroupType.GetProperty("Style");
                }

                return groupStyleProperty;
            }
        }

        PropertyInfo GroupTextProperty
        {
            get
            {
                if (groupTextProperty == null)
                {
                    groupTextProperty = this.GroupType.GetProperty("Text");
                }

                return groupTextProperty;
            }
        }

        PropertyInfo ItemAppearanceProperty
        {
            get
            {
                if (itemAppearanceProperty == null)
                {
                    itemAppearanceProperty = this.ItemType.GetProperty("Appearance");
                }

                return itemAppearanceProperty;
            }
        }

        PropertyInfo ItemIndexProperty
        {
            get
            {
                if (itemIndexProperty == null)
                {
                    itemIndexProperty = this.ItemType.GetProperty("Index");
                }

                return itemIndexProperty;
            }
        }

        PropertyInfo ItemLargeImageIndexProperty
        {
            get
            {
                if (itemLargeImageIndexProperty == null)
                {
                    itemLargeImageIndexProperty = this.ItemType.GetProperty("LargeImageIndex");
                }

                return itemLargeImageIndexProperty;
            }
        }

        PropertyInfo ItemSmallImageIndexProperty
        {
            get
            {
                if (itemSmallImageIndexProperty == null)
                {
                    itemSmallImageIndexProperty = this.ItemType.GetProperty("SmallImageIndex");
                }

                return itemSmallImageIndexProperty;
            }
        }

        PropertyInfo ItemsProperty
        {
            get
            {
                if (itemsProperty == null)
                {
                    // Looked up on the group type, not the item type, because groups own their
                    // item collections.
                    itemsProperty = this.GroupType.GetProperty("Items");
                }

                return itemsProperty;
            }
        }

        PropertyInfo ItemTextProperty
        {
            get
            {
                if (itemTextProperty == null)
                {
                    itemTextProperty = this.ItemType.GetProperty("Text");
                }

                return itemTextProperty;
            }
        }

        PropertyInfo ItemKeyProperty
        {
            get
            {
                if (itemKeyProperty == null)
                {
                    itemKeyProperty = this.ItemType.GetProperty("Key");
                }

                return itemKeyProperty;
            }
        }

        PropertyInfo ListbarLargeImageListProperty
        {
            get
            {
                if (listbarLargeImageListProperty == null)
                {
                    // Both image list properties belong to the list bar, and items only carry
                    // indexes into them, so a caller needs GetItemLargeImageIndex together with
                    // GetListbarLargeImageList to locate an image.
                    listbarLargeImageListProperty = this.ListbarType.GetProperty("LargeImageList");
                }

                return listbarLargeImageListProperty;
            }
        }

        PropertyInfo ListbarNameProperty
        {
            get
            {
                if (listbarNameProperty == null)
                {
                    listbarNameProperty = this.ListbarType.GetProperty("Name");
                }

                return listbarNameProperty;
            }
        }

        PropertyInfo ListbarSmallImageListProperty
        {
            get
            {
                if (listbarSmallImageListProperty == null)
                {
                    listbarSmallImageListProperty = this.ListbarType.GetProperty("SmallImageList");
                }

                return listbarSmallImageListProperty;
            }
        }

        PropertyInfo OrientationProperty
        {
            get
            {
                if (orientationProperty == null)
                {
                    orientationProperty = this.ListbarType.GetProperty("Orientation");
                }

                return orientationProperty;
            }
        }

        // Prevent this class from being instantiated
        private UltraListbarTypeInfo() { }

        /// <summary>
        /// Each accessor reads an instance property, so the argument must be a non-null object of
        /// the resolved type; otherwise reflection throws instead of returning a default.
        /// </summary>
        internal static int GetGroupIndex(object group)
        {
            // The cast unboxes the returned value, which must therefore be boxed as an int or an
            // enum backed by int; any other type raises InvalidCastException.
            return (int)TypeInfo.GroupIndexProperty.GetValue(group, null);
        }

        internal static string GetGroupKey(object group)
        {
            return (string)TypeInfo.GroupKeyProperty.GetValue(group, null);
        }

        /// <summary>
        /// The collection is returned as an ICollection so callers can count and enumerate it
        /// without knowing its concrete collection type.
        /// </summary>
        internal static ICollection GetGroups(object listbar)
        {
            return (ICollection)TypeInfo.GroupsProperty.GetValue(listbar, null);
        }

        internal static string GetGroupText(object group)
        {
            return (string)TypeInfo.GroupTextProperty.GetValue(group, null);
        }

        internal static int GetGroupStyle(object group)
        {
            // The style is handed back as its raw integer value, so callers compare it with
            // numbers rather than enum members.
            return (int)TypeInfo.GroupStyleProperty.GetValue(group, null);
        }

        internal static AppearanceBase GetItemAppearance(object item)
        {
            // AppearanceBase is referenced directly here, so only the list bar types themselves
            // are resolved by name.
            return (AppearanceBase)TypeInfo.ItemAppearanceProperty.GetValue(item, null);
        }

        internal static int GetItemIndex(object item)
        {
            return (int)TypeInfo.ItemIndexProperty.GetValue(item, null);
        }

        /// <summary>
        /// The index refers to a position in the list bar's large image list, read separately
        /// through GetListbarLargeImageList.
        /// </summary>
        internal static int GetItemLargeImageIndex(object item)
        {
            return (int)TypeInfo.ItemLargeImageIndexProperty.GetValue(item, null);
        }

        internal static string GetItemKey(object item)
        {
            return (string)TypeInfo.ItemKeyProperty.GetValue(item, null);
        }

        /// <summary>
        /// Takes a group object, as returned when enumerating GetGroups, not the list bar.
        /// </summary>
        internal static ICollection GetItems(object group)
        {
            return (ICollection)TypeInfo.ItemsProperty.GetValue(group, null);
        }

        internal static int GetItemSmallImageIndex(object item)
        {
            return (int)TypeInfo.ItemSmallImageIndexProperty.GetValue(item, null);
        }

        internal static string GetItemText(object item)
        {
            return (string)TypeInfo.ItemTextProperty.GetValue(item, null);
        }

        internal static ImageList GetListbarLargeImageList(object listbar)
        {
            // The value is cast to the Windows Forms ImageList type, so the list bar property must
            // hold that type or null.
            return (ImageList)TypeInfo.ListbarLargeImageListProperty.GetValue(listbar, null);
        }

        internal static string GetListbarName(object listbar)
        {
            return (string)TypeInfo.ListbarNameProperty.GetValue(listbar, null);
        }

        internal static ImageList GetListbarSmallImageList(object listbar)
        {
            return (ImageList)TypeInfo.ListbarSmallImageListProperty.GetValue(listbar, null);
        }

        /// <summary>
        /// Returned as an int in the same way as the group style, so callers work with its
        /// underlying numeric value.
        /// </summary>
        internal static int GetOrientation(object listbar)
        {
            return (int)TypeInfo.OrientationProperty.GetValue(listbar, null);
        }

        /// <summary>
        /// Searches linearly on every call. The property getters call it only while their field is
        /// still null, so after a successful lookup the scan does not run again for that type.
        /// </summary>
        Type GetType(string typename)
        {
            // Iterate over all currently loaded assemblies in the application's domain looking for the
            // given type.
            foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                // The try wraps one assembly at a time, so one failing assembly is skipped and the
                // search continues with the next.
                try
                {
                    // GetExportedTypes lists only publicly visible types and throws
                    // NotSupportedException for dynamic assemblies; other exceptions are not
                    // caught and propagate to the caller.
                    foreach (Type type in asm.GetExportedTypes())
                    {
                        // If this class matches the requested type name, return the type
                        if (type.FullName == typename)
                        {
                            return type;
                        }
                    }
                }
                // Ignore these exceptions
                catch (NotSupportedException) { }
            }

            // If the type was not found, return null
            return null;
        }
    }
}
