using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using HTARX;
using Application = Autodesk.AutoCAD.ApplicationServices.Application;
using Region = HTARX.Region;

namespace VELTETOR
{
    public static class Operation
    {
        public enum LayoutType
        {
            Current=0,
            ModelSpace=1,
            All=2
        }
        public enum DwgPlotSaveType
        {
            OrigFile=0,
            LevelFile=1,
            SelectPath=2
        }
        public static DwgPlotSaveType fileSaveType = DwgPlotSaveType.LevelFile;
        public static bool IsStart = false;
        public static XPlotSets XPlot = null;
        public static DwgSplit Split = null;
        public static List<string> FilePaths = null;
        public static bool IsLayout = false;
        public static bool State = true;
        /// <summary>
        /// 布局方式
        /// </summary>
        public static LayoutType LytManager = LayoutType.Current;
        /// <summary>
        /// 是否需要输出提取图框信息
        /// </summary>
        public static bool IsTqInfo = false;
        public static string _splitsavePath = "";
        /// <summary>
        /// 当前拆分对象
        /// </summary>
        public static DwgSplit currActds=null;
        /// <summary>
        /// 保存图纸定义类名
        /// </summary>
        public static string frameClass = "";
        private static string curfile = "";
        /// <summary>
        /// 进度条
        /// </summary>
        public static ProgressForm htPro = null;
        /// <summary>
        /// 图纸信息路径
        /// </summary>
        private static string framefilepath = "";
        /// <summary>
        /// 保存信息提取
        /// </summary>
        private static List<LevelField> fileList=new List<LevelField>();
        private static int fileCount=0;
        /// <summary>
        /// 保存图纸定义名
        /// </summary>
        private static List<string> subClass=new List<string>();
        /// <summary>
        /// 分析字段信息
        /// </summary>
        private static List<AnaFieldDefine> DefineAnalys = new List<AnaFieldDefine>();
        /// <summary>
        /// 保存级别字段信息
        /// </summary>
        private static List<LevFieldDefine> DefineLevels=new List<LevFieldDefine>();

        static Operation()
        {
            string appPath = Tools.GetAppPath();
            // The frame definitions are read from a ModFile folder one level above the application
            // path.
            framefilepath = appPath.Substring(0, appPath.LastIndexOf("\\")) + "\\ModFile\\frame.xml";
            // The delegate is static, so every DwgSplit instance routes its regions back into this
            // class.
            DwgSplit.RegionProcess = new DwgSplit.Process(RegionProcess);
        }

        public static void ShowProcess()
        {
            htPro = new ProgressForm();
            htPro.IsShowTask = FilePaths == null ? false : true;
            if (XPlot != null) htPro.IsPreView = XPlot.IsPreView;
            htPro.FileCount = fileCount.ToString();
            Application.ShowModelessDialog(htPro);
        }


        public static void FileOperator(string filename, int index)
        {
            try
            {
                Application.DocumentManager.Open(filename, true);
                // The progress is the file index over fileCount, so the last file reports less
                // than 100 until Start sets it to 100.
                if(htPro!=null)htPro.ProgressValue = Convert.ToInt32(((double)index / fileCount) * 100);
                FileStart(false);
            }
            catch { }
        }

