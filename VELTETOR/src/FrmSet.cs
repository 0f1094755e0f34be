/*
 * Drives a dialog that collects drawing-frame settings, fills the title-block fields, and keeps
 * named sets of those field values in a local XML history file. The radio buttons and combo boxes
 * write into private fields (scale, direction, lengthening count, frame index and flags), and
 * SetDirect and SetSizeInfo keep the direction buttons and the size label in step with the chosen
 * frame. The grid rows come from the current frame version's templates, and their values are
 * looked up in activeht, the table loaded from or saved to the CTKInfo section of HistoryData.xml.
 * On OK, the grid is written back to activeht and the file, then the frame is selected and drawn
 * with the non-empty, non-signature values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using HTARX;
using System.IO;
using System.Xml.Linq;
using System.Collections;
using VELTETOR;

namespace VELTETOR
{
    public partial class FrmSet : Form
    {
        private double xyScale = 0;// 绘图比例
        private int directFlag = 0; // 0 （自动）1 横向 2 纵向 
        private bool labFlag = false; // true 破除  false 不破除
        private int extNum = 0; // 加长值
        /// <summary>
        /// Frame index passed to FrameDef.SelectFrame: 0 to 4 for A0 to A4, or -1 when the
        /// automatic size radio is chosen.
        /// </summary>
        private int id = 0;
        /// <summary>
        /// Frame chosen by the size radios; its DirectFlag, sizes and ValA1 figures drive SetDirect
        /// and SetSizeInfo.
        /// </summary>
        private FrameDef.FrameType currFrame = new FrameDef.FrameType();
        /// <summary>
        /// Names of signature cells in the current frame version; these are kept out of the grid,
        /// the drawn values and the AddFrmInfo output.
        /// </summary>
        Hashtable htSign = new Hashtable();// 添加签章标识
        public FrmSet()
        {
            InitializeComponent();
            FrameXmlPath = GetAssemblyPath();
            // Takes the parent of the assembly directory and appends ModFile, so for an assembly
            // in X\bin the files are read from X\bin's parent, i.e. X\ModFile.
            FrameXmlPath = FrameXmlPath.Substring(0, FrameXmlPath.LastIndexOf(Path.DirectorySeparatorChar)) + @"\ModFile" ;
            xmlInfo = FrameXmlPath + @"\HistoryData.xml";
        }
        /// <summary>
        /// Field name to value for the selected local configuration; filled by ElementToHash or
        /// SaveEdit and read by the grid, the XML writers and btnOK_Click.
        /// </summary>
        private Hashtable activeht = new Hashtable();
        private string xmlInfo = "";
        private string FrameXmlPath = "";
        public void Init()
        {
            // Points at ModFile directly inside the assembly directory, not its parent, and leaves
            // xmlInfo as the constructor set it.
            FrameXmlPath = GetAssemblyPath() + @"\ModFile";
        }
        public string GetAssemblyPath()
        {
            return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
        }
        private void FrmSet_Load(object sender, EventArgs e)
        {
            try
            {
                FrameDef.FrameDefDocPath = FrameXmlPath + @"\frame.xml";
                // The sign folder sits beside ModFile, because GetDirectoryName strips the ModFile
                // segment.
                Template.SignPath = System.IO.Path.GetDirectoryName(this.FrameXmlPath) + @"\signfile";

                if (FrameDef.FrameVers != null)
                {
                    foreach (string s in FrameDef.FrameVers) cmbFrmtype.Items.Add(s);
                }
                // Setting these raises the CheckedChanged handlers, so currFrame, id and
                // directFlag get their starting values (automatic size, horizontal direction)
                // before the form is shown.
                radioauto.Checked = true;
                radiocross.Checked = true;
                // The second version is preselected only when more than one exists; this builds
                // the grid rows before LoadLocationConfig selects a saved configuration, so loaded
                // values have rows to fill.
                cmbFrmtype.SelectedIndex = cmbFrmtype.Items.Count > 1 ? 1 : -1;
                cmbFrmScale.SelectedIndex = 0;
                // Index 1 is the "0" item, so extNum starts at 0.
                cmbAddLength.SelectedIndex = 1;
                LoadLocationConfig();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }


        // 选择标题栏类型
        private void cmbFrmtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The grid and htSign are rebuilt for each version change; htHtml is only used to show
            // each field name once.
            dgvfrminfo.Rows.Clear();
            Hashtable htHtml = new Hashtable();
            htSign = new Hashtable();

            FrameDef.CurFrameVer = cmbFrmtype.SelectedItem.ToString();

            foreach (Template template in FrameDef.Templets)
            {
                // Only templates of Type 1 supply fields, and the one named HQL is skipped.
                if (template.Type == 1)
                {
                    if (template.Name == "HQL")
                    {
                        continue;
                    }

                    foreach (Template.DataCell dc in template.DataCells)
                    {
                        if (!string.IsNullOrEmpty(dc.Name) && !htHtml.Contains(dc.Name))
                        {
                            // 签名字段只记录到htSign中，不显示
                            if (dc.CtrlType == "签名")
                            {
                                htSign[dc.Name] = "";
                            }
                            else
                            {
                                // Non-signature cells are cast to TextCell; the row shows the
                                // field name and, if present, the value from activeht, otherwise
                                // an empty string.
                                htHtml[dc.Name] = ((Template.TextCell)dc).Text;
                                int rowIndex = dgvfrminfo.Rows.Add();

                                dgvfrminfo.Rows[rowIndex].Cells[0].Value = dc.Name;
                                dgvfrminfo.Rows[rowIndex].Cells[1].Value = activeht.Contains(dc.Name) ? activeht[dc.Name] : "" ;
                            }                           
                        }
                    }
                }
            }
        }



        // 确定按钮
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // 没有选择图框信息，则提示
                if (activeht.Count < 1)  
                {
                    // Nothing can be drawn until a local configuration has been loaded or its
                    // fields filled, since activeht supplies the values.
                    MessageBox.Show("请从服务器上选择一个卷册文件，或是选择一个用户配置文件");
                    return;
                }
                // 选项插入xml
                SaveTkInfo();
                // 把窗体隐藏，老的wincad是直接把窗体关闭。
                this.Hide();
                // 选择图框，其实是去取图框信息，然后对图框进行huatu。
                FrameDef.FrameType frm = FrameDef.SelectFrame(cmbFrmtype.Text, xyScale, directFlag, labFlag, extNum, id);

                // Id 9999 is the marker for no frame chosen; the dialog reappears and nothing is
                // drawn.
                if (frm.Id == 9999)
                {
                    Tools.WriteMessage("*图框为空，已取消*");
                    this.Show();
                    return;
                }

                //删除掉为空或是签名的值
                Hashtable ht = new Hashtable();
                // Only non-empty values whose key isn't a signature field go to DrawFrame; the
                // saved configuration itself keeps all of them.
                foreach (DictionaryEntry de in activeht)
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(de.Value)) && !htSign.Contains(Convert.ToString(de.Key))) ht[de.Key] = de.Value;
                }
                DwgOperation.DrawFrame(frm, ht);
            }
            catch (Exception ex)
            {
                // 这边先不关闭窗体
                MessageBox.Show(ex.Message, "图框绘制出错！");
            }
            // Reached after success and after a caught error, so the dialog always comes back.
            this.Show();
        }

        // 选择图框，目前不删除
        private void btnSelect_Click(object sender, EventArgs e)
        {
        }

        // 取消按钮
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form.
            this.DialogResult = DialogResult.Cancel;
        }

        // A0-->纵向
        private void radioA0_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbu = sender as RadioButton;
            // A4的时候禁止加长
            cmbAddLength.Enabled = rbu.Text == "A4" ? false : true;

            // The radio's Text picks the frame: A0 to A4 map to FrameDef.Frames[0] to [4] with the
            // same id, and the automatic choice gives an empty FrameType with id -1.
            switch (rbu.Text)
            {
                case "A0":
                    currFrame = FrameDef.Frames[0];
                    id = 0;
                    break;
                case "A1":
                    currFrame = FrameDef.Frames[1];
                    id = 1;
                    break;
                case "A2":
                    currFrame = FrameDef.Frames[2];
                    id = 2;
                    break;
                case "A3":
                    currFrame = FrameDef.Frames[3];
                    id = 3;
                    break;
                case "A4":
                    currFrame = FrameDef.Frames[4];
                    id = 4;
                    break;
                case "自动":
                    currFrame = new FrameDef.FrameType();
                    id = -1;
                    break;
                default: break;
            }
            SetDirect();  // 设置横向
        }

        private void radiocross_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rbu = sender as RadioButton;
            // 横向为1，纵向为2
            directFlag = rbu.Text == "横向" ? 1 : rbu.Text == "纵向" ? 2 : rbu.Text == "自动" ? 0 : 0;
        }
        // 加长
        private void cmbAddLength_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 改变尺寸。
            // Items are "自动" and then "0" to "9", so the index is shifted by one: "自动" gives -1,
            // "0" gives 0 and "2" gives 2.
            extNum = cmbAddLength.SelectedIndex - 1;
            // The label shows the lengthened size, so it is redrawn after each change.
            SetSizeInfo();
        }

        // 删除图鉴添加式高度破除功能
        private void CbIsDele_CheckedChanged(object sender, EventArgs e)
        {
            labFlag = CbIsDele.Checked;
        }
        // 绘图比例
        private void cmbFrmScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The built-in items are all integers, so this parse succeeds; typed text is checked
            // in cmbFrmScale_TextChanged.
            xyScale = double.Parse(cmbFrmScale.Text);
        }

        #region ****** 图鉴信息本地配置
        // 图鉴信息本地配置
        private void cmbTKInfo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The element comes from a freshly loaded copy of the file, so only its field values
            // are used, via ElementToHash.
            XElement curElement = GetCurElement(cmbTKInfo.Text);
            if (!string.IsNullOrEmpty(cmbTKInfo.Text) && curElement != null)
            {
                activeht = ElementToHash(GetCurElement(cmbTKInfo.Text));
                Bindhashdata(activeht);
            }
        }

        // 删除当前选中的本地图框
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Removes the first saved entry whose name matches the combo text, then makes the
            // first remaining name (or an empty string) both the shown and the stored active
            // entry.
            XDocument xd = XDocument.Load(xmlInfo);
            XElement root = xd.Root.Element("CTKInfo");

            foreach (XElement x in root.Elements())
            {
                if (x.Attribute("name").Value == cmbTKInfo.Text)
                {
                    x.Remove();
                    break;
                }
            }

            // activeht and the grid are not cleared here, so the removed entry's values stay on
            // screen.
            cmbTKInfo.Items.Remove(cmbTKInfo.Text);
            cmbTKInfo.Text = cmbTKInfo.Items.Count > 0 ? cmbTKInfo.Items[0].ToString() : "";

            root.SetAttributeValue("Active", cmbTKInfo.Text);
            root.Document.Save(xmlInfo);
        }
        // 保存图框信息到本地配置文件
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveTkInfo();
        }

        // 从本地文件加载下拉列表
        private void LoadLocationConfig()
        {
            try
            {
                if (!File.Exists(xmlInfo))
                {
                    // First run: creates the file with empty CTKInfo and TZMLInfo sections, each
                    // with an empty Active attribute.
                    XElement xe = new XElement("HistoryData", new XElement("CTKInfo", new XAttribute("Active", ""))
                                                                ,
                                                              new XElement("TZMLInfo", new XAttribute("Active", ""))
                                              );
                    xe.Save(xmlInfo);
                }

                XDocument xd = XDocument.Load(xmlInfo);

                XElement root = xd.Root.Element("CTKInfo");

                string tkname = "";
                foreach (XElement x in root.Elements())
                {
                    tkname = x.Attribute("name").Value;
                    if (!string.IsNullOrEmpty(tkname)) cmbTKInfo.Items.Add(tkname);
                }

                // The stored Active name is chosen if it is still listed, otherwise the first
                // name, otherwise an empty string.
                cmbTKInfo.Text = cmbTKInfo.Items.Contains(root.Attribute("Active").Value) ? root.Attribute("Active").Value : cmbTKInfo.Items.Count > 0 ? Convert.ToString(cmbTKInfo.Items[0]) : "";
                root.Document.Save(xmlInfo);
            }
            catch
            {
                // Any failure while creating, reading or saving the file ends up here with one
                // generic message.
                MessageBox.Show("本地文件加载出错！");
            }
        }
        // 添加服务器图鉴信息到本地配置文件
        private void AddFrmInfo(string fname)
        {
            bool appendFlag = true;

            XDocument xd = XDocument.Load(xmlInfo);
            XElement root = xd.Root.Element("CTKInfo");
            XElement volInfo = new XElement("volInfo", new XAttribute("name", fname));

            foreach (DictionaryEntry de in activeht)
            {
                if (htSign.Contains(de.Key))
                {
                    continue;
                }
                XElement fields = new XElement("field", new XAttribute("name", de.Key), new XAttribute("value", de.Value));
                volInfo.Add(fields);
            }

            // An entry with the same name is swapped in place: the new element is inserted after
            // the old one before the old one is removed, so the entry order is kept.
            foreach (XElement x in root.Elements())
            {
                if (x.Attribute("name").Value == fname)
                {
                    x.AddAfterSelf(volInfo);
                    x.Remove();
                    appendFlag = false;
                    break;
                }
            }

            // Only a new name is appended and added to the combo list.
            if (appendFlag)
            {
                root.Add(volInfo);
                cmbTKInfo.Items.Add(fname);
            }

            root.SetAttributeValue("Active", fname);
            root.Document.Save(xmlInfo);
        }
        // 保存本地图框文件信息
        private void SaveTkInfo()
        {
            // The combo text is the entry name, so an empty name blocks both the grid capture and
            // the file write.
            if (cmbTKInfo.Text != "")
            {
                SaveEdit();
                SaveXMLInfo();
            }
            else
            {
                MessageBox.Show("配置文件保存失败", "本地配置工程名称不能为空,请输入配置文件名");
            }
        }

        private void SaveXMLInfo()
        {
            try
            {
                XDocument xd = XDocument.Load(xmlInfo);
                XElement root = xd.Root.Element("CTKInfo");

                root.SetAttributeValue("Active", cmbTKInfo.Text);

                XElement volInfo = new XElement("volInfo", new XAttribute("name", cmbTKInfo.Text));

                // Every key in activeht is written, with values converted to strings, so empty
                // values are saved too.
                foreach (DictionaryEntry de in activeht)
                {
                    XElement fields = new XElement("field", new XAttribute("name", de.Key), new XAttribute("value", Convert.ToString(de.Value)));
                    volInfo.Add(fields);
                }

                // The old entry with this name is removed and the new one is appended at the end,
                // so each save moves that entry to the last position.
                foreach (XElement x in root.Elements())
                {
                    if (x.Attribute("name").Value == cmbTKInfo.Text)
                    {
                        x.Remove();
                        break;
                    }
                }

                root.Add(volInfo);
                root.Document.Save(xmlInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        // 依据选择的图框选择横向纵向
        private void SetDirect()
        {
            // Frames fixed to one direction check that direction and disable the other choices;
            // any other DirectFlag enables all three.
            if (currFrame.DirectFlag == 1) // 横向
            {
                radiocross.Checked = true;
                radiodirect.Enabled = false;
                radiovertical.Enabled = false;
            }
            else if (currFrame.DirectFlag == 2)
            {
                radiovertical.Checked = true;
                radiodirect.Enabled = false;
                radiocross.Enabled = false;
            }
            else
            {
                radiocross.Enabled = true;
                radiodirect.Enabled = true;
                radiovertical.Enabled = true;
            }
            SetSizeInfo();
        }

        // 显示选择的图幅大小
        private void SetSizeInfo()
        {
            // With a fixed size and extNum of 0 or more, the width and A1 count grow by one step
            // each per unit; for example Height 100, Width 200, ExtWidth 50, ValA1 1, ExtValA1
            // 0.25 and extNum 2 give "100 * 300 = 1.5A1". When extNum is -1 the base size is
            // shown, and with the automatic size radio the label reads "auto".
            string sizeInfo = radioauto.Checked == false ? (extNum >= 0 ? (currFrame.Height + " * " + (currFrame.Width + currFrame.ExtWidth * extNum) + " = " + (currFrame.ValA1 + currFrame.ExtValA1 * extNum) + "A1") : currFrame.Height + " * " + currFrame.Width + " = " + currFrame.ValA1 + "A1") : "auto";
            labPageInfo.Text = sizeInfo;
        }
        // 图框比例切换
        private void cmbFrmScale_TextChanged(object sender, EventArgs e)
        {

            // Accepts whole numbers without a leading zero, such as "50", or decimals with digits
            // on both sides of the point, such as "2.5"; "0", "05", ".5" and empty text are
            // rejected.
            if (System.Text.RegularExpressions.Regex.IsMatch(cmbFrmScale.Text, @"^([0-9]+[.][0-9]+|[1-9]\d{0,})$"))
            {
                xyScale = double.Parse(cmbFrmScale.Text);
            }
            else
            {
                MessageBox.Show("只能输入正数！");
                // Going back to the first item sets the text to "1", which passes this check on
                // the next TextChanged and sets xyScale to 1.
                cmbFrmScale.SelectedIndex = 0;
            }
        }

        // 图鉴信息加载到datagrivew 
        private void Bindhashdata(Hashtable hashdata)
        {
            foreach (DataGridViewRow dgvr in dgvfrminfo.Rows)
            {
                // Rows whose field is missing from the table keep their current value.
                if (hashdata.Contains(dgvr.Cells[0].Value))
                {
                    dgvr.Cells[1].Value = hashdata[dgvr.Cells[0].Value];
                }
            }
        }

        // 将活动的hashtable缓存到新创建的hastable中
        private void SaveEdit()
        {
            // When no configuration is loaded, the grid is not captured and activeht stays empty.
            if (activeht.Count == 0) return;
            // For a name not yet in the file, the name is added to the list and activeht starts
            // empty, so only the grid's fields are kept; for an existing name, keys that have no
            // grid row stay.
            if (GetCurElement(cmbTKInfo.Text) == null)
            {
                cmbTKInfo.Items.Add(cmbTKInfo.Text);
                activeht = new Hashtable();
            }

            foreach (DataGridViewRow dgvr in dgvfrminfo.Rows)
            {
                if (!string.IsNullOrEmpty(Convert.ToString(dgvr.Cells[0].Value)))
                {
                    activeht[dgvr.Cells[0].Value] = Convert.ToString(dgvr.Cells[1].Value);
                }
            }
        }


        // 根据选定的项获取配置文件
        private XElement GetCurElement(string fname)
        {
            // A missing history file gives a message and null, so callers skip loading.
            if (!File.Exists(xmlInfo))
            {
                MessageBox.Show("该节点配置信息不存在！");
                return null;
            }

            XDocument xd = XDocument.Load(xmlInfo);
            XElement root = xd.Root.Element("CTKInfo");

            foreach (XElement x in root.Elements())
            {
                if (x.Attribute("name").Value == fname)
                {
                    return x;
                }
            }
            return null;
        }

        // 配置文件Xmlelement转化成Hashtable
        private Hashtable ElementToHash(XElement xe)
        {
            Hashtable ht = new Hashtable();
            foreach (XElement x in xe.Elements())
            {
                // Fields with an empty name are skipped, and a repeated name keeps its last value.
                if (!string.IsNullOrEmpty(x.Attribute("name").Value)) ht[x.Attribute("name").Value] = x.Attribute("value").Value;
            }

            return ht;
        }

        #endregion 
    }
}
