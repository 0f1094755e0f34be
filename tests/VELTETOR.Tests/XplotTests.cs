using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using AcadStandIn;
using Autodesk.AutoCAD.Geometry;
using HTARX;
using Xunit;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace VELTETOR.Tests
{
    public class XplotTests
    {
        /// <summary>A frame at 1:s with its lower-left corner at (x, 0): outer and inner rectangle, a text, and a TK标准 title block holding 图号 (none when null) unless tb is false.</summary>
        static string[] Frame(double x, double s, string no, bool tb = true, double w = 420, double h = 297, string layer = "图框层")
        {
            // Maps a frame-local point to drawing coordinates by scaling both axes by s and
            // shifting by x. For example, x=500 and s=1 turn (420,297) into "920,297", while s=5
            // turns it into "2100,1485", the corner asserted in the first test.
            Func<double, double, string> p = (a, b) => (x + a * s) + "," + (b * s);
            // The outer rectangle is w by h and the inner one has a 25 left margin and 5
            // elsewhere. The text "内容"+x lets a test tell which frame's contents ended up in which
            // output file.
            var l = new List<string>
            {
                "PLINE|" + layer + "|1|0|" + p(0, 0) + ";" + p(w, 0) + ";" + p(w, h) + ";" + p(0, h),
                "PLINE|" + layer + "|1|0|" + p(25, 5) + ";" + p(w - 5, 5) + ";" + p(w - 5, h - 5) + ";" + p(25, h - 5),
                "TEXT|0|Standard|" + p(60, 250) + ",0|5|0|内容" + x
            };
            // The title block goes in at the inner lower-right corner with the frame's scale, and
            // the TK标准 definition in Dwg is a 180 by 40 rectangle left of its origin.
            if (tb) l.Add("INSERT|图框层|TK标准|" + p(w - 5, 5) + ",0|" + s + "|0");
            if (tb) l.Add("ATTRIB|0|Standard|" + p(w - 154, 38) + ",0|3|0|工程名称|工程甲");
            // Leaving out the 图号 attribute when no is null makes the naming fall back.
            if (tb && no != null) l.Add("ATTRIB|0|Standard|" + p(w - 44, 38) + ",0|3|0|图号|" + no);
            return l.ToArray();
        }

        static string Dwg(string dir, string name, params string[][] frames)
        {
            string file = Path.Combine(dir, name + ".dwg");
            // The file holds a header, a Standard style, the TK标准 block, then model space with
            // every frame's lines in argument order. With no frames, model space is empty, which
            // the fallback test relies on.
            File.WriteAllLines(file, new[] { "STANDIN-DWG|1", "STYLE|Standard|txt.shx", "BLOCK|TK标准|0,0,0", "PLINE|0|1|0|-180,0;0,0;0,40;-180,40",
                "ENDBLOCK", "BLOCK|*Model_Space|0,0,0" }.Concat(frames.SelectMany(f => f)).Concat(new[] { "ENDBLOCK" }));
            return file;
        }

        static void Set(List<string> files, Operation.DwgPlotSaveType type, string path, bool info = true, bool split = true)
        {
            // Split and XPlot are set so that exactly one is non-null: DwgSplit writes .dwg
            // regions, while XPlotSets writes .plt files, as the fallback test's 乙 output shows.
            Operation.Split = split ? new DwgSplit() : null;
            Operation.XPlot = split ? null : new XPlotSets();
            Operation.FilePaths = files;
            Operation.IsLayout = false;
            Operation.fileSaveType = type;
            Operation._splitsavePath = path;
            Operation.frameClass = "通用";
            Operation.IsTqInfo = info;
        }

        static List<string> Start()
        {
            // Dialogs collects the messages shown while Start runs, and they are returned before
            // the scope is disposed.
            using (Dialogs d = new Dialogs())
            {
                Operation.Start();
                return d.Messages;
            }
        }

        static string[] Files(string dir)
        {
            // Gives paths relative to dir from all subfolders in ordinal order, so expected arrays
            // are listed in code-point order.
            return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).Select(f => f.Substring(dir.Length + 1)).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        static string N(string path)
        {
            // Turns backslashes into slashes so paths stored in the XML compare with "/"-joined
            // expectations.
            return path.Replace('\\', '/');
        }

        [Fact]
        public void Xplot_dialog_sets_the_operation_and_start_splits_and_plots_each_frame_into_the_chosen_folder()
        {
            TestHost.Start();
            string dir = TestHost.TempFolder("xplot"), outDir = Path.Combine(dir, "out");
            // 甲 holds two scale-1 frames 500 apart, and 乙 holds one scale-5 frame whose 图号 "J/03"
            // comes out as the file name J_03.
            string a = Dwg(dir, "甲", Frame(0, 1, "S-01"), Frame(500, 1, "S-02"));
            string b = Dwg(dir, "乙", Frame(0, 5, "J/03"));
            using (Dialogs d = new Dialogs(f =>
            {
                // Only the plot settings form is filled in and started, and other forms pass
                // through untouched.
                if (!(f is VelteTorPlotSet)) return true;
                TestHost.Find<CheckBox>(f, "chkPlot").Checked = true;
                TestHost.Find<CheckBox>(f, "chkPreView").Checked = true;
                TestHost.Find<RadioButton>(f, "rbFiles").Checked = true;
                TestHost.Find<ListBox>(f, "lstFiles").Items.AddRange(new object[] { a, b });
                TestHost.Find<RadioButton>(f, "rbSelect").Checked = true;
                TestHost.Find<TextBox>(f, "txtPath").Text = outDir;
                TestHost.Find<Button>(f, "btnStart").PerformClick();
                return true;
            }))
            {
                Host.Run("xplot");
                Assert.Equal(new[] { "图形处理完毕！" }, d.Messages);
            }

            Assert.Equal(new[] { a, b }, Operation.FilePaths);
            Assert.Equal(Operation.DwgPlotSaveType.SelectPath, Operation.fileSaveType);
            Assert.Equal(outDir, Operation._splitsavePath);
            Assert.Equal("通用", Operation.frameClass);
            Assert.True(Operation.IsTqInfo);
            Assert.False(Operation.IsStart);
            // Every source gets a subfolder of outDir named after it, holding one .dwg and one
            // .plt per frame, named by 图号, plus its 拆分信息.xml.
            Assert.Equal(new[] { "乙/J_03.dwg", "乙/J_03.plt", "乙/拆分信息.xml", "甲/S-01.dwg", "甲/S-01.plt", "甲/S-02.dwg", "甲/S-02.plt", "甲/拆分信息.xml" }, Files(outDir));
            string s02 = File.ReadAllText(Path.Combine(outDir, "甲", "S-02.dwg"));
            Assert.Contains("内容500", s02);
            Assert.DoesNotContain("内容0\n", s02);
            // The frame drawn at 1:5 plots at scale 1/5 = 0.2, and preview follows the chkPreView
            // box.
            Assert.Contains("scale=0.2\npreview=True", File.ReadAllText(Path.Combine(outDir, "乙", "J_03.plt")));
            XElement info = XDocument.Load(Path.Combine(outDir, "乙", "拆分信息.xml")).Root.Element("文件");
            Assert.Equal(outDir + "/乙/J_03.dwg", N((string)info.Attribute("文件路径")));
            Assert.Equal(b, (string)info.Element("原文件"));
            // The range runs from the frame origin to 420*5=2100 by 297*5=1485.
            Assert.Equal("(0,0,0),(2100,1485,0)", (string)info.Element("范围"));
            Assert.Equal("5", (string)info.Element("绘图比例"));
            // The short side 1485 divided by the scale 5 is 297, which matches A3.
            Assert.Equal("A3", (string)info.Element("图幅"));
            Assert.Equal("J/03", (string)info.Element("图号"));
            Assert.Equal("工程甲", (string)info.Element("工程名称"));
        }

        [Fact]
        public void Cancelling_the_dialog_runs_nothing()
        {
            TestHost.Start();
            string dir = TestHost.TempFolder("xplotcancel");
            Operation._splitsavePath = "";
            using (Dialogs d = new Dialogs(f =>
            {
                TestHost.Find<TextBox>(f, "txtPath").Text = dir;
                TestHost.Find<RadioButton>(f, "rbSelect").Checked = true;
                TestHost.Find<Button>(f, "btnCancel").PerformClick();
                return true;
            }))
            {
                Host.Run("xplot");
                Assert.Empty(d.Messages);
            }
            Assert.False(Operation.IsStart);
            Assert.Equal("", Operation._splitsavePath);
        }

        [Fact]
        public void Split_takes_the_outer_frames_on_the_frames_layer_left_to_right_with_their_scale_and_paper_size()
        {
            TestHost.Start();
            string dir = TestHost.TempFolder("xplotframes");
            // The frames are 1000 by 700 at x=3000, A3 at 1:100 at x=-50000, A3 on layer "0" at
            // x=5000, and A3 at x=2500. The layer-0 frame is expected to be left out, and the rest
            // come out sorted by x.
            string a = Dwg(dir, "图", Frame(3000, 1, "x", w: 1000, h: 700), Frame(-50000, 100, "x"), Frame(5000, 1, "x", layer: "0"), Frame(2500, 1, "x"));
            // With info false the region files are named after the source drawing and count up as
            // 图, 图-0, 图-1, and no .plt is written because Split is set.
            Set(new List<string> { a }, Operation.DwgPlotSaveType.SelectPath, dir, info: false);
            Start();

            Assert.Equal(new[] { "图.dwg", "图/图-0.dwg", "图/图-1.dwg", "图/图.dwg", "图/拆分信息.xml" }, Files(dir));
            XElement[] f = XDocument.Load(Path.Combine(dir, "图", "拆分信息.xml")).Root.Elements("文件").ToArray();
            // For the 1:100 frame, -50000+420*100 gives -8000 and 297*100 gives 29700. The 1000 by
            // 700 frame is expected with scale 0 and no paper match.
            Assert.Equal(new[] { "(-50000,0,0),(-8000,29700,0)|100|A3", "(2500,0,0),(2920,297,0)|1|A3", "(3000,0,0),(4000,700,0)|0|未匹配" },
                f.Select(e => e.Element("范围").Value + "|" + e.Element("绘图比例").Value + "|" + e.Element("图幅").Value));
            Assert.Equal(new[] { "图.dwg", "图-0.dwg", "图-1.dwg" }, f.Select(e => Path.GetFileName(N((string)e.Attribute("文件路径")))));
        }

        [Fact]
        public void Same_named_regions_are_merged_into_one_drawing_beside_the_source_with_their_files_in_its_folder()
        {
            TestHost.Start();
            string dir = TestHost.TempFolder("xplotmerge");
            string a = Dwg(dir, "甲", Frame(0, 1, "S-01"), Frame(500, 1, "S-02"), Frame(1000, 1, "S-01"));
            // OrigFile puts the output folder 甲 beside the source in dir.
            Set(new List<string> { a }, Operation.DwgPlotSaveType.OrigFile, "");
            Start();

            // The two S-01 frames are written into a folder S-01 as S-01.dwg and S-01-0.dwg, and
            // 甲/S-01.dwg becomes a drawing that inserts both.
            Assert.Equal(new[] { "甲.dwg", "甲/S-01.dwg", "甲/S-01/S-01-0.dwg", "甲/S-01/S-01.dwg", "甲/S-01/图纸合并信息.xml", "甲/S-02.dwg", "甲/拆分信息.xml" }, Files(dir));
            string merged = File.ReadAllText(Path.Combine(dir, "甲", "S-01.dwg"));
            Assert.Contains("INSERT|0|S-01|0,0,0|1|0", merged);
            // The second S-01 region is inserted as block S-01-0 at 50,0, beside the first one at
            // the origin.
            Assert.Contains("INSERT|0|S-01-0|50,0,0|1|0", merged);
            Assert.Contains("内容1000", File.ReadAllText(Path.Combine(dir, "甲", "S-01", "S-01-0.dwg")));
            XElement m = XDocument.Load(Path.Combine(dir, "甲", "S-01", "图纸合并信息.xml")).Root;
            Assert.Equal(dir + "/甲/S-01.dwg", N((string)m.Attribute("合并后文件路径")));
            Assert.Equal(new[] { dir + "/甲/S-01/S-01.dwg", dir + "/甲/S-01/S-01-0.dwg" }, m.Elements("子图形文件").Select(e => N(e.Value)));
            // The split record keeps left-to-right frame order, and both S-01 entries point into
            // the S-01 subfolder.
            Assert.Equal(new[] { dir + "/甲/S-01/S-01.dwg", dir + "/甲/S-02.dwg", dir + "/甲/S-01/S-01-0.dwg" },
                XDocument.Load(Path.Combine(dir, "甲", "拆分信息.xml")).Root.Elements("文件").Select(e => N((string)e.Attribute("文件路径"))));
        }

        [Fact]
        public void Frames_without_the_named_fields_and_drawings_without_frames_take_the_fallback_names()
        {
            TestHost.Start();
            string dir = TestHost.TempFolder("xplotunknown");
            // 甲 has three frames with no 图号, one of them with no title block at all, and 乙 has no
            // frames. They are expected to yield the names 未知, 未知-0 and 未知(未获取到信息).
            string a = Dwg(dir, "甲", Frame(0, 1, null), Frame(500, 1, null, tb: false), Frame(1000, 1, null));
            string b = Dwg(dir, "乙");
            Set(new List<string> { a }, Operation.DwgPlotSaveType.SelectPath, dir);
            Start();
            Set(new List<string> { b }, Operation.DwgPlotSaveType.SelectPath, dir, split: false);
            Start();

            Assert.Equal(new[] { "乙.dwg", "乙/拆分信息.xml", "乙/未知(未获取到信息).plt", "甲.dwg", "甲/拆分信息.xml", "甲/未知(未获取到信息).dwg", "甲/未知-0.dwg", "甲/未知.dwg" }, Files(dir));
        }

        [Fact]
        public void Stop_clears_the_state_and_skips_the_remaining_files()
        {
            TestHost.Start();
            string dir = TestHost.TempFolder("xplotstop");
            string a = Dwg(dir, "甲", Frame(0, 1, "S-01")), b = Dwg(dir, "乙", Frame(0, 1, "S-02"));
            Set(new List<string> { a, b }, Operation.DwgPlotSaveType.SelectPath, Path.Combine(dir, "out"));
            EventHandler stop = null;
            // The handler removes itself on the first document change and then presses Stop on the
            // progress form Operation.htPro. Only 甲 is written, 乙 is skipped, and the completion
            // message is still shown.
            stop = delegate
            {
                AcApp.DocumentManager.DocumentChanged -= stop;
                TestHost.Find<Button>(Operation.htPro, "btnStop").PerformClick();
            };
            AcApp.DocumentManager.DocumentChanged += stop;
            Assert.Equal(new[] { "图形处理完毕！" }, Start());
            Assert.Equal(new[] { "甲/S-01.dwg", "甲/拆分信息.xml" }, Files(Path.Combine(dir, "out")));
        }

        [Fact]
        public void Dwg_name_joins_the_named_fields_with_text_else_unknown()
        {
            // SplitName lists the field names to join. t1 gives "S/1" for 图号 and becomes "S_1",
            // because "/" turns into "_", the empty 图名 is skipped, and 工程名称 and the nameless cell
            // are not listed. Adding t2's 图名 平面 gives "S_1_平面", and with no templates the name is
            // 未知.
            Region.SplitName = "||图号||图名||";
            Region rg = new Region();
            Assert.Equal("未知", Operation.GetDwgName(rg));
            Template t1 = new Template(), t2 = new Template();
            t1.DataCells.Add(new Template.DataCell { Name = "图号", Text = "S/1" });
            t1.DataCells.Add(new Template.DataCell { Name = "工程名称", Text = "P" });
            t1.DataCells.Add(new Template.DataCell { Name = "图名", Text = "" });
            t1.DataCells.Add(new Template.DataCell { Name = "", Text = "Q" });
            t2.DataCells.Add(new Template.DataCell { Name = "图名", Text = "平面" });
            rg.Templates.Add(t1);
            Assert.Equal("S_1", Operation.GetDwgName(rg));
            rg.Templates.Add(t2);
            Assert.Equal("S_1_平面", Operation.GetDwgName(rg));
        }

        [Fact]
        public void New_names_and_folders_count_up_until_free()
        {
            string dir = TestHost.TempFolder("xplotnames"), f = Path.Combine(dir, "x");
            // A free base name is returned as is, and after that "-0", "-1" and so on are tried in
            // turn.
            Assert.Equal(f + ".xml", Operation.GetNewName(f, ".xml"));
            File.WriteAllText(f + ".xml", "");
            Assert.Equal(f + "-0.xml", Operation.GetNewName(f, ".xml"));
            File.WriteAllText(f + "-0.xml", "");
            Assert.Equal(f + "-1.xml", Operation.GetNewName(f, ".xml"));

            // Each call creates the folder it returns, and the digit is appended to the last
            // candidate rather than replacing it: after f and f1 exist, the next folder is f12.
            Assert.Equal(f, Operation.GetNewDirect(f));
            Assert.Equal(f + "1", Operation.GetNewDirect(f));
            Assert.Equal(f + "12", Operation.GetNewDirect(f));
            Assert.True(Directory.Exists(f + "12"));
        }

        [Theory]
        [InlineData(1189, 841, 1, "A0")]
        [InlineData(59400, 84100, 100, "A1")]
        [InlineData(594, 420, 1, "A2")]
        [InlineData(430, 310, 0, "A3")]
        [InlineData(297, 200, 1, "A4")]
        [InlineData(1000, 700, 1, "未匹配")]
        public void Drawing_size_is_the_short_side_over_the_scale_within_20(double w, double h, double scale, string size)
        {
            // The short side divided by the scale must lie within 20 of a paper's short side. For
            // example, 841/1 gives A0, 84100 by 59400 at 1:100 gives 594 and A1, 200/1 is within
            // 20 of 210 and gives A4, and 700 matches nothing. The scale-0 row is expected to give
            // A3.
            Assert.Equal(size, Operation.GetDwgDrawSize(new Point3d(10, 10, 0), new Point3d(10 + w, 10 + h, 0), scale));
        }
    }
}
