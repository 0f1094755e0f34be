// Replacement for the maker's shared library HTARX (not the original), written from the add-in's
// calls: finding the frames of the active drawing, reading their title blocks and saving each
// frame's entities as a drawing of its own.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace HTARX
{
    public class DwgSplit
    {
        public delegate void Process(DwgSplit ds, Region rg);

        /// <summary>Called for each region Split finds.</summary>
        public static Process RegionProcess;

        private List<Region> regions = new List<Region>();

        public string SplitPath { get; set; }

        public List<Region> Regions
        {
            get { return regions; }
        }

        /// <summary>
        /// Finds the frames of the active drawing: closed rectangles on the frames layer of the
        /// current frame version that lie inside no other such rectangle, left to right. Each
        /// becomes a Region with its scale matched against Template.ScaleList, and is handed to
        /// RegionProcess.
        /// </summary>
        public void Split()
        {
            List<Extents3d> rects = new List<Extents3d>();
            Database db = Tools.Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTableRecord ms = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead);
                foreach (ObjectId id in ms)
                {
                    Polyline pl = tr.GetObject(id, OpenMode.ForRead) as Polyline;
                    if (pl != null && IsRectangle(pl) && string.Equals(pl.Layer, FrameDef.FrameLayer, StringComparison.OrdinalIgnoreCase))
                        rects.Add(pl.GeometricExtents);
                }
            }
            List<Extents3d> frames = rects.Where(r => !rects.Any(o => !o.Equals(r) && Inside(r, o))).OrderBy(r => r.MinPoint.X).ThenByDescending(r => r.MaxPoint.Y).ToList();
            foreach (Extents3d frame in frames)
            {
                // The title blocks sit at the lower-right corner of the inner frame, if there is one.
                Extents3d inner = rects.Where(r => !r.Equals(frame) && Inside(r, frame)).OrderByDescending(Area).DefaultIfEmpty(frame).First();
                Region rg = new Region
                {
                    minPoint = frame.MinPoint,
                    maxPoint = frame.MaxPoint,
                    Scale = MatchScale(frame),
                    Parent = this,
                    TitleCorner = new Point3d(inner.MaxPoint.X, inner.MinPoint.Y, 0)
                };
                regions.Add(rg);
                if (RegionProcess != null) RegionProcess(this, rg);
            }
        }

        private static bool IsRectangle(Polyline pl)
        {
            if (!pl.Closed || pl.NumberOfVertices != 4) return false;
            for (int i = 0; i < 4; i++)
            {
                Point2d a = pl.GetPoint2dAt(i), b = pl.GetPoint2dAt((i + 1) % 4);
                if (a.X != b.X && a.Y != b.Y) return false;
            }
            return true;
        }

        internal static bool Inside(Extents3d inner, Extents3d outer)
        {
            return inner.MinPoint.X >= outer.MinPoint.X && inner.MinPoint.Y >= outer.MinPoint.Y
                && inner.MaxPoint.X <= outer.MaxPoint.X && inner.MaxPoint.Y <= outer.MaxPoint.Y;
        }

        private static double Area(Extents3d e)
        {
            return (e.MaxPoint.X - e.MinPoint.X) * (e.MaxPoint.Y - e.MinPoint.Y);
        }

        /// <summary>
        /// The first scale of Template.ScaleList at which the frame is an A0-A4 sheet: its short side
        /// that sheet's short side (within 0.5 mm on paper) and its long side at least the sheet's
        /// long side (longer when extended); else 0.
        /// </summary>
        private static double MatchScale(Extents3d frame)
        {
            double w = frame.MaxPoint.X - frame.MinPoint.X, h = frame.MaxPoint.Y - frame.MinPoint.Y;
            double shortSide = Math.Min(w, h), longSide = Math.Max(w, h);
            double[][] sheets = { new double[] { 841, 1189 }, new double[] { 594, 841 }, new double[] { 420, 594 }, new double[] { 297, 420 }, new double[] { 210, 297 } };
            foreach (double scale in Template.ScaleList)
                if (scale > 0 && sheets.Any(s => Math.Abs(shortSide / scale - s[0]) <= 0.5 && longSide / scale >= s[1] - 0.5))
                    return scale;
            return 0;
        }
    }

    /// <summary>One frame of a drawing: its corners, scale, title-block data and split file.</summary>
    public class Region
    {
        /// <summary>The title-block fields that name a split file, as "||field1||field2||".</summary>
        public static string SplitName = "";

        public Point3d minPoint;
        public Point3d maxPoint;
        public double Scale;
        public string DwgFile;
        public DwgSplit Parent;
        public List<Template> Templates = new List<Template>();

        internal Point3d? TitleCorner;

        /// <summary>The model-space entities whose extents' centre lies in the region.</summary>
        private List<Entity> Entities()
        {
            Extents3d box = new Extents3d(minPoint, maxPoint);
            Database db = Tools.Database;
            BlockTableRecord ms = (BlockTableRecord)db.CurrentSpaceId.GetObject(OpenMode.ForRead);
            return ms.Select(id => (Entity)id.GetObject(OpenMode.ForRead)).Where(e =>
            {
                Extents3d x = e.GeometricExtents;
                Point3d c = new Point3d((x.MinPoint.X + x.MaxPoint.X) / 2, (x.MinPoint.Y + x.MaxPoint.Y) / 2, 0);
                return DwgSplit.Inside(new Extents3d(c, c), box);
            }).ToList();
        }

        /// <summary>
        /// Reads template t from a reference of the block named t.Name in the region: adds a copy
        /// of t whose cells hold the attributes of the same tag ("" where there is none).
        /// </summary>
        public bool GetInforByBlock(Template t)
        {
            BlockReference br = Entities().OfType<BlockReference>().FirstOrDefault(b => string.Equals(b.Name, t.Name, StringComparison.OrdinalIgnoreCase));
            if (br == null) return false;
            Template filled = t.Copy();
            foreach (Template.DataCell dc in filled.DataCells)
            {
                AttributeReference a = br.AttributeCollection.Select(id => (AttributeReference)id.GetObject(OpenMode.ForRead))
                    .FirstOrDefault(x => string.Equals(x.Tag, dc.Name, StringComparison.OrdinalIgnoreCase));
                dc.Text = a == null ? "" : a.TextString;
            }
            Templates.Add(filled);
            return true;
        }

        /// <summary>
        /// Reads template t from plain texts: each cell takes the texts placed inside its box
        /// (block coordinates at the scale, from the inner frame's lower-right corner), left to
        /// right. Adds the filled copy and returns true when some cell got text.
        /// </summary>
        public bool GetInforByPath(Template t)
        {
            double s = Scale > 0 ? Scale : 1;
            Point3d corner = TitleCorner ?? new Point3d(maxPoint.X, minPoint.Y, 0);
            List<DBText> texts = Entities().OfType<DBText>().ToList();
            Template filled = t.Copy();
            bool found = false;
            foreach (Template.DataCell dc in filled.DataCells)
            {
                Extents3d box = new Extents3d(
                    new Point3d(corner.X + Math.Min(dc.TLPoint.X, dc.BRPoint.X) * s, corner.Y + Math.Min(dc.TLPoint.Y, dc.BRPoint.Y) * s, 0),
                    new Point3d(corner.X + Math.Max(dc.TLPoint.X, dc.BRPoint.X) * s, corner.Y + Math.Max(dc.TLPoint.Y, dc.BRPoint.Y) * s, 0));
                dc.Text = string.Concat(texts.Where(x => DwgSplit.Inside(new Extents3d(x.Position, x.Position), box)).OrderBy(x => x.Position.X).Select(x => x.TextString));
                found |= dc.Text != "";
            }
            if (found) Templates.Add(filled);
            return found;
        }

        /// <summary>Saves the region's entities as drawing DwgFile; an existing file is replaced only when overwrite is set.</summary>
        public void Savedwg(bool overwrite)
        {
            if (!overwrite && File.Exists(DwgFile)) return;
            ObjectIdCollection ids = new ObjectIdCollection();
            foreach (Entity e in Entities()) ids.Add(e.ObjectId);
            using (Database db = Tools.Database.Wblock(ids, Point3d.Origin))
                db.SaveAs(DwgFile, DwgVersion.Current);
        }
    }
}
