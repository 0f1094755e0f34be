// Replacement for the maker's shared library HTARX (not the original), written from the add-in's
// calls: the frame definitions of ModFile\frame.xml, choosing a frame and drawing it with its
// title blocks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace HTARX
{
    /// <summary>
    /// frame.xml holds classes, each with versions (subclass, folder "class[subclass]"); a version
    /// has frames A0..A4 on a frames layer, table types, templates in Templates\&lt;version&gt; and
    /// block drawings in &lt;version&gt;\ModDwg. Reading inverts XmlTemplate.SaveFrameTable.
    /// </summary>
    public static class FrameDef
    {
        /// <summary>Reads a template.xml; the add-in sets it.</summary>
        public static Func<string, Template[]> LoadTemplateFile;

        private static string docPath;
        private static XElement root;
        private static string curFrameVer;

        public static List<string> FrameVers { get; private set; }
        public static List<Template> Templets { get; private set; }
        public static List<FrameType> Frames { get; private set; }
        public static List<TableType> Tables { get; private set; }
        /// <summary>The current version's folder, ModFile\&lt;version&gt;.</summary>
        public static string CurModPath { get; private set; }
        /// <summary>The layer the current version's frames are drawn on.</summary>
        public static string FrameLayer { get; private set; }

        /// <summary>Setting it reads that frame.xml; the first version becomes the current one.</summary>
        public static string FrameDefDocPath
        {
            get { return docPath; }
            set
            {
                docPath = value;
                FrameVers = null;
                root = XDocument.Load(value).Root;
                FrameVers = Versions().Select(v => (string)v.Attribute("folder")).ToList();
                if (FrameVers.Count > 0) CurFrameVer = FrameVers[0];
            }
        }

        /// <summary>Setting it loads that version's frames, table types and templates.</summary>
        public static string CurFrameVer
        {
            get { return curFrameVer; }
            set
            {
                XElement ver = Versions().FirstOrDefault(v => (string)v.Attribute("folder") == value);
                if (ver == null) throw new ArgumentException("No frame version " + value + " in " + docPath);
                curFrameVer = value;
                string modFile = Path.GetDirectoryName(docPath);
                CurModPath = modFile + "\\" + value;
                XElement frames = ver.Element("frames");
                FrameLayer = frames == null ? "图框层" : (string)frames.Attribute("Layer");
                Frames = frames == null ? new List<FrameType>() : frames.Elements("frame").Select(ReadFrame).ToList();
                Tables = ver.Elements("tables").Elements("type").Elements("table").Select(ReadTable).ToList();
                Template[] templates = LoadTemplateFile == null ? null : LoadTemplateFile(modFile + "\\Templates\\" + value + "\\template.xml");
                Templets = templates == null ? new List<Template>() : templates.ToList();
            }
        }

        private static IEnumerable<XElement> Versions()
        {
            return root.Elements("class").Elements("subclass");
        }

        private static double[] Numbers(XElement e)
        {
            string text = e == null ? "" : e.Value;
            if (text.Trim() == "") return null;
            return text.Split(',').Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        private static FrameType ReadFrame(XElement e)
        {
            double[] size = Numbers(e.Element("size"));
            double[] addlong = Numbers(e.Element("addlong"));
            double[] line = Numbers(e.Element("linestyle"));
            return new FrameType
            {
                Id = (int)e.Attribute("ID"),
                Name = (string)e.Attribute("Name"),
                Ver = curFrameVer,
                Width = size[0],
                Height = size[1],
                DirectFlag = (int)size[2],
                ValA1 = size[3],
                ExtWidth = addlong[0],
                ExtValA1 = addlong[1],
                HFrmSpacing = Numbers(e.Element("spacing_h")),
                VFrmSpacing = Numbers(e.Element("spacing_v")),
                // Written as [1],[0],[3],[2].
                FrmLineStyle = line == null ? null : new[] { line[1], line[0], line[3], line[2] },
                SptLength = Numbers(e.Element("spdlist")),
                BlkFile = e.Elements("blocks").Elements("block").Select(b => b.Value).ToList()
            };
        }

        private static TableType ReadTable(XElement e)
        {
            // Each page is "blk,,,pagecode,pagecount".
            string[] p1 = ((string)e.Element("page1") ?? "").Split(',');
            string[] p2 = ((string)e.Element("page2") ?? "").Split(',');
            return new TableType
            {
                TableName = (string)e.Attribute("name"),
                firBlkName = p1[0],
                firPageCode = p1.Length > 3 ? p1[3] : "",
                firPageCount = p1.Length > 4 ? p1[4] : "",
                SecBlkName = p2[0],
                SecPageCode = p2.Length > 3 ? p2[3] : "",
                SecPageCount = p2.Length > 4 ? p2[4] : ""
            };
        }

        /// <summary>
        /// The frame to draw for version ver at 1:scale. id 0-4 takes that frame (placed at the
        /// origin); -1 takes the smallest frame whose drawing area, less the title blocks' height
        /// when labFlag is set, holds the active drawing, centred on it. directFlag: 0 either
        /// orientation, 1 landscape, 2 portrait. extNum: extensions of the long side; below 0
        /// lets the automatic choice add up to 9. A frame with Id 9999 means none fits.
        /// </summary>
        public static FrameType SelectFrame(string ver, double scale, int directFlag, bool labFlag, int extNum, int id)
        {
            if (ver != curFrameVer) CurFrameVer = ver;
            if (scale <= 0) scale = 1;
            if (id >= 0)
                return Frames[id].Sized(scale, Math.Max(extNum, 0), directFlag == 2 || Frames[id].DirectFlag == 2, Point3d.Origin);

            Extents3d? drawing = DrawingExtents();
            if (drawing == null) return new FrameType { Id = 9999 };
            double needW = drawing.Value.MaxPoint.X - drawing.Value.MinPoint.X;
            double needH = drawing.Value.MaxPoint.Y - drawing.Value.MinPoint.Y;
            foreach (FrameType f in Enumerable.Reverse(Frames))
            {
                double title = labFlag ? f.TitleHeight() : 0;
                int maxExt = extNum >= 0 ? extNum : (f.Id == 4 ? 0 : 9);
                for (int ext = extNum >= 0 ? extNum : 0; ext <= maxExt; ext++)
                {
                    foreach (bool portrait in new[] { false, true })
                    {
                        if ((portrait && (directFlag == 1 || f.DirectFlag == 1)) || (!portrait && (directFlag == 2 || f.DirectFlag == 2)))
                            continue;
                        FrameType c = f.Sized(scale, ext, portrait, Point3d.Origin);
                        double areaW = (c.Width - c.Left - c.Right) * scale;
                        double areaH = (c.Height - c.Top - c.Bottom - title) * scale;
                        if (needW > areaW || needH > areaH) continue;
                        // Centre the drawing in the area above the title blocks.
                        c.Position = new Point3d(
                            drawing.Value.MinPoint.X - (areaW - needW) / 2 - c.Left * scale,
                            drawing.Value.MinPoint.Y - (areaH - needH) / 2 - (c.Bottom + title) * scale, 0);
                        return c;
                    }
                }
            }
            return new FrameType { Id = 9999 };
        }

        private static Extents3d? DrawingExtents()
        {
            Extents3d? ext = null;
            Database db = Tools.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTableRecord ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                foreach (ObjectId id in ms)
                {
                    Extents3d e = ((Entity)tr.GetObject(id, OpenMode.ForRead)).GeometricExtents;
                    if (ext == null) ext = e;
                    else
                    {
                        Extents3d all = ext.Value;
                        all.AddExtents(e);
                        ext = all;
                    }
                }
            }
            return ext;
        }

        /// <summary>A table type of a version: the first page's and the other pages' blocks and page fields.</summary>
        public class TableType
        {
            public string TableName = "";
            public string firBlkName = "";
            public string firPageCode = "";
            public string firPageCount = "";
            public string SecBlkName = "";
            public string SecPageCode = "";
            public string SecPageCount = "";
        }

        /// <summary>
        /// A frame: paper Width x Height (landscape, in mm), DirectFlag (0 either way, 1 landscape
        /// only, 2 portrait only), its size in A1 sheets ValA1, the extension of the long side
        /// ExtWidth (ExtValA1 A1 sheets each), margins HFrmSpacing (left, right) and VFrmSpacing
        /// (top, bottom), line widths FrmLineStyle (outer, inner, ...), and its title blocks.
        /// </summary>
        public class FrameType
        {
            public int Id;
            public string Name;
            public double Width;
            public double Height;
            public int DirectFlag;
            public double ValA1;
            public double ExtWidth;
            public double ExtValA1;
            public double[] HFrmSpacing;
            public double[] VFrmSpacing;
            public double[] FrmLineStyle;
            public double[] SptLength;
            public List<string> BlkFile;

            internal string Ver;
            internal double Scale = 1;
            internal Point3d Position;

            private double Margin(double[] spacing, int index)
            {
                return spacing != null && spacing.Length > index ? spacing[index] : 0;
            }

            // The binding margin stays on the left in either orientation.
            internal double Left { get { return Margin(HFrmSpacing, 0); } }
            internal double Right { get { return Margin(HFrmSpacing, 1); } }
            internal double Top { get { return Margin(VFrmSpacing, 0); } }
            internal double Bottom { get { return Margin(VFrmSpacing, 1); } }

            /// <summary>A copy at the given scale, extension and orientation, its lower-left corner at position.</summary>
            internal FrameType Sized(double scale, int ext, bool turn, Point3d position)
            {
                FrameType c = (FrameType)MemberwiseClone();
                double longSide = Width + ExtWidth * ext;
                c.Width = turn ? Height : longSide;
                c.Height = turn ? longSide : Height;
                c.ValA1 = ValA1 + ExtValA1 * ext;
                c.Scale = scale;
                c.Position = position;
                return c;
            }

            private IEnumerable<string> BlockFiles()
            {
                string modPath = Path.GetDirectoryName(FrameDef.docPath) + "\\" + Ver + "\\ModDwg\\";
                return (BlkFile ?? new List<string>()).Select(b => modPath + b + ".dwg").Where(File.Exists);
            }

            /// <summary>The summed height of the title-block drawings, in paper units.</summary>
            internal double TitleHeight()
            {
                double h = 0;
                foreach (string file in BlockFiles())
                {
                    using (Database db = new Database(false, true))
                    {
                        db.ReadDwgFile(file, FileShare.Read, true, null);
                        BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead);
                        if (!ms.Any()) continue;
                        IEnumerable<Extents3d> ext = ms.Select(id => ((Entity)id.GetObject(OpenMode.ForRead)).GeometricExtents).ToList();
                        h += ext.Max(e => e.MaxPoint.Y) - ext.Min(e => e.MinPoint.Y);
                    }
                }
                return h;
            }

            private Polyline Rectangle(double x1, double y1, double x2, double y2, int lineIndex)
            {
                Polyline pl = new Polyline { Layer = FrameDef.FrameLayer, Closed = true };
                pl.ConstantWidth = (FrmLineStyle != null && FrmLineStyle.Length > lineIndex ? FrmLineStyle[lineIndex] : 0) * Scale;
                pl.AddVertexAt(0, new Point2d(x1, y1), 0, 0, 0);
                pl.AddVertexAt(1, new Point2d(x2, y1), 0, 0, 0);
                pl.AddVertexAt(2, new Point2d(x2, y2), 0, 0, 0);
                pl.AddVertexAt(3, new Point2d(x1, y2), 0, 0, 0);
                return pl;
            }

            /// <summary>
            /// Draws the frame (outer and inner rectangle on the frames layer) and its title blocks,
            /// stacked up from the inner lower-right corner; each attribute takes the value of the
            /// field its tag names, else the block's default.
            /// </summary>
            public void Draw(Hashtable values)
            {
                double s = Scale, x = Position.X, y = Position.Y;
                Tools.AddToModelSpace(Rectangle(x, y, x + Width * s, y + Height * s, 0));
                Tools.AddToModelSpace(Rectangle(x + Left * s, y + Bottom * s, x + (Width - Right) * s, y + (Height - Top) * s, 1));
                Point3d corner = new Point3d(x + (Width - Right) * s, y + Bottom * s, 0);
                // The values are written in the drawing's current text style.
                string style = ((TextStyleTableRecord)Tools.Database.Textstyle.GetObject(OpenMode.ForRead)).Name;
                foreach (string file in BlockFiles())
                {
                    ObjectId blockId = Tools.GetBlockId(file);
                    BlockReference br = new BlockReference(corner, blockId) { Layer = FrameDef.FrameLayer, ScaleFactors = new Scale3d(s, s, s) };
                    Matrix3d m = br.BlockTransform;
                    BlockTableRecord btr = (BlockTableRecord)blockId.GetObject(OpenMode.ForRead);
                    foreach (ObjectId id in btr)
                    {
                        AttributeDefinition def = id.GetObject(OpenMode.ForRead) as AttributeDefinition;
                        if (def == null) continue;
                        br.AttributeCollection.AppendAttribute(new AttributeReference
                        {
                            Tag = def.Tag,
                            Layer = def.Layer,
                            TextStyleName = style,
                            Position = def.Position.TransformBy(m),
                            Height = def.Height * s,
                            Rotation = def.Rotation,
                            TextString = values != null && values.ContainsKey(def.Tag) ? Convert.ToString(values[def.Tag]) : def.TextString
                        });
                    }
                    Tools.AddToModelSpace(br);
                    corner = new Point3d(corner.X, br.GeometricExtents.MaxPoint.Y, 0);
                }
            }
        }
    }
}
