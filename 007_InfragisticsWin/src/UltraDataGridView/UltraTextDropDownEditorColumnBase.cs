#region Using directives

using System.ComponentModel;

#endregion // Using directives

namespace Infragistics.Win.UltraDataGridView
{
	#region UltraTextDropDownEditorColumnBase

	/// <summary>
	/// Specifies the base class for the <see cref="UltraTextDropDownEditorColumn"/> classes.
	/// </summary>
	/// <seealso cref="UltraDataGridView.UltraColumnBase.ColumnOwner"/>
	public abstract class UltraTextDropDownEditorColumnBase : UltraTextEditorColumnBase
	{
        #region Constructor

		/// <summary>
		/// Creates an instance of the <see cref="UltraTextDropDownEditorColumnBase"/> class.
		/// </summary>
		public UltraTextDropDownEditorColumnBase()
		{
		}

        /// <summary>
        /// Creates an instance of the <see cref="UltraTextDropDownEditorColumnBase"/> class.
        /// </summary>
        public UltraTextDropDownEditorColumnBase( System.ComponentModel.IContainer container )
            :
            base( container )
        {
        }
        #endregion

        #region column owner

		/// <summary>
		/// Custom implementation of <see cref="UltraDataGridView.UltraColumnBase.ColumnOwner"/>
        /// that is common to editors that support text and have a dropdown.
		/// </summary>
		protected new class ColumnOwner : UltraTextEditorColumnBase.ColumnOwner
		{
			/// <summary>
			/// Initializes an instance of the <see cref="ColumnOwner"/> class.
			/// </summary>
			/// <param name="column">The associated <see cref="UltraColumnBase"/> instance.</param>
			protected ColumnOwner( UltraTextDropDownEditorColumnBase column )
				:
				base( column )
			{
			}
		}
		#endregion // column owner

		#region CloseUp
		/// <summary>
		/// Closes the dropdown list.
		/// </summary>
		public override void CloseUp()
		{
			// The editor is closed only while editing; the base call always runs so the column's
			// own dropdown state is cleared as well.
			if ( this.Editor.IsInEditMode )
				this.Editor.CloseUp();

			base.CloseUp();
		}
		#endregion // CloseUp

		#region DropDown
		/// <summary>
		/// Opens the dropdown of the editor if the editor is in edit mode.
		/// </summary>
		/// <remarks>
		/// <seealso cref="CloseUp"/>
		/// </remarks>
		public bool DropDown()
		{
			// Without a grid there is nothing to focus or edit, so false is returned before any
			// editor access.
			if ( this.DataGridView == null )
				return false;

			// Even if in edit mode must make the grid active
			this.DataGridView.Focus();

			if ( !this.Editor.IsInEditMode )
			{
				return false;
			}

			// Returns the editor's own result, so false can also mean the editor refused to open.
			return this.Editor.DropDown();
		}
		#endregion // DropDown

		#region InitializeFrom

		/// <summary>
		/// Initializes the settings using the values from the source column.
		/// </summary>
		/// <param name="source">The source column whose settings should be used.</param>
		protected override void InitializeFrom( UltraColumnBase source )
		{
			// Adds no settings of its own; the text settings are copied by the base call.
			base.InitializeFrom( source );
		}

		#endregion // InitializeFrom
	}

	#endregion // UltraTextDropDownEditorColumnBase
}
