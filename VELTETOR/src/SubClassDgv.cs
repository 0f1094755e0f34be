/*
 * Shows and edits the analysis fields and level fields of one version, read from the
 * FieldsAndLevels.xml config and matched by ClassName. The constructor gathers the distinct data
 * cell names from the frame data, loads the version's two lists, and fills the grouped list view.
 * The two edit buttons open FieldPropertyEdit on one list each, and the rename maps each dialog
 * returns are applied to the other list. SaveEdit checks that the two lists point at each other
 * before it writes them through XmlTemplate.SaveLevelsAndFields. A null AnalyFieldList means no
 * version is loaded, and every action stops on it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using Autodesk.AutoCAD.Interop;

namespace VELTETOR
{
    /// <summary>
    /// 子版本数据视图
    /// </summary>
    public partial class SubClassDgv : UserControl
    {
       
      /// <summary>
      /// The constructor replaces this empty list with its argument.
      /// </summary>
      private List<FrameData> Fds = new List<FrameData>();
      private List<string> Levels;
      private List<string> Fields;
      /// <summary>
      /// Distinct data cell names from every template of every frame, in first-seen order; they are
      /// used to check and offer template bindings.
      /// </summary>
      private List<string> Dcs = new List<string>(); 
      private string XmlConfig;

      public string ClassName;
      private List<LevFieldDefine> LvFieldList;
      private List<AnaFieldDefine> AnalyFieldList;

      private Hashtable HtLevels;
      private Hashtable HtFields;
      /// <summary>
      /// Keys from the last level dialog are written into LevelField, and its values are compared
      /// with each analysis field's BindFiled.
      /// </summary>
      private Hashtable HtRelations;

      /// <summary>
      /// Set by either edit button, even when its dialog is cancelled, and cleared only by a
      /// successful toolbar save.
      /// </summary>
      public bool IsChanged = false;
      public SubClassDgv(List<FrameData> fds, string classname)
      {
          InitializeComponent();
          Fds = fds;
          // Cuts GetAppPath() at its last backslash and appends the file path, so "C:\A\B" gives
          // "C:\A\ModFile\FieldsAndLevels.xml". A value with no backslash makes Substring throw.
          XmlConfig = HTARX.Tools.GetAppPath().Substring(0, HTARX.Tools.GetAppPath().LastIndexOf("\\")) + @"\ModFile\FieldsAndLevels.xml";
          tsLabel.Text = string.Format("当前版本名：{0}", classname);
          ClassName = classname;
          // GetDatacells must run before GetLevels, which drops template bindings that are not in
          // Dcs; with Dcs still empty, every binding would be nulled.
          GetDatacells();
          GetLevels();
          ShowGroupView();
      }
      private void GetDatacells()
      {
          foreach (FrameData fd in Fds)
          {
              foreach (HTARX.Template template in fd.BlockList)
              {
                  foreach (HTARX.Template.DataCell dc in template.DataCells)
                  {
                      if (!Dcs.Contains(dc.Name))
                      {
                          Dcs.Add(dc.Name);
                      }
                  }
              }
          }
      }
      /// <summary>
      /// 从配置文件获取版本所有级别及分析字段字段
      /// </summary>
      private void GetLevels()
      {
          try
          {
              XmlDocument doc = new XmlDocument();
              // A missing or malformed file throws here; the catch below turns this into the
              // no-version state with a message.
              doc.Load(XmlConfig);
              XmlNode classnode = null;
              // The search matches ClassName elements at any depth and takes the first whose name
              // attribute equals ClassName; when none matches, all lists stay null.
              foreach (XmlNode n in doc.SelectNodes("//ClassName"))
              {
                  XmlAttribute nameAttr = n.Attributes["name"];
                  if (nameAttr != null && nameAttr.Value == ClassName)
                  {
                      classnode = n;
                      break;
                  }
              }
              if (classnode == null) return;
              // The lists exist before parsing; a failure below sets AnalyFieldList back to null,
              // so a partly read version is treated as "no version" and is never saved.
              Levels = new List<string>();
              Fields = new List<string>();
              LvFieldList = new List<LevFieldDefine>();
              AnalyFieldList = new List<AnaFieldDefine>();
              // Attributes are read by position: name, template binding, regex, group and level. A
              // missing child section or attribute throws, and an empty group becomes 0 while
              // non-numeric text throws.
              foreach (XmlNode node in classnode.SelectSingleNode("分析字段").ChildNodes)
              {
                  Fields.Add(node.Attributes[0].Value);
                  AnaFieldDefine def = new AnaFieldDefine()
                  {
                      Name = node.Attributes[0].Value,
                      BindFiled = node.Attributes[1].Value,
                      RegText = node.Attributes[2].Value,
                      Group = string.IsNullOrEmpty(node.Attributes[3].Value) ? 0 : int.Parse(node.Attributes[3].Value),
                      LevelField = node.Attributes[4].Value
                  };
                  // A binding to a data cell that no frame contains is cleared, so saving is
                  // refused until the field is bound again.
                  if (!Dcs.Contains(def.BindFiled))
                      def.BindFiled = null;
                  AnalyFieldList.Add(def);
              }
              // Positions here are name, bound analysis field and an index; Convert.ToInt32 throws
              // on non-numeric text.
              foreach (XmlNode node in classnode.SelectSingleNode("级别字段").ChildNodes)
              {
                  Levels.Add(node.Attributes[0].Value);
                  LevFieldDefine def = new LevFieldDefine()
                  {
                     
                      Name = node.Attributes[0].Value,
                      BindField = node.Attributes[1].Value,
                      Index = Convert.ToInt32(node.Attributes[2].Value)
                  };
                  LvFieldList.Add(def);
              }
          }
          catch (Exception ex)
          {
              AnalyFieldList = null;
              MessageBox.Show(ex.Message,"Cad设计助手",MessageBoxButtons.OK,MessageBoxIcon.Warning);
          }
          
      }
      private void tsEditField_Click(object sender, EventArgs e)
      {
          if (AnalyFieldList == null)
          {
              MessageBox.Show("请添加版本", "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              return;
          }
          IsChanged = true;
          // These static lists are the dialog's choice sources, so they are set just before it
          // opens.
          AnaFieldDefine.ysFieldList = Dcs;
          // HtLevels maps old level names to new ones from the last level edit that were not yet
          // pushed into the fields (the level edit pushes and clears them). References are
          // renamed before the existence check so they are not lost.
          if (HtLevels != null)
          {
              for(int i=0;i<AnalyFieldList.Count;i++)
              {
                  foreach(string key in HtLevels.Keys)
                  {
                      if (key == AnalyFieldList[i].LevelField)
                      {
                          AnalyFieldList[i].LevelField = HtLevels[key].ToString();
                      }
                  }
              }
          }
          // Level references not in Levels become null; the view then puts those fields in the
          // unnamed group, and saving rejects them.
          for (int i = 0; i < AnalyFieldList.Count;i++)
          {
              if (!Levels.Contains(AnalyFieldList[i].LevelField)) AnalyFieldList[i].LevelField = null;
          }
          //定义分析字段中级别字段的源数据
          AnaFieldDefine.lvFieldList = Levels;
          FieldPropertyEdit fpe = new FieldPropertyEdit();
          fpe.SouceList.Clear();
          fpe.SouceList.AddRange(AnalyFieldList.ToArray());
          fpe.EdType = FieldPropertyEdit.FieldEditType.AnaField;
          // On cancel the renames and nulls applied above are kept, because they change the list
          // objects in place.
          if (fpe.ShowDialog() == DialogResult.OK)
          {
              // Kept so the next level edit can rename level bindings that point at old field
              // names.
              HtFields = fpe.HtFields;
              //重新设置新的分析字段列表
              AnalyFieldList.Clear();
              Fields.Clear();
              // Both lists are rebuilt from the dialog's result in its order, so Fields and
              // AnalyFieldList stay index-aligned.
              foreach (object obj in fpe.SouceList)
              {
                  Fields.Add(((AnaFieldDefine)obj).Name);
                  AnalyFieldList.Add((AnaFieldDefine)obj);
              }
              //显示分组
              ShowGroupView();
          }
          fpe.Dispose();
      }

      private void tsEditLevel_Click(object sender, EventArgs e)
      {
          if (AnalyFieldList == null)
          {
              MessageBox.Show("请添加版本", "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              return;
          }
          IsChanged = true;
          //使级别字段的绑定字段列表由存在且存储绑定关系的字段组成
          List<string> fieldNames = new List<string>();
          foreach (AnaFieldDefine af in AnalyFieldList)
          {
              fieldNames.Add(af.Name);
          }
          // HtFields maps old analysis field names to new ones from the last field edit. Each
          // binding is renamed once, and the map is then cleared so a later edit does not apply
          // it again.
          if (HtFields != null)
          {
              foreach (LevFieldDefine lf in LvFieldList)
              {
                  foreach (string key in HtFields.Keys)
                  {
                      if (key == lf.BindField) { lf.BindField = HtFields[key].ToString(); break; }
                  }
              }
              HtFields.Clear();
          }
          // A level bound to a name that is not in Fields loses its binding and must be rebound
          // before saving.
          for (int i = 0; i < LvFieldList.Count; i++)
          {
              if (!Fields.Contains(LvFieldList[i].BindField)) LvFieldList[i].BindField = null;
          }
          


          LevFieldDefine.fxFieldList = fieldNames;
          FieldPropertyEdit fpe = new FieldPropertyEdit();
          fpe.SouceList.Clear();
          fpe.SouceList.AddRange(LvFieldList.ToArray());
          fpe.EdType = FieldPropertyEdit.FieldEditType.LevField;
          if (fpe.ShowDialog() == DialogResult.OK)
          {
              // Both maps come from the dialog and are applied right below; HtLevels is cleared
              // afterwards, while HtRelations is replaced on each edit.
              HtLevels = fpe.HtLevels;
              HtRelations = fpe.HtRelations;
              LvFieldList.Clear();
              Levels.Clear();
              foreach (object obj in fpe.SouceList)
              {
                  LvFieldList.Add((LevFieldDefine)obj);
                  Levels.Add(((LevFieldDefine)obj).Name);
              }
              // Level renames are pushed into the analysis fields so they stay in their groups.
              // Each field is renamed once from its old name, so swapped or chained names stay
              // apart, and the map is then cleared so the field edit does not apply it again.
              foreach (AnaFieldDefine af in AnalyFieldList)
              {
                  foreach (string key in HtLevels.Keys)
                  {
                      if (af.LevelField == key) { af.LevelField = HtLevels[key].ToString(); break; }
                  }
              }
              HtLevels.Clear();
              // An analysis field whose template binding equals a relation value gets the key as
              // its level, overriding the rename above. For example, {"L1": "X"} gives every field
              // bound to X the level "L1". When several keys share a value, the last one in
              // Hashtable order wins.
              foreach (string value in HtRelations.Values)
              {
                  foreach (AnaFieldDefine af in AnalyFieldList)
                  {
                      if (value == af.BindFiled)
                      {
                          foreach (string key in HtRelations.Keys)
                          {
                              if (HtRelations[key].ToString() == value)
                                  af.LevelField = key;
                          }
                      }
                  }
              }
              ShowGroupView();
          }
          fpe.Dispose();
      }
      /// <summary>
      /// 测试级别存储形式就是否存在错误
      /// </summary>
      private bool TestLevelFieldIsNull()
      {
          foreach (AnaFieldDefine af in AnalyFieldList)
          {
              if (af.LevelField == null)
              {
                  MessageBox.Show(string.Format("分析字段：{0} 对应的级别为空！", af.Name), "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  return false;
              }
              if (!Levels.Contains(af.LevelField))
              {
                  MessageBox.Show(string.Format("分析字段：{0} 对应的级别不存在！", af.Name), "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  return false;
              }
          }
          foreach (LevFieldDefine lf in LvFieldList)
          {
              if (lf.BindField == null)
              {
                  MessageBox.Show(string.Format("级别：{0} 对应的分析字段为空！", lf.Name), "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  return false;
              }
              if (!Fields.Contains(lf.BindField))
              {
                  MessageBox.Show(string.Format("级别：{0} 对应的分析字段不存在！", lf.Name), "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  return false;
              }
          }
          return true;
      }
      /// <summary>
      /// 显示分组视图
      /// </summary>
      private void ShowGroupView()
      {
          // With no data cells or no version loaded, the view keeps whatever it showed before.
          if (Dcs.Count == 0 || AnalyFieldList == null)
          {
              return;
          }
          // ListView.Clear removes the columns as well as the items, which is why the columns are
          // added again on every call.
          Lv.Clear();
          Lv.Groups.Clear();
          Lv.Columns.Add("分析字段", 190);
          Lv.Columns.Add("模板字段", 190);
          Lv.Columns.Add("正则验证", 190);
          Lv.Columns.Add("分组", 100);
          
          // The unnamed group is created only when some field's level, null included, is missing
          // from Levels.
          bool notFoundNodesExist = false;
          foreach(AnaFieldDefine af in AnalyFieldList)
          {
              //检测分析字段中的级别字段是否存在
              if (!Levels.Contains(af.LevelField))
              {
                  notFoundNodesExist = true;
                  break;
              }
          }
          foreach (LevFieldDefine lf in LvFieldList)
          {
              
              ListViewGroup group = new ListViewGroup();
              group.Name = lf.Name;
              group.Header = lf.Name;
              Lv.Groups.Add(group);
          }
          if (notFoundNodesExist)
          {
              ListViewGroup group = new ListViewGroup();
              group.Name = "未命名组";
              group.Header = "未命名组";
              Lv.Groups.Add(group);
          }
          foreach (AnaFieldDefine ad in AnalyFieldList)
          {
              ListViewItem item = new ListViewItem(ad.Name);
              item.Group = Lv.Groups[ad.LevelField];
              // Fields whose level is not a known group fall back to the unnamed group, which the
              // scan above guarantees exists in that case.
              if (!Levels.Contains(ad.LevelField)) item.Group = Lv.Groups["未命名组"];
              item.SubItems.Add(ad.BindFiled);
              ListViewItem.ListViewSubItem st = new ListViewItem.ListViewSubItem();
              st.Text = ad.RegText;
              st.Tag = ad.RegText;
              item.SubItems.Add(st);
              ListViewItem.ListViewSubItem st1 = new ListViewItem.ListViewSubItem();
              // The group number goes into both Text and Tag as a string, so 0 shows as "0".
              st1.Tag = st1.Text = ad.Group.ToString();
              item.SubItems.Add(st1);
              Lv.Items.Add(item);
          }
      }
     
      private void toolStripSave_Click(object sender, EventArgs e)
      {
          // A failed save has already shown its message and leaves IsChanged set.
          if (!SaveEdit()) return;
          IsChanged = false;
      }
      /// <summary>
      /// 保存编辑好的分析字段及其图签字段、级别及其分析字段
      /// </summary>
      public bool SaveEdit()
      {
          if (AnalyFieldList == null)
          {
              MessageBox.Show("请添加版本", "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              return false;
          }
          if (AnalyFieldList.Count == 0)
          {
              MessageBox.Show("当前标准中无分析字段！", "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
              return false;
          }
          // Reference checks run before the template-binding check, so only the first problem
          // found is reported.
          if (!TestLevelFieldIsNull()) return false;
          foreach (AnaFieldDefine af in AnalyFieldList)
          {
              if (af.BindFiled == null)
              {
                  MessageBox.Show(string.Format("显示字段：“{0}”对应的级别为空！", af.Name), "Cad设计助手", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                  return false;
              }
          }
          // Both lists are written for ClassName; nothing here catches an exception, so a failed
          // write reaches the caller instead of returning false.
          XmlTemplate.SaveLevelsAndFields(XmlConfig, ClassName, AnalyFieldList, LvFieldList);
          
          return true;
      }
    }
}
