/*
 * Fills a panel from the shared frame definitions: the current version goes in the left box's
 * title, each template becomes a row, and the right list shows the .dwg files in the current
 * ModDwg folder that no template claims.
 */
using System.Collections;
using System.IO;
using System.Windows.Forms;
using HTARX;

namespace VELTETOR
{
    /// <summary>
    /// 模板信息
    /// </summary>
    public partial class TemplateInfo : UserControl
    {
        public TemplateInfo()
        {
            InitializeComponent();
            //当前版本的模板：名称、类型、字段数
            groupBox1.Text = "当前版本：" + FrameDef.CurFrameVer;
            foreach (Template temp in FrameDef.Templets)
            {
                ListViewItem item = LvTemplates.Items.Add(temp.Name);
                item.SubItems.Add(temp.Type == 0 ? "表格图签" : "图框图签");
                item.SubItems.Add(temp.DataCells.Count.ToString());
            }
            // A Hashtable does not keep insertion order, so the names may not appear in file
            // order.
            foreach (string name in GetNullTuQian().Keys)
                LbNullTuQian.Items.Add(name);
        }

        /// <summary>
        /// 当前版本ModDwg中未被模板使用的图签：块名=》文件路径
        /// </summary>
        public static Hashtable GetNullTuQian()
        {
            Hashtable ht = new Hashtable();
            foreach (string file in Directory.GetFiles(FrameDef.CurModPath + @"\ModDwg", "*.dwg"))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                // Matching is on the exact, case-sensitive file name without extension, so
                // ModDwg\A1.dwg is listed unless a template is named A1.
                if (!FrameDef.Templets.Exists(t => t.Name == name)) ht[name] = file;
            }
            return ht;
        }
    }
}
