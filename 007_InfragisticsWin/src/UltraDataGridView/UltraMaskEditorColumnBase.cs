#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinMaskedEdit;
using System.Drawing.Design;

#endregion

namespace Infragistics.Win.UltraDataGridView
{
	#region UltraMaskEditorColumnBase

	/// <summary>
	/// Specifies the base class for columns whose cells are edited using a mask.
	/// </summary>
	/// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.MaskMode"/>
	public abstract class UltraMaskEditorColumnBase : UltraEditorButtonColumnBase, IEditType
	{
		
		#region Private Members

		/// <summary>
		/// Null until set, so a new column carries no mask; the editor receives this value
		/// unchanged through GetMaskInfo.
		/// </summary>
		private string									maskInput;
		/// <summary>
		/// Defaults here must stay equal to the DefaultValue attributes on the matching properties,
		/// or the designer will serialize or reset them wrongly.
		/// </summary>
		private MaskMode								maskDisplayMode = MaskMode.IncludeBoth;
		private MaskMode								maskClipMode = MaskMode.IncludeLiterals;
		/// <summary>
		/// A '\0' assigned through PromptChar is stored as a space, so this field never holds '\0'
		/// after a set.
		/// </summary>
		private char									promptChar = '_';

		#endregion // Private Members

		#region constructor

		/// <summary>
		/// Initializes an instance of the <see cref="UltraMaskEditorColumnBase"/> class.
		/// </summary>
		public UltraMaskEditorColumnBase()
			:
			base()
		{
		}

        /// <summary>
        /// Creates an instance of the UltraMaskEditorColumnBase.
        /// </summary>
        /// <param name="container">container</param>
        public UltraMaskEditorColumnBase( System.ComponentModel.IContainer container )
            :
            base( container )
        {
        }
		#endregion // constructor 

		#region column owner

