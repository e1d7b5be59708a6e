/*
 * Models a table name made of an optional schema and a table, each passed through
 * SqlExecuteAdapter.GetStandardSqlName and joined into FullName. FullName is also the Key, so
 * ToString, Equals, GetHashCode and KeyEquals all work on that one derived string rather than on
 * the two fields.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
namespace Fennerel.Data
{
    [Serializable]
    public class FullTableName : IKey<string>
    {
        private string _TableName;

        public string TableName
        {
            get { return _TableName; }
            set { _TableName = value; }
        }
        private string _SchemaName;

        public string SchemaName
        {
            get { return _SchemaName; }
            set { _SchemaName = value; }
        }
        public FullTableName()
        { }
        public FullTableName(string schema, string table)
        {
            _SchemaName = schema;
            _TableName = table;
        }
        public override string ToString()
        {
            return this.FullName;
        }
        /// <summary>
        /// Two FullTableName instances are equal when their FullName strings match exactly. Any
        /// other object falls back to reference equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            FullTableName ft = obj as FullTableName;
            if (ft != null)
            {
                return object.Equals(ft.Key, this.Key);
            }
            return base.Equals(obj);

        }
        /// <summary>
        /// Hashes the same FullName string that Equals compares, so equal instances share a hash
        /// code. When both parts are empty, Key is null and the reference hash is used.
        /// </summary>
        public override int GetHashCode()
        {
            if (this.Key != null)
            {
                return this.Key.GetHashCode();
            }
            else
            {
                return base.GetHashCode();
            }

        }
        #region IKey 成员
        public  string Key
        {
            get
            {
                return this.FullName;
            }
        }


        /// <summary>
        /// Unlike Equals, this compares through SqlExecuteAdapter.SqlNameEquals rather than with
        /// exact string equality.
        /// </summary>
        public bool KeyEquals(string key)
        {
            return SqlExecuteAdapter.SqlNameEquals(this.Key, key);
        }
        #endregion IKey 成员

        /// <summary>
        /// The name is built in order: schema first, then table, with a "." added only when
        /// something precedes the table. For example, schema "dbo" and table "Orders" give the
        /// standardized "dbo" + "." + the standardized "Orders". With only a table, no dot is
        /// added. If both parts are null or empty, the result is null.
        /// </summary>
        public string FullName
        {
            get
            {
                string name = null;
                if (!string.IsNullOrEmpty(_SchemaName))
                {
                    if (!string.IsNullOrEmpty(name))
                    {
                        name += ".";
                    }
                    name += SqlExecuteAdapter.GetStandardSqlName(_SchemaName);
                }
                if (!string.IsNullOrEmpty(_TableName))
                {
                    if (!string.IsNullOrEmpty(name))
                    {
                        name += ".";
                    }
                    name += SqlExecuteAdapter.GetStandardSqlName(_TableName);
                }
                return name;
            }
        }

    }
}
