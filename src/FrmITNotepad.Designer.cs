using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using VLCLib;
using BelviTro.ctl;
using YSTools;
using BelviTro.Nets;
using BelviTro.Properties;


namespace BelviTro
{
    partial class FrmItNotepad
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmItNotepad));
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.treeMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.currItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.播放ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.手机上观看ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.设置为默认频道ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.标记不可用ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.可用ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.不可用ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.永久删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除所有不可用节目ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.uPlayer1 = new VLCLib.UPlayer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.text_name = new CCWin.SkinControl.SkinTextBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.btn_hide = new System.Windows.Forms.Button();
            this.time = new System.Windows.Forms.Label();
            this.btn_add = new System.Windows.Forms.Button();
            this.gifBox1 = new CCWin.SkinControl.GifBox();
            this.label1 = new System.Windows.Forms.Label();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.viewMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.currItem2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.全屏播放ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.隐藏侧边栏ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.sysMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.添加节目ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.从DPL文件导入ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.从服务器同步节目ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.添加本地视频文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除所有不可用节目ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.opaqueLayer1 = new BelviTro.ctl.OpaqueLayer();
            this.treeMenu.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.viewMenu.SuspendLayout();
            this.sysMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.treeView1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.treeView1.ContextMenuStrip = this.treeMenu;
            this.treeView1.Font = new System.Drawing.Font("华文细黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView1.ForeColor = System.Drawing.Color.White;
            this.treeView1.FullRowSelect = true;
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.LineColor = System.Drawing.Color.White;
            this.treeView1.Location = new System.Drawing.Point(0, 30);
            this.treeView1.Name = "treeView1";
            this.treeView1.SelectedImageIndex = 1;
            this.treeView1.Size = new System.Drawing.Size(255, 684);
            this.treeView1.TabIndex = 4;
            this.treeView1.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView1_NodeMouseClick);
            this.treeView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeView1_MouseUp);
            // 
            // treeMenu
            // 
            this.treeMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.currItemToolStripMenuItem,
            this.toolStripMenuItem1,
            this.播放ToolStripMenuItem,
            this.编辑ToolStripMenuItem,
            this.手机上观看ToolStripMenuItem,
            this.设置为默认频道ToolStripMenuItem,
            this.标记不可用ToolStripMenuItem,
            this.永久删除ToolStripMenuItem,
            this.删除所有不可用节目ToolStripMenuItem});
            this.treeMenu.Name = "contextMenuStrip1";
            this.treeMenu.Size = new System.Drawing.Size(185, 186);
            // 
            // currItemToolStripMenuItem
            // 
            this.currItemToolStripMenuItem.Enabled = false;
            this.currItemToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("currItemToolStripMenuItem.Image")));
            this.currItemToolStripMenuItem.Name = "currItemToolStripMenuItem";
            this.currItemToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.currItemToolStripMenuItem.Text = "currItem";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(181, 6);
            // 
            // 播放ToolStripMenuItem
            // 
            this.播放ToolStripMenuItem.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.播放ToolStripMenuItem.Image = global::BelviTro.Properties.Resources.play;
            this.播放ToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.播放ToolStripMenuItem.Name = "播放ToolStripMenuItem";
            this.播放ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.播放ToolStripMenuItem.Text = "播放";
            this.播放ToolStripMenuItem.Click += new System.EventHandler(this.播放ToolStripMenuItem_Click);
            // 
            // 编辑ToolStripMenuItem
            // 
            this.编辑ToolStripMenuItem.Image = global::BelviTro.Properties.Resources.tag_blue;
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.编辑ToolStripMenuItem.Text = "编辑";
            this.编辑ToolStripMenuItem.Click += new System.EventHandler(this.编辑ToolStripMenuItem_Click);
            // 
            // 手机上观看ToolStripMenuItem
            // 
            this.手机上观看ToolStripMenuItem.Image = global::BelviTro.Properties.Resources.mobile_phone;
            this.手机上观看ToolStripMenuItem.Name = "手机上观看ToolStripMenuItem";
            this.手机上观看ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.手机上观看ToolStripMenuItem.Text = "手机上观看";
            this.手机上观看ToolStripMenuItem.Click += new System.EventHandler(this.手机上观看ToolStripMenuItem_Click);
            // 
            // 设置为默认频道ToolStripMenuItem
            // 
            this.设置为默认频道ToolStripMenuItem.Image = global::BelviTro.Properties.Resources.favorite_love;
            this.设置为默认频道ToolStripMenuItem.Name = "设置为默认频道ToolStripMenuItem";
            this.设置为默认频道ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.设置为默认频道ToolStripMenuItem.Text = "设置为默认频道";
            this.设置为默认频道ToolStripMenuItem.Click += new System.EventHandler(this.设置为默认频道ToolStripMenuItem_Click);
            // 
            // 标记不可用ToolStripMenuItem
            // 
            this.标记不可用ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.可用ToolStripMenuItem,
            this.不可用ToolStripMenuItem});
            this.标记不可用ToolStripMenuItem.Name = "标记不可用ToolStripMenuItem";
            this.标记不可用ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.标记不可用ToolStripMenuItem.Text = "标记此节目";
            // 
            // 可用ToolStripMenuItem
            // 
            this.可用ToolStripMenuItem.Image = global::BelviTro.Properties.Resources.check;
            this.可用ToolStripMenuItem.Name = "可用ToolStripMenuItem";
            this.可用ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.可用ToolStripMenuItem.Text = "可用";
            this.可用ToolStripMenuItem.Click += new System.EventHandler(this.可用ToolStripMenuItem_Click);
            // 
            // 不可用ToolStripMenuItem
            // 
            this.不可用ToolStripMenuItem.Image = global::BelviTro.Properties.Resources.attention;
            this.不可用ToolStripMenuItem.Name = "不可用ToolStripMenuItem";
            this.不可用ToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.不可用ToolStripMenuItem.Text = "不可用";
            this.不可用ToolStripMenuItem.Click += new System.EventHandler(this.不可用ToolStripMenuItem_Click);
            // 
            // 永久删除ToolStripMenuItem
            // 
            this.永久删除ToolStripMenuItem.Image = global::BelviTro.Properties.Resources.stop_2;
            this.永久删除ToolStripMenuItem.Name = "永久删除ToolStripMenuItem";
            this.永久删除ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.永久删除ToolStripMenuItem.Text = "删除此节目";
            this.永久删除ToolStripMenuItem.Click += new System.EventHandler(this.永久删除ToolStripMenuItem_Click);
            // 
            // 删除所有不可用节目ToolStripMenuItem
            // 
            this.删除所有不可用节目ToolStripMenuItem.Image = global::BelviTro.Properties.Resources.delete_2;
            this.删除所有不可用节目ToolStripMenuItem.Name = "删除所有不可用节目ToolStripMenuItem";
            this.删除所有不可用节目ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.删除所有不可用节目ToolStripMenuItem.Text = "删除所有不可用节目";
            this.删除所有不可用节目ToolStripMenuItem.Click += new System.EventHandler(this.删除所有不可用节目ToolStripMenuItem_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "window.png");
            this.imageList1.Images.SetKeyName(1, "play.png");
            this.imageList1.Images.SetKeyName(2, "star.png");
            this.imageList1.Images.SetKeyName(3, "stop.png");
            this.imageList1.Images.SetKeyName(4, "folder.png");
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.uPlayer1);
            this.panel1.Location = new System.Drawing.Point(2, 38);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(910, 714);
            this.panel1.TabIndex = 6;
            // 
            // uPlayer1
            // 
            this.uPlayer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.uPlayer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uPlayer1.Location = new System.Drawing.Point(0, 0);
            this.uPlayer1.Name = "uPlayer1";
            this.uPlayer1.Size = new System.Drawing.Size(910, 714);
            this.uPlayer1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.btnSearch);
            this.panel2.Controls.Add(this.text_name);
            this.panel2.Controls.Add(this.treeView1);
            this.panel2.Location = new System.Drawing.Point(913, 38);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(255, 714);
            this.panel2.TabIndex = 7;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.BackColor = System.Drawing.Color.Transparent;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.ForeColor = System.Drawing.Color.Lime;
            this.btnSearch.Location = new System.Drawing.Point(207, 3);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(46, 24);
            this.btnSearch.TabIndex = 17;
            this.btnSearch.Text = "搜索";
            this.btnSearch.UseVisualStyleBackColor = false;
            this.btnSearch.Click += new System.EventHandler(this.search_Click);
            // 
            // text_name
            // 
            this.text_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.text_name.BackColor = System.Drawing.Color.Transparent;
            this.text_name.DownBack = null;
            this.text_name.Icon = null;
            this.text_name.IconIsButton = false;
            this.text_name.IconMouseState = CCWin.SkinClass.ControlState.Normal;
            this.text_name.IsPasswordChat = '\0';
            this.text_name.IsSystemPasswordChar = false;
            this.text_name.Lines = new string[0];
            this.text_name.Location = new System.Drawing.Point(2, 1);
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
            this.text_name.Size = new System.Drawing.Size(205, 28);
            // 
            // text_name.SkinTxt
            // 
            this.text_name.SkinTxt.BackColor = System.Drawing.Color.White;
            this.text_name.SkinTxt.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.text_name.SkinTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.text_name.SkinTxt.Font = new System.Drawing.Font("微软雅黑", 9.75F);
            this.text_name.SkinTxt.Location = new System.Drawing.Point(5, 5);
            this.text_name.SkinTxt.Name = "BaseText";
            this.text_name.SkinTxt.Size = new System.Drawing.Size(195, 18);
            this.text_name.SkinTxt.TabIndex = 0;
            this.text_name.SkinTxt.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.text_name.SkinTxt.WaterText = "节目名称搜索";
            this.text_name.TabIndex = 5;
            this.text_name.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.text_name.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.text_name.WaterText = "节目名称搜索";
            this.text_name.WordWrap = true;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // btn_hide
            // 
            this.btn_hide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_hide.BackColor = System.Drawing.Color.Transparent;
            this.btn_hide.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_hide.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.btn_hide.Location = new System.Drawing.Point(912, 8);
            this.btn_hide.Name = "btn_hide";
            this.btn_hide.Size = new System.Drawing.Size(75, 24);
            this.btn_hide.TabIndex = 11;
            this.btn_hide.Text = "隐藏侧边栏";
            this.btn_hide.UseVisualStyleBackColor = false;
            this.btn_hide.Click += new System.EventHandler(this.btn_hide_Click);
            // 
            // time
            // 
            this.time.AutoSize = true;
            this.time.BackColor = System.Drawing.Color.Transparent;
            this.time.Font = new System.Drawing.Font("华文细黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.time.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.time.Location = new System.Drawing.Point(171, 10);
            this.time.Name = "time";
            this.time.Size = new System.Drawing.Size(16, 16);
            this.time.TabIndex = 13;
            this.time.Text = "0";
            // 
            // btn_add
            // 
            this.btn_add.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_add.BackColor = System.Drawing.Color.Transparent;
            this.btn_add.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_add.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(64)))), ((int)(((byte)(0)))));
            this.btn_add.Location = new System.Drawing.Point(995, 8);
            this.btn_add.Name = "btn_add";
            this.btn_add.Size = new System.Drawing.Size(48, 24);
            this.btn_add.TabIndex = 14;
            this.btn_add.Text = "菜单";
            this.btn_add.UseVisualStyleBackColor = false;
            this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
            // 
            // gifBox1
            // 
            this.gifBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gifBox1.BackColor = System.Drawing.Color.Transparent;
            this.gifBox1.BorderColor = System.Drawing.Color.Transparent;
            this.gifBox1.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.gifBox1.Image = global::BelviTro.Properties.Resources.loading1;
            this.gifBox1.Location = new System.Drawing.Point(747, 8);
            this.gifBox1.Name = "gifBox1";
            this.gifBox1.Size = new System.Drawing.Size(158, 23);
            this.gifBox1.TabIndex = 15;
            this.gifBox1.Text = "gifBox1";
            this.gifBox1.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.label1.Font = new System.Drawing.Font("华文细黑", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Gold;
            this.label1.Location = new System.Drawing.Point(24, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 16);
            this.label1.TabIndex = 16;
            this.label1.Text = "★";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // timer2
            // 
            this.timer2.Enabled = true;
            this.timer2.Interval = 5000;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // viewMenu
            // 
            this.viewMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.currItem2ToolStripMenuItem,
            this.toolStripMenuItem2,
            this.全屏播放ToolStripMenuItem,
            this.隐藏侧边栏ToolStripMenuItem});
            this.viewMenu.Name = "contextMenuStrip2";
            this.viewMenu.Size = new System.Drawing.Size(192, 76);
            // 
            // currItem2ToolStripMenuItem
            // 
            this.currItem2ToolStripMenuItem.Enabled = false;
            this.currItem2ToolStripMenuItem.Image = global::BelviTro.Properties.Resources.play;
            this.currItem2ToolStripMenuItem.Name = "currItem2ToolStripMenuItem";
            this.currItem2ToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.currItem2ToolStripMenuItem.Text = "currItem2";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(188, 6);
            // 
            // 全屏播放ToolStripMenuItem
            // 
            this.全屏播放ToolStripMenuItem.Image = global::BelviTro.Properties.Resources.stop;
            this.全屏播放ToolStripMenuItem.Name = "全屏播放ToolStripMenuItem";
            this.全屏播放ToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.全屏播放ToolStripMenuItem.Text = "全屏播放（Esc退出）";
            this.全屏播放ToolStripMenuItem.Click += new System.EventHandler(this.全屏播放ToolStripMenuItem_Click);
            // 
            // 隐藏侧边栏ToolStripMenuItem
            // 
            this.隐藏侧边栏ToolStripMenuItem.Image = global::BelviTro.Properties.Resources.star_2;
            this.隐藏侧边栏ToolStripMenuItem.Name = "隐藏侧边栏ToolStripMenuItem";
            this.隐藏侧边栏ToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
            this.隐藏侧边栏ToolStripMenuItem.Text = "隐藏侧边栏";
            this.隐藏侧边栏ToolStripMenuItem.Click += new System.EventHandler(this.隐藏侧边栏ToolStripMenuItem_Click);
            // 
            // sysMenu
            // 
            this.sysMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.添加节目ToolStripMenuItem,
            this.从DPL文件导入ToolStripMenuItem,
            this.从服务器同步节目ToolStripMenuItem,
            this.添加本地视频文件ToolStripMenuItem,
            this.删除所有不可用节目ToolStripMenuItem1});
            this.sysMenu.Name = "sysMenu";
            this.sysMenu.Size = new System.Drawing.Size(185, 114);
            // 
            // 添加节目ToolStripMenuItem
            // 
            this.添加节目ToolStripMenuItem.Name = "添加节目ToolStripMenuItem";
            this.添加节目ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.添加节目ToolStripMenuItem.Text = "添加节目";
            this.添加节目ToolStripMenuItem.Click += new System.EventHandler(this.添加节目ToolStripMenuItem_Click);
            // 
            // 从DPL文件导入ToolStripMenuItem
            // 
            this.从DPL文件导入ToolStripMenuItem.Name = "从DPL文件导入ToolStripMenuItem";
            this.从DPL文件导入ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.从DPL文件导入ToolStripMenuItem.Text = "从.dpl文件导入";
            this.从DPL文件导入ToolStripMenuItem.Click += new System.EventHandler(this.从DPL文件导入ToolStripMenuItem_Click);
            // 
            // 从服务器同步节目ToolStripMenuItem
            // 
            this.从服务器同步节目ToolStripMenuItem.Name = "从服务器同步节目ToolStripMenuItem";
            this.从服务器同步节目ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.从服务器同步节目ToolStripMenuItem.Text = "从服务器更新节目";
            this.从服务器同步节目ToolStripMenuItem.Click += new System.EventHandler(this.从服务器同步节目ToolStripMenuItem_Click);
            // 
            // 添加本地视频文件ToolStripMenuItem
            // 
            this.添加本地视频文件ToolStripMenuItem.Name = "添加本地视频文件ToolStripMenuItem";
            this.添加本地视频文件ToolStripMenuItem.Size = new System.Drawing.Size(184, 22);
            this.添加本地视频文件ToolStripMenuItem.Text = "添加本地视频文件";
            this.添加本地视频文件ToolStripMenuItem.Click += new System.EventHandler(this.添加本地视频文件ToolStripMenuItem_Click);
            // 
            // 删除所有不可用节目ToolStripMenuItem1
            // 
            this.删除所有不可用节目ToolStripMenuItem1.Name = "删除所有不可用节目ToolStripMenuItem1";
            this.删除所有不可用节目ToolStripMenuItem1.Size = new System.Drawing.Size(184, 22);
            this.删除所有不可用节目ToolStripMenuItem1.Text = "删除所有不可用节目";
            this.删除所有不可用节目ToolStripMenuItem1.Click += new System.EventHandler(this.删除所有不可用节目ToolStripMenuItem_Click);
            // 
            // opaqueLayer1
            // 
            this.opaqueLayer1.Alpha = 1;
            this.opaqueLayer1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(20)))), ((int)(((byte)(20)))));
            this.opaqueLayer1.ContextMenuStrip = this.viewMenu;
            this.opaqueLayer1.Location = new System.Drawing.Point(418, 12);
            this.opaqueLayer1.Name = "opaqueLayer1";
            this.opaqueLayer1.Size = new System.Drawing.Size(54, 20);
            this.opaqueLayer1.TabIndex = 17;
            this.opaqueLayer1.Text = "opaqueLayer1";
            this.opaqueLayer1.TransparentBg = true;
            this.opaqueLayer1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.opaqueLayer1_MouseDoubleClick);
            this.opaqueLayer1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.opaqueLayer1_MouseMove);
            // 
            // FrmItNotepad
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightSlateGray;
            this.BackgroundImage = global::BelviTro.Properties.Resources.beijing222;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(1170, 754);
            this.Controls.Add(this.opaqueLayer1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gifBox1);
            this.Controls.Add(this.btn_add);
            this.Controls.Add(this.time);
            this.Controls.Add(this.btn_hide);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FrmItNotepad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "      隐心网络电视机";
            this.TitleCenter = false;
            this.TitleColor = System.Drawing.Color.WhiteSmoke;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmItNotepad_FormClosing);
            this.Load += new System.EventHandler(this.FrmItNotepad_Load);
            this.SizeChanged += new System.EventHandler(this.FrmItNotepad_SizeChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FrmItNotepad_KeyUp);
            this.treeMenu.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.viewMenu.ResumeLayout(false);
            this.sysMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button btn_hide;
        private System.Windows.Forms.Label time;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ContextMenuStrip treeMenu;
        private System.Windows.Forms.ToolStripMenuItem 设置为默认频道ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 标记不可用ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 播放ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 手机上观看ToolStripMenuItem;
        private System.Windows.Forms.Button btn_add;
        private System.Windows.Forms.ToolStripMenuItem 永久删除ToolStripMenuItem;
        private CCWin.SkinControl.GifBox gifBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除所有不可用节目ToolStripMenuItem;
        private System.Windows.Forms.Button btnSearch;
        private CCWin.SkinControl.SkinTextBox text_name;
        private System.Windows.Forms.Timer timer2;
        private UPlayer uPlayer1;
        private OpaqueLayer opaqueLayer1;
        private System.Windows.Forms.ContextMenuStrip viewMenu;
        private System.Windows.Forms.ToolStripMenuItem 全屏播放ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 隐藏侧边栏ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 可用ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 不可用ToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip sysMenu;
        private System.Windows.Forms.ToolStripMenuItem 添加节目ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除所有不可用节目ToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem 从服务器同步节目ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 从DPL文件导入ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 添加本地视频文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem currItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem currItem2ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    }
}
