using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Runtime;

namespace VELTETOR
{
    public class AnaFieldDefine
    {
        /// <summary>
        /// Shared by every instance: these lists feed the property grid dropdowns, so they must be
        /// filled before a grid shows an AnaFieldDefine.
        /// </summary>
        public static List<string> ysFieldList = new List<string>();
        public static List<string> lvFieldList = new List<string>();

        string _fname = "";
        public string tag;
        /// <summary>
        /// Starts null, not "", so a new instance reads as unbound until a value is picked.
        /// </summary>
        string _bindField;
        string _regText;
        string _bindLevelField;
        /// <summary>
        /// No initialiser, so Group starts at 0, matching its DefaultValue.
        /// </summary>
        int _groupIndex;
        public AnaFieldDefine()
        {
        }
        [Description("分析字段名"), Category("设计"), DisplayName("字段名"), DefaultValue("")]
        public string Name
        {
            get { return _fname; }
            set { _fname = value; }
        }
        [Category("数据"), Description("设置绑定信息的分析字段")
        , DisplayName("原始字段")]
        [TypeConverterAttribute(typeof(BindysNameConvert))]
        public string BindFiled
        {
            get { return _bindField; }
            set { _bindField = value; }
        }
        [Description("正则分组表达式"), Category("数据"), DisplayName("正则表达式"), DefaultValue("")]
        public string RegText
        {
            get { return _regText; }
            set { _regText = value; }
        }
        [Description("设置该信息的级别字段"), Category("级别"), DisplayName("级别字段"), DefaultValue("")]
        [TypeConverterAttribute(typeof(BindLvNameConvert))]
        public string LevelField
        {
            get { return _bindLevelField; }
            set { _bindLevelField = value; }
        }
        /// <summary>
        /// Index of the capture group within RegText; 0 is the whole match.
        /// </summary>
        [Description("正则分组编号"), DisplayName("正则分组编号"), DefaultValue(0), Category("数据")]
        public int Group
        {
            get { return _groupIndex; }
            set { _groupIndex = value; }
        }

        public class BindysNameConvert : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            { return true; }
            /// <summary>
            /// Exclusive means the grid allows only listed names and offers no free typing, so a
            /// value must already be in ysFieldList to be chosen.
            /// </summary>
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            { return true; }
            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // The dropdown is rebuilt from ysFieldList each time the grid asks, so edits to
                // the list show on the next open; an empty list gives an empty dropdown.
                return new TypeConverter.StandardValuesCollection(AnaFieldDefine.ysFieldList.ToArray());
            }
            public BindysNameConvert()
            {
            }
        }
        public class BindLvNameConvert : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            { return true; }
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            { return true; }
            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // Same rule as BindysNameConvert, reading lvFieldList instead.
                return new TypeConverter.StandardValuesCollection(AnaFieldDefine.lvFieldList.ToArray());
            }
            public BindLvNameConvert()
            {
            }
        }
    }
    public class LevFieldDefine
    {
        /// <summary>
        /// Static and shared, like the lists in AnaFieldDefine; fill before showing the grid.
        /// </summary>
        public static List<string> fxFieldList = new List<string>();
        string _fname = "";
        public string tag;
        string _bindField;
        /// <summary>
        /// Public field, not a property, so the property grid never shows it.
        /// </summary>
        public int Index;
        public LevFieldDefine()
        {

        }
        [Description("级别字段名"), Category("设计"), DisplayName("字段名"), DefaultValue("")]
        public string Name
        {
            get { return _fname; }
            set { _fname = value; }
        }
        [Category("数据"), Description("设置绑定信息的分析字段")
        , DisplayName("显示字段")]
        [TypeConverterAttribute(typeof(BindNameConvert))]
        public string BindField
        {
            get { return _bindField; }
            set { _bindField = value; }
        }
        public class BindNameConvert : StringConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            { return true; }
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            { return true; }
            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                // Snapshot copy of fxFieldList per request; changes to the list after this call do
                // not alter an open dropdown.
                return new TypeConverter.StandardValuesCollection(LevFieldDefine.fxFieldList.ToArray());
            }
            public BindNameConvert()
            {
            }
        }
    }
}
