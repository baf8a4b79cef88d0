/*
 * Checks ProjectPanelBase as a WinForms control. It covers the default size and header layout once
 * the panel is shown on a form, and the close sequence, which a handler can cancel. It also covers
 * the counting lock reached through changeNotificationLock.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace ALDATO.PluginDefs.Tests
{
    public class ProjectPanelBaseTests
    {
        [Fact]
        public void Panel_OpensOnFormWithItsResources()
        {
            // The panel is hosted on a shown form, and DoEvents pumps pending messages so that
            // handle creation and layout run before sizes and docking are read.
            using (var form = new Form())
            {
                var panel = new ProjectPanelBase { Title = "Custom data" };
                form.Controls.Add(panel);
                form.Show();
                Application.DoEvents();

                // The expected defaults are 400 by 300 pixels and a 28-pixel header docked to the
                // top, with a title panel filling it and showing Title.
                Assert.Equal(new Size(400, 300), panel.Size);
                Assert.Equal(DockStyle.Top, panel.HeaderPanel.Dock);
                Assert.Equal(28, panel.HeaderPanel.Height);
                Assert.Equal(DockStyle.Fill, panel.TitlePanel.Dock);
                Assert.Equal("Custom data", panel.TitlePanel.Text);
                Assert.True(panel.HeaderVisible);
            }
        }

        [Fact]
        public void ClosePanel_CanBeCancelled_ElseRaisesClosedBeforeDispose()
        {
            using (var form = new Form())
            {
                var panel = new ProjectPanelBase();
                form.Controls.Add(panel);
                form.Show();
                var cancel = true;
                var closed = 0;
                bool? disposedWhenClosed = null;
                // The handler sets Cancel from a captured flag, so the same panel can first be
                // refused and then allowed to close.
                panel.PanelClosing += (s, e) => e.Cancel = cancel;
                panel.PanelClosed += (s, e) => { closed++; disposedWhenClosed = panel.IsDisposed; };

                // A cancelled close returns false, raises no PanelClosed and leaves the panel
                // undisposed.
                Assert.False(panel.ClosePanel());
                Assert.Equal(0, closed);
                Assert.False(panel.IsDisposed);

                cancel = false;
                // An allowed close returns true and raises PanelClosed once while the panel is
                // still alive; the panel is disposed only afterwards.
                Assert.True(panel.ClosePanel());
                Assert.Equal(1, closed);
                Assert.False(disposedWhenClosed);
                Assert.True(panel.IsDisposed);
            }
        }

        [Fact]
        public void Lock_NestedLocksHoldUntilAllReleased_AndExtraReleaseStopsAtZero()
        {
            // Locks nest by count: the scope stays locked after the inner lock is disposed,
            // because outer still holds it.
            var scope = new ProjectPanelBase().changeNotificationLock;
            var outer = new ProjectPanelBase.Lock(scope);
            using (new ProjectPanelBase.Lock(scope))
                Assert.True(scope.IsLocked);
            Assert.True(scope.IsLocked);

            outer.Dispose();
            // Disposing outer twice does not push the count below zero, since a later single lock
            // and release still turns IsLocked on and off.
            outer.Dispose();
            Assert.False(scope.IsLocked);

            using (new ProjectPanelBase.Lock(scope))
                Assert.True(scope.IsLocked);
            Assert.False(scope.IsLocked);
        }
    }
}
