using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using HTARX;
using Xunit;

namespace VELTETOR.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// Writes a drawing with one A3 frame at 1:100 per entry, side by side; an entry lists the
        /// title block's attributes as tag=value, or is null for a frame without a title block.
        /// </summary>
        private static string Drawing(string folder, string name, params string[][] frames)
        {
            StringBuilder sb = new StringBuilder("STANDIN-DWG|1\nSTYLE|Standard|txt.shx\nBLOCK|*Model_Space|0,0,0\n");
            for (int i = 0; i < frames.Length; i++)
            {
                // Frames sit 50000 apart, more than A3's 42000 width at 1:100, so outlines never
                // overlap; entry 2 spans 100000..142000.
                int x = i * 50000;
                sb.AppendFormat("PLINE|图框层|1|0|{0},0;{1},0;{1},29700;{0},29700\n", x, x + 42000);
                // Each frame holds a text of 内容 plus its index, so a test can tell which split
                // file received which frame.
                sb.AppendFormat("TEXT|0|Standard|{0},15000,0|350|0|内容{1}\n", x + 1000, i);
                if (frames[i] == null) continue;
                // The title block goes at the frame's lower-right inner corner at scale 100, as
                // the frame command places it in FrameTests; each attribute's tag=value becomes
                // the record's tag|value fields.
                sb.AppendFormat("INSERT|图框层|TK标准|{0},500,0|100|0\n", x + 41500);
                foreach (string field in frames[i])
                    sb.AppendFormat("ATTRIB|0|Standard|{0},1000,0|300|0|{1}\n", x + 30000, field.Replace('=', '|'));
            }
            sb.Append("ENDBLOCK\nBLOCK|TK标准|0,0,0\nENDBLOCK\n");
            string path = Path.Combine(folder, name + ".dwg");
            File.WriteAllText(path, sb.ToString());
            return path;
        }

        private static string[] Block(string project, string item, string number)
        {
            // 图名 is the same for every frame, while the expected output paths are built from
            // project, item and number.
            return new[] { "工程名称=" + project, "子项=" + item, "图号=" + number, "图名=平面图" };
        }

        [Fact]
        public void Xplot_by_levels_sorts_the_split_drawings_into_level_folders_and_shows_the_level_tree()
        {
            TestHost.Start();
            string dir = TestHost.TempFolder("levels");
            string a = Drawing(dir, "a", Block("P1", "1号楼", "JG-01"), Block("P1", "1号楼", "JG-02"), Block("P1", "2号楼", "JG-03"));
            // b mixes a normal frame, one with no title block and one lacking 子项, so the run must
            // sort all three kinds.
            string b = Drawing(dir, "b", Block("P1", "2号楼", "JG-04"), null, new[] { "工程名称=P1", "图号=JG-05" });
            string output = Path.Combine(dir, "out");
            // These static settings pick level-folder output under out with the 通用 frame class;
            // Start reads them, so they must be set first.
            Operation.Split = new DwgSplit();
            Operation.FilePaths = new List<string> { a, b };
            Operation.fileSaveType = Operation.DwgPlotSaveType.LevelFile;
            Operation._splitsavePath = output;
            Operation.frameClass = "通用";
            Operation.IsTqInfo = true;

            // Without a handler, Dialogs answers every message box with OK so the run cannot stall
            // on one.
            using (new Dialogs())
                Operation.Start();

            // A frame whose title block lacks 子项 lands in P1\Error, and the frame with no title
            // block is named after its source file b under 分析失败.
            foreach (string file in new[] { @"P1\1号楼\JG-01", @"P1\1号楼\JG-02", @"P1\2号楼\JG-03", @"P1\2号楼\JG-04", @"P1\Error\JG-05", @"分析失败\b(未获取信息)" })
                Assert.True(File.Exists(Path.Combine(output, file.Replace('\\', '/') + ".dwg")), file);
            // The second frame's text appears in JG-02, so each split file carries its own frame's
            // contents.
            Assert.Contains("内容1", File.ReadAllText(Path.Combine(output, "P1/1号楼/JG-02.dwg")));
            FrmResult result = Application.OpenForms.OfType<FrmResult>().Last();
            LevelField project = result.BindFields.Single(f => f.Parent == null);
            // The expected order follows first appearance in a and then b, with an empty value for
            // the frame that had no 子项.
            Assert.Equal(new[] { "1号楼", "2号楼", "" }, result.BindFields.Where(f => f.Parent == project).Select(f => f.Value));
            LevelField building = result.BindFields.Single(f => f.Value == "1号楼");
            Assert.Equal(new[] { "JG-01", "JG-02" }, result.BindFields.Where(f => f.Parent == building).Select(f => f.Value));
            // The 专业 field of JG-01 is expected as JG, the letters before the hyphen of its 图号.
            Assert.Equal("JG", result.BindFields.Single(f => f.Value == "JG-01").AnaFileds.Single(f => f.Name == "专业").Text);
            result.Close();
        }

        [Theory]
        [InlineData("JG-01", "^([A-Z]+)-(\\d+)$", 2, "01")]
        [InlineData("JG-01", "^([A-Z]+)-(\\d+)$", 5, "JG-01")]
        [InlineData("JG-01", "^\\d+$", 1, "JG-01")]
        [InlineData("JG-01", "", 1, "JG-01")]
        [InlineData("", "(.*)", 1, "")]
        [InlineData("JG-01", "([", 1, "JG-01")]
        public void RegexField_takes_the_group_of_the_first_match_and_else_keeps_the_text(string text, string pattern, int group, string expected)
        {
            // Worked: for JG-01 and ^([A-Z]+)-(\d+)$, group 2 gives 01. A missing group 5, a
            // pattern that does not match, an empty pattern and the invalid "([" all return the
            // text unchanged rather than failing.
            Assert.Equal(expected, new AnalyField { Text = text, RegText = pattern, Group = group }.RegexField());
        }

        private static List<LevelField> Tree()
        {
            DwgEntityInfo info = new DwgEntityInfo { dwgOldName = "a.dwg", dwgSaveName = @"P1\JG-01.dwg", dwgSize = "A3", Region = "(0,0,0),(1,1,0)" };
            LevelField top = new LevelField { Name = "工程", Value = "P1", AnalyName = "工程名称", GuidID = "1" };
            // IsLastIndex is set only on the leaf, which carries the drawing data and is expected
            // not to appear as a tree node.
            LevelField leaf = new LevelField { Name = "图纸", Value = "JG-01", AnalyName = "图号", GuidID = "2", Parent = top, IsLastIndex = true, dwgInfo = info };
            leaf.AnaFileds.Add(new AnalyField { Name = "专业", Text = "JG" });
            return new List<LevelField> { top, leaf };
        }

        [Fact]
        public void The_result_window_lists_a_levels_children_and_exports_them_with_the_drawing_attributes()
        {
            TestHost.Start();
            FrmResult result = new FrmResult { BindFields = Tree() };
            result.Show();
            TreeView tree = TestHost.Find<TreeView>(result, "tvView");
            ListView list = TestHost.Find<ListView>(result, "lvInfo");
            // The root node holds P1 alone, and P1 has no child nodes, so the drawing leaf shows
            // only in the list.
            Assert.Equal("P1", tree.Nodes[0].Nodes.Cast<TreeNode>().Single().Text);
            Assert.Empty(tree.Nodes[0].Nodes[0].Nodes);

            // The row lists the leaf's value and its analysis field, then the old name, split
            // name, size and region from dwgInfo.
            result.ShowChildInfo(result.BindFields[0]);
            ListViewItem row = list.Items.Cast<ListViewItem>().Single();
            Assert.Equal(new[] { "JG-01", "JG", "a.dwg", @"P1\JG-01.dwg", "A3", "(0,0,0),(1,1,0)" }, row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
            Assert.Equal("File", row.Tag);

            XElement root = new XElement("工程");
            // "1" is top's GuidID, so CreateXML adds the levels below it, here a 图纸 element with
            // Value and one attribute per analysis field and drawing datum.
            result.CreateXML(root, "1", result.BindFields);
            XElement drawing = root.Element("图纸");
            Assert.Equal("JG-01", (string)drawing.Attribute("Value"));
            Assert.Equal("JG", (string)drawing.Attribute("专业"));
            Assert.Equal(@"P1\JG-01.dwg", (string)drawing.Attribute("拆分文件"));
            Assert.Equal("A3", (string)drawing.Attribute("图幅"));

            list.Items[0].Selected = true;
            using (Dialogs dialogs = new Dialogs())
            {
                // The attribute menu item is a private field, reached by reflection so it can be
                // clicked with the row selected.
                ToolStripMenuItem attributes = (ToolStripMenuItem)typeof(FrmResult).GetField("AttrTSMeItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(result);
                attributes.PerformClick();
                // The message box shows the selected row as name: value lines.
                Assert.Contains("拆分文件: P1\\JG-01.dwg", dialogs.Messages.Single());
                Assert.Contains("图纸: JG-01", dialogs.Messages.Single());
            }
            result.Close();
        }
    }
}
