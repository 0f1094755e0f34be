/*
 * Adds AutoCAD commands for batch plotting, font replacement, frame editing, template making, help
 * and an about box. AutoCAD loads the class as an extension application. Its static constructor
 * plugs template loading and license lookup into HTARX. Initialize then builds a pull-down menu
 * whose items send the command names defined below. Each command opens a dialog or calls the
 * shared HTARX Tools helpers.
 */
using System;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Interop;
using Autodesk.AutoCAD.Interop.Common;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using WinApp = System.Windows.Forms.Application;
using Autodesk.AutoCAD.Colors;
using System.Diagnostics;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Interop.Common.AXDBLib;
using HTARX;
using HSCOMM.Plot;

namespace VELTETOR
{
    public class VELTETOR : Autodesk.AutoCAD.Runtime.IExtensionApplication
    {
        [CommandMethod("CadTools")]
        public static void ShowCadToolsAssiant()
        {
            try
            {
                // The IsLoad flag stops a second copy of the modeless assistant from opening while
                // one is already showing.
                if (CadtoolsAssiant.IsLoad)
                    return;
                CadtoolsAssiant p = new CadtoolsAssiant();
                Application.ShowModelessDialog(p);
            }
            catch (System.Exception ex)
            {
                HTARX.Tools.WriteMessage(HTARX.Tools.ExpandStackTrace(ex));
                // If creating or showing the dialog fails, the flag is reset so the command can be
                // run again.
                CadtoolsAssiant.IsLoad = false;
            }
        }

        #region "*初始化"

        /// <summary>
        /// This runs before any member of the class is first used, so HTARX has its template loader
        /// and license callback before any command needs them.
        /// </summary>
        static VELTETOR()
        {
            HTARX.FrameDef.LoadTemplateFile = XmlTemplate.GetTemplates;
            HTARX.Tools.GetLicenseKey = VELTETOR.GetLicenseKey;
        }

        static string GetLicenseKey(string Code)
        {
            // HTARX.Tools.GetLicenseKey calls this with a code and gets back whatever
            // CheckCopyRight returns for it.
            return HSCOMM.EncryptHelper.CheckCopyRight(Code);
        }

        #endregion

        #region "*批量打印CAD图"

        //增量打印CAD图
        [Autodesk.AutoCAD.Runtime.CommandMethod("xplot", Autodesk.AutoCAD.Runtime.CommandFlags.Session)]
        public static void CADPlot()
        {
            using (VelteTorPlotSet plotform = new VelteTorPlotSet())
            {
                // The modal call blocks until the settings dialog closes, and the using block
                // disposes the form afterwards.
                Application.ShowModalDialog(plotform);
            }

            // Plotting starts only after the dialog has closed and only if Operation.IsStart is
            // true.
            if (Operation.IsStart)
            {
                //开始打印 
                Operation.Start();
            }
        }

        #endregion

        #region "*命令"

        #region "* 字体替换"

        //自动替换CAD图中字体
        [CommandMethod("repfont")]
        public static void AutoReplace()
        {
            try
            {
                Tools.FontReplace("", "");
                // The active viewport is regenerated so the replaced fonts are shown at once.
                Tools.AcadDoc.Regen(AcRegenType.acActiveViewport);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                Tools.WriteMessageWithReturn(Tools.ExpandStackTrace(ex));
            }
        }

        #endregion

        #region "*帮助文档"

        //启动帮助
        [CommandMethod("xplothelp")]
        public static void ShowHelp()
        {
            string appPath;
            try
            {
                appPath = Tools.GetAppPath();
                // The help file is looked for next to the path from GetAppPath. For example,
                // C:\Tools\VELTETOR.dll becomes C:\Tools\producthelp.chm. The path must contain a
                // backslash for Substring to succeed.
                string helppath = appPath.Substring(0, appPath.LastIndexOf("\\")) + "\\producthelp.chm";
                // If the file is missing, nothing happens; otherwise the shell opens it with its
                // associated viewer.
                if (File.Exists(helppath))
                    System.Diagnostics.Process.Start(helppath);
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                Tools.WriteMessageWithReturn(Tools.ExpandStackTrace(ex));
            }
         }

        #endregion

        #region "*关于"

        //打开关于窗体
        [CommandMethod("htabout")]
        public static void AboutZenvevan()
        {
            CADAboutBox aboutform = new CADAboutBox();
            Application.ShowModelessDialog(aboutform);
        }

        #endregion

		#endregion

        #region "*控制接口方法实现"

        public void Initialize()
        {
            AddMenu();
        }

        #endregion

        #region "*图框编辑"

        [Autodesk.AutoCAD.Runtime.CommandMethod("frame", Autodesk.AutoCAD.Runtime.CommandFlags.Session)]
        public static void FrmEdit()
        {
            using (FrmSet plotform = new FrmSet())
            {
                Application.ShowModalDialog(plotform);
            }
        }

        #endregion

        #region "*菜单加载"

        /// <summary>
        /// 添加菜单
        /// </summary>
        private static void AddMenu()
        {
            try
            {
                // The managed application object is cast to the COM interop type so the menu API
                // can be used.
                AcadApplication app = (Autodesk.AutoCAD.Interop.AcadApplication)(Application.AcadApplication);
                if (app != null)
                {
                    //获取菜单 
                    AcadPopupMenu myMenu = app.MenuGroups.Item(0).Menus.Add("鼎新图形(&K)");

                    myMenu.AddMenuItem(0, "拆分打印(&P)", "_xplot ");
                    myMenu.AddMenuItem(1, "自动替换字体(&R)", "_repfont ");
                    myMenu.AddSeparator(2);
                    myMenu.AddMenuItem(3, "关于鼎新科技(&A)", "_htabout ");
                    myMenu.AddMenuItem(4, "帮助文档(&H)", "_xplothelp ");
                    myMenu.AddMenuItem(4, "模板制作(&H)", "_cadtools ");

                    // The menu is placed at position 12 of the menu bar.
                    myMenu.InsertInMenuBar(12);
                }
            }
            catch (Autodesk.AutoCAD.Runtime.Exception ex)
            {
                Tools.WriteMessageWithReturn(Tools.ExpandStackTrace(ex));
            }
        }

        #endregion

        #region "*控制接口方法实现"

        /// <summary>
        /// AutoCAD calls this when the extension unloads; nothing is cleaned up here.
        /// </summary>
        public void Terminate()
        {
        }
        #endregion
    }
}
