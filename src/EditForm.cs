/*
 * A dialog that edits one entry, the TvItem held in a tree node's Tag; the file also declares the
 * entry and status types. On load it fills the fields from the item and offers each distinct group
 * found in FrmItNotepad.TvItems. The group "本地文件" is kept for addresses that exist as files on
 * disk. Load, typing in the address box and editing the group each switch to it, or away to
 * "默认分组". Saving first checks the address through NetUtil.CheckUrl and only then writes the item
 * and passes it to SaveItem.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinControl;

namespace BelviTro
{
    public partial class EditForm : Skin_DevExpress
    {
        private TreeNode _node;
        private TvItem _tvItem;
        private string _oldGroup;

        /// <summary>
        /// The node must carry a TvItem in its Tag; it is read in Load, not here.
        /// </summary>
        public EditForm(TreeNode node)
        {
            _node = node;
            InitializeComponent();
        }

        private void EditForm_Load(object sender, EventArgs e)
        {
            _tvItem = (TvItem)_node.Tag;
            _oldGroup = _tvItem.Group;
            text_name.Text = _tvItem.Title;
            text_url.Text = _tvItem.Url;
            text_url.SkinTxt.KeyUp += SkinTxt_KeyUp;
            // Used as a set so each group name is added once, in first-seen order.
            Dictionary<string, string> dict=new Dictionary<string, string>();
            foreach (var item in FrmItNotepad.TvItems)
            {
                if (!dict.ContainsKey(item.Group))
                {
                    groupList.Items.Add(item.Group);
                    dict[item.Group] = item.Group;
                }
            }
            // An existing local path overrides the stored group for display, and this replaced
            // _oldGroup is what gets passed on save.
            if (System.IO.File.Exists(_tvItem.Url))
            {
                _oldGroup = "本地文件";
            }
            groupList.Text = _oldGroup;
        }

        private void SkinTxt_KeyUp(object sender, KeyEventArgs e)
        {
            var url = text_url.Text;
            if (System.IO.File.Exists(url))
            {
                groupList.Text = "本地文件";
            }
            else
            {
                if (groupList.Text == "本地文件")
                {
                    groupList.Text = "默认分组";
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            var name = text_name.Text;
            var url = text_url.Text;
            if (!string.IsNullOrWhiteSpace(name) && !string.IsNullOrWhiteSpace(url))
            {
                var groupName = groupList.Text;
                if (string.IsNullOrWhiteSpace(groupName))
                {
                    groupName = "默认分组";
                }
                button1.Enabled = false;
                label1.Text = "等待检查是否有效...";
                // A non-empty string from the check means the address is valid. The callback
                // switches to the UI thread with BeginInvoke before touching controls. The button
                // stays disabled until then, so the check cannot be started twice.
                NetUtil.CheckUrl(url, s =>
                {
                    // Closing the form before the check returns cancels the edit.
                    if (IsDisposed)
                    {
                        return;
                    }
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        button1.Enabled = true;
                        if (!string.IsNullOrWhiteSpace(s))
                        {
                            _tvItem.Url = url;
                            _tvItem.Title = name;
                            // IsDef is cleared on every successful edit.
                            _tvItem.IsDef = false;
                            _tvItem.Group = groupName;


                            SaveItem(_node, _tvItem, _oldGroup);

                            Close();
                        }
                        else
                        {
                            label1.Text = "此地址无效";
                        }
                    }));
                });
            }
            else
            {
                label1.Text = "请输入名称和地址";
            }
        }

        /// <summary>
        /// Shows the checked item in the list: the edited node is refreshed in place.
        /// </summary>
        protected virtual void SaveItem(TreeNode node, TvItem item, string oldGroup)
        {
            Program.Tvform.FreshTvItem(node, item, oldGroup);
        }

        /// <summary>
        /// Rejects "本地文件" when the typed address is not an existing file; with an empty address the
        /// chosen group is left alone.
        /// </summary>
        private void groupList_TextChanged(object sender, EventArgs e)
        {
            var url = text_url.Text;
            string groupName = groupList.Text;
            if (groupName == "本地文件" && !string.IsNullOrWhiteSpace(url) && !System.IO.File.Exists(url))
            {
                groupList.Text = "默认分组";
            }


        }
    }

    /// <summary>
    /// ToString returns Title, which is what list controls display for an item.
    /// </summary>
    public class TvItem
    {
        public int Index { get; set; }
        public string Url { get; set; }
        public string Title { get; set; }

        public string Group { get; set; }

        public bool IsDef { get; set; }

        public int Status { get; set; }

        public override string ToString()
        {
            return Title;
        }
    }

    public class CompareResult
    {
        public bool IsNew { get; set; }
        public List<TvItem> Items { get; set; }
    }

    public class TvStatus
    {
        public static int Normal = 0;
        public static int Playing = 1;
        public static int Default = 2;
        public static int Unusable = 3;
        public static int Parent = 4;
    }
}
