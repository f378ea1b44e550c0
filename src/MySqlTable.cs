/*
 * Holds a table name and the fields added to it, in the order AddField was called; MySqlField is a
 * plain record of name, type and default value.
 */
using System.Collections.Generic;

namespace CYVADOR
{
    /// <summary>
    /// 升级数据库用的表结构
    /// </summary>
    public class MySqlTable
    {
        private string strName;
        private List<MySqlField> lstFields = new List<MySqlField>();

        public MySqlTable(string name)
        {
            strName = name;
        }

        public void AddField(string name, string type, string defaultvalue)
        {
            lstFields.Add(new MySqlField(name, type, defaultvalue));
        }

        public string getName()
        {
            return strName;
        }

        /// <summary>
        /// Returns the live list, not a copy, so changes made through it alter this table.
        /// </summary>
        public List<MySqlField> getFields()
        {
            return lstFields;
        }
    }

    public class MySqlField
    {
        public string name;
        public string type;
        public string defaultvalue;

        public MySqlField(string name, string type, string defaultvalue)
        {
            this.name = name;
            this.type = type;
            this.defaultvalue = defaultvalue;
        }
    }
}
