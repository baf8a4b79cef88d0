#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win;
using System.Drawing.Design;
using Infragistics.Win.AppStyling;

#endregion // Using directives
    
namespace Infragistics.Win.UltraDataGridView
{
    /// <summary>
    /// A column using an UltraNumericEditor as it's embeddable editor.
    /// </summary>
    /// <remarks>
    /// 	<p class="body">
    /// 	With the <see cref="UltraDataGridView"/> control, each cell can display an editor that inherits from the 
    /// 	<see cref="EmbeddableEditorBase"/> class. Another editor choice is the 
    /// 	<see cref="UltraNumericEditorColumn"/> class. <see cref="UltraNumericEditorColumn"/> creates a cell that uses 
    /// 	an <see cref="UltraNumericEditor"/> that can provide  arithmetic capabilities to the user.
    /// 	</p>
    /// 	<p class="note"><b>Note </b>In this topic, the term &quot;cell&quot; is used to refer to an <see cref="UltraDataGridViewCell"/> instance.</p>
    /// 	<p class="body">
    /// 	If a cell uses an <see cref="UltraNumericEditorColumn"/>, the user can perform 
    /// 	data entry in the <see cref="UltraDataGridView"/> control by using the arithmetic 
    /// 	operators (&quot;+&quot;, &quot;-&quot;, &quot;/&quot;, and &quot;*&quot;). For example, a user could type &quot;=1+2*35&quot; in a 
    /// 	cell that displays this editor. The editor's value automatically changes to 71. The resulting 
    /// 	value is computed using the  order of operations, where multiplication and 
    /// 	division are performed before addition and subtraction.
    /// 	</p>
    /// </remarks>
    /// <seealso cref="UltraColumnBase.Editor"/>
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraNumericEditor.png")]
    public class UltraNumericEditorColumn : UltraMaskEditorColumn
    {
			#region Members

		/// <summary>
		/// Integer is the starting type, which matches the DefaultValue attribute.
		/// </summary>
		private NumericType numericType = NumericType.Integer;

			#endregion // Members
        
			#region Methods

				#region Public Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public UltraNumericEditorColumn()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">Container.</param>
        public UltraNumericEditorColumn(IContainer container)
            :base(container)
        {
        }

				#endregion // Public Methods

        #region NumericType

        /// <summary>
        /// Determines what underlying type is used to manage the data for the UltraNumericEditor.
        /// </summary>
		/// <remarks>
		/// <p class="body">The numeric type determines what underlying type is used to manage the data for the UltraNumericEditor. It's 
		/// also used when saving and restoring formatted values from a stream.</p>
		/// </remarks>
		/// <seealso cref="UltraNumericEditorColumn"/>
        [LocalizedDescription("LD_UltraNumericEditor_P_NumericType")]
        [LocalizedCategory("LC_Behavior")]
        [RefreshProperties(RefreshProperties.All)]
        [DefaultValue(NumericType.Integer)]
        public NumericType NumericType
        {
            get
            {
                return this.numericType;
            }
            set
            {
                // A change only updates the field; it does not redraw cells or rebuild the editor.
                // RefreshProperties.All makes the designer re-read the property grid.
                if ( value != this.numericType )
                {
                    this.numericType = value;
                    
                }
            }
        }

        #region DefaultValueType
        /// <summary>
        /// Gets the default value type for this column, based on the numeric type.
        /// </summary>
        protected internal override Type DefaultValueType
        {
            get
            {
                // Integer, Double and Decimal map to a CLR type here; any other NumericType falls back
                // to the string type of the masked column.
                switch (this.numericType)
                {
                    case NumericType.Integer:
                        return typeof(int);
                    case NumericType.Double:
                        return typeof(double);
                    case NumericType.Decimal:
                        return typeof(decimal);
                }

                return base.DefaultValueType;
            }
        }
        #endregion
        #endregion // NumericType

        #endregion // Methods
    }
}
