using System.Windows.Forms;

namespace BelviTro
{
    /// <summary>
    /// 添加节目：EditForm 的布局和规则，用于新节目。
    /// </summary>
    public class AddForm : EditForm
    {
        public AddForm() : base(new TreeNode { Tag = new TvItem() })
        {
            Text = "添加节目";
        }

        /// <summary>
        /// The checked item joins the list and is shown in its group.
        /// </summary>
        protected override void SaveItem(TreeNode node, TvItem item, string oldGroup)
        {
            item.Index = FrmItNotepad.TvItems.Count + 1;
            FrmItNotepad.TvItems.Add(item);
            Program.Tvform.NewTvItem(item);
        }
    }
}
