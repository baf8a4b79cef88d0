using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using EspritTNGCustomDataIO.Classes;

namespace ESPRIT_TNG.UI.WPF
{
    /// <summary>
    /// Lists the languages of a culture list (not the "" base texts), checked, with OK and
    /// Cancel; OK runs <see cref="Apply"/> for the checked ones.
    /// </summary>
    public abstract class LocalizationsDialog : Form
    {
        private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        protected LocalizationsDialog(Cultures cultures, string title)
        {
            Cultures = cultures;
            Text = title;
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.Add(ok);
            buttons.Controls.Add(cancel);
            Controls.Add(list);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            foreach (var item in cultures.AllCultures.Where(c => c.CultureInfo.Name != ""))
                list.Items.Add(item.CultureInfo.Name, true);
            FormClosing += (sender, e) =>
            {
                if (DialogResult == DialogResult.OK)
                    e.Cancel = !Apply(list.CheckedItems.Cast<string>().ToList());
            };
        }

        protected Cultures Cultures { get; }

        /// <summary>Returns false to keep the dialog open.</summary>
        protected abstract bool Apply(IList<string> cultureIds);

        internal static void CopyTexts(IDictionary<string, string> from, IDictionary<string, string> to, IEnumerable<string> cultureIds)
        {
            foreach (var id in cultureIds)
                if (from.TryGetValue(id, out var text))
                    to[id] = text;
        }

        private static string BaseName(IDictionary<string, string> names) => names.TryGetValue("", out var name) ? name : null;

        /// <summary>
        /// Copies the texts of the given languages from one set of settings to another: owners and
        /// categories are matched by their base name, settings and values by their key.
        /// </summary>
        internal static void CopyLocalizations(CustomSettings from, CustomSettings to, IList<string> cultureIds)
        {
            foreach (var fromOwner in from)
            {
                var toOwner = to.FirstOrDefault(o => BaseName(o.AllNames) == BaseName(fromOwner.AllNames));
                if (toOwner == null)
                    continue;
                CopyTexts(fromOwner.AllNames, toOwner.AllNames, cultureIds);
                foreach (var fromCategory in fromOwner)
                {
                    var toCategory = toOwner.FirstOrDefault(c => BaseName(c.AllNames) == BaseName(fromCategory.AllNames));
                    if (toCategory != null)
                        CopyTexts(fromCategory.AllNames, toCategory.AllNames, cultureIds);
                }
            }
            var toSettings = to.AllCustomSettings().ToList();
            foreach (var fromSetting in from.AllCustomSettings())
            {
                var toSetting = toSettings.FirstOrDefault(cs => cs.Key == fromSetting.Key);
                if (toSetting == null)
                    continue;
                CopyTexts(fromSetting.AllCaptions, toSetting.AllCaptions, cultureIds);
                CopyTexts(fromSetting.AllDescriptions, toSetting.AllDescriptions, cultureIds);
                foreach (var fromConstant in fromSetting.UserDefinedEnum)
                {
                    var toConstant = toSetting.UserDefinedEnum.FirstOrDefault(c => c.Key == fromConstant.Key);
                    if (toConstant != null)
                        CopyTexts(fromConstant.AllCaptions, toConstant.AllCaptions, cultureIds);
                }
            }
            // The current culture's texts are shown again.
            to.CultureId = to.CultureId;
        }
    }

    /// <summary>
    /// Takes the texts of the checked languages from loaded settings (the culture list's) into
    /// the current settings.
    /// </summary>
    public class ImportLocalizations : LocalizationsDialog
    {
        private readonly CustomSettings _target;

        public ImportLocalizations(Cultures cultures, CustomSettings target)
            : base(cultures, "Import localization")
        {
            _target = target;
        }

        protected override bool Apply(IList<string> cultureIds)
        {
            CopyLocalizations(Cultures.CustomSettings, _target, cultureIds);
            return true;
        }
    }

    /// <summary>
    /// Writes the settings of the culture list with the base texts and the texts of the checked
    /// languages to a custom settings file, which Import localization reads back.
    /// </summary>
    public class ExportLocalizations : LocalizationsDialog
    {
        public ExportLocalizations(Cultures cultures)
            : base(cultures, "Export localization")
        {
        }

        protected override bool Apply(IList<string> cultureIds)
        {
            using (var dlg = new SaveFileDialog { DefaultExt = ".ext", Filter = "(*.ext)|*.ext" })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return false;
                Export(Cultures.CustomSettings, cultureIds, dlg.FileName);
            }
            return true;
        }

        /// <summary>Texts of other languages are left out of the file.</summary>
        internal static void Export(CustomSettings customSettings, IList<string> cultureIds, string fileName)
        {
            var element = customSettings.GetElement();
            foreach (var attribute in element.Descendants().Attributes("lang").Where(a => a.Value != "" && !cultureIds.Contains(a.Value)).ToList())
                attribute.Parent.Remove();
            foreach (var elt in element.DescendantsAndSelf())
                elt.Name = elt.Name.LocalName;
            using (var writer = XmlWriter.Create(fileName, new XmlWriterSettings { Indent = true }))
                element.WriteTo(writer);
        }
    }
}
