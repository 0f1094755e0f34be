/*
 * Lets the user edit the two title-block rows (first page and other pages) of one
 * drawing-directory table held in refTable, choosing from templates in frameData. On Load,
 * BindTableInfo builds the grid, and picking a template in the BlockName column runs tabPageInfo
 * to refill that row's page-field choices. Saving (toolbar button or context menu) fills blank
 * width and height cells, compares the grid with refTable in HasChanged, checks width and height
 * in RegEditValue, copies the row values into refTable in SaveReferInfo, then stores refTable into
 * frameData.TableList in UpdateTabInfo. Closing asks to save through SaveTableEdit and then
 * replaces this control with a TemplateInfo panel. Preview inserts the chosen blocks into the
 * active AutoCAD drawing.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using HTARX;
using System.Collections.Generic;

using System.IO;
using System.Text.RegularExpressions;
using System.Linq;

namespace VELTETOR
{
    public partial class TemplateTable : UserControl
    {
        #region 控件事件
        /// <summary>
        /// Stays false while Load runs BindTableInfo, so the value changes made there do not set
        /// NeedReSave.
        /// </summary>
        private bool HasLoad=false;
        /// <summary>
        /// 编辑状态处理
        /// </summary>        
        public TemplateTable(HTARX.FrameDef.TableType table,FrameData fdata)
        {
            InitializeComponent();
            // SaveReferInfo later writes the edited names into refTable, and UpdateTabInfo stores
            // refTable into frameData.TableList; binding waits for the Load event.
            refTable = table;
            frameData = fdata;
        }

        private void TemplateTable_Load(object sender, EventArgs e)
        {
            BindTableInfo(refTable);
            toolStripTableName.Text = "当前编辑表格：" + refTable.TableName;
            HasLoad = true;
        }

        /// <summary>
        /// 绑定图签信息
        /// </summary>
        /// <param name="ftable"></param>
        private void BindTableInfo(HTARX.FrameDef.TableType ftable)
        {        
            // After clearing, exactly two rows are built: the first page at index 0 and the other
            // pages at index 1. SaveReferInfo reads rows by these indices, and HasChanged finds
            // them by the text in column 0.
            dgvTable.Rows.Clear();
            int num; DataGridViewComboBoxCell cellComb;
            //首页
            num = dgvTable.Rows.Add();
            cellComb = (DataGridViewComboBoxCell)dgvTable["BlockName", num];
            List<string> tempList = new List<string>();
            // Only templates with Type 0 and a non-empty name are offered. When frameData is null
            // the list stays empty, so each saved block name falls back to "".
            if (frameData!=null)
            {
                foreach (HTARX.Template temp in frameData.BlockList)
                {
                    if (temp != null && temp.Type == 0 && !string.IsNullOrEmpty(temp.Name))
                    {
                        tempList.Add(temp.Name);
                    }
                }
            }
            cellComb.Items.AddRange(tempList.ToArray());
            dgvTable["TemplateName", num].Value = "首页模板";//模板类型顺序：首页=》其他页=》大页
            dgvTable["BlockWidth", num].Value = 0;
            dgvTable["BlockHeight", num].Value = 0;
            // Setting BlockName raises CellValueChanged, which runs tabPageInfo for this row and
            // fills the PageIndex and TotalPage items before the next two lines look up the saved
            // field names. If the block name falls back to "", no items are added, so both page
            // fields also become "".
            dgvTable["BlockName", num].Value = tempList.Contains(ftable.firBlkName) ? ftable.firBlkName : ""; //框定义数据中首页图签块名
            dgvTable["PageIndex", num].Value = ((DataGridViewComboBoxCell)dgvTable["PageIndex", num]).Items.Contains(ftable.firPageCode) ? ftable.firPageCode : "";//框定义数据中首页图签页码
            dgvTable["TotalPage", num].Value = ((DataGridViewComboBoxCell)dgvTable["TotalPage", num]).Items.Contains(ftable.firPageCount) ? ftable.firPageCount : ""; //框定义数据中首页图签总页数
            //其他页
            num = dgvTable.Rows.Add();
            // Each combo cell has its own Items collection, so the same names are added to the
            // second row again.
            cellComb = (DataGridViewComboBoxCell)dgvTable["BlockName", num];
            cellComb.Items.AddRange(tempList.ToArray());
            dgvTable["BlockName", num].Value = tempList.Contains(ftable.SecBlkName) ? ftable.SecBlkName : "";
            dgvTable["TemplateName", num].Value = "其他页模板";
            dgvTable["BlockWidth", num].Value = 0;
            dgvTable["BlockHeight", num].Value = 0;
            dgvTable["PageIndex", num].Value = ((DataGridViewComboBoxCell)dgvTable["PageIndex", num]).Items.Contains(ftable.SecPageCode) ? ftable.SecPageCode : "";
            dgvTable["TotalPage", num].Value = ((DataGridViewComboBoxCell)dgvTable["TotalPage", num]).Items.Contains(ftable.SecPageCount) ? ftable.SecPageCount : "";
            //大页默认不填写
        }

        /// <summary>
        /// 获取页码和总页数字段
        /// </summary>
        /// <param name="tempname"></param>
        /// <param name="rowIndex"></param>
        private void tabPageInfo(string tempname, int rowIndex)
        {
            //重置页数和总页数，并绑定
            Template temp = frameData.BlockList.Where(p =>p.Name == tempname).First();
            // Above, First() throws if no template in frameData.BlockList has this name. The name
            // comes from the BlockName combo, whose items BindTableInfo took from that list.
            DataGridViewComboBoxCell pcodeCell = (DataGridViewComboBoxCell)dgvTable["PageIndex", rowIndex];
            DataGridViewComboBoxCell pcountCell = (DataGridViewComboBoxCell)dgvTable["TotalPage", rowIndex];
            List<string> pclist = new List<string>();

            // With zero fields a warning is shown, and like a null DataCells both lists are left
            // empty.
            if(temp.DataCells!=null && temp.DataCells.Count==0)
            {
                MessageBox.Show(string.Format("{0}字段数为0，请编辑该模板！",temp.Name),"Cad设计助手",MessageBoxButtons.OK,MessageBoxIcon.Warning);
            }

            //获取模板属性字段列表写入combobox
            if (temp.DataCells != null && temp.DataCells.Count > 0)//模板有属性字段
            {
                // The template's field names become the choices for both the page-number and the
                // total-page columns.
                foreach (Template.DataCell dc in temp.DataCells)
                {
                    pclist.Add(dc.Name);
                }
            }
            //更新显示内容
            pcodeCell.Items.Clear();//清除
            pcountCell.Items.Clear();//清除
            pcodeCell.Items.AddRange(pclist.ToArray());
            pcountCell.Items.AddRange(pclist.ToArray());
            // After the lists are rebuilt, a field the new template lacks is blanked: switching
            // from a template with field X to one without X resets the cell to "". During
            // BindTableInfo both cells are still null at this point, so they are left for it to
            // set.
            if (pcodeCell.Value != null && !pcodeCell.Items.Contains(pcodeCell.Value.ToString())) pcodeCell.Value = "";
            if (pcountCell.Value != null && !pcountCell.Items.Contains(pcountCell.Value.ToString())) pcountCell.Value = "";
        }

        /// <summary>
        /// 表格编辑完成，更新并保存框定义
        /// </summary>
        /// <returns></returns>
        public bool SaveTableEdit()
        {
            // Columns 2 and 3 are BlockWidth and BlockHeight. A null there becomes "0", so later
            // ToString calls on them do not meet null.
            for(int i=0;i<dgvTable.Rows.Count;i++)
            {
                if (dgvTable.Rows[i].Cells[2].Value == null)
                    dgvTable.Rows[i].Cells[2].Value = "0";
                if (dgvTable.Rows[i].Cells[3].Value == null)
                    dgvTable.Rows[i].Cells[3].Value = "0";
            }
            // Unlike toolStripSave_Click, this path asks for confirmation and skips RegEditValue.
            // The method returns false only when the user chose Yes and a required field was
            // empty; a declined or unchanged edit returns true with NeedToSave false.
            if (HasChanged() && MessageBox.Show("是否保存对当前表格内容修改！", "Cad设计助手", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)==DialogResult.Yes)
            {
                if (!SaveReferInfo())
                    return false;
                UpdateTabInfo();
                NeedToSave = true;
                return true;//保存成功
            }
            else
            {
                NeedToSave = false;
                return true;//不做其他处理
            }
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        private bool SaveReferInfo()
        {
            // The six checks run in order, first page and then other pages. The first empty field
            // shows its message and returns false before any assignment, so a failed save never
            // leaves refTable half updated.
            if (dgvTable.Rows[0].Cells["BlockName"].Value == null || dgvTable.Rows[0].Cells["BlockName"].Value.ToString() == "")
            {
                MessageBox.Show("首页模板块名（文件名）不能为空！", "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning); return false;
            }
            if (dgvTable.Rows[0].Cells["PageIndex"].Value == null || dgvTable.Rows[0].Cells["PageIndex"].Value.ToString() == "")
            {
                MessageBox.Show("首页模板页码字段不能为空！", "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning); return false;
            }
            if (dgvTable.Rows[0].Cells["TotalPage"].Value == null || dgvTable.Rows[0].Cells["TotalPage"].Value.ToString() == "")
            {
                MessageBox.Show("首页模板总页码字段不能为空！", "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning); return false;
            }
            if (dgvTable.Rows[1].Cells["BlockName"].Value == null || dgvTable.Rows[1].Cells["BlockName"].Value.ToString() == "")
            {
                MessageBox.Show("其他页模板块名（文件名）不能为空！", "Cad设计助手", MessageBoxButtons.OK,MessageBoxIcon.Warning); return false;
            }
            if (dgvTable.Rows[1].Cells["PageIndex"].Value == null || dgvTable.Rows[1].Cells["PageIndex"].Value.ToString() == "")
            {
                MessageBox.Show("其他页模板页码字段不能为空！", "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning); return false;
            }
            if (dgvTable.Rows[1].Cells["TotalPage"].Value == null || dgvTable.Rows[1].Cells["TotalPage"].Value.ToString() == "")
            {
                MessageBox.Show("其他页模板总页码字段不能为空！", "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning); return false;
            }    
    
            //执行保存:
            refTable.firBlkName = dgvTable.Rows[0].Cells["BlockName"].Value == null ? "" :dgvTable.Rows[0].Cells["BlockName"].Value.ToString();     
            // Every checked value is non-null by here, so these conversions yield the selected
            // text.
            refTable.firPageCode = dgvTable.Rows[0].Cells["PageIndex"].Value == null ?  "" : dgvTable.Rows[0].Cells["PageIndex"].Value.ToString();
            refTable.firPageCount = dgvTable.Rows[0].Cells["TotalPage"].Value == null ? "" :dgvTable.Rows[0].Cells["TotalPage"].Value.ToString();
            //其他页模块名
            refTable.SecBlkName = dgvTable.Rows[1].Cells["BlockName"].Value == null ?"" : dgvTable.Rows[1].Cells["BlockName"].Value.ToString();
            refTable.SecPageCode = dgvTable.Rows[1].Cells["PageIndex"].Value == null ? "" :dgvTable.Rows[1].Cells["PageIndex"].Value.ToString();
            refTable.SecPageCount = dgvTable.Rows[1].Cells["TotalPage"].Value == null ? "" : dgvTable.Rows[1].Cells["TotalPage"].Value.ToString();
            return true;
        }

        /// <summary>
        /// 修改图幅数据对应项内容
        /// </summary>
        void UpdateTabInfo()
        {
            // Replaces the first TableList entry whose TableName matches refTable's. If none
            // matches, the list is left unchanged.
            for (int i = 0; i < frameData.TableList.Count; i++)
                if (frameData.TableList[i].TableName == refTable.TableName)
                {
                    frameData.TableList[i] = refTable;
                    return;
                }
        }

        //编辑后需要重布图纸目录
        private void dgvTable_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the column header.
            if (e.RowIndex == -1)//忽略标题行
                return;
            // Column 1 is BlockName; picking a template there rebuilds that row's page-field
            // choices.
            if (e.ColumnIndex == 1)//表格类型名
            {
                if (!string.IsNullOrEmpty(dgvTable[e.ColumnIndex, e.RowIndex].Value.ToString()))
                {
                    tabPageInfo(dgvTable[e.ColumnIndex, e.RowIndex].Value.ToString(), e.RowIndex);
                }
            }
            // Any cell change after Load marks the table for re-layout.
            if (HasLoad) NeedReSave = true;
        }



        private void toolStripSave_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvTable.Rows.Count; i++)
            {
                if (dgvTable.Rows[i].Cells[2].Value == null)
                    dgvTable.Rows[i].Cells[2].Value = "0";
                if (dgvTable.Rows[i].Cells[3].Value == null)
                    dgvTable.Rows[i].Cells[3].Value = "0";
            }
            // HasChanged compares only the block names and page fields, so editing only a width or
            // height does not save here.
            if (!HasChanged())
                return;

            // Unlike SaveTableEdit, no confirmation is asked, but width and height must pass the
            // number check first.
            if (!RegEditValue())
                return;

            //执行保存:
            if (!SaveReferInfo())
                return;
            UpdateTabInfo();
            NeedToSave = true;
            // The host is notified only after refTable and frameData.TableList have been updated.
            if (IsChanged != null)
                IsChanged();  
        }

        private void toolStripPreview_Click(object sender, EventArgs e)
        {
            try
            {
                // The folder is the text of the app path before its last backslash, plus \ModFile\
                // and frameData.Fname. For example, a path X\Y gives X\ModFile\ followed by Fname.
                string curModPath = Tools.GetAppPath().Substring(0, Tools.GetAppPath().LastIndexOf("\\")) + @"\ModFile\" + frameData.Fname;//模板文件路径   
                DrawTable(refTable,curModPath);
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(Tools.ExpandStackTrace(ex));
            }
        }

        private void toolStripClose_Click(object sender, EventArgs e)
        {
            // On false the user may return to editing. Choosing No closes without saving.
            if (!SaveTableEdit())
            {
                if (MessageBox.Show("继续编辑请单击按钮“是”；\n退出编辑请单击按钮“否”", "Cad设计助手", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                    return;
            }
            // NeedReSave is cleared whether or not the edit was saved.
            NeedReSave = false;
            if (IsChanged != null)
                IsChanged();//刷新工作状态
            // The new panel is added first, then index 0 is removed and disposed. This expects the
            // parent to be a SplitterPanel holding this control at index 0.
            TemplateInfo ttl = new TemplateInfo();
            ((SplitterPanel)this.Parent).Controls.Add(ttl);
            ((SplitterPanel)this.Parent).Controls.RemoveAt(0);
            // After this call the control is disposed and removed from its parent, so nothing
            // after it should use it.
            Dispose();
        }

        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            // Hovering over the toolbar activates the hosting form. ParentForm must be non-null
            // here.
            this.ParentForm.Activate();
        }

        #endregion


        #region   控件方法
        /// <summary>
        /// 图纸目录预览
        /// </summary>
        /// <param name="ftable"></param>
        /// <param name="curModPath"></param>
        private void DrawTable(HTARX.FrameDef.TableType ftable, string curModPath)
        {
            // Each block whose file exists at curModPath\ModDwg\<block name>.dwg is inserted at
            // scale 1 and rotation 0. The first-page block goes at the origin and the other-page
            // block at (250,0,0); a missing file just skips that block. The document is locked
            // because the call comes from a UI control rather than a command.
            List<Entity> ents = new List<Entity>();
            try
            {
                using (Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument.LockDocument())
                {
                    //首页
                    Point3d ptbase = Point3d.Origin;//基点
                    //判断第一种图签类型，在制图空间绘制
                    if (System.IO.File.Exists(string.Format(@"{0}\ModDwg\{1}.dwg", curModPath, ftable.firBlkName)))
                    {
                        BlockReference blkRef = new BlockReference(ptbase, Tools.GetBlockId(string.Format(@"{0}\ModDwg\{1}.dwg", curModPath, ftable.firBlkName)))
                        {
                            ScaleFactors = new Scale3d(1, 1, 1),
                            Rotation = 0
                        };
                        ents.Add(blkRef);
                    }
                    if (System.IO.File.Exists(string.Format(@"{0}\ModDwg\{1}.dwg", curModPath, ftable.SecBlkName)))
                    {
                        //插入块参照
                        ptbase = new Point3d(250, 0, 0);//基点
                        BlockReference blkRef = new BlockReference(ptbase, Tools.GetBlockId(string.Format(@"{0}\ModDwg\{1}.dwg", curModPath, ftable.SecBlkName)))
                        {
                            ScaleFactors = new Scale3d(1, 1, 1),
                            Rotation = 0
                        };
                        ents.Add(blkRef);
                    }
                    // All references collected above go to Tools.AddEntities in one call, as an
                    // empty array when neither file exists.
                    Tools.AddEntities(ents.ToArray());
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(Tools.ExpandStackTrace(ex), "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 判断是否已修改
        /// </summary>
        /// <returns></returns>
        public bool HasChanged()
        {
            //order => 表格类型，首页，待首
            foreach(DataGridViewRow dgvRow in dgvTable.Rows)
            {
                // Rows are matched by their type text in column 0. Columns 1, 4 and 5 (BlockName,
                // PageIndex, TotalPage) are compared with refTable, but width and height are not.
                // For example, the same first-page block with a different page field returns true.
                if (dgvRow.Cells[0].Value.ToString() == "首页模板")
                {
                    if (dgvRow.Cells[1].Value.ToString() != refTable.firBlkName || dgvRow.Cells[4].Value.ToString() != refTable.firPageCode || dgvRow.Cells[5].Value.ToString() != refTable.firPageCount)
                    {
                        return true;
                    }
                }
                if (dgvRow.Cells[0].Value.ToString() == "其他页模板")
                {
                    if (dgvRow.Cells[1].Value.ToString() != refTable.SecBlkName || dgvRow.Cells[4].Value.ToString() != refTable.SecPageCode || dgvRow.Cells[5].Value.ToString() != refTable.SecPageCount)
                    {
                        return true;
                    }
                }             
            }
            return false;
        }
        #endregion

        private void dgvTable_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            //当combox的值发生变化时提交，立即生效。
            if (this.dgvTable.IsCurrentCellDirty)
            {
                // Each change is committed as soon as it is made, so picking a combo item raises
                // CellValueChanged at once rather than when the cell loses focus.
                this.dgvTable.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }
        /// <summary>
        /// 正则表达式验证图签宽高值输入内容
        /// </summary>
        /// <returns></returns>
        private bool RegEditValue()
        {
            // Width and height must be non-negative decimals after trimming: "12" and "12.5" pass,
            // while "12.", ".5", "-3" and "" fail. Nulls were already replaced with "0" by the
            // caller.
            foreach (DataGridViewRow dgvRow in dgvTable.Rows)
            {
                if (!Regex.IsMatch(dgvRow.Cells[2].Value.ToString().Trim(), @"^\d+(\.\d+)?$"))
                {
                    MessageBox.Show(string.Format("图签：{0}的宽度错误！", dgvRow.Cells[0].Value.ToString()), "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                if (!Regex.IsMatch(dgvRow.Cells[3].Value.ToString().Trim(), @"^\d+(\.\d+)?$"))
                {
                    MessageBox.Show(string.Format("图签：{0}的高度错误！", dgvRow.Cells[0].Value.ToString()), "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        } 
    }
}
