// Stand-in for the CCWin skin library (no registry serves it): SkinComboBox, a ComboBox that draws
// its own items, as the designer's DrawMode.OwnerDrawFixed asks.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public class SkinComboBox : ComboBox
    {
        public Color BaseColor { get; set; }

        public Color BorderColor { get; set; }

        public string WaterText { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            base.OnDrawItem(e);
        }
    }
}
