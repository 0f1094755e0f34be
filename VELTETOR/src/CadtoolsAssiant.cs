/*
 * Edits frame templates through a tree of classes, versions and table types, swapping the
 * right-hand panel for a matching editor when a node is selected. Fds holds one FrameData per
 * version, and each is built while FrameDef.CurFrameVer names that version. CurFrameData and the
 * editors work on whichever version is current at the time. Before the selection changes or the
 * form closes, LeavePanel saves the open editor or keeps it open. The toolbar saves all versions,
 * opens the title-block manager, or builds a template from a drawing that has none.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using HTARX;

namespace VELTETOR
{
    /// <summary>
    /// 模板制作助手
    /// </summary>
    public partial class CadtoolsAssiant : Form
    {
        /// <summary>
        /// Set true by the constructor and false on FormClosed, so it tells whether an instance is
        /// between creation and close.
        /// </summary>
        public static bool IsLoad = false;
        private List<FrameData> Fds = new List<FrameData>();//每个版本一份图幅数据
        private string ModFilePath;

        public CadtoolsAssiant()
        {
            InitializeComponent();
            IsLoad = true;
            // Cuts the application path at its last backslash and appends ModFile; for example,
            // "C:\Tools\bin" gives "C:\Tools\ModFile".
            ModFilePath = Tools.GetAppPath().Substring(0, Tools.GetAppPath().LastIndexOf("\\")) + @"\ModFile";
            // Set before FrameDef.FrameVers is read in the loop below.
            FrameDef.FrameDefDocPath = ModFilePath + @"\frame.xml";
            //类别=》版本（类别[子类]）=》表格类型
            foreach (string ver in FrameDef.FrameVers)
            {
                // The version is made current before Frames, Tables and Templets are read on the
                // next line, so this FrameData is built while that version is current.
                FrameDef.CurFrameVer = ver;
                Fds.Add(new FrameData(ver, FrameDef.Frames, FrameDef.Tables, FrameDef.Templets));
                // The class is the text before the first '['; "A[x]" and "A[y]" both give "A" and
                // share one top-level node, and a version without '[' is its own class.
                string cls = ver.Split('[')[0];
                TreeNode clsNode = TvFrames.Nodes.ContainsKey(cls) ? TvFrames.Nodes[cls] : TvFrames.Nodes.Add(cls, cls);
                TreeNode verNode = clsNode.Nodes.Add(ver, ver);
                // Table nodes use the table name as text, and AfterSelect later finds the table in
                // TableList by that text.
                foreach (FrameDef.TableType tt in FrameDef.Tables)
                    verNode.Nodes.Add(tt.TableName, tt.TableName);
            }
            TvFrames.ExpandAll();
            // After the loop the last version is current, so the first one is made current again
            // for the initial list and panel.
            FrameDef.CurFrameVer = FrameDef.FrameVers[0];
            RefreshNames();
            ShowPanel(new TemplateInfo());
        }

        /// <summary>
        /// 当前版本的图幅数据
        /// </summary>
        private FrameData CurFrameData()
        {
            // Returns null when no FrameData has the current version's name.
            return Fds.Find(fd => fd.Fname == FrameDef.CurFrameVer);
        }

        /// <summary>
        /// 右侧面板换为panel
        /// </summary>
        private void ShowPanel(Control panel)
        {
            while (splitContainer1.Panel2.Controls.Count > 0) splitContainer1.Panel2.Controls[0].Dispose();
            // The loop above ends because disposing a child removes it from Panel2.Controls, so
            // the old editor is released and only the new one is shown.
            splitContainer1.Panel2.Controls.Add(panel);
        }

        /// <summary>
        /// 离开当前编辑面板前保存其修改，返回false则留在该面板
        /// </summary>
        private bool LeavePanel()
        {
            // Answering No for a changed SubClassDgv falls through to return true, so its edits
            // are dropped; Yes returns whatever SaveEdit returns.
            if (splitContainer1.Panel2.Controls.Count == 0) return true;
            SubClassDgv scd = splitContainer1.Panel2.Controls[0] as SubClassDgv;
            if (scd != null && scd.IsChanged && MessageBox.Show("是否保存对当前字段及级别的修改！", "Cad设计助手", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                return scd.SaveEdit();
            TemplateTable tt = splitContainer1.Panel2.Controls[0] as TemplateTable;
            if (tt != null)
            {
                // A TemplateTable that fails to save keeps the user on it; after a successful
                // save, the IsChanged delegate set in AfterSelect writes all versions to XML when
                // NeedToSave is set.
                if (!tt.SaveTableEdit()) return false;
                tt.IsChanged();
            }
            return true;
        }

        private void TvFrames_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Cancelling keeps the old node selected and the old panel open.
            if (!LeavePanel()) e.Cancel = true;
        }

        private void TvFrames_AfterSelect(object sender, TreeViewEventArgs e)
        {
            //类别：编辑其各版本的分析字段和级别
            if (e.Node.Level == 0)
            {
                // A class node gets every FrameData whose version shares its class, and the
                // current version is left unchanged.
                ShowPanel(new SubClassDgv(Fds.FindAll(fd => fd.Fname.Split('[')[0] == e.Node.Text), e.Node.Text));
                return;
            }
            // A level-1 node is a version and a level-2 node is a table under one; either way the
            // version becomes current before the panel is built, so CurFrameData below returns it.
            TreeNode verNode = e.Node.Level == 1 ? e.Node : e.Node.Parent;
            FrameDef.CurFrameVer = verNode.Text;
            RefreshNames();
            if (e.Node.Level == 1)
            {
                ShowPanel(new TemplateInfo());
                return;
            }
            //表格类型：编辑其首页和其他页图签
            FrameData fdata = CurFrameData();
            TemplateTable table = new TemplateTable(fdata.TableList.Find(t => t.TableName == e.Node.Text), fdata);
            // LeavePanel invokes this after SaveTableEdit succeeds; it saves every version in Fds,
            // not only this one.
            table.IsChanged = delegate
            {
                if (table.NeedToSave) XmlTemplate.SaveFrameTable(Fds, true);
                return table.NeedToSave;
            };
            ShowPanel(table);
        }

        /// <summary>
        /// 更新无模板图签列表
        /// </summary>
        private void UpdateNames(List<string> names)
        {
            LbTuQian.Items.Clear();
            LbTuQian.Items.AddRange(names.ToArray());
            // A shown TemplateInfo is replaced with a new one so that it reflects the new list;
            // other editors stay open.
            if (splitContainer1.Panel2.Controls.Count > 0 && splitContainer1.Panel2.Controls[0] is TemplateInfo)
                ShowPanel(new TemplateInfo());
        }

        private void RefreshNames()
        {
            // Called after each change of the current version so that the no-template list matches
            // it.
            UpdateNames(TemplateInfo.GetNullTuQian().Keys.Cast<string>().ToList());
        }

        private void tsSave_Click(object sender, EventArgs e)
        {
            XmlTemplate.SaveFrameTable(Fds, true);
        }

        private void tsTuQian_Click(object sender, EventArgs e)
        {
            TuQianManagement tqm = new TuQianManagement(TemplateInfo.GetNullTuQian(), FrameDef.CurModPath + @"\ModDwg");
            // The manager calls UpdateNames with its own list so that changes it makes show up
            // here.
            tqm.UpdateTemplatesNames = UpdateNames;
            tqm.ShowDialog(this);
        }

        /// <summary>
        /// 由无模板图签制作模板：每个属性定义为一个字段
        /// </summary>
        private void tsMakeTemplate_Click(object sender, EventArgs e)
        {
            if (LbTuQian.SelectedItem == null) return;
            string name = LbTuQian.SelectedItem.ToString();
            ChooseType ct = new ChooseType();
            ct.label1.Text = "模板名字：" + name;
            if (ct.ShowDialog(this) != DialogResult.OK) return;
            Template temp = new Template { Name = name, Type = ct.Type };
            using (Database db = new Database(false, true))
            {
                // Reads the drawing named after the list entry from the ModDwg folder into a
                // separate database, without opening it in the editor.
                db.ReadDwgFile(string.Format(@"{0}\ModDwg\{1}.dwg", FrameDef.CurModPath, name), FileShare.Read, true, null);
                using (Transaction tr = db.TransactionManager.StartTransaction())
                {
                    // Only attribute definitions in the current space become cells; each ID is the
                    // cell count before adding, so IDs run 0, 1, 2 and so on.
                    foreach (ObjectId id in (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead))
                    {
                        AttributeDefinition ad = tr.GetObject(id, OpenMode.ForRead) as AttributeDefinition;
                        if (ad == null) continue;
                        Extents3d ext = ad.GeometricExtents;
                        // Corners come from the extents with Z dropped; extents (10,5)-(40,12)
                        // give TLPoint (10,12) and BRPoint (40,5).
                        temp.DataCells.Add(new Template.DataCell
                        {
                            ID = temp.DataCells.Count,
                            Name = ad.Tag,
                            Path = name,
                            Layer = ad.Layer,
                            TextStyle = ad.TextStyleName,
                            Text = ad.TextString,
                            TextHeight = ad.Height,
                            TextAngle = ad.Rotation,
                            TLPoint = new Point3d(ext.MinPoint.X, ext.MaxPoint.Y, 0),
                            BRPoint = new Point3d(ext.MaxPoint.X, ext.MinPoint.Y, 0)
                        });
                    }
                }
            }
            // The template joins the current version's block list, the whole list is rewritten
            // under Templates with the version name, and the no-template list is rebuilt.
            FrameData fdata = CurFrameData();
            fdata.BlockList.Add(temp);
            XmlTemplate.WriteTemplates(fdata.BlockList, string.Format(@"{0}\Templates\{1}", ModFilePath, fdata.Fname));
            FrameDef.CurFrameVer = fdata.Fname;
            RefreshNames();
        }

        private void CadtoolsAssiant_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled in the same cases as a node change.
            if (!LeavePanel()) e.Cancel = true;
        }

        private void CadtoolsAssiant_FormClosed(object sender, FormClosedEventArgs e)
        {
            IsLoad = false;
        }
    }
}
