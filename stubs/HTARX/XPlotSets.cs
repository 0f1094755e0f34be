// Replacement for the maker's shared libraries HTARX and HSCOMM (not the originals), written from
// the add-in's calls: plotting a window of the active drawing, the plotter stand-in, and the
// licence check stand-in.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using Autodesk.AutoCAD.Geometry;

namespace HTARX
{
    public class XPlotSets
    {
        /// <summary>Preview instead of printing.</summary>
        public bool IsPreView { get; set; }

        /// <summary>Plots the window min-max of the active drawing at plot scale scale (1/n) to fileName.</summary>
        public void Plot(string fileName, Point3d min, Point3d max, double scale)
        {
            HSCOMM.Plot.Plotter.Plot(Tools.Database.Filename, fileName, min, max, scale, IsPreView);
        }
    }
}

namespace HSCOMM.Plot
{
    /// <summary>
    /// Stand-in for the plotting device (not rebuilt): instead of printing, writes a plain record
    /// of what it was given to &lt;fileName&gt;.plt.
    /// </summary>
    public static class Plotter
    {
        public static void Plot(string drawing, string fileName, Point3d min, Point3d max, double scale, bool preview)
        {
            string record = string.Format(CultureInfo.InvariantCulture,
                "plot record (plotter stand-in)\ndrawing={0}\nwindow={1}-{2}\nscale={3}\npreview={4}\n",
                drawing, min, max, scale, preview);
            File.WriteAllText(fileName + ".plt", record, new UTF8Encoding(false));
        }
    }
}

namespace HSCOMM
{
    /// <summary>Stand-in for the maker's licence check (not rebuilt): it always refuses.</summary>
    public static class EncryptHelper
    {
        /// <summary>The licence key for code; the stand-in refuses every code and returns "".</summary>
        public static string CheckCopyRight(string code)
        {
            return "";
        }
    }
}
