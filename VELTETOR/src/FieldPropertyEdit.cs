/*
 * Edits a list of analysis-field or level definitions chosen by EdType, which the caller sets
 * along with SouceList before showing the dialog. On load, each entry is replaced by a shallow
 * copy whose tag holds its original name. On OK, renamed entries fill HtFields or HtLevels with
 * old name to new name, levels fill HtRelations and take their list position as Index, and the
 * caller reads these tables and SouceList afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace VELTETOR
{
    /// <summary>
    /// 字段属性编辑
    /// </summary>
    public partial class FieldPropertyEdit : Form
    {
        public enum FieldEditType { AnaField, LevField }
        public FieldEditType EdType;
        public List<object> SouceList = new List<object>();
        public Hashtable HtFields = new Hashtable();//原分析字段名=》新名
        public Hashtable HtLevels = new Hashtable();//原级别名=》新名
        public Hashtable HtRelations = new Hashtable();//级别名=》其分析字段

        /// <summary>
        /// MemberwiseClone copies fields shallowly, so reference-type members are still shared with
        /// the caller's objects.
        /// </summary>
        private static readonly MethodInfo CopyMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance);

        public FieldPropertyEdit()
        {
            InitializeComponent();
        }

        private void FieldPropertyEdit_Load(object sender, EventArgs e)
        {
            Text = EdType == FieldEditType.AnaField ? "分析字段编辑" : "级别编辑";
            //tag记下原名，确定时据此得出改名；编辑的是副本，取消时调用者的对象不变
            for (int i = 0; i < SouceList.Count; i++)
            {
                // Any entry that is not an AnaFieldDefine is cast to LevFieldDefine.
                object obj = SouceList[i] = CopyMethod.Invoke(SouceList[i], null);
                if (obj is AnaFieldDefine) ((AnaFieldDefine)obj).tag = ((AnaFieldDefine)obj).Name;
                else ((LevFieldDefine)obj).tag = ((LevFieldDefine)obj).Name;
                LbItems.Items.Add(obj);
            }
            if (LbItems.Items.Count > 0) LbItems.SelectedIndex = 0;
        }

        private void LbItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            PgItem.SelectedObject = LbItems.SelectedItem;
        }

        /// <summary>
        /// Reassigning the selected item to its own slot makes the list redraw its text after a
        /// name change in the grid.
        /// </summary>
        private void PgItem_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            //刷新列表中的名称
            LbItems.Items[LbItems.SelectedIndex] = LbItems.SelectedItem;
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            object obj;
            // New items keep a null tag, so OK records no rename for them.
            if (EdType == FieldEditType.AnaField) obj = new AnaFieldDefine() { Name = "新字段", RegText = "" };
            else obj = new LevFieldDefine() { Name = "新级别" };
            SouceList.Add(obj);
            LbItems.SelectedIndex = LbItems.Items.Add(obj);
        }

        private void BtnDel_Click(object sender, EventArgs e)
        {
            if (LbItems.SelectedItem == null) return;
            // A deleted entry is gone from SouceList, so OK records no rename for its old name.
            SouceList.Remove(LbItems.SelectedItem);
            LbItems.Items.Remove(LbItems.SelectedItem);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < SouceList.Count; i++)
            {
                if (EdType == FieldEditType.AnaField)
                {
                    AnaFieldDefine af = (AnaFieldDefine)SouceList[i];
                    // For example, an entry loaded as "A" and renamed "B" gives HtFields["A"] =
                    // "B"; unchanged names add nothing.
                    if (af.tag != null && af.tag != af.Name) HtFields[af.tag] = af.Name;
                }
                else
                {
                    LevFieldDefine lf = (LevFieldDefine)SouceList[i];
                    if (lf.tag != null && lf.tag != lf.Name) HtLevels[lf.tag] = lf.Name;
                    // Relations are keyed by the level's new name.
                    if (lf.BindField != null) HtRelations[lf.Name] = lf.BindField;
                    //级别顺序即列表顺序
                    lf.Index = i;
                }
            }
            // Setting DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
