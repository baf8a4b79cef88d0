using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win;
using System.Drawing.Text;
using Infragistics.Shared;

namespace Infragistics.Win.UltraDataGridView
{
	/// <summary>
	/// The <see cref="Infragistics.Win.UltraDataGridView.UltraFontNameEditorColumn"/> lets you create a column
	/// that has all of the features of the <see cref="Infragistics.Win.UltraWinEditors.UltraFontNameEditor"/>.
	/// </summary>
	[ToolboxBitmap(typeof(UltraControlBase), "ToolboxBitmaps.CLR2.UltraFontNameEditor.png")]
	public class UltraFontNameEditorColumn : UltraComboEditorColumn
	{
		#region Constructor

		/// <summary>
		/// Initializes the <see cref="Infragistics.Win.UltraDataGridView.UltraFontNameEditorColumn"/>.
		/// </summary>
		public UltraFontNameEditorColumn()
		{
		}

		/// <summary>
		/// Initializes the <see cref="Infragistics.Win.UltraDataGridView.UltraFontNameEditorColumn"/>.
		/// </summary>
		public UltraFontNameEditorColumn( System.ComponentModel.IContainer container )
			: base( container )
		{
		}

		#endregion Constructor

		#region Methods (Protected)

		#region CreateEditor

		/// <summary>
		/// Creates a new instance of the <see cref="Infragistics.Win.UltraWinEditors.FontNameEditor"/>.
		/// </summary>
		/// <returns>The created editor.</returns>
		protected override EmbeddableEditorBase CreateEditor()
		{
			// Replaces the combo editor from the base class. InitializeEditor in the base still
			// hooks drop-down events, which needs FontNameEditor to derive from EditorWithCombo.
			return new FontNameEditor( (EmbeddableEditorOwnerBase)this.Owner );
		}

		#endregion CreateEditor

		#region InitializeFrom

		/// <summary>
		/// Invoked when the column is being initialized from a source column.
		/// </summary>
		/// <param name="source">The column from which this column is being initialized.</param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			// Copy properties from another instance

			base.InitializeFrom( source );
			UltraFontNameEditorColumn sourceColumn = source as UltraFontNameEditorColumn;
			if ( sourceColumn == null )
				return;

			// The base InitializeFrom has already run, so the base ValueList assignment threw and
			// was caught by the base class.
			this.ShowFontNamesInFont = sourceColumn.ShowFontNamesInFont;

			this.ShowFontTypeIndicator = sourceColumn.ShowFontTypeIndicator;
		}

		#endregion InitializeFrom

		#endregion Methods (Protected)

		#region Properties (Protected)

		#region FontNameEditor

		private FontNameEditor FontNameEditor
		{
			get
			{
				// Null when the editor is not a FontNameEditor; both font properties below would
				// then throw.
				return this.Editor as FontNameEditor;
			}
		}

		#endregion FontNameEditor

		#endregion Properties (Protected)

		#region Properties (Public)

		#region ShowFontNamesInFont

		/// <summary>
		/// Gets/sets a value indicating whether the font names in the editor's drop-down should be displayed
		/// in their actual fonts.
		/// </summary>
		[
		LocalizedDescription( "LD_UltraFontNameEditorColumn_P_ShowFontNamesInFont" ),
		LocalizedCategory( "LC_Appearance" ),
		DefaultValue( true ) ]
		public bool ShowFontNamesInFont
		{
			get
			{
				return this.FontNameEditor.ShowFontNamesInFont;
			}
			set
			{
				if ( value != this.FontNameEditor.ShowFontNamesInFont )
				{
					this.FontNameEditor.ShowFontNamesInFont = value;
				}
			}
		}

		#endregion ShowFontNamesInFont

		#region ShowFontTypeIndicator

		/// <summary>
		/// Gets/sets a value indicating whether the editor's drop-down list should display the font type indicators.
		/// </summary>
		[
		LocalizedDescription( "LD_UltraFontNameEditorColumn_P_ShowFontTypeIndicator" ),
		LocalizedCategory( "LC_Appearance" ),
		DefaultValue( true ) ]
		public bool ShowFontTypeIndicator
		{
			get
			{
				return this.FontNameEditor.ShowFontTypeIndicator;
			}
			set
			{
				if ( value != this.FontNameEditor.ShowFontTypeIndicator )
				{
					this.FontNameEditor.ShowFontTypeIndicator = value;
				}
			}
		}

		#endregion ShowFontTypeIndicator

		#region ValueList

		/// <summary>
		/// Overridden. <b>ValueList</b> is not supported.
		/// </summary>
		[
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		]
		public override ValueList ValueList
		{
			get
			{
				return base.ValueList;
			}
			set
			{
				// Always throws. The base InitializeFrom catches this exception when copying
				// columns, and reading the list still works through the base getter.
				throw new NotSupportedException();
			}
		}

		#endregion ValueList

		#endregion Properties (Public)

		#region ColumnOwner

		/// <summary>
		/// Implements the object that contains the various properties on the Column e.g. MaxLength, Format, etc.
		/// </summary>
		protected class ColumnOwner : UltraComboEditorColumn.ColumnOwner
		{
			#region Constructor

			/// <summary>
			/// Creates a new instance of the <see cref="UltraFontNameEditorColumn.ColumnOwner"/> class.
			/// </summary>
			/// <param name="column">The column to which the owner belongs.</param>
			public ColumnOwner( UltraFontNameEditorColumn column )
				: base( column )
			{
			}

			#endregion Constructor

		}

		#endregion ColumnOwner
	}
}
