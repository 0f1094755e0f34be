/*
 * Holds two kinds of field definitions that are edited through a property grid: analysis fields
 * and level fields. The attributes on each property set the grid's category, label, help text and
 * default. The nested string converters turn the binding properties into fixed drop-down lists.
 * Their choices come from static lists shared by every instance, so those lists must be filled
 * before a drop-down is opened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace VELTETOR
{
    /// <summary>
    /// 分析字段
    /// </summary>
    public class AnaFieldDefine
    {
        /// <summary>
        /// Starts as an empty string to match DefaultValue(""), so the grid treats a new item's
        /// name as unchanged.
        /// </summary>
        private string _fname = "";            //字段名称
        /// <summary>
        /// 字段名
        /// </summary>
        [System.ComponentModel.Category("设计")]
        [System.ComponentModel.DisplayName("字段名")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("分析字段名")]
        public string Name
        {
            get { return _fname; }
            set { _fname = value; }
        }
        /// <summary>
        /// A public field, not a property, so a property grid does not show it.
        /// </summary>
        public string tag;

        private string _bindField;          //绑定数据的字段
        /// <summary>
        /// 绑定数据的字段
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(BindysNameConvert))]
        [System.ComponentModel.Description("设置绑定信息的分析字段")]
        [System.ComponentModel.DisplayName("原始字段")]
        [System.ComponentModel.Category("数据")]
        public string BindFiled
        {
            get { return _bindField; }
            set { _bindField = value; }
        }

        private string _regText;
        [System.ComponentModel.Category("数据")]
        [System.ComponentModel.DisplayName("正则表达式")]
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("正则分组表达式")]
        /// <summary>
        /// 正则表达式分组
        /// </summary>
        public string RegText
        {
            get { return _regText; }
            set { _regText = value; }
        }
        private string _bindLevelField;
        /// <summary>
        /// 分析等级字段
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(BindLvNameConvert))]
        [System.ComponentModel.Category("级别")]
        [System.ComponentModel.Description("设置该信息的级别字段")]
        [System.ComponentModel.DisplayName("级别字段")]
        [System.ComponentModel.DefaultValue("")]
        public string LevelField
        {
            get { return _bindLevelField; }
            set { _bindLevelField = value; }
        }
        private int _groupIndex;
        /// <summary>
        /// 正则分组编号
        /// </summary>
        [System.ComponentModel.Category("数据")]
        [System.ComponentModel.Description("正则分组编号")]
        [System.ComponentModel.DisplayName("正则分组编号")]
        [System.ComponentModel.DefaultValue(0)]
        public int Group
        {
            get { return _groupIndex; }
            set { _groupIndex = value; }
        }
        /// <summary>
        /// These are shared by all instances. ysFieldList feeds the choices for BindFiled and
        /// lvFieldList feeds the choices for LevelField. Each drop-down copies its list with
        /// ToArray when it opens, so later changes show up the next time it opens.
        /// </summary>
        static public List<string> ysFieldList = new List<string>();
        static public List<string> lvFieldList = new List<string>();
        /// <summary>
        /// Returning true from GetStandardValuesSupported makes the grid show a drop-down.
        /// Returning true from GetStandardValuesExclusive makes the list closed, so only names in
        /// ysFieldList can be picked. If the list is empty, the drop-down has no choices.
        /// </summary>
        public class BindysNameConvert : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) 
            {
                return true;
            }

            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) 
            {
                return new TypeConverter.StandardValuesCollection(ysFieldList.ToArray());
            }
        }
        /// <summary>
        /// Works the same way as BindysNameConvert, but takes its closed list of choices from
        /// lvFieldList for LevelField.
        /// </summary>
        public class BindLvNameConvert : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new TypeConverter.StandardValuesCollection(lvFieldList.ToArray());
            }
        }
    }
    /// <summary>
    /// 级别字段
    /// </summary>
    public class LevFieldDefine
    {
        private string _fname = "";            //字段名称
        /// <summary>
        /// 级别字段名
        /// </summary>
        [System.ComponentModel.DefaultValue("")]
        [System.ComponentModel.Description("级别字段名")]
        [System.ComponentModel.Category("设计")]
        [System.ComponentModel.DisplayName("字段名")]
        public string Name
        {
            get { return _fname; }
            set { _fname = value; }
        }

        /// <summary>
        /// Like tag on AnaFieldDefine, this is a public field, so the grid does not show it.
        /// </summary>
        public string tag;  
        /// <summary>
        /// Supplies the choices for BindField through BindNameConvert. It is shared by all
        /// LevFieldDefine instances and is separate from the two lists on AnaFieldDefine.
        /// </summary>
        static public List<string> fxFieldList = new List<string>();
        public class BindNameConvert : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            /// <summary>
            /// Copies fxFieldList each time the grid asks for choices, so the drop-down matches the
            /// list's contents at that moment.
            /// </summary>
            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                return new TypeConverter.StandardValuesCollection(fxFieldList.ToArray());
            }
        }
        private string _bindField;
        [System.ComponentModel.DisplayName("显示字段")]
        [System.ComponentModel.Category("数据")]
        [System.ComponentModel.TypeConverter(typeof(BindNameConvert))]
        [System.ComponentModel.Description("设置绑定信息的分析字段")]
        public string BindField
        {
            get { return _bindField; }
            set { _bindField = value; }
        }
        /// <summary>
        /// A public field, so it is not edited in the grid. Nothing in this class assigns it.
        /// </summary>
        public int Index;
    }
}
