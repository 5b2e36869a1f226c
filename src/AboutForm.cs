/*
 * A small fixed window that shows FrmItNotepad's AppName and AppVersion as white text centred on a
 * slate-grey background.
 */
using System.Drawing;
using System.Windows.Forms;
using CCWin;

namespace BelviTro
{
    /// <summary>
    /// 关于：程序名称和版本。
    /// </summary>
    public class AboutForm : Skin_DevExpress
    {
        public AboutForm()
        {
            Label label = new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                ForeColor = Color.WhiteSmoke,
                Text = FrmItNotepad.AppName + " v" + FrmItNotepad.AppVersion
            };
            Controls.Add(label);
            BackColor = Color.LightSlateGray;
            Size = new Size(205, 120);
            // A fixed tool window can't be resized by the user, so the 205 by 120 size set above
            // holds.
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            Text = "关于";
        }
    }
}
