#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraDataGridView
{
	#region UltraTextEditorColumnBase

	/// <summary>
	/// Specifies the base class for the <see cref="UltraTextEditorColumn"/> classes.
	/// </summary>
	/// <seealso cref="UltraDataGridView.UltraColumnBase.ColumnOwner"/>
	public abstract class UltraTextEditorColumnBase : UltraEditorButtonColumnBase
	{
		#region Private Member Vars

		/// <summary>
		/// Must match DefaultValue(CharacterCasing.Normal) on the CharacterCasing property.
		/// </summary>
		private CharacterCasing					characterCasing	= CharacterCasing.Normal;

		#endregion Private Member Vars

		#region Constructor

		/// <summary>
		/// Creates an instance of the UltraTextEditorColumnBase.
		/// </summary>
		public UltraTextEditorColumnBase()
		{
		}

        /// <summary>
        /// Creates an instance of the UltraTextEditorColumnBase.
        /// </summary>
        /// <param name="container">container</param>
        public UltraTextEditorColumnBase( System.ComponentModel.IContainer container )
            :
            base( container )
        {
        }
 
        #endregion // Constructor

		#region Private Properties

		/// <summary>
		/// Null for an editor that is not an EditorWithText; the key forwarding checks TextBox only
		/// after this cast.
		/// </summary>
		private EditorWithText EditorWithText
		{
			get
			{
				return this.Editor as EditorWithText;
			}
		} 

		#endregion Private Properties
		
		#region column owner

		/// <summary>
		/// Custom implementation of <see cref="UltraDataGridView.UltraColumnBase.ColumnOwner"/>
        /// that is common to editors that support text.
		/// </summary>
		protected new class ColumnOwner : UltraEditorButtonColumnBase.ColumnOwner
		{
			/// <summary>
			/// Initializes an instance of the <see cref="ColumnOwner"/> class.
			/// </summary>
			/// <param name="column">The associated <see cref="UltraColumnBase"/> instance.</param>
			protected ColumnOwner( UltraTextEditorColumnBase column )
				:
				base( column )
			{
			}

			#region UltraTextEditorColumnBase 

			private UltraTextEditorColumnBase UltraTextEditorColumnBase
			{
				get
				{ 
					return this.Column as UltraTextEditorColumnBase; 
				}
			} 

			#endregion //UltraTextEditorColumnBase 

			#region GetCharacterCasing

			/// <summary>
			/// Invoked to determine what character casing, if any, should be used when assigning
			/// a character validly entered into the associated control.
			/// </summary>
			/// <param name="ownerContext">The optional contextual object associated with the editor's owner.</param>
			/// <returns>The character casing to use when assigning text.</returns>
			public override CharacterCasing GetCharacterCasing( object ownerContext )
			{
				// Read on each call so a changed CharacterCasing applies to the next typed
				// character.
				return this.UltraTextEditorColumnBase.CharacterCasing; 
			}

			#endregion // GetCharacterCasing
		}
		#endregion // Column Owner

		#region KeyEntersEditMode

		/// <summary>
		/// Identifies whether or not the key should cause the cell to go into edit mode.
		/// </summary>
		/// <param name="e">The <see cref="KeyEventArgs"/> instance containing the key information.</param>
		/// <returns>True if the key is a text editor key, otherwise false.</returns>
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
				// Filter out some more keys that we don't want to put the editor into edit mode since this can cause the editor to open and dirty the field.
				if (e.KeyCode != Keys.F1 && e.KeyCode != Keys.F10 &&
					!e.Alt && !e.Control)
				{
					return true;
				}
			}

			// Is this Editor-on-Typing mode?
			return base.KeyEntersEditMode( e );
		}
		#endregion //KeyEntersEditMode

		#region OnCellKeyDown

		internal protected override void OnCellKeyDown( KeyEventArgs e, int rowIndex )
		{
			// Unlike the mask column there is no edit-mode check here, so a qualifying key while
			// editing restarts the BeginEdit path.
			if ( this.KeyEntersEditMode( e ) )
			{
				    if ( this.DataGridView.EditMode == DataGridViewEditMode.EditOnKeystroke ||
						 this.DataGridView.EditMode == DataGridViewEditMode.EditOnKeystrokeOrF2 )
					    {
						    if ( e.KeyData != Keys.F2 )
							    this.selectAllText = DefaultableBoolean.True;
						    else
							    this.selectAllText = DefaultableBoolean.Default;
        						
						    this.shouldEnterEditMode = true;
					        
						    // BeginEdit(false) leaves the selection to selectAllText, set just
						    // above.
						    this.DataGridView.BeginEdit( false ); 

						    // The key that started editing is replayed to the new text box so the
						    // first typed character is not lost.
						    if ( this.Editor.IsInEditMode && this.EditorWithText.TextBox != null )
						    {
							    // 0x00020001 is the lParam for a repeat count of 1 together with
							    // the scan code field, in the WM_KEYDOWN layout.
							    NativeWindowMethods.SendMessage( this.EditorWithText.TextBox.Handle, 
								    NativeWindowMethods.WM_KEYDOWN, 
								    new IntPtr( (int)e.KeyData ), 
								    new IntPtr( 0x00020001 ) );
						    }
					    }
				    }
			}

		#endregion // OnCellKeyDown

		#region OnCellKeyPress
		internal protected override void OnCellKeyPress( KeyPressEventArgs e, int rowIndex )
		{
			// Key presses are forwarded only while editing, so typing on a cell that is not in
			// edit mode is dropped here.
			if ( this.Editor.IsInEditMode )
			{
				// TextBox is not checked for null here, unlike in OnCellKeyDown.
				NativeWindowMethods.SendMessage( 
					this.EditorWithText.TextBox.Handle, 
					NativeWindowMethods.WM_CHAR, 
					new IntPtr((int)e.KeyChar), 
					new IntPtr(0x00020001) );
			}
		}

 
		#endregion // OnCellKeyPress

		#region IsInputKey
		internal protected override bool IsInputKey( Keys keyData, bool dataGridViewWantsInputKey )
		{
			// Delete is claimed by the cell so it edits the text instead of deleting the row.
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
		internal protected override System.Type FormattedValueType
		{
			get
			{
				return typeof( string );
			}
		}

		#endregion FormattedValueType

		#region InitializeFrom

		/// <summary>
		/// Initializes the settings using the values from the source column.
		/// </summary>
		/// <param name="source">The source column whose settings should be used.</param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			base.InitializeFrom( source );

			// The casing is copied only from another text column; any other source keeps this
			// column's current casing.
			UltraTextEditorColumnBase column = source as UltraTextEditorColumnBase;

			if (column == null) return;

			this.characterCasing = column.characterCasing;
		}
		#endregion // InitializeFrom

		#region GetValueAreaRect

		internal protected override Rectangle GetValueAreaRect( UltraDataGridViewCell cell )
		{
			UIElement element = this.GetElementFromCell( cell );

			if ( element == null )
				return Rectangle.Empty;

			// Measures the displayed text element only, excluding buttons, for placing the error
			// icon.
			element = element.GetDescendant( typeof( EditorWithTextDisplayTextUIElement ) );

			if ( element == null )
				return Rectangle.Empty;

			return element.Rect;
		}

		#endregion // GetValueAreaRect

		#region CharacterCasing Property

		/// <summary>
		/// Gets or sets the automatic case conversion that should be applied to character entry.
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditorColumnBase_P_CharacterCasing")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(CharacterCasing.Normal)]
		public CharacterCasing CharacterCasing
		{
			get
			{
				return this.characterCasing;
			}
			set
			{
				this.characterCasing = value;

				this.SafeDirtyChildElements();
			}
		}

		#endregion // CharacterCasing Property
	}

	#endregion // UltraTextEditorColumnBase
}
