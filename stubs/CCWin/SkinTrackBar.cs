// Stand-in for the CCWin skin library (no registry serves it): SkinTrackBar, a TrackBar running
// from 0 to 100, with the style settings that the designer sets.
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public class SkinTrackBar : TrackBar
    {
        public SkinTrackBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Maximum = 100;
        }

        public Image Bar { get; set; }

        public Image Track { get; set; }

        public HSLTrackBarStyle BarStyle { get; set; }

        public Color BaseColor { get; set; }
    }

    public enum HSLTrackBarStyle
    {
        NoBack
    }
}
