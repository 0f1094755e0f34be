namespace VELTETOR
{
    partial class FrmSet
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvfrminfo = new System.Windows.Forms.DataGridView();
            this.simplefield = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fvalue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpPicSize = new System.Windows.Forms.GroupBox();
            this.radioA2 = new System.Windows.Forms.RadioButton();
            this.Grpdirection = new System.Windows.Forms.GroupBox();
            this.cmbAddLength = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.radiodirect = new System.Windows.Forms.RadioButton();
            this.radiovertical = new System.Windows.Forms.RadioButton();
            this.radiocross = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.radioauto = new System.Windows.Forms.RadioButton();
            this.radioA4 = new System.Windows.Forms.RadioButton();
            this.radioA3 = new System.Windows.Forms.RadioButton();
            this.radioA1 = new System.Windows.Forms.RadioButton();
            this.radioA0 = new System.Windows.Forms.RadioButton();
            this.labPageInfo = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.CbIsDele = new System.Windows.Forms.CheckBox();
            this.cmbFrmScale = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbFrmtype = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbTKInfo = new System.Windows.Forms.ComboBox();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgvfrminfo)).BeginInit();
            this.grpPicSize.SuspendLayout();
            this.Grpdirection.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvfrminfo
            // 
            this.dgvfrminfo.AllowUserToAddRows = false;
            this.dgvfrminfo.AllowUserToDeleteRows = false;
            this.dgvfrminfo.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvfrminfo.BackgroundColor = System.Drawing.Color.White;
            this.dgvfrminfo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvfrminfo.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvfrminfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvfrminfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvfrminfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.simplefield,
            this.fvalue});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvfrminfo.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvfrminfo.Location = new System.Drawing.Point(12, 252);
            this.dgvfrminfo.Name = "dgvfrminfo";
            this.dgvfrminfo.RowHeadersVisible = false;
            this.dgvfrminfo.RowHeadersWidth = 50;
            this.dgvfrminfo.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvfrminfo.RowTemplate.Height = 23;
            this.dgvfrminfo.Size = new System.Drawing.Size(347, 164);
            this.dgvfrminfo.TabIndex = 7;
            // 
            // simplefield
            // 
            this.simplefield.HeaderText = "标准值";
            this.simplefield.Name = "simplefield";
            this.simplefield.ReadOnly = true;
            // 
            // fvalue
            // 
            this.fvalue.HeaderText = "值";
            this.fvalue.Name = "fvalue";
            // 
            // grpPicSize
            // 
            this.grpPicSize.Controls.Add(this.radioA2);
            this.grpPicSize.Controls.Add(this.Grpdirection);
            this.grpPicSize.Controls.Add(this.radioauto);
            this.grpPicSize.Controls.Add(this.radioA4);
            this.grpPicSize.Controls.Add(this.radioA3);
            this.grpPicSize.Controls.Add(this.radioA1);
            this.grpPicSize.Controls.Add(this.radioA0);
            this.grpPicSize.Controls.Add(this.labPageInfo);
            this.grpPicSize.Controls.Add(this.label4);
            this.grpPicSize.Location = new System.Drawing.Point(12, 94);
            this.grpPicSize.Name = "grpPicSize";
            this.grpPicSize.Size = new System.Drawing.Size(347, 121);
            this.grpPicSize.TabIndex = 6;
            this.grpPicSize.TabStop = false;
            this.grpPicSize.Text = "图框选项";
            // 
            // radioA2
            // 
            this.radioA2.AutoSize = true;
            this.radioA2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioA2.Location = new System.Drawing.Point(121, 42);
            this.radioA2.Name = "radioA2";
            this.radioA2.Size = new System.Drawing.Size(37, 16);
            this.radioA2.TabIndex = 4;
            this.radioA2.Text = "A2";
            this.radioA2.UseVisualStyleBackColor = true;
            this.radioA2.CheckedChanged += new System.EventHandler(this.radioA0_CheckedChanged);
            // 
            // Grpdirection
            // 
            this.Grpdirection.Controls.Add(this.cmbAddLength);
            this.Grpdirection.Controls.Add(this.label7);
            this.Grpdirection.Controls.Add(this.radiodirect);
            this.Grpdirection.Controls.Add(this.radiovertical);
            this.Grpdirection.Controls.Add(this.radiocross);
            this.Grpdirection.Controls.Add(this.label6);
            this.Grpdirection.Location = new System.Drawing.Point(9, 61);
            this.Grpdirection.Name = "Grpdirection";
            this.Grpdirection.Size = new System.Drawing.Size(332, 49);
            this.Grpdirection.TabIndex = 8;
            this.Grpdirection.TabStop = false;
            // 
            // cmbAddLength
            // 
            this.cmbAddLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbAddLength.FormattingEnabled = true;
            this.cmbAddLength.Items.AddRange(new object[] {
            "自动",
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9"});
            this.cmbAddLength.Location = new System.Drawing.Point(261, 21);
            this.cmbAddLength.Name = "cmbAddLength";
            this.cmbAddLength.Size = new System.Drawing.Size(65, 20);
            this.cmbAddLength.TabIndex = 5;
            this.cmbAddLength.SelectedIndexChanged += new System.EventHandler(this.cmbAddLength_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(211, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(41, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "加长：";
            // 
            // radiodirect
            // 
            this.radiodirect.AutoSize = true;
            this.radiodirect.Location = new System.Drawing.Point(153, 24);
            this.radiodirect.Name = "radiodirect";
            this.radiodirect.Size = new System.Drawing.Size(47, 16);
            this.radiodirect.TabIndex = 3;
            this.radiodirect.Text = "自动";
            this.radiodirect.UseVisualStyleBackColor = true;
            this.radiodirect.CheckedChanged += new System.EventHandler(this.radiocross_CheckedChanged);
            // 
            // radiovertical
            // 
            this.radiovertical.AutoSize = true;
            this.radiovertical.Location = new System.Drawing.Point(100, 24);
            this.radiovertical.Name = "radiovertical";
            this.radiovertical.Size = new System.Drawing.Size(47, 16);
            this.radiovertical.TabIndex = 2;
            this.radiovertical.Text = "纵向";
            this.radiovertical.UseVisualStyleBackColor = true;
            this.radiovertical.CheckedChanged += new System.EventHandler(this.radiocross_CheckedChanged);
            // 
            // radiocross
            // 
            this.radiocross.AutoSize = true;
            this.radiocross.Location = new System.Drawing.Point(42, 24);
            this.radiocross.Name = "radiocross";
            this.radiocross.Size = new System.Drawing.Size(47, 16);
            this.radiocross.TabIndex = 1;
            this.radiocross.Text = "横向";
            this.radiocross.UseVisualStyleBackColor = true;
            this.radiocross.CheckedChanged += new System.EventHandler(this.radiocross_CheckedChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(1, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "方向:";
            // 
            // radioauto
            // 
            this.radioauto.AutoSize = true;
            this.radioauto.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioauto.Location = new System.Drawing.Point(282, 42);
            this.radioauto.Name = "radioauto";
            this.radioauto.Size = new System.Drawing.Size(49, 16);
            this.radioauto.TabIndex = 7;
            this.radioauto.Tag = "auto";
            this.radioauto.Text = "自动";
            this.radioauto.UseVisualStyleBackColor = true;
            this.radioauto.CheckedChanged += new System.EventHandler(this.radioA0_CheckedChanged);
            // 
            // radioA4
            // 
            this.radioA4.AutoSize = true;
            this.radioA4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioA4.Location = new System.Drawing.Point(226, 42);
            this.radioA4.Name = "radioA4";
            this.radioA4.Size = new System.Drawing.Size(37, 16);
            this.radioA4.TabIndex = 6;
            this.radioA4.Tag = "A4";
            this.radioA4.Text = "A4";
            this.radioA4.UseVisualStyleBackColor = true;
            this.radioA4.CheckedChanged += new System.EventHandler(this.radioA0_CheckedChanged);
            // 
            // radioA3
            // 
            this.radioA3.AutoSize = true;
            this.radioA3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioA3.Location = new System.Drawing.Point(171, 42);
            this.radioA3.Name = "radioA3";
            this.radioA3.Size = new System.Drawing.Size(37, 16);
            this.radioA3.TabIndex = 5;
            this.radioA3.Tag = "A3";
            this.radioA3.Text = "A3";
            this.radioA3.UseVisualStyleBackColor = true;
            this.radioA3.CheckedChanged += new System.EventHandler(this.radioA0_CheckedChanged);
            // 
            // radioA1
            // 
            this.radioA1.AutoSize = true;
            this.radioA1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioA1.Location = new System.Drawing.Point(70, 42);
            this.radioA1.Name = "radioA1";
            this.radioA1.Size = new System.Drawing.Size(37, 16);
            this.radioA1.TabIndex = 3;
            this.radioA1.Tag = "A1";
            this.radioA1.Text = "A1";
            this.radioA1.UseVisualStyleBackColor = true;
            this.radioA1.CheckedChanged += new System.EventHandler(this.radioA0_CheckedChanged);
            // 
            // radioA0
            // 
            this.radioA0.AutoSize = true;
            this.radioA0.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.radioA0.Location = new System.Drawing.Point(16, 42);
            this.radioA0.Name = "radioA0";
            this.radioA0.Size = new System.Drawing.Size(37, 16);
            this.radioA0.TabIndex = 2;
            this.radioA0.Tag = "A0";
            this.radioA0.Text = "A0";
            this.radioA0.UseVisualStyleBackColor = true;
            this.radioA0.CheckedChanged += new System.EventHandler(this.radioA0_CheckedChanged);
            // 
            // labPageInfo
            // 
            this.labPageInfo.AutoSize = true;
            this.labPageInfo.Location = new System.Drawing.Point(104, 21);
            this.labPageInfo.Name = "labPageInfo";
            this.labPageInfo.Size = new System.Drawing.Size(29, 12);
            this.labPageInfo.TabIndex = 1;
            this.labPageInfo.Text = "auto";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 21);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "图幅大小：";
            // 
            // CbIsDele
            // 
            this.CbIsDele.AutoSize = true;
            this.CbIsDele.Location = new System.Drawing.Point(250, 74);
            this.CbIsDele.Name = "CbIsDele";
            this.CbIsDele.Size = new System.Drawing.Size(96, 16);
            this.CbIsDele.TabIndex = 5;
            this.CbIsDele.Text = "扣除图鉴高度";
            this.CbIsDele.UseVisualStyleBackColor = true;
            this.CbIsDele.CheckedChanged += new System.EventHandler(this.CbIsDele_CheckedChanged);
            // 
            // cmbFrmScale
            // 
            this.cmbFrmScale.FormattingEnabled = true;
            this.cmbFrmScale.Items.AddRange(new object[] {
            "1",
            "5",
            "10",
            "50",
            "100"});
            this.cmbFrmScale.Location = new System.Drawing.Point(119, 71);
            this.cmbFrmScale.Name = "cmbFrmScale";
            this.cmbFrmScale.Size = new System.Drawing.Size(67, 20);
            this.cmbFrmScale.TabIndex = 4;
            this.cmbFrmScale.SelectedIndexChanged += new System.EventHandler(this.cmbFrmScale_SelectedIndexChanged);
            this.cmbFrmScale.TextChanged += new System.EventHandler(this.cmbFrmScale_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.Location = new System.Drawing.Point(95, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(30, 14);
            this.label3.TabIndex = 21;
            this.label3.Text = "1：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 76);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "绘图比例:";
            // 
            // cmbFrmtype
            // 
            this.cmbFrmtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFrmtype.FormattingEnabled = true;
            this.cmbFrmtype.Location = new System.Drawing.Point(97, 12);
            this.cmbFrmtype.Name = "cmbFrmtype";
            this.cmbFrmtype.Size = new System.Drawing.Size(262, 20);
            this.cmbFrmtype.TabIndex = 2;
            this.cmbFrmtype.SelectedIndexChanged += new System.EventHandler(this.cmbFrmtype_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "图鉴类别:";
            // 
            // cmbTKInfo
            // 
            this.cmbTKInfo.FormattingEnabled = true;
            this.cmbTKInfo.Location = new System.Drawing.Point(96, 41);
            this.cmbTKInfo.Name = "cmbTKInfo";
            this.cmbTKInfo.Size = new System.Drawing.Size(148, 20);
            this.cmbTKInfo.TabIndex = 22;
            this.cmbTKInfo.SelectedIndexChanged += new System.EventHandler(this.cmbTKInfo_SelectedIndexChanged);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "标准值";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 162;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "值";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 161;
            // 
            // btnOK
            // 
            this.btnOK.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(185, 423);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(78, 26);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "确定(&O)";
            this.btnOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCancel.Location = new System.Drawing.Point(283, 422);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(78, 26);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "取消(&C)";
            this.btnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDelete.Location = new System.Drawing.Point(304, 37);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(55, 25);
            this.btnDelete.TabIndex = 24;
            this.btnDelete.Text = "删除";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnSave
            // 
            this.btnSave.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSave.Location = new System.Drawing.Point(247, 37);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(55, 25);
            this.btnSave.TabIndex = 23;
            this.btnSave.Text = "保存";
            this.btnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 43);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 25;
            this.label5.Text = "图鉴信息：";
            // 
            // FrmSet
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(242)))), ((int)(((byte)(245)))));
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(369, 454);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.cmbTKInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.dgvfrminfo);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpPicSize);
            this.Controls.Add(this.CbIsDele);
            this.Controls.Add(this.cmbFrmScale);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbFrmtype);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmSet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "绘制图框";
            this.Load += new System.EventHandler(this.FrmSet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvfrminfo)).EndInit();
            this.grpPicSize.ResumeLayout(false);
            this.grpPicSize.PerformLayout();
            this.Grpdirection.ResumeLayout(false);
            this.Grpdirection.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.DataGridView dgvfrminfo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox grpPicSize;
        private System.Windows.Forms.GroupBox Grpdirection;
        private System.Windows.Forms.ComboBox cmbAddLength;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RadioButton radiodirect;
        private System.Windows.Forms.RadioButton radiovertical;
        private System.Windows.Forms.RadioButton radiocross;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.RadioButton radioauto;
        private System.Windows.Forms.RadioButton radioA4;
        private System.Windows.Forms.RadioButton radioA3;
        private System.Windows.Forms.RadioButton radioA1;
        private System.Windows.Forms.RadioButton radioA0;
        private System.Windows.Forms.Label labPageInfo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox CbIsDele;
        private System.Windows.Forms.ComboBox cmbFrmScale;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbFrmtype;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton radioA2;
        private System.Windows.Forms.DataGridViewTextBoxColumn simplefield;
        private System.Windows.Forms.DataGridViewTextBoxColumn fvalue;
        private System.Windows.Forms.ComboBox cmbTKInfo;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Label label5;
    }
}