		/// <summary>
		/// Custom implementation of <see cref="UltraDataGridView.UltraColumnBase.ColumnOwner"/>
        /// that is common to editors that support masking.
		/// </summary>
		protected new class ColumnOwner : UltraEditorButtonColumnBase.ColumnOwner
		{
			/// <summary>
			/// Initializes a new instance of the <see cref="ColumnOwner"/> class.
			/// </summary>
			/// <param name="column">The associated <see cref="UltraColumnBase"/> instance.</param>
			protected ColumnOwner( UltraEditorButtonColumnBase column )
				:
				base( column )
			{
			}

			#region UltraMaskEditorColumnBase 

			private UltraMaskEditorColumnBase UltraMaskEditorColumnBase
			{
				get
				{ 
					return this.Column as UltraMaskEditorColumnBase; 
				}
			} 

			#endregion //UltraMaskEditorColumnBase 

			#region GetMaskInfo

			/// <summary>
			/// Returns a mask representing a user input mask as well as the <see cref="MaskMode"/>s
			/// for displaying and clipping literal characters.
			/// </summary>
			/// <param name="ownerContext">The contextual object which whose string value which
			/// is being prepared.</param>
			/// <param name="mask">The mask to apply to the text being edited.</param>
			/// <param name="dataMode">The mode on which the RAW data is based upon.</param>
			/// <param name="displayMode">The mode on which the displayed value is based upon.</param>
			/// <param name="clipMode">The mode in which the literals should be clipped or not.</param>
			/// <returns>True</returns>
			public override bool GetMaskInfo( object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
			{
				// Settings are read from the column on every call, so a property change shows up
				// on the next repaint without copying anything to the editor.
				UltraMaskEditorColumnBase column = this.UltraMaskEditorColumnBase;

				mask		= column.MaskInput;
				// The raw data always excludes literals and prompts whatever the column settings,
				// so the cell value holds only the typed characters.
				dataMode	= MaskMode.Raw;
				displayMode	= column.MaskDisplayMode;
				clipMode	= column.MaskClipMode;

				// Always true, so the editor always treats these cells as masked, even when
				// MaskInput is null.
				return true;
			}

			#endregion // GetMaskInfo
		}
		#endregion // Column Owner

		#region OnKeyDown

		internal protected override void OnCellKeyDown( KeyEventArgs e, int rowIndex )
		{
			// The editor-mode check comes first so keys typed while already editing are not
			// treated as a new edit start.
			if ( !this.Editor.IsInEditMode &&
				 this.KeyEntersEditMode( e ) )
			{
				if ( this.DataGridView.EditMode == DataGridViewEditMode.EditOnKeystroke ||
					 this.DataGridView.EditMode == DataGridViewEditMode.EditOnKeystrokeOrF2 )
				{    
					// A typed key selects all the text so it replaces the current value; F2 keeps
					// the editor's default selection.
					if ( e.KeyData != Keys.F2 )
						this.selectAllText = DefaultableBoolean.True;
					else
						this.selectAllText = DefaultableBoolean.Default;

					// The flag must be set before BeginEdit so the edit request made during
					// BeginEdit is recognised as coming from a keystroke.
					this.shouldEnterEditMode = true;

					this.DataGridView.BeginEdit( false ); 
				}
			}

			// Raised whether or not editing started, so KeyDown handlers see every key that
			// reaches the cell.
			this.Owner.RaiseKeyDown( e );
		}
		#endregion // OnKeyDown

		#region OnKeyPress

		internal protected override void OnCellKeyPress( KeyPressEventArgs e, int rowIndex )
		{
			this.Owner.RaiseKeyPress( e );
		}

		#endregion // OnKeyPress

		#region IsInputKey

		internal protected override bool IsInputKey( Keys keyData, bool dataGridViewWantsInputKey )
		{
			// Delete is always claimed by the cell so the grid does not treat it as a row delete
			// while the cell has focus.
			if ( keyData == Keys.Delete )
				return true;

			// Let the grid handle the Left key when the caret is at the start of the text
			if (keyData == Keys.Left && this.Editor.IsInEditMode && this.Editor.SelectionStart == 0)
			{
				return false;
			}

			// Let the grid handle the Right key when the caret is at the end of the text
			if (keyData == Keys.Right && this.Editor.IsInEditMode && this.Editor.SelectionStart == Convert.ToString(this.Editor.Value).Length)
			{
				return false;
			}

			return base.IsInputKey( keyData, dataGridViewWantsInputKey );
		}
		#endregion // IsInputKey

		#region FormattedValueType

		/// <summary>
		/// Both this class and the text column report string, so the grid formats values as text
		/// before handing them to the editor.
		/// </summary>
		internal protected override System.Type FormattedValueType
		{
			get
			{
				return typeof( string );
			}
		}

		#endregion // FormattedValueType

		#region InitializeFrom

		/// <summary>
		/// Initializes the settings using the values from the source column.
		/// </summary>
		/// <param name="source">The source column whose settings should be used.</param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			base.InitializeFrom( source );

			// A source of a different column type still receives the base settings, then the mask
			// settings are skipped.
			UltraMaskEditorColumnBase column = source as UltraMaskEditorColumnBase;

			if (column == null) return;

			// Fields are copied directly so the copy does not run SafeDirtyChildElements once per
			// setting.
			this.maskInput = column.maskInput;
			this.maskDisplayMode = column.maskDisplayMode;
			this.maskClipMode = column.maskClipMode;
			this.promptChar = column.promptChar;

			// This goes through the property, so it writes into this column's own editor rather
			// than sharing the source editor.
			this.SpinButtonAlignment = column.SpinButtonAlignment;
		}
		#endregion // InitializeFrom

		#region GetValueAreaRect

		internal protected override Rectangle GetValueAreaRect( UltraDataGridViewCell cell )
		{
			// Empty whenever the cell has no element, as for rows that are not displayed, which
			// makes callers skip the error icon.
			UIElement element = this.GetElementFromCell( cell );

			if ( element == null )
				return Rectangle.Empty;

			// The rectangle is the masked text area only, excluding spin and editor buttons, so
			// the error icon sits inside the text.
			element = element.GetDescendant( typeof( MaskedEditUIElement ) );

			if ( element == null )
				return Rectangle.Empty;

			return element.Rect;
		}

