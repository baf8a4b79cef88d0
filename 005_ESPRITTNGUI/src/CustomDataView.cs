/*
 * Hosts a WPF editor for a Data object inside a WinForms project panel and keeps the project XML
 * in step with it. The constructor accepts only a Data instance and attaches the editor to the
 * ElementHost. Init then registers or reuses a namespace prefix, subscribes to data changes, binds
 * the data and writes the XML once without marking the document modified. Each later change
 * validates the data, rebuilds the XML element in the save version, replaces the parent's first
 * child with it, registers every existing referenced file as an external component and sets the
 * modified flag unless PreventDocumentModified is true. Output-panel selections are routed back
 * through SelectionItem to the child control that recognized the item.
 */
#region



using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using EspritTNGCustomDataIO;
using EspritTNGCustomDataIO.Classes;
using ESPRIT_TNG.Properties;
using ALDATO.PluginDefs;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Controls;
using System.Xml;
using Tools;
using Image = System.Drawing.Image;
using Brush = System.Windows.Media.Brush;
using Color = System.Windows.Media.Color;

#endregion

namespace ESPRIT_TNG.UI
{
    public partial class CustomDataView : ProjectPanelBase, ISelectItem, IEspritTNGPanel, IDisposable
    {
        /// <summary>
        /// The edited model, bound as DataContext of main in Init and serialized on every change.
        /// </summary>
        private readonly Data _data;
        private readonly IExternalComponentCollection _externalComponents;
        /// <summary>
        /// Prefix bound to CustomData.NS in the manager given to Init; DataChanged uses it to build
        /// the XPath for Path elements.
        /// </summary>
        private string prefix;
        private readonly CDW_Main main = new CDW_Main();

        /// <summary>
        /// A data argument that is null or not a Data throws ArgumentNullException, just as a null
        /// externalComponents does.
        /// </summary>
        public CustomDataView(object data,
            IExternalComponentCollection externalComponents)
        {
            _data = data as Data;
            if (_data == null)
            {
                throw new System.ArgumentNullException("data");
            }
            if (externalComponents == null)
            {
                throw new System.ArgumentNullException("externalComponents");
            }
            _externalComponents = externalComponents;


            InitializeComponent();


            // InitializeComponent leaves host.Child null, so the WPF view can only be attached
            // after it has run.
            this.host.Child = main;
            // Lets the WPF view do its work each time the WinForms message loop goes idle.
            System.Windows.Forms.Application.Idle += this.main.OnIdle;
        }

        public override bool Init(IMprjDocument document, XmlElement xmlElement,
            XmlNamespaceManager nsmgr)
        {
            if (!base.Init(document, xmlElement, nsmgr))
                return false;


            // An existing prefix is reused; otherwise econ0, econ1 and so on are tried until one
            // is unbound. For example, if econ0 already maps to another namespace, econ1 is
            // registered.
            this.prefix = nsmgr.LookupPrefix(CustomData.NS);
            if (string.IsNullOrEmpty(prefix))
            {
                // create a unique prefix for out namespace
                int prefixCounter = 0;
                do
                {
                    this.prefix = string.Format("econ{0}", prefixCounter++);
                } while (nsmgr.LookupNamespace(prefix) != null);
                nsmgr.AddNamespace(prefix, CustomData.NS);
            }

            // Removed again in OnPanelClosed; each raised change rewrites the XML and marks the
            // document modified.
            _CustomDataItem.DataChanged += CustomDataItemOnDataChanged;

            this.main.DataContext = _data;

            DataChanged(setModified: false);
            // main receives the original xmlElement argument, while this.XmlElement already points
            // at the node that DataChanged regenerated.
            main.Init(document, this, xmlElement, nsmgr);

            return true;
        }

        protected override void OnPanelClosed()
        {
            _CustomDataItem.DataChanged -= CustomDataItemOnDataChanged;

            base.OnPanelClosed();
        }

        private void CustomDataItemOnDataChanged(object sender, EventArgs eventArgs)
        {
            DataChanged();
        }

