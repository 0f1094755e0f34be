using System.IO;
using System.Linq;
using System.Windows.Forms;
using AcadStandIn;
using Autodesk.AutoCAD.Geometry;
using Xunit;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;

namespace VELTETOR.Tests
{
    public class MiscTests
    {
        private static void OpenDrawing(string name, params string[] records)
        {
            TestHost.Start();
            string file = Path.Combine(TestHost.TempFolder("misc"), name);
            File.WriteAllLines(file, new[] { "STANDIN-DWG|1" }.Concat(records));
            AcApp.DocumentManager.Open(file, false);
        }

        [Fact]
        public void Repfont_sets_the_missing_fonts_to_the_default_font_and_keeps_the_present_ones()
        {
            // hztxt.shx is expected to be missing, so it becomes txt.shx, while txt.shx and
            // simplex, written without an extension, stay as they are.
            OpenDrawing("fonts.dwg", "STYLE|Standard|txt.shx", "STYLE|HZ|hztxt.shx", "STYLE|S|simplex");

            Host.Run("repfont");
            string saved = Path.Combine(TestHost.TempFolder("misc-saved"), "fonts.dwg");
            // Saving writes the styles back out, so the test can read them as STYLE records.
            Host.Run("SAVE " + saved);

            Assert.Equal(new[] { "STYLE|Standard|txt.shx", "STYLE|HZ|txt.shx", "STYLE|S|simplex" },
                File.ReadAllLines(saved).Where(l => l.StartsWith("STYLE|")));
        }

        [Fact]
        public void Htabout_shows_the_add_ins_name_and_version_and_closes()
        {
            TestHost.Start();
            Host.Run("htabout");

            Form box = Application.OpenForms.OfType<CADAboutBox>().Single();
            string texts = string.Join("\n", box.Controls.Cast<Control>().Select(c => c.Text));
            Assert.Contains("VELTETOR", texts);
            Assert.Contains(typeof(CADAboutBox).Assembly.GetName().Version.ToString(), texts);
            // The box has a single button, and clicking it closes the box.
            box.Controls.OfType<Button>().Single().PerformClick();
            Assert.Empty(Application.OpenForms.OfType<CADAboutBox>());
        }

        [Fact]
        public void TraveBlock_gives_the_model_space_transform_of_each_reference_direct_or_nested()
        {
            // Worked: the direct Inner at (5,5) maps (1,0) to (1-2+5, 0-3+5) = (4,2). The nested
            // one maps it to (1-2+10, 0-3) = (9,-3) in Outer. Outer at (100,100), scale 2 and base
            // (10,10) then gives ((9-10)*2+100, (-3-10)*2+100) = (98,74).
            OpenDrawing("blocks.dwg", "BLOCK|Inner|2,3,0", "LINE|0|0,0,0|1,0,0", "ENDBLOCK",
                "BLOCK|Outer|10,10,0", "INSERT|0|Inner|10,0,0|1|0", "ENDBLOCK",
                "BLOCK|*Model_Space|0,0,0", "INSERT|0|Outer|100,100,0|2|0", "INSERT|0|Inner|5,5,0|1|0", "ENDBLOCK");

            var ends = DwgOperation.TraveBlock("Inner").Select(m => new Point3d(1, 0, 0).TransformBy(m)).Select(p => p.X + "," + p.Y);

            // The points are sorted as strings, because the order of the returned transforms is
            // not asserted.
            Assert.Equal(new[] { "4,2", "98,74" }, ends.OrderBy(s => s));
            Assert.Empty(DwgOperation.TraveBlock("None"));
        }

        // Width and height of the frame, scale, then the sizes of DwgOperation's and Operation's rules.
        [Theory]
        [InlineData(1189, 841, 1, "A0", "A0")]
        [InlineData(8410, 5940, 10, "A1", "A1")]
        [InlineData(6120, 8410, 10, "A0", "A1")]
        [InlineData(594, 420, 1, "A2", "A2")]
        [InlineData(42000, 29700, 100, "A3", "A3")]
        [InlineData(297, 225, 0, "A4", "A4")]
        [InlineData(1000, 1000, 1, "A0", "未匹配")]
        public void GetDwgDrawSize_matches_the_short_side_at_the_scale(double w, double h, double scale, string dwgOperation, string operation)
        {
            // DwgOperation takes origin then far corner, and Operation the reverse. 6120 x 8410 at
            // 1:10 is 612 x 841, where the rules part: A0 against A1. At 1:1, 1000 x 1000 gives A0
            // in one and 未匹配 in the other.
            Assert.Equal(dwgOperation, DwgOperation.GetDwgDrawSize(Point3d.Origin, new Point3d(w, h, 0), scale));
            Assert.Equal(operation, Operation.GetDwgDrawSize(new Point3d(w, h, 0), Point3d.Origin, scale));
        }
    }
}
