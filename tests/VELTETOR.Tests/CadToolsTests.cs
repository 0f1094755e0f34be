/*
 * Tests that drive the CadTools assistant through its WinForms controls. Each test calls
 * TestHost.Start, opens the assistant with the CadTools command, selects tree nodes, and clicks
 * tool strip items through their private fields. Dialogs captures message texts and lets a handler
 * drive the modal forms a click opens. Save checks compare the XML files under TestHost.ModFile
 * either with their shipped text or with the expected attributes, and each test closes the
 * assistant at its end.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using AcadStandIn;
using HTARX;
using Xunit;

namespace VELTETOR.Tests
{
    public class CadToolsTests
    {
        /// <summary>
        /// Reads the private instance field named item from owner and clicks it as a ToolStripItem;
        /// a wrong name makes GetField return null, so the test fails with an exception.
        /// </summary>
        private static void Click(object owner, string item)
        {
            ((ToolStripItem)owner.GetType().GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner)).PerformClick();
        }

        /// <summary>
        /// Single fails unless exactly one assistant is open after the command.
        /// </summary>
        private static CadtoolsAssiant Open()
        {
            Host.Run("CadTools");
            return Application.OpenForms.OfType<CadtoolsAssiant>().Single();
        }

        private static void Close(CadtoolsAssiant a)
        {
            // Closing runs under Dialogs so any message shown on close is captured.
            using (new Dialogs()) a.Close();
        }

        /// <summary>Selects the tree node at that path and returns the right-hand panel; no message may show.</summary>
        private static Control Select(CadtoolsAssiant a, params string[] path)
        {
            // The first key picks a top-level node, and each further key descends one level.
            TreeView tree = TestHost.Find<TreeView>(a, "TvFrames");
            TreeNode node = tree.Nodes[path[0]];
            foreach (string key in path.Skip(1)) node = node.Nodes[key];
            Dialogs d = new Dialogs();
            tree.SelectedNode = node;
            // Dialogs is disposed before its Messages are read, so every message raised by the
            // selection is counted.
            d.Dispose();
            Assert.Empty(d.Messages);
            // The right-hand panel must hold exactly one control, the one that belongs to the
            // selected node.
            return TestHost.Find<SplitContainer>(a, "splitContainer1").Panel2.Controls.Cast<Control>().Single();
        }

        /// <summary>Clicks an edit button of the panel and drives the FieldPropertyEdit it opens, then OK or the button named.</summary>
        private static void EditFields(SubClassDgv panel, string button, Action<FieldPropertyEdit> edit, string close = "BtnOk")
        {
            using (new Dialogs(f =>
            {
                // Returning false leaves other forms to Dialogs; the edit runs before the close
                // button, so OK applies the changes and BtnCancel discards them.
                if (!(f is FieldPropertyEdit)) return false;
                edit((FieldPropertyEdit)f);
                TestHost.Find<Button>(f, close).PerformClick();
                return true;
            }))
                Click(panel, button);
        }

        [Fact]
        public void CadTools_opens_one_assistant_whose_nodes_show_their_panels()
        {
            TestHost.Start();
            CadtoolsAssiant a = Open();
            Assert.True(CadtoolsAssiant.IsLoad);
            // A second run of the command must not open a second assistant.
            Host.Run("CadTools");
            Assert.Single(Application.OpenForms.OfType<CadtoolsAssiant>());

            ListView fields = TestHost.Find<ListView>(Assert.IsType<SubClassDgv>(Select(a, "通用")), "Lv");
            // Each item is the field name and its group header, which is the field's level.
            Assert.Equal(new[] { "工程名称|工程", "子项|子项", "图号|图纸", "专业|图纸", "图名|图纸" },
                fields.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.Group.Header));
            ListView templates = TestHost.Find<ListView>(Assert.IsType<TemplateInfo>(Select(a, "通用", "通用[简易]")), "LvTemplates");
            Assert.Equal(new[] { "TK简易|图框图签|6", "目录|表格图签|2" },
                templates.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));
            TemplateTable table = Assert.IsType<TemplateTable>(Select(a, "通用", "通用[标准]", "图纸目录"));
            Assert.Equal("目录", table.dgvTable["BlockName", 0].Value);

            Close(a);
            Assert.False(CadtoolsAssiant.IsLoad);
        }

        /// <summary>
        /// The save is refused while a field has no level, and the refused save writes nothing;
        /// renames made in one editor show up in the other.
        /// </summary>
        [Fact]
        public void SubClassDgv_saves_edited_fields_and_levels_with_renames_carried_and_refuses_a_field_without_level()
        {
            TestHost.Start();
            CadtoolsAssiant a = Open();
            string xml = Path.Combine(TestHost.ModFile, "FieldsAndLevels.xml");
            // The shipped text is kept to prove that the refused save leaves the file untouched.
            string shipped = File.ReadAllText(xml);
            SubClassDgv panel = (SubClassDgv)Select(a, "通用");
            EditFields(panel, "tsEditField", f =>
            {
                ((AnaFieldDefine)f.SouceList[0]).Name = "项目名称";
                // Deleting index 3 and then adding leaves the new field, which has no level, at
                // index 4.
                TestHost.Find<ListBox>(f, "LbItems").SelectedIndex = 3;
                TestHost.Find<Button>(f, "BtnDel").PerformClick();
                TestHost.Find<Button>(f, "BtnAdd").PerformClick();
                AnaFieldDefine added = (AnaFieldDefine)TestHost.Find<PropertyGrid>(f, "PgItem").SelectedObject;
                added.Name = "日期字段";
                added.BindFiled = "日期";
            });
            using (Dialogs d = new Dialogs())
            {
                Click(panel, "toolStripSave");
                Assert.Equal(new[] { "分析字段：日期字段 对应的级别为空！" }, d.Messages);
            }
            // The refused save did not write the file.
            Assert.Equal(shipped, File.ReadAllText(xml));

            string carriedField = null, carriedLevel = null;
            EditFields(panel, "tsEditLevel", f =>
            {
                // The first level's BindField already holds the field renamed above.
                carriedField = ((LevFieldDefine)f.SouceList[0]).BindField;
                ((LevFieldDefine)f.SouceList[2]).Name = "图样";
                TestHost.Find<Button>(f, "BtnAdd").PerformClick();
                ((LevFieldDefine)f.SouceList[3]).Name = "日期级";
                ((LevFieldDefine)f.SouceList[3]).BindField = "日期字段";
            });
            EditFields(panel, "tsEditField", f =>
            {
                // Field 2's LevelField already holds the level renamed above, and the added field
                // gets the new level.
                carriedLevel = ((AnaFieldDefine)f.SouceList[2]).LevelField;
                ((AnaFieldDefine)f.SouceList[4]).LevelField = "日期级";
            });
            Assert.Equal(new[] { "项目名称", "图样" }, new[] { carriedField, carriedLevel });
            // The rename is cancelled, so 图名 is saved unchanged.
            EditFields(panel, "tsEditField", f => ((AnaFieldDefine)f.SouceList[3]).Name = "图名X", "BtnCancel");
            using (Dialogs d = new Dialogs())
            {
                Click(panel, "toolStripSave");
                Assert.Equal(new[] { "保存成功！" }, d.Messages);
            }
            XElement cls = XDocument.Load(xml).Root.Elements("ClassName").Single();
            // Index is each level's position, from 0 to 3.
            Assert.Equal(new[] { "工程|项目名称|0", "子项|子项|1", "图样|图号|2", "日期级|日期字段|3" },
                cls.Element("级别字段").Elements().Select(e => (string)e.Attribute("Name") + "|" + (string)e.Attribute("Field") + "|" + (string)e.Attribute("Index")));
            Assert.Equal(new[] { "项目名称|工程名称|工程", "子项|子项|子项", "图号|图号|图样", "图名|图名|图样", "日期字段|日期|日期级" },
                cls.Element("分析字段").Elements().Select(e => (string)e.Attribute("Name") + "|" + (string)e.Attribute("Value") + "|" + (string)e.Attribute("LevelField")));
            Close(a);
        }

        /// <summary>
        /// Swapping two level names must not relink fields by name: each field stays with its level
        /// object under that level's new name, even after an edit closed with OK and no change.
        /// </summary>
        [Fact]
        public void Swapped_level_names_keep_each_field_with_its_renamed_level_through_a_later_field_edit()
        {
            TestHost.Start();
            CadtoolsAssiant a = Open();
            SubClassDgv panel = (SubClassDgv)Select(a, "通用");
            EditFields(panel, "tsEditLevel", f =>
            {
                ((LevFieldDefine)f.SouceList[1]).Name = "图纸";
                ((LevFieldDefine)f.SouceList[2]).Name = "子项";
            });
            EditFields(panel, "tsEditField", f => { });
            using (new Dialogs())
                Click(panel, "toolStripSave");
            XElement cls = XDocument.Load(Path.Combine(TestHost.ModFile, "FieldsAndLevels.xml")).Root.Elements("ClassName").Single();
            // The 子项 field now sits at the level named 图纸, and the three fields that were at 图纸
            // sit at 子项.
            Assert.Equal(new[] { "工程名称|工程", "子项|图纸", "图号|子项", "专业|子项", "图名|子项" },
                cls.Element("分析字段").Elements().Select(e => (string)e.Attribute("Name") + "|" + (string)e.Attribute("LevelField")));
            Close(a);
        }

        [Fact]
        public void TemplateTable_writes_frame_xml_only_past_its_checks_and_previews_its_blocks()
        {
            // A save with two errors reports only the width error; after the width is fixed, the
            // empty block name is reported.
            TestHost.Start();
            CadtoolsAssiant a = Open();
            string frameXml = Path.Combine(TestHost.ModFile, "frame.xml");
            string shipped = File.ReadAllText(frameXml);
            TemplateTable table = (TemplateTable)Select(a, "通用", "通用[简易]", "图纸目录");
            DataGridView dgv = table.dgvTable;
            using (Dialogs d = new Dialogs())
            {
                dgv["BlockName", 1].Value = "";
                // "1e3" is refused as a width, while "12.5" below passes.
                dgv["BlockWidth", 0].Value = "1e3";
                Click(table, "toolStripSave");
                dgv["BlockWidth", 0].Value = "12.5";
                Click(table, "toolStripSave");
                // Neither refused save wrote frame.xml.
                Assert.Equal(shipped, File.ReadAllText(frameXml));
                dgv["BlockName", 1].Value = "目录";
                // Swapping the two columns of row 1 shows their order in page2: the fourth value
                // is PageIndex and the fifth is TotalPage.
                dgv["PageIndex", 1].Value = "总页数";
                dgv["TotalPage", 1].Value = "页码";
                Click(table, "toolStripSave");
                Assert.Equal(new[] { "图签：首页模板的宽度错误！", "其他页模板块名（文件名）不能为空！", "保存成功！" }, d.Messages);
            }
            Assert.Equal(new[] { "目录,,,页码,总页数", "目录,,,总页数,页码" },
                XDocument.Load(frameXml).Descendants("page2").Select(e => e.Value));

            // Preview inserts each row's block into the drawing, the second one at 250 along X.
            Click(table, "toolStripPreview");
            Assert.Equal(new[] { "INSERT|0|目录|0,0,0|1|0", "INSERT|0|目录|250,0,0|1|0" },
                Host.Describe(Tools.Database).Split('\n').Where(l => l.StartsWith("INSERT")));
            Close(a);
        }

        [Fact]
        public void An_unused_title_block_is_deleted_by_TuQianManagement_or_made_into_a_template()
        {
            // The pre-existing TK简易 drawing is used by a template, so only the two drawings added
            // here are listed.
            TestHost.Start();
            string modDwg = Path.Combine(TestHost.ModFile, "通用[简易]", "ModDwg");
            File.Copy(Path.Combine(modDwg, "TK简易.dwg"), Path.Combine(modDwg, "TK废弃.dwg"));
            File.WriteAllLines(Path.Combine(modDwg, "TK会签.dwg"), new[] { "STANDIN-DWG|1", "STYLE|Standard|txt.shx", "CURRENTSTYLE|Standard",
                "INSBASE|0,0,0", "BLOCK|*Model_Space|0,0,0", "PLINE|0|1|0|-60,0;0,0;0,10;-60,10", "TEXT|0|Standard|-59,3,0|2.5|0|审核",
                "ATTDEF|0|Standard|-40,3,0|3|0|审核|王五", "ENDBLOCK", "BLOCK|*Paper_Space|0,0,0", "ENDBLOCK" });
            CadtoolsAssiant a = Open();
            Select(a, "通用", "通用[简易]");
            ListBox names = TestHost.Find<ListBox>(a, "LbTuQian");
            // Sorted because the list order is not fixed.
            Assert.Equal(new[] { "TK会签", "TK废弃" }, names.Items.Cast<string>().OrderBy(n => n, StringComparer.Ordinal));

            using (new Dialogs(f =>
            {
                if (!(f is TuQianManagement)) return false;
                DataGridView grid = TestHost.Find<DataGridView>(f, "DgvTuQian");
                // Ticks the first cell of the TK废弃 row, then deletes; the file and its list entry
                // must both go.
                grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "TK废弃").Cells[0].Value = true;
                TestHost.Find<Button>(f, "btnDel").PerformClick();
                return true;
            }))
                Click(a, "tsTuQian");
            Assert.False(File.Exists(Path.Combine(modDwg, "TK废弃.dwg")));
            Assert.Equal(new[] { "TK会签" }, names.Items.Cast<string>());

            names.SelectedIndex = 0;
            using (new Dialogs(f =>
            {
                if (!(f is ChooseType)) return false;
                // RbFrame makes a title block, so the new template's Type is 1, and it is appended
                // after the two shipped ones.
                TestHost.Find<RadioButton>(f, "RbFrame").Checked = true;
                TestHost.Find<Button>(f, "BtnOk").PerformClick();
                return true;
            }))
                Click(a, "tsMakeTemplate");
            Assert.Empty(names.Items);
            Template[] read = XmlTemplate.GetTemplates(Path.Combine(TestHost.ModFile, "Templates", "通用[简易]", "template.xml"));
            Assert.Equal(new[] { "TK简易", "目录", "TK会签" }, read.Select(t => t.Name));
            Assert.Equal(1, read[2].Type);
            Template.DataCell cell = Assert.Single(read[2].DataCells);
            Assert.Equal(new object[] { "审核", "王五", -40.0, 6.0, 3.0 }, new object[] { cell.Name, cell.Text, cell.TLPoint.X, cell.TLPoint.Y, cell.BRPoint.Y });
            // The computed X is compared to six decimal places.
            Assert.Equal(-35.2, cell.BRPoint.X, 6);
            Close(a);
        }
    }
}
