/*
 * Drives the main window as a user would, through its menus, tree, search box, edit window and
 * control bar, and checks both what it shows and what ends up in TvItems and the saved list file.
 * Each test builds a Player on a list text, mostly StartTests.TvDpl plus extra items, and Web's
 * pages decide which channel addresses are reachable. Dialogs are answered by Ui's timer, so a
 * test sets Ui.Answer or Ui.FileToOpen before the click that opens one, then reads Ui.Messages.
 * Lists hold number*key*value lines after a DAUMPLAYLIST header, with playname naming the channel
 * to play.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CCWin.SkinControl;
using VLCLib;
using Xunit;

namespace BelviTro.Tests
{
    public class JobsTests
    {
        /// <summary>
        /// A third channel whose address has no page in Web, so it answers 404. Tests turn played*0
        /// into played*3 to load it already marked unusable, which is the value a list is saved
        /// with after such a mark.
        /// </summary>
        private const string Dead = "3*file*http://channel.example/dead\n3*title*丙台\n3*played*0\n3*group*新闻\n";

        /// <summary>
        /// Menu items are private fields of the form, found by name.
        /// </summary>
        private static ToolStripMenuItem Menu(Player player, string name)
        {
            return Ui.Field<ToolStripMenuItem>(player.Form, name);
        }

        [Fact]
        public void PlayingHighlightsTheChannelAndMarksAnUnreachableOne()
        {
            using (Player player = new Player(StartTests.TvDpl + Dead))
            {
                // Clicking the menu item plays the selected channel; the playing channel is
                // expected in red and the others in white.
                player.Tree.SelectedNode = player.Channel("甲台");
                Menu(player, "播放ToolStripMenuItem").PerformClick();
                Assert.Equal(System.Drawing.Color.Red, player.Channel("甲台").ForeColor);
                Assert.Equal(System.Drawing.Color.White, player.Channel("乙台").ForeColor);
                player.Tree.SelectedNode = player.Channel("丙台");
                // A left double click (clicks 2) on the node plays it as well; this channel's
                // address gets 404.
                Ui.Raise(player.Tree, "OnNodeMouseDoubleClick", new TreeNodeMouseClickEventArgs(player.Tree.SelectedNode, MouseButtons.Left, 2, 0, 0));
                // The message box saying the channel can't be played is answered by the timer, and
                // its text already carries the unusable mark in the title.
                Ui.Pump(() => Ui.Messages.Any());
                Assert.Equal("3.丙台(不可用) 不可播放，可能服务已关闭.", Ui.Messages.Single());
                Stopwatch wait = Stopwatch.StartNew();
                // The node text is expected to change only after a while, so the test pumps
                // messages for 2.5 seconds before checking.
                Ui.Pump(() => wait.ElapsedMilliseconds > 2500);
                Assert.Equal("3.丙台(不可用)", player.Channel("丙台").Text);
                Assert.Equal(TvStatus.Unusable, ((TvItem)player.Channel("丙台").Tag).Status);
            }
        }

        [Fact]
        public void LinkCheckMarksUnreachableChannelsAndUnmarksARecoveredOne()
        {
            // 甲台 starts marked unusable (played*3) though its address answers, while 丙台 starts
            // unmarked though its address gives 404.
            string tvDpl = "DAUMPLAYLIST\nplayname=http://channel.example/a\n1*file*http://channel.example/a\n1*title*甲台\n1*played*3\n1*group*新闻\n" + Dead;
            using (Player player = new Player(tvDpl))
            {
                // Nothing is clicked: the check is expected to run by itself after start, and the
                // test waits until both marks have flipped.
                Ui.Pump(() => player.Channel("丙台").Text.EndsWith("(不可用)") && !player.Channel("甲台").Text.EndsWith("(不可用)"));
                Assert.Equal(TvStatus.Unusable, ((TvItem)player.Channel("丙台").Tag).Status);
                Assert.Equal(TvStatus.Normal, ((TvItem)player.Channel("甲台").Tag).Status);
            }
        }

        [Fact]
        public void ChannelMenuShowsTheStateOfTheChannel()
        {
            using (Player player = new Player(StartTests.TvDpl + Dead.Replace("played*0", "played*3")))
            {
                // A right mouse-up over the tree is expected to fill the channel menu for the
                // selected node, whose first item shows the title in 《》 brackets.
                MouseEventArgs right = new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0);
                player.Tree.SelectedNode = player.Channel("丙台");
                Ui.Raise(player.Tree, "OnMouseUp", right);
                Assert.Equal("《丙台》", Menu(player, "currItemToolStripMenuItem").Text);
                // For a channel marked unusable, only the item that clears the mark is enabled,
                // and play is still offered.
                Assert.True(Menu(player, "可用ToolStripMenuItem").Enabled && !Menu(player, "可用ToolStripMenuItem").Checked);
                Assert.True(Menu(player, "不可用ToolStripMenuItem").Checked && !Menu(player, "不可用ToolStripMenuItem").Enabled);
                Assert.True(Menu(player, "播放ToolStripMenuItem").Enabled);
                player.Tree.SelectedNode = player.Channel("乙台");
                Ui.Raise(player.Tree, "OnMouseUp", right);
                // For the channel playing at start, play is checked and disabled, and the usable
                // item is checked.
                Assert.True(Menu(player, "播放ToolStripMenuItem").Checked && !Menu(player, "播放ToolStripMenuItem").Enabled);
                Assert.True(Menu(player, "可用ToolStripMenuItem").Checked);
            }
        }

        [Fact]
        public void EditChecksTheAddressBeforeSaving()
        {
            using (Player player = new Player(StartTests.TvDpl))
            {
                // A second reachable address for the edited channel.
                player.Web.Pages["http://channel.example/a2"] = "stream";
                player.Tree.SelectedNode = player.Channel("甲台");
                Menu(player, "编辑ToolStripMenuItem").PerformClick();
                // The edit window opens as a form owned by the main window; Single fails unless
                // exactly one is open.
                EditForm edit = player.Form.OwnedForms.OfType<EditForm>().Single();
                Control name = Ui.Field<Control>(edit, "text_name"), url = Ui.Field<Control>(edit, "text_url");
                ComboBox group = Ui.Field<ComboBox>(edit, "groupList");
                Label label = Ui.Field<Label>(edit, "label1");
                Button save = Ui.Field<Button>(edit, "button1");
                // The group list offers the loaded list's groups, in order.
                Assert.Equal(new[] { "新闻", "体育" }, group.Items.Cast<string>());
                name.Text = "";
                // Saving with an empty name is refused with a message in label1, and nothing
                // changes.
                save.PerformClick();
                Assert.Equal("请输入名称和地址", label.Text);
                name.Text = "甲台高清";
                url.Text = "http://channel.example/dead";
                save.PerformClick();
                // The address is checked through Web. A 404 brings the invalid-address message,
                // awaited by pumping, and the channel keeps its old address.
                Ui.Pump(() => label.Text == "此地址无效");
                Assert.Equal("http://channel.example/a", ((TvItem)player.Channel("甲台").Tag).Url);
                // While the address is no file, choosing the local-file group is expected to fall
                // back to the default group.
                group.Text = "本地文件";
                Assert.Equal("默认分组", group.Text);
                // The test assembly's own file serves as an existing local file. A key-up on the
                // inner text box, where key events of the skinned box arrive, is expected to
                // switch to the local-file group.
                url.Text = typeof(EditForm).Assembly.Location;
                Ui.Raise(((SkinTextBox)url).SkinTxt, "OnKeyUp", new KeyEventArgs(Keys.E));
                Assert.Equal("本地文件", group.Text);
                url.Text = "http://channel.example/a2";
                group.Text = "体育";
                // With a reachable address and a new group, saving is expected to close the
                // window.
                save.PerformClick();
                Ui.Pump(() => edit.IsDisposed);
                // The edited channel is expected under the second group with its new title, its
                // node text carrying no number, unlike the others.
                TreeNode node = player.Tree.Nodes[1].Nodes.Cast<TreeNode>().Single(n => n.Text == "甲台高清");
                Assert.Equal("http://channel.example/a2", ((TvItem)node.Tag).Url);
                Assert.Equal(new[] { "2.乙台", "甲台高清" }, player.Channels.Select(n => n.Text));
            }
        }

        [Fact]
        public void WatchOnAPhoneShowsTheShortAddressAndRefusesALocalFile()
        {
            string local = typeof(EditForm).Assembly.Location;
            // A third channel whose address is a local file, the test assembly, placed in the
            // local-file group.
            using (Player player = new Player(StartTests.TvDpl + "3*file*" + local + "\n3*title*本地\n3*group*本地文件\n"))
            {
                // The short-address service is answered with a short address for 甲台's address,
                // which goes percent-encoded in the query.
                player.Web.Pages["http://api.ft12.com/api.php?url=http%3A%2F%2Fchannel.example%2Fa"] = "http://api.ft12.com/7";
                player.Tree.SelectedNode = player.Channel("本地");
                Menu(player, "手机上观看ToolStripMenuItem").PerformClick();
                // A local file is refused with a message, and no QR window opens.
                Assert.Equal("本地视频不支持手机观看", Ui.Messages.Single());
                Assert.Empty(player.Form.OwnedForms.OfType<QrcodeForm>());
                player.Tree.SelectedNode = player.Channel("甲台");
                Menu(player, "手机上观看ToolStripMenuItem").PerformClick();
                PictureBox qr = Ui.Field<PictureBox>(player.Form.OwnedForms.OfType<QrcodeForm>().Single(), "pictureBox1");
                Ui.Pump(() => qr.ImageLocation != null);
                // Once the short address has been fetched, the QR picture is expected to load from
                // the QR service with that short address as its text.
                Assert.Equal("http://qr.liantu.com/api.php?text=http://api.ft12.com/7", qr.ImageLocation);
            }
        }

        [Fact]
        public void SetDefaultChannelIsSavedAsTheOneToPlay()
        {
            using (Player player = new Player(StartTests.TvDpl + "3*file*http://channel.example/c\n3*title*丙台\n3*group*新闻\n"))
            {
                player.Tree.SelectedNode = player.Channel("甲台");
                Menu(player, "设置为默认频道ToolStripMenuItem").PerformClick();
                // The default channel's image index switches to the default status.
                Assert.Equal(TvStatus.Default, player.Channel("甲台").ImageIndex);
                player.Tree.SelectedNode = player.Channel("丙台");
                Menu(player, "设置为默认频道ToolStripMenuItem").PerformClick();
                // Only one channel is default: making 丙台 default returns 甲台 to the normal image.
                Assert.Equal(TvStatus.Normal, player.Channel("甲台").ImageIndex);
                player.Form.Close();
                // Closing the form saves the list, with playname holding the default channel's
                // address.
                Assert.Contains("playname=http://channel.example/c\n", File.ReadAllText(FrmItNotepad.TvDplPath));
            }
        }

        [Fact]
        public void MarkUnusableAndUsable()
        {
            using (Player player = new Player(StartTests.TvDpl))
            {
                player.Tree.SelectedNode = player.Channel("甲台");
                Menu(player, "不可用ToolStripMenuItem").PerformClick();
                // Marking adds the unusable suffix to the node text and switches its image.
                Assert.Equal("1.甲台(不可用)", player.Channel("甲台").Text);
                Assert.Equal(TvStatus.Unusable, player.Channel("甲台").ImageIndex);
                // The same node stays selected, so the usable item clears the mark again.
                Menu(player, "可用ToolStripMenuItem").PerformClick();
                Assert.Equal("1.甲台", player.Channel("甲台").Text);
                Assert.Equal(TvStatus.Normal, ((TvItem)player.Channel("甲台").Tag).Status);
            }
        }

        [Fact]
        public void DeleteAChannelAsksFirst()
        {
            using (Player player = new Player(StartTests.TvDpl))
            {
                player.Tree.SelectedNode = player.Channel("甲台");
                // Answered No, the confirmation removes nothing. Answer is static, so it is set
                // back to OK afterwards for later tests.
                Ui.Answer = DialogResult.No;
                Menu(player, "永久删除ToolStripMenuItem").PerformClick();
                Assert.Equal(2, player.Channels.Count());
                Ui.Answer = DialogResult.Yes;
                Menu(player, "永久删除ToolStripMenuItem").PerformClick();
                Ui.Answer = DialogResult.OK;
                Assert.Equal(new[] { "乙台" }, player.Channels.Select(n => ((TvItem)n.Tag).Title));
                // Deleting removes the channel from both the tree and FrmItNotepad.TvItems.
                Assert.Equal(new[] { "乙台" }, FrmItNotepad.TvItems.Select(i => i.Title));
            }
        }

        [Fact]
        public void ChannelMenuDeletesAllUnusableChannels()
        {
            using (Player player = new Player(StartTests.TvDpl + Dead.Replace("played*0", "played*3")))
            {
                // No node needs to be selected: every channel loaded as unusable (played*3) goes,
                // here only 丙台.
                Menu(player, "删除所有不可用节目ToolStripMenuItem").PerformClick();
                Assert.Equal(new[] { "甲台", "乙台" }, FrmItNotepad.TvItems.Select(i => i.Title));
            }
        }

        [Fact]
        public void ImportAddsOnlyNewAddresses()
        {
            using (Player player = new Player(StartTests.TvDpl))
            {
                // The timer answers the import's file dialog with this file.
                Ui.FileToOpen = Path.Combine(player.Dir, "more.dpl");
                // The imported list repeats 甲台's address under another title and adds Dead's
                // channel.
                File.WriteAllText(Ui.FileToOpen, "DAUMPLAYLIST\n1*file*http://channel.example/a\n1*title*重复\n" + Dead);
                Menu(player, "从DPL文件导入ToolStripMenuItem").PerformClick();
                Ui.Pump(() => player.Channels.Count() == 3);
                // Only the new address is added: the duplicate of 甲台's address is dropped, and 甲台
                // keeps its own title and number.
                Assert.Equal(new[] { "1.甲台", "3.丙台" }, player.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void ImportKeepsTheDefaultAndThePlayingChannel()
        {
            using (Player player = new Player(StartTests.TvDpl))
            {
                player.Tree.SelectedNode = player.Channel("甲台");
                // 甲台 is made default before the import, while the channel from playname is still
                // playing.
                Menu(player, "设置为默认频道ToolStripMenuItem").PerformClick();
                Ui.FileToOpen = Path.Combine(player.Dir, "more.dpl");
                File.WriteAllText(Ui.FileToOpen, "DAUMPLAYLIST\n" + Dead);
                Menu(player, "从DPL文件导入ToolStripMenuItem").PerformClick();
                Ui.Pump(() => player.Channels.Count() == 3);
                // After the import, 乙台 is still shown as playing, and on close playname still
                // holds the default channel's address.
                Assert.Equal(System.Drawing.Color.Red, player.Channel("乙台").ForeColor);
                player.Form.Close();
                Assert.Contains("playname=http://channel.example/a\n", File.ReadAllText(FrmItNotepad.TvDplPath));
            }
        }

        [Fact]
        public void UpdateFromTheServerShowsItsNewChannels()
        {
            // The server list, served before start, holds 甲台 only; more items are appended to the
            // page afterwards.
            using (Player player = new Player(StartTests.TvDpl, "DAUMPLAYLIST\n1*file*http://channel.example/a\n1*title*甲台\n"))
            {
                player.Web.Pages["http://tvlist.example/tv/video.list"] += Dead;
                Menu(player, "从服务器同步节目ToolStripMenuItem").PerformClick();
                // The sync is expected to add only 丙台, placed in the first group after 甲台.
                Ui.Pump(() => player.Channels.Count() == 3);
                Assert.Equal("3.丙台", player.Tree.Nodes[0].Nodes[1].Text);
            }
        }

        [Fact]
        public void LocalVideoFilesJoinTheLocalGroup()
        {
            using (Player player = new Player(StartTests.TvDpl))
            {
                // Two empty files in the test folder; only their names and paths matter.
                string[] files = { Path.Combine(player.Dir, "一.mp4"), Path.Combine(player.Dir, "二.mp4") };
                files.ToList().ForEach(f => File.WriteAllText(f, ""));
                // Both files are quoted and separated by a space, the way a multi-select file
                // dialog takes several names.
                Ui.FileToOpen = "\"" + string.Join("\" \"", files) + "\"";
                Menu(player, "添加本地视频文件ToolStripMenuItem").PerformClick();
                TreeNode group = player.Tree.Nodes[2];
                Assert.Equal("本地文件", group.Text);
                // A third group for local files is created. Numbering goes on from the two loaded
                // channels, each title is the file name, and each address is the full path.
                Assert.Equal(new[] { "3.一.mp4", "4.二.mp4" }, group.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal(files, group.Nodes.Cast<TreeNode>().Select(n => ((TvItem)n.Tag).Url));
            }
        }

        [Fact]
        public void SearchStepsThroughTheMatches()
        {
            // Four matching channels spread over two groups, so the search has to cross from one
            // group to the next.
            string tvDpl = "DAUMPLAYLIST\n1*file*http://channel.example/a\n1*title*央视一\n1*group*甲\n"
                + "2*file*http://channel.example/b\n2*title*央视二\n2*group*甲\n3*file*http://channel.example/c\n3*title*央视三\n3*group*乙\n"
                + "4*file*http://channel.example/d\n4*title*央视四\n4*group*乙\n";
            using (Player player = new Player(tvDpl))
            {
                SkinTextBox key = Ui.Field<SkinTextBox>(player.Form, "text_name");
                Button search = Ui.Field<Button>(player.Form, "btnSearch");
                key.Text = "央视";
                // Enter in the inner text box starts the search and selects the first match.
                Ui.Raise(key.SkinTxt, "OnKeyUp", new KeyEventArgs(Keys.Return));
                Assert.Equal("1.央视一", player.Tree.SelectedNode.Text);
                search.PerformClick();
                Assert.Equal("2.央视二", player.Tree.SelectedNode.Text);
                search.PerformClick();
                Assert.Equal("3.央视三", player.Tree.SelectedNode.Text);
                search.PerformClick();
                Assert.Equal("4.央视四", player.Tree.SelectedNode.Text);
                // After the last match, the search wraps around to the first.
                search.PerformClick();
                Assert.Equal("1.央视一", player.Tree.SelectedNode.Text);
                // Searching for another key and then the old one is expected to start again at the
                // first match, rather than going on from the selected one to the second.
                key.Text = " ";
                search.PerformClick();
                key.Text = "央视";
                search.PerformClick();
                Assert.Equal("1.央视一", player.Tree.SelectedNode.Text);
            }
        }

        [Fact]
        public void SidePanelHidesAndShows()
        {
            using (Player player = new Player(StartTests.TvDpl))
            {
                Panel side = Ui.Field<Panel>(player.Form, "panel2");
                Button button = Ui.Field<Button>(player.Form, "btn_hide");
                // Hiding is expected to widen panel1 to the form's width less 5 and change the
                // button text.
                button.PerformClick();
                Assert.False(side.Visible);
                Assert.Equal("显示侧边栏", button.Text);
                Assert.Equal(player.Form.Width - 5, Ui.Field<Panel>(player.Form, "panel1").Width);
                // The menu item toggles the same state and brings the side panel back.
                Menu(player, "隐藏侧边栏ToolStripMenuItem").PerformClick();
                Assert.True(side.Visible);
                Assert.Equal("隐藏侧边栏", button.Text);
            }
        }

        [Fact]
        public void ControlBarSetsVolumeMutesSeeksAndPauses()
        {
            // A real video, three folders above the test output, under media; playing it needs
            // libvlc on the system.
            string clip = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../media/clip.mp4"));
            // Putting the clip in place of playname and of 乙台's address makes the program start by
            // playing the clip.
            using (Player player = new Player(StartTests.TvDpl.Replace("playname=http://channel.example/b", "playname=" + clip).Replace("http://channel.example/b", clip)))
            {
                UPlayer vlc = player.Form.GetPlayer();
                CtlForm bar = FrmItNotepad.ControlForm;
                TrackBar volume = Ui.Field<TrackBar>(bar, "bar_volume"), time = Ui.Field<TrackBar>(bar, "bar_time");
                MouseEventArgs up = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                // Waits until more than a second has played, so the player is running before the
                // controls are used.
                Ui.Pump(() => vlc.GetPlayTime() > 1);
                volume.Value = 40;
                // The volume bar applies its value on mouse-up.
                Ui.Raise(volume, "OnMouseUp", up);
                Assert.Equal(40, vlc.GetVolume());
                // A click on the volume icon is expected to drop the volume to 5, and the next
                // click to restore 40.
                Ui.Raise(Ui.Field<PictureBox>(bar, "b_volume"), "OnClick");
                Assert.Equal(5, vlc.GetVolume());
                Ui.Raise(Ui.Field<PictureBox>(bar, "b_volume"), "OnClick");
                Assert.Equal(40, vlc.GetVolume());
                volume.Value = 5;
                Ui.Raise(volume, "OnMouseUp", up);
                // With the bar already at 5, a click on the icon leaves the volume at 5.
                Ui.Raise(Ui.Field<PictureBox>(bar, "b_volume"), "OnClick");
                Assert.Equal(5, vlc.GetVolume());
                // The time bar runs from 0 to 100, so 50 seeks to the middle of the clip; at least
                // 9 seconds are then expected to have played.
                time.Value = 50;
                Ui.Raise(time, "OnMouseUp", up);
                Ui.Pump(() => vlc.GetPlayTime() >= 9);
                // b_stop pauses: it is expected to become disabled, and the play time must stand
                // still over 700 ms.
                Ui.Raise(Ui.Field<PictureBox>(bar, "b_stop"), "OnClick");
                Ui.Pump(() => false.Equals(Ui.Field<PictureBox>(bar, "b_stop").Enabled));
                double paused = vlc.GetPlayTime();
                Stopwatch wait = Stopwatch.StartNew();
                Ui.Pump(() => wait.ElapsedMilliseconds > 700);
                Assert.Equal(paused, vlc.GetPlayTime());
                // b_play resumes, so the play time moves past the paused value.
                Ui.Raise(Ui.Field<PictureBox>(bar, "b_play"), "OnClick");
                Ui.Pump(() => vlc.GetPlayTime() > paused);
                player.Tree.SelectedNode = player.Channel("甲台");
                // Switches to 甲台, a channel fetched through Web rather than a file.
                Menu(player, "播放ToolStripMenuItem").PerformClick();
                // One tick of the bar's timer, called directly, is expected to disable the time
                // bar for this channel.
                Ui.Click(bar, "timer1_Tick");
                Assert.False(time.Enabled);
            }
        }

        [Fact]
        public void TheUpdateCheckAnnouncesANewerVersion()
        {
            using (Player player = new Player(StartTests.TvDpl))
            {
                // Points the static UpdateXml at a file naming the address of the version file.
                FrmItNotepad.UpdateXml = Path.Combine(player.Dir, "update.xml");
                File.WriteAllText(FrmItNotepad.UpdateXml, "<update><url>http://update.example/v.xml</url></update>");
                player.Web.Pages["http://update.example/v.xml"] = "<update><version>1.2</version><download>http://update.example/b.zip</download></update>";
                // Calling the timer handler starts the update check. The newer version 1.2 is
                // expected to be announced in a message box, which Ui's timer answers.
                Ui.Click(player.Form, "timer2_Tick");
                Ui.Pump(() => Ui.Messages.Any());
                Assert.Equal("BelviTro 已发布新版本 v1.2，请到 http://update.example/b.zip 下载。", Ui.Messages.Single());
            }
        }

        [Fact]
        public void TheListIsSavedOnClose()
        {
            using (Player player = new Player(StartTests.TvDpl))
            {
                player.Tree.SelectedNode = player.Channel("甲台");
                Menu(player, "不可用ToolStripMenuItem").PerformClick();
                player.Form.Close();
                // The saved list records the unusable mark of item 1 as played*3.
                Assert.Contains("1*played*3\n", File.ReadAllText(FrmItNotepad.TvDplPath));
            }
        }
    
        [Fact]
        public void AFileGivenAtStartIsOpenedAndNotSavedOver()
        {
            // The build output is copied to a folder whose name has a space, and the list's name
            // has one too, so both paths must reach the program quoted.
            string dir = Path.Combine(Path.GetTempPath(), "belvitro run " + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
            {
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            }
            string list = Path.Combine(dir, "my list.dpl"), text = "DAUMPLAYLIST\n1*file*http://channel.example/given\n1*title*甲台\n";
            File.WriteAllText(list, text);
            using (Web web = new Web())
            {
                web.Pages["http://channel.example/given"] = "stream";
                // The program runs as its own Mono process, with the list as its argument.
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "BelviTro.exe") + "\" \"" + list + "\"") { UseShellExecute = false };
                // This process's DefaultWebProxy doesn't reach another process; Mono takes its
                // default proxy from http_proxy, which points the program at this Web.
                start.EnvironmentVariables["http_proxy"] = web.Address;
                using (Process program = Process.Start(start))
                {
                    // Waits up to 30 seconds until the program has asked for the given list's
                    // channel, which shows the list was opened. Web.Pages is the lock Serve uses
                    // for Asked.
                    Ui.Pump(() => { lock (web.Pages) return web.Asked.Contains("http://channel.example/given"); }, 30000);
                    // The program's window is found by the end of its title and asked to close, as
                    // a window manager would.
                    Ui.CloseWindow("v1.1");
                    Assert.True(program.WaitForExit(15000));
                }
            }
            // The given file must be left as it was, and no tv.dpl may appear beside the program.
            Assert.Equal(text, File.ReadAllText(list));
            Assert.False(File.Exists(Path.Combine(dir, "tv.dpl")));
        }
    }
}