        /// <summary>
        ///     Neuberechnung und Anzeige der aktuellen m-Daten im Export
        /// </summary>
        private void DataChanged(bool setModified = true)
        {
            // The parent is captured first because the element itself is replaced; the new node
            // always becomes the parent's first child.
            XmlNode parent = this.XmlElement.ParentNode;
            var dok = this.XmlElement.OwnerDocument;

            // Validation only reports to the output panel; the XML is written even when errors are
            // found.
            ValidateData();

            // create custom data representation
            var customdata = dok.ReadNode(this._data.GetElement().CreateReader()) as XmlElement;

            // and convert if required
            var result = new StringBuilder();
            // Converts from CurrentVersion to SaveVersion, upgrading for a newer one and
            // downgrading for an older one; equal versions skip both calls. The text collected in
            // result is not used further here.
            if (_data.SaveVersion > CustomData.CurrentVersion)
                CustomData.Upgrade(CustomData.CurrentVersion, _data.SaveVersion, ref customdata, result);
            if (_data.SaveVersion < CustomData.CurrentVersion)
                CustomData.Downgrade(CustomData.CurrentVersion, _data.SaveVersion, ref customdata, result);

            // remove old node...
            if (parent.FirstChild.LocalName == CustomData.DATA_ELEMENT_NAME)
                parent.RemoveChild(parent.FirstChild);

            // and create the new one
            if (parent.FirstChild == null)
                parent.AppendChild(customdata);
            else
                parent.InsertBefore(customdata, parent.FirstChild);

            // Repointing XmlElement to the inserted node lets the next call find and remove it as
            // the first child.
            this.XmlElement = parent.FirstChild as XmlElement;




            // Add external components referenced in CustomData
            // müssen relativ zum Dokumentpfad gesucht werden
            if (!string.IsNullOrEmpty(Document.BasePath))
            {
                // Relative Path values are resolved against the document's base path by switching
                // the process-wide current directory, which the finally block restores.
                string currentDirectory = Environment.CurrentDirectory;
                Environment.CurrentDirectory = Document.BasePath;

                // The additions are batched, and EndUpdate runs with updateNow even if an
                // exception escapes the loop.
                _externalComponents.BeginUpdate();
                try
                {
                    // Only existing files are counted, so with three Path elements where the
                    // second is missing, the names are ESPRIT-TNG\1 and ESPRIT-TNG\2.
                    int i = 0;
                    foreach (XmlElement n in XmlElement.SelectNodes("//" + prefix + ":Path", nsmgr))
                    {
                        // existing Path
                        string path = n.InnerText;

                        // Missing files are skipped silently, and so are paths that GetFullPath
                        // rejects.
                        if (File.Exists(path))
                        {
                            try
                            {
                                // extern references has to be an absolute path
                                path = Path.GetFullPath(path);
                                string name = string.Format(@"ESPRIT-TNG\{0}",
                                    ++i);

                                _externalComponents.Add(name, path, ExternalComponentType.undefined);
                            }
                            catch(Exception)
                            {
                                // absolute path could not be generated
                            }
                        }
                    }
                }
                finally
                {
                    _externalComponents.EndUpdate(updateNow: true);
                    Environment.CurrentDirectory = currentDirectory;
                }
            }



            // A ModifyLock holds PreventDocumentModified for its lifetime, so the XML still
            // updates but the modified flag stays untouched.
            if (setModified && !PreventDocumentModified)
                this.Document.IsModified = true;
        }

        #region Validate Data

        /// <summary>
        /// Clears the custom-data message line and lets the visitor walk _data and add messages.
        /// The summary text is then chosen from the line's resulting MessageType.
        /// </summary>
        private void ValidateData()
        {
            IOutputPanel output = Document.IOutputPanel;
            MessageLine messageLine = output.GetMessageLine(Resources.MSG_CustomData, MessageType.Success);
            messageLine.Clear();

            // Validiere die Daten
            new DataValidationVisitor(output, messageLine, this, this, Document).Visit(_data);

            // Gesamten Status bestimmen
            switch (messageLine.MessageType)
            {
                // Information is reported with the same success text.
                case MessageType.Information:
                case MessageType.Success:
                    messageLine.Message = Resources.MSG_Validation_Success;
                    break;
                case MessageType.Warning:
                    messageLine.Message = Resources.MSG_Validation_Warning;
                    break;
                case MessageType.Error:
                    messageLine.Message = Resources.MSG_Validation_Error;
                    break;
                default:
                    // Any other MessageType value aborts with an exception.
                    throw new System.ArgumentOutOfRangeException();
            }

            // Tells the output panel to refresh its tree.
            output.OnStructureChanged();
        }

