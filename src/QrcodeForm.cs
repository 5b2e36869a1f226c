/*
 * Dialog that shows a QR code for the string passed to its constructor. On Load, Create builds an
 * image URL for an external QR service with that string in the query, and the PictureBox loads the
 * image from it. The rest is designer layout and disposal.
 */
using CCWin;
using CCWin.SkinControl;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
namespace BelviTro
{
    public class QrcodeForm : Skin_DevExpress

    {
        private string _dwz;
        private IContainer components;
        private PictureBox pictureBox1;
        private Label label1;
        private bool tip = true;
        public QrcodeForm(string dwz)
        {
            this._dwz = dwz;
            this.InitializeComponent();

        }
        private void QrcodeForm_Load(object sender, EventArgs e)
        {
            this.Create();
        }
        public void Create()
        {
            // The string is appended to the query as given, with no URL encoding.
            string url = "http://qr.liantu.com/api.php?text=" + _dwz;
            ThreadPool.QueueUserWorkItem(delegate(object obj)
            {
                // The work item only marshals back to the UI thread, because the PictureBox must
                // be changed on the thread that owns it.
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.pictureBox1.ImageLocation = url;


                }));
            });
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(QrcodeForm));
            this.pictureBox1 = new PictureBox();
            this.label1 = new Label();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            this.SuspendLayout();
            this.pictureBox1.Location = new Point(5, 55);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(300, 300);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.Yellow;
            this.label1.Location = new Point(7, 34);
            this.label1.Name = "label1";
            this.label1.Size = new Size(197, 12);
            this.label1.TabIndex = 6;
            this.label1.Text = "请保证手机与电脑在同一WIFI下访问";
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = Properties.Resources.beijing222;
            this.BackgroundImageLayout = ImageLayout.Center;
            this.ClientSize = new Size(310, 360);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MaximumSize = new Size(310, 360);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(310, 360);
            this.Name = "QrcodeForm";
            this.Text = "使用微信或者QQ浏览器扫描进行观看";
            this.TitleCenter = false;
            this.TitleColor = Color.WhiteSmoke;
            this.Load += new EventHandler(this.QrcodeForm_Load);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
