using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Text.RegularExpressions;
using System.ComponentModel;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.Touch;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Microsoft.VisualBasic.CompilerServices;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Standard AppStyled Dialog control containing the CustomRowFiltersControl.
	/// </summary>
	public class CustomRowFiltersDialog : AppStyledDialogBase
	{
		private IContainer components;
		private CustomRowFiltersControl customRowFiltersControl;
		private IWin32Window ownerWindow;
        /// <summary>
        /// Shared by all dialogs: once the styled button type fails to load, every later dialog
        /// uses the stock controls without probing again.
        /// </summary>
        private static bool UseInbox;


		/// <summary>
		/// Constructor, initializes the components and needed event handlers.
		/// </summary>
		/// <param name="ownerGrid">Specifies the grid on which the filter dialog is to hook.</param>
		public CustomRowFiltersDialog( UltraGridBase ownerGrid )
		{
			this.InitializeComponent();
			this.AccessibleName = this.Text;

            if (UseInbox)
            {
                this.customRowFiltersControl = new CustomRowFiltersControl(ownerGrid);
            }
            else
            {
                // The styled control is used only if this exact assembly-qualified type can be
                // resolved.
                string typeOfULAssemblyName = "Infragistics.Win.Misc.UltraButton, Infragistics4.Win.Misc.v18.1, Version=18.1.20181.177, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

                // Passing false makes a missing assembly yield null instead of an exception, so
                // the dialog falls back quietly.
                Type typeOfUltraButton = System.Type.GetType(typeOfULAssemblyName, /*throw on error*/ false);


                if (typeOfUltraButton != null)
                {
                    this.customRowFiltersControl = new CustomRowFiltersControlUltra(ownerGrid);
                }
                else
                {

                    // inbox style 

                    UseInbox = true;

                    this.customRowFiltersControl = new CustomRowFiltersControl(ownerGrid);
                }
            }

			this.customRowFiltersControl.Dock = System.Windows.Forms.DockStyle.Fill;
			{
				// Enter and Escape map to whichever OK and Cancel buttons the chosen control
				// exposes; the casts give null if a button does not implement IButtonControl.
				this.AcceptButton = this.customRowFiltersControl.OKButton as IButtonControl;
				this.CancelButton = this.customRowFiltersControl.CancelButton as IButtonControl;
			}

			bool touchMetricsEnabled = TouchProviderManager.AreTouchMetricsEnabled(ownerGrid);
			if (touchMetricsEnabled)
			{
				// Adds two touch element heights so the enlarged touch-sized rows still fit.
				this.Height += (TouchUtilities.GetTouchElementSize().Height * 2);
			}

			this.Controls.Add( this.customRowFiltersControl );

			if ( !this.DesignMode )
				this.Hide();
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing">
		/// true to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
                // The icon comes from the settings object, which owns and disposes it, so the form
                // only drops its reference.
                this.Icon = null;

				if( this.components != null )
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(572, 169);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(372, 205);
			this.Name = "CustomRowFiltersDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CustomRowFiltersDialog_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Returns the grid where the filter was clicked.
		/// </summary>
		public UltraGrid Grid
		{
			get
			{
				return this.customRowFiltersControl.Grid;
			}
		}

		/// <summary>
		/// Returns false without changing the dialog when the column is null, has no band, or is no
		/// longer in its band's columns.
		/// </summary>
		internal bool InitializeDialog( UltraGridColumn column,
										ColumnFilter columnFilter,
										RowsCollection rows)
		{
			if ( null == column )
				return false;
			if ( null == column.Band ||
				!column.Band.Columns.Contains( column ) )
				return false;

			this.Text = SR.GetString( "FilterDialogTitle" );

            UltraGridBase baseGrid = column.Layout.Grid;
            // Owner lookup failures are ignored; the dialog then opens with no explicit owner.
            if ( baseGrid != null )
                try
                {
                    Control container = baseGrid.EditorContainerControl;
                    UltraGridBase containerGrid = container as UltraGridBase;
                    if ( containerGrid != null )
                        this.ownerWindow = containerGrid.ControlForGridDisplay.FindForm();
                    else
                        this.ownerWindow = container.FindForm();
                }
                catch ( Exception )
                {
                }

			this.customRowFiltersControl.InitializeDialog( column,
															columnFilter,
															rows);

            // Set after the control is initialized because the icon is resolved from the column's
            // grid settings.
            this.Icon = this.customRowFiltersControl.IconDialog;

			return true;
		}

		/// <summary>
		/// Any exception while showing or applying filters yields DialogResult.None instead of
		/// propagating.
		/// </summary>
		internal DialogResult InternalShowDialog()
		{
			try
			{
				// Call this to ensure hot keys get displayed.
				this.customRowFiltersControl.UpdateConditionLabelText();

				DialogResult dr;

                if (this.ownerWindow != null)
                    dr = base.ShowDialog(this.ownerWindow);
				else
					dr = base.ShowDialog();

				if ( DialogResult.OK == dr )
				{
					try
					{
						// Ends any pending edit in the conditions grid without cancelling it, so
						// the last typed value is included when filters are read.
						if (this.Grid != null)
						{
							UltraGridCell activeCell = this.Grid.ActiveCell;
							if (activeCell != null && activeCell.IsInEditMode)
								activeCell.ExitEditMode(false, false);
						}
					}
					catch ( Exception ){}
					this.customRowFiltersControl.GetColumnFilters();
				}
				return dr;
			}
			catch ( Exception ) {}

			return DialogResult.None;
		}

		/// <summary>
		/// Shows the dialog and builds a list of column filters from user input.
		/// </summary>
		/// <param name="columnFilter">Required. Used for determining grid, column and to copy column filter conditions that are
		/// not used in define filter conditions dialog.</param>
		/// <param name="rows">Required. Used for populating drop down valuelists in the define filter conditions dialog.</param>
		/// <returns>Returns the dialog result from showing the dialog.</returns>
		public DialogResult ShowDialog( ColumnFilter columnFilter,
										RowsCollection rows )
		{
			this.InitializeDialog( columnFilter.Column,
									columnFilter,
									rows );
			return this.InternalShowDialog();
		}

		/// <summary>
		/// Returns false on the first invalid Match or Like operand after selecting its cell and
		/// showing an error; rows earlier in the list are checked first.
		/// </summary>
		bool ValidateInput()
		{
			// call performaction to force validation of the data
			this.Grid.PerformAction( UltraGridAction.ExitEditMode, false, false );

			ArrayList al = this.Grid.DataSource as ArrayList;

			for ( int i = 0; (null != al) && (i < al.Count); i++ )
			{
				FilterConditionRow row = al[i] as FilterConditionRow;
				if ( row != null )
				{
					if ( row.Operator is FilterComparisionOperator )
					{
						FilterComparisionOperator oper = (FilterComparisionOperator)row.Operator;

						if ( FilterComparisionOperator.Match == oper )
						{
							string operand = row.Operand != null ? row.Operand.ToString() : "";
							try
							{
								// The regex is built only to test that the pattern parses; the
								// object is discarded.
								Regex rEx = new Regex( row.Operand.ToString(), RegexOptions.ExplicitCapture );
							}
							catch ( Exception e )
							{
								this.Grid.ClearSelectedCells();
								this.Grid.Rows[i].Cells[ "Operand" ].Selected = true;
								UltraMessageBoxManager.Show( this,
																	SR.GetString("RowFilterRegexError", operand) + "\n" + e.Message,
																	SR.GetString("RowFilterRegexErrorCaption"), 
																	System.Windows.Forms.MessageBoxButtons.OK,
																	MessageBoxIcon.Stop );
								return false;
							}
						}

						if ( FilterComparisionOperator.Like == oper )
						{
							string operand = row.Operand != null ? row.Operand.ToString() : "";
							try
							{
								// The pattern is tried against a fixed string only so an invalid
								// Like pattern throws here rather than during filtering.
								StringType.StrLike( "testString", row.Operand.ToString(), Microsoft.VisualBasic.CompareMethod.Text ); 
							}
							catch ( Exception e )
							{
								this.Grid.ClearSelectedCells();
								this.Grid.Rows[i].Cells[ "Operand" ].Selected = true;
								UltraMessageBoxManager.Show( this,
																	SR.GetString("RowFilterPatternError", operand) + "\n" + e.Message,
																	SR.GetString("RowFilterPatternCaption"),
																	System.Windows.Forms.MessageBoxButtons.OK,
																	MessageBoxIcon.Stop );
								return false;
							}
						}
					}
				}
			}

			return true;
		}

		#region Events
		/// <summary>
		/// Validation runs only when the dialog is not being cancelled; on failure the close is
		/// stopped.
		/// </summary>
		private void CustomRowFiltersDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ( !this.customRowFiltersControl.CancellingDialog )
			{
				if ( !this.ValidateInput() )
				{
					this.customRowFiltersControl.CancellingDialog = true;

					e.Cancel = true;
				}
			}
		}
		#endregion Events

        #region OnStyleLibraryNameChanged

        protected override void OnStyleLibraryNameChanged(string styleLibraryName)
        {
            this.customRowFiltersControl.StyleLibraryName = styleLibraryName;
        }

        #endregion // OnStyleLibraryNameChanged

        #region OnStyleSetNameChanged

        protected override void OnStyleSetNameChanged(string styleSetName)
        {
            this.customRowFiltersControl.StyleSetName = styleSetName;
        }

        #endregion // OnStyleSetNameChanged

        #region OnUseAppStylingChanged

        protected override void OnUseAppStylingChanged(bool useAppStyling)
        {
            this.customRowFiltersControl.UseAppStyling = useAppStyling;
        }

        #endregion // OnUseAppStylingChanged

        #region CRF_Images

        /// <summary>
        /// Gets/sets the Image to use for the Add button.
        /// </summary>
        public Image ImageAddButton
        {
            get { return this.customRowFiltersControl.ImageAddButton; }
            set { this.customRowFiltersControl.ImageAddButton = value; }
        }

        /// <summary>
        /// Gets/sets the Image to use for the Delete button.
        /// </summary>
        public Image ImageDeleteButton
        {
            get { return this.customRowFiltersControl.ImageDeleteButton; }
            set { this.customRowFiltersControl.ImageDeleteButton = value; }
        }

        #endregion // CRF_Images

        /// <summary>
        /// Gets a bool which is true if the styled button controls are used
        /// when showing the dialog, and false if the Inbox controls are used.
        /// </summary>
        public bool IsUsingInfragisticsControls
        {
            // The flag is static, so this reports the fallback state shared by all dialog
            // instances.
            get { return UseInbox == false; }
        }
	}
}
