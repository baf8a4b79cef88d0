#region Using directives

using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

#endregion // Using directives
    
namespace Infragistics.Win.UltraDataGridView
{
    #region UltraOptionSetEditorColumn

    /// <summary>
    /// A column using an option set as it's embeddable editor.
    /// </summary>
    [ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraOptionSet.png")]
    public class UltraOptionSetEditorColumn : UltraColumnBase
    {
			#region Members

        /// <summary>
		/// The value list used to managed this editor's members.
		/// </summary>
		private ValueList valueList;

			#endregion // Members
        
			#region Methods

				#region Public Methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public UltraOptionSetEditorColumn()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">Container.</param>
        public UltraOptionSetEditorColumn(IContainer container)
            :base(container)
        {
        }

				#endregion // Public Methods
        
				#region Protected
        #region CreateEditor

        /// <summary>
        /// Called when the editor we should use is required.
        /// </summary>
        /// <returns>A new instance of the editor we will use.</returns>
        protected override EmbeddableEditorBase CreateEditor()
        {
            // The column's OptionSetEditor property casts this.Editor, so the editor created here
            // must stay an OptionSetEditor or that property returns null.
            return this.CreateEditorInternal();
        }

        #endregion //CreateEditor
        
        #region CreateOwner
        /// <summary>
        /// Called when we need a new instance of the owner we should use.
        /// </summary>
        /// <returns></returns>
        protected override UltraColumnBase.ColumnOwner CreateOwner()
        {
            // This owner supplies the column's ValueList to the editor, and the editor draws its
            // options from that list.
            return new UltraOptionSetEditorColumn.ColumnOwner(this);
        }

        #endregion // CreateOwner

		#region Dispose

        /// <summary>
        /// Called to clean up the object.
        /// </summary>
        /// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
            // unhook the valuelist if we have one.
            if (this.valueList != null)
                this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;

            base.Dispose(disposing);
		}

			#endregion // Dispose

        #endregion // Protected

        #region Internal
        #region KeyEntersEditMode
        /// <summary>
        /// Returns true if the key should start edit mode.
        /// </summary>
		internal protected override bool KeyEntersEditMode(KeyEventArgs e)
		{
            // Printable keys, function keys and OEM keys start edit mode; NumPad0 through F24 is a
            // single contiguous range of key codes. Space counts only without Shift.
            if ((e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z) ||
                (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ||
                (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.F24) ||
                (e.KeyCode >= Keys.Oem1 && e.KeyCode <= Keys.Oem102) ||
                (e.KeyCode == Keys.Space && !e.Shift))
            {
                // F1, F10 and any Alt or Control combination are excluded so those keys keep their
                // usual grid and window handling.
                if (e.KeyCode != Keys.F1 && 
                    e.KeyCode != Keys.F10 && 
                    !e.Alt &&
                    !e.Control)
                {
                    return true;
                }
            }

			// Keys not matched above, such as arrows and Tab, are left to the base rules.
			return base.KeyEntersEditMode( e );
		}

        #endregion //KeyEntersEditMode

		#region OnCellKeyDown

		/// <summary>
		/// handles the cell's key down message.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="rowIndex"></param>
		internal protected override void OnCellKeyDown( KeyEventArgs e, int rowIndex )
		{
			// The key is passed to the owner rather than to the base handler, so the option set
			// handles the key itself.
			this.Owner.RaiseKeyDown( e );
		}

		#endregion // OnCellKeyDown

        #region PrepareForEdit

        /// <summary>
        /// Prepares the cell for editing.
        /// </summary>
        /// <param name="selectAll">True is selecting all the text</param>
        /// <param name="cell">The dataGridViewCell whose edit mode will be started.</param>
		internal protected override void PrepareForEdit(bool selectAll, UltraDataGridViewCell cell)
		{
            // This runs only when edit mode is allowed and the cell is not already editing, so
            // calling it twice does not enter edit mode twice.
            if (this.ShouldEnterEditModeResolved && !cell.EditorIsInEditMode)
            {
                // The cell is selected first, so the cell being edited is also the grid's selected
                // cell.
                if (!cell.Selected)
                    cell.Selected = true;

                // The editor is attached to the cell's UI element before the mouse is replayed;
                // the replay below needs an editor that is already in edit mode.
                this.OptionSetEditor.EnterEditMode(ControlUIElement.GetElementFromCell(cell));
                
                // A full down-and-up click is simulated, so the click that started editing also
                // picks the option under the pointer.
                this.ProcessMouseDown(cell);
                this.ProcessMouseUp(cell);

                // Records which editor is in edit mode so that edit mode can later be left on the
                // right one.
                this.lastEditorInEditMode = this.Editor;
            }
		}

		#endregion // PrepareForEdit

		#region IsInputKey

		/// <summary>
		/// Meesage Filtering to handle when Delete key pressed.
		/// </summary>
		internal protected override bool IsInputKey( Keys keyData, bool dataGridViewWantsInputKey )
		{
            // Option sets can always take the Delete key.
            if (keyData == Keys.Delete)
                return true;
            
            // At either end of the text, Left or Right is not treated as input, so the grid can
            // move to the neighbouring cell.
            if (keyData == Keys.Left)
            {
                if (this.Editor.IsInEditMode && this.Editor.SelectionStart == 0)
                    return false;
            }
            else if (keyData == Keys.Right)
            {
                // A null Value counts as empty text.
                if (this.Editor.IsInEditMode && this.Editor.SelectionStart == (this.Editor.Value == null ? 0 : this.Editor.Value.ToString().Length) )
                    return false;
            }
            
			return base.IsInputKey( keyData, dataGridViewWantsInputKey );
		}

        #endregion //IsInputKey

        #region FormattedValueType
        /// <summary>
        /// Returns the internalValueType for the column.
        /// </summary>
		internal protected override System.Type FormattedValueType
        {
            get
            {
                // Cells format to object rather than string, so the selected item's value passes
                // through unchanged.
                return typeof(object);
            }
        }
        #endregion //FormattedValueType
        
		#region OnCellMouseDown

		/// <summary>
		/// Called when the mouse is clicked on this cell.
		/// </summary>
		/// <param name="e"></param>
		internal protected override void OnCellMouseDown( DataGridViewCellMouseEventArgs e )
		{
			// Set before the base call so that the base mouse handling sees edit mode as allowed
			// for this click.
			this.shouldEnterEditMode = true;
			base.OnCellMouseDown( e );
		}

		#endregion // OnCellMouseDown
        #endregion // Internal

        #region Private
        
        #region CreateEditorInternal

        /// <summary>
        /// Called to create the editor we will use.
        /// </summary>
        /// <returns></returns>
        private OptionSetEditor CreateEditorInternal()
        {
            // The editor is bound to this column's owner, so it draws its items from GetValueList.
            OptionSetEditor editor = new OptionSetEditor(this.Owner);

 	        return editor;
        }

        #endregion //CreateEditorInternal

			#endregion // Private

		#region InitializeFrom

		/// <summary>
		/// Called to initialize this column from another instance.
		/// </summary>
		/// <param name="source"></param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			// The base copies the shared settings; a source of another column type stops after
			// that.
			base.InitializeFrom( source );

		    UltraOptionSetEditorColumn col = source as UltraOptionSetEditorColumn;

			if ( null == col )
				return;

			// These go through the property setters, which write to this column's editor; the
			// editor must already exist at this point.
			this.ItemOrigin = col.ItemOrigin;
			this.ItemSpacingHorizontal = col.ItemSpacingHorizontal;
			this.ItemSpacingVertical = col.ItemSpacingVertical;
			this.TextIndentation = col.TextIndentation;
			// The value list is shared by reference, not cloned, so both columns show the same
			// items and edits to one list appear in both.
			this.ValueList = col.ValueList;
		}

		#endregion // InitializeFrom

        #region ResolveAppearancePhase

        /// <summary>
        /// Called to resolve appearance for the specified phase.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <param name="appearance"></param>
        /// <param name="requestedProps"></param>
        /// <param name="area"></param>
        /// <param name="hotTracking"></param>
        /// <param name="customArea"></param>
        /// <param name="phase"></param>
        protected internal override void ResolveAppearancePhase(object ownerContext, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, UltraColumnBase.AppearancePhase phase)
        {
            // The item area only gets a transparent default back color and then returns, so the
            // column's general appearance is never applied to items.
            if (area == EmbeddableEditorArea.Custom || customArea == "ItemAppearance")
            {
                // The color is only applied when BackColor is still requested, so a value resolved
                // earlier takes priority.
                if (ShouldSetAppearanceProp(ref appearance, ref requestedProps, AppearancePropFlags.BackColor))
                {
                    // Make the item's back color default to transparent.
                    appearance.BackColor = System.Drawing.Color.Transparent;
                    // The BackColor flag is cleared so later resolution does not overwrite the
                    // transparent value.
                    requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
                }

                return;
            }
            
            // Every other area resolves through the base column as usual.
            base.ResolveAppearancePhase(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase);
        }

        #endregion // ResolveAppearancePhase

				#region Private

        private OptionSetEditor OptionSetEditor
        {
            get
            {
                // Null if the editor is not an OptionSetEditor; every property below depends on
                // it.
                return this.Editor as OptionSetEditor;
            }
        }

				#endregion // Private

			#endregion // Methods

        #region Properties

        #region Public Properties

        #region ItemOrigin
        /// <summary>
        /// The displayed position of the first item in the control.
        /// </summary>
		/// <remarks>
		/// 	<p class="body">Each column's value determines the displayed position of the first item in the OptionSet. The X-component specifies the distance between the left most edges of the cell and the OptionSet; the Y-component specifies the distance between the upper most edges of the cell and the OptionSet. </p>
		/// </remarks>
        [LocalizedDescription("LD_UltraOptionSetEditorColumn_P_ItemOrigin")]  
        [LocalizedCategory("LC_Appearance")] 
        public Point ItemOrigin
        {
            get
            {
                return this.OptionSetEditor.ItemOrigin;
            }
            set
            {
                // Only ItemOrigin forces a repaint; the spacing and indentation setters do not
                // mark cells dirty.
                this.OptionSetEditor.ItemOrigin = value;
				this.SafeDirtyChildElements( );
            }
        }
        #endregion //ItemOrigin

        #region ItemSpacingHorizontal
        /// <summary>
        /// Determines the amount of horizontal space between  options.
		/// </summary>
		/// <remarks>
		/// <p class="body">This member determines the space between button groupings. </p>
		/// <p class="see-also"><b>See Also</b>: <see cref="ItemSpacingVertical"/></p>
		/// </remarks>
        [LocalizedDescription("LD_UltraOptionSetEditorColumn_P_ItemSpacingHorizontal")]  
        [LocalizedCategory("LC_Appearance")] 
        public int ItemSpacingHorizontal
        {
            get 
            { 
                return this.OptionSetEditor.HorizontalItemSpacing;
            }
            set
            {
                this.OptionSetEditor.HorizontalItemSpacing = value;
            }
        }
        #endregion //ItemSpacingHorizontal

        #region ItemSpacingVertical

        /// <summary>
        /// Determines the amount of vertical space between  options.
		/// </summary>
		/// <remarks>
		/// <p class="body">This member determines the vertical space between items.</p>
		/// <p class="see-also"><b>See Also</b>: <see cref="ItemSpacingHorizontal"/></p>
		/// </remarks>
        [LocalizedDescription("LD_UltraOptionSetEditorColumn_P_ItemSpacingVertical")]  
        [LocalizedCategory("LC_Appearance")] 
        public int ItemSpacingVertical
        {
            get
            {
                return this.OptionSetEditor.VerticalItemSpacing;
            }
            set
            {
                this.OptionSetEditor.VerticalItemSpacing = value;
            }
        }
        #endregion //ItemSpacingVertical
		
        #region TextIndentation

        /// <summary>
        /// Determines the indentation of text associated with an option.
        /// </summary>
		/// <remarks>
		/// <p class="body">This determines the indent value between the option text and the Option button.</p>
		/// </remarks>
        [LocalizedDescription("LD_UltraOptionSetEditorColumn_P_TextIndentation")]  
        [LocalizedCategory("LC_Appearance")] 
        public int TextIndentation
        {
            get
            {
                return this.OptionSetEditor.TextIndentation;
            }
            set
            {
                this.OptionSetEditor.TextIndentation = value;
            }
        }
        #endregion //TextIndentation

        #region ValueList

        /// <summary>
        /// The valueList which governs what is displayed in the OptionSet control
        /// </summary>
		/// <remarks>
		/// <p class="body">The <b>ValueList</b> and contains collection of <see cref="ValueListItem"/> objects for the option set.</p>
		/// </remarks>        
        [LocalizedDescription("LD_UltraOptionSetEditorColumn_P_ValueList")]  
        [LocalizedCategory("LC_Behavior")]   
        public virtual ValueList ValueList
        {
            get 
            {
                // Reading the property creates and hooks an empty list, so it never returns null.
                // The designer therefore always has a list to edit.
                if ( this.valueList == null )
                {
                    this.valueList = new ValueList( );
                    this.valueList.SubObjectPropChanged += this.SubObjectPropChangeEventHandler;
                }
            
                return this.valueList;
            }

            set
            {
                // The old list's handler is removed. The new list is not hooked, so changes inside
                // an assigned list are not reported to this column.
                if ( this.valueList != null )
                    this.valueList.SubObjectPropChanged -= this.SubObjectPropChangeEventHandler;

                // Null can be stored here; the next read then replaces it with a new empty list.
                this.valueList = value;

				this.SafeDirtyChildElements( );
			}
        }
        #endregion // ValueList

        #endregion //Public Properties
        #endregion //Properties

        #region ColumnOwner Class

        /// <summary>
        /// This subclass of UltraColumnBase.ColumnOwner
        /// is used to provide overrides to base class' functionality. 
        /// It returns the ValueList of the column.
        /// </summary>
        internal protected class ColumnOwner : UltraColumnBase.ColumnOwner
        {
            #region Constructor
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="column">The UltraColumnBase.</param>
            public ColumnOwner(UltraOptionSetEditorColumn column)
                : base(column)
            {
            }
            #endregion //Constructor

            #region UltraOptionSetEditorColumn
            /// <summary>
            /// Returns the cached UltraOptionSetEditorColumn.
            /// </summary>
            private UltraOptionSetEditorColumn UltraOptionSetEditorColumn
            {
                get
                {
                    return this.Column as UltraOptionSetEditorColumn;
                }
            }
            #endregion //UltraOptionSetEditorColumn

            #region GetValueList
            /// <summary>
            /// Returns the valuelist.
            /// </summary>
            /// <param name="ownerContext"></param>
            /// <returns></returns>
            public override IValueList GetValueList(object ownerContext)
            {
                // Goes through the property, so the editor always gets a list, even an empty one.
                return this.UltraOptionSetEditorColumn.ValueList;
            }
            #endregion //GetValueList
        }
        #endregion //ColumnOwner Class
    }
    #endregion UltraOptionSetEditorColumn
}