		#endregion // GetValueAreaRect

		#region ResolveAppearancePhase

		/// <summary>
		/// Literals and prompts keep the editor's own appearance so they remain distinguishable
		/// from the typed characters.
		/// </summary>
		internal protected override void ResolveAppearancePhase( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea, AppearancePhase phase )
		{
			// Do not apply the Style to the mask literals and prompt areas.
			if ( area == EmbeddableEditorArea.MaskLiterals || area == EmbeddableEditorArea.Prompt )
				return;

			base.ResolveAppearancePhase( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea, phase );
		}

		#endregion // ResolveAppearancePhase
		
		#region KeyEntersEditMode

		/// <summary>
		/// Identifies whether or not the key should cause the cell to go into edit mode.
		/// </summary>
		/// <param name="e">The <see cref="KeyEventArgs"/> instance containing the key information.</param>
		/// <returns>True if the key is a mask editor key, otherwise false.</returns>
		protected internal override bool KeyEntersEditMode( KeyEventArgs e )
		{
			// 0-9, A-Z, a-z, or any other alphanumeric characters.
			if (
				// 65 thru 90 == A-Z
				( e.KeyCode >= Keys.A && e.KeyCode <= Keys.Z )
				// 48 thru 57 == 0-9
				// 96 thru 135 == keypad keys and function keys
				|| ( e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9 )
				|| ( e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.F24 )
				// all of these are punctuation or mathematical symbols.
				|| ( e.KeyCode >= Keys.OemSemicolon && e.KeyCode <= Keys.Oem102 )
				// Eliminate Shift+Space so it closes the dropdown editor
				// as a toggle.
				|| ( e.KeyCode == Keys.Space && !e.Shift ) )
			{
			    // Filter out some other keys that we don't want to put the mask into edit mode since this can cause the editor to open and dirty the field.
			    if ( e.KeyCode != Keys.F1 &&
			         e.KeyCode != Keys.F10 &&
			         !e.Alt &&
			         !e.Control )
			    {
    				// Alt and Control combinations are excluded so shortcuts such as menu
    				// accelerators do not start editing and dirty the value.
    				return true;
			    }
			}

			// Is this Editor-on-Typing mode?
			return base.KeyEntersEditMode( e );
		}
		#endregion //KeyEntersEditMode

		#region Private Properties

		/// <summary>
		/// Null when the editor is not an EditorWithMask; SpinButtonAlignment dereferences it
		/// without a check.
		/// </summary>
		private EditorWithMask EditorWithMask
		{
			get
			{
				return this.Editor as EditorWithMask;
			}
		} 
		#endregion //Private Properties

		#region MaskInput

		/// <summary>
		/// Gets or sets the mask used to format input.
		/// </summary>
		/// <remarks>
		/// <seealso cref="MaskDisplayMode"/>
		/// <seealso cref="MaskClipMode"/>
		/// <seealso cref="PromptChar"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskEditorColumnBase_P_MaskInput")]
		[TypeConverter(typeof(MaskTypeConverter))]
		[Editor(typeof(MaskUITypeEditor), typeof(UITypeEditor))]
		public string MaskInput
		{
			get
			{
				return this.maskInput;
			}
			set
			{
				this.maskInput = value;

				// Forces the visible cells to rebuild their elements so the new mask shows
				// immediately.
				this.SafeDirtyChildElements();
			}
		}

		#endregion // MaskInput

		#region MaskDisplayMode

		/// <summary>
		/// Gets or sets a value indicating how the mask in the cells of the associated column will display literals.
		/// </summary>
		/// <remarks>
		/// <seealso cref="MaskInput"/>
		/// <seealso cref="MaskClipMode"/>
		/// <seealso cref="PromptChar"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskEditorColumnBase_P_MaskDisplayMode")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(MaskMode.IncludeBoth)]
		public MaskMode MaskDisplayMode
		{
			get
			{
				return this.maskDisplayMode;
			}
			set
			{
				this.maskDisplayMode = value;

				this.SafeDirtyChildElements();
			}
		}

