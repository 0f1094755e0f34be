namespace VELTETOR
{
    partial class CadtoolsAssiant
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsSave = new System.Windows.Forms.ToolStripButton();
            this.tsTuQian = new System.Windows.Forms.ToolStripButton();
            this.tsMakeTemplate = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.TvFrames = new System.Windows.Forms.TreeView();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.LbTuQian = new System.Windows.Forms.ListBox();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsSave,
            this.tsTuQian,
            this.tsMakeTemplate});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(914, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsSave
            // 
            this.tsSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsSave.Name = "tsSave";
            this.tsSave.Size = new System.Drawing.Size(72, 22);
            this.tsSave.Text = "保存框定义";
            this.tsSave.Click += new System.EventHandler(this.tsSave_Click);
            // 
            // tsTuQian
            // 
            this.tsTuQian.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsTuQian.Name = "tsTuQian";
            this.tsTuQian.Size = new System.Drawing.Size(60, 22);
            this.tsTuQian.Text = "图签管理";
            this.tsTuQian.Click += new System.EventHandler(this.tsTuQian_Click);
            // 
            // tsMakeTemplate
            // 
            this.tsMakeTemplate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsMakeTemplate.Name = "tsMakeTemplate";
            this.tsMakeTemplate.Size = new System.Drawing.Size(60, 22);
            this.tsMakeTemplate.Text = "制作模板";
            this.tsMakeTemplate.ToolTipText = "由选中的无模板图签制作模板";
            this.tsMakeTemplate.Click += new System.EventHandler(this.tsMakeTemplate_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.TvFrames);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(914, 377);
            this.splitContainer1.SplitterDistance = 205;
            this.splitContainer1.TabIndex = 1;
            // 
            // TvFrames
            // 
            this.TvFrames.BackColor = System.Drawing.Color.Ivory;
            this.TvFrames.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TvFrames.HideSelection = false;
            this.TvFrames.Location = new System.Drawing.Point(0, 0);
            this.TvFrames.Name = "TvFrames";
            this.TvFrames.Size = new System.Drawing.Size(205, 247);
            this.TvFrames.TabIndex = 0;
            this.TvFrames.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TvFrames_BeforeSelect);
            this.TvFrames.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TvFrames_AfterSelect);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.LbTuQian);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 247);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(205, 130);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "无模板图签";
            // 
            // LbTuQian
            // 
            this.LbTuQian.BackColor = System.Drawing.Color.Ivory;
            this.LbTuQian.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LbTuQian.Location = new System.Drawing.Point(3, 17);
            this.LbTuQian.Name = "LbTuQian";
            this.LbTuQian.Size = new System.Drawing.Size(199, 110);
            this.LbTuQian.TabIndex = 0;
            // 
            // CadtoolsAssiant
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Ivory;
            this.ClientSize = new System.Drawing.Size(914, 402);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "CadtoolsAssiant";
            this.ShowInTaskbar = false;
            this.Text = "模板制作助手";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CadtoolsAssiant_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.CadtoolsAssiant_FormClosed);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsSave;
        private System.Windows.Forms.ToolStripButton tsTuQian;
        private System.Windows.Forms.ToolStripButton tsMakeTemplate;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView TvFrames;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListBox LbTuQian;
    }
}
