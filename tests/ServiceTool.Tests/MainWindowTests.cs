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
        /// <summary>
        /// Yields every descendant depth first, each parent before its children, so OfType over it
        /// finds controls nested in panels and user controls.
        /// </summary>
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
            // Looks only at non-public instance methods. A missing name leaves GetMethod returning
            // null, and exceptions thrown by the handler arrive wrapped in
            // TargetInvocationException.
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
        }

        /// <summary>Scans as the Connect button does and double-clicks the pump at the index; returns the pumps found.</summary>
        private static int Connect(ServiceToolForm form, int pump)
        {
            // Single fails the test if the window holds no connect view, or more than one.
            ConnectControl connect = All(form).OfType<ConnectControl>().Single();
            // Clicking the button part of the first split button starts the scan that fills the
            // pump list.
            All(connect).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripSplitButton>()).First().PerformButtonClick();
            ListView pumps = All(connect).OfType<ListView>().Single();
            ListViewItem item = pumps.Items[pump];
            item.Focused = item.Selected = true;
            // Takes the centre of the item's bounds so the handler's hit test lands on the
            // selected item. For example, X 0, width 200, Y 20 and height 16 give the point (100,
            // 28).
            var middle = new System.Drawing.Point(item.Bounds.X + item.Bounds.Width / 2, item.Bounds.Y + item.Bounds.Height / 2);
            Call(connect, "LvConnectMouseDoubleClick", pumps, new MouseEventArgs(MouseButtons.Left, 2, middle.X, middle.Y, 0));
            // Lets messages queued by the connect handler run before the caller inspects the
            // window.
            Application.DoEvents();
            return pumps.Items.Count;
        }

        /// <summary>Opens the window on a stand-in line registered as the stick, lets the line be set up first, runs the job and closes the window.</summary>
        private static void OnStick(System.Action<ServiceToolForm, PumpLine> job, System.Action<PumpLine> before = null)
        {
            using (var line = new PumpLine())
            {
                before?.Invoke(line);
                PumpStandIn.StandIn.Register(line.ToolEnd);
                try
                {
                    using (var form = new ServiceToolForm())
                    {
                        form.Show();
                        Application.DoEvents();
                        try
                        {
                            job(form, line);
                        }
                        finally
                        {
                            form.Close();
                        }
                    }
                }
                finally
                {
                    // Unregistering in finally keeps a failing test from leaving the stick
                    // registered for the next one.
                    PumpStandIn.StandIn.Unregister();
                }
            }
        }

        /// <summary>As OnStick, with the pump at the index connected before the job.</summary>
        private static void Connected(int pump, System.Action<ServiceToolForm, PumpLine> job, System.Action<PumpLine> before = null)
        {
            // Loaded first so that tree node, row and menu texts match the strings the tests look
            // up.
            Localization.LoadDescriptionFile();
            OnStick((form, line) =>
            {
                Connect(form, pump);
                job(form, line);
            }, before);
        }

        /// <summary>Clicks the tree node with the text as the user does and returns the value list.</summary>
        private static ListView Show(ServiceToolForm form, string node)
        {
            // Flattens only the top-level nodes and their direct children, so a node nested deeper
            // is not found.
            TreeNode[] nodes = All(form).OfType<TreeView>().First().Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).ToArray();
            // The handler receives the node's Tag and its text, as the tree's own selection would
            // pass them.
            Call(form, "MOperationExplorerSwitchNode", nodes.First(n => n.Text == node).Tag, node);
            return All(form).OfType<ListViewEx>().Single();
        }

        private static string Value(ListView list, string row)
        {
            // Column 1 holds the value. First throws when no row has that text.
            return list.Items.Cast<ListViewItem>().First(i => i.Text == row).SubItems[1].Text;
        }

        /// <summary>Clicks the row as the user does; then, where a menu opens, its item with the text of that id.</summary>
        private static void Click(ServiceToolForm form, string row, string item = null)
        {
            // The row click handler belongs to the docked PumpExplorer, not to the form.
            PumpExplorer explorer = All(form).OfType<DockPanel>().Single().Contents.OfType<PumpExplorer>().Single();
            ListView list = All(form).OfType<ListViewEx>().Single();
            ListViewItem target = list.Items.Cast<ListViewItem>().First(i => i.Text == row);
            target.Focused = target.Selected = true;
            // Clicks 5 pixels inside the row's top-left corner, so the click falls on that row.
            Call(explorer, "lvNodeData_MouseClick", list, new MouseEventArgs(MouseButtons.Left, 1, target.Bounds.X + 5, target.Bounds.Y + 5, 0));
            if (item == null) return;
            // The context menu is a private field. Its items are found by their localized text, so
            // ids such as "148" stand for menu entries.
            var menu = (ContextMenuStrip)typeof(PumpExplorer).GetField("cmMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(explorer);
            menu.Items.Cast<ToolStripItem>().First(i => i.Text == Localization.GetAppLocalString(item)).PerformClick();
            // Closed after the click so that a later Click call starts with the menu shut.
            menu.Close();
        }

        /// <summary>A fast write frame straight into the stand-in's memory.</summary>
        private static void Poke(PumpLine line, int id, int sub, params byte[] value)
        {
            // The frame is 0xE0, 0x00, 0x03, the id's high and low byte, the subindex, the value
            // bytes, then 0xEF. For id 0x2048 sub 0 that is E0 00 03 20 48 00, then the value,
            // then EF.
            line.StandIn.Answer(new byte[] { 0xE0, 0x00, 0x03, (byte)(id >> 8), (byte)id, (byte)sub }.Concat(value).Concat(new byte[] { 0xEF }).ToArray());
        }

        [Fact]
        public void WithoutAStickTheWindowOpensWithTheConnectViewDockedAndCloses()
        {
            // Clears any stick an earlier test left registered, so the window starts without one.
            PumpStandIn.StandIn.Unregister();
            using (var form = new ServiceToolForm())
            {
                form.Show();
                Application.DoEvents();

                Assert.False(Globals.DongleInserted);
                DockPanel dock = All(form).OfType<DockPanel>().Single();
                // Even without a stick, the pump explorer still docks as the document.
                Assert.Contains(dock.Contents, c => c is PumpExplorer && ((PumpExplorer)c).DockState == DockState.Document);
                Assert.Single(All(form).OfType<ConnectControl>());
                form.Close();
            }
        }

        [Fact]
        public void TheStickIsFoundAPumpConnectedAndATreeNodeFilledWithItsValues()
        {
            OnStick((form, line) =>
            {
                Assert.True(Globals.DongleInserted);

                // The scan finds two pumps, one on the fast link and one on the slow link, and
                // index 0 is connected.
                Assert.Equal(2, Connect(form, 0));
                Assert.True(Globals.IrFastPumps == 1 && Globals.IrSlowPumps == 1);
                Assert.Contains(All(form).OfType<DockPanel>().Single().Contents, c => c is OperationExplorer);

                // Switching straight to this node data fills the value list for the connected
                // pump.
                Call(form, "MOperationExplorerSwitchNode", new TreeNodeData(0, 1), "");
                ListView values = All(form).OfType<ListViewEx>().Single();
                Assert.Contains(values.Items.Cast<ListViewItem>(), row => row.SubItems.Count > 1 && row.SubItems[1].Text.StartsWith("2000"));
            });
        }
    
        [Fact]
        public void TheSlowPumpShowsItsOwnIdentityAndDescriptionsWhenAFastPumpIsFoundToo()
        {
            // Index 1 is the slow pump. The fast pump count stays 1 because the scan found both
            // pumps.
            Connected(1, (form, line) =>
            {
                Assert.Equal(1, Globals.IrFastPumps);
                string status = All(form).OfType<StatusStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == "toolStripStatusLabelMain").Text;
                Assert.StartsWith(Localization.GetAppLocalString("3") + ": Stratos", status);
                // The status text must not contain text 67 while the slow pump is connected.
                Assert.DoesNotContain(Localization.GetAppLocalString("67"), status);
                Call(form, "MOperationExplorerSwitchNode", new TreeNodeData(0, 1), "");
                ListView values = All(form).OfType<ListViewEx>().Single();
                Assert.Contains(values.Items.Cast<ListViewItem>(), row => row.SubItems.Count > 2 && row.SubItems[2].Text.EndsWith(Localization.GetAppLocalString("14") + "."));
            });
        }

        [Fact]
        public void TerminateClearsTheFoundPumpsAndEndsTheConnection()
        {
            OnStick((form, line) =>
            {
                ConnectControl connect = All(form).OfType<ConnectControl>().Single();
                ToolStripItem[] buttons = All(connect).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).ToArray();
                ((ToolStripSplitButton)buttons.First(b => b is ToolStripSplitButton)).PerformButtonClick();
                ListView pumps = All(connect).OfType<ListView>().Single();
                Assert.Equal(2, pumps.Items.Count);

                // Terminate is found by control name, not caption, so the lookup works in either
                // language.
                buttons.First(b => b.Name == "tsBtnTerminate").PerformClick();

                // Terminating removes the found pumps from the list.
                Assert.Empty(pumps.Items);
                Assert.StartsWith(Localization.GetAppLocalString("2") + ".", All(connect).OfType<StatusStrip>().Single().Items["lblConnected"].Text);
            });
        }

        [Fact]
        public void RefreshShowsAValueThePumpChanged()
        {
            Connected(0, (form, line) =>
            {
                ListView values = Show(form, Localization.GetAppLocalString("14"));
                // Changes the value in the pump behind the window's back. The list shows it only
                // after the refresh below.
                Poke(line, 0x2048, 0, 0x18, 0x6A);

                // The cycle-scan button re-reads the shown node from the pump.
                form.btnCycleScan.PerformButtonClick();

                Assert.StartsWith("2500", Value(values, "N set"));
            });
        }

        [Fact]
        public void ThePumpIsSwitchedOffAndOnFromTheStatusList()
        {
            Connected(0, (form, line) =>
            {
                ListView status = Show(form, "Status");

                // Each menu choice writes the switch state, and the row then shows the chosen
                // entry's text.
                Click(form, "Pump", "148");
                Assert.Equal(Localization.GetAppLocalString("148"), Value(status, "Pump"));
                Click(form, "Pump", "147");
                Assert.Equal(Localization.GetAppLocalString("147"), Value(status, "Pump"));
            });
        }

        [Fact]
        public void APumpErrorShowsInStatusAndTheAcknowledgeClearsIt()
        {
            Connected(0, (form, line) =>
            {
                // The error poked before connecting shows in the status list from the first read.
                Assert.StartsWith("E10", Value(Show(form, "Status"), "Error"));

                Show(form, "Error");
                // Menu entry 174 is clicked on the error row. Showing Status again then re-reads
                // the error value.
                Click(form, "Error status", "174");

                Assert.StartsWith("E0,", Value(Show(form, "Status"), "Error"));
            }, line => Poke(line, 0x20C1, 0, 0x00, 0x0A));
        }

        [Fact]
        public void TheWindingTestShowsTheResultReadAfterItsCountdown()
        {
            Connected(0, (form, line) =>
            {
                ListView service = Show(form, "Service data");

                // No menu item is passed for this row. The click alone has to run the test and
                // wait out its countdown before the result is read.
                Click(form, "Winding test");

                Assert.Equal(Localization.GetAppLocalString("242"), Value(service, "Winding test"));
            });
        }

        [Fact]
        public void ATwinPumpsMemberIsLockedAndFreedFromTheStatusList()
        {
            Connected(0, (form, line) =>
            {
                ListView status = Show(form, "Status");

                // The Slave row is looked up after the poke of 0x206E below, which runs before the
                // window connects.
                Click(form, "Slave", "151");
                Assert.Equal(Localization.GetAppLocalString("151"), Value(status, "Slave"));
                Click(form, "Slave", "152");
                Assert.Equal(Localization.GetAppLocalString("152"), Value(status, "Slave"));
            }, line => Poke(line, 0x206E, 0, 0x02));
        }
    }
}
