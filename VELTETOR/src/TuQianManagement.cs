/*
 * Shows the keys of a Hashtable as block names, each with a delete checkbox, in a grid whose rows
 * are all added up front and then filled in key order. When Delete is clicked, the .dwg file named
 * after each checked block is removed from the folder given to the constructor. Rows that are
 * unchecked, or whose file could not be deleted, are kept. Their names go to the
 * UpdateTemplatesNames callback, and then the form closes. The context menu ticks or clears all
 * editable checkboxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace VELTETOR
{
    public partial class TuQianManagement : Form
    {
        /// <summary>
        /// Folder holding one .dwg file per block, named after the block.
        /// </summary>
        string DwgPath;
        /// <summary>
        /// Must be set before Delete is clicked. If it is unset, invoking it throws, the outer
        /// handler shows the message, and the form stays open.
        /// </summary>
        public updateTemplatesName UpdateTemplatesNames;
        public delegate void updateTemplatesName(List<string> TemplatesName);
        public TuQianManagement(Hashtable HT, string Path)
        {
            InitializeComponent();
            DwgPath = Path;
            BindBlkNames(HT);
        }

        private void BindBlkNames(Hashtable HT)
        {
            try
            {
                // Adds all rows in one call, then fills them in Hashtable key order, which is
                // unspecified. An empty table adds no rows.
                if (HT.Keys.Count > 0) DgvTuQian.Rows.Add(HT.Keys.Count);
                int i = -1;//记录行索引
                DataGridViewCheckBoxCell CheckCell;
                DataGridViewTextBoxCell TextCell;
                foreach (string blkname in HT.Keys)
                {
                    i++;
                    // Cell 0 is the CanDel checkbox and cell 1 the block name, following the
                    // designer's column order.
                    CheckCell = (DataGridViewCheckBoxCell)(DgvTuQian.Rows[i].Cells[0]);
                    TextCell = (DataGridViewTextBoxCell)(DgvTuQian.Rows[i].Cells[1]);
                    CheckCell.Value = false;
                    TextCell.Value = blkname;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            try
            {
                List<DataGridViewRow> KeptRows = new List<DataGridViewRow>();//要保留的行集合
                List<string> KeptNames = new List<string>();
                string Path;//文件路径
                //逐行处理，删除选中的块文件
                foreach (DataGridViewRow row in DgvTuQian.Rows)
                {
                    // Only a check value of exactly false keeps the row. A value of true or null
                    // takes the delete branch.
                    if (((DataGridViewCheckBoxCell)row.Cells[0]).Value != null && !(bool)((DataGridViewCheckBoxCell)row.Cells[0]).Value)//未选中“是否删除”则添加到集合中
                    {
                        KeptRows.Add(row);
                        KeptNames.Add(row.Cells[1].Value.ToString());
                    }
                    else//删除文件中的块
                    {
                        // For example, DwgPath "C:\Blocks" and block "A1" give "C:\Blocks\A1.dwg".
                        Path = string.Format("{0}\\{1}.dwg", DwgPath, row.Cells[1].Value.ToString());
                        // A file that cannot be deleted is reported and keeps its row and name,
                        // and the other rows go on.
                        try
                        {
                            System.IO.File.Delete(Path);
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            KeptRows.Add(row);
                            KeptNames.Add(row.Cells[1].Value.ToString());
                        }
                    }
                }
                //在表格中只保留未删除的行
                DgvTuQian.Rows.Clear();
                // The grid is rebuilt from the kept rows before the callback runs, so grid and
                // list hold the same names in the same order.
                DgvTuQian.Rows.AddRange(KeptRows.ToArray());
                // Runs only after every row has been handled, so the caller gets one final list of
                // kept names.
                UpdateTemplatesNames(KeptNames);//更新调用这个窗体的模板名集合
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void DgvTuQian_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)//表头不存在第0行，为负时留空
                return;
            if (e.ColumnIndex != 0)//只对第0列进行逻辑处理
                return;
            DataGridViewCheckBoxCell DgvCheck = DgvTuQian.CurrentCell as DataGridViewCheckBoxCell;//获取该单元格对象
            // Applies only when the grid has a third column. A non-blank value there names the
            // frame that references this block, and the user is warned.
            if (DgvCheck != null && DgvTuQian.ColumnCount > 2)
            {
                if (DgvTuQian[2, e.RowIndex].Value != null && DgvTuQian[2, e.RowIndex].Value.ToString().Trim() != "")
                {
                    MessageBox.Show(string.Format("不能选中无信息块：{0}，它被图框：{1}引用！", DgvTuQian[1, e.RowIndex].Value.ToString(), DgvTuQian[2, e.RowIndex].Value.ToString()), "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
        }

        private void SelectAll_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in DgvTuQian.Rows)
            {
                // Rows with a null check value or a read-only check cell are left as they are. The
                // same rule holds in ClearSelect_Click.
                if (row.Cells[0].Value != null && !row.Cells[0].ReadOnly)
                {
                    row.Cells[0].Value = true;
                }
            }
        }

        private void ClearSelect_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in DgvTuQian.Rows)
            {
                if (row.Cells[0].Value != null && !row.Cells[0].ReadOnly)
                {
                    row.Cells[0].Value = false;
                }
            }
        }
    }
}
