// Stand-in for the CAD host's application services (not the real host): the open drawings,
// dialogs shown over the host window, and system variables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using AcException = Autodesk.AutoCAD.Runtime.Exception;
using ErrorStatus = Autodesk.AutoCAD.Runtime.ErrorStatus;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        private static readonly DocumentCollection documentManager = new DocumentCollection();
        private static readonly Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
        {
            { "FONTALT", "txt.shx" }
        };

        public static DocumentCollection DocumentManager { get { return documentManager; } }

        /// <summary>The host's automation object (menus); cast it to Interop.AcadApplication.</summary>
        public static object AcadApplication { get { return Interop.AcadApplication.Instance; } }

        /// <summary>The host window that dialogs are shown over; null when no window is up.</summary>
        public static Form MainWindow { get; internal set; }

        public static DialogResult ShowModalDialog(Form form)
        {
            return MainWindow == null ? form.ShowDialog() : form.ShowDialog(MainWindow);
        }

        public static void ShowModelessDialog(Form form)
        {
            if (MainWindow == null) form.Show();
            else form.Show(MainWindow);
        }

        /// <summary>TEXTSTYLE is the active drawing's current text style; others are kept by name.</summary>
        public static object GetSystemVariable(string name)
        {
            if (string.Equals(name, "TEXTSTYLE", StringComparison.OrdinalIgnoreCase))
                return ((TextStyleTableRecord)ActiveDatabase.Textstyle.GetObject(OpenMode.ForRead)).Name;
            object value;
            if (!variables.TryGetValue(name, out value)) throw new AcException(ErrorStatus.InvalidInput, "Unknown variable " + name);
            return value;
        }

        public static void SetSystemVariable(string name, object value)
        {
            if (string.Equals(name, "TEXTSTYLE", StringComparison.OrdinalIgnoreCase))
            {
                Database db = ActiveDatabase;
                TextStyleTable styles = (TextStyleTable)db.TextStyleTableId.GetObject(OpenMode.ForRead);
                if (!styles.Has(Convert.ToString(value))) throw new AcException(ErrorStatus.InvalidInput, "No text style " + value);
                db.Textstyle = styles[Convert.ToString(value)];
                return;
            }
            variables[name] = value;
        }

        private static Database ActiveDatabase
        {
            get
            {
                if (documentManager.MdiActiveDocument == null) throw new AcException(ErrorStatus.NoDocument, "No drawing is open");
                return documentManager.MdiActiveDocument.Database;
            }
        }
    }

    public class DocumentCollection : IEnumerable
    {
        private readonly List<Document> documents = new List<Document>();
        private Document active;
        private int untitled;

        /// <summary>Raised when the active drawing changes or is redrawn.</summary>
        public event EventHandler DocumentChanged;

        public int Count { get { return documents.Count; } }

        public Document MdiActiveDocument
        {
            get { return active; }
            set
            {
                active = value;
                OnChanged();
            }
        }

        /// <summary>Opens a drawing file and makes it the active drawing until it is closed.</summary>
        public Document Open(string fileName, bool forReadOnly)
        {
            if (!File.Exists(fileName)) throw new AcException(ErrorStatus.FilerError, "File not found: " + fileName);
            // forReadOnly is ignored here, so the drawing is never opened read-only, unlike
            // AutoCAD, which opens it read-only when the flag is true.
            Database db = new Database(false, true);
            db.ReadDwgFile(fileName, FileShare.Read, true, null);
            return Activate(new Document(db));
        }

        /// <summary>A new empty drawing, named DrawingN.dwg in the working folder.</summary>
        public Document Add(string template)
        {
            // The template argument is ignored in this stub, so the new drawing starts empty,
            // unlike AutoCAD, which bases it on the named template file.
            Database db = new Database(true, true);
            db.Filename = Path.GetFullPath("Drawing" + (++untitled) + ".dwg");
            return Activate(new Document(db));
        }

        private Document Activate(Document doc)
        {
            documents.Add(doc);
            MdiActiveDocument = doc;
            return doc;
        }

        internal void Close(Document doc)
        {
            documents.Remove(doc);
            if (active == doc) MdiActiveDocument = documents.Count > 0 ? documents[documents.Count - 1] : null;
        }

        internal void OnChanged()
        {
            if (DocumentChanged != null) DocumentChanged(this, EventArgs.Empty);
        }

        public IEnumerator GetEnumerator()
        {
            return documents.GetEnumerator();
        }
    }

    public class Document
    {
        private readonly Editor editor;
        private readonly Interop.AcadDocument acadDocument;

        internal Document(Database db)
        {
            Database = db;
            editor = new Editor(this);
            acadDocument = new Interop.AcadDocument(this);
        }

        public Database Database { get; private set; }
        public Editor Editor { get { return editor; } }
        public string Name { get { return Database.Filename; } }

        /// <summary>The drawing's automation object; cast it to Interop.AcadDocument.</summary>
        public object AcadDocument { get { return acadDocument; } }

        public DocumentLock LockDocument()
        {
            // The returned lock does nothing on Dispose, so the drawing is never actually locked,
            // unlike AutoCAD, where LockDocument holds the document locked until the lock is
            // disposed.
            return new DocumentLock();
        }

        public void CloseAndDiscard()
        {
            Application.DocumentManager.Close(this);
        }
    }

    public sealed class DocumentLock : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
