using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace ALDATO.Design.Condition
{
    public class ParseTreeView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		private ParseTree _parseTree;

		public ParseTreeView(ParseTree parseTree)
		{ 
			InitializeComponent();
			
			_parseTree = parseTree;
		}
		
		
		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #region Vom Windows Form-Designer generierter Code
		private System.Windows.Forms.TreeView treeView;
		
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ParseTreeView));
            this.treeView = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // treeView
            // 
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.Name = "treeView";
            // 
            // ParseTreeView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParseTreeView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ParseTreeView_Load);
            this.ResumeLayout(false);

		}

		private void ParseTreeView_Load(object sender, System.EventArgs e)
		{
			PopulateTree(treeView.Nodes, _parseTree);
		}
		
		private void PopulateTree(TreeNodeCollection nodes, ParseNode rootNode)
		{
			foreach (ParseNode childNode in rootNode.Nodes)
			{
				TreeNode newNode = 
					nodes.Add(childNode.Text);

				PopulateTree(newNode.Nodes, childNode);
			}

		}

        #endregion
    }
}
