/*
 * A control that paints its whole area in its BackColor to cover whatever lies beneath it, by
 * default with alpha 250 out of 255. The opaque style stops the normal background paint and the
 * extended style lets windows underneath show through, so only the translucent fill is drawn.
 * Changing TransparentBg or Alpha repaints at once.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BelviTro.ctl
{
    [ToolboxBitmap(typeof(OpaqueLayer))]
    public class OpaqueLayer : Control
    {
        private bool _transparentBg = true;
        private int _alpha;
        private readonly Container _components = new Container();

        public OpaqueLayer() : this(250)
        {
        }

        public OpaqueLayer(int alpha)
        {
            // Opaque makes WinForms skip the background paint, which would otherwise hide what is
            // behind the layer.
            SetStyle(ControlStyles.Opaque, true);
            CreateControl();
            _alpha = alpha;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_components != null)
                {
                    _components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Pen pen;
            SolidBrush brush;
            if (_transparentBg)
            {
                // Color.FromArgb throws if _alpha is outside 0 to 255, and the Alpha setter takes
                // any int.
                Color color = Color.FromArgb(_alpha, BackColor);
                pen = new Pen(color, 0);
                brush = new SolidBrush(color);
            }
            else
            {
                pen = new Pen(BackColor, 0);
                brush = new SolidBrush(BackColor);
            }
            base.OnPaint(e);
            float width, height;
            width = this.Size.Width;
            height = this.Size.Height;
            e.Graphics.DrawRectangle(pen, 0, 0, width, height);
            e.Graphics.FillRectangle(brush, 0, 0, width, height);
            // A new pen and brush are made on every paint, so they are freed here.
            pen.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// 重绘Control.CreateParams属性实现窗体透明,重写父窗体CreateParams方法来引入新的扩展样式
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // 0x20 is WS_EX_TRANSPARENT, which lets windows below paint first.
                cp.ExStyle = cp.ExStyle | 0x20;
                return cp;
            }
        }

        [Description("是否使用透明,默认为True"), Category("OpaqueLayer")]
        public bool TransparentBg
        {
            get { return _transparentBg; }
            set { _transparentBg = value; Invalidate(); }
        }

        [Description("设置透明度"), Category("OpaqueLayer")]
        public int Alpha
        {
            get { return _alpha; }
            set { _alpha = value; Invalidate(); }
        }
    }
}
