/*
 * Checks that a ToolWindow docked into a DockPanel with the ServiceToolTheme skin ends up docked
 * left, visible and with a real width.
 */
using System.Windows.Forms;
using ServiceTool.GUI;
using ServiceTool.GUI_Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;

namespace ServiceTool.Tests
{
    public class DockingTests
    {
        [Fact]
        public void AToolWindowDocksLeftInThePanelWithTheSkinTheme()
        {
            using (var form = new Form())
            {
                var panel = new DockPanel { Dock = DockStyle.Fill, DocumentStyle = DocumentStyle.DockingWindow };
                panel.Theme = new ServiceToolTheme(new DockPanelSkin());
                form.Controls.Add(panel);
                // The host form is shown before docking, so the panel has a handle when the window
                // is added.
                form.Show();
                var window = new ToolWindow { Text = "Data Explorer" };

                window.Show(panel, DockState.DockLeft);
                // Runs pending window messages, so layout has given the docked window its size
                // before Width is checked.
                Application.DoEvents();

                Assert.Equal(DockState.DockLeft, window.DockState);
                Assert.True(window.Visible);
                Assert.True(window.Width > 0);
            }
        }
    }
}
