namespace VELTETOR
{
    partial class TemplateInfo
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.LvTemplates = new System.Windows.Forms.ListView();
            this.TemplateName = new System.Windows.Forms.ColumnHeader();
            this.TemplateType = new System.Windows.Forms.ColumnHeader();
            this.FieldCount = new System.Windows.Forms.ColumnHeader();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.LbNullTuQian = new System.Windows.Forms.ListBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.LvTemplates);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(470, 375);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "当前版本";
            // 
            // LvTemplates
            // 
            this.LvTemplates.BackColor = System.Drawing.Color.Ivory;
            this.LvTemplates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.TemplateName,
            this.TemplateType,
            this.FieldCount});
            this.LvTemplates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LvTemplates.ForeColor = System.Drawing.Color.Black;
            this.LvTemplates.FullRowSelect = true;
            this.LvTemplates.GridLines = true;
            this.LvTemplates.Location = new System.Drawing.Point(3, 17);
            this.LvTemplates.MultiSelect = false;
            this.LvTemplates.Name = "LvTemplates";
            this.LvTemplates.Size = new System.Drawing.Size(464, 355);
            this.LvTemplates.TabIndex = 0;
            this.LvTemplates.UseCompatibleStateImageBehavior = false;
            this.LvTemplates.View = System.Windows.Forms.View.Details;
            // 
            // TemplateName
            // 
            this.TemplateName.Text = "模板名称";
            this.TemplateName.Width = 200;
            // 
            // TemplateType
            // 
            this.TemplateType.Text = "模板类型";
            this.TemplateType.Width = 130;
            // 
            // FieldCount
            // 
            this.FieldCount.Text = "字段数";
            this.FieldCount.Width = 100;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.LbNullTuQian);
            this.groupBox2.Location = new System.Drawing.Point(476, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(224, 375);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "无模板图签";
            // 
            // LbNullTuQian
            // 
            this.LbNullTuQian.BackColor = System.Drawing.Color.Ivory;
            this.LbNullTuQian.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LbNullTuQian.Location = new System.Drawing.Point(3, 17);
            this.LbNullTuQian.Name = "LbNullTuQian";
            this.LbNullTuQian.Size = new System.Drawing.Size(218, 355);
            this.LbNullTuQian.TabIndex = 0;
            // 
            // TemplateInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Ivory;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "TemplateInfo";
            this.Size = new System.Drawing.Size(700, 375);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView LvTemplates;
        private System.Windows.Forms.ColumnHeader TemplateName;
        private System.Windows.Forms.ColumnHeader TemplateType;
        private System.Windows.Forms.ColumnHeader FieldCount;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ListBox LbNullTuQian;
    }
}
