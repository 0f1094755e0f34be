using System.Collections;
using System.Collections.Generic;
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
        public Hashtable HtFields = new Hashtable();
        public Hashtable HtLevels = new Hashtable();
        public Hashtable HtRelations = new Hashtable();
    }
}
