using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AcadStandIn;
using Autodesk.AutoCAD.EditorInput;
using HTARX;
using Xunit;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace VELTETOR.Tests
{
    /// <summary>The frame command: FrmSet, its saved title-block sets, SelectFrame and DrawFrame.</summary>
    public class FrameTests
    {
        /// <summary>
        /// Finds the dgvfrminfo row whose first cell is the field name and writes the value into
        /// its second cell; Single throws unless exactly one row has that name.
        /// </summary>
        private static void SetValue(Form form, string field, string value)
        {
            TestHost.Find<DataGridView>(form, "dgvfrminfo").Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == field).Cells[1].Value = value;
        }

        /// <summary>Types frame; act drives the dialog, which is then closed with 取消. Returns the message boxes' texts.</summary>
        private static List<string> RunFrame(Action<Form> act)
        {
            // 0 means act has not started, 1 that it is queued or running, and 2 that it has
            // finished; the poll calls this handler on every tick until it returns true, so the
            // counter keeps act from being queued twice.
            int state = 0;
            using (Dialogs dialogs = new Dialogs(f =>
            {
                if (!(f is FrmSet)) return false;
                // act runs outside the poll's timer tick, so the poll can answer its message boxes.
                if (state == 0)
                {
                    state = 1;
                    // finally moves to state 2 even if act throws, so the next tick still cancels
                    // the dialog and the command can end.
                    f.BeginInvoke((Action)(() => { try { act(f); } finally { state = 2; } }));
                }
                else if (state == 2)
                {
                    // Cancelling after act closes the dialog the same way whether or not act
                    // clicked OK; returning true marks the form as done.
                    TestHost.Find<Button>(f, "btnCancel").PerformClick();
                    return true;
                }
                return false;
            }))
            {
                // Messages is read after Run, so it holds the texts of every message box the poll
                // answered while the command ran.
                Host.Run("frame");
                return dialogs.Messages;
            }
        }

        private static string[] Drawing()
        {
            // Each record is one line with fields split by '|'; PLINE records end with their
            // vertices as x,y pairs joined by ';'.
            return Host.Describe(AcApp.DocumentManager.MdiActiveDocument.Database).Split('\n');
        }

        /// <summary>
        /// Worked: A3 at 1:100 gives an outer border of 42000 x 29700 and an inner one inset by
        /// 2500 on the left and 500 elsewhere, so the title block's corner is (42000-500, 500) =
        /// (41500, 500).
        /// </summary>
        [Theory]
        // A3 (420 x 297, margins 25/5) at 1:100, landscape by default.
        [InlineData("radioA3", "0,0;42000,0;42000,29700;0,29700", "2500,500;41500,500;41500,29200;2500,29200", "41500,500,0")]
        // A4 is portrait only: 210 x 297, the binding margin still on the left.
        [InlineData("radioA4", "0,0;21000,0;21000,29700;0,29700", "2500,500;20500,500;20500,29200;2500,29200", "20500,500,0")]
        public void Frame_command_draws_the_chosen_size_at_the_scale_with_the_typed_values_in_the_title_block(string size, string outer, string inner, string corner)
        {
            TestHost.Start();
            List<string> messages = RunFrame(f =>
            {
                TestHost.Find<ComboBox>(f, "cmbTKInfo").SelectedItem = "示例工程";
                SetValue(f, "图名", "二层平面图");
                TestHost.Find<RadioButton>(f, size).Checked = true;
                TestHost.Find<ComboBox>(f, "cmbFrmScale").SelectedItem = "100";
                TestHost.Find<Button>(f, "btnOK").PerformClick();
            });

            // An empty list means OK drew the frame without raising any message box.
            Assert.Empty(messages);
            string[] drawing = Drawing();
            Assert.Contains("PLINE|图框层|1|35|" + outer, drawing);
            Assert.Contains("PLINE|图框层|1|70|" + inner, drawing);
            // The INSERT's point is the inner border's lower-right corner and its scale field is
            // the chosen scale.
            Assert.Contains("INSERT|图框层|TK简易|" + corner + "|100|0", drawing);
            Assert.Contains(drawing, l => l.StartsWith("ATTRIB|0|_ht|") && l.EndsWith("|图名|二层平面图"));
            // JG-01 is not typed in act, so it reaches the title block from the data the dialog
            // holds for the chosen set.
            Assert.Contains(drawing, l => l.StartsWith("ATTRIB|0|_ht|") && l.EndsWith("|图号|JG-01"));
            // The attributes use the _ht style, which the command is expected to leave current
            // with simplex.shx as its font.
            Assert.Contains("STYLE|_ht|simplex.shx (current)", drawing);
        }

        /// <summary>
        /// Worked: the lines span 1000..31000 by 1000..21000, a 30000 x 20000 drawing centred at
        /// (16000,11000). A3 at 1:100 is 42000 x 29700. The expected outer x range -6000..36000
        /// puts the inner border, inset 2500 left and 500 right, at -3500..35500, centred on 16000.
        /// The y range -3850..25850 is centred on 11000.
        /// </summary>
        [Theory]
        // 1:100: the smallest landscape frame whose area holds the 30000 x 20000 drawing is A3, centred on it.
        [InlineData("100", "PLINE|图框层|1|35|-6000,-3850;36000,-3850;36000,25850;-6000,25850")]
        // 1:1: no frame holds it; SelectFrame gives Id 9999 and nothing is drawn.
        [InlineData("1", null)]
        public void Automatic_size_takes_the_smallest_frame_that_holds_the_drawing_or_draws_none(string scale, string outer)
        {
            TestHost.Start();
            // Three sides of the rectangle are enough to span the full 30000 x 20000.
            string dwg = Path.Combine(TestHost.TempFolder("frame-auto"), "lines.dwg");
            File.WriteAllLines(dwg, new[]
            {
                "STANDIN-DWG|1", "STYLE|Standard|txt.shx", "CURRENTSTYLE|Standard", "INSBASE|0,0,0", "BLOCK|*Model_Space|0,0,0",
                "LINE|0|1000,1000,0|31000,1000,0", "LINE|0|31000,1000,0|31000,21000,0", "LINE|0|1000,21000,0|1000,1000,0",
                "ENDBLOCK", "BLOCK|*Paper_Space|0,0,0", "ENDBLOCK"
            });
            Host.Run("OPEN " + dwg);
            // The cancel notice is expected in the editor's output rather than in a message box,
            // so it is collected through MessageWritten; finally removes the handler so later
            // tests add nothing to it.
            string editor = "";
            Action<string> written = m => editor += m;
            Editor.MessageWritten += written;
            try
            {
                RunFrame(f =>
                {
                    TestHost.Find<ComboBox>(f, "cmbFrmScale").SelectedItem = scale;
                    TestHost.Find<Button>(f, "btnOK").PerformClick();
                });
            }
            finally
            {
                Editor.MessageWritten -= written;
            }

            // Only the frame writes to 图框层 here, so a drawn frame gives three records: the outer
            // border, the inner border and the title-block insert; its attributes sit on layer 0
            // and are not counted.
            string[] frames = Drawing().Where(l => l.Contains("|图框层|")).ToArray();
            if (outer == null)
            {
                Assert.Contains("*图框为空，已取消*", editor);
                Assert.Empty(frames);
            }
            else
            {
                Assert.Contains(outer, frames);
                Assert.Equal(3, frames.Length);
            }
        }

        [Fact]
        public void Frame_xml_read_and_written_again_by_SaveFrameTable_is_the_same_file()
        {
            TestHost.Start();
            string file = Path.Combine(TestHost.ModFile, "frame.xml");
            // The shipped bytes are read before anything else touches the file, since
            // SaveFrameTable writes back to the same path.
            byte[] shipped = File.ReadAllBytes(file);
            FrameDef.FrameDefDocPath = file;
            List<FrameData> data = new List<FrameData>();
            foreach (string ver in FrameDef.FrameVers)
            {
                // Setting CurFrameVer switches what Frames, Tables and Templets return, so each
                // version's data is read in turn.
                FrameDef.CurFrameVer = ver;
                data.Add(new FrameData(ver, FrameDef.Frames, FrameDef.Tables, FrameDef.Templets));
            }
            using (Dialogs dialogs = new Dialogs())
            {
                XmlTemplate.SaveFrameTable(data, false);
                Assert.Empty(dialogs.Messages);
            }
            // A byte-for-byte match pins element order, attribute text and encoding of the
            // rewritten file.
            Assert.Equal(shipped, File.ReadAllBytes(file));
        }

        [Fact]
        public void SaveFrameTable_lists_each_version_under_its_own_class_only_with_or_without_a_subclass()
        {
            TestHost.Start();
            string file = Path.Combine(TestHost.ModFile, "frame.xml");
            FrameDef.FrameDefDocPath = file;
            // Worked: a version written as name[sub] is expected under class name with subclass
            // sub, and folder keeps the whole version string. 专用 has no brackets, so its subclass
            // name is empty or absent; the string cast and concatenation turn either case into
            // "专用||专用".
            List<FrameData> data = new[] { "通用[标准]", "新通用[标准]", "专用" }.Select(v => new FrameData(v, FrameDef.Frames, FrameDef.Tables, FrameDef.Templets)).ToList();
            using (Dialogs dialogs = new Dialogs())
            {
                XmlTemplate.SaveFrameTable(data, false);
                Assert.Empty(dialogs.Messages);
            }
            // Each class must list only its own subclasses, so 通用 and 新通用 stay apart even though
            // both carry [标准].
            Assert.Equal(new[] { "通用|标准|通用[标准]", "新通用|标准|新通用[标准]", "专用||专用" }, XDocument.Load(file).Root.Elements("class")
                .SelectMany(c => c.Elements("subclass").Select(s => (string)c.Attribute("name") + "|" + (string)s.Attribute("name") + "|" + (string)s.Attribute("folder"))));
        }

        [Fact]
        public void Save_keeps_the_grid_as_a_new_set_and_delete_removes_it_again()
        {
            TestHost.Start();
            // Under CTKInfo, Active names the current set, and each volInfo holds one set's field
            // elements with name and value attributes.
            string history = Path.Combine(TestHost.ModFile, "HistoryData.xml");
            XElement saved = null;
            RunFrame(f =>
            {
                SetValue(f, "图名", "二层平面图");
                // Typing a name not yet in the list makes Save add a new set instead of changing
                // 示例工程.
                TestHost.Find<ComboBox>(f, "cmbTKInfo").Text = "二号楼";
                TestHost.Find<Button>(f, "btnSave").PerformClick();
                // The file is loaded between the two clicks, because Delete rewrites it.
                saved = XElement.Load(history).Element("CTKInfo");
                TestHost.Find<Button>(f, "btnDelete").PerformClick();
            });

            Func<XElement, string, string> value = (set, field) => (string)set.Elements("field").Single(x => (string)x.Attribute("name") == field).Attribute("value");
            Assert.Equal("二号楼", (string)saved.Attribute("Active"));
            Assert.Equal(new[] { "示例工程", "二号楼" }, saved.Elements("volInfo").Select(v => (string)v.Attribute("name")));
            Assert.Equal("二层平面图", value(saved.Elements("volInfo").Last(), "图名"));
            // The shipped 示例工程 set keeps its own 图名, so the edited grid went only into the new
            // set.
            Assert.Equal("首层平面图", value(saved.Elements("volInfo").First(), "图名"));
            XElement deleted = XElement.Load(history).Element("CTKInfo");
            // Deleting the active set makes 示例工程 the active set again.
            Assert.Equal("示例工程", (string)deleted.Attribute("Active"));
            Assert.Equal(new[] { "示例工程" }, deleted.Elements("volInfo").Select(v => (string)v.Attribute("name")));
        }

        [Fact]
        public void Ok_with_no_set_chosen_says_so_and_draws_nothing()
        {
            TestHost.Start();
            // Empty Active attributes leave the dialog with no set chosen.
            File.WriteAllText(Path.Combine(TestHost.ModFile, "HistoryData.xml"), "<HistoryData><CTKInfo Active=\"\" /><TZMLInfo Active=\"\" /></HistoryData>");
            // The whole drawing's text is compared before and after, so any added entity fails the
            // test.
            string before = string.Join("\n", Drawing());

            List<string> messages = RunFrame(f => TestHost.Find<Button>(f, "btnOK").PerformClick());

            Assert.Equal(new[] { "请从服务器上选择一个卷册文件，或是选择一个用户配置文件" }, messages);
            Assert.Equal(before, string.Join("\n", Drawing()));
        }

        [Fact]
        public void A_frame_xml_that_fails_to_load_is_reported_when_the_dialog_opens()
        {
            TestHost.Start();
            // The document stops inside an open class element, so reading it fails.
            File.WriteAllText(Path.Combine(TestHost.ModFile, "frame.xml"), "<frameDef Ver=\"1.0\"><class name=\"通用\">");

            // act does nothing, so the single message box can only come from opening the dialog.
            Assert.Single(RunFrame(f => { }));
        }
    }
}
