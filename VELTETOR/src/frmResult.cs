/*
 * Shows a hierarchy of LevelField records, linked by Parent and GuidID, as a tree beside a list,
 * and exports the same hierarchy to XML. FrmResult_Load builds the tree from BindFields. Selecting
 * a node resolves its Name back to a field through GetSelectField, and ShowChildInfo fills the
 * list with that field's direct children. Double-clicking a list row either opens the row's split
 * drawing in AutoCAD or moves the tree selection down one level, which refills the list through
 * AfterSelect. The menu handlers switch the list view mode, open a drawing, show a row's
 * properties or save the XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
namespace VELTETOR
{
    public partial class FrmResult : Form
    {
        /// <summary>
        /// Must be assigned before the form loads: the Load handler, every lookup and the export
        /// all iterate it directly. The Parent links in it are expected to form a tree.
        /// </summary>
        public List<LevelField> BindFields;
        public FrmResult()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 文本作为数据源
        /// </summary>
        public void ReadXMLInfo()
        {
            string sPath1 = "";
            XElement xe = XDocument.Load(sPath1).Root;
            foreach (XElement trades in xe.Elements("工程"))
            {
             LevelField curField= new LevelField()
                {
                    Name = Convert.ToString(trades.Name)
                };
            }
        }
        /// <summary>
        /// 创建树
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="ParentID"></param>
        /// <param name="lvList"></param>
        public void CreateTree(TreeNode tn, string ParentID, List<LevelField> lvList)
        {
            TreeNode node;
            // Each call scans the whole list for children of ParentID and recurses into each one
            // found, so the Parent links must contain no cycle. Fields flagged IsLastIndex are
            // left out of the tree, though they still appear in the list and in the export.
            foreach (LevelField litem in lvList)
            {
                if (litem.Parent != null && !litem.IsLastIndex && litem.Parent.GuidID == ParentID)
                {
                    node = new System.Windows.Forms.TreeNode();
                    // The node Name holds the GuidID so that AfterSelect and the double-click
                    // handler can map a tree node back to its field.
                    node.Name = litem.GuidID;
                    node.Text = litem.Value;
                    node.Tag = litem.Name;
                    node.ImageIndex = 0;
                    tn.Nodes.Add(node);
                    CreateTree(node, litem.GuidID, lvList);
                }
            }
        }
        /// <summary>
        /// 显示当前节点下子信息
        /// </summary>
        /// <param name="curField"></param>
        public void ShowChildInfo(LevelField curField)
        {
            // Takes a null curField as well. The root node's Name "root" matches no GuidID, so
            // selecting it lists every field whose Parent is null, the top-level fields.
            bool IsEndInfo = false;
            List<LevelField> lvList = new List<LevelField>();
            lvInfo.Items.Clear();
            lvInfo.Columns.Clear();
            foreach (LevelField litem in BindFields)
            {
                if (litem.Parent == curField)
                    lvList.Add(litem);
            }
            if (lvList.Count > 0)
            {
                // Only the first child decides whether the whole level holds drawings, so all
                // siblings are treated as the same kind. Top-level fields never count as drawings,
                // because IsHasChild returns true when Parent is null.
                IsEndInfo = !IsHasChild(lvList[0]);
                // Columns come from the first child: its AnalyName heads the first column, and
                // each of its other AnaFileds names adds one more column, 120 pixels wide.
                lvInfo.Columns.Add(lvList[0].AnalyName, 120);
                foreach (AnalyField analy in lvList[0].AnaFileds)
                {
                    if (analy.Name != lvList[0].AnalyName)
                        lvInfo.Columns.Add(analy.Name, 120);
                }
                if (IsEndInfo)
                {
                    lvInfo.Columns.Add("OldFile", "原文件", 120);
                    lvInfo.Columns.Add("SplitFile", "拆分文件", 120);
                    lvInfo.Columns.Add("DwgSize", "图幅", 80);
                    lvInfo.Columns.Add("Region", "区域", 120);
                    
                }

            }
            ListViewItem item;
            List<AnalyField> anaList;
            foreach (LevelField field in lvList)
            {
               string toolTips="";
                item = new ListViewItem(field.Value);
                toolTips+=string.Format("{0}: {1} \r\n", field.AnalyName,field.Value);
                item.ImageIndex = IsEndInfo ? 1 : 0;
                item.Name = field.GuidID;

                // A working copy is used so that each matched AnalyField is removed. If a field
                // holds two entries with the same name, they then fill two columns of that name in
                // turn instead of one value filling both.
                anaList = new List<AnalyField>();
                anaList.AddRange(field.AnaFileds.ToArray());
                // Column 0 already holds field.Value, so matching starts at column 1. Example:
                // columns [Type, Level] and AnaFileds {Level:"3"}. Type finds no match, so only
                // the tooltip gets the line "Type: " and no subitem is added. Level adds the
                // subitem "3".
                for (int i = 1; i < lvInfo.Columns.Count; i++)
                {
                    bool IsHad = false;
                    foreach (AnalyField analy in anaList)
                    {
                        if (lvInfo.Columns[i].Text == analy.Name)
                        {
                            IsHad = true;
                            toolTips += string.Format("{0}: {1} \r\n", analy.Name,analy.Text);
                            item.SubItems.Add(analy.Text);
                            anaList.Remove(analy);
                            break;
                        }
                    }
                    if (!IsHad)
                    {
                        toolTips +=
                            string.Format("{0}: {1} \r\n", lvInfo.Columns[i].Text,"");
                    }
                }

                
                if (IsEndInfo)
                {
                    // The "File" tag is how the double-click handler tells a drawing row from a
                    // row that can be opened further.
                    item.Tag = "File";
                    item.SubItems.Add(field.dwgInfo.dwgOldName);
                    item.SubItems.Add(field.dwgInfo.dwgSaveName);
                    item.SubItems.Add(field.dwgInfo.dwgSize);
                    item.SubItems.Add(field.dwgInfo.Region);
                    toolTips += string.Format("{0}: {1} \r\n{2}: {3} \r\n{4}: {5}\r\n{6}: {7}\r\n", "原文件", field.dwgInfo.dwgOldName,"拆分文件",field.dwgInfo.dwgSaveName,"图幅",field.dwgInfo.dwgSize,"区域", field.dwgInfo.Region);
                }
                item.ToolTipText = toolTips;
                lvInfo.Items.Add(item);

            }

        }
        /// <summary>
        /// 点击TreeView时 触发当前视图动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void tvView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Keeps the selected node's icon the same as its normal icon rather than the fixed
            // SelectedImageIndex of 0.
            tvView.SelectedImageIndex = e.Node.ImageIndex;
            tvView.Refresh();
            LevelField curField = GetSelectField(e.Node.Name);
            ShowChildInfo(curField);
        }
       

        public void OutXML()
        {
            try
            {


                // The whole document is built in memory before the save dialog appears, so
                // cancelling the dialog discards it and nothing is written.
                XElement fileElement = new XElement("拆分图纸信息");
                
                foreach (LevelField rootItem in BindFields)
                {
                    XElement root = null;
                    if (rootItem.Parent == null)
                    {
                        // Field Name values become element names, so each must be a valid XML name
                        // or the XElement constructor throws; the catch below then shows the error
                        // and no file is offered for saving.
                        root = new XElement(rootItem.Name, new XAttribute("RegField", rootItem.AnalyName), new XAttribute("Value", rootItem.Value));
                        fileElement.Add(root);
                        foreach (AnalyField ana in rootItem.AnaFileds)
                        {
                            // SetAttributeValue replaces an attribute of the same name, so an
                            // AnalyField named RegField or Value would overwrite the value set
                            // just above.
                            root.SetAttributeValue(ana.Name, ana.Text);
                        }
                        
                        CreateXML(root, rootItem.GuidID, BindFields);
                    }
                }


                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.FileName = "拆分文件信息";
                saveFileDialog.Filter = "XML文件(*.xml)|*.xml"; //设置要选择的文件的类型
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    fileElement.Save(saveFileDialog.FileName);
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 是否有字节点字段
        /// </summary>
        /// <param name="curField"></param>
        /// <returns></returns>
        public bool IsHasChild(LevelField curField)
        {
            // A top-level field always counts as having children, even when no field points to it.
            if (curField.Parent == null)
                return true;
            else
            {
                foreach (LevelField litem in BindFields)
                {
                    // Children are found by matching GuidID, not by object reference.
                    // ShowChildInfo does the opposite and compares Parent by reference.
                    if (litem.Parent!=null&&litem.Parent.GuidID == curField.GuidID)
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 创建子XML节点
        /// </summary>
        /// <param name="xe"></param>
        /// <param name="parentID"></param>
        /// <param name="lvList"></param>
        public void CreateXML(XElement xe, string parentID, List<LevelField> lvList)
        {
            XElement node;
            // Unlike CreateTree, this does not skip IsLastIndex fields, so the export can contain
            // entries the tree does not show.
            foreach (LevelField litem in lvList)
            {
                if (litem.Parent != null && litem.Parent.GuidID == parentID)
                {
                    node = new XElement(litem.Name);
                    node.SetAttributeValue("RegField", litem.AnalyName);
                    xe.Add(node);
                    node.SetAttributeValue("Value", litem.Value);
                    foreach (AnalyField ana in litem.AnaFileds)
                    {
                        node.SetAttributeValue(ana.Name, ana.Text);
                    }
                    // A field with no children is written as a drawing entry with its source file,
                    // split file, sheet size and region. A field with children gets nested
                    // elements instead, and the recursion always searches the full BindFields.
                    if (IsHasChild(litem))
                    {
                        CreateXML(node, litem.GuidID, BindFields);
                    }
                    else
                    {
                        node.SetAttributeValue("原始文件", litem.dwgInfo.dwgOldName);
                        node.SetAttributeValue("拆分文件", litem.dwgInfo.dwgSaveName);
                        node.SetAttributeValue("图幅", litem.dwgInfo.dwgSize);
                        node.SetAttributeValue("区域", litem.dwgInfo.Region);
                    }
                }
            }
        }
        /// <summary>
        /// 获取当前选中的字段
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        private LevelField GetSelectField(string Id)
        {
            // Linear search that returns the first field with this GuidID, or null when none
            // matches, as for the "root" node.
            foreach (LevelField litem in BindFields)
            {
                if (litem.GuidID == Id)
                    return litem;
            }
            return null;
        }

        private void FrmResult_Load(object sender, EventArgs e)
        {
            // The fixed root node gathers the top-level fields under one entry. Its Name "root" is
            // what lets ShowChildInfo list the top level when it is selected.
            TreeNode tn = new System.Windows.Forms.TreeNode();
            tn.Text = "图纸信息";
            tn.Tag = "root";
            tn.Name = "root";
            tn.ImageIndex = 0;
            tvView.Nodes.Add(tn);
            TreeNode node;
            foreach (LevelField litem in BindFields)
            {
                if (litem.Parent == null)
                {
                    node = new System.Windows.Forms.TreeNode();
                    node.Text = litem.Value;
                    node.Name = litem.GuidID;
                    // Top-level nodes carry Value in Tag, while nodes built by CreateTree carry
                    // Name.
                    node.Tag = litem.Value;
                    node.ImageIndex = 0;
                    tn.Nodes.Add(node);
                    CreateTree(node, litem.GuidID, BindFields);
                }
            }
        }

        private void lvInfo_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left)
                {

                    // With no row selected, indexing the selection throws, and the catch below
                    // shows the message.
                    ListViewItem item = lvInfo.SelectedItems[0];
                    if (Convert.ToString(item.Tag) == "File")
                    {
                        LevelField curField = GetSelectField(item.Name);

                        // The second argument asks AutoCAD to open the split drawing read-only.
                        Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.Open(curField.dwgInfo.dwgSaveName, true);
                    }
                    else
                    {
                        TreeNode treeSelected = null;
                        // Looks only among the children of the currently selected tree node. The
                        // list always shows that node's children, so a row's GuidID should match
                        // one of them.
                        foreach (TreeNode treeNode in tvView.SelectedNode.Nodes)
                        {
                            if (item.Name == treeNode.Name)
                                treeSelected = treeNode;
                        }
                        if (treeSelected != null)
                        {
                            // Setting SelectedNode raises AfterSelect, which refills the list with
                            // the next level down.
                            tvView.SelectedNode = treeSelected;
                            tvView.Refresh();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Both the list's context "View" submenu and the main View menu use this handler, and the
        /// view mode is chosen by the clicked item's Tag.
        /// </summary>
        private void tsPingpu_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            // Only the main View menu entries carry check marks. An entry is checked when its Name
            // equals the clicked item's Name and unchecked otherwise.
            foreach (ToolStripMenuItem ts in TsViewStrip.DropDownItems)
            {
                if (ts.Name.Trim() == item.Name.Trim())
                {
                    ts.CheckState = CheckState.Checked;
                }
                else
                {
                    ts.CheckState = CheckState.Unchecked;
                }
            }
            switch (Convert.ToString(item.Tag))
            {
                case "LargeImage":
                    lvInfo.View = System.Windows.Forms.View.LargeIcon; break;
                case "SmallImage":
                    lvInfo.View = System.Windows.Forms.View.SmallIcon; break;
                case "Detail":
                    lvInfo.View = System.Windows.Forms.View.Details; break;
                case "List":
                    lvInfo.View = System.Windows.Forms.View.List; break;
                case "Title":
                    // The Tag "Title" selects the Tile view.
                    lvInfo.View = System.Windows.Forms.View.Tile; break;
                default:
                    lvInfo.View = System.Windows.Forms.View.Details; break;
            }
        }

        private void lvInfo_MouseClick(object sender, MouseEventArgs e)
        {
            // A right-click shows the row menu with Open and Properties at the cursor.
            if (e.Button == MouseButtons.Right)
            {
                LvItemStrip.Show(lvInfo, e.Location);
            }
        }

        private void TsDaKaiItem_Click(object sender, EventArgs e)
        {
            try {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                // Export, open and properties all dispatch here on the menu item's Tag. Any
                // exception, such as "Attribute" with nothing selected, is caught with no message.
                switch (Convert.ToString(item.Tag))
                {
                    case "OutXML":

                        OutXML();

                        break;
                    case "OpenEntity":
                        OpenEntity();
                        break;
                    case "Attribute":
                        ShowFieldProperty(lvInfo.SelectedItems[0].Name);
                        break;
                }
            }
            catch { }

        }
        /// <summary>
        /// 显示 当前字段 属性信息
        /// </summary>
        /// <param name="GuidID"></param>
        private void ShowFieldProperty(string GuidID)
        {
            LevelField field = GetSelectField(GuidID);
            // An unknown GuidID shows nothing.
            if (field == null) return;
            string info = string.Format("{0}: {1}\r\n", field.Name, field.Value);
            foreach (AnalyField analy in field.AnaFileds)
            {
                info += string.Format("{0}: {1}\r\n", analy.Name, analy.Text);
            }
            // A drawing row also shows where its split file came from.
            if (!IsHasChild(field))
            {
                info += string.Format("{0}: {1}\r\n{2}: {3}\r\n{4}: {5}\r\n{6}: {7}\r\n", "原文件", field.dwgInfo.dwgOldName, "拆分文件", field.dwgInfo.dwgSaveName, "图幅", field.dwgInfo.dwgSize, "区域", field.dwgInfo.Region);
            }
            MessageBox.Show(info, "属性");
        }
        /// <summary>
        /// 打开对应图的实体
        /// </summary>
        private void OpenEntity()
        {
            // Builds a left-button double-click at the current mouse position so the double-click
            // logic can be reused. That handler reads only the button and the current selection,
            // so the sender passed in has no effect.
            MouseEventArgs e=new MouseEventArgs(MouseButtons.Left,2,Control.MousePosition.X,Control.MousePosition.Y,0);
            lvInfo_MouseDoubleClick(lvInfo.SelectedItems[0], e);
        }

        private void conLvStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // While a row is selected the view-mode menu is suppressed, which leaves the
            // right-click row menu to appear on its own.
            if (lvInfo.SelectedItems.Count > 0)
            {
                e.Cancel = true;
            }
        }

        private void tvView_MouseClick(object sender, MouseEventArgs e)
        {
            // Selects the node under the cursor for any mouse button, so a right-click also
            // selects it and raises AfterSelect, which refreshes the list.
            TreeNode tn=tvView.GetNodeAt(e.X, e.Y);
            if (tn != null)
                tvView.SelectedNode=tn;
        }

        private void lvInfo_ColumnClick(object sender, ColumnClickEventArgs e)
        {
        }
    }
}
