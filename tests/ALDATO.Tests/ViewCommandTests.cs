using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ALDATO.MDI;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace ALDATO.Tests
{
    public class ViewCommandTests
    {
        static MainForm form;

        static T Open<T>(string node) where T : MDIView
        {
            if (form == null)
            {
                Program.LoadNavigation(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"));
                form = Program.mainForm = new MainForm();
                form.Show();
            }
            var keys = node.Split('#');
            form.DocManager.CreateDocumentFromTemplate<MDIDocument, MDIView>(form.DocManager.TemplateDict[keys[0]],
                (byte[])Properties.Resources.ResourceManager.GetObject(keys[1]), out MDIDocument doc, out MDIView view, true);
            Application.DoEvents();
            return (T)view;
        }

        [Fact]
        public void Trial()
        {
            var view = Open<GdmlView>(".gdz#resGdzV2");
            Program.Application_Idle(null, EventArgs.Empty);
            var tm = (UltraToolbarsManager)typeof(GdmlView).GetField("gdmlViewToolbarsManager", System.Reflection.BindingFlags.NonPublic|System.Reflection.BindingFlags.Instance).GetValue(view);
            foreach (ToolBase t in tm.Tools) Console.WriteLine(t.Key + " " + t.SharedProps.Enabled + " " + t.SharedProps.Visible);
        }
    }
}
