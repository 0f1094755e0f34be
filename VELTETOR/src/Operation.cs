/*
 * Splits AutoCAD drawings into regions, optionally reads each region's title-block fields, and
 * saves, plots and catalogues the resulting pieces. Start is the entry point: it loads the split
 * configuration, collects the frame sub-versions, loads field definitions when needed, then runs
 * FileStart on the current drawing or on each batch file. FileStart builds a DwgSplit, and
 * RegionProcess sends each region to one of three naming routines according to fileSaveType. All
 * the state that these calls share lives in static fields: curfile, subClass, fileList and the
 * field definitions. Start must set that state before any region is processed, and it resets the
 * mode flags when it finishes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using System.Xml.Linq;
using HTARX;
using System.IO;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Region = HTARX.Region;

namespace VELTETOR
{
    /// <summary>
    /// Holds the whole split and plot run as static state and methods, so only one run can use
    /// these fields at a time.
    /// </summary>
    public static class Operation
    {
        /// <summary>
        /// Chooses how output paths are built in FileStart and RegionProcess: LevelFile uses
        /// folders made from level values, OrigFile uses the drawing's own folder, and SelectPath
        /// uses _splitsavePath.
        /// </summary>
        public static DwgPlotSaveType fileSaveType = DwgPlotSaveType.LevelFile;

        public static bool IsStart = false;
        public static HTARX.XPlotSets XPlot = null;     //拆分出图
        public static HTARX.DwgSplit Split = null;          //图纸拆分
        /// <summary>
        /// Batch file list; when null, Start processes the current drawing only if IsLayout is set,
        /// and ShowProcess hides the task display.
        /// </summary>
        public static List<string> FilePaths;               //拆分多个图
        public static bool IsLayout = false;
        /// <summary>
        /// Start sets this to true and checks it before each batch file, so clearing it during a
        /// run skips the remaining files; the finally block in Start sets it to false.
        /// </summary>
        public static bool State = true;
        public static LayoutType LytManager;
        /// <summary>
        /// When true, the RegPro routines read title-block information through GetDwgInfo and name
        /// the output after it; otherwise each piece is named after the source drawing.
        /// </summary>
        public static bool IsTqInfo = false;
         public static  string _splitsavePath = "";
        public static DwgSplit currActds = null;
        /// <summary>
        /// Prefix that selects frame sub-versions in Start and the ClassName entry in
        /// FieldsAndLevels.xml.
        /// </summary>
        public static string frameClass = "";
        /// <summary>
        /// Full path of the drawing being processed; FileStart sets it, and every path-building
        /// routine reads it.
        /// </summary>
        static string curfile = "";
        /// <summary>
        /// Path of frame.xml in the ModFile folder one level above the application path;
        /// MergeEqualRegion also takes base.dwg from that folder.
        /// </summary>
        static string framefilepath = "";
        /// <summary>
        /// Tree of unique level values collected across all drawings in a LevelFile run and passed
        /// to FrmResult at the end.
        /// </summary>
        static List<LevelField> fileList = new List<LevelField>();
        /// <summary>
        /// Number of files in the run, never less than 1, used as the divisor for progress
        /// percentages.
        /// </summary>
        static  int fileCount = 0;
        /// <summary>
        /// Frame definition versions whose names start with frameClass; GetDwgInfo returns false
        /// when this list is empty.
        /// </summary>
        static List<string> subClass = new List<string>();

        public static ProgressForm htPro = null;
        private static List<AnaFieldDefine> DefineAnalys = new List<AnaFieldDefine>();//定义分析字段
        private static List<LevFieldDefine> DefineLevels = new List<LevFieldDefine>();
        /// <summary>
        /// Opens the modeless progress window; Start calls it after fileCount is set, so the window
        /// shows the right file total.
        /// </summary>
        public static void ShowProcess()
        {       
            htPro = new ProgressForm();
            htPro.IsShowTask = FilePaths == null ? false : true;
            if (XPlot != null) htPro.IsPreView = XPlot.IsPreView;
            htPro.FileCount = fileCount.ToString();
            Application.ShowModelessDialog(htPro);
        }
        /// <summary>
        /// Builds framefilepath from the application path and passes RegionProcess to DwgSplit as
        /// its Process delegate, so regions found by a split are handled by the routines in this
        /// class.
        /// </summary>
        static Operation() 
        {
            string basepath=HTARX.Tools.GetAppPath();
            framefilepath = basepath.Substring(0, basepath.LastIndexOf("\\")) + "\\ModFile\\frame.xml";
            DwgSplit.RegionProcess = new DwgSplit.Process(RegionProcess);
        }

        /// <summary>
        /// Opens one batch file and processes it; exceptions are swallowed so that one bad file
        /// does not stop the batch.
        /// </summary>
        public static void FileOperator(string filename,int index)
        {
            try
            {
                // The second argument opens the drawing read-only; FileStart(false) then closes it
                // without saving.
                Application.DocumentManager.Open(filename, true);
                // Progress is the index before processing: for the file at index 2 of 5 the value
                // is 2/5*100 = 40, so the bar reaches 100 only in Start's finally block.
                if(htPro!=null) htPro.ProgressValue = Convert.ToInt32((double)index/(double)fileCount*100);
                FileStart(false);
            }
            catch (Exception)
            {
            }
        }



        /// <summary>
        /// Processes the active drawing. IsCurrent is true for the drawing the user has open, and
        /// false for batch files that must be closed afterwards.
        /// </summary>
        public static void FileStart(bool IsCurrent)
        {
            try
            {
                curfile = HTARX.Tools.Database.Filename;
                if (htPro != null) htPro.ProgressText = curfile;
                using (HTARX.Tools.Document.LockDocument())
                {
                    // Regenerates all viewports before splitting, so that region extents are read
                    // from current geometry.
                    HTARX.Tools.AcadDoc.Regen(Autodesk.AutoCAD.Interop.Common.AcRegenType.acAllViewports);
                    // OrigFile writes beside the source drawing; LevelFile and SelectPath both
                    // write under _splitsavePath.
                    DwgSplit ds = fileSaveType == DwgPlotSaveType.LevelFile ?
                         new DwgSplit { SplitPath = _splitsavePath } :
                         (fileSaveType == DwgPlotSaveType.OrigFile) ? new DwgSplit { SplitPath = Path.GetDirectoryName(curfile) } : new DwgSplit { SplitPath = _splitsavePath };
                    //如果原地保存文件夹为图纸本所在路径
                    currActds = ds;
                    // Split mode lets DwgSplit find the regions; plot-only mode treats the whole
                    // drawing as one region and runs it through RegionProcess directly.
                    if (Split != null)
                    {
                        //图纸拆分处理
                        ds.Split();
                    }
                    else if (XPlot != null)
                    {
                        Region rg = new Region
                        {
                            DwgFile = curfile,
                            Parent = ds
                        };
                        ds.Regions.Add(rg);
                        RegionProcess(ds, rg);
                    }

                    // Only the non-LevelFile modes merge same-named regions and write the 拆分信息
                    // catalogue; LevelFile results go to fileList instead.
                    if (fileSaveType==DwgPlotSaveType.LevelFile)
                    {//如果分级，则不存储其他信息
                    }
                    else
                    {
                        List<string> DwgNames = new List<string>();
                        List<MergerRegion> MerRegs = new List<MergerRegion>();
                        // Groups regions by their title-block name. Regions named 未知 always start
                        // a new group, so unidentified pieces are never merged together.
                        foreach (Region rg in ds.Regions)
                        {
                            string n = GetDwgName(rg);
                            if (n != "未知" && DwgNames.Contains(n))
                            {
                                // GetMergerReg is only reached here after the name has already
                                // been added to DwgNames, so it returns the group that already
                                // exists.
                                MergerRegion mReg = GetMergerReg(n, MerRegs);
                                mReg.Regions.Add(rg);
                            }
                            else
                            {
                                DwgNames.Add(n);
                                MergerRegion mReg = new MergerRegion
                                {
                                    Name = n
                                };
                                mReg.Regions.Add(rg);
                                MerRegs.Add(mReg);
                            }
                        }

                        foreach (MergerRegion mReg in MerRegs)
                        {
                            // A group with one region keeps its file unchanged; groups of two or
                            // more are combined by MergeEqualRegion, which can rewrite the
                            // regions' DwgFile paths before they are catalogued below.
                            if (mReg.Regions.Count > 1)
                            {
                                //合并区域
                                MergeEqualRegion(mReg);

                            }
                        }
       
                        // The catalogue goes in the folder named after the source drawing, and
                        // GetNewName keeps earlier catalogues, for example 拆分信息.xml, then
                        // 拆分信息-0.xml.
                        string pth = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\拆分信息";
                        pth = GetNewName(pth, ".xml");
                        XElement ele = new XElement("图纸拆分提取信息");
                        foreach (Region r in ds.Regions)
                        {
                            XElement info = new XElement("文件", new XAttribute("文件路径", r.DwgFile));
                            info.Add(new XElement("原文件", curfile));
                            info.Add(new XElement("范围", Convert.ToString(r.minPoint) + "," + Convert.ToString(r.maxPoint)));
                            info.Add(new XElement("绘图比例", r.Scale));
                            // Sheet size is derived from the extents and scale, as worked in
                            // GetDwgDrawSize.
                            info.Add(new XElement("图幅", GetDwgDrawSize(r.minPoint, r.maxPoint, r.Scale)));
                            if (r.Templates.Count > 0)
                            {
                                // Only the first matched template's named cells are written, each
                                // as an element named after the cell.
                                foreach (Template.DataCell dc in r.Templates[0].DataCells)
                                {
                                    if (!string.IsNullOrEmpty(dc.Name))
                                    {
                                        info.Add(new XElement(dc.Name, dc.Text));
                                    }
                                }
                            }
                            ele.Add(info);
                            // The growing document is saved after each region, so the file on disk
                            // always holds every region processed so far.
                            ele.Save(pth);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // The current drawing stays open, and batch drawings are closed without saving,
                // also when their processing failed.
                if (!IsCurrent) HTARX.Tools.Document.CloseAndDiscard();
            }
        }

        /// <summary>
        /// 合并等同区域为一个文件(将同名区域合任一个图形文件，并记录合并前的文件信息)
        /// </summary>
        /// <param name="Mer"></param>
        public static void MergeEqualRegion(MergerRegion Mer)
        {
            // Tracks whether base.dwg is the active document, so that the catch closes only the
            // drawing this method opened.
            bool opened = false;
            try
            {
                // The merged drawing starts from base.dwg in the ModFile folder; the template is
                // opened read-only and the result is written with SaveAs.
                string bs = Path.GetDirectoryName(framefilepath) + "\\base.dwg";
                Application.DocumentManager.Open(bs, true);
                opened = true;
                // Insertion point for the next block; it starts at the origin and moves along X
                // after each region.
                Point3d pt = Point3d.Origin;
                double x = 0;
                // The merged drawing is saved as <group name>.dwg in the folder of the first
                // region's file, and the pieces move into a new sibling folder with the same name.
                string basePath = Path.GetDirectoryName(Mer.Regions[0].DwgFile) +"\\"+ Mer.Name+".dwg";
                string dir = Path.GetDirectoryName(Mer.Regions[0].DwgFile) + "\\" + Mer.Name;
                dir = GetNewDirect(dir);
                XElement ele = new XElement("合并区域", new XAttribute("合并后文件路径", basePath));
                using (HTARX.Tools.Document.LockDocument())
                {
                    foreach (Region r in Mer.Regions)
                    {
                        // Each split drawing is inserted as a block reference at unit scale and
                        // zero rotation, so its geometry keeps its drawn size.
                        BlockReference br = new BlockReference(pt, HTARX.Tools.GetBlockId(r.DwgFile));
                        br.ScaleFactors = new Scale3d(1, 1, 1);
                        br.Rotation = 0;
                        HTARX.Tools.AddToCurrentSpace(br);
                        string newPath = dir + "\\" + Path.GetFileNameWithoutExtension(r.DwgFile) + ".dwg";
                        if (File.Exists(r.DwgFile))
                        {
                            // The split files move into the numbered merge folder, and each one is
                            // recorded there in 图纸合并信息.xml and, by its new path, in 拆分信息.xml.
                            File.Move(r.DwgFile, dir + "\\" + Path.GetFileName(r.DwgFile));
                            r.DwgFile = newPath;
                        }
                        XElement sonele = new XElement("子图形文件", newPath);
                        ele.Add(sonele);
                        // Running X offset: for two regions whose minPoint.X values are 100 and
                        // 300, the second block goes at X = 150 and a third would go at X = 500.
                        x += r.minPoint.X + 50;
                        pt = new Point3d(x, 0, 0);
                    }
                    HTARX.Tools.Database.SaveAs(basePath, Autodesk.AutoCAD.DatabaseServices.DwgVersion.Current);
                }
                HTARX.Tools.Document.CloseAndDiscard();
                opened = false;
                ele.Save(dir + "\\图纸合并信息.xml");
            }
            catch (System.Exception ex)
            {
                // A failed merge still closes the base drawing, so the caller closes its own one.
                if (opened) HTARX.Tools.Document.CloseAndDiscard();
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Returns a directory path that did not exist yet, and creates it.
        /// </summary>
        public static string GetNewDirect(string dire)
        {
            int k = 1;
            while (Directory.Exists(dire))
            {
                // The counter is appended to the name that has already been extended, so with "A"
                // and "A1" both existing, the result is "A12".
                dire = dire + k;
                k++;
            }
            Directory.CreateDirectory(dire);
            return dire;
        }

        //设置单元格内容
        private static void SetDataCell(Template.DataCell dataCell, List<Template.TextCell> InfoCells)
        {
            string temp = "";
            InfoCells.ForEach(T =>
            {
                temp += (temp == "" ? "" : "||") + T.Text;
            });
            dataCell.BRPoint = InfoCells[0].BRPoint;
            dataCell.TLPoint = InfoCells[0].TLPoint;
            dataCell.TextAngle = InfoCells[0].TextAngle;
            dataCell.TextHeight = InfoCells[0].TextHeight;
            dataCell.Text = temp;
        }
        //获取一个新的文件名
        public static string GetNewName(string filename, string ext)
        {
            // The plain name is tried first, then names with a numbered suffix starting at 0:
            // "a.xml", "a-0.xml", "a-1.xml".
            string defName = filename + ext;
            int n = 0;
            while (File.Exists(defName))
            {
                defName = filename + "-" + n + ext;
                n++;
            }
            return defName;
        }
        //获取父级字段，相同的父级在集合中合并为同一个
        private static LevelField GetParent(LevelField lv)
        {
            foreach (LevelField l in fileList)
            {
                if (l.LevelIndex == lv.LevelIndex && l.Name == lv.Name && l.Value == lv.Value)
                {
                    if (lv.Parent == null) return l;
                    if (lv.Parent != null && lv.Parent.GuidID == l.Parent.GuidID) return l;
                }
            }
            fileList.Add(lv);
            return lv;
      }

        /// <summary>
        /// Dispatches one region by fileSaveType. It shows exceptions in a message box instead of
        /// rethrowing them, so the split goes on with the next region.
        /// </summary>
        private static void RegionProcess(DwgSplit ds, Region rg)
        {
            try
            {
                if(fileSaveType ==DwgPlotSaveType.LevelFile)
                {// 图幅信息分级保存
                    RegProByLevel(ds, rg);
                }
                else if(fileSaveType ==DwgPlotSaveType.OrigFile)
                {
                    //图纸抬头信息保存
                    RegProByOrignal(ds, rg);
                }
                else if (fileSaveType == DwgPlotSaveType.SelectPath)
                {
                    //图纸抬头信息保存
                    RegProByDirect(ds, rg);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Looks up a group by name; an empty or unknown name gets a new empty group that is not
        /// added to the list.
        /// </summary>
        public static MergerRegion GetMergerReg(string name, List<MergerRegion> MerRegs)
        {
            if (string.IsNullOrEmpty(name)) return new MergerRegion();
            foreach (MergerRegion r in MerRegs)
            {
                if (r.Name == name) return r;
            }
            return new MergerRegion();
        }
        /// <summary>
        /// Names and optionally plots a region for OrigFile mode. The file is placed under a folder
        /// named after the source drawing, and its name comes from the title block, a 未知 marker, or
        /// the drawing name.
        /// </summary>
        private static void RegProByOrignal(DwgSplit ds, Region rg)
        {
            try
            {
                string spl = "";
                if(IsTqInfo)
                {//查询出图纸信息后，保存拆分图形并按信息保存
                    bool b = GetDwgInfo(rg);
                    if (b)
                    {
                        string str = GetDwgName(rg);
                        spl = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + str;
                    }else  {
                        spl = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\未知(未获取到信息)";

                    }
                }else
                {//未查询图纸信息，直接保存拆分图形
                  spl = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + Path.GetFileNameWithoutExtension(curfile);

                }
                // GetNewName makes the name unique against existing files, so several regions that
                // share the same title-block name each get their own file.
                spl = GetNewName(spl, ".dwg");
                rg.DwgFile = spl;
                if (!Directory.Exists(Path.GetDirectoryName(rg.DwgFile)))
                    Directory.CreateDirectory(Path.GetDirectoryName(rg.DwgFile));
                if (XPlot != null)
                {
                    // A scale of 0 means none was detected; 1 is used so that the plot factor
                    // 1/Scale stays finite.
                    if (rg.Scale == 0)
                        rg.Scale = 1;
                    HTARX.Tools.ZoomWindow(rg.minPoint, rg.maxPoint);
                    string filename = Path.GetDirectoryName(rg.DwgFile) + "\\" + Path.GetFileNameWithoutExtension(rg.DwgFile);
                    // The plot file name is the DWG path without its extension; the plot factor is
                    // the inverse of the drawing scale, for example 1/100 = 0.01.
                    XPlot.Plot(filename,rg.minPoint, rg.maxPoint,1/rg.Scale);
                }
            }
            catch 
            {
                // On any failure the region is still given a unique file name, marked 异常, beside
                // the other pieces.
                string newName = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + Path.GetFileNameWithoutExtension(curfile) + "(异常)";
                newName = GetNewName(newName, ".dwg");
                rg.DwgFile = newName;
            }
            finally
            {
                // The region is saved only in split mode; plot-only runs leave the source drawing
                // as it is.
                if (Split != null) rg.Savedwg(true);
            }
        }

        /// <summary>
        /// Builds a file name from the title-block cells listed in Region.SplitName, across all
        /// templates.
        /// </summary>
        public static string GetDwgName(Region rg)
        {
            string ret = "";
            
            foreach (Template t in rg.Templates) {
                foreach (Template.DataCell dc in t.DataCells)
                {
                    // SplitName has the form "||a||b||", so a listed cell name is found at an
                    // index above 0. An empty cell name gives index 0 and is skipped.
                    if (Region.SplitName.IndexOf(dc.Name) > 0 && !string.IsNullOrEmpty(dc.Text))
                    {
                        // Texts are joined with "_": cells "P01" and "Plan" give "_P01_Plan",
                        // which becomes "P01_Plan" after the leading character is removed; no
                        // match gives 未知.
                        ret = ret + "_" + dc.Text;
                    }
                }
            }
            ret = ret == "" ? "未知": ret.Substring(1);
            return  HTARX.Tools.SetValidFileName(ret);
        }

        /// <summary>
        /// Names a region for LevelFile mode. Each level value becomes one folder in the output
        /// path, and the region's values are linked into the shared fileList tree.
        /// </summary>
        private static void RegProByLevel(DwgSplit ds, Region rg)
        {
            //记录提取信息
            DwgEntityInfo dwgInfo = new DwgEntityInfo
            {
                dwgOldName = curfile,
                Region = string.Format("{0},{1}", rg.minPoint, rg.maxPoint)
            };

            // The dwgInfo record is shared by every level of this region, and the finally block
            // fills in its final save name.
            try
            {
                string sp = "";
                if (IsTqInfo)
                {//查询出图纸信息后，保存拆分图形并按信息保存
                    //获取字段分析列表
                    List<AnalyField> Fields = new List<AnalyField>();
                    // Working copies are built from the definitions loaded by GetAllFieldList, so
                    // each region starts with empty texts and new level GuidIDs.
                    foreach (AnaFieldDefine f in DefineAnalys)
                    {
                        Fields.Add(new AnalyField
                        {
                            Name = f.Name,
                            FieldName = f.BindFiled,
                            LevelName = f.LevelField,
                            Group = f.Group,
                            RegText = f.RegText,
                            Text = ""
                        });
                    }

                    //获取分级字段列表            
                    List<LevelField> LevelFilds = new List<LevelField>();
                    foreach (LevFieldDefine l in DefineLevels)
                    {
                        LevelField Lv = new LevelField
                        {
                            Name = l.Name,
                            AnalyName = l.BindField,
                            LevelIndex = l.Index,
                            GuidID = Guid.NewGuid().ToString(),
                            IsLastIndex = l.Index == DefineLevels.Count - 1
                        };
                        LevelFilds.Add(Lv);
                    }
                    bool b = GetDwgInfo(rg);
                    // Before the first name is assigned, the source drawing path stands in, so the
                    // failure branch below can still take a file name from it.
                    if (string.IsNullOrEmpty(rg.DwgFile)) rg.DwgFile = curfile;
                    
                    if (b)
                    {
                        dwgInfo.dwgSize = GetDwgDrawSize(rg.minPoint, rg.maxPoint, rg.Scale);
                        //以图纸标题栏访问属性列表
                        for (int j = 0; j < Fields.Count; j++)
                        {
                            foreach (Template.DataCell dc in rg.Templates[0].DataCells)
                            {
                                // The empty-text check keeps the first matching cell when a field
                                // name occurs more than once; RegexField then reduces the raw
                                // text.
                                if(dc.Name==Fields[j].FieldName && string.IsNullOrEmpty(Fields[j].Text))
                                {
                                    Fields[j].Text = dc.Text;
                                    Fields[j].Text = Fields[j].RegexField();
                                }
                            }
                            for (int i = 0; i < LevelFilds.Count; i++)
                            {
                                // Each level takes the text of the analysis field named by its
                                // AnalyName and points at this region's record.
                                if (LevelFilds[i].AnalyName == Fields[j].Name)
                                {
                                    LevelFilds[i].Value = Fields[j].Text;
                                    LevelFilds[i].dwgInfo = dwgInfo;  
                                }
                            }
                        }

                        for (int i = 0; i < LevelFilds.Count; i++)
                        {
                            foreach (AnalyField af in Fields)
                            {
                                // Attaches to each level the analysis fields whose LevelName names
                                // that level.
                                if (af.LevelName == LevelFilds[i].Name) LevelFilds[i].AnaFileds.Add(af);
                            }
                            if (i > 0)
                            {  //取父级
                                // Each level's parent is the deduplicated node of the level above.
                                // The last level is always appended as a new leaf, so each region
                                // adds one leaf under shared branches.
                                LevelFilds[i].Parent = GetParent(LevelFilds[i - 1]);
                                if (i == LevelFilds.Count - 1)
                                {//末级添加
                                    fileList.Add(LevelFilds[i]);
                                }
                            }                            
                        }
                        string dire = "";
                        foreach (LevelField lv in LevelFilds)
                        {
                            // Each level value becomes one path segment, and an empty value
                            // becomes Error. With values "P1", "Civil" and "Sheet3" the path is
                            // SplitPath\P1\Civil\Sheet3, so the last level value becomes the file
                            // name.
                            string newdir = string.IsNullOrEmpty(lv.Value) ? "\\Error" : "\\" +HTARX.Tools.SetValidFileName(lv.Value);
                            dire += newdir;
                        }
                        sp = ds.SplitPath + dire;
                    }
                    else
                    {
                        //信息分级读取失败
                        sp = ds.SplitPath + "\\分析失败\\" + Path.GetFileNameWithoutExtension(rg.DwgFile) + "(未获取信息)";
                    }
                }
                else
                {
                    //未查询图纸信息，直接保存拆分图形
                    sp = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + Path.GetFileNameWithoutExtension(curfile);
                }
                sp = GetNewName(sp, ".dwg");
                rg.DwgFile = sp;
                if (!Directory.Exists(Path.GetDirectoryName(rg.DwgFile)))
                    Directory.CreateDirectory(Path.GetDirectoryName(rg.DwgFile));
                if (XPlot != null)
                {//当需要出图时执行
                    // Unlike the other two modes, a missing scale defaults to 10 here, which gives
                    // a plot factor of 0.1.
                    if (rg.Scale == 0) rg.Scale = 10;
                    HTARX.Tools.ZoomWindow(rg.minPoint, rg.maxPoint);
                    string filename = Path.GetDirectoryName(rg.DwgFile) + "\\" + Path.GetFileNameWithoutExtension(rg.DwgFile);
                    XPlot.Plot(filename,rg.minPoint, rg.maxPoint, 1 / rg.Scale);
                }
            }
            catch
            {
                // Failed regions are collected in an 异常图纸 folder under the split path, named after
                // the source drawing.
                string newName = ds.SplitPath + "\\异常图纸\\" + Path.GetFileNameWithoutExtension(curfile);
                newName = GetNewName(newName, ".dwg");
                rg.DwgFile = newName;
                if (!Directory.Exists(Path.GetDirectoryName(rg.DwgFile)))
                    Directory.CreateDirectory(Path.GetDirectoryName(rg.DwgFile));
            }
            finally
            {
                dwgInfo.dwgSaveName = rg.DwgFile;
                if (Split != null) rg.Savedwg(true);

            }
        }

        /// <summary>
        /// Reads title-block data into the region. It first tries every template of every matching
        /// frame sub-version by block, and returns on the first success.
        /// </summary>
        private static bool GetDwgInfo(Region rg)
        {
            try
            {
                //获取图纸信息
                // Without sub-versions of the selected frame class, no information can be read.
                if (subClass.Count > 0)
                {
                    FrameDef.FrameDefDocPath = framefilepath;
                    foreach (string subversion in subClass)
                    {
                        FrameDef.CurFrameVer = subversion;
                        foreach (Template t in FrameDef.Templets)
                        {
                            if (rg.GetInforByBlock(t))
                            {
                           
                                return true;
                            } ;
                        }
                    }
                    // As a fallback, the cells of all type-1 templates are pooled into one
                    // template. Duplicates are removed by the "Name[Path]" key, and cells without
                    // a name or path are left out; the region is then read by cell paths.
                    Template tp = new Template();
                    List<string> ln = new List<string>();
                    foreach (string subversion in subClass)
                    {
                        FrameDef.CurFrameVer = subversion;
                        foreach (Template tt in FrameDef.Templets)
                        {
                            if (tt.Type == 1)
                            {
                                foreach (Template.DataCell t in tt.DataCells)
                                {
                                    string str = t.Name + "[" + t.Path + "]";
                                    if (!(ln.Contains(str)) && !string.IsNullOrEmpty(t.Name) && !string.IsNullOrEmpty(t.Path))
                                    {
                                        ln.Add(str);
                                        tp.DataCells.Add(t);
                                    }

                                }
                            }
                        }
                    }
                    return rg.GetInforByPath(tp);
                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        private static void RegProByDirect(DwgSplit ds, Region rg)
        {
            try
            {
                string spl = "";
                if (IsTqInfo)
                {//查询出图纸信息后，保存拆分图形并按信息保存
                    bool b = GetDwgInfo(rg);
                    if (b)
                    {
                        string str = GetDwgName(rg);
                        spl = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + str;
                    }
                    else
                    {
                        spl = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\未知(未获取到信息)";

                    }
                }
                else
                {//未查询图纸信息，直接保存拆分图形
                    spl = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + Path.GetFileNameWithoutExtension(curfile);

                }
                spl = GetNewName(spl, ".dwg");
                rg.DwgFile = spl;
                if (!Directory.Exists(Path.GetDirectoryName(rg.DwgFile)))
                    Directory.CreateDirectory(Path.GetDirectoryName(rg.DwgFile));
                if (XPlot != null)
                {
                    if (rg.Scale == 0)
                        rg.Scale = 1;
                    HTARX.Tools.ZoomWindow(rg.minPoint, rg.maxPoint);
                    string filename = Path.GetDirectoryName(rg.DwgFile) + "\\" + Path.GetFileNameWithoutExtension(rg.DwgFile);
                    XPlot.Plot(filename, rg.minPoint, rg.maxPoint, 1 / rg.Scale);
                }
            }
            catch
            {
                string newName = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + Path.GetFileNameWithoutExtension(curfile) + "(异常)";
                newName = GetNewName(newName, ".dwg");
                rg.DwgFile = newName;
            }
            finally
            {
                if (Split != null) rg.Savedwg(true);
            }
        }

        //读取拆分配置文件
        private static void SetRegionCfg()
        {
            try
            {
                string filePath = HTARX.Tools.GetAppPath() + "\\Config.xml";
                if (!File.Exists(filePath))
                {
                    HTARX.Tools.WriteMessageWithReturn("配置文件不存在？");
                    return;
                }
                XElement sc = XDocument.Load(filePath).Element("配置").Element("拆分方案");
                List<double> scales = new List<double>();
                //接收比例文本
                try
                {
                    // A value such as "1,50,100" gives three scales; any parse error discards the
                    // whole list and uses the defaults below.
                    string[] ss = sc.Attribute("常用比例").Value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string s in ss)
                    {
                        double scale = Convert.ToDouble(s);
                        scales.Add(scale);
                    }
                }
                catch
                {
                    scales = new List<double> { 0.5, 1, 5, 10, 20, 50, 100, 200, 300, 400, 500, 1000, 2000, 2500, 5000 };
                }
                Template.ScaleList = scales.ToArray();//设置比例

                //接收拆分文件信息列表属性
                Region.SplitName = string.Format("||{0}||", sc.Attribute("文件命名").Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "拆分配置文件读取错误");
            }
        }

        /// <summary>
        /// Runs a complete job. The order matters: configuration, file count, progress window,
        /// frame sub-versions and field definitions all have to be ready before any drawing is
        /// processed.
        /// </summary>
        public static void Start()
        {
            try
            {
           
                fileList = new List<LevelField>();
                SetRegionCfg();
                // A null or empty batch list counts as one file, which keeps the progress division
                // from dividing by zero.
                fileCount = FilePaths == null ? 1 : FilePaths.Count == 0 ? 1 : FilePaths.Count;
                State = true;
     
                ShowProcess();

                //状态保存在子级版本中
                subClass = new List<string>();
                FrameDef.FrameDefDocPath = framefilepath;
                foreach (string s in FrameDef.FrameVers)
                {
                    // Keeps the versions whose names start with frameClass; an empty frameClass
                    // matches every version.
                    if (s.IndexOf(frameClass) == 0) subClass.Add(s);
                }

                if(fileSaveType ==DwgPlotSaveType.LevelFile)
                {
                    GetAllFieldList();
                }
                //处理文件列表中的文件
                if (FilePaths != null)
                {
                    int i = 0;
                    foreach (string file in FilePaths)
                    {
                        // Files after State was cleared are skipped, but the index still advances.
                        if (State)
                            FileOperator(file,i);
                        i++;
                    }
                }
                else if (IsLayout)
                {
                    FileStart(true);
                }
                else
                {

                } 

                if(fileSaveType ==DwgPlotSaveType.LevelFile)
                {
                    // LevelFile runs end with the collected level tree instead of a completion
                    // message.
                    Application.ShowModelessDialog(new FrmResult { BindFields = fileList });
                }
                else
                {
                    MessageBox.Show("图形处理完毕！");
                }
               
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, "图形处理异常");

            }
            finally
            {
                // Clears the mode objects, so each run has to set XPlot or Split again before
                // calling Start.
                State = false;
                if (XPlot != null) XPlot = null;
                if (Split != null) Split = null;
                IsStart = false;
                if (htPro != null)
                {
                    htPro.ProgressValue = 100;
                    htPro.ProgressText = "文件已处理完毕";
                    htPro.Close();
                };
            }
        }

        //获取所有图纸分析和分级字段列表
        public static void GetAllFieldList()
        {
            try
            {
            
                DefineAnalys = new List<AnaFieldDefine>();
                DefineLevels = new List<LevFieldDefine>();
                string filePath = HTARX.Tools.GetAppPath();
                filePath = filePath.Substring(0, filePath.LastIndexOf("\\"));
                filePath += "\\ModFile\\FieldsAndLevels.xml";
                XElement ele = XDocument.Load(filePath).Root;
                XElement className = null;
                foreach (XElement name in ele.Elements("ClassName"))
                {
                    if (name.Attribute("name").Value == frameClass)
                    {
                        className = name;
                        break;
                    }
                }
                if (className != null)
                {
                    ////获取字段列表            
                    foreach (XElement f in className.Element("分析字段").Elements("AnalyField"))
                    {
                        AnaFieldDefine df = new AnaFieldDefine
                        {
                            Name = f.Attribute("Name").Value,
                            BindFiled = f.Attribute("Value").Value,
                            RegText = f.Attribute("RegText").Value,
                            Group = string.IsNullOrEmpty(f.Attribute("Group").Value) ? 0 : int.Parse(f.Attribute("Group").Value),
                            LevelField = f.Attribute("LevelField").Value
                        };
                        DefineAnalys.Add(df);
                    }

                    //获取字段列表            
                    foreach (XElement l in className.Element("级别字段").Elements("LevelField"))
                    {
                        LevFieldDefine Ld = new LevFieldDefine
                        {
                            Name = l.Attribute("Name").Value,
                            BindField = l.Attribute("Field").Value,
                            Index = int.Parse(l.Attribute("Index").Value)
                        };
                        DefineLevels.Add(Ld);
                    }
                }
                else
                {
                    MessageBox.Show("信息分级字段读取错误！");
                }
            }
            catch(Exception ex)
            {
               MessageBox.Show(ex.Message);
            }
        }
        //获取级别信息列表
        public static List<LevelField> GetLvList()
        {
            List<LevelField> Fields = new List<LevelField>();
            string filePath = HTARX.Tools.GetAppPath() + "\\Config.xml";
            XElement ele = XDocument.Load(filePath).Root;
            foreach (XElement f in ele.Element("级别字段").Elements("LevelField"))
            {
                 LevelField Lv = new LevelField
                {
                    Name = f.Attribute("Name").Value,
                    AnalyName = f.Attribute("Field").Value,
                    LevelIndex = int.Parse(f.Attribute("Index").Value),
                    GuidID = Guid.NewGuid().ToString()
                 };
                Fields.Add(Lv);
            }
            return Fields;
        }

        //获取图纸尺寸类型
        public static string GetDwgDrawSize(Point3d ptMin,Point3d ptMax,double scale)
        {
            double x = Math.Abs(ptMax.X - ptMin.X);
            double y = Math.Abs( ptMax.Y - ptMin.Y);
            double w = x > y ? y : x;
           
            // A scale of 0 or less is treated as 1, so the extents are compared unscaled.
            scale = scale > 0 ? scale : 1;
           
            w = w / scale;
        
            if (w > 841 - 20 && w < 841 + 20)
            {
                 
                    return "A0";
                
            }
            else if (w > 594 - 20 && w < 594 + 20)
            {
                    return "A1";
            }
            else if (w > 420 - 20 && w < 420 + 20)
            {
                    return "A2";
                
            }
            else if (w > 297 - 20 && w < 297 + 20)
            {
                    return "A3";
            }
            else if (w > 210 - 20 && w < 210 + 20)
            {
                    return "A4";
                
            }
            else return "未匹配";
            
 
        }

        /// <summary>
        /// Output layout modes; each value selects one RegPro routine in RegionProcess.
        /// </summary>
        public enum DwgPlotSaveType
        {
            OrigFile = 0,
            LevelFile = 1,
            SelectPath = 2
        }

        public enum LayoutType
        {
            Current = 0,
            ModelSpace = 1,
            All = 2
        }
    }

    /// <summary>
    /// Collects regions that share the same title-block name, so that FileStart can combine them
    /// into one drawing.
    /// </summary>
    public class MergerRegion
    {
        string name;
        public List<Region> Regions = new List<Region>();
        public MergerRegion()
        {
            this.name = "";
        }
        public string Name
        {
            get {return this.name;}
            set {this.name = value;}
        }
    }
   
}
