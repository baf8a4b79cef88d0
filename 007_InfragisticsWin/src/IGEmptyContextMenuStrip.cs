using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// A singleton <see cref="ContextMenuStrip"/> implementation that has its <see cref="Items"/> collection locked to prevent adding or removing
    /// items from the collection.
    /// </summary>
    public sealed class IGEmptyContextMenuStrip : ContextMenuStrip
    {
        /// <summary>
        /// ThreadStatic gives each thread its own instance, because Windows Forms controls belong
        /// to the thread that created them; the lazy check below runs per thread without locking.
        /// </summary>
        [ThreadStatic]
        private static IGEmptyContextMenuStrip instance; 
        private IGEmptyContextMenuStrip() { }
    
        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        public static IGEmptyContextMenuStrip Instance
        {
            get
            {
                if (instance == null)
                    instance = new IGEmptyContextMenuStrip(); 
                return instance;
            }
        }

        /// <summary>
        /// Returns a collection that is locked and that cannot be modified.
        /// </summary>
        public override System.Windows.Forms.ToolStripItemCollection Items
        {
            get
            {
                // The collection is created lazily with no items and reports IsReadOnly, which the
                // base ToolStripItemCollection uses to refuse changes.
                if (this.items == null)
                    this.items = new ReadOnlyToolStripItemCollection(this, new ToolStripItem[0]); 
                return this.items;
            }
        }

        /// <summary>
        /// Encapsulated a locked <see cref="System.Windows.Forms.ToolStripItemCollection"/> that prevents modifications to it.
        /// </summary>
        public sealed class ReadOnlyToolStripItemCollection : ToolStripItemCollection
        {
            private bool readOnly;
            /// <summary>
            /// Initializes a new read-only collection with the specified owner and items.
            /// </summary>
            public ReadOnlyToolStripItemCollection(ToolStrip owner, ToolStripItem[] value) : base(owner, value) 
            { 
                // Set after the base constructor so the initial items passed to base can still be
                // added; from here on the collection reports read-only.
                this.readOnly = true; 
            }

            /// <summary>
            /// Returns true to indicate it is locked.
            /// </summary>
            public override bool IsReadOnly
            {
                get { return this.readOnly; }
            }
        }

        private ReadOnlyToolStripItemCollection items;
    }
}
