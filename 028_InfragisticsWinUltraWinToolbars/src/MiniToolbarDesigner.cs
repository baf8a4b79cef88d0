/*
 * Opens a fixed dialog that hosts a live mini toolbar window for editing, plus a spinner for the
 * toolbar's tool row count. The constructor builds the controls and creates the hosted window
 * inside a panel. It then subscribes to the toolbar's property changes, so each change rebuilds
 * that window through UpdateDesigner. The spinner writes straight back to ToolRowCount, a change
 * in the panel's size recenters the hosted window, and closing the dialog detaches the
 * property-change handler.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

#endregion // Using directives
namespace Infragistics.Win.UltraWinToolbars
{
  #region MiniToolbarDesigner

  public class MiniToolbarDesigner : Form
  {
    #region Private Members

    private System.Windows.Forms.Button btOK;
    private System.ComponentModel.Container components;
    private MiniToolbar miniToolbar;
    private System.Windows.Forms.Panel pnlMiniToolbarHolder;
    private ToolRowCountUpDown nudToolRowCount;
    private System.Windows.Forms.Label lbDescription;
    private System.Windows.Forms.Label lbToolRowCount;
    private MiniToolbarWindow window;

    #endregion // Private Members

    internal MiniToolbarDesigner(MiniToolbar miniToolbar)
    {
      this.miniToolbar = miniToolbar;

      // The InitializeComponent() call is required for Windows Forms designer support.
      InitializeComponent();

      this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

      PositionMiniToolbar();

      // This is set before subscribing to SubObjectPropChanged, so the ValueChanged write-back it
      // may cause does not rebuild the window that was just created.
      this.nudToolRowCount.Value = this.miniToolbar.ToolRowCount;

      miniToolbar.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.miniToolbar_SubObjectPropChanged);
      this.pnlMiniToolbarHolder.SizeChanged += new EventHandler(pnlMiniToolbarHolder_SizeChanged);

      // Runs after InitializeComponent so the resource strings replace the literal texts set
      // there.
      this.InitializeDialogStrings();
    }

    private void InitializeComponent()
    {
      this.btOK = new System.Windows.Forms.Button();
      this.lbDescription = new System.Windows.Forms.Label();
      this.pnlMiniToolbarHolder = new System.Windows.Forms.Panel();
      this.lbToolRowCount = new System.Windows.Forms.Label();
      this.nudToolRowCount = new ToolRowCountUpDown();

      ((System.ComponentModel.ISupportInitialize)(this.nudToolRowCount)).BeginInit();
      this.SuspendLayout();

      this.btOK.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Right));
      this.btOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.btOK.Location = new System.Drawing.Point(304, 168);
      this.btOK.Name = "btOK";
      this.btOK.TabIndex = 0;
      this.btOK.Text = "OK";

      this.lbDescription.Dock = DockStyle.Top;
      this.lbDescription.Name = "lbDescription";
      this.lbDescription.Size = new System.Drawing.Size(386, 23);
      this.lbDescription.TabIndex = 1;
      this.lbDescription.Text = "Edit the contents of the MiniToolbar below:";

      this.pnlMiniToolbarHolder.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right));
      this.pnlMiniToolbarHolder.Location = new Point(0, 24);
      this.pnlMiniToolbarHolder.Name = "pnlMiniToolbarHolder";
      this.pnlMiniToolbarHolder.Size = new Size(384, 136);
      this.pnlMiniToolbarHolder.TabIndex = 2;

      this.lbToolRowCount.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
      this.lbToolRowCount.Location = new System.Drawing.Point(8, 168);
      this.lbToolRowCount.Name = "lbToolRowCount";
      this.lbToolRowCount.Size = new System.Drawing.Size(144, 23);
      this.lbToolRowCount.TabIndex = 3;
      this.lbToolRowCount.Text = "Tool Row Count:";

      this.nudToolRowCount.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
      this.nudToolRowCount.Location = new Point(120, 168);
      this.nudToolRowCount.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
      this.nudToolRowCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
      this.nudToolRowCount.Name = "nudToolRowCount";
      this.nudToolRowCount.Size = new Size(48, 20);
      this.nudToolRowCount.TabIndex = 4;
      this.nudToolRowCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
      this.nudToolRowCount.ValueChanged += new System.EventHandler(this.nudToolRowCount_ValueChanged);

      this.AcceptButton = this.btOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(386, 200);
      this.Controls.AddRange(new System.Windows.Forms.Control[] { this.nudToolRowCount, this.lbToolRowCount, this.pnlMiniToolbarHolder, this.lbDescription, this.btOK });
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "MiniToolbarDesigner";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "MiniToolbar Designer";

      ((System.ComponentModel.ISupportInitialize)(this.nudToolRowCount)).EndInit();
      this.ResumeLayout(false);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    protected override void OnClosed(EventArgs e)
    {
      // Detaches so later toolbar changes no longer rebuild a window in a closed dialog.
      this.miniToolbar.SubObjectPropChanged -= new SubObjectPropChangeEventHandler(this.miniToolbar_SubObjectPropChanged);

      base.OnClosed(e);
    }

    private void InitializeDialogStrings()
    {
      this.Text = Infragistics.Shared.SR.GetString("MiniToolbarDesignerText");
      this.lbDescription.Text = Infragistics.Shared.SR.GetString("MiniToolbarDesignerDescription");
      this.lbToolRowCount.Text = Infragistics.Shared.SR.GetString("MiniToolbarDesignerToolRowCount");
      this.btOK.Text = Infragistics.Shared.SR.GetString("MiniToolbarDesignerOK");
    }

    /// <summary>
    /// If the new window is bigger than the panel, the dialog grows by the difference and moves
    /// back by half of it to stay centered. For a 484-pixel window in a 384-pixel panel, Left drops
    /// by 50 and Width rises by 100, and the panel, anchored on all sides, grows with the dialog.
    /// </summary>
    private void PositionMiniToolbar()
    {
      this.window = this.miniToolbar.CreateMiniToolbarWindow(Point.Empty, false, false);

      if (this.window != null)
      {
        if (this.window.Width > this.pnlMiniToolbarHolder.Width)
        {
          int delta = this.window.Width - this.pnlMiniToolbarHolder.Width;
          this.Left -= delta / 2;
          this.Width += delta;
        }

        if (this.window.Height > this.pnlMiniToolbarHolder.Height)
        {
          int delta = this.window.Height - this.pnlMiniToolbarHolder.Height;
          this.Top -= delta / 2;
          this.Height += delta;
        }

        this.SetMiniToolbarWindowLocation();

        this.window.Visible = true;

        // A Form can only be added to another control's Controls when it is not top-level, so the
        // window created above has to be non-top-level for this to work.
        pnlMiniToolbarHolder.Controls.Add(this.window);
      }
    }

    private void SetMiniToolbarWindowLocation()
    {
      this.window.Location = new Point(
        (this.pnlMiniToolbarHolder.Width - this.window.Width) / 2,
        (this.pnlMiniToolbarHolder.Height - this.window.Height) / 2);
    }

    internal void UpdateDesigner()
    {
      if (this.window != null)
      {
        // While any popup of the toolbars manager is open the rebuild is skipped, so a dropdown
        // opened from the hosted toolbar is not torn down while in use.
        if (this.window.MiniToolbar.ToolbarsManager.PopupControls.Count != 0)
          return;

        // The old window is taken out of the panel and disposed, then replaced by a fresh one
        // built from the toolbar's current state.
        this.pnlMiniToolbarHolder.Controls.Remove(this.window);

        this.window.Dispose();
      }

      PositionMiniToolbar();
    }

    #region Properties

    public MiniToolbar MiniToolbar
    {
      get { return this.miniToolbar; }
    }

    public MiniToolbarWindow MiniToolbarWindow
    {
      get { return this.window; }
    }

    #endregion // Properties

    #region Event handlers

    private void miniToolbar_SubObjectPropChanged(PropChangeInfo propChange)
    {
      this.UpdateDesigner();
    }

    private void nudToolRowCount_ValueChanged(object sender, EventArgs e)
    {
      this.miniToolbar.ToolRowCount = (int)this.nudToolRowCount.Value;
    }

    private void pnlMiniToolbarHolder_SizeChanged(object sender, EventArgs e)
    {
      this.SetMiniToolbarWindowLocation();
    }

    #endregion // Event handlers
  }

  #endregion // MiniToolbarDesigner
}
