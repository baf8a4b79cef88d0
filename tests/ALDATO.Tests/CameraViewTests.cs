using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ALDATO.Dialogs;
using ALDATO.MDI;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Xunit;
using static ALDATO.Tests.MainWindow;

namespace ALDATO.Tests
{
    /// <summary>
    /// The machine view's saved cameras (custom views) and its preview, run through the view's own
    /// controls on a document made from the "New" tree's template, as after the licence check.
    /// </summary>
    public class CameraViewTests : IClassFixture<MainWindow>
    {
        static GdmlView Open(bool configured = true)
        {
            // Shown, so that the 3-D panel has a window handle and a camera position to read.
            var view = New<GdmlView>(".gdz#resGdzV2", true);
            var doc = view.Document;
            if (!configured)
                return view;
            // A configuration holds the saved cameras: one is made and chosen as the
            // configuration panel chooses it.
            var machine = (gdml.Nodes.V01_00.MachineDefinition)((GdmlDocument)doc).KeyNode;
            machine.MachineData = machine.MachineData ?? new gdml.Nodes.V01_00.MachineData();
            var configuration = new gdml.Nodes.V01_00.Configuration { ConfigurationName = "C" };
            machine.MachineData.Configuration.Add(configuration);
            ((GdmlDocument)doc).SelectedConfiguration = configuration;
            Idle();
            return view;
        }

