using System.Windows.Forms;
namespace VELTETOR
{
    public partial class SubClassDgv : UserControl
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip cms;
        private ToolStripMenuItem tsmiAdd;
        private ToolStripMenuItem tsmiDel;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripSave;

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
            this.cms = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripSave = new System.Windows.Forms.ToolStripButton();
            this.tsEditLevel = new System.Windows.Forms.ToolStripButton();
            this.tsEditField = new System.Windows.Forms.ToolStripButton();
            this.tsLabel = new System.Windows.Forms.ToolStripLabel();
            this.Lv = new System.Windows.Forms.ListView();
            this.cms.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cms
            // 
            this.cms.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAdd,
            this.tsmiDel});
            this.cms.Name = "cms";
            this.cms.Size = new System.Drawing.Size(107, 48);
            // 
            // tsmiAdd
            // 
            this.tsmiAdd.Name = "tsmiAdd";
            this.tsmiAdd.Size = new System.Drawing.Size(106, 22);
            this.tsmiAdd.Text = "添加行";
            this.tsmiAdd.ToolTipText = "添加行";
            // 
            // tsmiDel
            // 
            this.tsmiDel.Name = "tsmiDel";
            this.tsmiDel.Size = new System.Drawing.Size(106, 22);
            this.tsmiDel.Text = "删除行";
            this.tsmiDel.ToolTipText = "删除行";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSave,
            this.tsEditLevel,
            this.tsEditField,
            this.tsLabel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(700, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripSave
            // 
            this.toolStripSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSave.Image = global::VELTETOR.Properties.Resources.save;
            this.toolStripSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSave.Name = "toolStripSave";
            this.toolStripSave.Size = new System.Drawing.Size(23, 22);
            this.toolStripSave.Text = "保存字段到配置文件并更新模板字段";
            this.toolStripSave.Click += new System.EventHandler(this.toolStripSave_Click);
            this.tsEditLevel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsEditLevel.ForeColor = System.Drawing.Color.Black;
            this.tsEditLevel.Image = global::VELTETOR.Properties.Resources.shuxin;
            this.tsEditLevel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsEditLevel.Name = "tsEditLevel";
            this.tsEditLevel.Size = new System.Drawing.Size(23, 22);
            this.tsEditLevel.Text = "编辑级别";
            this.tsEditLevel.Click += new System.EventHandler(this.tsEditLevel_Click);
            // 
            // tsEditField
            // 
            this.tsEditField.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsEditField.ForeColor = System.Drawing.Color.Black;
            this.tsEditField.Image = global::VELTETOR.Properties.Resources.editField;
            this.tsEditField.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsEditField.Name = "tsEditField";
            this.tsEditField.Size = new System.Drawing.Size(23, 22);
            this.tsEditField.Text = "编辑字段";
            this.tsEditField.Click += new System.EventHandler(this.tsEditField_Click);
            // 
            // tsLabel
            // 
            this.tsLabel.ForeColor = System.Drawing.Color.Black;
            this.tsLabel.Name = "tsLabel";
            this.tsLabel.Size = new System.Drawing.Size(95, 22);
            this.tsLabel.Text = "toolStripLabel1";
            // 
            // Lv
            // 
            this.Lv.BackColor = System.Drawing.Color.Ivory;
            this.Lv.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Lv.ForeColor = System.Drawing.Color.Black;
            this.Lv.FullRowSelect = true;
            this.Lv.GridLines = true;
            this.Lv.Location = new System.Drawing.Point(0, 19);
            this.Lv.MultiSelect = false;
            this.Lv.Name = "Lv";
            this.Lv.Size = new System.Drawing.Size(700, 356);
            this.Lv.TabIndex = 2;
            this.Lv.UseCompatibleStateImageBehavior = false;
            this.Lv.View = System.Windows.Forms.View.Details;
            // 
            // SubClassDgv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Ivory;
            this.Controls.Add(this.Lv);
            this.Controls.Add(this.toolStrip1);
            this.Name = "SubClassDgv";
            this.Size = new System.Drawing.Size(700, 375);
            this.cms.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public ToolStripLabel tsLabel;
        private ToolStripButton tsEditLevel;
        private ListView Lv;
        private ToolStripButton tsEditField;
    }
}
