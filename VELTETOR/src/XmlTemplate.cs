/*
 * Moves drawing-template, field, grade and frame definitions between in-memory objects, WinForms
 * grids and XML files. ReWriteXml and WriteTemplates serialize HTARX templates into a
 * root/template/datacell|textcell/field layout that GetTemplates parses back. Points are stored
 * through Point3d.ToString and read back by GetPt3d. SaveFields and SaveGrades dump grid rows by
 * column position. SaveFrameTable groups frame data by class into a frameDef tree, and
 * SaveLevelsAndFields swaps one class element inside an existing file. Most writers build the
 * whole tree in memory first, then delete any old file and save, and only ReWriteXml writes static
 * FrameDef settings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using DataGridView = System.Windows.Forms.DataGridView;
using System;
using System.IO;
using HTARX;

namespace VELTETOR
{
    static class XmlTemplate
    {
        //将模板数据整理到XML描述文件
        //删除已保存的模板文件,再重新写入相应的数据
        public static void ReWriteXml(string SourceXmlPath)
        {
            // The static FrameDef path is set first; FrameVers, Templets and CurModPath are read
            // from FrameDef only after this point.
            FrameDef.FrameDefDocPath = SourceXmlPath;
            foreach (string frameVer in FrameDef.FrameVers)
            {
                // The Templates\<version> folder is ensured beside SourceXmlPath; for a source at
                // dir\def.xml and version V1 that is dir\Templates\V1.
                if (!Directory.Exists(string.Format("{0}\\Templates\\{1}", Path.GetDirectoryName(SourceXmlPath), frameVer)))
                    Directory.CreateDirectory(string.Format("{0}\\Templates\\{1}", Path.GetDirectoryName(SourceXmlPath), frameVer));
                // A fresh root is made per version, so each template.xml holds only the templates
                // read during that version's pass.
                XElement xmlEle = new XElement("root");
                // CurFrameVer is set before Templets is enumerated, so each pass reads the
                // template list while this version is current.
                FrameDef.CurFrameVer = frameVer;
                //遍历模板集合,并解析其属性
                foreach (HTARX.Template temp in FrameDef.Templets)
                {
                    // One template element is written per template, with name and type as
                    // attributes; GetTemplates later finds templates by that name attribute.
                    var node = new XElement("template",
                         new XAttribute("name", temp.Name),
                         new XAttribute("type", temp.Type));
                    xmlEle.Add(node);
                    // The datacell container is added even when a template has no data cells, so
                    // readers meet an empty element rather than none.
                    var datacell = new XElement("datacell");
                    node.Add(datacell);
                    foreach (HTARX.Template.DataCell dc in temp.DataCells)
                    {
                        // Each DataCell property becomes a child element named after it;
                        // GetTemplates looks children up by name, so their order here does not
                        // matter, and points go through Point3d.ToString for GetPt3d to split
                        // back.
                        var dcNode = new XElement("field",
                            new XElement("Columns", dc.Columns),
                            new XElement("CtrlType", dc.CtrlType),
                            new XElement("ID", dc.ID),
                            new XElement("Layer", dc.Layer),
                            new XElement("Name", dc.Name),
                            new XElement("Path", dc.Path),
                            new XElement("Rows", dc.Rows),
                            new XElement("TestText", dc.TestText),
                            new XElement("TextAlign", dc.TextAlign),
                            new XElement("TextColor", dc.TextColor),
                            new XElement("TextStyle", dc.TextStyle),
                            new XElement("Type", dc.Type),
                            new XElement("Text", dc.Text),
                            new XElement("TextHeight", dc.TextHeight),
                            new XElement("TextWidth", dc.TextWidth),
                            new XElement("TextAngle", dc.TextAngle),
                            new XElement("TLPoint", dc.TLPoint.ToString()),
                            new XElement("BRPoint", dc.BRPoint.ToString())
                            );
                        datacell.Add(dcNode);
                    }
                    var textcell = new XElement("textcell");
                    node.Add(textcell);
                    foreach (HTARX.Template.TextCell tc in temp.TextCells)
                    {
                        // Text cells carry only type, text, size, angle and the two corner points;
                        // none of the DataCell layout fields are written for them.
                        var tcNode = new XElement("field",
                            new XElement("Type", tc.Type),
                            new XElement("Text", tc.Text),
                            new XElement("TextHeight", tc.TextHeight),
                            new XElement("TextWidth", tc.TextWidth),
                            new XElement("TextAngle", tc.TextAngle),
                            new XElement("TLPoint", tc.TLPoint.ToString()),
                            new XElement("BRPoint", tc.BRPoint.ToString())
                            );
                        textcell.Add(tcNode);
                    }
                }
                // The existing template.xml under CurModPath's directory for this version is
                // removed before the new tree is saved there.
                if (File.Exists(string.Format("{0}\\Templates\\{1}\\template.xml", Path.GetDirectoryName(FrameDef.CurModPath), frameVer)))
                    File.Delete(string.Format("{0}\\Templates\\{1}\\template.xml", Path.GetDirectoryName(FrameDef.CurModPath), frameVer));
                xmlEle.Save(string.Format("{0}\\Templates\\{1}\\template.xml", Path.GetDirectoryName(FrameDef.CurModPath), frameVer));
            }
        }
        //获取已保存的模板描述文件中所有模板
        public static Template[] GetTemplates(string XmlPath)
        {
            // A missing file is reported to the user and yields null rather than an empty array,
            // so callers have to check for null.
            if (!File.Exists(XmlPath))
            {
                MessageBox.Show(string.Format("配置文件：{0}不存在，请核查！", XmlPath), "Cad设计助手",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return null;
            }
            List<Template> tempList = new List<Template>();
            // Parse errors are not caught here: a malformed file, a missing child element (First()
            // throws) or a non-numeric value (Convert throws) reaches the caller.
            XDocument xmlDoc = XDocument.Load(XmlPath);
            List<string> names = new List<string>();
            //模板名称
            foreach (XElement ele in xmlDoc.Root.Elements())
            {
                // Every root child needs a name attribute; one without it throws on .Value.
                names.Add(ele.Attribute("name").Value);
            }
            // Names are taken in file order including repeats, and each is looked up again below,
            // so two templates both named T yield two Template objects, each holding the cells of
            // both elements.
            foreach (string tempName in names)
            {
                //根据模板名称搜索UI节点
                var tempNode = from template in xmlDoc.Root.Elements()
                               where template.Attribute("name").Value == tempName
                               select template;
                // Type comes from the first matching element's type attribute, parsed as a 16-bit
                // integer, so a value above 32767 throws OverflowException.
                Template temp = new Template
                {
                    Name = tempName,
                    Type = Convert.ToInt16(tempNode.Attributes("type").First().Value)
                };
                //解析DataCell
                foreach (XElement node in tempNode.Elements("datacell").Elements("field"))
                {
                    Template.DataCell dc = new Template.DataCell
                    {
                        Columns = Convert.ToInt32(node.Elements("Columns").First().Value),
                        CtrlType = node.Elements("CtrlType").First().Value,
                        ID = Convert.ToInt32(node.Elements("ID").First().Value),
                        Layer = node.Elements("Layer").First().Value,
                        Name = node.Elements("Name").First().Value,
                        Path = node.Elements("Path").First().Value,
                        Rows = Convert.ToInt32(node.Elements("Rows").First().Value),
                        TestText = node.Elements("TestText").First().Value,
                        TextAlign = node.Elements("TextAlign").First().Value,
                        TextColor = node.Elements("TextColor").First().Value,
                        TextStyle = node.Elements("TextStyle").First().Value,
                        Type = Convert.ToInt32(node.Elements("Type").First().Value),
                        Text = node.Elements("Text").First().Value,
                        TextHeight = Convert.ToDouble(node.Elements("TextHeight").First().Value),
                        TextWidth = Convert.ToDouble(node.Elements("TextWidth").First().Value),
                        TextAngle = Convert.ToDouble(node.Elements("TextAngle").First().Value),
                        TLPoint = GetPt3d(node.Elements("TLPoint").First().Value),
                        BRPoint = GetPt3d(node.Elements("BRPoint").First().Value)
                    };
                    // Cells are appended in file order, which keeps the order in which
                    // WriteTemplates or ReWriteXml wrote them.
                    temp.DataCells.Add(dc);
                }
                //解析TextCell
                foreach (XElement node in tempNode.Elements("textcell").Elements("field"))
                {
                    // Mirrors the seven textcell fields written by the writers; any other child
                    // element of a text field is ignored.
                    Template.TextCell tc = new Template.TextCell
                    {
                        Type = Convert.ToInt32(node.Elements("Type").First().Value),
                        Text = node.Elements("Text").First().Value,
                        TextHeight = Convert.ToDouble(node.Elements("TextHeight").First().Value),
                        TextWidth = Convert.ToDouble(node.Elements("TextWidth").First().Value),
                        TextAngle = Convert.ToDouble(node.Elements("TextAngle").First().Value),
                        TLPoint = GetPt3d(node.Elements("TLPoint").First().Value),
                        BRPoint = GetPt3d(node.Elements("BRPoint").First().Value),
                    };
                    temp.TextCells.Add(tc);
                }
                tempList.Add(temp);
            }
            // A file whose root has no children gives an empty array, not null.
            return tempList.ToArray();
        }
        //通过字符串(x,x,x)返回Pt3d
        private static Point3d GetPt3d(string StrPt)
        {
            // Splitting on commas and both parentheses with empty entries removed turns "(1,2,3)"
            // into ["1","2","3"]; fewer than three parts throws IndexOutOfRangeException, and
            // extra parts are ignored.
            string[] coord = StrPt.Split(new string[] { ",", "(", ")" }, StringSplitOptions.RemoveEmptyEntries);
            return new Point3d(Convert.ToDouble(coord[0]), Convert.ToDouble(coord[1]), Convert.ToDouble(coord[2]));
        }
        //将模板集合写入文件
        public static void WriteTemplates(List<Template> Templates, string framePath)
        {
            // Builds the same layout as ReWriteXml, but for a caller-supplied list written
            // straight into framePath, without setting FrameDef or creating the folder.
            XElement xmlEle = new XElement("root");
            foreach (HTARX.Template temp in Templates)
            {
                var node = new XElement("template",
                     new XAttribute("name", temp.Name),
                     new XAttribute("type", temp.Type));
                xmlEle.Add(node);
                var datacell = new XElement("datacell");
                node.Add(datacell);
                foreach (HTARX.Template.DataCell dc in temp.DataCells)
                {
                    var dcNode = new XElement("field",
                        new XElement("Columns", dc.Columns),
                        new XElement("CtrlType", dc.CtrlType),
                        new XElement("ID", dc.ID),
                        new XElement("Layer", dc.Layer),
                        new XElement("Name", dc.Name),
                        new XElement("Path", dc.Path),
                        new XElement("Rows", dc.Rows),
                        new XElement("TestText", dc.TestText),
                        new XElement("TextAlign", dc.TextAlign),
                        new XElement("TextColor", dc.TextColor),
                        new XElement("TextStyle", dc.TextStyle),
                        new XElement("Type", dc.Type),
                        new XElement("Text", dc.Text),
                        new XElement("TextHeight", dc.TextHeight),
                        new XElement("TextWidth", dc.TextWidth),
                        new XElement("TextAngle", dc.TextAngle),
                        new XElement("TLPoint", dc.TLPoint.ToString()),
                        new XElement("BRPoint", dc.BRPoint.ToString())
                        );
                    datacell.Add(dcNode);
                }
                var textcell = new XElement("textcell");
                node.Add(textcell);
                foreach (HTARX.Template.TextCell tc in temp.TextCells)
                {
                    var tcNode = new XElement("field",
                        new XElement("Type", tc.Type),
                        new XElement("Text", tc.Text),
                        new XElement("TextHeight", tc.TextHeight),
                        new XElement("TextWidth", tc.TextWidth),
                        new XElement("TextAngle", tc.TextAngle),
                        new XElement("TLPoint", tc.TLPoint.ToString()),
                        new XElement("BRPoint", tc.BRPoint.ToString())
                        );
                    textcell.Add(tcNode);
                }
            }
            //判断模板文件是否存在,存在则删除
            if (File.Exists(framePath + "\\template.xml")) 
            {
                File.Delete(framePath + "\\template.xml");
            }
            // framePath is expected to name an existing directory; the file written inside it is
            // always named template.xml.
            xmlEle.Save(framePath + "\\template.xml");
        }
        //保存字段设置
        public static bool SaveFields(DataGridView Dgv, string XmlPath, bool showMessage)
        {
            #region 写回分析规则
            // The grid is read by column position: 0 analysis field, 1 standard field, 2 level, 3
            // RegText, 4 group, 5 templates.
            XElement AnaRuleEle = new XElement("root");
            XElement AnaRules = new XElement("Ananlysis");
            foreach (DataGridViewRow row in Dgv.Rows)
            {
                // Columns 3 and 4 go through Convert.ToString, so an empty cell becomes an empty
                // attribute; the other columns call ToString and so need a value in every row.
                var node = new XElement("AnalysisField",
                    new XAttribute("AnalysisField", row.Cells[0].Value.ToString()),
                    new XAttribute("StdField", row.Cells[1].Value.ToString()),
                    new XAttribute("Level", row.Cells[2].Value.ToString()),
                    new XAttribute("RegText", Convert.ToString(row.Cells[3].Value)),
                    new XAttribute("Group", Convert.ToString(row.Cells[4].Value)),
                    new XAttribute("Templates",row.Cells[5].Value.ToString())
                    );
                AnaRules.Add(node);
            }
            AnaRuleEle.Add(AnaRules);
                //写回级别描述
                XElement LevFildsDes = new XElement("LevelFields");
                // Thanks to the break only the first row is visited: the level list is the
                // dropdown item list of its column-2 combo cell, each item cast to string; with no
                // rows LevelFields stays empty.
                foreach (DataGridViewRow row in Dgv.Rows)
                {
                    foreach (string item in ((DataGridViewComboBoxCell)row.Cells[2]).Items)
                    {
                        var node = new XElement("LevelField", item);
                        LevFildsDes.Add(node);
                    }
                    break;
                }
            AnaRuleEle.Add(LevFildsDes);
            //如果已存在,则删除后重新写入
            if (File.Exists(XmlPath)) File.Delete(XmlPath);
            // The old file is removed only after the whole tree is built, so an exception while
            // reading the grid leaves it in place.
            AnaRuleEle.Save(XmlPath);
            if (showMessage) MessageBox.Show("保存成功", "Cad设计助手", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            #endregion
            // The result is true whenever the method returns; failures surface as exceptions
            // instead.
            return true;
        }
        //保存已经设置的级别
        public static bool SaveGrades(string FilePath, DataGridView Dgv)
        {
            try
            {
                // Each row becomes an element named by its column-0 value with column 1 as its
                // Field attribute; a value that is not a valid XML name throws and is handled by
                // the catch below.
                XElement TablesEle = new XElement("root");
                foreach (DataGridViewRow row in Dgv.Rows)
                {
                    var node = new XElement(row.Cells[0].Value.ToString(),
                        new XAttribute("Field", row.Cells[1].Value.ToString()));
                    TablesEle.Add(node);
                }
                // Deleting after the tree is built means a bad row leaves the previous file
                // intact.
                if (File.Exists(FilePath)) File.Delete(FilePath);
                TablesEle.Save(FilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Cad设计助手", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                // Any failure, including an I/O error on delete or save, is shown to the user and
                // reported as false.
                return false;
            }
            return true;
        }
        //保存表框设置表
        public static void SaveFrameTable(List<FrameData> datalist, bool showMessage)
        {
            try//第1级开始
            {
                XElement FramesEle = new XElement("frameDef", new XAttribute("Ver", "1.0"));
                List<string> ClassList = new List<string>();
                foreach (FrameData fd in datalist)
                {
                    // An Fname such as "Road[Main]" splits into ["Road","Main"] and a plain "Road"
                    // into ["Road"]; the first part is the class name.
                    string[] classStr = fd.Fname.Split(new string[]{"[", "]"}, StringSplitOptions.RemoveEmptyEntries);
                    if (!string.IsNullOrEmpty(classStr[0]))
                    {
                        // The list keeps first-appearance order without repeats, which fixes the
                        // order of class elements in the output.
                        if (!ClassList.Contains(classStr[0]))
                            ClassList.Add(classStr[0]);
                    }
                }
                //第2级开始
                foreach (string sCName in ClassList)
                {
                    var CNode = new XElement("class", new XAttribute("name", sCName));
                    // The full list is rescanned for each class, so frames of one class keep their
                    // relative order even when interleaved with other classes.
                    foreach (FrameData fd in datalist)
                    {
                        // A frame is listed under the class its Fname names before "[", and a
                        // frame without a bracketed subclass gets an empty subclass name.
                        string[] classStr = fd.Fname.Split(new string[]{"[", "]"}, StringSplitOptions.RemoveEmptyEntries);
                        if (classStr[0] != sCName) continue;
                        //第3级开始                       
                        var SCNode = new XElement("subclass",
                            new XAttribute("name", classStr.Length > 1 ? classStr[1] : ""),
                            new XAttribute("folder", fd.Fname));
                        var FramesNode = new XElement("frames", new XAttribute("Layer", "图框层"));
                        // i numbers frames within this subclass from 0, giving IDs 0, 1, 2 and
                        // names A0, A1, A2.
                        int i = 0;
                        foreach (FrameDef.FrameType ft in fd.FrameList)
                        {
                            // size holds Width, Height, DirectFlag, ValA1; linestyle writes
                            // FrmLineStyle in index order 1,0,3,2, so [a,b,c,d] is stored as
                            // b,a,d,c; a null SptLength is stored as 0,0, otherwise only its first
                            // two entries.
                            var FrameNode = new XElement("frame",
                                new XAttribute("ID", i),
                                new XAttribute("Name", "A" + i),
                                new XElement("size", string.Format("{0},{1},{2},{3}", ft.Width,
                                    ft.Height, ft.DirectFlag, ft.ValA1)),
                                new XElement("addlong", string.Format("{0},{1}", ft.ExtWidth, ft.ExtValA1)),
                                new XElement("spacing_h", PasreArrayToStr(ft.HFrmSpacing)),
                                new XElement("spacing_v", PasreArrayToStr(ft.VFrmSpacing)),
                                new XElement("linestyle", string.Format("{0},{1},{2},{3}", ft.FrmLineStyle[1],
                                    ft.FrmLineStyle[0], ft.FrmLineStyle[3], ft.FrmLineStyle[2])),
                                new XElement("spdlist", ft.SptLength==null?PasreArrayToStr(new double[]{0,0}):
                                    PasreArrayToStr(new double[]{ft.SptLength[0],ft.SptLength[1]})),
                                new XElement("barcode")
                                );
                            var BlocksNode = new XElement("blocks");
                            // A null BlkFile still yields an empty blocks element, so every frame
                            // carries one.
                            if (ft.BlkFile != null)
                            {
                                foreach (string blk in ft.BlkFile)
                                {
                                    var BlocNode = new XElement("block", blk);
                                    BlocksNode.Add(BlocNode);
                                }
                            }
                            FrameNode.Add(BlocksNode);
                            FramesNode.Add(FrameNode);
                            i++;
                        }
                        SCNode.Add(FramesNode);
                        var TablesNode = new XElement("tables");
                        foreach (FrameDef.TableType tt in fd.TableList)
                        {
                            // The table name fills the type name, its id and the inner table name
                            // alike; page1 is block name, two empty fields, page code and page
                            // count, for example "B1,,,2,3".
                            var TableType = new XElement("type",
                                new XAttribute("name", tt.TableName),
                                new XAttribute("id", tt.TableName),
                                new XElement("table",
                                    new XAttribute("name", tt.TableName),
                                    new XElement("page1",
                                        string.Format("{0},,,{1},{2}", tt.firBlkName, tt.firPageCode, tt.firPageCount)),
                                    new XElement("page2",
                                        string.Format("{0},,,{1},{2}", tt.SecBlkName, tt.SecPageCode, tt.SecPageCount))
                                    )
                                  );
                            TablesNode.Add(TableType);
                        }
                        SCNode.Add(TablesNode);
                        CNode.Add(SCNode);
                    }
                    FramesEle.Add(CNode);
                }
                // The file goes to ModFile\frame.xml under the part of GetAppPath() before its
                // last backslash, and Save overwrites an existing file without the delete step the
                // other writers use.
                FramesEle.Save(HTARX.Tools.GetAppPath().Substring(0, HTARX.Tools.GetAppPath().LastIndexOf("\\"))+"\\ModFile\\frame.xml");
                if (showMessage) MessageBox.Show("保存成功！", "Cad设计助手", MessageBoxButtons.OK,
                     MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // Errors are shown with the expanded stack trace and then swallowed; the method
                // has no return value to signal failure.
                MessageBox.Show(HTARX.Tools.ExpandStackTrace(ex));
            }
        }
        //数组在XML中规范存储
        private static string PasreArrayToStr(double[] oList)
        {
            // Null gives an empty string; otherwise each value gets a leading comma and the first
            // comma is dropped, so {1.5, 2} becomes "1.5,2".
            if (oList == null) return "";
            string rValue = "";
            foreach (object s in oList)
            {
                rValue = rValue + "," + s;
            }
            return rValue.Substring(1);
        }
        //保存级别和分析字段,用于表框匹配
        public static void SaveLevelsAndFields(string XmlPath, string ClassName,
            List<AnaFieldDefine> AnaFieldsList, List<LevFieldDefine> LevFieldsList)
        {
            //XmlPath为相应图框集的图纸集元数据控制文件
            try
            {
                // The whole file is loaded, one class element is replaced, and the root is saved
                // back to the same path.
                XElement xmlRoot = XDocument.Load(XmlPath).Root;
                // The loop stops at the first child whose name equals ClassName, so only that
                // first same-named element is replaced.
                XElement FindEle = new XElement("abc");
                foreach (XElement ele in xmlRoot.Elements())
                {
                    if (ele.Attribute("name").Value == ClassName)
                    {
                        FindEle = ele;
                        break;
                    }
                }
                // The replacement element is named ClassName rather than class and holds 级别字段 then
                // 分析字段; every attribute value must be non-null, since XAttribute rejects a null
                // value.
                XElement ClassNode = new XElement("ClassName", new XAttribute("name", ClassName));
                /*JiBie*/
                XElement Levels = new XElement("级别字段");
                foreach (LevFieldDefine level in LevFieldsList)
                {
                    var node = new XElement("LevelField",
                        new XAttribute("Name", level.Name),
                        new XAttribute("Field", level.BindField),
                        new XAttribute("Index", level.Index)
                        );
                    Levels.Add(node);
                }
                ClassNode.Add(Levels);
                /*AnlysisField*/
                var Analys = new XElement("分析字段");
                foreach (AnaFieldDefine AnaField in AnaFieldsList)
                {
                    // A null LevelField stops the method before ReplaceWith and Save, so the file
                    // on disk is left unchanged.
                    if (AnaField.LevelField == null)
                    {
                        MessageBox.Show(string.Format("分析字段名：{0} 的级别名不能为空！",
                            AnaField.Name), "Cad设计助手",
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    var node = new XElement("AnalyField",
                        new XAttribute("Name", AnaField.Name),
                        new XAttribute("Value", AnaField.BindFiled),
                        new XAttribute("RegText", AnaField.RegText),
                        new XAttribute("Group", AnaField.Group),
                        new XAttribute("LevelField", AnaField.LevelField));
                    Analys.Add(node);
                }
                // Analys is added after the swap; ClassNode is already part of the tree by then,
                // so the saved file still contains it.
                FindEle.ReplaceWith(ClassNode);
                ClassNode.Add(Analys);
                // Saving xmlRoot writes only the root element, so nodes outside it in the loaded
                // document, such as comments before the root, are not written back.
                xmlRoot.Save(XmlPath);
                MessageBox.Show("保存成功！", "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            catch (Exception ex)
            {
                // An exception before Save leaves the file unchanged; the message is shown and
                // nothing is rethrown.
                MessageBox.Show(ex.Message, "Cad设计助手", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
        }
    }
}
