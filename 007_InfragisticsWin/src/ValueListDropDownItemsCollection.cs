using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
    /// <summary>
    /// Item collection for the ValueListDropDown, listing the MRU items before the value list items.
    /// </summary>
    internal class ValueListDropDownItemsCollection : CollectionBase
    {
        /// <summary>
        /// Creates a new instance of the ValueListDropDownItemsCollection class
        /// </summary>
        /// <param name="control">The owning control.</param>
        public ValueListDropDownItemsCollection(ValueListDropDown control)
        {
            // The owning drop-down is the only source of items; this collection stores no items of
            // its own and reads both lists from it on every access.
            this.control = control;
        }

        /// <summary>
        /// Clears the ValueListItem objects from the collection.
        /// </summary> 
        public void Clear() 
                { 
        } 

        /// <summary>
        /// Gets collection of <see cref="ValueList.ValueListItems"/>.
        /// </summary>
        private ValueListItemsCollection ValueListItems { get { return this.control.ValueListItems; } }

        /// <summary>
        /// Gets collection of <see cref="ValueList.MRUItems"/>.
        /// </summary>
        private List<ValueListItem> MRUItems { get { return this.control.MRUItems; } }

        /// <summary>
        /// Returns the zero-based index of the first occurrence of a value in the List.
        /// </summary>
        /// <param name="valueListItem">The object to locate in the collection</param>
        /// <returns>Returns the zero-based index of the first occurrence of a value in the List, if found; otherwise, -1.</returns>
        public int IndexOf(ValueListItem valueListItem)
        {
            // MRU items occupy the first positions, so an item found there is returned with its
            // MRU index. An item in both lists reports its MRU position.
            int index = this.MRUItems.IndexOf(valueListItem);
            if (index >= 0)
                return index;

            // A value list item's combined index is offset by the MRU count. For example, with 3
            // MRU items, value list index 2 becomes 5. A miss stays -1 and is not offset.
            index = this.ValueListItems.IndexOf(valueListItem);
            if (index >= 0)
                index += this.MRUItems.Count;

            return index;
        }
                
        /// <summary> 
        /// Gets the number of items in the collection. 
        /// </summary>
        public virtual int Count { get { return this.MRUItems.Count + this.ValueListItems.Count; } }

        /// <summary> 
        /// Gets a ValueListItem at a particular index. 
        /// </summary> 
        /// <param name="index">Zero-based index of the item.</param> 
        public virtual ValueListItem this[int index]
        {
            // Indices below the MRU count map to the MRU list; the rest map to the value list
            // after subtracting that count. For example, with 2 MRU items, index 4 reads value
            // list item 2. No range check is done here, so out-of-range indices fail in the
            // underlying lists.
            get
            {
                List<ValueListItem> mruItems = this.MRUItems;
                int mruItemsCount = mruItems.Count;
                if (index < mruItemsCount)
                    return mruItems[index];

                return this.ValueListItems[index - mruItemsCount];
            }
        }

        #region Private Vars

        protected ValueListDropDown control;

        #endregion Private Vars 
    }

    /// <summary>
    /// Class used when version of UltraDropDown calls LostFocus on control
    /// when combo arrow is clicked, closing dropdown
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class ValueListDropDownUnsafe : ValueListDropDown
    {
        /// <summary>
        /// Windows sends this message when a mouse click lands on a window that is not active.
        /// </summary>
        private const int WM_MOUSEACTIVATE = 0x21;

        public ValueListDropDownUnsafe(ValueList valueList)
            : base(valueList)
        {
        }

        /// <summary>
        /// Default window procdure
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message message)
        {
            // Answering with 3 (MA_NOACTIVATE) lets the click through without activating the
            // drop-down. This keeps focus on the editor, so clicking the combo arrow does not
            // raise LostFocus and close the list.
            if (message.Msg == WM_MOUSEACTIVATE)
            {
                message.Result = new System.IntPtr(3);
                return;
            }

            // Under Mono, a release with no move since the capture came here from the pressed
            // window (the editor's drop button) carries that window's coordinates, which could
            // land on an item; the pointer's own position is taken instead.
            if (message.Msg == NativeWindowMethods.WM_LBUTTONUP && !NativeWindowMethods.IsWin32Available)
            {
                System.Drawing.Point point = this.PointToClient(MousePosition);
                message.LParam = (System.IntPtr)NativeWindowMethods.MakeLong(point.X, point.Y);
            }

            base.WndProc(ref message);
        }
    }
}
