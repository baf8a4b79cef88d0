/*
 * Hosts a WPF measurement view inside a WinForms user control through an ElementHost. Whenever
 * that view's feature collection changes, it shows and activates the main form's "measurement"
 * dock pane.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDock;
using ALDATO.Document_Panels.Measurement;

namespace ALDATO.Document_Panels {
    public partial class MeasurementPanel : UserControl {
        public MeasurementPanel(GdmlView gdmlView) {
            InitializeComponent();
            MBase = new M_Base(gdmlView) {Visibility = Visibility.Visible};
            host.Child = MBase;
            View = gdmlView;
            // Any change to the features, whether an add, remove or reset, brings the pane
            // forward.
            MBase.AllFeatures.CollectionChanged += (_, __) => { ActivateMe(); };
        }

        public GdmlView View { get; internal set; }
        public M_Base MBase { get; }


        private void OnLoad(object sender, EventArgs eventArgs) { }

        /// <summary>
        ///     Shows and activates the measurement pane
        /// </summary>
        private void ActivateMe() {
            var pane = Program.mainForm.mainDockManager.PaneFromKey("measurement") as DockableControlPane;
            if (pane == null) return;
            // When called from another thread, the pane work is queued onto the control's thread
            // with BeginInvoke instead of running directly.
            if (InvokeRequired) BeginInvoke(new Action(ActivateMeImpl));
            else ActivateMeImpl();

            void ActivateMeImpl() {
                // Only a pane that is not already in view gets shown and activated.
                if (!pane.IsInView) {
                    pane.Show();
                    var activated = pane.Activate();
                }
            }
        }
    }
}
