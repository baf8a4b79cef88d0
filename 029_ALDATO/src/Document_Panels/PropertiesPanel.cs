/*
 * Hosts a PropertyGrid under a header that shows the friendly name and icon of the selected tree
 * node's gdml type. When the panel loads, it uses reflection to swap the grid view's private
 * service provider for MyServiceProvider. That provider's only service is MyUIService: dialogs and
 * errors are owned by the main form, and the string editor dialog is replaced by a message box.
 * Loading also hides the grid's view-tab buttons. Each selection change updates the header and
 * expands or collapses rows per ExpandedPropertyAttribute, and pg_SelectedGridItemChanged finds
 * the chosen row again by its label path after every refresh.
 */
using Aga.Controls;
using Aga.Controls.Tree.NodeControls;
using gdml;
using gdml.Nodes;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using ALDATO.Design;
using ALDATO.Dialogs;
using ALDATO.Properties;
using ALDATO.TreeNodes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Resources = ALDATO.Properties.Resources;

namespace ALDATO.Document_Panels
{
    public class PropertiesPanel : UserControl
    {
        private IContainer components;
        private Infragistics.Win.Misc.UltraPanel titlePanel;
        private UltraLabel title;
        private UltraPictureBox icon;
        private PropertyGrid pg;

        public PropertiesPanel()
        {
            InitializeComponent();
        }

