/*
 * Property-grid collection editors that hide some elements of a collection while it is edited and
 * keep the remaining ones sorted. The TExclude type supplies a list of names and an optional key
 * property of TElement. GetItems sets aside every element whose key value is one of those names in
 * the shared _ignoredItems field, and SetItems merges them back, so each SetItems relies on the
 * GetItems call made before it. EditValue snapshots the items before and after the base dialog
 * and, when they differ, records an undo entry and marks the document modified. PositionSetEditor
 * also sorts positions by value after each edit.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using ALDATO.TreeNodes;
using System.ComponentModel;
using System.Reflection;
using gdml.Nodes;
using System.Collections;
using System.Windows.Forms;



namespace ALDATO.Design
{
    class CollectionEditorEx<TExclude, TElement> : CollectionEditor
        where TExclude : ICollectionExclude
    {
        /// <summary>
        /// A TExclude is created only to read its Names and Key. When Key is null, property stays
        /// null and the editor neither filters nor sorts.
        /// </summary>
        public CollectionEditorEx(Type type)
            : base(type)
        {
            var e = (ICollectionExclude)Activator.CreateInstance<TExclude>();
            names = e.Names;
            if (e.Key != null)
            {
                // GetProperty returns null when TElement has no public property of that name,
                // which also turns filtering and sorting off.
                property = typeof(TElement).GetProperty(e.Key);
            }
        }

        string[] names;

        PropertyInfo property;

        protected override string GetDisplayText(object value)
        {
            if (value != null)
            {
                // Elements are listed by the friendly node name of their runtime type, so elements
                // of the same type show the same text.
                return gdml.Nodes.__Node.GetFriendlyNodeName(value.GetType());
            }
            return string.Empty;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A read-only collection is returned unchanged and no dialog opens.
            if (context.PropertyDescriptor.IsReadOnly)
            {
                return value;
            }

            // The snapshot is taken before the dialog so a change can be detected and recorded.
            // Because GetItems filters and sorts, both snapshots hold only the visible elements,
            // in key order.
            var olditems = GetItems(value);

            var result = base.EditValue(context, provider, value);

            var newitems = GetItems(value);
            if (!AreEqual(olditems, newitems))
            {

                var newvalue = SetItems(value, newitems);


                // The owning document comes from the TN behind the grid, and both snapshots go
                // into the undo entry.
                UndoStack.RecordCollectionChanged((context.Instance as TN).Owner, value as IList, olditems, newitems);
                Program.AddUpdateActions(UpdateActions.DocumentModified);
            }


            return result;
        }

        /// <summary>
        /// Compares position by position with object.Equals, so a reorder counts as a change. For
        /// example, {a, b} against {b, a} differs at index 0 and returns false.
        /// </summary>
        private bool AreEqual(object[] oldItems, object[] newItems)
        {
            if (oldItems.Length != newItems.Length)
            {
                return false;
            }

            for (int i = 0; i < oldItems.Length; i++)
            {
                if (!object.Equals(oldItems[i], newItems[i]))
                {
                    return false;
                }
            }

            return true;

        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Read-only collections get no edit button in the grid.
            if (!context.PropertyDescriptor.IsReadOnly)
            {
                return base.GetEditStyle(context);
            }

            return UITypeEditorEditStyle.None;
        }


        /// <summary>
        /// Elements set aside by the latest GetItems call and merged back by the next SetItems. One
        /// editor instance shares this field across calls.
        /// </summary>
        object[] _ignoredItems;

        protected override object[] GetItems(object editValue)
        {
            // The query is lazy: it is materialized into _ignoredItems here, and Except below
            // evaluates it again over the same collection.
            var ignoreditems =
                property == null ? new object[0] :
                (editValue as IEnumerable).OfType<object>().Where(e => names.Contains(property.GetValue(e, null) as string)).Select(e => e)
            ;

            _ignoredItems = ignoreditems.ToArray();

            var items = base.GetItems(editValue);

            if (property != null)
            {
                // Example: with names {"X"} and key values C, X, A, the dialog shows A, C.
                items =

                    items.Except(ignoreditems).OrderBy(o => property.GetValue(o, null) as string).ToArray()
                ;
            }


            return items;
        }

        protected override object SetItems(object editValue, object[] items)
        {
            if (property != null)
            {
                // Visible items whose key matches a set-aside element are dropped by key through
                // SameItem, so the set-aside element wins. The set-aside elements are then
                // appended and everything is sorted by key. Example: visible A and C plus
                // set-aside X gives A, C, X, and a newly added item keyed X is dropped.
                items =


                    items.Where(i => !_ignoredItems.Contains(i, new SameItem(property))).ToArray().Concat(_ignoredItems).OrderBy(o => property.GetValue(o, null) as string).ToArray()


                ;
            }


            return base.SetItems(editValue, items);
        }

        /// <summary>
        /// Compares two elements by the values of the key property rather than by reference.
        /// </summary>
        class SameItem : IEqualityComparer<object>
        {
            PropertyInfo prop;

            public SameItem(PropertyInfo prop)
            {
                this.prop = prop;
            }

            public bool Equals(object x, object y)
            {
                return object.Equals(prop.GetValue(x, null), prop.GetValue(y, null));
            }

            public int GetHashCode(object obj)
            {
                // A null key value hashes to zero.
                var v = prop.GetValue(obj, null);
                return v == null ? 0 : v.GetHashCode();
            }
        }
    }

    class PositionSetEditor : CollectionEditorEx<NoCollectionExclude, TreeNodes.TN__Axis.Position>
    {
        public PositionSetEditor(Type type)
            : base(type)
        {
        }

        private int CompPositions(object a, object b)
        {
            // Orders positions by Value. Both arguments are cast with as, so every element must be
            // a Position.
            return ((a as TreeNodes.TN__Axis.Position).Value.CompareTo((b as TreeNodes.TN__Axis.Position).Value));
        }

        protected override string GetDisplayText(object value)
        {
            return value.ToString();
        }

        /// <summary>
        /// After the inherited edit, which records undo on change, the items are read again, sorted
        /// by Value and written back. The collection therefore ends sorted whether or not the
        /// dialog changed it.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context.PropertyDescriptor.IsReadOnly)
            {
                return value;
            }

            var items = GetItems(value);

            var value1 = base.EditValue(context, provider, value);
            var items1 = GetItems(value);
            Array.Sort(items1, CompPositions);
            SetItems(value, items1);


            var c = context.Instance;


            return value1;
        }
    }
}
