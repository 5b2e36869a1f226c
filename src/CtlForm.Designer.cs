using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinControl;
using BelviTro.ctl;

namespace BelviTro
{
    partial class CtlForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private SkinTrackBar bar_volume;
        private PictureBox b_play;
        private PictureBox b_volume;
        private PictureBox b_stop;
        private SkinTrackBar bar_time;
        private Timer timer1;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlForm));
            this.bar_volume = new CCWin.SkinControl.SkinTrackBar();
            this.bar_time = new CCWin.SkinControl.SkinTrackBar();
            this.b_stop = new System.Windows.Forms.PictureBox();
            this.b_volume = new System.Windows.Forms.PictureBox();
            this.b_play = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bar_volume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar_time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.b_stop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.b_volume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.b_play)).BeginInit();
            this.SuspendLayout();
            // 
            // bar_volume
            // 
            this.bar_volume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bar_volume.AutoSize = false;
            this.bar_volume.BackColor = System.Drawing.Color.Transparent;
            this.bar_volume.Bar = null;
            this.bar_volume.BarStyle = CCWin.SkinControl.HSLTrackBarStyle.NoBack;
            this.bar_volume.BaseColor = System.Drawing.SystemColors.ActiveCaption;
            this.bar_volume.Location = new System.Drawing.Point(611, 7);
            this.bar_volume.Minimum = 5;
            this.bar_volume.Name = "bar_volume";
            this.bar_volume.Size = new System.Drawing.Size(106, 24);
            this.bar_volume.TabIndex = 0;
            this.bar_volume.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.bar_volume.Track = null;
            this.bar_volume.Value = 5;
            this.bar_volume.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bar_volume_MouseDown);
            this.bar_volume.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bar_volume_MouseUp);
            // 
            // bar_time
            // 
            this.bar_time.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bar_time.AutoSize = false;
            this.bar_time.BackColor = System.Drawing.Color.Transparent;
            this.bar_time.Bar = null;
            this.bar_time.BarStyle = CCWin.SkinControl.HSLTrackBarStyle.NoBack;
            this.bar_time.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.bar_time.Location = new System.Drawing.Point(71, 7);
            this.bar_time.Name = "bar_time";
            this.bar_time.Size = new System.Drawing.Size(492, 24);
            this.bar_time.TabIndex = 4;
            this.bar_time.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.bar_time.Track = null;
            this.bar_time.MouseDown += new System.Windows.Forms.MouseEventHandler(this.bar_time_MouseDown);
            this.bar_time.MouseUp += new System.Windows.Forms.MouseEventHandler(this.bar_time_MouseUp);
            // 
            // b_stop
            // 
            this.b_stop.BackgroundImage = global::BelviTro.Properties.Resources.pause;
            this.b_stop.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_stop.Location = new System.Drawing.Point(38, 7);
            this.b_stop.Name = "b_stop";
            this.b_stop.Size = new System.Drawing.Size(25, 25);
            this.b_stop.TabIndex = 3;
            this.b_stop.TabStop = false;
            this.b_stop.Click += new System.EventHandler(this.b_stop_Click);
            this.b_stop.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.b_stop.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // b_volume
            // 
            this.b_volume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.b_volume.BackgroundImage = global::BelviTro.Properties.Resources.audio_24;
            this.b_volume.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_volume.Location = new System.Drawing.Point(578, 7);
            this.b_volume.Name = "b_volume";
            this.b_volume.Size = new System.Drawing.Size(25, 25);
            this.b_volume.TabIndex = 2;
            this.b_volume.TabStop = false;
            this.b_volume.Click += new System.EventHandler(this.b_volume_Click);
            this.b_volume.MouseLeave += new System.EventHandler(this.b_volume_MouseLeave);
            this.b_volume.MouseHover += new System.EventHandler(this.b_volume_MouseHover);
            // 
            // b_play
            // 
            this.b_play.BackgroundImage = global::BelviTro.Properties.Resources.play1;
            this.b_play.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.b_play.Location = new System.Drawing.Point(9, 7);
            this.b_play.Name = "b_play";
            this.b_play.Size = new System.Drawing.Size(25, 25);
            this.b_play.TabIndex = 1;
            this.b_play.TabStop = false;
            this.b_play.Click += new System.EventHandler(this.b_play_Click);
            this.b_play.MouseLeave += new System.EventHandler(this.button_MouseLeave);
            this.b_play.MouseHover += new System.EventHandler(this.button_MouseHover);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // CtlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.ClientSize = new System.Drawing.Size(729, 40);
            this.Controls.Add(this.bar_time);
            this.Controls.Add(this.b_stop);
            this.Controls.Add(this.b_volume);
            this.Controls.Add(this.b_play);
            this.Controls.Add(this.bar_volume);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CtlForm";
            this.ShowInTaskbar = false;
            this.Text = "控制器";
            this.TopMost = true;
            this.MouseLeave += new System.EventHandler(this.CtlForm_MouseLeave);
            ((System.ComponentModel.ISupportInitialize)(this.bar_volume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar_time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.b_stop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.b_volume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.b_play)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion



    }

}