        private void PropertiesPanel_Load(object sender, EventArgs e)
        {
            // The grid view is a private framework type, so it is matched by its full type name,
            // ignoring case; its service-provider field is looked up under either private name,
            // serviceProvider or _serviceProvider.
            foreach (Control control in pg.Controls)
            {
                if (string.Compare(control.GetType().FullName, "System.Windows.Forms.PropertyGridInternal.PropertyGridView", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                {
                    (control.GetType().GetField("serviceProvider", BindingFlags.Instance | BindingFlags.NonPublic) ?? control.GetType().GetField("_serviceProvider", BindingFlags.Instance | BindingFlags.NonPublic)).SetValue(control, new MyServiceProvider(pg));
                }
            }

            // Hides every item of the private view-tabs toolbar; if that field is absent or is not
            // a ToolStrip, the method just returns.
            var field = pg.GetType().GetField("viewTabsDropDownButton", BindingFlags.Instance | BindingFlags.NonPublic);
            if (field == null)
                return;
            var dropDownButton = field.GetValue(pg) as ToolStrip;
            if (dropDownButton == null) return;
            foreach (ToolStripItem toolStripItem in dropDownButton.Items)
                toolStripItem.Visible = false;
        }

        public object SelectedObject
        {
            get
            {
                return this.pg.SelectedObject;
            }
            set
            {
                this.pg.SelectedObject = value;
                // Only TN objects get a header, taken from the type of their GdmlNode; anything
                // else, or null, blanks the title and icon.
                if (value == null || !(value is TN))
                {
                    this.title.Text = "";
                    this.icon.Image = null;
                }
                else
                {
                    Type gdmlNodeType = (value as TN).GdmlNode.GetType();
                    SetHeader(gdmlNodeType);
                }
                // Climbs from the selected row to the root so that ExpandGridItems applies the
                // expansion rules to the whole tree; with no selected row, nothing is expanded.
                GridItem selectedGridItem = this.pg.SelectedGridItem;
                if (selectedGridItem != null)
                {
                    for (; selectedGridItem.GridItemType != GridItemType.Root; selectedGridItem = selectedGridItem.Parent)
                        ;
                    this.ExpandGridItems(selectedGridItem);
                }
            }
        }

        private void SetHeader(Type gdmlNodeType)
        {
            // A null type yields an empty title and no icon.
            this.title.Text = (gdmlNodeType == null) ? "" : gdml.Nodes.__Node.GetFriendlyNodeName(gdmlNodeType);
            this.icon.Image = (gdmlNodeType != null) ? (Image)TN.GetImageForType(gdmlNodeType, false, false, false) : null;
        }

        public object[] SelectedObjects
        {
            get
            {
                return pg.SelectedObjects;
            }
            set
            {
                // Null or empty input clears the grid and the header, and exactly one object is
                // shown with a header. Two or more objects are not edited together: the grid is
                // emptied and the title shows the multiple-selection message, so selecting three
                // nodes leaves an empty grid.
                if (value == null || value.Length <= 0)
                {
                    pg.SelectedObjects = null;
                    title.Text = "";
                    icon.Image = null;
                }
                else if (value.Length == 1)
                {
                    pg.SelectedObjects = value;
                    // An object that is not a TN is shown without a header.
                    Type gdmlNodeType = (value[0] as TN)?.GdmlNode.GetType();
                    SetHeader(gdmlNodeType);
                }
                else
                {
                    pg.SelectedObjects = null;
                    title.Text = Resources.MSG_MultipleSelection;
                    icon.Image = null;
                }

                GridItem selectedGridItem = this.pg.SelectedGridItem;
                if (selectedGridItem != null)
                {
                    for (; selectedGridItem.GridItemType != GridItemType.Root; selectedGridItem = selectedGridItem.Parent)
                        ;
                    this.ExpandGridItems(selectedGridItem);
                }
            }
        }

        /// <summary>
        /// Recurses through every row, touching only expandable property rows backed by
        /// GdmlPropertyDescriptor: these are expanded when they carry ExpandedPropertyAttribute and
        /// collapsed otherwise. Rows with other descriptors keep their state.
        /// </summary>
        private void ExpandGridItems(GridItem gi)
        {
            if (gi.GridItemType == GridItemType.Property && gi.Expandable)
            {
                if (gi.PropertyDescriptor is GdmlPropertyDescriptor gpd)
                {
                    var attr = gpd.Attributes.OfType<ExpandedPropertyAttribute>().FirstOrDefault();
                    gi.Expanded = attr != null;
                }
            }
            foreach (GridItem item in gi.GridItems)
                ExpandGridItems(item);
        }

        internal void RefreshPropertyGrid()
        {
            pg.Refresh();
        }

        internal GridItem GetGridItem(PropertyInfo pi)
        {
            // Starts from the root above the selected row so the search covers the whole grid.
            var start = pg.SelectedGridItem;
            while (start.Parent != null)
                start = start.Parent;

            return FindGridItem(start, pi);
        }
        private GridItem FindGridItem(GridItem gi, PropertyInfo pi)
        {
           var pd= gi.PropertyDescriptor;

            foreach (GridItem item in gi.GridItems)
            {
                var res = FindGridItem(item, pi);
                if (res != null)
                    return res;
            }

            return null;
        }

        private void pg_SelectedGridItemChanged(object sender, SelectedGridItemChangedEventArgs e)
        {
            if (reselecting)
                return;
            pg.Refresh();
            // Mono's Refresh hands the grid its objects anew, which selects the first row: the
            // chosen row is found again by its labels and selected.
            var labels = new List<string>();
            // Builds the label path from the new row up to the root, leaving the root out;
            // selecting row Length under category Size gives [Size, Length].
            for (GridItem i = e.NewSelection; i != null && i.Parent != null; i = i.Parent)
                labels.Insert(0, i.Label);
            GridItem item = pg.SelectedGridItem;
            while (item?.Parent != null)
                item = item.Parent;
            // Walks down from the refreshed root, taking at each level the first child with the
            // matching label, so of two rows with the same label the first wins; a missing label
            // ends the walk with null.
            foreach (string label in labels)
                item = item?.GridItems.Cast<GridItem>().FirstOrDefault(g => g.Label == label);
            // Assigning SelectedGridItem raises this event again; the reselecting flag makes that
            // nested call return at once instead of refreshing and reselecting in a loop.
            if (labels.Count > 0 && item != null && item != pg.SelectedGridItem)
            {
                reselecting = true;
                pg.SelectedGridItem = item;
                reselecting = false;
            }
        }

        /// <summary>
        /// True only while the handler itself assigns SelectedGridItem.
        /// </summary>
        private bool reselecting;

        /// <summary>
        /// IUIService handed to the grid view through MyServiceProvider; each message box it shows
        /// is owned by the main form or by the grid.
        /// </summary>
        internal class MyUIService : IUIService
        {
            private readonly PropertyGrid propertyGrid;

            internal MyUIService(PropertyGrid grid)
            {
                propertyGrid = grid;
            }

            #region IUIService Members

            public bool CanShowComponentEditor(object component)
            {
                // True when TypeDescriptor finds a UITypeEditor for the component.
                return TypeDescriptor.GetEditor(component, typeof(UITypeEditor)) != null;
            }

            #endregion

            public IWin32Window GetDialogOwnerWindow()
            {
                return Program.mainForm;
            }

            public void SetUIDirty()
            {
            }

            /// <summary>
            /// Component editors are never opened; the call always reports false.
            /// </summary>
            public bool ShowComponentEditor(object component, IWin32Window parent)
            {
                return false;
            }

            /// <summary>
            /// The string editor dialog is never shown: its private textBox is read, its text
            /// appears in an error box captioned with the selected property's display name, and
            /// Cancel is returned. Other forms open modally over the grid, and a null form gives
            /// Cancel.
            /// </summary>
            public DialogResult ShowDialog(Form form)
            {
                if (form != null)
                {
                    if (string.Compare(form.GetType().FullName, "System.Drawing.Design.StringDesignerDialog", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        var prpDescriptor = propertyGrid.SelectedGridItem.PropertyDescriptor;
                        var val = form.GetType().GetField("textBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form) as TextBox;
                        var result = System.Windows.Forms.MessageBox.Show(propertyGrid, val.Text, prpDescriptor.DisplayName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return DialogResult.Cancel;
                    }

                    return form.ShowDialog(propertyGrid);
                }
                return DialogResult.Cancel;
            }

            public void ShowError(Exception ex, string message)
            {
                // The exception is logged before the box appears; the box caption is the
                // exception's type name.
                Program.LogException(ex);
                var result = System.Windows.Forms.MessageBox.Show(Program.mainForm, message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            public void ShowError(Exception ex)
            {
                Program.LogException(ex);
                var result = System.Windows.Forms.MessageBox.Show(Program.mainForm, ex.Message, ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            /// <summary>
            /// Nothing is logged here, and the caption is empty.
            /// </summary>
            public void ShowError(string message)
            {
                var result = System.Windows.Forms.MessageBox.Show(Program.mainForm, message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            public DialogResult ShowMessage(string message, string caption, MessageBoxButtons buttons)
            {
                return System.Windows.Forms.MessageBox.Show(Program.mainForm, message, caption, buttons);
            }

            public void ShowMessage(string message, string caption)
            {
                System.Windows.Forms.MessageBox.Show(Program.mainForm, message, caption);
            }

            public void ShowMessage(string message)
            {
                var result = System.Windows.Forms.MessageBox.Show(Program.mainForm, message);
            }

            public bool ShowToolWindow(Guid toolWindow)
            {
                return false;
            }

            /// <summary>
            /// A new dictionary is built on each read, holding only the dialog font and the
            /// highlight colour.
            /// </summary>
            public IDictionary Styles
            {
                get
                {
                    return new Dictionary<string, object>
                    {
                        {
                            "DialogFont",
                            Control.DefaultFont
                        },
                        {
                            "HighlightColor",
                            SystemColors.Highlight
                        }
                    };
                }
            }
        }

        internal class MyServiceProvider : IServiceProvider
        {
            private MyUIService uiService;

            internal MyServiceProvider(PropertyGrid grid)
            {
                uiService = new MyUIService(grid);
            }

            /// <summary>
            /// Only IUIService is served; every other request gets null.
            /// </summary>
            public object GetService(Type serviceType)
            {
                if (serviceType == typeof(IUIService))
                {
                    return uiService;
                }
                return null;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the grid and the header panel with its bold title and icon, and applies layout
        /// from resources. It also wires the grid's selection handler and Load, which installs the
        /// service provider.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesPanel));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            this.pg = new System.Windows.Forms.PropertyGrid();
            this.titlePanel = new Infragistics.Win.Misc.UltraPanel();
            this.title = new Infragistics.Win.Misc.UltraLabel();
            this.icon = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
            this.titlePanel.ClientArea.SuspendLayout();
            this.titlePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pg
            // 
            resources.ApplyResources(this.pg, "pg");
            this.pg.Name = "pg";
            this.pg.SelectedGridItemChanged += new System.Windows.Forms.SelectedGridItemChangedEventHandler(this.pg_SelectedGridItemChanged);
            // 
            // titlePanel
            // 
            appearance1.BackColor = System.Drawing.SystemColors.Control;
            this.titlePanel.Appearance = appearance1;
            this.titlePanel.BorderStyle = Infragistics.Win.UIElementBorderStyle.InsetSoft;
            // 
            // titlePanel.ClientArea
            // 
            this.titlePanel.ClientArea.Controls.Add(this.title);
            this.titlePanel.ClientArea.Controls.Add(this.icon);
            resources.ApplyResources(this.titlePanel, "titlePanel");
            this.titlePanel.Name = "titlePanel";
            this.titlePanel.TabStop = false;
            // 
            // title
            // 
            resources.ApplyResources(this.title, "title");
            appearance12.FontData.BoldAsString = resources.GetString("resource.BoldAsString");
            this.title.Appearance = appearance12;
            this.title.Name = "title";
            this.title.WrapText = false;
            // 
            // icon
            // 
            this.icon.BorderShadowColor = System.Drawing.Color.Empty;
            resources.ApplyResources(this.icon, "icon");
            this.icon.Name = "icon";
            // 
            // PropertiesPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pg);
            this.Controls.Add(this.titlePanel);
            this.Name = "PropertiesPanel";
            this.Load += new System.EventHandler(this.PropertiesPanel_Load);
            this.titlePanel.ClientArea.ResumeLayout(false);
            this.titlePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
