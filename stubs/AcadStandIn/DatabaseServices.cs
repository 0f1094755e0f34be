// Stand-in for the CAD host's drawing database (not the real host): an in-memory drawing of
// block definitions, entities and text styles, saved to and read from the stand-in's own plain
// text .dwg format (see DwgText.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using AcException = Autodesk.AutoCAD.Runtime.Exception;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode
    {
        ForRead = 0,
        ForWrite = 1
    }

    public enum DwgVersion
    {
        Current = 0
    }

    public enum FindFileHint
    {
        Default = 0,
        FontFile = 1
    }

    /// <summary>Identifies an object that belongs to a drawing.</summary>
    public struct ObjectId
    {
        internal readonly DBObject Target;

        internal ObjectId(DBObject target)
        {
            Target = target;
        }

        public static readonly ObjectId Null = new ObjectId(null);
        public bool IsNull { get { return Target == null; } }
        public Database Database { get { return Target == null ? null : Target.Database; } }

        /// <summary>
        /// The mode is ignored here and the object is returned directly, with no open transaction
        /// needed. AutoCAD opens it through the top transaction and throws when there is none. It
        /// also refuses changes to an object opened for read.
        /// </summary>
        public DBObject GetObject(OpenMode mode)
        {
            if (Target == null) throw new AcException(ErrorStatus.KeyNotFound, "Null object id");
            return Target;
        }

        public static bool operator ==(ObjectId a, ObjectId b) { return a.Target == b.Target; }
        public static bool operator !=(ObjectId a, ObjectId b) { return a.Target != b.Target; }
        public override bool Equals(object obj) { return obj is ObjectId && ((ObjectId)obj).Target == Target; }
        public override int GetHashCode() { return Target == null ? 0 : Target.GetHashCode(); }
    }

    public class ObjectIdCollection : Collection<ObjectId>
    {
    }

    public struct Extents3d
    {
        public Extents3d(Point3d min, Point3d max)
        {
            MinPoint = min;
            MaxPoint = max;
        }

        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }

        public void AddPoint(Point3d p)
        {
            MinPoint = new Point3d(Math.Min(MinPoint.X, p.X), Math.Min(MinPoint.Y, p.Y), Math.Min(MinPoint.Z, p.Z));
            MaxPoint = new Point3d(Math.Max(MaxPoint.X, p.X), Math.Max(MaxPoint.Y, p.Y), Math.Max(MaxPoint.Z, p.Z));
        }

        public void AddExtents(Extents3d other)
        {
            AddPoint(other.MinPoint);
            AddPoint(other.MaxPoint);
        }
    }

    public abstract class DBObject : IDisposable
    {
        public Database Database { get; internal set; }
        public ObjectId OwnerId { get; internal set; }
        public ObjectId ObjectId { get { return Database == null ? ObjectId.Null : new ObjectId(this); } }

        /// <summary>
        /// This is empty here. In AutoCAD, disposing an object closes it, and disposing one not yet
        /// added to a drawing deletes it.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public abstract class Entity : DBObject
    {
        private string layer = "0";

        public string Layer
        {
            get { return layer; }
            set { layer = value; }
        }

        /// <summary>The block table record (model space or a block) that holds the entity.</summary>
        public ObjectId BlockId { get { return OwnerId; } }

        public abstract Extents3d GeometricExtents { get; }

        /// <summary>A copy for another drawing, with block references resolved there.</summary>
        internal virtual Entity CopyInto(Database target)
        {
            Entity copy = (Entity)MemberwiseClone();
            copy.Database = null;
            copy.OwnerId = ObjectId.Null;
            return copy;
        }
    }

    public class Line : Entity
    {
        public Line()
        {
        }

        public Line(Point3d start, Point3d end)
        {
            StartPoint = start;
            EndPoint = end;
        }

        public Point3d StartPoint { get; set; }
        public Point3d EndPoint { get; set; }

        public override Extents3d GeometricExtents
        {
            get
            {
                Extents3d e = new Extents3d(StartPoint, StartPoint);
                e.AddPoint(EndPoint);
                return e;
            }
        }
    }

    public class Polyline : Entity
    {
        private List<Point2d> vertices = new List<Point2d>();

        public bool Closed { get; set; }
        public double ConstantWidth { get; set; }
        public int NumberOfVertices { get { return vertices.Count; } }

        /// <summary>
        /// Only the point is kept here; bulge and widths are ignored. AutoCAD stores them for each
        /// vertex.
        /// </summary>
        public void AddVertexAt(int index, Point2d point, double bulge, double startWidth, double endWidth)
        {
            vertices.Insert(index, point);
        }

        public Point2d GetPoint2dAt(int index)
        {
            return vertices[index];
        }

        public override Extents3d GeometricExtents
        {
            get
            {
                if (vertices.Count == 0) throw new AcException(ErrorStatus.InvalidInput, "Empty polyline");
                Extents3d e = new Extents3d(new Point3d(vertices[0].X, vertices[0].Y, 0), new Point3d(vertices[0].X, vertices[0].Y, 0));
                foreach (Point2d p in vertices) e.AddPoint(new Point3d(p.X, p.Y, 0));
                return e;
            }
        }

        internal override Entity CopyInto(Database target)
        {
            Polyline copy = (Polyline)base.CopyInto(target);
            copy.vertices = new List<Point2d>(vertices);
            return copy;
        }
    }

    public class DBText : Entity
    {
        private string textString = "";
        private string textStyleName = "Standard";

        public Point3d Position { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }

        public string TextString
        {
            get { return textString; }
            set { textString = value ?? ""; }
        }

        public string TextStyleName
        {
            get { return textStyleName; }
            set { textStyleName = value; }
        }

        /// <summary>Text is taken as Height high and 0.8 Height wide per character, unrotated.</summary>
        public override Extents3d GeometricExtents
        {
            get
            {
                Extents3d e = new Extents3d(Position, Position);
                e.AddPoint(new Point3d(Position.X + Height * 0.8 * TextString.Length, Position.Y + Height, Position.Z));
                return e;
            }
        }
    }

    public class AttributeDefinition : DBText
    {
        public string Tag { get; set; }
    }

    public class AttributeReference : DBText
    {
        public string Tag { get; set; }
    }

    /// <summary>The attribute references of one block reference.</summary>
    public class AttributeCollection : IEnumerable<ObjectId>
    {
        private readonly BlockReference owner;
        internal readonly List<AttributeReference> Items = new List<AttributeReference>();

        internal AttributeCollection(BlockReference owner)
        {
            this.owner = owner;
        }

        public int Count { get { return Items.Count; } }

        public ObjectId AppendAttribute(AttributeReference attribute)
        {
            Items.Add(attribute);
            attribute.Database = owner.Database;
            attribute.OwnerId = owner.ObjectId;
            return attribute.ObjectId;
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return Items.Select(a => a.ObjectId).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class BlockReference : Entity
    {
        private Scale3d scaleFactors = new Scale3d(1, 1, 1);

        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
            AttributeCollection = new AttributeCollection(this);
        }

        public Point3d Position { get; set; }
        public double Rotation { get; set; }
        public ObjectId BlockTableRecord { get; private set; }
        public AttributeCollection AttributeCollection { get; private set; }

        public Scale3d ScaleFactors
        {
            get { return scaleFactors; }
            set { scaleFactors = value; }
        }

        public string Name
        {
            get { return ((BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead)).Name; }
        }

        /// <summary>Block coordinates to drawing coordinates (uniform scale by ScaleFactors.X).</summary>
        public Matrix3d BlockTransform
        {
            get
            {
                BlockTableRecord btr = (BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead);
                return Matrix3d.Displacement(Position - Point3d.Origin)
                    * Matrix3d.Rotation(Rotation, Vector3d.ZAxis, Point3d.Origin)
                    * Matrix3d.Scaling(ScaleFactors.X, Point3d.Origin)
                    * Matrix3d.Displacement(Point3d.Origin - btr.Origin);
            }
        }

        public override Extents3d GeometricExtents
        {
            get
            {
                BlockTableRecord btr = (BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead);
                Extents3d e = new Extents3d(Position, Position);
                Matrix3d m = BlockTransform;
                foreach (Entity ent in btr.Entities)
                {
                    Extents3d inner = ent.GeometricExtents;
                    e.AddPoint(inner.MinPoint.TransformBy(m));
                    e.AddPoint(inner.MaxPoint.TransformBy(m));
                    e.AddPoint(new Point3d(inner.MinPoint.X, inner.MaxPoint.Y, 0).TransformBy(m));
                    e.AddPoint(new Point3d(inner.MaxPoint.X, inner.MinPoint.Y, 0).TransformBy(m));
                }
                return e;
            }
        }

        internal override Entity CopyInto(Database target)
        {
            BlockTableRecord source = (BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead);
            BlockReference copy = new BlockReference(Position, target.ImportBlock(source))
            {
                Layer = Layer,
                Rotation = Rotation,
                ScaleFactors = ScaleFactors
            };
            foreach (AttributeReference a in AttributeCollection.Items)
                copy.AttributeCollection.Items.Add((AttributeReference)a.CopyInto(target));
            return copy;
        }
    }

    public class BlockTableRecord : DBObject, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        public const string PaperSpace = "*Paper_Space";
        internal readonly List<Entity> Entities = new List<Entity>();

        public string Name { get; set; }
        public Point3d Origin { get; set; }

        public bool IsLayout
        {
            get { return Name.StartsWith(ModelSpace, StringComparison.OrdinalIgnoreCase) || Name.StartsWith(PaperSpace, StringComparison.OrdinalIgnoreCase); }
        }

        public ObjectId AppendEntity(Entity entity)
        {
            // There is no check here that the entity already belongs to a drawing. AutoCAD throws
            // instead of adding it a second time.
            Entities.Add(entity);
            entity.Database = Database;
            entity.OwnerId = ObjectId;
            BlockReference br = entity as BlockReference;
            if (br != null)
            {
                foreach (AttributeReference a in br.AttributeCollection.Items)
                {
                    a.Database = Database;
                    a.OwnerId = entity.ObjectId;
                }
            }
            return entity.ObjectId;
        }

        /// <summary>The block references, anywhere in the drawing, that insert this block.</summary>
        public ObjectIdCollection GetBlockReferenceIds(bool directOnly, bool forceValidity)
        {
            // directOnly and forceValidity are ignored here, so only references placed straight in
            // some block are found. AutoCAD with directOnly false also returns references reached
            // through nested blocks.
            ObjectIdCollection ids = new ObjectIdCollection();
            foreach (BlockTableRecord btr in Database.Blocks)
                foreach (Entity e in btr.Entities)
                    if (e is BlockReference && ((BlockReference)e).BlockTableRecord == ObjectId)
                        ids.Add(e.ObjectId);
            return ids;
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return Entities.Select(e => e.ObjectId).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>Named records of a drawing (block definitions or text styles), names case-insensitive.</summary>
    public abstract class SymbolTable<T> : DBObject, IEnumerable<ObjectId> where T : DBObject
    {
        internal readonly List<T> Records = new List<T>();

        internal abstract string NameOf(T record);

        public bool Has(string name)
        {
            return Find(name) != null;
        }

        public ObjectId this[string name]
        {
            get
            {
                T record = Find(name);
                if (record == null) throw new AcException(ErrorStatus.KeyNotFound, "No record named " + name);
                return record.ObjectId;
            }
        }

        public ObjectId Add(T record)
        {
            // Duplicate names are not checked here, so Find returns the first record of that name.
            // AutoCAD throws when a record with the same name is already in the table.
            Records.Add(record);
            record.Database = Database;
            record.OwnerId = ObjectId;
            return record.ObjectId;
        }

        internal T Find(string name)
        {
            return Records.FirstOrDefault(r => string.Equals(NameOf(r), name, StringComparison.OrdinalIgnoreCase));
        }

        public IEnumerator<ObjectId> GetEnumerator()
        {
            return Records.Select(r => r.ObjectId).ToList().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class BlockTable : SymbolTable<BlockTableRecord>
    {
        internal override string NameOf(BlockTableRecord record) { return record.Name; }
    }

    public class TextStyleTableRecord : DBObject
    {
        public string Name { get; set; }
        public string FileName { get; set; }
    }

    public class TextStyleTable : SymbolTable<TextStyleTableRecord>
    {
        internal override string NameOf(TextStyleTableRecord record) { return record.Name; }
    }

    public class Transaction : IDisposable
    {
        public DBObject GetObject(ObjectId id, OpenMode mode)
        {
            return id.GetObject(mode);
        }

        /// <summary>Changes apply at once in the stand-in, so there is nothing to add or commit.</summary>
        public void AddNewlyCreatedDBObject(DBObject obj, bool add)
        {
        }

        public void Commit()
        {
        }

        /// <summary>
        /// This is empty here, so changes stay even without Commit. In AutoCAD, disposing an
        /// uncommitted transaction aborts it and undoes its changes.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class TransactionManager
    {
        public Transaction StartTransaction()
        {
            return new Transaction();
        }
    }

    public class Database : IDisposable
    {
        private readonly BlockTable blockTable = new BlockTable();
        private readonly TextStyleTable textStyleTable = new TextStyleTable();
        private readonly TransactionManager transactionManager = new TransactionManager();

        public Database(bool buildDefaultDrawing, bool noDocument)
        {
            blockTable.Database = this;
            textStyleTable.Database = this;
            Filename = "";
            if (buildDefaultDrawing)
            {
                Textstyle = textStyleTable.Add(new TextStyleTableRecord { Name = "Standard", FileName = "txt.shx" });
                blockTable.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
                blockTable.Add(new BlockTableRecord { Name = BlockTableRecord.PaperSpace });
            }
        }

        public string Filename { get; internal set; }
        public ObjectId Textstyle { get; set; }
        /// <summary>The base point the drawing has when it is inserted as a block.</summary>
        public Point3d Insbase { get; set; }
        public ObjectId BlockTableId { get { return blockTable.ObjectId; } }
        public ObjectId TextStyleTableId { get { return textStyleTable.ObjectId; } }
        /// <summary>
        /// This is always model space here. AutoCAD gives whichever space is current, which may be
        /// a paper space layout.
        /// </summary>
        public ObjectId CurrentSpaceId { get { return blockTable[BlockTableRecord.ModelSpace]; } }
        public TransactionManager TransactionManager { get { return transactionManager; } }

        internal IEnumerable<BlockTableRecord> Blocks { get { return blockTable.Records; } }
        internal IEnumerable<TextStyleTableRecord> TextStyles { get { return textStyleTable.Records; } }

        internal BlockTableRecord ModelSpaceRecord { get { return blockTable.Find(BlockTableRecord.ModelSpace); } }

        internal TextStyleTableRecord GetOrAddTextStyle(string name, string fileName)
        {
            TextStyleTableRecord style = textStyleTable.Find(name);
            if (style == null) textStyleTable.Add(style = new TextStyleTableRecord { Name = name, FileName = fileName });
            return style;
        }

        internal BlockTableRecord GetOrAddBlock(string name)
        {
            BlockTableRecord btr = blockTable.Find(name);
            if (btr == null) blockTable.Add(btr = new BlockTableRecord { Name = name });
            return btr;
        }

        /// <summary>Brings a block definition of another drawing here, unless one of that name exists.</summary>
        internal ObjectId ImportBlock(BlockTableRecord source)
        {
            if (source.Database == this) return source.ObjectId;
            if (blockTable.Has(source.Name)) return blockTable[source.Name];
            BlockTableRecord btr = GetOrAddBlock(source.Name);
            btr.Origin = source.Origin;
            foreach (Entity e in source.Entities) btr.AppendEntity(e.CopyInto(this));
            return btr.ObjectId;
        }

        private void ImportTextStyles(Database source)
        {
            foreach (TextStyleTableRecord s in source.TextStyles) GetOrAddTextStyle(s.Name, s.FileName);
        }

        /// <summary>Loads a drawing file into this (empty) database.</summary>
        public void ReadDwgFile(string fileName, FileShare share, bool allowCPConversion, string password)
        {
            DwgText.Read(this, fileName);
            Filename = fileName;
        }

        public void SaveAs(string fileName, DwgVersion version)
        {
            DwgText.Write(this, fileName);
            Filename = fileName;
        }

        /// <summary>Defines block blockName from the model space of source (its base point is source's Insbase).</summary>
        public ObjectId Insert(string blockName, Database source, bool preserveSourceDatabase)
        {
            ImportTextStyles(source);
            BlockTableRecord btr = GetOrAddBlock(blockName);
            btr.Entities.Clear();
            btr.Origin = source.Insbase;
            foreach (Entity e in source.ModelSpaceRecord.Entities) btr.AppendEntity(e.CopyInto(this));
            return btr.ObjectId;
        }

        /// <summary>A new drawing holding copies of the given entities, with basePoint as its base point.</summary>
        public Database Wblock(ObjectIdCollection ids, Point3d basePoint)
        {
            Database db = new Database(true, true);
            db.ImportTextStyles(this);
            db.Textstyle = db.textStyleTable[((TextStyleTableRecord)Textstyle.GetObject(OpenMode.ForRead)).Name];
            db.Insbase = basePoint;
            BlockTableRecord ms = db.ModelSpaceRecord;
            foreach (ObjectId id in ids) ms.AppendEntity(((Entity)id.GetObject(OpenMode.ForRead)).CopyInto(db));
            return db;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Services of the host program: finding support files such as fonts.</summary>
    public class HostApplicationServices
    {
        private static readonly HostApplicationServices current = new HostApplicationServices();

        public static HostApplicationServices Current { get { return current; } }

        /// <summary>The host's Fonts folder, beside the host program.</summary>
        public static string FontsFolder
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(HostApplicationServices).Assembly.Location), "Fonts"); }
        }

        /// <summary>The full path of a support file; fonts are looked for in the Fonts folder.</summary>
        public string FindFile(string fileName, Database database, FindFileHint hint)
        {
            // Only the name as given and this Fonts folder are searched here, and database is
            // ignored. AutoCAD searches the host's support file paths.
            if (!string.IsNullOrEmpty(fileName))
            {
                if (File.Exists(fileName)) return Path.GetFullPath(fileName);
                // The host runs on Windows: a name matches a file in the Fonts folder whatever its case.
                string name = Path.GetFileName(fileName.Replace('\\', '/'));
                string[] fonts = Directory.GetFiles(FontsFolder);
                foreach (string candidate in hint == FindFileHint.FontFile && !Path.HasExtension(name) ? new[] { name, name + ".shx" } : new[] { name })
                {
                    string inFonts = fonts.FirstOrDefault(f => string.Equals(Path.GetFileName(f), candidate, StringComparison.OrdinalIgnoreCase));
                    if (inFonts != null) return inFonts;
                }
            }
            throw new AcException(ErrorStatus.FilerError, "File not found: " + fileName);
        }
    }
}
