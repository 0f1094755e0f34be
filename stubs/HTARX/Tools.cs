// Replacement for the maker's shared library HTARX (not the original), written from the add-in's
// calls: drawing helpers on the host stand-in's active drawing.
using System;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Interop;

namespace HTARX
{
    public static class Tools
    {
        /// <summary>Filled by the add-in with its licence callback.</summary>
        public static Func<string, string> GetLicenseKey;

        /// <summary>The add-in folder (where this library lies beside VELTETOR.dll), with backslashes.</summary>
        public static string GetAppPath()
        {
            return Path.GetDirectoryName(typeof(Tools).Assembly.Location).Replace('/', '\\');
        }

        public static Document Document
        {
            get { return Application.DocumentManager.MdiActiveDocument; }
        }

        public static Database Database
        {
            get { return Document.Database; }
        }

        public static AcadDocument AcadDoc
        {
            get { return (AcadDocument)Document.AcadDocument; }
        }

        public static void WriteMessage(string message)
        {
            Document.Editor.WriteMessage(message);
        }

        public static void WriteMessageWithReturn(string message)
        {
            WriteMessage(message + "\n");
        }

        /// <summary>The exception's type, message and stack trace, with those of its inner exceptions.</summary>
        public static string ExpandStackTrace(Exception ex)
        {
            return ex.ToString();
        }

        /// <summary>
        /// Sets the font of the active drawing's text styles: with an empty oldFont, every style whose
        /// font the host cannot find gets the host's alternate font (FONTALT); otherwise the styles
        /// using oldFont get newFont.
        /// </summary>
        public static void FontReplace(string oldFont, string newFont)
        {
            Database db = Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                TextStyleTable styles = (TextStyleTable)tr.GetObject(db.TextStyleTableId, OpenMode.ForRead);
                foreach (ObjectId id in styles)
                {
                    TextStyleTableRecord style = (TextStyleTableRecord)tr.GetObject(id, OpenMode.ForWrite);
                    if (string.IsNullOrEmpty(oldFont))
                    {
                        if (!FontExists(style.FileName))
                            style.FileName = Convert.ToString(Application.GetSystemVariable("FONTALT"));
                    }
                    else if (string.Equals(style.FileName, oldFont, StringComparison.OrdinalIgnoreCase))
                    {
                        style.FileName = newFont;
                    }
                }
                tr.Commit();
            }
        }

        private static bool FontExists(string font)
        {
            try
            {
                HostApplicationServices.Current.FindFile(font, Database, FindFileHint.FontFile);
                return true;
            }
            catch (Autodesk.AutoCAD.Runtime.Exception)
            {
                return false;
            }
        }

        public static void ZoomWindow(Point3d min, Point3d max)
        {
            AcadDoc.ZoomWindow(new[] { min.X, min.Y, min.Z }, new[] { max.X, max.Y, max.Z });
        }

        /// <summary>A drawing file as a block definition (named after the file) of the active drawing.</summary>
        public static ObjectId GetBlockId(string dwgFile)
        {
            string name = Path.GetFileNameWithoutExtension(dwgFile);
            Database db = Database;
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTable bt = (BlockTable)tr.GetObject(db.BlockTableId, OpenMode.ForRead);
                if (bt.Has(name)) return bt[name];
            }
            using (Database source = new Database(false, true))
            {
                source.ReadDwgFile(dwgFile, FileShare.Read, true, null);
                return db.Insert(name, source, true);
            }
        }

        public static ObjectId AddToModelSpace(Entity entity)
        {
            return AppendTo(((BlockTable)Database.BlockTableId.GetObject(OpenMode.ForRead))[BlockTableRecord.ModelSpace], entity);
        }

        public static ObjectId AddToCurrentSpace(Entity entity)
        {
            return AppendTo(Database.CurrentSpaceId, entity);
        }

        private static ObjectId AppendTo(ObjectId spaceId, Entity entity)
        {
            using (Transaction tr = Database.TransactionManager.StartTransaction())
            {
                BlockTableRecord space = (BlockTableRecord)tr.GetObject(spaceId, OpenMode.ForWrite);
                ObjectId id = space.AppendEntity(entity);
                tr.AddNewlyCreatedDBObject(entity, true);
                tr.Commit();
                return id;
            }
        }

        public static ObjectIdCollection AddEntities(Entity[] entities)
        {
            ObjectIdCollection ids = new ObjectIdCollection();
            foreach (Entity e in entities) ids.Add(AddToCurrentSpace(e));
            return ids;
        }

        /// <summary>The transform that scales and rotates about from, then moves from onto to.</summary>
        public static Matrix3d getMatrix3d(Point3d from, Point3d to, double rotation, double scale)
        {
            return Matrix3d.Displacement(to - from)
                * Matrix3d.Rotation(rotation, Vector3d.ZAxis, from)
                * Matrix3d.Scaling(scale, from);
        }

        /// <summary>The name with each character a file name cannot hold replaced by '_'.</summary>
        public static string SetValidFileName(string name)
        {
            char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            return new string(name.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }
    }
}
