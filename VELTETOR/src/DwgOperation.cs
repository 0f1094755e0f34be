/*
 * Sets up drawings inside AutoCAD: it loads a text style from a base drawing kept beside the
 * add-in, draws a frame with that style current, picks a sheet size from a frame's extents and
 * scale, and collects the placement matrices of a named block. DrawFrame runs SetFontStyle before
 * the frame's own Draw, so "_ht" is current while the frame is drawn. TraveBlock opens one
 * transaction and passes it to the recursive GetInfo, which walks upward from a block definition
 * through the references that contain it until it reaches a layout. Most failures are written to
 * the command line or silently swallowed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Reflection;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using HTARX;

using mdb = Autodesk.AutoCAD.DatabaseServices.Database;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.Interop.Common;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.EditorInput;
namespace VELTETOR
{
    public static class DwgOperation
    {
        static public void SetFontStyle()
        {
            try
            {
                string baseDwgPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                // Goes up one folder from the assembly's folder, then appends the relative path;
                // for example "C:\X\bin" becomes "C:\X\ModFile\base.dwg".
                baseDwgPath = baseDwgPath.Substring(0, baseDwgPath.LastIndexOf(Path.DirectorySeparatorChar)) + "\\ModFile\\base.dwg";
                if (File.Exists(baseDwgPath))
                {
                    // The base drawing is inserted at the origin with unit scale and no rotation
                    // before TEXTSTYLE is set, because AutoCAD rejects a style name the drawing
                    // does not contain.
                    BlockReference blkref = new BlockReference(Point3d.Origin, Tools.GetBlockId(baseDwgPath));
                    blkref.ScaleFactors = new Scale3d(1.0, 1.0, 1.0);
                    blkref.Rotation = 0.0;
                    Tools.AddToModelSpace(blkref);
                    Application.SetSystemVariable("TEXTSTYLE", "_ht");
                }
                else
                {
                    MessageBox.Show("字体设置文件不存在", "文件缺省");
                }
            }
            catch
            {
                // Any failure while inserting or setting the style lands here, and the add-in
                // keeps running.
                Tools.WriteMessage("_ht字体样式设置失败，请检查字体配置文件已经被修改或已经被替换!");
            }
        }

        static public void DrawFrame(FrameDef.FrameType dFrame, System.Collections.Hashtable dHash)
        {
            try
            {
                SetFontStyle();
                dFrame.Draw(dHash);
                // Regenerating all viewports makes the newly drawn frame show at once.
                Tools.AcadDoc.Regen(AcRegenType.acAllViewports);
            }
            catch (System.Exception ex)
            {
                Tools.WriteMessageWithReturn(Tools.ExpandStackTrace(ex));
            }
        }

        static public string GetAssemblyPath()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
        /// <summary>
        /// 判断CAD是否创建空图形或打开图形文件
        /// </summary>
        static public bool IsExistDocument()
        {
            if (Application.DocumentManager.Count > 0) return true;
            else return false;
        }

        /// <summary>
        /// 依据图框尺寸和比例判断图幅
        /// </summary>
        static public string GetDwgDrawSize(Point3d ptMin, Point3d ptMax, double scale)
        {
            double dblLong = Math.Abs(ptMax.X - ptMin.X);
            double dblWide = Math.Abs(ptMax.Y - ptMin.Y);
            // The short side is taken as the sheet height whatever the frame's orientation.
            double hight = dblLong > dblWide ? dblWide : dblLong;//取短边为高
            // A zero or negative scale is treated as 1, so the division below never divides by
            // zero.
            scale = scale > 0 ? scale : 1;
            hight = hight / scale;
            // Each size matches its nominal height within 10 units, or within 20 above for A4. For
            // example, a 1189 x 841 frame at scale 1 gives A0, and 8910 x 5940 at scale 10 gives
            // 594, which is A1.
            if (hight >= (841 - 10) && hight <= (841 + 10))
            {
                return "A0";
            }
            else if (hight > (594 - 10) && hight < (594 + 10))
            {
                return "A1";
            }
            else if (hight > (420 - 10) && hight < (420 + 10))
            {
                return "A2";

            }
            else if (hight > (297 - 10) && hight < (297 + 10))
            {
                return "A3";
            }
            else if (hight > (210 - 10) && hight < (210 + 20))
            {
                return "A4";

            }
            // Any height outside every band falls back to A0.
            return "A0";
        }

        static public List<Matrix3d> TraveBlock(string name)
        {
            List<Matrix3d> list = new List<Matrix3d>();
            try
            {
                using (Transaction trans = Tools.Database.TransactionManager.StartTransaction())
                {
                    BlockTable blockTable = (BlockTable)trans.GetObject(Tools.Database.BlockTableId, OpenMode.ForRead);
                    // An unknown block name gives an empty list; exceptions are also swallowed, so
                    // callers cannot tell an error from no matches.
                    if (!blockTable.Has(name)) return list;
                    BlockTableRecord curSpace = (BlockTableRecord)trans.GetObject(blockTable[name], OpenMode.ForRead);
                    // Starts the walk from a matrix built with origin points, rotation 0 and scale
                    // 1.
                    list.AddRange(GetInfo(trans, curSpace.ObjectId, Tools.getMatrix3d(Point3d.Origin, Point3d.Origin, 0, 1.0)));
                }
            }
            catch
            {
            }
            return list;
        }
        /// <summary>
        /// 获取图块信息
        /// </summary>
        static public List<Matrix3d> GetInfo(Transaction trans, ObjectId objId, Matrix3d matrix3d)
        {
            List<Matrix3d> matrix3dList = new List<Matrix3d>();
            BlockTable blockTable = (BlockTable)trans.GetObject(Tools.Database.BlockTableId, OpenMode.ForRead);
            BlockTableRecord curSpace = (BlockTableRecord)trans.GetObject(objId, OpenMode.ForRead);
            ObjectIdCollection idc = curSpace.GetBlockReferenceIds(true, true);
            foreach (ObjectId id in idc)
            {
                BlockReference blkRef = (BlockReference)trans.GetObject(id, OpenMode.ForRead);
                // BlockId is the record that owns the reference, so the walk moves outward to the
                // container, not into the referenced block.
                BlockTableRecord btr = (BlockTableRecord)trans.GetObject(blkRef.BlockId, OpenMode.ForWrite);
                // The reference's local transform, built from the container's origin, the
                // position, the rotation and only the X scale, is multiplied with the matrix
                // collected so far.
                Matrix3d mtx3d = Tools.getMatrix3d(curSpace.Origin, blkRef.Position, blkRef.Rotation, blkRef.ScaleFactors.X) * matrix3d;
                // When the owner is a layout, the chain is complete and one matrix is stored per
                // placement; otherwise the recursion continues through the nested block.
                if (btr.IsLayout)
                {
                    matrix3dList.Add(mtx3d);
                }
                else
                {
                    matrix3dList.AddRange(GetInfo(trans, btr.ObjectId, mtx3d));
                }
            }
            return matrix3dList;
        }

    }
}
