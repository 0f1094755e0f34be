// The stand-in host's own .dwg file format (not the real format): plain text, one record per
// line, fields separated by '|', numbers in invariant culture, the text of a record last:
//   STANDIN-DWG|1
//   STYLE|<name>|<font file>
//   CURRENTSTYLE|<name>
//   INSBASE|x,y,z
//   BLOCK|<name>|x,y,z                 block definition (model space is *Model_Space); ends at ENDBLOCK
//   LINE|<layer>|x,y,z|x,y,z
//   PLINE|<layer>|<closed 0/1>|<width>|x,y;x,y;...
//   TEXT|<layer>|<style>|x,y,z|<height>|<rotation>|<text>
//   ATTDEF|<layer>|<style>|x,y,z|<height>|<rotation>|<tag>|<text>
//   INSERT|<layer>|<block>|x,y,z|<scale>|<rotation>
//   ATTRIB|<layer>|<style>|x,y,z|<height>|<rotation>|<tag>|<text>   attribute of the INSERT above
//   ENDBLOCK
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Autodesk.AutoCAD.Geometry;
using AcException = Autodesk.AutoCAD.Runtime.Exception;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public static class DwgText
    {
        private const string Header = "STANDIN-DWG|1";

        private static string Num(double d)
        {
            return d.ToString("R", CultureInfo.InvariantCulture);
        }

        private static string Pt(Point3d p)
        {
            return Num(p.X) + "," + Num(p.Y) + "," + Num(p.Z);
        }

        private static double ParseNum(string s)
        {
            return double.Parse(s, CultureInfo.InvariantCulture);
        }

        private static Point3d ParsePt(string s)
        {
            double[] v = s.Split(',').Select(ParseNum).ToArray();
            return new Point3d(v[0], v[1], v.Length > 2 ? v[2] : 0);
        }

        /// <summary>One line per entity, as written to the file (attributes on their own lines).</summary>
        public static string Describe(Entity e)
        {
            if (e is Line)
            {
                Line l = (Line)e;
                return string.Join("|", "LINE", l.Layer, Pt(l.StartPoint), Pt(l.EndPoint));
            }
            if (e is Polyline)
            {
                Polyline pl = (Polyline)e;
                List<string> pts = new List<string>();
                for (int i = 0; i < pl.NumberOfVertices; i++)
                    pts.Add(Num(pl.GetPoint2dAt(i).X) + "," + Num(pl.GetPoint2dAt(i).Y));
                // Bulges and per-vertex widths have no field, so a polyline read back has only its
                // points, closure and constant width.
                return string.Join("|", "PLINE", pl.Layer, pl.Closed ? "1" : "0", Num(pl.ConstantWidth), string.Join(";", pts));
            }
            if (e is BlockReference)
            {
                BlockReference br = (BlockReference)e;
                // Only ScaleFactors.X is written, so a non-uniform scale reads back as uniform,
                // while a real drawing file keeps all three factors.
                StringBuilder sb = new StringBuilder(string.Join("|", "INSERT", br.Layer, br.Name, Pt(br.Position), Num(br.ScaleFactors.X), Num(br.Rotation)));
                foreach (AttributeReference a in br.AttributeCollection.Items)
                    sb.Append("\n").Append(string.Join("|", "ATTRIB", a.Layer, a.TextStyleName, Pt(a.Position), Num(a.Height), Num(a.Rotation), a.Tag, a.TextString));
                return sb.ToString();
            }
            DBText t = (DBText)e;
            if (t is AttributeDefinition)
                return string.Join("|", "ATTDEF", t.Layer, t.TextStyleName, Pt(t.Position), Num(t.Height), Num(t.Rotation), ((AttributeDefinition)t).Tag, t.TextString);
            return string.Join("|", "TEXT", t.Layer, t.TextStyleName, Pt(t.Position), Num(t.Height), Num(t.Rotation), t.TextString);
        }

        public static void Write(Database db, string fileName)
        {
            List<string> lines = new List<string> { Header };
            foreach (TextStyleTableRecord s in db.TextStyles) lines.Add(string.Join("|", "STYLE", s.Name, s.FileName));
            if (!db.Textstyle.IsNull) lines.Add("CURRENTSTYLE|" + ((TextStyleTableRecord)db.Textstyle.GetObject(OpenMode.ForRead)).Name);
            lines.Add("INSBASE|" + Pt(db.Insbase));
            foreach (BlockTableRecord btr in db.Blocks)
            {
                lines.Add(string.Join("|", "BLOCK", btr.Name, Pt(btr.Origin)));
                foreach (Entity e in btr.Entities) lines.Add(Describe(e));
                lines.Add("ENDBLOCK");
            }
            File.WriteAllText(fileName, string.Join("\n", lines) + "\n", new UTF8Encoding(false));
        }

        public static void Read(Database db, string fileName)
        {
            string[] lines = File.ReadAllLines(fileName, Encoding.UTF8);
            if (lines.Length == 0 || lines[0].Trim() != Header)
                throw new AcException(ErrorStatus.FilerError, "Not a drawing file: " + fileName);
            BlockTableRecord block = null;
            BlockReference lastInsert = null;
            string currentStyle = null;
            for (int n = 1; n < lines.Length; n++)
            {
                string line = lines[n].TrimEnd('\r');
                if (line.Trim() == "") continue;
                string[] f = line.Split('|');
                try
                {
                    switch (f[0].Trim())
                    {
                        case "STYLE":
                            db.GetOrAddTextStyle(f[1], f[2]);
                            break;
                        case "CURRENTSTYLE":
                            currentStyle = f[1];
                            break;
                        case "INSBASE":
                            db.Insbase = ParsePt(f[1]);
                            break;
                        case "BLOCK":
                            block = db.GetOrAddBlock(f[1]);
                            block.Origin = ParsePt(f[2]);
                            break;
                        case "ENDBLOCK":
                            block = null;
                            break;
                        case "ATTRIB":
                            lastInsert.AttributeCollection.AppendAttribute(new AttributeReference
                            {
                                Layer = f[1], TextStyleName = f[2], Position = ParsePt(f[3]), Height = ParseNum(f[4]),
                                Rotation = ParseNum(f[5]), Tag = f[6], TextString = string.Join("|", f.Skip(7))
                            });
                            break;
                        default:
                            Entity e = ParseEntity(db, f);
                            block.AppendEntity(e);
                            lastInsert = e as BlockReference;
                            break;
                    }
                }
                catch (System.Exception ex)
                {
                    throw new AcException(ErrorStatus.FilerError, string.Format("{0}, line {1}: {2}", fileName, n + 1, ex.Message));
                }
            }
            db.GetOrAddBlock(BlockTableRecord.ModelSpace);
            db.GetOrAddBlock(BlockTableRecord.PaperSpace);
            TextStyleTableRecord standard = db.GetOrAddTextStyle("Standard", "txt.shx");
            db.Textstyle = (currentStyle == null ? standard : db.GetOrAddTextStyle(currentStyle, "txt.shx")).ObjectId;
        }

        private static Entity ParseEntity(Database db, string[] f)
        {
            switch (f[0].Trim())
            {
                case "LINE":
                    return new Line(ParsePt(f[2]), ParsePt(f[3])) { Layer = f[1] };
                case "PLINE":
                    Polyline pl = new Polyline { Layer = f[1], Closed = f[2] == "1", ConstantWidth = ParseNum(f[3]) };
                    foreach (string p in f[4].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        Point3d v = ParsePt(p);
                        pl.AddVertexAt(pl.NumberOfVertices, new Point2d(v.X, v.Y), 0, 0, 0);
                    }
                    return pl;
                case "TEXT":
                    return new DBText { Layer = f[1], TextStyleName = f[2], Position = ParsePt(f[3]), Height = ParseNum(f[4]), Rotation = ParseNum(f[5]), TextString = string.Join("|", f.Skip(6)) };
                case "ATTDEF":
                    return new AttributeDefinition { Layer = f[1], TextStyleName = f[2], Position = ParsePt(f[3]), Height = ParseNum(f[4]), Rotation = ParseNum(f[5]), Tag = f[6], TextString = string.Join("|", f.Skip(7)) };
                case "INSERT":
                    double scale = ParseNum(f[4]);
                    return new BlockReference(ParsePt(f[3]), db.GetOrAddBlock(f[2]).ObjectId) { Layer = f[1], ScaleFactors = new Scale3d(scale, scale, scale), Rotation = ParseNum(f[5]) };
                default:
                    throw new FormatException("unknown record " + f[0]);
            }
        }
    }
}
