// Replacement for the maker's shared library HTARX (not the original), written from the add-in's
// calls: a title-block or table template, its fixed texts and its data cells.
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;

namespace HTARX
{
    /// <summary>
    /// A template of Type 1 is a title block, Type 0 a table. Its name is the name of its block
    /// drawing (ModDwg\&lt;name&gt;.dwg); its DataCells are the fields the block's attributes are
    /// tagged with, each with its box (TLPoint, BRPoint) in block coordinates.
    /// </summary>
    public class Template
    {
        /// <summary>The drawing scales a frame is matched against (1:n).</summary>
        public static double[] ScaleList = { 1, 5, 10, 20, 50, 100, 200, 500, 1000 };
        /// <summary>The folder of signature drawings.</summary>
        public static string SignPath = "";

        private List<DataCell> dataCells = new List<DataCell>();
        private List<TextCell> textCells = new List<TextCell>();

        public string Name { get; set; }
        public int Type { get; set; }

        public List<DataCell> DataCells
        {
            get { return dataCells; }
            set { dataCells = value; }
        }

        public List<TextCell> TextCells
        {
            get { return textCells; }
            set { textCells = value; }
        }

        /// <summary>A copy whose cells can be filled without touching this template.</summary>
        public Template Copy()
        {
            Template t = (Template)MemberwiseClone();
            t.dataCells = dataCells.Select(c => (DataCell)c.MemberwiseCopy()).ToList();
            t.textCells = textCells.Select(c => c.MemberwiseCopy()).ToList();
            return t;
        }

        /// <summary>A fixed text of the template.</summary>
        public class TextCell
        {
            private string text = "";

            public int Type { get; set; }
            public double TextHeight { get; set; }
            public double TextWidth { get; set; }
            public double TextAngle { get; set; }
            public Point3d TLPoint { get; set; }
            public Point3d BRPoint { get; set; }

            public string Text
            {
                get { return text; }
                set { text = value; }
            }

            internal TextCell MemberwiseCopy()
            {
                return (TextCell)MemberwiseClone();
            }
        }

        /// <summary>A field of the template; Name is the attribute tag that holds its value.</summary>
        public class DataCell : TextCell
        {
            public int ID { get; set; }
            public string Name { get; set; }
            public string Path { get; set; }
            public string Layer { get; set; }
            public string CtrlType { get; set; }
            public int Rows { get; set; }
            public int Columns { get; set; }
            public string TestText { get; set; }
            public string TextAlign { get; set; }
            public string TextColor { get; set; }
            public string TextStyle { get; set; }
        }
    }
}
