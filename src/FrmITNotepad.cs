/*
 * Plays TV channels and local video files. It keeps the channel list in the static TvItems list,
 * shows it as a tree of group nodes with channel nodes whose Tag is the matching TvItem, and plays
 * the selected channel in the embedded player. On load, Form_Init starts the player and calls
 * StartLoadTvList. That reads the local list file, merges the remote list on a pool thread, and
 * hands off to RenderTvList on the UI thread, which starts playback and the background link check
 * CheckItem. Playing, timer1_Tick and the CheckUrl callbacks share _playNode, _checkRun and
 * _silentTicks to mark channels unusable or restore them. The list is saved when the form closes.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using VLCLib;
using BelviTro.ctl;
using System.Runtime.InteropServices;
using YSTools;
using BelviTro.Nets;
using BelviTro.Properties;
using System.Drawing;

namespace BelviTro
{
    public partial class FrmItNotepad : CCWin.Skin_DevExpress
    {
        /// <summary>
        /// Name passed to the UDP service and to the update checker.
        /// </summary>
        public const string AppName = "BelviTro";
        /// <summary>
        /// log4net logger; initialisation, update-check and QR code errors are written here instead
        /// of being shown.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger("LogFileAppender");
        /// <summary>
        /// Appended to the window title in Form_Init and passed as a number to the update checker
        /// and as text to the UDP service.
        /// </summary>
        public const double AppVersion = 1.1;  // 版本
        /// <summary>
        /// Win32 SetParent. SetFullScreen passes IntPtr.Zero to turn the video panel and overlay
        /// into top-level windows, and ExitScreen passes the form handle to attach them again.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);
        /// <summary>
        /// Startup directory with a trailing backslash, so the file names below can be appended
        /// directly.
        /// </summary>
        public static string AppPath = Application.StartupPath + "\\";
        public static string UpdateXml = AppPath + "update.xml";
        /// <summary>
        /// List file that is loaded at start and saved on close. FrmItNotepad_Load replaces it with
        /// a file given on the command line.
        /// </summary>
        public static string TvDplPath = AppPath + "tv.dpl";
        /// <summary>
        /// Master channel list shared by the whole app. Each channel node's Tag references the same
        /// TvItem object, so status changes made through nodes are what gets saved on close. It
        /// stays null until the first StartLoadTvList call loads it.
        /// </summary>
        public static List<TvItem> TvItems;
        /// <summary>
        /// Channel node now playing or highlighted. It is replaced on every Playing call and on
        /// every re-render.
        /// </summary>
        private TreeNode _playNode;
        /// <summary>
        /// _reportedNode is the node whose stall has already been reported. _silentTicks counts
        /// one-second ticks without sound.
        /// </summary>
        private TreeNode _reportedNode = null;
        private int _silentTicks = 0;
        /// <summary>
        /// True while a network channel's availability is still undecided. Playing sets it for
        /// non-file URLs, and a failed CheckUrl or a stall detected in timer1_Tick clears it.
        /// </summary>
        private bool _checkRun = false;
        /// <summary>
        /// Set on close so the CheckItem loop and its callbacks stop touching the tree.
        /// </summary>
        private bool _formClose = false;
        /// <summary>
        /// True between SetFullScreen and ExitScreen. The Escape handlers and the double-click
        /// toggle read it.
        /// </summary>
        private bool _isScreen = false;
        private bool _isExternalRun = false;    // 外部运行(DPL文件或软件注册文件关联后，通过鼠标双击启动)
        private bool _isLocalFile = false;  // 是否本地文件
        /// <summary>
        /// Cleared at the start of each Playing call and set only once that call has started the
        /// player, so it stays false if the player is not initialised or a group node is passed.
        /// </summary>
        private bool _isPlayed = false;
        private string _prevKey = "";   // 搜索key
        private int _prevIndex = 0; // 上次搜索索引
        /// <summary>
        /// Single shared control bar window, created once for the type. opaqueLayer1_MouseMove
        /// shows it and hides it.
        /// </summary>
        public static CtlForm ControlForm = new CtlForm();
        /// <summary>
        /// Counter read by timer2_Tick to decide when to run the update check.
        /// </summary>
        private int _updateTime = 0;

        public FrmItNotepad()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 播放
        /// </summary>
        /// <param name="node"></param>
        private void Playing(TreeNode node)
        {
            // Reset first so an early return below leaves IsPlaying false.
            _isPlayed = false;
            if (!uPlayer1.Inited())
            {
                return;
            }
            // Group nodes carry no TvItem in their Tag and cannot be played.
            if (node.ImageIndex == TvStatus.Parent)
            {
                return;
            }

            // Give the old node back the icon for its stored status before highlighting the new
            // one, so at most one node shows the playing colours.
            if (_playNode != null)
            {
                TvItem tvItem = (TvItem)_playNode.Tag;
                _playNode.ForeColor = Color.White;
                _playNode.BackColor = Color.FromArgb(20, 20, 20);
                _playNode.ImageIndex = tvItem.Status;
            }
            _playNode = node;
            _playNode.ForeColor = Color.Red;
            _playNode.BackColor = Color.Bisque;
            _playNode.ImageIndex = TvStatus.Playing;
            TvItem item = (TvItem)_playNode.Tag;
            // Playback starts before the URL check, so a stream that works but answers the check
            // slowly still plays.
            uPlayer1.Play(item.Url);
            currItem2ToolStripMenuItem.Text = string.Format("《{0}》", item.Title);
            // Reset the stall tracking that timer1_Tick uses, so the new channel gets its own
            // silent-tick count and its own report.
            _reportedNode = null;
            _silentTicks = 0;
            gifBox1.Visible = true;
            _isPlayed = true;
            // Existing local files skip the network check. _checkRun keeps its earlier value and
            // _isLocalFile lets timer1_Tick restore such a node if it was marked unusable.
            if (File.Exists(item.Url))
            {
                _isLocalFile = true;
                return;
            }
            _isLocalFile = false;
            _checkRun = true;
            // The callback arrives off the UI thread, so the tree and dialog work is marshalled
            // with BeginInvoke. A non-blank result counts as reachable and changes nothing. A
            // blank result marks the channel unusable.
            NetUtil.CheckUrl(item.Url, (s) =>
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    if (!string.IsNullOrWhiteSpace(s))
                    {
                        return;
                    }
                    // A channel left before its check failed does not clear the new one's state.
                    if (node == _playNode)
                    {
                        gifBox1.Visible = false;
                        _checkRun = false;
                    }
                    // The channel is marked even if the user has since switched channels, because
                    // the marking goes through the captured node and item rather than through
                    // _playNode.
                    item.Status = TvStatus.Unusable;
                    node.ImageIndex = TvStatus.Unusable;
                    if (!node.Text.EndsWith("(不可用)"))
                    {
                        node.Text = node.Text + "(不可用)";
                    }
                    MessageBox.Show(this, node.Text + " 不可播放，可能服务已关闭.");
                }));
            });
        }
        // 窗体关闭
        private void FrmItNotepad_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Checked by the CheckItem worker loop and its callbacks, so they stop once closing
            // starts.
            _formClose = true;
            // After an external launch, TvDplPath points at the opened file, and skipping the save
            // leaves that file unchanged.
            if (!_isExternalRun)
            {
                NetUtil.SaveConfig(TvItems, TvDplPath);
            }
        }
        // 配置加载的时候
        private void FrmItNotepad_Load(object sender, EventArgs e)
        {
            // Splitting the raw command line on quotes puts the second quoted argument at index 3.
            // For example, "app.exe" "list.dpl" splits into "", app.exe, " ", list.dpl and "". An
            // argument without quotes is not found this way.
            string commandStr = Environment.CommandLine;
            string[] parts = commandStr.Split('\"');
            if (parts.Length > 3)
            {
                string file = parts[3];
                if (File.Exists(file))
                {
                    TvDplPath = file;
                    _isExternalRun = true;
                }
            }
            // Runs after the path check, because Form_Init starts the list load that reads
            // TvDplPath.
            Form_Init();
        }
        // 窗口初始化
        public void Form_Init()
        {
            try
            {
                // Starts the one-second clock and stall check.
                timer1.Start();
                // Tries InitPlayer up to 100 times. The loop stops at the first success, or at
                // once if the player is already initialised. If every attempt fails, Playing later
                // returns without playing.
                for (int i = 100; !uPlayer1.Inited() && i > 0; i--)
                {
                    if (uPlayer1.InitPlayer())
                    {
                        break;
                    }
                }
                // The overlay is placed exactly over the video panel, so double clicks, mouse
                // moves and the viewMenu context menu work over the video area.
                opaqueLayer1.Location = panel1.Location;
                opaqueLayer1.Left = panel1.Left;
                opaqueLayer1.Top = panel1.Top;
                opaqueLayer1.Size = panel1.Size;
                // The control bar is as wide as the video panel and 40 pixels high, with its
                // bottom edge 2 pixels above the form's bottom.
                ControlForm.Size = new Size(panel1.Size.Width, 40);
                ControlForm.Location = new Point(Location.X + 2, Location.Y + Size.Height - ControlForm.Size.Height - 2);
                ControlForm.Visible = false;
                // Escape handlers go on panel1 and every control inside it at this moment, so
                // Escape can leave full screen while the detached panel has focus.
                AddEventKeyUp(panel1);

                text_name.SkinTxt.KeyUp += new KeyEventHandler(SkinTxt_KeyUp);
                treeView1.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(treeView1_NodeMouseDoubleClick);
                Text = Text + "v" + AppVersion;
                // 启动 UDP 服务
                UdpHelper.Instance(this).Start(null, AppName, AppVersion+"");
                // 加载网络数据
                StartLoadTvList(true, false);
            }
            catch (Exception ex)
            {
                Logger.Error("初始化异常", ex);
            }
        }
        /// <summary>
        /// Gives other windows access to the embedded player.
        /// </summary>
        public UPlayer GetPlayer()
        {
            return uPlayer1;
        }

        /// <summary>
        /// Also true before anything has played, because _isLocalFile starts false.
        /// </summary>
        public bool IsNetTv()
        {
            return !_isLocalFile;
        }
        /// <summary>
        /// Replays the current node through Playing, which resets the stall state and runs the URL
        /// check again.
        /// </summary>
        public void ContinuePlay()
        {
            if (_playNode != null)
            {
                Playing(_playNode);
            }
        }

        public bool IsPlaying()
        {
            return _isPlayed;
        }
        /// <summary>
        /// 启动加载网络列表
        /// </summary>
        /// <param name="isFirst">是否启动执行</param>
        /// <param name="update">是否强制更新</param>
        public void StartLoadTvList(bool isFirst, bool update)
        {
            // Loading runs on a pool thread so file and network reads do not block the UI. Only
            // the final RenderTvList call touches the tree, through BeginInvoke.
            ThreadPool.QueueUserWorkItem((a) =>
            {
                // Only the first call loads TvItems from disk. Later calls merge into the list
                // already in memory.
                if (isFirst)
                {
                    TvItems = NetUtil.LoadConfig(TvDplPath);
                }
                string content = NetUtil.ReadNetFile("http://tvlist.example/tv/video.list");
                // The load gives up only when there is neither a saved list nor a remote list.
                // With either one present, rendering goes ahead.
                if (TvItems.Count == 0 && string.IsNullOrWhiteSpace(content))
                {
                    BeginInvoke(new MethodInvoker(() => MessageBox.Show(this, "数据加载异常，请检查网络情况.")));
                    return;
                }
                CompareResult result = NetUtil.IsNew(content, update);
                // Server items are merged when the local list is empty or when IsNew reports new
                // content, and in both cases only when parsed items exist. The update flag is
                // passed to IsNew unchanged.
                if ((TvItems.Count == 0 && result.Items != null) || (result.IsNew && result.Items != null))
                {
                    List<TvItem> its = result.Items;
                    List<TvItem> newItems = new List<TvItem>();
                    bool exists;
                    // Merge keyed by Url. An incoming item whose Url matches one already in
                    // TvItems is dropped. Incoming duplicates of each other are all kept, because
                    // only TvItems is searched.
                    foreach (TvItem tv in its)
                    {
                        exists = false;
                        foreach (TvItem tvT in TvItems)
                        {
                            if (tvT.Url == tv.Url)
                            {
                                exists = true;
                            }
                        }
                        if (!exists)
                        {
                            newItems.Add(tv);
                        }
                    }
                    TvItems.AddRange(newItems);
                    // The raw server text is stored only when a merge happened.
                    NetUtil.SaveServerData(content);
                }
                // Runs whether or not anything was merged, so the tree always reflects TvItems
                // after a load.
                RenderTvList(isFirst);
            });
        }
        /// <summary>
        /// 渲染节目表
        /// </summary>
        /// <param name="isFirst"></param>
        public void RenderTvList(bool isFirst)
        {
            // These locals are captured by the lambda and filled on the UI thread. After the loop,
            // parentNode holds the group of the last item.
            TreeNode children;
            TreeNode parentNode = null;
            TreeNode defNode = null;
            Dictionary<string, TreeNode> pNodes = new Dictionary<string, TreeNode>();
            // Rebuilds the whole tree on the UI thread, so it is safe to call from the
            // StartLoadTvList pool thread.
            treeView1.BeginInvoke(new MethodInvoker(() =>
            {
                // A re-render gives the playing channel a new node, found by its item.
                TvItem playItem = _playNode == null ? null : (TvItem)_playNode.Tag;
                treeView1.Nodes.Clear();
                int index = 1;
                foreach (TvItem it in TvItems)
                {
                    // Blank groups are rewritten on the item itself, so the default group name is
                    // also saved with the list.
                    if (string.IsNullOrWhiteSpace(it.Group))
                    {
                        it.Group = "默认分组";
                    }
                    // The dictionary maps group name to group node, so items that share a group
                    // join one node, and groups appear in the order they are first seen.
                    if (pNodes.ContainsKey(it.Group))
                    {
                        parentNode = pNodes[it.Group];
                    }
                    else
                    {
                        parentNode = new TreeNode()
                        {
                            Text = it.Group,
                            ImageIndex = TvStatus.Parent,
                            SelectedImageIndex = TvStatus.Parent
                        };
                        pNodes[it.Group] = parentNode;
                        treeView1.Nodes.Add(parentNode);
                    }
                    // The number prefix counts across all groups from 1 in TvItems order, not
                    // within each group.
                    children = new TreeNode()
                    {
                        Text = index + "." + it.Title + (it.Status == TvStatus.Unusable ? "(不可用)" : ""),
                        Name = "tv" + index,
                        ImageIndex = it.Status,
                        SelectedImageIndex = it.Status,
                        Tag = it
                    };
                    parentNode.Nodes.Add(children);
                    // Default Play List: only the first default counts
                    if (defNode == null && it.IsDef == true)
                    {
                        defNode = children;
                    }
                    else if (defNode != null && it.IsDef == true)
                    {
                        it.IsDef = false;
                    }
                    // Matched by reference against the item captured before Clear, because the old
                    // playing node was discarded with the rest of the tree.
                    if (it == playItem)
                    {
                        _playNode = children;
                    }
                    index++;
                }
                // With nothing playing before, the default channel is chosen. If there is no
                // default either, the search below runs.
                if (playItem == null)
                {
                    _playNode = defNode;
                }
                if (_playNode == null)
                {
                    // 选择第一个节目
                    foreach (TreeNode node in treeView1.Nodes.Cast<TreeNode>().SelectMany(group => group.Nodes.Cast<TreeNode>()))
                    {
                        // Picks the first channel, in group order, whose icon index is below
                        // TvStatus.Unusable.
                        if (node.ImageIndex < TvStatus.Unusable)
                        {
                            _playNode = node;
                            break;
                        }
                    }
                }
                // 设定播放列表并播放
                if (_playNode != null)
                {
                    treeView1.SelectedNode = _playNode;
                    _playNode.ForeColor = Color.Red;
                    _playNode.BackColor = Color.Bisque;
                    _playNode.ImageIndex = TvStatus.Playing;
                    // Only the first render starts playback and the background link check. Later
                    // renders only restore the highlight.
                    if (isFirst)
                    {
                        Playing(_playNode);
                        CheckItem();
                    }
                }
                if (parentNode != null)
                {
                    // Only the group of the last item is expanded.
                    parentNode.ExpandAll();
                }
            }));
        }
        /// <summary>
        /// 检查系统更新
        /// </summary>
        private void CheckUpdate()
        {
            // Runs on the UI thread, because the updater is given Program.Tvform as its parent
            // form.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                try
                {
                    YSSoftUpdater.SetParentForm(Program.Tvform);
                    YSSoftUpdater.StartCheckUpdate(UpdateXml, AppName, AppVersion, false);
                    // A pool thread polls every 200 ms until the updater reports that the check
                    // has ended. Nothing is done afterwards.
                    ThreadPool.QueueUserWorkItem((a) =>
                    {
                        while (YSSoftUpdater.CheckUpdateEnd() != true)
                        {
                            Thread.Sleep(200);
                        }
                    });
                }
                catch (Exception ex)
                {
                    Logger.Error("检查更新异常", ex);
                }
            }));
        }

        /// <summary>
        /// 新增条目
        /// </summary>
        /// <param name="item"></param>
        public void NewTvItem(TvItem item)
        {
            // The node text uses item.Index rather than the tree position. SelectedImageIndex is
            // not set, so the tree's default applies.
            TreeNode node = new TreeNode(item.Index + "." + item.Title)
            {
                ImageIndex = TvStatus.Normal,
                Tag = item
            };
            bool addSucess = false;
            // 循环分组
            foreach (TreeNode tree in treeView1.Nodes)
            {
                if (tree.Text == item.Group)
                {
                    tree.Nodes.Add(node);
                    addSucess = true;
                    break;
                }
            }
            if (addSucess) return;
            // 新增分组
            TreeNode treeNew = new TreeNode()
            {
                Text = item.Group,
                ImageIndex = TvStatus.Parent,
                SelectedImageIndex = TvStatus.Parent
            };
            treeView1.Nodes.Add(treeNew);
            treeNew.Nodes.Add(node);
            treeNew.ExpandAll();
            treeView1.SelectedNode = node;
        }
        /// <summary>
        /// 编辑条目更新节目单
        /// </summary>
        /// <param name="node"></param>
        /// <param name="item"></param>
        public void FreshTvItem(TreeNode node, TvItem item, string oldGroup)
        {
            // The new text is the bare title, without the number prefix or unusable suffix that
            // RenderTvList adds.
            node.Tag = item;
            node.Text = item.Title;
            if (oldGroup == item.Group)
            {
                return;
            }
            // 循环分组
            foreach (TreeNode tree in treeView1.Nodes)
            {
                if (tree.Text == item.Group)
                {
                    node.Remove();
                    tree.Nodes.Add(node);
                    break;
                }
            }
        }
        /// <summary>
        /// 检查链接可用性
        /// </summary>
        private void CheckItem()
        {
            // The channel nodes are gathered on the calling UI thread, and the worker below checks
            // that fixed snapshot.
            List<TreeNode> nodes = new List<TreeNode>();
            foreach (TreeNode tree in treeView1.Nodes)
            {
                foreach (TreeNode node in tree.Nodes)
                {
                    nodes.Add(node);
                }
            }
            // Checks one URL at a time, from the last channel to the first. toRun marks a check in
            // flight, and each 20 ms pass while it is pending adds 1 to cur. Once cur passes 300,
            // about 6 seconds, the next node is taken even if the callback has not returned.
            ThreadPool.QueueUserWorkItem((a) =>
            {
                int index = nodes.Count - 1;
                int cur = 0;
                bool toRun = false;
                while (!_formClose && index >= 0)
                {
                    try
                    {
                        if (!toRun || cur > 300)
                        {
                            cur = 0;
                            TreeNode node;
                            try
                            {
                                // The index is decremented before the node is used, so a failed
                                // read or a skipped node still moves the loop forward.
                                node = nodes[index--];
                            }
                            catch (Exception)
                            {
                                continue;
                            }
                            if (node.ImageIndex == TvStatus.Parent)
                            {
                                continue;
                            }
                            TvItem tvItem = ((TvItem)node.Tag);
                            // Channels already marked unusable are not checked again here.
                            if (tvItem.Status == TvStatus.Unusable)
                            {
                                continue;
                            }
                            toRun = true;
                            cur++;
                            NetUtil.CheckUrl(tvItem.Url, (s) =>
                            {
                                if (_formClose == true)
                                {
                                    return;
                                }
                                treeView1.BeginInvoke(new MethodInvoker(() =>
                                {
                                    try
                                    {
                                        // A blank result marks the channel unusable. A non-blank
                                        // result restores only channels that are neither Normal
                                        // nor Default, so a Default channel keeps its status.
                                        if (string.IsNullOrWhiteSpace(s))
                                        {
                                            tvItem.Status = TvStatus.Unusable;
                                            node.ImageIndex = TvStatus.Unusable;
                                            if (!node.Text.EndsWith("(不可用)"))
                                            {
                                                node.Text = node.Text + "(不可用)";
                                            }
                                        }
                                        else if (tvItem.Status != TvStatus.Normal && tvItem.Status != TvStatus.Default)
                                        {
                                            tvItem.Status = TvStatus.Normal;
                                            // A node that recovers keeps the playing icon if it is
                                            // the current channel. A default channel stays default.
                                            node.ImageIndex = node == _playNode ? TvStatus.Playing : TvStatus.Normal;
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    // Set inside the UI callback so the worker starts the next
                                    // check only after this result has been applied.
                                    toRun = false;
                                }));
                            });
                        }
                        else
                        {
                            cur++;
                        }
                        Thread.Sleep(20);
                    }
                    catch (Exception)
                    {
                        toRun = false;
                    }
                }
            });
        }
        // Tree 节目列表双击播放
        private void treeView1_NodeMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Acts on the selected node rather than the event's node. A click on the channel
            // already playing does not restart it.
            TreeNode node = treeView1.SelectedNode;
            if (node == null)
            {
                return;
            }
            if (node.ImageIndex == TvStatus.Parent)
            {
                return;
            }
            if (node == _playNode)
            {
                return;
            }
            Playing(node);
        }
        // 设置侧边栏的隐藏和显示
        private void btn_hide_Click(object sender, EventArgs e)
        {
            SetRightPanel();
        }
        /// <summary>
        /// 添加窗口按键弹起事件（对特殊的窗口控件无效，需单独处理）
        /// </summary>
        /// <param name="control"></param>
        private void AddEventKeyUp(Control control)
        {
            // Attaches the Escape handler to the control and to each of its children, recursively.
            // Controls added afterwards do not get it.
            if (control == null)
            {
                return;
            }
            control.KeyUp += new KeyEventHandler(control_KeyUp);
            // 添加子控件事件
            foreach (Control childrenControl in control.Controls)
            {
                AddEventKeyUp(childrenControl);
            }
        }
        // 窗口按键弹起
        private void control_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Escape)
            {
                return;
            }
            if (_isScreen)
            {
                ExitScreen();
            }
        }
        /// <summary>
        /// 倒转右侧面板显示
        /// </summary>
        public void SetRightPanel()
        {
            // With the sidebar hidden, the video panel takes the form width minus 5. With it
            // shown, panel2's width is also subtracted; with the designer's 255, that is Width
            // minus 260.
            if (panel2.Visible)
            {
                panel2.Visible = false;
                btn_hide.Text = "显示侧边栏";
                隐藏侧边栏ToolStripMenuItem.Text = "显示侧边栏";
                panel1.Width = Width - 5;
            }
            else
            {
                panel2.Visible = true;
                btn_hide.Text = "隐藏侧边栏";
                隐藏侧边栏ToolStripMenuItem.Text = "隐藏侧边栏";
                panel1.Width = Width - panel2.Width - 5;
            }
            // The overlay follows the panel's new size and is brought to front so it stays above
            // the video and keeps receiving mouse input.
            opaqueLayer1.Size = panel1.Size;
            opaqueLayer1.BringToFront();
        }

        /// <summary>
        /// 设置全屏
        /// </summary>
        public void SetFullScreen()
        {
            // The panel is sized to the primary screen's full bounds. Focus comes before detaching
            // so Escape reaches the panel's KeyUp handlers.
            panel1.Left = 0;
            panel1.Top = 0;
            panel1.Width = Screen.PrimaryScreen.Bounds.Width;
            panel1.Height = Screen.PrimaryScreen.Bounds.Height;
            panel1.Focus();
            // A null parent makes the panel a top-level window, so it can cover the screen outside
            // the form. The overlay is detached and hidden, so double clicks on it have no effect
            // until ExitScreen.
            SetParent(panel1.Handle, IntPtr.Zero);
            SetParent(opaqueLayer1.Handle, IntPtr.Zero);
            opaqueLayer1.Visible = false;
            _isScreen = true;
        }
        /// <summary>
        /// 退出全屏
        /// </summary>
        public void ExitScreen()
        {
            // The panel is attached to the form again. The sidebar is always shown on exit,
            // whatever its state was before full screen.
            SetParent(panel1.Handle, Handle);
            panel2.Visible = true;
            btn_hide.Text = "隐藏侧边栏";
            隐藏侧边栏ToolStripMenuItem.Text = "隐藏侧边栏";
            panel1.Left = 2;
            panel1.Top = 38;
            panel1.Width = Width - panel2.Width - 5;
            // The height leaves 40 pixels for the top bar. The overlay is attached again and
            // realigned afterwards, so it covers the panel's restored bounds.
            panel1.Height = Height - 40;
            SetParent(opaqueLayer1.Handle, Handle);
            opaqueLayer1.Visible = true;
            opaqueLayer1.Location = panel1.Location;
            opaqueLayer1.Left = panel1.Left;
            opaqueLayer1.Top = panel1.Top;
            opaqueLayer1.Size = panel1.Size;
            _isScreen = false;
        }
        // 窗口按键弹起
        private void FrmItNotepad_KeyUp(object sender, KeyEventArgs e)
        {
            // Handles Escape pressed on the form itself. control_KeyUp covers the video panel and
            // its children.
            if (e.KeyCode != Keys.Escape || !_isScreen)
            {
                return;
            }
            ExitScreen();
        }
        /// <summary>
        /// 时间任务（开始节目检查，显示时间）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Clock shown in the top bar, for example 2000-01-31 13:05:09.
            time.Text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            // timer1 ticks once a second. While a URL check is pending and the player reports
            // volume -1, _silentTicks counts ticks. On the sixth such tick (_silentTicks > 5),
            // the channel is marked unusable.
            if (_checkRun && uPlayer1.GetVolume() == -1)
            {
                _silentTicks++;
                // _reportedNode holds the node already reported, so the message is shown only
                // once per Playing call.
                if (_reportedNode != null || _silentTicks <= 5)
                {
                    return;
                }
                // This point is reached only on the sixth consecutive silent tick with no report
                // made yet. The check is ended by clearing _checkRun.
                gifBox1.Visible = false;
                _reportedNode = _playNode;
                _checkRun = false;
                TreeNode node = treeView1.SelectedNode;
                // The node is marked only if the playing node is still selected. The message names
                // the playing node either way.
                if (node != null && node == _playNode)
                {
                    TvItem item = ((TvItem)node.Tag);
                    item.Status = TvStatus.Unusable;
                    node.ImageIndex = TvStatus.Unusable;
                    if (!node.Text.EndsWith("(不可用)"))
                    {
                        node.Text = node.Text + "(不可用)";
                    }
                }
                MessageBox.Show(this, _playNode.Text + " 不可播放，可能服务已关闭.");
                return;
            }
            // 对已经恢复的节目进行恢复
            gifBox1.Visible = false;
            // A network channel whose check failed or stalled (_checkRun cleared) stays marked.
            if (_playNode == null || (!_checkRun && !_isLocalFile))
            {
                return;
            }
            // Runs on every such tick. A playing item marked Unusable, for example by CheckItem,
            // goes back to Normal while the check is still pending or while a local file plays.
            TvItem tvItem = ((TvItem)_playNode.Tag);
            if (tvItem.Status != TvStatus.Unusable)
            {
                return;
            }
            tvItem.Status = TvStatus.Normal;
            _playNode.ImageIndex = TvStatus.Playing;
            if (_playNode.Text.EndsWith("(不可用)"))
            {
                _playNode.Text = _playNode.Text.Replace("(不可用)", "");
            }
        }
        // tree的点击事件，主要用来处理右键
        private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if(e.Button != MouseButtons.Right)
            {
                return;
            }
            // Right-clicking a channel selects it, so the treeMenu commands act on that node.
            treeView1.SelectedNode = e.Node;
        }
        // tree鼠标抬起事件（处理右键菜单）
        private void treeView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            // Group nodes and empty space hide the menu. For a channel, each pair of items is
            // checked or enabled to match its state: for example, an Unusable channel has 可用
            // enabled and 不可用 checked.
            TreeNode node = treeView1.SelectedNode;
            if (node == null || node.ImageIndex == TvStatus.Parent) {
                treeMenu.Visible = false;
                return;
            }
            TvItem item = ((TvItem)node.Tag);
            currItemToolStripMenuItem.Text = string.Format("《{0}》", item.Title);
            可用ToolStripMenuItem.Checked = item.Status != TvStatus.Unusable;
            可用ToolStripMenuItem.Enabled = item.Status == TvStatus.Unusable;
            不可用ToolStripMenuItem.Checked = item.Status == TvStatus.Unusable;
            不可用ToolStripMenuItem.Enabled = item.Status != TvStatus.Unusable;
            播放ToolStripMenuItem.Checked = node == _playNode;
            播放ToolStripMenuItem.Enabled = node != _playNode;
            设置为默认频道ToolStripMenuItem.Checked = item.Status == TvStatus.Default;
            设置为默认频道ToolStripMenuItem.Enabled = item.Status != TvStatus.Default;
        }
        // 播放
        private void 播放ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            // Same guards as the double-click handler.
            if(node !=null && node != _playNode && node.ImageIndex != TvStatus.Parent)
            {
                Playing(node);
            }            
        }
        // 设置默认播放
        private void 设置为默认频道ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            if (node == null || node.ImageIndex == TvStatus.Parent)
            {
                return;
            }
            TvItem item;
            // 取消其他
            foreach (TreeNode tree in treeView1.Nodes)
            {
                foreach (TreeNode child in tree.Nodes)
                {
                    item = (TvItem)child.Tag;
                    item.IsDef = false;
                    if (item.Status == TvStatus.Default)
                    {
                        item.Status = TvStatus.Normal;
                        child.ImageIndex = child == _playNode ? TvStatus.Playing : TvStatus.Normal;
                    }
                }
            }
            item = (TvItem)node.Tag;
            item.IsDef = true;
            item.Status = TvStatus.Default;
            // The playing channel keeps its playing icon, and its Default status shows again once
            // another channel plays.
            node.ImageIndex = node == _playNode ? TvStatus.Playing : TvStatus.Default;
        }
        // 手机上观看ToolStripMenuItem 节目
        private void 手机上观看ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            // Excludes nodes whose icon index is TvStatus.Unusable or higher.
            if (node == null || node.ImageIndex >= TvStatus.Unusable)
            {
                return;
            }
            try
            {
                TvItem item = (TvItem)node.Tag;
                if (File.Exists(item.Url))
                {
                    MessageBox.Show(this, "本地视频不支持手机观看");
                    return;
                }
                // The escaped stream URL is sent to a remote service with a 300 timeout. A blank
                // reply ends the action quietly. Any other reply is passed to QrcodeForm, which is
                // placed 310 pixels in from the main form's right edge and 220 below its top.
                string shortUrl = YSHttpHelper.Get("http://api.ft12.com/api.php?url=" + Uri.EscapeDataString(item.Url), Encoding.UTF8, 300, "", null, "", true, null, false);
                if (string.IsNullOrWhiteSpace(shortUrl))
                {
                    return;
                }
                QrcodeForm frm = new QrcodeForm(shortUrl);
                frm.Show(this);
                Point p = Location;
                frm.Location = new Point(p.X + Size.Width - 310, p.Y + 220);
            }
            catch (Exception ex)
            {
                Logger.Error("打开手机上观看二维码异常：", ex);
            }
        }

        private void btn_add_Click(object sender, EventArgs e)
        {
            // Shows the menu directly below the button, in form coordinates.
            sysMenu.Show(this, new Point(btn_add.Location.X, btn_add.Location.Y + btn_add.Size.Height));
        }
        /// <summary>
        /// 节目删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 永久删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            if (node == null || node.ImageIndex == TvStatus.Parent)
            {
                return;
            }
            DialogResult dr = MessageBox.Show("有些节目可能只是暂时性无法观看，您确定要永久删除吗？",
                "删除节目", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dr != DialogResult.Yes)
            {
                return;
            }
            // Removed from TvItems and from the tree. The change reaches the list file only when
            // it is saved on close.
            TvItems.Remove((TvItem)node.Tag);
            node.Remove();
        }

        /// <summary>
        /// 关于
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void label1_Click(object sender, EventArgs e)
        {
            AboutForm newFrm = new AboutForm();
            newFrm.Show(this);
            Point p = Location;
            // Centres a window of width 205. With a form width of 1170, it sits 482 pixels from
            // the form's left edge, 100 pixels above its vertical middle.
            newFrm.Location = new Point(p.X + (Size.Width - 205) / 2, p.Y + (Size.Height / 2 - 100));
        }

        /// <summary>
        /// 节目管理->节目编辑
        /// </summary>
        private void 编辑ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            if(node == null || node.ImageIndex == TvStatus.Parent)
            {
                return;
            }
            // EditForm receives the node itself. FreshTvItem is the method here that applies an
            // edited item to a node.
            EditForm newFrm = new EditForm(node);
            newFrm.Show(this);
            Point p = Location;
            newFrm.Location = new Point(p.X + (Size.Width - 616) / 2, p.Y + (Size.Height / 2 - 50));
        }
        /// <summary>
        /// 节目管理->清空不可播放节目
        /// </summary>
        private void 删除所有不可用节目ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Walks each group from its last child to its first, so removing a node does not shift
            // the positions still to be visited. Groups left empty remain in the tree.
            foreach (TreeNode tree in treeView1.Nodes)
            {
                for (int i= tree.Nodes.Count - 1; i >=0 ; i--)
                {
                    var node = tree.Nodes[i];
                    var item = (TvItem)node.Tag;
                    if (item.Status == TvStatus.Unusable)
                    {
                        node.Remove();
                        TvItems.Remove(item);
                    }
                }
            }
        }
        // SkinTxt_KeyUp
        private void SkinTxt_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }
            // Enter in the search box searches exactly like the button.
            search_Click(null, null);
        }

        /// <summary>
        /// 更新程序计时器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timer2_Tick(object sender, EventArgs e)
        {
            // The check runs only when _updateTime is a multiple of 5000 and a network is
            // available. _updateTime starts at 0, so the first tick with network access runs it,
            // and the counter is then incremented.
            if (_updateTime % 5000 != 0 || !YSWebNet.hasNet())
            {
                return;
            }
            _updateTime += 1;
            CheckUpdate();
        }
        // 双击可以全屏播放
        private void opaqueLayer1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicking the video toggles full screen.
            if (_isScreen)
            {
                ExitScreen();
                return;
            }
            SetFullScreen();
        }

        private void 全屏播放ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (_isScreen)
            {
                ExitScreen();
                return;
            }
            SetFullScreen();
        }

        private void FrmItNotepad_SizeChanged(object sender, EventArgs e)
        {
            // The overlay follows panel1 whenever the form is resized.
            opaqueLayer1.Location = panel1.Location;
            opaqueLayer1.Left = panel1.Left;
            opaqueLayer1.Top = panel1.Top;
            opaqueLayer1.Size = panel1.Size;
        }

        private void 隐藏侧边栏ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetRightPanel();
        }

        private void 添加节目ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AddForm newFrm = new AddForm();
            newFrm.Show(this);
            Point p = Location;
            newFrm.Location = new Point(p.X + (Size.Width - 616) / 2, p.Y + (Size.Height / 2 - 50));
        }

        private void 从服务器同步节目ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Merges from the server without reloading the file, forces the check through IsNew's
            // update flag, and re-renders without restarting playback.
            StartLoadTvList(false, true);
        }

        // 导入数据文件
        private void 从DPL文件导入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog()
            {
                Multiselect = false,
                Title = "选择.dpl文件",
                CheckFileExists = true,
                Filter = "dpl|*.dpl"
            };
            DialogResult result = fileDialog.ShowDialog();
            if (result != DialogResult.OK)
            {
                return;
            }
            string file = fileDialog.FileName;
            if (string.IsNullOrWhiteSpace(file))
            {
                return;
            }
            // The file content is parsed with the same parser as server data and merged by Url in
            // the same way as StartLoadTvList, so entries whose Url already exists are skipped.
            string content = YSFile.readFileToString(file, false, "1");
            if (string.IsNullOrWhiteSpace(content))
            {
                return;
            }
            List<TvItem> tvItems = NetUtil.ParseTvList(content);
            List<TvItem> newItems = new List<TvItem>();
            bool exists;
            foreach (TvItem tv in tvItems)
            {
                exists = false;
                foreach (TvItem tvT in TvItems)
                {
                    if (tvT.Url == tv.Url)
                    {
                        exists = true;
                    }
                }
                if (!exists)
                {
                    newItems.Add(tv);
                }
            }
            TvItems.AddRange(newItems);
            // Re-renders without restarting playback. The imported entries are saved with the list
            // on close.
            RenderTvList(false);
        }
        // 节目搜索
        private void search_Click(object sender, EventArgs e)
        {
            string key = text_name.Text;
            if (string.IsNullOrWhiteSpace(key))
            {
                // A blank key resets the search memory, so the next real search starts from the
                // top.
                _prevKey = key;
                return;
            }

            int pos = -1;
            foreach (TreeNode tree in treeView1.Nodes)
            {
                for (int i = 0; i < tree.Nodes.Count; i++)
                {
                    var node = tree.Nodes[i];
                    pos++;
                    // Repeating the same key continues after the last hit. pos counts the channels
                    // of all groups in list order, and positions up to _prevIndex are skipped.
                    if (_prevKey == key && _prevIndex >= pos)
                    {
                        continue;
                    }
                    if (node.Text.Contains(key))
                    {
                        treeView1.SelectedNode = node;
                        _prevIndex = pos;
                        _prevKey = key;
                        treeView1.Focus();
                        return;
                    }
                    _prevKey = key;
                }
            }
            // After the last match the search starts again from the top.
            if (_prevIndex >= 0)
            {
                // Setting -1 lets the recursive call scan every position. For example, if "CCTV"
                // last matched position 3 and nothing matches after it, the recursion finds the
                // first match again. If nothing matches at all, _prevIndex is already -1 on the
                // second pass and the recursion stops.
                _prevIndex = -1;
                search_Click(sender, e);
            }
        }
        // 添加本地视频
        private void 添加本地视频文件ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog()
            {
                Multiselect = true,
                Title = "选择视频文件（支持多个）",
                CheckFileExists = true,
                Filter = "All|*.avi;*.wmv;*.mp4;*.mkv;*.rmvb;*.mov;*.3gp;*.vob;*.mpeg" +
                 "|*.avi|*.avi|*.wmv|*.wmv|*.mp4|*.mp4|*.mkv|*.mkv|*.rmvb|*.rmvb|*.mov|*.mov|*.3gp|*.3gp|*.vob|*.vob|*.mpeg|*.mpeg"
            };
            DialogResult result = fileDialog.ShowDialog();
            if (result != DialogResult.OK)
            {
                return;
            }
            // Each file becomes a channel in the local files group, with its full path as Url.
            // Playing recognises such items through File.Exists and skips the network check.
            string[] files = fileDialog.FileNames;
            if (files == null || files.Length <= 0)
            {
                return;
            }
            foreach (string filePath in files)
            {
                FileInfo fi = new FileInfo(filePath);
                // Index is the list count before adding, plus 1. With 10 items, the new one gets
                // 11.
                TvItem item = new TvItem()
                {
                    Url = fi.FullName,
                    Title = fi.Name,
                    Index = TvItems.Count + 1,
                    IsDef = false,
                    Group = "本地文件"
                };
                TvItems.Add(item);
                NewTvItem(item);
            }
            treeView1.Focus();
        }

        private void 不可用ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            if (node == null || node.ImageIndex == TvStatus.Parent)
            {
                return;
            }
            TvItem tvItem = ((TvItem)node.Tag);
            // Unlike the other marking paths, this one also sets SelectedImageIndex, so the icon
            // stays the same while the node is selected.
            tvItem.Status = TvStatus.Unusable;
            node.ImageIndex = TvStatus.Unusable;
            node.SelectedImageIndex = TvStatus.Unusable;
            if (!node.Text.EndsWith("(不可用)"))
            {
                node.Text = node.Text + "(不可用)";
            }
        }

        private void 可用ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TreeNode node = treeView1.SelectedNode;
            // The playing channel is excluded, because setting the Normal icon would replace its
            // playing icon. timer1_Tick restores a playing channel instead.
            if (node == null || node.ImageIndex == TvStatus.Parent || node == _playNode)
            {
                return;
            }
            TvItem tvItem = ((TvItem)node.Tag);
            tvItem.Status = TvStatus.Normal;
            node.ImageIndex = TvStatus.Normal;
            node.SelectedImageIndex = TvStatus.Normal;
            if (node.Text.EndsWith("(不可用)"))
            {
                // Replace removes every occurrence of the suffix, not only the one at the end.
                node.Text = node.Text.Replace("(不可用)", "");
            }
        }
        // opaqueLayer的鼠标移动事件
        private void opaqueLayer1_MouseMove(object sender, MouseEventArgs e)
        {
            // The control bar appears when the pointer is within 50 pixels of the overlay's bottom
            // edge. With a 714-pixel overlay, that means Y above 664. Moving higher hides the bar.
            // It is resized and repositioned on every move, so it follows form moves and sidebar
            // changes.
            if (e.Y > opaqueLayer1.Size.Height - 50)
            {
                ControlForm.Size = new Size(panel1.Size.Width, 40);
                ControlForm.Location = new Point(Location.X + 2, Location.Y + Size.Height - ControlForm.Size.Height - 2);
                if (ControlForm.Visible == false)
                {
                    ControlForm.Show(this);
                }
            }
            else
            {
                ControlForm.Hide();
            }
        }
    }
}