        public static void FileStart(bool IsCurrent)
        {
            try
            {
                curfile = Tools.Database.Filename;
                if(htPro!=null)htPro.ProgressText = curfile;
                using (Tools.Document.LockDocument())
                {
                    Tools.AcadDoc.Regen(Autodesk.AutoCAD.Interop.Common.AcRegenType.acAllViewports);
                    // The LevelFile and SelectPath modes both use the chosen path. Only OrigFile
                    // uses the folder of the source drawing.
                    DwgSplit ds = fileSaveType == DwgPlotSaveType.LevelFile?new DwgSplit() { SplitPath = _splitsavePath }:
                                     (fileSaveType == DwgPlotSaveType.OrigFile? 
                                     new DwgSplit() { SplitPath = System.IO.Path.GetDirectoryName(curfile) }:
                                     new DwgSplit() {SplitPath=_splitsavePath});
                    currActds = ds;
                    // When Split is set, Split() drives region processing through the
                    // RegionProcess delegate. Otherwise, when plotting, the whole drawing is
                    // treated as a single region.
                    if (Split != null)
                    {
                        ds.Split();
                    }
                    else
                    {
                        if (XPlot != null)
                        {
                            Region rg = new Region() { DwgFile = curfile, Parent = ds };
                            ds.Regions.Add(rg);
                            RegionProcess(ds, rg);
                        }
                    }
                   
                   
                    //保存统计信息
                    if (fileSaveType != DwgPlotSaveType.LevelFile)
                    {
                        List<string> MerName = new List<string>();
                        List<MergerRegion> MerRegs = new List<MergerRegion>();
                        foreach (Region rg in ds.Regions)
                        {
                            Region rgtemp=rg;
                            string dwgname = GetDwgName(rgtemp);//同名文件合并
                            // Regions whose name is "未知" each get their own group, so unnamed
                            // frames are never combined.
                            if (dwgname != "未知" && MerName.Contains(dwgname))
                            {
                                MergerRegion Mer = GetMergerReg(dwgname, MerRegs);
                                Mer.Regions.Add(rgtemp);
                            }
                            else
                            {
                                MerName.Add(dwgname);
                                MergerRegion Mer=new MergerRegion(){Name=dwgname};
                                Mer.Regions.Add(rgtemp);
                                MerRegs.Add(Mer);
                            }
                        }
                        foreach (MergerRegion Mer in MerRegs)//更改图形名字
                        {
                            MergerRegion temp = Mer;
                            // Only groups with more than one region are merged. A single region
                            // keeps its file and name.
                            if (temp.Regions.Count > 1)
                            {
                                MergeEqualRegion(temp);
                            }
                        }
                        // The summary goes into the per-source subfolder that the RegPro methods
                        // create. GetNewName keeps earlier summaries.
                        string xmlname = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\拆分信息";
                        xmlname = GetNewName(xmlname, ".xml");
                        XElement Root = new XElement("图纸拆分提取信息");
                        foreach (Region rg in ds.Regions)
                        {
                            Region tempRg = rg;
                            XElement nod = new XElement("文件", new XAttribute("文件路径", tempRg.DwgFile));
                            nod.Add(new XElement("原文件", curfile));
                            nod.Add(new XElement("范围", Convert.ToString(tempRg.minPoint) + "," + Convert.ToString(tempRg.maxPoint)));
                            nod.Add(new XElement("绘图比例", tempRg.Scale));
                            nod.Add(new XElement("图幅", GetDwgDrawSize(tempRg.minPoint, tempRg.maxPoint, tempRg.Scale)));
                            if(tempRg.Templates.Count>0){
                            foreach (Template.DataCell dcell in tempRg.Templates[0].DataCells)
                            {
                                if (!string.IsNullOrEmpty(dcell.Name))
                                {
                                    nod.Add(new XElement(dcell.Name, ((Template.TextCell)dcell).Text));
                                }
                            }
                            }
                            Root.Add(nod);
                            // The file is saved again after each region is added, so a failure
                            // partway through still leaves the regions written so far.
                            Root.Save(xmlname);
                        }
                    }
                }
                // Drawings opened by FileOperator are closed without saving. The current drawing
                // is left open.
                if (!IsCurrent) Tools.Document.CloseAndDiscard();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }
        public static void MergeEqualRegion(MergerRegion Mer)
        {
            try
            {
                string filename = Path.GetDirectoryName(framefilepath)+"\\base.dwg";
                Application.DocumentManager.Open(filename, true);
                Point3d pt = new Point3d(0, 0, 0);
                double count = 0;
                string fileName = Path.GetDirectoryName(Mer.Regions[0].DwgFile) + "\\" + Mer.Name + ".dwg";
                string path = Path.GetDirectoryName(Mer.Regions[0].DwgFile) + "\\" + Mer.Name;
                // If the folder already exists, a counter is appended and the folder is created.
                // GetNewDirect appends each index to the name already extended, so "X" becomes
                // "X1" and then "X12".
                path = GetNewDirect(path);
                XElement Nod = new XElement("合并区域", new XAttribute("合并后文件路径", fileName));
                using (Tools.Document.LockDocument())
                {
                    foreach (Region rg in Mer.Regions)//布局
                    {
                        BlockReference bref = new BlockReference(pt, Tools.GetBlockId(rg.DwgFile));
                        bref.ScaleFactors = new Scale3d(1, 1, 1);
                        bref.Rotation = 0;
                        Tools.AddToCurrentSpace(bref);
                        string subfile = path + "\\" + Path.GetFileNameWithoutExtension(rg.DwgFile) + ".dwg";
                        if (File.Exists(rg.DwgFile))
                        {
                            // The split file is moved into the new subfolder after its block has
                            // been inserted, so the block is read from its original path first.
                            File.Move(rg.DwgFile, path + "\\" + Path.GetFileName(rg.DwgFile));
                        }
                        XElement subNod = new XElement("子图形文件", subfile);
                        Nod.Add(subNod);
                        // The insertion point moves right by the region's minimum X plus 50. The
                        // spacing therefore depends on where the frame lay in the source drawing,
                        // not on its width.
                        count += rg.minPoint.X + 50;
                        pt = new Point3d(count, 0, 0);
                    }
                    // The merged drawing is written as AC1021, and the base template is then
                    // closed without being saved.
                    Tools.Database.SaveAs(fileName, DwgVersion.AC1021);
                }
                Tools.Document.CloseAndDiscard();
                Nod.Save(path + "\\图纸合并信息.xml");
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        public static string GetNewDirect(string dire)
        {
            int index = 1;
            while (Directory.Exists(dire))
            {
                dire = dire + index;
                index++;
            }
            Directory.CreateDirectory(dire);
            return dire;
        }
        private static void SetDataCell(Template.DataCell dataCell, List<Template.TextCell> InfoCells)
        {
            string temp = "";
            // The texts are joined with "||" in list order. The geometry is taken from the first
            // cell, so InfoCells must not be empty.
            InfoCells.ForEach(T => temp += (temp == "" ? "" : "||") + T.Text);
            ((Template.TextCell)dataCell).BRPoint = InfoCells[0].BRPoint;
            ((Template.TextCell)dataCell).TLPoint = InfoCells[0].TLPoint;
            ((Template.TextCell)dataCell).TextAngle = InfoCells[0].TextAngle;
            ((Template.TextCell)dataCell).TextHeight = InfoCells[0].TextHeight;
            ((Template.TextCell)dataCell).Text = temp;
        }

        public static string GetNewName(string filename,string ext)
        {
            string file = filename + ext;
            int i = 0;
            while(File.Exists(file))
            {
                // The numbering starts at "-0", so the sequence is name.ext, name-0.ext,
                // name-1.ext and so on. A name that exists is never overwritten.
                file = filename +"-"+ i + ext;
                i++;
            }
            return file;
        }

        /// <summary>
        /// 获取两者级别对应字段值相同对象的父级
        /// </summary>
        /// <param name="lv"></param>
        /// <returns></returns>
        private static LevelField GetParent(LevelField lv)
        {
            foreach (LevelField lf in fileList)
            {
                // Values are compared with ordinary string equality, so text that differs only in
                // case or spacing produces separate entries.
                if (lf.LevelIndex == lv.LevelIndex && lf.Name == lv.Name && lf.Value == lv.Value)
                {
                    // A match at the same level with the same name and value is reused only when
                    // it also has the same parent, so equal values under different parents stay
                    // separate nodes. When nothing matches, the object passed in is registered and
                    // becomes the parent itself.
                    if (lv.Parent == null || (lv.Parent != null && lv.Parent.GuidID == lf.Parent.GuidID)) return lf;
                }
            }
            fileList.Add(lv);
            return lv;
        }

        private static void RegionProcess(DwgSplit ds, Region rg)
        {
            try
            {
                if (fileSaveType == DwgPlotSaveType.LevelFile)
                {
                    RegProByLevel(ds,rg);
                }
                else if (fileSaveType == DwgPlotSaveType.OrigFile)
                {
                    RegProByOrignal(ds, rg);
                }
                else if (fileSaveType == DwgPlotSaveType.SelectPath)
                {
                    RegProByDirect(ds, rg);
                }
               
            }
            catch (Exception ex) { }
        }
        public static MergerRegion GetMergerReg(string name, List<MergerRegion> MerRegs)
        {
            // An empty name, or a name that is not in the list, returns a new empty group that the
            // caller never stores. This only works because FileStart calls it after the name has
            // been found in MerName.
            if (string.IsNullOrEmpty(name)) return new MergerRegion();
            foreach (MergerRegion Mer in MerRegs)
            {
                if (Mer.Name == name) return Mer;
            }
            return new MergerRegion();
        }
        /// <summary>
        /// 按原图目录保存
        /// </summary>
        /// <param name="rg"></param>
        private static void RegProByOrignal(DwgSplit ds, Region rg)
        {
            try
            {
                string file = "";
                if (IsTqInfo)
                {
                    bool isGoodInfo = GetDwgInfo(rg);
                    if (isGoodInfo)
                    {
                        string dwgFile = GetDwgName(rg);
                         file = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + dwgFile;
                    }
                    else
                    {
                        file = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + "未知(未获取到信息)";
                    }
                }
                else
                {
                    file = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile)+"\\"+ Path.GetFileNameWithoutExtension(curfile);
                }
                file = GetNewName(file, ".dwg");
                rg.DwgFile = file;
                if (!Directory.Exists(Path.GetDirectoryName(rg.DwgFile))) Directory.CreateDirectory(Path.GetDirectoryName(rg.DwgFile));
                if (XPlot != null)
                {
                    if (rg.Scale == 0) rg.Scale = 1;
                    Tools.ZoomWindow(rg.minPoint, rg.maxPoint);
                    string fname = Path.GetDirectoryName(rg.DwgFile)+"\\"+Path.GetFileNameWithoutExtension(rg.DwgFile);
                    XPlot.Plot(fname, rg.minPoint, rg.maxPoint, 1 / rg.Scale);
                }
            }
            catch
            {
                string file = Split.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile)+"\\"+ Path.GetFileNameWithoutExtension(curfile)+ "(异常)";
                file = GetNewName(file, ".dwg");
                rg.DwgFile = file;
            }
            finally { if (Split != null) rg.Savedwg(true); }
        }

        public static string GetDwgName(Region rg)
        {
            string filename = "";
            foreach(Template temp in rg.Templates)
            {
                foreach (Template.DataCell cell in temp.DataCells)
                {
                    // SplitName is wrapped in "||" delimiters when the configuration is read, so
                    // IndexOf > 0 finds a configured field name anywhere in the list. An empty
                    // cell name gives 0 and is excluded.
                    if (Region.SplitName.IndexOf(cell.Name) > 0 && !string.IsNullOrEmpty(((Template.TextCell)cell).Text))
                    {
                        filename += "_" + ((Template.TextCell)cell).Text;
                    }
                }
            }
            // Matching values are joined with "_", and the leading underscore is removed. When no
            // field matches, the name is "未知", which FileStart never merges.
            filename = filename == "" ? "未知" : filename.Substring(1);
            return Tools.SetValidFileName(filename);
        }
        /// <summary>
        /// 按级别保存
        /// </summary>
        private static void RegProByLevel(DwgSplit ds, Region rg)
        {
            DwgEntityInfo dwinf = new DwgEntityInfo()
                {
                    dwgOldName = curfile,
                    Region = string.Format("{0},{1}", rg.minPoint, rg.maxPoint)
                };
            try
            {
                string file = "";
                if (IsTqInfo)
                {
                    //1.赋值定义字段，并清空值
                     List<AnalyField> AnalyFiles = new List<AnalyField>();
                     foreach (AnaFieldDefine afd in DefineAnalys)
                     {
                         AnalyFiles.Add(new AnalyField()
                         {
                             Name = afd.Name,
                             FieldName = afd.BindFiled,
                             LevelName = afd.LevelField,
                             Group = afd.Group,
                             RegText = afd.RegText,
                             Text = ""
                         });
                     }
                     List<LevelField> levelFiles = new List<LevelField>();
                     foreach (LevFieldDefine ldf in DefineLevels)
                     {
                         LevelField lv = new LevelField()
                         {
                             Name = ldf.Name,
                             AnalyName = ldf.BindField,
                             LevelIndex = ldf.Index,
                             GuidID = Guid.NewGuid().ToString(),
                             IsLastIndex = ldf.Index == DefineLevels.Count - 1
                         };
                         levelFiles.Add(lv);
                     }
                    //2.赋值数据             
                    bool isGoodInfo = GetDwgInfo(rg);
                    // The fallback to the source file is needed because the failure branch below
                    // builds its name from rg.DwgFile.
                    if (string.IsNullOrEmpty(rg.DwgFile)) rg.DwgFile = curfile;
                    if (isGoodInfo)
                    {
                        //图幅
                        dwinf.dwgSize = GetDwgDrawSize(rg.minPoint, rg.maxPoint, rg.Scale);

                        for (int i = 0; i < AnalyFiles.Count; i++)
                        {
                            foreach (Template.DataCell dcell in rg.Templates[0].DataCells)
                            {
                                // Only the first matching cell fills a field. A later cell with
                                // the same name is skipped once Text is non-empty.
                                if (dcell.Name == AnalyFiles[i].FieldName && string.IsNullOrEmpty(AnalyFiles[i].Text))
                                {
                                    AnalyFiles[i].Text = ((Template.TextCell)dcell).Text;
                                    AnalyFiles[i].Text = AnalyFiles[i].RegexField();
                                }
                            }
                            for (int z = 0; z < levelFiles.Count; z++)
                            {
                                if (levelFiles[z].AnalyName == AnalyFiles[i].Name)
                                {
                                    levelFiles[z].Value = AnalyFiles[i].Text;
                                    levelFiles[z].dwgInfo = dwinf;
                                }
                            }
                        }

                        //3.赋值级别
                        for (int j = 0; j < levelFiles.Count; j++)
                        {
                            foreach (AnalyField af in AnalyFiles)
                            {
                                if (af.LevelName == levelFiles[j].Name)
                                    levelFiles[j].AnaFileds.Add(af);
                            }
                            // Level 0 gets no parent and is only registered when level 1 looks it
                            // up, so a definition with a single level never adds anything to
                            // fileList.
                            if (j > 0)
                            {
                                // Each level's parent is resolved through GetParent on the
                                // previous level, which merges equal level values across frames
                                // into one shared tree in fileList.
                                levelFiles[j].Parent = GetParent(levelFiles[j - 1]);
                                if (j == levelFiles.Count - 1)
                                {
                                    // The last level is added directly instead of being looked up,
                                    // so every frame keeps its own leaf even when its values
                                    // repeat.
                                    fileList.Add(levelFiles[j]);
                                }
                            }
                        }
                        //4.格式化级别
                        string levels = "";
                        foreach (LevelField lf in levelFiles)
                        {
                            LevelField lff = lf;
                            // Each level value becomes one folder level, with an empty value
                            // replaced by "Error". Values A and B, for example, give
                            // SplitPath\A\B, and GetNewName then adds ".dwg" to that.
                            string temp = string.IsNullOrEmpty(lff.Value) ? "\\Error" : "\\" + Tools.SetValidFileName(lff.Value);
                            levels += temp;
                        }
                        file = ds.SplitPath + levels;
                    }
                    else
                    {
                        file = ds.SplitPath  +"\\分析失败\\"+ Path.GetFileNameWithoutExtension(rg.DwgFile) + "(未获取信息)";
                    }
                }
                else
                {
	                    file = ds.SplitPath +"\\"+Path.GetFileNameWithoutExtension(curfile)+"\\"+Path.GetFileNameWithoutExtension(curfile);
                }
                file = GetNewName(file, ".dwg");
                rg.DwgFile = file;
                if(!Directory.Exists(Path.GetDirectoryName(rg.DwgFile)))Directory.CreateDirectory(Path.GetDirectoryName(rg.DwgFile));
                if (XPlot != null)
                {
                    // In level mode a missing scale becomes 10, while the other modes use 1. The
                    // plot is made at 1/Scale.
                    if (rg.Scale == 0) rg.Scale = 10;
                    Tools.ZoomWindow(rg.minPoint, rg.maxPoint);
                    string fname = Path.GetDirectoryName(rg.DwgFile)+"\\"+Path.GetFileNameWithoutExtension(rg.DwgFile);
                    XPlot.Plot(fname, rg.minPoint, rg.maxPoint, 1 / rg.Scale);
                }
            }
            catch
            {
                // The failure paths use Split.SplitPath instead of ds.SplitPath, so they depend on
                // Split being set.
                string file = Split.SplitPath + "\\异常图纸\\" + Path.GetFileNameWithoutExtension(curfile);
                file = GetNewName(file, ".dwg");
                rg.DwgFile = file;
                if (!Directory.Exists(Path.GetDirectoryName(rg.DwgFile))) Directory.CreateDirectory(Path.GetDirectoryName(rg.DwgFile));
            }
            finally {
                // The saved name is recorded in the finally block, so the DwgEntityInfo shared by
                // the level fields always points at the final file, including the failure name.
                dwinf.dwgSaveName = rg.DwgFile;
                // A region's drawing file is written only in split mode. In plot-only mode the
                // name is used only for the plot output.
                if (Split != null) rg.Savedwg(true); 
            }
        }

        private static bool GetDwgInfo(Region rg)
        {
            try
            {
                bool isGoodInfo = false;
                // With no frame versions matching the class, no information is extracted.
                if (subClass.Count > 0)
                {
                    FrameDef.FrameDefDocPath = framefilepath;
                    foreach (string subvers in subClass)
                    {
                        string subver = subvers;
                        FrameDef.CurFrameVer = subver;
                        // Block-based templates are tried first, in version order, and the first
                        // template that matches wins.
                        foreach (Template template in FrameDef.Templets)
                        {
                            Template temp = template;
                            if (rg.GetInforByBlock(temp))
                            {
                                isGoodInfo = true;
                                return isGoodInfo;
                            }
                        }
                    }
                    Template Tt = new Template();
                    string repattr = "";
                    foreach (string Castvers in subClass)
                    {
                        string subver = Castvers;
                        FrameDef.CurFrameVer = subver;
                        foreach (Template template in FrameDef.Templets)
                        {
                            Template temp = template;
                            // In the fallback, type-1 cells from all versions are combined into
                            // one template. The duplicates are removed by "name[path]" through a
                            // substring check on a comma-joined string.
                            if (temp.Type == 1)
                            {
                                foreach (Template.DataCell dcell in temp.DataCells)
                                {
                                    string attname = dcell.Name + "[" + dcell.Path + "]";
                                    if (!repattr.Contains(attname) && !string.IsNullOrEmpty(dcell.Name) && !string.IsNullOrEmpty(dcell.Path))
                                    {
                                        repattr += attname + ",";
                                        Tt.DataCells.Add(dcell);
                                    }
                                }
                            }
                        }
                    }
                    isGoodInfo = rg.GetInforByPath(Tt);
                    return isGoodInfo;
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }
        /// <summary>
        /// 直接按文件目录路径保存
        /// </summary>
        /// <param name="rg"></param>
        private static void RegProByDirect(DwgSplit ds, Region rg)
        {
            try
            {
                string file = "";
                if (IsTqInfo)
                {
                    bool isGoodInfo = GetDwgInfo(rg);
                    if (isGoodInfo)
                    {
                        string dwgFile = GetDwgName(rg);
                        file = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + dwgFile;
                    }
                    else
                    {
                        file = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + "未知(未获取到信息)";
                    }
                }
                else
                {
                    file = ds.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + Path.GetFileNameWithoutExtension(curfile);
                }
                file = GetNewName(file, ".dwg");
                rg.DwgFile = file;
                if (!Directory.Exists(Path.GetDirectoryName(rg.DwgFile))) Directory.CreateDirectory(Path.GetDirectoryName(rg.DwgFile));
                if (XPlot != null)
                {
                    if (rg.Scale == 0) rg.Scale = 1;
                    Tools.ZoomWindow(rg.minPoint, rg.maxPoint);
                    string fname = Path.GetDirectoryName(rg.DwgFile) + "\\" + Path.GetFileNameWithoutExtension(rg.DwgFile);
                    XPlot.Plot(fname, rg.minPoint, rg.maxPoint, 1 / rg.Scale);
                }
            }
            catch
            {
                string file = Split.SplitPath + "\\" + Path.GetFileNameWithoutExtension(curfile) + "\\" + Path.GetFileNameWithoutExtension(curfile) + "(异常)";
                file = GetNewName(file, ".dwg");
                rg.DwgFile = file;
            }
            finally { if (Split != null) rg.Savedwg(true); }
        }
      
        private static void SetRegionCfg()
        {
            try
            {
                string fileName = Tools.GetAppPath() + "\\Config.xml";
                if (!File.Exists(fileName)) { Tools.WriteMessageWithReturn("配置文件不存在？"); return; }
                XDocument xDoc = XDocument.Load(fileName);
                XElement xRoot = xDoc.Element("配置").Element("拆分方案");
                List<double> scales = new List<double>();
                try
                {
                    string[] tscales = xRoot.Attribute("常用比例").Value.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string scalestr in tscales)
                    {
                        double scale = Convert.ToDouble(scalestr);
                        scales.Add(scale);
                    }
                }
                catch
                {
                    // This default is used when the common-scale attribute is missing or any entry
                    // fails to parse, so one bad entry discards the whole list.
                    scales = new List<double>()
                     { 0.5,
                         1,
                         5,
                         10,
                         20,
                         50,
                         100,
                         200,
                         300,
                         400,
                         500,
                         1000,
                        2000,
                        2500,
                        5000
                     };
                }
                Template.ScaleList = scales.ToArray();
                Region.SplitName = string.Format("||{0}||", xRoot.Attribute("文件命名").Value);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "拆分配置文件读取错误");
            }
        }
        /// <summary>
        /// 启动图形处理
        /// </summary>
        public static void Start()
        {
            try
            {
                fileList = new List<LevelField>();
                SetRegionCfg();
                // An empty or missing file list counts as one file, which keeps the progress
                // division from dividing by zero.
                fileCount = FilePaths == null ? 1 : (FilePaths.Count == 0 ? 1 : FilePaths.Count);
                State = true;
                ShowProcess();
                subClass = new List<string>();
                FrameDef.FrameDefDocPath = framefilepath;
                foreach (string ver in FrameDef.FrameVers)
                {
                    // A version belongs to the selected class when its name starts with
                    // frameClass. An empty frameClass selects every version.
                    if (ver.IndexOf(frameClass) == 0) subClass.Add(ver);
                }
                if (fileSaveType == DwgPlotSaveType.LevelFile)
                {
                    GetAllFieldList();
                }
                if (FilePaths != null)
                {
                    int index = 0;
                    foreach (string name in FilePaths)
                    {
                        // Clearing State stops the remaining files, but index still advances.
                        if (State)
                        {
                            FileOperator(name, index);
                        }
                        index++;
                    }
                }
                else if(IsLayout)
                {
                    FileStart(true);
                }
                if (fileSaveType == DwgPlotSaveType.LevelFile)
                {
                    Autodesk.AutoCAD.ApplicationServices.Application.ShowModelessDialog(new FrmResult(){BindFields=fileList });
                }
                else
                {
                    MessageBox.Show("图形处理完毕！");
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message + "\r\n" + err.StackTrace, "图形处理异常");
            }
            finally
            {
                State = false;
                XPlot = null;
                Split = null;
                IsStart = false;
                // This assumes ShowProcess has already run. If Start fails before that, htPro is
                // null or is the previous form.
                htPro.ProgressValue = 100;
                htPro.ProgressText = "文件已处理完毕";
                htPro.Close();
            }
        }

        /// <summary>
        /// 获取分析字段和级别字段集合
        /// </summary>
        public static void GetAllFieldList()
        {
            try
            {
                DefineAnalys = new List<AnaFieldDefine>();
                DefineLevels = new List<LevFieldDefine>();
                string DefinePath = Tools.GetAppPath();
                DefinePath = DefinePath.Substring(0, DefinePath.LastIndexOf("\\")) + "\\ModFile\\FieldsAndLevels.xml";
                XElement Root = XDocument.Load(DefinePath).Root;
                XElement FCalss = null;
                foreach (XElement nf in Root.Elements("ClassName"))
                {
                    // The first ClassName entry whose name equals frameClass is used, and any
                    // later entries with the same name are ignored.
                    if (nf.Attribute("name").Value == frameClass)
                    {
                        FCalss = nf;
                        break;
                    }
                }
                if (FCalss != null)
                {
                    foreach (XElement nf in FCalss.Element("分析字段").Elements("AnalyField"))
                    {
                        AnaFieldDefine afd = new AnaFieldDefine()
                        {
                            Name = nf.Attribute("Name").Value,
                            BindFiled = nf.Attribute("Value").Value,
                            RegText = nf.Attribute("RegText").Value,
                            Group = string.IsNullOrEmpty(nf.Attribute("Group").Value) ? 0 : int.Parse(nf.Attribute("Group").Value),
                            LevelField = nf.Attribute("LevelField").Value
                        };
                        DefineAnalys.Add(afd);
                    }
                    foreach (XElement nf in FCalss.Element("级别字段").Elements("LevelField"))
                    {
                        LevFieldDefine ldf = new LevFieldDefine()
                        {
                            Name = nf.Attribute("Name").Value,
                            BindField = nf.Attribute("Field").Value,
                            Index = int.Parse(nf.Attribute("Index").Value)
                        };
                        DefineLevels.Add(ldf);
                    }
                }
                else
                {
                    MessageBox.Show("信息分级字段读取错误！");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public static List<LevelField> GetLvList()
        {
            List<LevelField> lvflst = new List<LevelField>();
            string DefinePath = Tools.GetAppPath() + "\\Config.xml";
            XElement Root = XDocument.Load(DefinePath).Root;
            foreach (XElement nf in Root.Element("级别字段").Elements("LevelField"))
            {
                LevelField lvf = new LevelField()
                {
                    Name = nf.Attribute("Name").Value,
                    AnalyName = nf.Attribute("Field").Value,
                    LevelIndex=int.Parse(nf.Attribute("Index").Value),
                    GuidID=Guid.NewGuid().ToString()
                };
                lvflst.Add(lvf);
            }
            return lvflst;
        }
        /// <summary>
        /// 获取图形尺寸
        /// </summary>
        /// <param name="ptMin"></param>
        /// <param name="ptMax"></param>
        /// <param name="scale"></param>
        public static string GetDwgDrawSize(Point3d ptMin, Point3d ptMax, double scale)
        {
            double w = Math.Abs(ptMax.X - ptMin.X);
            double h = Math.Abs(ptMax.Y - ptMin.Y);
            // The short side is used because it is the same whether the sheet is portrait or
            // landscape.
            double size = w > h ? h : w ;
            // A scale of zero or below is treated as 1, so the division never yields infinity or a
            // negative size.
            scale = scale > 0 ? scale : 1;
            size =size / scale;
            // The frame's short side is divided by the drawing scale and matched to ISO A sizes
            // with a ±20 band, so a 1:100 frame with a short side of 59400 units gives 594, which
            // is A1. Anything outside every band, including sizes between bands, returns "未匹配".
            if (size> 821 && size < 861)
            {
                return "A0";
            }
            else if (size > 574 && size < 614)
            {
                return "A1";
            }
            else if (size > 400 && size < 440)
            {
                return "A2";
            }
            else if (size > 277 && size < 317)
            {
                return "A3";
            }
            else if (size > 190 && size < 230)
            {
                return "A4";
            }
            else
                return "未匹配";
        }
    }
   public class MergerRegion
    {
        private string name="";

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
         
        public  List<Region> Regions = new List<Region>();
        public MergerRegion()
        {
            name = "";
        }
    }

}
