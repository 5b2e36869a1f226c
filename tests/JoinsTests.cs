/*
 * Drives the player's main window through its user interface. Each test builds a Player from
 * playlist text, then presses menu items, calls private handlers through reflection, or pumps
 * messages until a condition holds. It then checks the channel tree, the layout or the saved list.
 * The first test runs Program.Main on its own STA thread and reaches that window only through
 * BeginInvoke and Invoke, because the form belongs to that thread.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace BelviTro.Tests
{
    public class JoinsTests
    {
        [Fact]
        public void AnExceptionInAHandlerIsLoggedAndTheProgramGoesOn()
        {
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BelviTro.log");
            string message = "handler failed " + Guid.NewGuid();
            using (Player player = new Player(StartTests.TvDpl))
            {
                // The player's form is closed first, so that the wait below can tell the window
                // Program.Main opens apart from this one by reference.
                player.Form.Close();
                Thread ui = new Thread(Program.Main);
                // A Windows Forms message loop must run on a single-threaded apartment thread.
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                Ui.Pump(() => Program.Tvform != player.Form && Program.Tvform.IsHandleCreated);
                // The Paint handler is attached on the UI thread, and the forced repaint makes it
                // throw. The test waits until BelviTro.log beside the binaries holds the unique
                // message. It then reads the title through Invoke, which shows the window still
                // answers after the exception.
                Program.Tvform.BeginInvoke(new MethodInvoker(() =>
                {
                    Program.Tvform.Paint += (s, e) => { throw new InvalidOperationException(message); };
                    Program.Tvform.Invalidate();
                }));
                Ui.Pump(() => File.Exists(log) && File.ReadAllText(log).Contains(message));
                Assert.EndsWith("v1.1", (string)Program.Tvform.Invoke(new Func<string>(() => Program.Tvform.Text)));
                Program.Tvform.Invoke(new MethodInvoker(Program.Tvform.Close));
                // Closing the main form must let Program.Main return; Join waits at most 10000 ms
                // and false fails the test.
                Assert.True(ui.Join(10000));
            }
        }

        [Fact]
        public void FullScreenFillsTheScreenAndEscapeBringsBackTheLayout()
        {
            using (Player player = new Player(StartTests.TvDpl))
            {
                Panel panel = Ui.Field<Panel>(player.Form, "panel1");
                Control overlay = Ui.Field<Control>(player.Form, "opaqueLayer1");
                // After the full-screen item, the panel must cover the primary screen's size and
                // the overlay must be hidden.
                Ui.Field<ToolStripMenuItem>(player.Form, "全屏播放ToolStripMenuItem").PerformClick();
                Assert.Equal(Screen.PrimaryScreen.Bounds.Size, panel.Size);
                Assert.False(overlay.Visible);
                // control_KeyUp is non-public, so it is called through reflection with the panel
                // as sender. Escape must put the panel back at (2, 38) and lay the visible overlay
                // over exactly the panel's bounds.
                player.Form.GetType().GetMethod("control_KeyUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(player.Form, new object[] { panel, new KeyEventArgs(Keys.Escape) });
                Assert.Equal(new Point(2, 38), panel.Location);
                Assert.True(overlay.Visible);
                Assert.Equal(panel.Bounds, overlay.Bounds);
            }
        }

        [Fact]
        public void WithoutADefaultTheFirstUsableChannelPlays()
        {
            // There is no playname= line. Channel 1 has *played* 3, which is the value the round
            // trip in RulesTests gives for Unusable, and channel 2 has 0. The selection must land
            // on the second channel, drawn red.
            string tvDpl = "DAUMPLAYLIST\n1*file*http://channel.example/a\n1*title*甲台\n1*played*3\n1*group*新闻\n"
                + "2*file*http://channel.example/b\n2*title*乙台\n2*played*0\n2*group*新闻\n";
            using (Player player = new Player(tvDpl))
            {
                Ui.Pump(() => player.Tree.SelectedNode != null);
                Assert.Equal("2.乙台", player.Tree.SelectedNode.Text);
                Assert.Equal(Color.Red, player.Tree.SelectedNode.ForeColor);
            }
        }

        [Fact]
        public void MenuDeleteAllUnusableLeavesTheUsableChannels()
        {
            // Channels 3 and 4 are added with *played* 3, in two different groups. After the
            // delete-all item, only the two TvDpl channels remain, in the tree and in
            // FrmItNotepad.TvItems alike.
            string tvDpl = StartTests.TvDpl + "3*file*http://channel.example/x\n3*title*丙台\n3*played*3\n3*group*新闻\n"
                + "4*file*http://channel.example/y\n4*title*丁台\n4*played*3\n4*group*体育\n";
            using (Player player = new Player(tvDpl))
            {
                player.Tree.SelectedNode = player.Channel("甲台");
                Ui.Field<ToolStripMenuItem>(player.Form, "删除所有不可用节目ToolStripMenuItem1").PerformClick();
                Assert.Equal(new[] { "甲台", "乙台" }, player.Channels.Select(n => ((TvItem)n.Tag).Title));
                Assert.Equal(new[] { "甲台", "乙台" }, FrmItNotepad.TvItems.Select(i => i.Title));
            }
        }
    }
}
