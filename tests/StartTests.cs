/*
 * Starts the player on fake data and checks startup behaviour: merging a server list into the
 * groups, selecting the channel named by playname=, adding a channel through AddForm and saving it
 * on close, the about box, the UDP reply, and LoadConfig's handling of a repeated address. TvDpl
 * is the two-channel playlist JoinsTests also uses, and its playname= line names channel 2.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using BelviTro.Nets;
using Xunit;

namespace BelviTro.Tests
{
    public class StartTests
    {
        public const string TvDpl = "DAUMPLAYLIST\nplayname=http://channel.example/b\n"
            + "1*file*http://channel.example/a\n1*title*甲台\n1*played*0\n1*group*新闻\n"
            + "2*file*http://channel.example/b\n2*title*乙台\n2*played*0\n2*group*体育\n";

        [Fact]
        public void StartMergesTheServerListIntoTheGroupsAndSelectsTheDefaultChannel()
        {
            // The server list repeats address a and adds c under 新闻. The merge must show three
            // channels with c numbered 3 and a not doubled, keep 乙台 selected from playname=, and
            // write the server text unchanged to server.dat.
            string videoList = "DAUMPLAYLIST\n1*file*http://channel.example/a\n1*title*甲台\n1*group*新闻\n"
                + "2*file*http://channel.example/c\n2*title*丙台\n2*group*新闻\n";
            using (Player player = new Player(TvDpl, videoList))
            {
                Ui.Pump(() => player.Channels.Count() == 3);
                Assert.Equal(new[] { "新闻", "体育" }, player.Tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(new[] { "1.甲台", "3.丙台" }, player.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("2.乙台", player.Tree.SelectedNode.Text);
                Assert.EndsWith("v1.1", player.Form.Text);
                Assert.Equal(videoList, File.ReadAllText(Path.Combine(player.Dir, "server.dat")));
            }
        }

        [Fact]
        public void AddFormAddsAChannelThatIsShownAndSavedOnClose()
        {
            using (Player player = new Player(TvDpl))
            {
                // The new address gets a page in Web first. The filled form must place the channel
                // second under 新闻 with index 3, and close itself.
                player.Web.Pages["http://channel.example/new"] = "stream";
                Ui.Click(player.Form, "添加节目ToolStripMenuItem_Click");
                AddForm add = player.Form.OwnedForms.OfType<AddForm>().Single();
                Ui.Field<Control>(add, "text_name").Text = "新台";
                Ui.Field<Control>(add, "text_url").Text = "http://channel.example/new";
                Ui.Field<ComboBox>(add, "groupList").Text = "新闻";
                Ui.Field<Button>(add, "button1").PerformClick();
                Ui.Pump(() => add.IsDisposed);
                Assert.Equal("3.新台", player.Tree.Nodes[0].Nodes[1].Text);
                // Closing the main form writes the list to FrmItNotepad.TvDplPath, using the same
                // *file* and *title* lines that ParseTvList reads.
                player.Form.Close();
                Assert.Contains("3*file*http://channel.example/new\n3*title*新台\n", File.ReadAllText(FrmItNotepad.TvDplPath));
            }
        }

        [Fact]
        public void TheStarOpensTheAboutBoxWithTheVersion()
        {
            using (Player player = new Player(TvDpl))
            {
                Ui.Click(player.Form, "label1_Click");
                AboutForm about = player.Form.OwnedForms.OfType<AboutForm>().Single();
                Assert.Equal("BelviTro v1.1", about.Controls[0].Text);
            }
        }

        [Fact]
        public void UdpServiceAnswersWithNameAndVersion()
        {
            using (new Player(TvDpl))
            using (UdpClient client = new UdpClient())
            {
                client.Client.ReceiveTimeout = 5000;
                // A one-byte datagram to UdpHelper.Port on loopback must be answered with the
                // UTF-8 text "BelviTro 1.1"; the receive gives up after 5000 ms.
                client.Send(new byte[] { 1 }, 1, new IPEndPoint(IPAddress.Loopback, UdpHelper.Port));
                IPEndPoint from = null;
                Assert.Equal("BelviTro 1.1", Encoding.UTF8.GetString(client.Receive(ref from)));
            }
        }

        [Fact]
        public void LoadConfigDropsARepeatedAddress()
        {
            string file = Path.GetTempFileName();
            // Entry 3 reuses channel 1's address, so LoadConfig keeps only 甲台 and 乙台, dropping the
            // later title 重复.
            File.WriteAllText(file, TvDpl + "3*file*http://channel.example/a\n3*title*重复\n");
            Assert.Equal(new[] { "甲台", "乙台" }, NetUtil.LoadConfig(file).Select(i => i.Title));
        }
    }
}
