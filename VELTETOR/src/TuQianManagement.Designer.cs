namespace VELTETOR
{
    partial class TuQianManagement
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.DgvTuQian = new System.Windows.Forms.DataGridView();
            this.NullTuQianMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.ClearSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.CanDel = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.NullBlockName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.DgvTuQian)).BeginInit();
            this.NullTuQianMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(221, 272);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(75, 23);
            this.btnDel.TabIndex = 1;
            this.btnDel.Text = "删除";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(322, 272);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // DgvTuQian
            // 
            this.DgvTuQian.AllowUserToAddRows = false;
            this.DgvTuQian.AllowUserToDeleteRows = false;
            this.DgvTuQian.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.DgvTuQian.BackgroundColor = System.Drawing.Color.Ivory;
            this.DgvTuQian.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.DgvTuQian.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DgvTuQian.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CanDel,
            this.NullBlockName});
            this.DgvTuQian.ContextMenuStrip = this.NullTuQianMenu;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.DgvTuQian.DefaultCellStyle = dataGridViewCellStyle1;
            this.DgvTuQian.GridColor = System.Drawing.Color.DimGray;
            this.DgvTuQian.Location = new System.Drawing.Point(2, 2);
            this.DgvTuQian.Name = "DgvTuQian";
            this.DgvTuQian.RowTemplate.Height = 23;
            this.DgvTuQian.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.DgvTuQian.Size = new System.Drawing.Size(408, 264);
            this.DgvTuQian.TabIndex = 3;
            this.DgvTuQian.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvTuQian_CellContentClick);
            // 
            // NullTuQianMenu
            // 
            this.NullTuQianMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SelectAll,
            this.ClearSelect});
            this.NullTuQianMenu.Name = "NullTuQianMenu";
            this.NullTuQianMenu.Size = new System.Drawing.Size(119, 48);
            // 
            // SelectAll
            // 
            this.SelectAll.Name = "SelectAll";
            this.SelectAll.Size = new System.Drawing.Size(118, 22);
            this.SelectAll.Text = "全选";
            this.SelectAll.Click += new System.EventHandler(this.SelectAll_Click);
            // 
            // ClearSelect
            // 
            this.ClearSelect.Name = "ClearSelect";
            this.ClearSelect.Size = new System.Drawing.Size(118, 22);
            this.ClearSelect.Text = "取消选择";
            this.ClearSelect.Click += new System.EventHandler(this.ClearSelect_Click);
            // 
            // CanDel
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.NullValue = false;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Ivory;
            this.CanDel.DefaultCellStyle = dataGridViewCellStyle2;
            this.CanDel.FillWeight = 60.91373F;
            this.CanDel.HeaderText = "是否删除";
            this.CanDel.Name = "CanDel";
            this.CanDel.ToolTipText = "是否删除";
            // 
            // NullBlockName
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.Ivory;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.SteelBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Ivory;
            this.NullBlockName.DefaultCellStyle = dataGridViewCellStyle3;
            this.NullBlockName.FillWeight = 119.5432F;
            this.NullBlockName.HeaderText = "块名";
            this.NullBlockName.Name = "NullBlockName";
            this.NullBlockName.ReadOnly = true;
            this.NullBlockName.ToolTipText = "无信息块";
            // 
            // TuQianManagement
            // 
            this.AcceptButton = this.btnDel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Ivory;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(417, 302);
            this.Controls.Add(this.DgvTuQian);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnClose);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "TuQianManagement";
            this.ShowInTaskbar = false;
            this.Text = "图签管理";
            ((System.ComponentModel.ISupportInitialize)(this.DgvTuQian)).EndInit();
            this.NullTuQianMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.DataGridView DgvTuQian;
        private System.Windows.Forms.ContextMenuStrip NullTuQianMenu;
        private System.Windows.Forms.ToolStripMenuItem SelectAll;
        private System.Windows.Forms.ToolStripMenuItem ClearSelect;
        private System.Windows.Forms.DataGridViewCheckBoxColumn CanDel;
        private System.Windows.Forms.DataGridViewTextBoxColumn NullBlockName;
    }
}
