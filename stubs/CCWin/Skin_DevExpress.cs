// Stand-in for the CCWin skin library (no registry serves it): Skin_DevExpress, the skinned form
// that the program's windows derive from, here a plain Form holding the title settings.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin
{
    public class Skin_DevExpress : Form
    {
        public bool TitleCenter { get; set; }

        public Color TitleColor { get; set; }
    }
}

namespace CCWin.SkinClass
{
    public enum ControlState
    {
        Normal
    }
}
