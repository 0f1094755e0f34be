/*
 * Plain data holders for a level and its fields, plus regex extraction of one field's text. A
 * LevelField points to its Parent and carries an XML element, drawing-file details and a list of
 * AnalyField entries. AnalyField.RegexField pulls one capture group out of Text, and falls back to
 * the unchanged Text whenever extraction cannot produce a group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace VELTETOR
{
    public class DwgEntityInfo
    {
        public  string dwgSaveName;
        public  string dwgOldName;
        public  string dwgSize;
        public string Region;
    }
    public class LevelField
    {
        public string Name;
        public string Value;
        public string GuidID;
        public string AnalyName;
        public string Info;
        public int LevelIndex;
        public bool IsLastIndex = false;
        public XElement XmlInfo;
        public DwgEntityInfo dwgInfo;
        public LevelField Parent;
        /// <summary>
        /// This list is created when the object is, so a new instance never has a null list.
        /// </summary>
        public List<AnalyField> AnaFileds = new List<AnalyField>();
    }
    public class AnalyField
    {
        public string Name;
        public string Text;
        public string FieldName;
        public string RegText;
        public string LevelName;
        public int Group;
        /// <summary>
        /// For example, with Text "A-12" and RegText "A-(\d+)", Group 1 yields "12" and Group 0
        /// yields "A-12". Group 5 is out of range, so the method returns Text.
        /// </summary>
        public string RegexField()
        {
            try
            {
                // A missing or empty Text or pattern skips matching and returns Text as it is,
                // which may be null.
                if (string.IsNullOrEmpty(Text) || string.IsNullOrEmpty(RegText))
                    return Text;
                Match mhc = Regex.Match(Text, RegText);
                if (mhc.Success)
                {
                    if (Group >= 0 && Group < mhc.Groups.Count)
                    {
                        return mhc.Groups[Group].Value;
                    }
                    else
                        return Text;
                }
                else
                    return Text;
            }
            catch
            {
                return Text;
            }
        }
    }

}
