#region Using directives

using System.ComponentModel;
using Infragistics.Win;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Shared;

#endregion // Using directives
    
namespace Infragistics.Win.UltraDataGridView
{
    /// <summary>
    /// A column using an UltraTextEditor as it's embeddable editor.
    /// </summary>
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraTextEditor.png")]
    public class UltraTextEditorColumn : UltraTextEditorColumnBase
    {
			#region Members

		/// <summary>
		/// The default '\0' shows the real text, which matches the DefaultValue attribute.
		/// </summary>
		private char passwordChar;
		/// <summary>
		/// Text columns start as multiline; the attribute default of true matches.
		/// </summary>
		private bool multiLine = true;

			#endregion // Members
        
			#region Methods

				#region Public Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public UltraTextEditorColumn()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">Container.</param>
        public UltraTextEditorColumn(IContainer container)
            :base(container)
        {
        }
				#endregion // Public Methods

        #region CreateEditor

        /// <summary>
        /// Called when the editor we should use is required.
        /// </summary>
        /// <returns>A new instance of the editor we will use.</returns>
        protected override EmbeddableEditorBase CreateEditor()
        {
            // The editor reads the password character, multiline setting and scrollbars from this
            // column's owner.
            EditorWithText editor = new EditorWithText(this.Owner);

            return editor;
        }

        #endregion //CreateEditor
        
        #region CreateOwner
        /// <summary>
        /// Called when we need a new instance of the owner we should use.
        /// </summary>
        /// <returns></returns>
        protected override UltraColumnBase.ColumnOwner CreateOwner()
        {
            return new UltraTextEditorColumn.ColumnOwner(this);
        }

        #endregion // CreateOwner

        #region InitializeFrom

		/// <summary>
		/// Called to initialize this object from another instance.
		/// </summary>
		/// <param name="source">Column to initialize from.</param>
        protected override void InitializeFrom( UltraColumnBase source )
        {
            base.InitializeFrom( source );

            UltraTextEditorColumn sourceColumn = source as UltraTextEditorColumn;

            if ( null == sourceColumn )
                return;

			// The fields are copied directly, so no redraw is triggered while copying.
			this.multiLine = sourceColumn.multiLine;
			this.passwordChar = sourceColumn.passwordChar;
			// ScrollBars lives on the editor, so it is copied through the property.
			this.ScrollBars = sourceColumn.ScrollBars;
        }

        #endregion // InitializeFrom

        #region Private Properties

        private EditorWithText EditorWithText
        {
            get
            {
                // Null if the editor is not an EditorWithText; the ScrollBars property depends on
                // it.
                return this.Editor as EditorWithText;
            }
        }

        #endregion // Private Properties

        #region Public Properties

        #region MultiLine

        /// <summary>
        /// Determines whether the control allows entering multi-line text.
		/// </summary>
		/// <remarks>
		/// <p class="body">When this property true, the UltraTextEditor can contain multiple lines of text or cannot allow the user to add new lines in the editor if this property is false.</p>
		/// </remarks>
        [LocalizedDescription("LD_UltraTextEditorColumn_P_MultiLine")]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue(true)]
        public bool MultiLine
        {
            get
            {
                return this.multiLine;
            }
            set
            {
                // Assigned without an equality check, so every set repaints the cells, even with
                // the same value.
                this.multiLine = value;
                this.SafeDirtyChildElements();

            }
        }
        #endregion //MultiLine
        
        #region PasswordChar

        /// <summary>
        /// Determines the character displayed instead of the actual text. 
        /// </summary>
		/// <remarks>
		/// <p class="body">Setting this value to null  displays the actual text of the cell.  Setting  this property  to a non-null character  will display the specified character  instead of the actual text of the cell.</p>
		/// <p class="body">This is useful for displaying 'password' or 'secret' text.</p>
		/// </remarks>
		[DefaultValue('\0')]
        [LocalizedDescription("LD_UltraTextEditorColumn_P_PasswordChar")]  
        [LocalizedCategory("LC_Appearance")]   
        public char PasswordChar
        {
            get
            {
                return this.passwordChar;
            }

            set
            {
                this.passwordChar = value;
                this.SafeDirtyChildElements();
            }
        }
        #endregion //PasswordChar
        
        #region ScrollBars

        /// <summary>
        /// Represents the ScrollBars we will support on a multi-line textbox editor.
        /// </summary>
		/// <remarks>
		/// <p class="body">This allows the editor to show the horizontal , vertical or both or no scrollbars in multi-line text editor. </p>
		/// </remarks>
        [DefaultValue(ScrollBars.None)]
        [LocalizedDescription("LD_UltraTextEditorColumn_P_ScrollBars")]  
        [LocalizedCategory("LC_Appearance")] 
        public ScrollBars ScrollBars
        {
            get
            {
                // ScrollBars is kept on the editor; the owner reads it back through this property.
                return this.EditorWithText.ScrollBars;
            }
            set
            {
                this.EditorWithText.ScrollBars = value;
            }
        }
        #endregion //ScrollBars

        #endregion // Public Properties

        #endregion // Properties

        #region ColumnOwner Class

        /// <summary>
        /// This subclass of UltraColumnBase.ColumnOwner
        /// is used to provide overrides to base class' functionality. 
        /// </summary>
        protected class ColumnOwner : UltraTextEditorColumnBase.ColumnOwner
        {
            #region Constructor
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="column">The UltraDataGridViewColumn.</param>
            public ColumnOwner(UltraTextEditorColumn column)
                :
                base(column)
            {
            }
            #endregion //Constructor

            #region UltraTextEditorColumnBase
            /// <summary>
            /// Returns the cached UltraTextEditorColumnBase.
            /// </summary>
            private UltraTextEditorColumn UltraTextEditorColumnBase
            {
                get
                {
                    return this.Column as UltraTextEditorColumn;
                }
            }
            #endregion //UltraTextEditorColumnBase

            #region GetPasswordChar

            /// <summary>
            /// Returns the password character.
            /// </summary>
            /// <param name="ownerContext"></param>
            /// <param name="passwordChar"></param>
            /// <returns></returns>
            public override bool GetPasswordChar(object ownerContext, out char passwordChar)
            {
                // Returns true even for '\0', and the editor then displays the real text.
                passwordChar = this.UltraTextEditorColumnBase.PasswordChar;
                return true;
            }
            #endregion //GetPasswordChar

            #region GetTextBoxScrollBars

            /// <summary>
            /// Returns the scrollbars.
            /// </summary>
            /// <param name="ownerContext"></param>
            /// <returns></returns>
            public override System.Windows.Forms.ScrollBars GetTextBoxScrollBars(object ownerContext)
            {
                return this.UltraTextEditorColumnBase.ScrollBars;
            }
            #endregion //GetTextBoxScrollBars

            #region IsMultiLine
            /// <summary>
            /// Returns true if column is multiline.
            /// </summary>
            /// <param name="ownerContext"></param>
            /// <returns>True if the column is multiline.False otherwise.</returns>
            public override bool IsMultiLine(object ownerContext)
            {
                return this.UltraTextEditorColumnBase.MultiLine;
            }
            #endregion //IsMultiLine
        }
        #endregion //ColumnOwner Class
    }
}
