using System;

namespace BelviTro
{
    partial class EditForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditForm));
            this.text_url = new CCWin.SkinControl.SkinTextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.text_name = new CCWin.SkinControl.SkinTextBox();
            this.groupList = new CCWin.SkinControl.SkinComboBox();
            this.SuspendLayout();
            // 
            // text_url
            // 
            this.text_url.BackColor = System.Drawing.Color.Transparent;
            this.text_url.DownBack = null;
            this.text_url.Icon = null;
            this.text_url.IconIsButton = false;
            this.text_url.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.text_url.IsPasswordChat = '\0';
            this.text_url.IsSystemPasswordChar = false;
            this.text_url.Lines = new string[0];
            this.text_url.Location = new System.Drawing.Point(21, 83);
            this.text_url.Margin = new System.Windows.Forms.Padding(0);
            this.text_url.MaxLength = 32767;
            this.text_url.MinimumSize = new System.Drawing.Size(28, 28);
            this.text_url.MouseBack = null;
            this.text_url.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.text_url.Multiline = false;
            this.text_url.Name = "text_url";
            this.text_url.NormlBack = null;
            this.text_url.Padding = new System.Windows.Forms.Padding(5);
            this.text_url.ReadOnly = false;
            this.text_url.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.text_url.Size = new System.Drawing.Size(577, 28);
            // 
            // 
            // 
            this.text_url.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.text_url.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.text_url.SkinTxt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.text_url.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.text_url.SkinTxt.Name = "BaseText";
            this.text_url.SkinTxt.Size = new System.Drawing.Size(567, 18);
            this.text_url.SkinTxt.TabIndex = 0;
            this.text_url.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.text_url.SkinTxt.WaterText = "视频流地址";
            this.text_url.TabIndex = 0;
            this.text_url.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.text_url.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.text_url.WaterText = "视频流地址";
            this.text_url.WordWrap = true;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.button1.Location = new System.Drawing.Point(533, 122);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(63, 26);
            this.button1.TabIndex = 1;
            this.button1.Text = "保 存";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("华文细黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label1.Location = new System.Drawing.Point(27, 125);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 15);
            this.label1.TabIndex = 2;
            // 
            // text_name
            // 
            this.text_name.BackColor = System.Drawing.Color.Transparent;
            this.text_name.DownBack = null;
            this.text_name.Icon = null;
            this.text_name.IconIsButton = false;
            this.text_name.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.text_name.IsPasswordChat = '\0';
            this.text_name.IsSystemPasswordChar = false;
            this.text_name.Lines = new string[0];
            this.text_name.Location = new System.Drawing.Point(21, 40);
            this.text_name.Margin = new System.Windows.Forms.Padding(0);
            this.text_name.MaxLength = 32767;
            this.text_name.MinimumSize = new System.Drawing.Size(28, 28);
            this.text_name.MouseBack = null;
            this.text_name.MouseState = CCWin.SkinClass.ControlState.Normal;
            this.text_name.Multiline = false;
            this.text_name.Name = "text_name";
            this.text_name.NormlBack = null;
            this.text_name.Padding = new System.Windows.Forms.Padding(5);
            this.text_name.ReadOnly = false;
            this.text_name.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.text_name.Size = new System.Drawing.Size(283, 28);
            // 
            // 
            // 
            this.text_name.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.text_name.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.text_name.SkinTxt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.text_name.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.text_name.SkinTxt.Name = "BaseText";
            this.text_name.SkinTxt.Size = new System.Drawing.Size(273, 18);
            this.text_name.SkinTxt.TabIndex = 0;
            this.text_name.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.text_name.SkinTxt.WaterText = "名称";
            this.text_name.TabIndex = 1;
            this.text_name.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.text_name.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.text_name.WaterText = "名称";
            this.text_name.WordWrap = true;
            // 
            // groupList
            // 
            this.groupList.BaseColor = System.Drawing.Color.Silver;
            this.groupList.BorderColor = System.Drawing.Color.Silver;
            this.groupList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.groupList.Font = new System.Drawing.Font("华文细黑", 11F);
            this.groupList.FormattingEnabled = true;
            this.groupList.IntegralHeight = false;
            this.groupList.ItemHeight = 19;
            this.groupList.Location = new System.Drawing.Point(318, 42);
            this.groupList.Name = "groupList";
            this.groupList.Size = new System.Drawing.Size(278, 25);
            this.groupList.TabIndex = 3;
            this.groupList.WaterText = "";
            this.groupList.TextChanged += new System.EventHandler(this.groupList_TextChanged);
            // 
            // EditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::BelviTro.Properties.Resources.beijing222;
            this.ClientSize = new System.Drawing.Size(616, 161);
            this.Controls.Add(this.groupList);
            this.Controls.Add(this.text_name);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.text_url);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(616, 161);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(616, 161);
            this.Name = "EditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改节目项";
            this.TitleCenter = false;
            this.TitleColor = System.Drawing.Color.WhiteSmoke;
            this.Load += new System.EventHandler(this.EditForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private CCWin.SkinControl.SkinTextBox text_url;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label1;
        private CCWin.SkinControl.SkinTextBox text_name;
        private CCWin.SkinControl.SkinComboBox groupList;
    }
}
