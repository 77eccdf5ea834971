using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ServiceTool.Core;
using ServiceTool.GUI;
using ServiceTool.GUI_Forms;
using WeifenLuo.WinFormsUI.Docking;
using Xunit;
using static ServiceTool.Util.Utils;

namespace ServiceTool.Tests
{
    [Collection("Localization")]
    public class MainWindowTests
    {
        private static IEnumerable<Control> All(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (Control inner in All(c)) yield return inner;
            }
        }

        private static void Call(object target, string method, params object[] args)
        {
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>Scans as the Connect button does and double-clicks the pump at the index; returns the pumps found.</summary>
        private static int Connect(ServiceToolForm form, int pump)
        {
            ConnectControl connect = All(form).OfType<ConnectControl>().Single();
            All(connect).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripSplitButton>()).First().PerformButtonClick();
            ListView pumps = All(connect).OfType<ListView>().Single();
            ListViewItem item = pumps.Items[pump];
            item.Focused = item.Selected = true;
            var middle = new System.Drawing.Point(item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2);
            Call(connect, "LvConnectMouseDoubleClick", pumps, new MouseEventArgs(MouseButtons.Left, 2, middle.X, middle.Y, 0));
            Application.DoEvents();
            return pumps.Items.Count;
        }

        [Fact]
        public void WithoutAStickTheWindowOpensWithTheConnectViewDockedAndCloses()
        {
            PumpStandIn.StandIn.Unregister();
            using (var form = new ServiceToolForm())
            {
                form.Show();
                Application.DoEvents();

                Assert.False(Globals.DongleInserted);
                DockPanel dock = All(form).OfType<DockPanel>().Single();
                Assert.Contains(dock.Contents, c => c is PumpExplorer && ((PumpExplorer)c).DockState == DockState.Document);
                Assert.Single(All(form).OfType<ConnectControl>());
                form.Close();
            }
        }

        [Fact]
        public void TheStickIsFoundAPumpConnectedAndATreeNodeFilledWithItsValues()
        {
            using (var line = new PumpLine())
            {
                PumpStandIn.StandIn.Register(line.ToolEnd);
                try
                {
                    using (var form = new ServiceToolForm())
                    {
                        form.Show();
                        Application.DoEvents();
                        Assert.True(Globals.DongleInserted);

                        Assert.Equal(2, Connect(form, 0));
                        Assert.True(Globals.IrFastPumps == 1 && Globals.IrSlowPumps == 1);
                        Assert.Contains(All(form).OfType<DockPanel>().Single().Contents, c => c is OperationExplorer);

                        Call(form, "MOperationExplorerSwitchNode", new TreeNodeData(0, 1), "");
                        ListView values = All(form).OfType<ListViewEx>().Single();
                        Assert.Contains(values.Items.Cast<ListViewItem>(), row => row.SubItems.Count > 1 && row.SubItems[1].Text.StartsWith("2000"));
                        form.Close();
                    }
                }
                finally
                {
                    PumpStandIn.StandIn.Unregister();
                }
            }
        }
    
        [Fact]
        public void TheSlowPumpShowsItsOwnIdentityAndDescriptionsWhenAFastPumpIsFoundToo()
        {
            Localization.LoadDescriptionFile();
            using (var line = new PumpLine())
            {
                PumpStandIn.StandIn.Register(line.ToolEnd);
                try
                {
                    using (var form = new ServiceToolForm())
                    {
                        form.Show();
                        Application.DoEvents();
                        Connect(form, 1);

                        Assert.Equal(1, Globals.IrFastPumps);
                        string status = All(form).OfType<StatusStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripStatusLabelMain").Text;
                        Assert.StartsWith(Localization.GetAppLocalString("3") + ": Stratos", status);
                        Assert.DoesNotContain(Localization.GetAppLocalString("67"), status);
                        Call(form, "MOperationExplorerSwitchNode", new TreeNodeData(0, 1), "");
                        ListView values = All(form).OfType<ListViewEx>().Single();
                        Assert.Contains(values.Items.Cast<ListViewItem>(), row => row.SubItems.Count > 2 && row.SubItems[2].Text.EndsWith(Localization.GetAppLocalString("14") + "."));
                        form.Close();
                    }
                }
                finally
                {
                    PumpStandIn.StandIn.Unregister();
                }
            }
        }
    }
}
