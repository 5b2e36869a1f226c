// Stand-in for the CCWin skin library (no registry serves it): GifBox, a control that shows its
// Image, animated.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    public class GifBox : Control
    {
        private Image _image;

        public GifBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.UserPaint |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color BorderColor { get; set; }

        public Image Image
        {
            get { return _image; }
            set
            {
                if (_image != null)
                {
                    ImageAnimator.StopAnimate(_image, OnFrameChanged);
                }
                _image = value;
                if (_image != null)
                {
                    ImageAnimator.Animate(_image, OnFrameChanged);
                }
                Invalidate();
            }
        }

        private void OnFrameChanged(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_image != null)
            {
                ImageAnimator.UpdateFrames(_image);
                e.Graphics.DrawImage(_image, 0, 0, _image.Width, _image.Height);
            }
        }
    }
}
