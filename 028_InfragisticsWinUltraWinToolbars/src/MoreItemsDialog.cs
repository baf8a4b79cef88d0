/*
 * Shows the items of a ListTool in a fixed-size dialog and lets the user pick one. When the form
 * loads, InitDialog fills the list box with each item's text in the same order as ListToolItems,
 * so a row's index is also the item's index. IsItemEnabled uses that index to gray out disabled
 * rows when drawing and to keep them from being chosen. OK writes the selected row index to the
 * ListTool's SelectedItemIndex and closes the dialog. Changes to the style library, style set or
 * UseAppStyling are passed on to the inbox styler, which styles the list box and the form.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;

using Infragistics.Win.Misc;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class MoreItemsDialog : AppStyledDialogBase
	{
		#region Private Members

		private System.ComponentModel.IContainer components;

		private UltraButton cmdClose		= null;
		private UltraButton cmdOK			= null;
		private System.Windows.Forms.ListBox lstItems;
		private Infragistics.Win.Misc.UltraGroupBox backgroundPanel;
		private Infragistics.Win.AppStyling.Runtime.InboxControlStyler inboxControlStyler1;
		/// <summary>
		/// Supplies the rows and receives the chosen index; list box row N stands for
		/// ListToolItems[N].
		/// </summary>
		private ListTool listTool;

		#endregion //Private Members

		#region Constructor

		internal MoreItemsDialog( ListTool listTool )
		{
			// This call is required by the Win Form Designer.
			InitializeComponent();

			// Setup display strings
			// 
			this.cmdClose.Text				= Shared.SR.GetString("MoreItemsDlgClose");
			this.cmdOK.Text					= Shared.SR.GetString("MoreItemsDlgTitleOK"); 
			this.Text						= Shared.SR.GetString("MoreItemsDlgTitle"); 

			this.AccessibleName = this.Text;
			this.AccessibleDescription = Shared.SR.GetString("MoreItemsDlg_AccessibleDescription");

			cmdOK.AccessibleName = cmdOK.Text;
			cmdClose.AccessibleName = cmdClose.Text;

			this.listTool = listTool;

			// ControlBox set to true here replaces the false set in InitializeComponent, so the
			// title bar keeps its close button. The true maximize and minimize values are replaced
			// by the false values assigned a few lines below.
			this.MaximizeBox				= true;
			this.MinimizeBox				= true;
			this.ControlBox					= true;
			// A fixed dialog border with no maximize or minimize box leaves the user no way to
			// resize the window.
			this.FormBorderStyle			= FormBorderStyle.FixedDialog;

			// Don't allow resize.
			//
			this.MaximizeBox				= false;
			this.MinimizeBox				= false;
		}
    
		#endregion //Constructor

		#region InitializeComponent

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.cmdClose = new Infragistics.Win.Misc.UltraButton();
			this.cmdOK = new Infragistics.Win.Misc.UltraButton();
			this.lstItems = new System.Windows.Forms.ListBox();
			this.backgroundPanel = new Infragistics.Win.Misc.UltraGroupBox();
			this.inboxControlStyler1 = new Infragistics.Win.AppStyling.Runtime.InboxControlStyler(this.components);
			((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).BeginInit();
			this.backgroundPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(208, 219);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(80, 23);
			this.cmdClose.TabIndex = 2;
			this.cmdClose.Text = "&Close";
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdOK.Enabled = false;
			this.cmdOK.Location = new System.Drawing.Point(122, 219);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(80, 23);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "&OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// lstItems
			// 
			this.lstItems.HorizontalScrollbar = true;
			this.lstItems.IntegralHeight = false;
			this.lstItems.Location = new System.Drawing.Point(10, 12);
			this.lstItems.Name = "lstItems";
			this.lstItems.Size = new System.Drawing.Size(278, 197);
			this.inboxControlStyler1.SetInboxControlStyleSettings(this.lstItems, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			this.lstItems.TabIndex = 0;
			this.lstItems.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstItems_DrawItem);
			this.lstItems.SelectedIndexChanged += new System.EventHandler(this.lstItems_SelectedIndexChanged);
			this.lstItems.DoubleClick += new System.EventHandler(this.lstItems_DoubleClick);
			// 
			// backgroundPanel
			// 
			this.backgroundPanel.BorderStyle = (Infragistics.Win.Misc.GroupBoxBorderStyle)4;
			this.backgroundPanel.Controls.Add(this.cmdClose);
			this.backgroundPanel.Controls.Add(this.lstItems);
			this.backgroundPanel.Controls.Add(this.cmdOK);
			this.backgroundPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.backgroundPanel.Location = new System.Drawing.Point(0, 0);
			this.backgroundPanel.Name = "backgroundPanel";
			this.backgroundPanel.Size = new System.Drawing.Size(300, 254);
			this.backgroundPanel.TabIndex = 3;
			// 
			// MoreItemsDialog
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(300, 254);
			this.ControlBox = false;
			this.Controls.Add(this.backgroundPanel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MoreItemsDialog";
			this.inboxControlStyler1.SetInboxControlStyleSettings(this, new Infragistics.Win.AppStyling.Runtime.InboxControlStyleSettings(Infragistics.Win.DefaultableBoolean.Default));
			this.Text = "More Items...";
			this.Load += new System.EventHandler(this.MoreItemsDialog_Load);
			((System.ComponentModel.ISupportInitialize)(this.backgroundPanel)).EndInit();
			this.backgroundPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.inboxControlStyler1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion //InitializeComponent

		#region Event Handlers

		private void MoreItemsDialog_Load(object sender, EventArgs e)
		{
			this.InitDialog();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			// Close the window.
			// 
			this.Close();
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// The row index is passed as it is, because InitDialog added rows in ListToolItems
			// order.
			this.listTool.SelectedItemIndex = this.lstItems.SelectedIndex;
			this.Close();
		}

		private void lstItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// No selection gives an index of -1, which IsItemEnabled rejects, so OK is disabled
			// whenever nothing is selected or the selected item is disabled.
			this.cmdOK.Enabled = this.IsItemEnabled(this.lstItems.SelectedIndex);
		}

		private void lstItems_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a disabled row does nothing, so disabled items can only be
			// highlighted, never chosen.
			if (this.IsItemEnabled(this.lstItems.SelectedIndex))
				this.cmdOK_Click(cmdOK, EventArgs.Empty);
		}

		private void lstItems_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			// An empty list box can still raise a draw event, with no row to draw.
			if ( e.Index < 0 )
				return;

			bool enabled = this.IsItemEnabled(e.Index);
			string text = this.lstItems.Items[ e.Index ] as string;
			bool selected = ( e.State & DrawItemState.Selected ) == DrawItemState.Selected;
			bool hasFocus = ( e.State & DrawItemState.Focus ) == DrawItemState.Focus;
			// HorizontalExtent only ever grows here, to the widest string drawn so far, so the
			// horizontal scrollbar can reach the end of long item text.
			int stringWidth = (int)DrawUtility.MeasureString(e.Graphics, text, e.Font, GdiDrawStringFlags.NoClipping).Width;
			
			if ( this.lstItems.HorizontalExtent < stringWidth )
				this.lstItems.HorizontalExtent = stringWidth;
					
			Color bg;
			Color fg;

			// The disabled case is checked first, so a selected but disabled row is still drawn in
			// gray text on the window background.
			if ( !enabled )
			{
				bg = SystemColors.Window;
				fg = SystemColors.GrayText;
			}
			else if ( selected )
			{
				bg = SystemColors.Highlight;
				fg = SystemColors.HighlightText;
			}
			else
			{
				bg = SystemColors.Window;
				fg = SystemColors.WindowText;
			}

			// Rebuilds each color from its ARGB value, giving a plain color with the same
			// components rather than a system color.
			bg = Color.FromArgb(bg.ToArgb());
			fg = Color.FromArgb(fg.ToArgb());

			Rectangle rect = e.Bounds;
			
			using ( Brush bgBrush = new SolidBrush( bg ) )
				e.Graphics.FillRectangle( bgBrush, rect );

			using ( SolidBrush fgBrush = new SolidBrush( fg ) )
				DrawUtility.DrawString(e.Graphics, text, e.Font, fgBrush, new RectangleF(rect.X, rect.Y, rect.Width, rect.Height), GdiDrawStringFlags.NoClipping);

			if ( hasFocus )
				ControlPaint.DrawFocusRectangle( e.Graphics, rect, fg, bg );
		}

		#endregion //Event Handlers

		#region Private Methods

		private bool IsItemEnabled( int index )
		{
			// Any index outside ListToolItems, including -1 for no selection, counts as disabled.
			if ( index < 0 || index >= this.listTool.ListToolItems.Count )
				return false;

			return this.listTool.ListToolItems[index].Enabled;
		}

		private void InitDialog()
		{
			// The item height is read before the switch to OwnerDrawFixed and written back
			// afterwards, so rows keep their standard height.
			int itemHeight = this.lstItems.ItemHeight;

			this.lstItems.DrawMode = DrawMode.OwnerDrawFixed;
			
			// Force item height to prevent resizing when we switch to owner-draw
			this.lstItems.ItemHeight = itemHeight;

			foreach ( ListToolItem item in this.listTool.ListToolItems ) 
			{
				// Mnemonic markers are stripped from the text so they do not appear literally in
				// the list.
				string itemText = Utilities.StripMnemonics( item.Text );

				this.lstItems.Items.Add( itemText );
			}
		}
		#endregion //Private Methods

		#region AppStyling

		/// <summary>
		/// Called when the applicable list of styles has changed.
		/// </summary>
		/// <param name="styleLibraryName">The style library name that has been set.</param>
		protected override void OnStyleLibraryNameChanged(string styleLibraryName)
		{
			this.inboxControlStyler1.DefaultStyleLibraryName = styleLibraryName;

			base.OnStyleLibraryNameChanged(styleLibraryName);
		}

		/// <summary>
		/// Called when the applicable style set has changed.
		/// </summary>
		/// <param name="styleSetName">The style set name that has been set.</param>
		protected override void OnStyleSetNameChanged(string styleSetName)
		{
			this.inboxControlStyler1.DefaultStyleSetName = styleSetName;

			base.OnStyleSetNameChanged(styleSetName);
		}

		/// <summary>
		/// Called when UseAppStyling is changed.
		/// </summary>
		/// <param name="useAppStyling">If True, UseAppStyling has been set to True; if False it has been set to False.</param>
		protected override void OnUseAppStylingChanged(bool useAppStyling)
		{
			// Calculate ApplyAppStyling
			this.inboxControlStyler1.ApplyAppStyling = useAppStyling ? ApplyAppStyling.IfApplicable : ApplyAppStyling.Never;
			
			base.OnUseAppStylingChanged(useAppStyling);
		}

		#endregion // AppStyling
	}
}
