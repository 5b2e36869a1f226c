// Stand-in for the CCWin skin library (no registry serves it): SkinTextBox, a panel hosting its
// inner text box SkinTxt, to which the text settings go.
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    public class SkinTextBox : Control
    {
        public SkinTextBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SkinTxt = new WaterTextBox();
            Controls.Add(SkinTxt);
        }

        public WaterTextBox SkinTxt { get; private set; }

        public Image DownBack { get; set; }

        public Image MouseBack { get; set; }

        public Image NormlBack { get; set; }

        public Image Icon { get; set; }

        public bool IconIsButton { get; set; }

        public ControlState IconMouseState { get; set; }

        public ControlState MouseState { get; set; }

        public string WaterText { get { return SkinTxt.WaterText; } set { SkinTxt.WaterText = value; } }

        public Color WaterColor { get { return SkinTxt.WaterColor; } set { SkinTxt.WaterColor = value; } }

        public override string Text { get { return SkinTxt.Text; } set { SkinTxt.Text = value; } }

        public string[] Lines { get { return SkinTxt.Lines; } set { SkinTxt.Lines = value; } }

        public int MaxLength { get { return SkinTxt.MaxLength; } set { SkinTxt.MaxLength = value; } }

        public bool Multiline { get { return SkinTxt.Multiline; } set { SkinTxt.Multiline = value; } }

        public bool ReadOnly { get { return SkinTxt.ReadOnly; } set { SkinTxt.ReadOnly = value; } }

        public ScrollBars ScrollBars { get { return SkinTxt.ScrollBars; } set { SkinTxt.ScrollBars = value; } }

        public HorizontalAlignment TextAlign { get { return SkinTxt.TextAlign; } set { SkinTxt.TextAlign = value; } }

        public bool WordWrap { get { return SkinTxt.WordWrap; } set { SkinTxt.WordWrap = value; } }

        public char IsPasswordChat { get { return SkinTxt.PasswordChar; } set { SkinTxt.PasswordChar = value; } }

        public bool IsSystemPasswordChar { get { return SkinTxt.UseSystemPasswordChar; } set { SkinTxt.UseSystemPasswordChar = value; } }
    }

    /// <summary>
    /// WaterText and WaterColor are only stored here; this stub never draws the watermark text in
    /// an empty box, unlike CCWin's watermark box, which shows it there.
    /// </summary>
    public class WaterTextBox : TextBox
    {
        public string WaterText { get; set; }

        public Color WaterColor { get; set; }
    }
}
