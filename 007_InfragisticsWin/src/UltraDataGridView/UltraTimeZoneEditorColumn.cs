#region Using directives

using System.ComponentModel;
using System;
using System.Drawing;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraDataGridView
{
    #region UltraTimeZoneEditorColumn

    /// <summary>
    /// A column using a TimeZoneEditor as it's embeddable editor.
    /// </summary>
    /// <remarks>
    /// <p class="body">The <see cref="TimeZoneEditor"/> allows the user to select from the time zones available to the operating system.</p>
    /// </remarks>
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraTimeZoneEditor.png")]
    public class UltraTimeZoneEditorColumn : UltraComboEditorColumn
    {

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public UltraTimeZoneEditorColumn()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">Container.</param>
        public UltraTimeZoneEditorColumn(IContainer container)
            : base(container)
        {
        }

        #endregion //Constructor

        #region CreateEditor

        /// <summary>
        /// Called when the editor we should use is required.
        /// </summary>
        /// <returns>A new instance of the editor we will use.</returns>
        protected override EmbeddableEditorBase CreateEditor()
        {
            // The editor builds its own time zone list, so the list it shows cannot be replaced.
            TimeZoneEditor editor = new TimeZoneEditor(this.Owner);

            return editor;
        }
        #endregion //CreateEditor

        #region ValueList

        /// <summary>
        /// The valueList which governs what is displayed in the combobox.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property cannot be set.</p>
        /// </remarks>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public override ValueList ValueList
        {
            get
            {
                // Reading still goes to the base list.
                return base.ValueList;
            }
            set
            {
                // Any assignment throws, which stops user code and the copy-from-another-column
                // path from replacing the time zone list. The attributes keep the property hidden
                // from the designer and out of serialization.
                throw new System.NotSupportedException();
            }
        }
        #endregion //ValueList

        #region ColumnOwner Class

        /// <summary>
        /// This subclass of UltraColumnBase.ColumnOwner
        /// is used to provide overrides to base class' functionality. 
        /// </summary>
        protected class ColumnOwner : UltraComboEditorColumn.ColumnOwner
        {
            #region Constructor
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="column">The UltraDataGridViewColumn.</param>
            public ColumnOwner(UltraTimeZoneEditorColumn column)
                :
                base(column)
            {
            }
            #endregion //Constructor
        }
        #endregion //ColumnOwner Class
    }
    #endregion //UltraTimeZoneEditorColumn
}