        #endregion

        /// <summary>
        /// The item comes from GetObjectUI as a SelectionItem. The enclosing tab is selected first
        /// so the control is visible, then the call is delegated.
        /// </summary>
        public void SelectItem(MessageLine messageLine, object item)
        {
            SelectionItem si = item as SelectionItem;
            if (si != null)
            {
                var tabControl = (si.SelectItem as DependencyObject).GetLogicalParentOf<TabControl>();
                var tabItem = (si.SelectItem as DependencyObject).GetLogicalParentOf<TabItem>();
                if (tabControl != null && tabItem != null)
                    tabControl.SelectedItem = tabItem;

                si.SelectItem.SelectItem(messageLine, si.Item);
            }
        }

        public void OpenContextMenu(MessageLine[] messageLines, object item)
        {
            MessageLine.DefaultOpenContextMenu(messageLines, item);
        }

        /// <summary>
        /// Only descendant UserControls that implement both ISelectItem and ICDW are asked. The
        /// first one that recognizes the item wins, and the item is wrapped with it in a
        /// SelectionItem so that SelectItem knows which control to call.
        /// </summary>
        public bool GetObjectUI(MessageLine messageLine, ref object item, out Image icon, out string friendlyName)
        {

            foreach (var ucw in main.FindLogicalDescendants<UserControl>(
                        uc => uc is ALDATO.PluginDefs.ISelectItem)
                    .OfType<ALDATO.PluginDefs.ISelectItem>()
                    .OfType<ICDW>()
            )
            {
                if (ucw.GetObjectUI(messageLine, ref item, out icon, out friendlyName))
                {
                    item = new SelectionItem(ucw, item);
                    return true;
                }
            }

            // No child control claimed the item.
            icon = null;
            friendlyName = null;
            return false;
        }


        /// <summary>
        /// Flashes a Brush-typed property: it swaps in a clone, or a transparent brush when unset,
        /// and animates its colour to Crimson over 0.5 s and back over 0.5 s. The original brush is
        /// then restored. Properties of any other type are ignored, and non-solid brushes start
        /// from Transparent.
        /// </summary>
        internal static void AnimateBrush(FrameworkElement O, DependencyProperty dp)
        {
            if (dp.PropertyType != typeof(Brush)) return;

            Brush br = O.GetValue(dp) as Brush;
            // The clone is animated so the original brush stays unchanged, and the clone is not
            // frozen even when the source is.
            Brush br2 = br?.Clone();
            br2 = br2 ?? new SolidColorBrush(Colors.Transparent);
            O.SetValue(dp, br2);


            Color c1 = (br as SolidColorBrush)?.Color ?? Colors.Transparent;


            var anim1 = new ColorAnimation(c1, System.Windows.Media.Colors.Crimson,
                new Duration(TimeSpan.FromSeconds(0.5)));
            var anim2 = new ColorAnimation(Colors.Crimson, c1,
                new Duration(TimeSpan.FromSeconds(0.5)));
            anim1.Completed += (sender, args) => br2?.BeginAnimation(SolidColorBrush.ColorProperty, anim2);
            // After about one second the original instance, possibly null, is put back.
            anim2.Completed += (sender, args) => O.SetValue(dp, br);
            br2?.BeginAnimation(SolidColorBrush.ColorProperty, anim1);
        }

        internal static void AnimateBrush(IEnumerable<FrameworkElement> OO, DependencyProperty dp)
        {
            // Flashes each element independently, all starting at the same time.
            OO.ForEach(O => AnimateBrush(O, dp));
        }

        public void OnSaveDocument(string saveFilename)
        {
            // After saving, the document holds the data in SaveVersion, so that version becomes
            // the new original.
            _data.OriginalVersion = _data.SaveVersion;
        }
    }
}
