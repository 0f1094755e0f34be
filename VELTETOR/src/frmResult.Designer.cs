namespace VELTETOR
{
    partial class FrmResult
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmResult));
            this.tvView = new System.Windows.Forms.TreeView();
            this.LvImage = new System.Windows.Forms.ImageList(this.components);
            this.lvInfo = new System.Windows.Forms.ListView();
            this.conLvStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsChakan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsPingpu = new System.Windows.Forms.ToolStripMenuItem();
            this.tsTuBiao = new System.Windows.Forms.ToolStripMenuItem();
            this.tsLiebiao = new System.Windows.Forms.ToolStripMenuItem();
            this.tsXianxi = new System.Windows.Forms.ToolStripMenuItem();
            this.标题ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.LargeImage = new System.Windows.Forms.ImageList(this.components);
            this.LvItemStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TsDaKaiItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AttrTSMeItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MianMenu = new System.Windows.Forms.MenuStrip();
            this.文件FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.outTsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TsViewStrip = new System.Windows.Forms.ToolStripMenuItem();
            this.TsMePingpu = new System.Windows.Forms.ToolStripMenuItem();
            this.TsMeTubiao = new System.Windows.Forms.ToolStripMenuItem();
            this.TsMeList = new System.Windows.Forms.ToolStripMenuItem();
            this.TsMeDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.TsMeTitle = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.columnStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conLvStrip.SuspendLayout();
            this.LvItemStrip.SuspendLayout();
            this.MianMenu.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tvView
            // 
            this.tvView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvView.HideSelection = false;
            this.tvView.ImageIndex = 0;
            this.tvView.ImageList = this.LvImage;
            this.tvView.Location = new System.Drawing.Point(0, 0);
            this.tvView.Name = "tvView";
            this.tvView.SelectedImageIndex = 0;
            this.tvView.ShowNodeToolTips = true;
            this.tvView.Size = new System.Drawing.Size(228, 363);
            this.tvView.TabIndex = 0;
            this.tvView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.tvView_MouseClick);
            this.tvView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvView_AfterSelect);
            // 
            // LvImage
            // 
            this.LvImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LvImage.ImageStream")));
            this.LvImage.TransparentColor = System.Drawing.Color.Transparent;
            this.LvImage.Images.SetKeyName(0, "folder.png");
            this.LvImage.Images.SetKeyName(1, "dwg.ico");
            // 
            // lvInfo
            // 
            this.lvInfo.ContextMenuStrip = this.conLvStrip;
            this.lvInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvInfo.FullRowSelect = true;
            this.lvInfo.HideSelection = false;
            this.lvInfo.LargeImageList = this.LargeImage;
            this.lvInfo.Location = new System.Drawing.Point(0, 0);
            this.lvInfo.Name = "lvInfo";
            this.lvInfo.ShowItemToolTips = true;
            this.lvInfo.Size = new System.Drawing.Size(546, 363);
            this.lvInfo.SmallImageList = this.LvImage;
            this.lvInfo.TabIndex = 1;
            this.lvInfo.UseCompatibleStateImageBehavior = false;
            this.lvInfo.View = System.Windows.Forms.View.Details;
            this.lvInfo.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvInfo_MouseDoubleClick);
            this.lvInfo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvInfo_MouseClick);
            // 
            // conLvStrip
            // 
            this.conLvStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsChakan});
            this.conLvStrip.Name = "conLvStrip";
            this.conLvStrip.Size = new System.Drawing.Size(113, 26);
            this.conLvStrip.Opening += new System.ComponentModel.CancelEventHandler(this.conLvStrip_Opening);
            // 
            // tsChakan
            // 
            this.tsChakan.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsPingpu,
            this.tsTuBiao,
            this.tsLiebiao,
            this.tsXianxi,
            this.标题ToolStripMenuItem});
            this.tsChakan.Name = "tsChakan";
            this.tsChakan.Size = new System.Drawing.Size(112, 22);
            this.tsChakan.Text = "查看(&V)";
            // 
            // tsPingpu
            // 
            this.tsPingpu.Name = "tsPingpu";
            this.tsPingpu.ShowShortcutKeys = false;
            this.tsPingpu.Size = new System.Drawing.Size(118, 22);
            this.tsPingpu.Tag = "LargeImage";
            this.tsPingpu.Text = "平铺";
            this.tsPingpu.Click += new System.EventHandler(this.tsPingpu_Click);
            // 
            // tsTuBiao
            // 
            this.tsTuBiao.Name = "tsTuBiao";
            this.tsTuBiao.Size = new System.Drawing.Size(118, 22);
            this.tsTuBiao.Tag = "SmallImage";
            this.tsTuBiao.Text = "图标";
            this.tsTuBiao.Click += new System.EventHandler(this.tsPingpu_Click);
            // 
            // tsLiebiao
            // 
            this.tsLiebiao.Name = "tsLiebiao";
            this.tsLiebiao.Size = new System.Drawing.Size(118, 22);
            this.tsLiebiao.Tag = "List";
            this.tsLiebiao.Text = "列表";
            this.tsLiebiao.Click += new System.EventHandler(this.tsPingpu_Click);
            // 
            // tsXianxi
            // 
            this.tsXianxi.Name = "tsXianxi";
            this.tsXianxi.Size = new System.Drawing.Size(118, 22);
            this.tsXianxi.Tag = "Detail";
            this.tsXianxi.Text = "详细信息";
            this.tsXianxi.Click += new System.EventHandler(this.tsPingpu_Click);
            // 
            // 标题ToolStripMenuItem
            // 
            this.标题ToolStripMenuItem.Name = "标题ToolStripMenuItem";
            this.标题ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.标题ToolStripMenuItem.Tag = "Title";
            this.标题ToolStripMenuItem.Text = "标题";
            this.标题ToolStripMenuItem.Click += new System.EventHandler(this.tsPingpu_Click);
            // 
            // LargeImage
            // 
            this.LargeImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("LargeImage.ImageStream")));
            this.LargeImage.TransparentColor = System.Drawing.Color.Transparent;
            this.LargeImage.Images.SetKeyName(0, "folder.png");
            this.LargeImage.Images.SetKeyName(1, "dwg.ico");
            // 
            // LvItemStrip
            // 
            this.LvItemStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsDaKaiItem,
            this.AttrTSMeItem});
            this.LvItemStrip.Name = "LvItemStrip";
            this.LvItemStrip.Size = new System.Drawing.Size(113, 48);
            // 
            // TsDaKaiItem
            // 
            this.TsDaKaiItem.Name = "TsDaKaiItem";
            this.TsDaKaiItem.Size = new System.Drawing.Size(112, 22);
            this.TsDaKaiItem.Tag = "OpenEntity";
            this.TsDaKaiItem.Text = "打开(&O)";
            this.TsDaKaiItem.Click += new System.EventHandler(this.TsDaKaiItem_Click);
            // 
            // AttrTSMeItem
            // 
            this.AttrTSMeItem.Name = "AttrTSMeItem";
            this.AttrTSMeItem.Size = new System.Drawing.Size(112, 22);
            this.AttrTSMeItem.Tag = "Attribute";
            this.AttrTSMeItem.Text = "属性(&R)";
            this.AttrTSMeItem.Click += new System.EventHandler(this.TsDaKaiItem_Click);
            // 
            // MianMenu
            // 
            this.MianMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件FToolStripMenuItem,
            this.TsViewStrip});
            this.MianMenu.Location = new System.Drawing.Point(0, 0);
            this.MianMenu.Name = "MianMenu";
            this.MianMenu.Size = new System.Drawing.Size(778, 24);
            this.MianMenu.TabIndex = 7;
            this.MianMenu.Text = "主菜单";
            // 
            // 文件FToolStripMenuItem
            // 
            this.文件FToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.outTsMenuItem});
            this.文件FToolStripMenuItem.Name = "文件FToolStripMenuItem";
            this.文件FToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.文件FToolStripMenuItem.Text = "文件(&F)";
            // 
            // outTsMenuItem
            // 
            this.outTsMenuItem.Name = "outTsMenuItem";
            this.outTsMenuItem.Size = new System.Drawing.Size(152, 22);
            this.outTsMenuItem.Tag = "OutXML";
            this.outTsMenuItem.Text = "导出(&O)";
            this.outTsMenuItem.Click += new System.EventHandler(this.TsDaKaiItem_Click);
            // 
            // TsViewStrip
            // 
            this.TsViewStrip.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TsMePingpu,
            this.TsMeTubiao,
            this.TsMeList,
            this.TsMeDetail,
            this.TsMeTitle});
            this.TsViewStrip.Name = "TsViewStrip";
            this.TsViewStrip.Size = new System.Drawing.Size(59, 20);
            this.TsViewStrip.Text = "视图(&V)";
            // 
            // TsMePingpu
            // 
            this.TsMePingpu.Name = "TsMePingpu";
            this.TsMePingpu.Size = new System.Drawing.Size(152, 22);
            this.TsMePingpu.Tag = "LargeImage";
            this.TsMePingpu.Text = "平铺(&P)";
            this.TsMePingpu.Click += new System.EventHandler(this.tsPingpu_Click);
            // 
            // TsMeTubiao
            // 
            this.TsMeTubiao.Name = "TsMeTubiao";
            this.TsMeTubiao.Size = new System.Drawing.Size(152, 22);
            this.TsMeTubiao.Tag = "SmallImage";
            this.TsMeTubiao.Text = "图标(&T)";
            this.TsMeTubiao.Click += new System.EventHandler(this.tsPingpu_Click);
            // 
            // TsMeList
            // 
            this.TsMeList.Name = "TsMeList";
            this.TsMeList.Size = new System.Drawing.Size(152, 22);
            this.TsMeList.Tag = "List";
            this.TsMeList.Text = "列表(&L)";
            this.TsMeList.Click += new System.EventHandler(this.tsPingpu_Click);
            // 
            // TsMeDetail
            // 
            this.TsMeDetail.Checked = true;
            this.TsMeDetail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.TsMeDetail.Name = "TsMeDetail";
            this.TsMeDetail.Size = new System.Drawing.Size(152, 22);
            this.TsMeDetail.Tag = "Detail";
            this.TsMeDetail.Text = "详细信息(&D)";
            this.TsMeDetail.Click += new System.EventHandler(this.tsPingpu_Click);
            // 
            // TsMeTitle
            // 
            this.TsMeTitle.Name = "TsMeTitle";
            this.TsMeTitle.Size = new System.Drawing.Size(152, 22);
            this.TsMeTitle.Tag = "Title";
            this.TsMeTitle.Text = "标题(&B)";
            this.TsMeTitle.Click += new System.EventHandler(this.tsPingpu_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvView);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.lvInfo);
            this.splitContainer1.Size = new System.Drawing.Size(778, 363);
            this.splitContainer1.SplitterDistance = 228;
            this.splitContainer1.TabIndex = 8;
            // 
            // columnStrip
            // 
            this.columnStrip.Name = "columnStrip";
            this.columnStrip.Size = new System.Drawing.Size(61, 4);
            // 
            // FrmResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(778, 387);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.MianMenu);
            this.MainMenuStrip = this.MianMenu;
            this.Name = "FrmResult";
            this.Text = "FrmResult";
            this.Load += new System.EventHandler(this.FrmResult_Load);
            this.conLvStrip.ResumeLayout(false);
            this.LvItemStrip.ResumeLayout(false);
            this.MianMenu.ResumeLayout(false);
            this.MianMenu.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TreeView tvView;
        private System.Windows.Forms.ListView lvInfo;
        private System.Windows.Forms.ImageList LvImage;
        private System.Windows.Forms.ImageList LargeImage;
        private System.Windows.Forms.ContextMenuStrip conLvStrip;
        private System.Windows.Forms.ToolStripMenuItem tsChakan;
        private System.Windows.Forms.ToolStripMenuItem tsPingpu;
        private System.Windows.Forms.ToolStripMenuItem tsTuBiao;
        private System.Windows.Forms.ToolStripMenuItem tsLiebiao;
        private System.Windows.Forms.ToolStripMenuItem tsXianxi;
        private System.Windows.Forms.ContextMenuStrip LvItemStrip;
        private System.Windows.Forms.ToolStripMenuItem TsDaKaiItem;
        private System.Windows.Forms.ToolStripMenuItem AttrTSMeItem;
        private System.Windows.Forms.ToolStripMenuItem 标题ToolStripMenuItem;
        private System.Windows.Forms.MenuStrip MianMenu;
        private System.Windows.Forms.ToolStripMenuItem 文件FToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem outTsMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripMenuItem TsViewStrip;
        private System.Windows.Forms.ToolStripMenuItem TsMePingpu;
        private System.Windows.Forms.ToolStripMenuItem TsMeTubiao;
        private System.Windows.Forms.ToolStripMenuItem TsMeList;
        private System.Windows.Forms.ToolStripMenuItem TsMeDetail;
        private System.Windows.Forms.ToolStripMenuItem TsMeTitle;
        private System.Windows.Forms.ContextMenuStrip columnStrip;
    }
}