        static void Call(object o, string method, params object[] args)
        {
            try { o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        static gdml.Nodes.V01_00.ViewList Views(GdmlView view) => view.Document.SelectedConfiguration.ViewList;

        /// <summary>Clicks the tool of the view's toolbars as the toolbar does.</summary>
        static void Click(GdmlView view, string key)
        {
            var tools = Field<UltraToolbarsManager>(view, "gdmlViewToolbarsManager");
            Call(view, "viewToolbarsManager_ToolClick", tools, new ToolClickEventArgs(tools.Tools[key], null));
            Idle();
        }

        /// <summary>Names the current camera in the popup's text box and presses its add button.</summary>
        static void AddView(GdmlView view, string name)
        {
            var box = Field<UltraTextEditor>(view, "tbAddCustomView");
            box.Value = name;
            Call(view, "tbAddCustomView_EditorButtonClick", box, new EditorButtonEventArgs(box.ButtonsRight[0], null));
            Idle();
        }

        static CustomViewButton Tile(GdmlView view) =>
            Assert.Single(Field<Infragistics.Win.Misc.UltraPanel>(view, "_viewList").ClientArea.Controls.OfType<CustomViewButton>());

        /// <summary>Presses one of the tile's title buttons, "UpdateView" or "DeleteView".</summary>
        static void TitleButton(CustomViewButton tile, string key)
        {
            var title = Field<UltraTextEditor>(tile, "tbTitle");
            Call(tile, "tbTitle_EditorButtonClick", title, new EditorButtonEventArgs(title.ButtonsRight[key], null));
            Idle();
        }

        static string Camera(GdmlView view) => view.CurrentViewPosition_V02_00.ToString();

        /// <summary>Puts the camera at one of two poses, as the view's own camera setter does.</summary>
        static void Pose(GdmlView view, int n) =>
            view.CurrentViewPosition_V02_00 = gdml.Nodes.V02_00.View.FromString(n == 1 ? "1 2 3; 0 0 1; 30; 45" : "4 5 6; 1 0 0; 60; 20");

        [Fact]
        public void CustomViews_Tool_OpensThePopup()
        {
            var view = Open();
            var popup = Field<Infragistics.Win.Misc.UltraPopupControlContainer>(view, "customViewsPopup");
            Click(view, "CustomViews");
            Assert.True(popup.IsDisplayed);
            popup.Close();
        }

        /// <summary>Without a configuration there is nowhere to keep a camera: the tool is off.</summary>
        [Fact]
        public void CustomViews_WithoutAConfiguration_IsDisabled()
        {
            var view = Open(false);
            Assert.False(Field<UltraToolbarsManager>(view, "gdmlViewToolbarsManager").Tools["CustomViews"].SharedProps.Enabled);
        }

        [Fact]
        public void CustomView_Add_KeepsTheCameraUnderItsNameWithATile()
        {
            var view = Open();
            Pose(view, 1);
            AddView(view, "Side");
            var added = Assert.Single(Views(view).Views);
            Assert.Equal("Side", added.ViewName);
            Assert.Equal(Camera(view), ((gdml.Nodes.V02_00.View)added).ToString());
            Assert.Same(added, Tile(view).View);
            Assert.True(view.Document.IsModified);
        }

        [Fact]
        public void CustomView_Set_PutsTheCameraBack()
        {
            var view = Open();
            Pose(view, 1);
            AddView(view, "First");
            var saved = Camera(view);
            Pose(view, 2);
            Assert.NotEqual(saved, Camera(view));
            Call(Tile(view), "btSelect_Click", null, EventArgs.Empty);
            Assert.Equal(saved, Camera(view));
        }

        [Fact]
        public void CustomView_Replace_TakesTheCurrentCameraAndKeepsTheName()
        {
            var view = Open();
            Pose(view, 1);
            AddView(view, "Mine");
            Pose(view, 2);
            view.Document.IsModified = false;
            TitleButton(Tile(view), "UpdateView");
            var replaced = (gdml.Nodes.V02_00.View)Assert.Single(Views(view).Views);
            Assert.Equal(Camera(view), replaced.ToString());
            Assert.Equal("Mine", replaced.ViewName);
            Assert.True(view.Document.IsModified);
        }

        [Fact]
        public void CustomView_Remove_DropsTheViewAndItsTile()
        {
            var view = Open();
            AddView(view, "Gone");
            TitleButton(Tile(view), "DeleteView");
            Assert.Empty(Views(view).Views);
            Assert.Empty(Field<Infragistics.Win.Misc.UltraPanel>(view, "_viewList").ClientArea.Controls);
        }

        /// <summary>A title typed on a tile renames its view when the popup closes.</summary>
        [Fact]
        public void CustomView_RenamedOnItsTile_TakesTheNameWhenThePopupCloses()
        {
            var view = Open();
            AddView(view, "Old");
            view.Document.IsModified = false;
            Field<UltraTextEditor>(Tile(view), "tbTitle").Text = "New";
            Call(view, "customViewsPopup_Closed", null, EventArgs.Empty);
            Idle();
            Assert.Equal("New", Assert.Single(Views(view).Views).ViewName);
            Assert.True(view.Document.IsModified);
        }

        [Fact]
        public void CustomView_SavedAndReopened_IsKept()
        {
            var view = Open();
            Pose(view, 2);
            AddView(view, "Kept");
            var camera = Camera(view);
            var kept = (gdml.Nodes.V02_00.View)Assert.Single(Views(Reopen(view)).Views);
            Assert.Equal("Kept", kept.ViewName);
            Assert.Equal(camera, kept.ToString());
        }

        /// <summary>Set preview makes the current camera the document's default view, with its
        /// thumbnail; saving keeps it, and the document opens again at that camera.</summary>
        [Fact]
        public void SetPreview_StoresTheCameraTheDocumentOpensAt()
        {
            var view = Open();
            Pose(view, 1);
            Click(view, "SetPreview");
            var info = ((GdmlDocument_V02_00)view.Document).GdmlNode.Content.GdmlInfo.DocumentInfo;
            var preview = Camera(view);
            Assert.Equal(preview, info.DefaultView.ToString());
            Assert.False(string.IsNullOrEmpty(info.Thumbnail));
            Assert.True(view.Document.IsModified);

            Pose(view, 2);
            Assert.Equal(preview, Camera(Reopen(view)));
        }

        /// <summary>Saves the view's document to a new file, closes it and opens the file again.</summary>
        static GdmlView Reopen(GdmlView view)
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".gdz");
            try
            {
                Assert.True(view.MDIDocument.SaveAs(file, false, false));
                view.MDIDocument.Close();
                Main.DocManager.OpenDocument<MDIDocument, MDIView>(ref file, out MDIDocument doc, out MDIView reopened);
                Idle();
                return (GdmlView)reopened;
            }
            finally { File.Delete(file); }
        }
    }
}
