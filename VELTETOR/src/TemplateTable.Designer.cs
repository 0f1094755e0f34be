namespace VELTETOR
{
    partial class TemplateTable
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabblockMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SaveTabInfoStripMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.tablegroupBox = new System.Windows.Forms.GroupBox();
            this.dgvTable = new System.Windows.Forms.DataGridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSave = new System.Windows.Forms.ToolStripButton();
            this.toolStripPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripTableName = new System.Windows.Forms.ToolStripLabel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.TemplateName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BlockName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.BlockWidth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BlockHeight = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PageIndex = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.TotalPage = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tabblockMenuStrip.SuspendLayout();
            this.tablegroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabblockMenuStrip
            // 
            this.tabblockMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveTabInfoStripMenu});
            this.tabblockMenuStrip.Name = "tabblockMenuStrip";
            this.tabblockMenuStrip.Size = new System.Drawing.Size(137, 26);
            // 
            // SaveTabInfoStripMenu
            // 
            this.SaveTabInfoStripMenu.Name = "SaveTabInfoStripMenu";
            this.SaveTabInfoStripMenu.Size = new System.Drawing.Size(136, 22);
            this.SaveTabInfoStripMenu.Text = "保存修改(&S)";
            this.SaveTabInfoStripMenu.Click += new System.EventHandler(this.toolStripSave_Click);
            // 
            // tablegroupBox
            // 
            this.tablegroupBox.BackColor = System.Drawing.Color.Ivory;
            this.tablegroupBox.Controls.Add(this.dgvTable);
            this.tablegroupBox.Location = new System.Drawing.Point(0, 0);
            this.tablegroupBox.MinimumSize = new System.Drawing.Size(300, 150);
            this.tablegroupBox.Name = "tablegroupBox";
            this.tablegroupBox.Size = new System.Drawing.Size(700, 375);
            this.tablegroupBox.TabIndex = 2;
            this.tablegroupBox.TabStop = false;
            this.tablegroupBox.Text = "图纸目录内容编辑";
            // 
            // dgvTable
            // 
            this.dgvTable.AllowUserToAddRows = false;
            this.dgvTable.AllowUserToDeleteRows = false;
            this.dgvTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvTable.BackgroundColor = System.Drawing.Color.Ivory;
            this.dgvTable.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TemplateName,
            this.BlockName,
            this.BlockWidth,
            this.BlockHeight,
            this.PageIndex,
            this.TotalPage});
            this.dgvTable.ContextMenuStrip = this.tabblockMenuStrip;
            this.dgvTable.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dgvTable.Location = new System.Drawing.Point(3, 24);
            this.dgvTable.Name = "dgvTable";
            this.dgvTable.RowTemplate.Height = 23;
            this.dgvTable.Size = new System.Drawing.Size(694, 348);
            this.dgvTable.TabIndex = 0;
            this.dgvTable.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvTable_CellValueChanged);
            this.dgvTable.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvTable_CurrentCellDirtyStateChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSave,
            this.toolStripPreview,
            this.toolStripClose,
            this.toolStripTableName});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(700, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // toolStripSave
            // 
            this.toolStripSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSave.Image = global::VELTETOR.Properties.Resources.huifu;
            this.toolStripSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSave.Name = "toolStripSave";
            this.toolStripSave.Size = new System.Drawing.Size(23, 22);
            this.toolStripSave.Text = "更新";
            this.toolStripSave.Click += new System.EventHandler(this.toolStripSave_Click);
            // 
            // toolStripPreview
            // 
            this.toolStripPreview.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripPreview.Image = global::VELTETOR.Properties.Resources.preview;
            this.toolStripPreview.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripPreview.Name = "toolStripPreview";
            this.toolStripPreview.Size = new System.Drawing.Size(23, 22);
            this.toolStripPreview.Text = "预览";
            this.toolStripPreview.Click += new System.EventHandler(this.toolStripPreview_Click);
            // 
            // toolStripClose
            // 
            this.toolStripClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripClose.Image = global::VELTETOR.Properties.Resources.Exit;
            this.toolStripClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripClose.Name = "toolStripClose";
            this.toolStripClose.Size = new System.Drawing.Size(23, 22);
            this.toolStripClose.Text = "关闭";
            this.toolStripClose.Click += new System.EventHandler(this.toolStripClose_Click);
            // 
            // toolStripTableName
            // 
            this.toolStripTableName.ForeColor = System.Drawing.Color.Black;
            this.toolStripTableName.Name = "toolStripTableName";
            this.toolStripTableName.Size = new System.Drawing.Size(0, 22);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.tablegroupBox);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(700, 375);
            this.panel1.TabIndex = 1;
            // 
            // TemplateName
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Ivory;
            this.TemplateName.DefaultCellStyle = dataGridViewCellStyle1;
            this.TemplateName.FillWeight = 109.3611F;
            this.TemplateName.HeaderText = "类别名称";
            this.TemplateName.Name = "TemplateName";
            this.TemplateName.ReadOnly = true;
            this.TemplateName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // BlockName
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Ivory;
            this.BlockName.DefaultCellStyle = dataGridViewCellStyle2;
            this.BlockName.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.BlockName.DisplayStyleForCurrentCellOnly = true;
            this.BlockName.FillWeight = 121.6644F;
            this.BlockName.HeaderText = "模板";
            this.BlockName.Name = "BlockName";
            // 
            // BlockWidth
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Ivory;
            this.BlockWidth.DefaultCellStyle = dataGridViewCellStyle3;
            this.BlockWidth.FillWeight = 64.24982F;
            this.BlockWidth.HeaderText = "宽度";
            this.BlockWidth.Name = "BlockWidth";
            this.BlockWidth.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // BlockHeight
            // 
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Ivory;
            this.BlockHeight.DefaultCellStyle = dataGridViewCellStyle4;
            this.BlockHeight.FillWeight = 62.88279F;
            this.BlockHeight.HeaderText = "高度";
            this.BlockHeight.Name = "BlockHeight";
            this.BlockHeight.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // PageIndex
            // 
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Ivory;
            this.PageIndex.DefaultCellStyle = dataGridViewCellStyle5;
            this.PageIndex.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.PageIndex.DisplayStyleForCurrentCellOnly = true;
            this.PageIndex.FillWeight = 107.9942F;
            this.PageIndex.HeaderText = "页码字段";
            this.PageIndex.Name = "PageIndex";
            // 
            // TotalPage
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Ivory;
            this.TotalPage.DefaultCellStyle = dataGridViewCellStyle6;
            this.TotalPage.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.TotalPage.DisplayStyleForCurrentCellOnly = true;
            this.TotalPage.FillWeight = 125.7645F;
            this.TotalPage.HeaderText = "总页码字段";
            this.TotalPage.Name = "TotalPage";
            // 
            // TemplateTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "TemplateTable";
            this.Size = new System.Drawing.Size(702, 377);
            this.Load += new System.EventHandler(this.TemplateTable_Load);
            this.tabblockMenuStrip.ResumeLayout(false);
            this.tablegroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTable)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        public bool NeedToSave = false;
        private System.Windows.Forms.ContextMenuStrip tabblockMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem SaveTabInfoStripMenu;
        private System.Windows.Forms.GroupBox tablegroupBox;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripSave;
        private System.Windows.Forms.ToolStripButton toolStripPreview;
        private System.Windows.Forms.ToolStripButton toolStripClose;
        public System.Windows.Forms.ToolStripLabel toolStripTableName;
        private System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.DataGridView dgvTable;
        private System.Windows.Forms.DataGridViewTextBoxColumn TemplateName;
        private System.Windows.Forms.DataGridViewComboBoxColumn BlockName;
        private System.Windows.Forms.DataGridViewTextBoxColumn BlockWidth;
        private System.Windows.Forms.DataGridViewTextBoxColumn BlockHeight;
        private System.Windows.Forms.DataGridViewComboBoxColumn PageIndex;
        private System.Windows.Forms.DataGridViewComboBoxColumn TotalPage;
        public HTARX.FrameDef.TableType refTable;//所属图纸目录编辑
        private FrameData frameData;//图幅数据-》获取图签信息
        public isChanged IsChanged;
        public delegate bool isChanged();
        /// <summary>
        /// 模板设定标识符
        /// </summary>
        public bool NeedReSave;
    }
}