		#endregion // MaskDisplayMode

		#region MaskClipMode

		/// <summary>
		/// Gets or sets a value indicating how the mask in the cells of the
		/// associated <see cref="UltraColumnBase"/> will clip literals.
		/// </summary>
		/// <remarks>
		/// <seealso cref="MaskInput"/>
		/// <seealso cref="MaskDisplayMode"/>
		/// <seealso cref="PromptChar"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskEditorColumnBase_P_MaskClipMode")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(MaskMode.IncludeLiterals)]
		public MaskMode MaskClipMode
		{
			get
			{
				return this.maskClipMode;
			}
			set
			{
				// Unlike the other mask settings this does not dirty the elements, since clipping
				// affects the copied text rather than the display.
				this.maskClipMode = value;
			}
		}

		#endregion // MaskClipMode

		#region PromptChar

		/// <summary>
		/// Gets or sets the prompt character.
		/// </summary>
		/// <remarks>
		/// <seealso cref="MaskInput"/>
		/// <seealso cref="MaskDisplayMode"/>
		/// <seealso cref="MaskClipMode"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraMaskEditorColumnBase_P_PromptChar")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue('_')]
		public char PromptChar
		{
			get
			{
				return this.promptChar;
			}
			set
			{
				// A '\0' prompt is mapped to a space; the stored string value leaves out the
				// prompt character, so the value is unchanged.
				if (value == '\0')
				{
					// The mask editor no longer supports a null terminated mask,
					// but we need to support legacy code
					// It is more backwards compatible to assume space since the
					// associated string value will not include the prompt character anyway
					value = ' ';
				}

				this.promptChar = value;

				this.SafeDirtyChildElements();
			}
		}

		#endregion // PromptChar

		#region SpinButtonAlignment

		/// <summary>
		/// Gets or sets the alignment of an associated <see cref="Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit"/> control's <see cref="UltraMaskedEdit.SpinButtonDisplayStyle"/>.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> Only <see cref="SpinButtonDisplayStyle.Hidden"/>, <see cref="SpinButtonDisplayStyle.OnRight"/> and <see cref="SpinButtonDisplayStyle.OnLeft"/> are considered valid settings for this property.</para>
		/// <para class="note"><b>Note:</b> Although this property defaults to the value of the <see cref="SpinButtonDisplayStyle"/> property of the associated <see cref="UltraMaskedEdit"/>, setting this property to any value but <see cref="SpinButtonDisplayStyle.Hidden"/> forces the display of the spin buttons on the associated <see cref="UltraMaskedEdit"/> instance. For example, if the <see cref="UltraMaskedEdit"/> were initially hiding its buttons, setting this property would cause the editor to show those buttons in a location depending on the property's value.</para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit.SpinButtonDisplayStyle"/>
		[LocalizedDescription("LD_UltraMaskEditorColumnBase_P_SpinButtonAlignment")]
		[LocalizedCategory("LC_Appearance")]
		public SpinButtonDisplayStyle SpinButtonAlignment
		{
			// Stored on the editor rather than in a field, so it is shared by every cell of this
			// column.
			get
			{
				return this.EditorWithMask.SpinButtonDisplayStyle;
			}
			set
			{
				this.EditorWithMask.SpinButtonDisplayStyle = value;
			}
		}

		#endregion // SpinButtonAlignment

		/// <summary>
		/// An explicitly set ValueType wins; DefaultValueType is used only when none is set.
		/// </summary>
		System.Type Infragistics.Win.IEditType.EditType 
		{
			get 
			{ 
				// Use the set ValueType first; otherwise fall back to the
				// default value type.
				if ( this.ValueType != null )
					return this.ValueType;

				return this.DefaultValueType;
			}
		}
	}

	#endregion // UltraMaskEditorColumnBase
}
