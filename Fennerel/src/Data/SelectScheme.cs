/*
 * Holds a saved query definition: a name, SQL text, a custom-SQL flag, the data source items and
 * the joins between them. Both collections are created lazily by their getters. The UI binds to
 * them through BindingSources that are not serialized and are rebuilt on first access. The static
 * Check methods validate the collections and return an empty string on success or a resource
 * message describing the first problem. Clone produces a deep copy of both collections.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;
using System.Reflection;
using Fennerel.DataLayers;

namespace Fennerel.Data
{
    /// <summary>
    /// 查询方案
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class SelectScheme:IKey<string>,ICloneable
    {
        private string _Name;
        private string _SQLCode;
        private bool _IsCustomSQL;

        public override string ToString()
        {
            return this.Name;
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }
        public string SQLCode
        {
            get { return _SQLCode; }
            set { _SQLCode = value; }
        }
        /// <summary>
        /// 数据源对象信息
        /// </summary>
        private DataLayerCollection<DataSourceScheme> _SchemesInfo;
        /// <summary>
        /// 数据源对象之间的关系信息
        /// </summary>
        private DataLayerCollection<DataSourceJoinInfo> _JoinsInfo;
        /// <summary>
        /// 数据源对象信息
        /// </summary>
        public DataLayerCollection<DataSourceScheme> SchemesInfo
        {
            // The collection is created on first read. Callers, including Clone and
            // BindingSourceSchemes, therefore never see null.
            get 
            {
                if (_SchemesInfo == null)
                {
                    _SchemesInfo = new DataLayerCollection<DataSourceScheme>();
                }
                return _SchemesInfo; 
            }
        }
        /// <summary>
        /// 数据源对象之间的关系信息
        /// </summary>
        public DataLayerCollection<DataSourceJoinInfo> JoinsInfo
        {
            get 
            {
                if (_JoinsInfo == null)
                {
                    _JoinsInfo = new DataLayerCollection<DataSourceJoinInfo>();
                }
                return _JoinsInfo; 
            }
        }
        public bool IsCustomSQL
        {
            get { return _IsCustomSQL; }
            set { _IsCustomSQL = value; }
        }

        /// <summary>
        /// Not serialized, so after deserialization this field is null and the getter binds a new
        /// BindingSource to the deserialized SchemesInfo.
        /// </summary>
        [NonSerialized]
        private BindingSource _BindingSourceSchemes;
        public BindingSource BindingSourceSchemes
        {
            get
            {
                if (_BindingSourceSchemes == null)
                {
                    _BindingSourceSchemes = new BindingSource();
                    _BindingSourceSchemes.DataSource = this.SchemesInfo;
                }
                return _BindingSourceSchemes;
            }
        }

        [NonSerialized]
        private BindingSource _BindingSourceJoins;

        public BindingSource BindingSourceJoins
        {
            get
            {
                if (_BindingSourceJoins == null)
                {
                    _BindingSourceJoins = new BindingSource();
                    _BindingSourceJoins.DataSource = this.JoinsInfo;
                }
                return _BindingSourceJoins;
            }
        }

        /// <summary>
        /// Validates joins as if jn were also present: jn's primary flag seeds the check, but jn's
        /// own join condition is not examined. For example, if jn is primary and joins contains
        /// another primary, the more-than-one-primary message is returned.
        /// </summary>
        public static string CheckJoinsInfo(DataLayerCollection<DataSourceJoinInfo> joins, DataSourceJoinInfo jn)
        {
            bool isPrimaryExist = jn.IsPrimaryTable;
            foreach (DataSourceJoinInfo j in joins)
            {
                // The duplicate-primary test runs before the flag is set, so the first primary
                // encountered is accepted and only a second one is rejected.
                if (isPrimaryExist && j.IsPrimaryTable)
                {
                    return Fennerel.Properties.Resources.SelectScheme_CannotSetMoreThanOnePrimaryTable;
                }
                if (j.IsPrimaryTable)
                {
                    isPrimaryExist = true;
                }
                // The null test must precede the Trim call below, which would throw on a null
                // condition. Non-primary joins need a condition that is neither null nor
                // whitespace.
                if (!j.IsPrimaryTable && j.OuterJoinCondition == null)
                {
                    return string.Format(Fennerel.Properties.Resources.SelectScheme_RelationshipCannotBeEmpty, j.DisplayName);
                }
                if (!j.IsPrimaryTable && string.IsNullOrEmpty(j.OuterJoinCondition.Trim()))
                {
                    return string.Format(Fennerel.Properties.Resources.SelectScheme_RelationshipCannotBeEmpty, j.DisplayName);
                }

            }
            return "";
        }
        /// <summary>
        /// Same rules as the overload above, but no primary is assumed at the start. An empty list,
        /// or one with no primary table at all, returns an empty string.
        /// </summary>
        public static string CheckJoinsInfo(DataLayerCollection<DataSourceJoinInfo> joins)
        {
            bool isPrimaryExist = false;
            foreach (DataSourceJoinInfo j in joins)
            {
                if (isPrimaryExist && j.IsPrimaryTable)
                {
                    return Fennerel.Properties.Resources.SelectScheme_CannotSetMoreThanOnePrimaryTable;
                }
                if (j.IsPrimaryTable)
                {
                    isPrimaryExist = true;
                }
                if (!j.IsPrimaryTable && j.OuterJoinCondition == null)
                {
                    return string.Format(Fennerel.Properties.Resources.SelectScheme_RelationshipCannotBeEmpty, j.DisplayName);
                }
                if (!j.IsPrimaryTable && string.IsNullOrEmpty(j.OuterJoinCondition.Trim()))
                {
                    return string.Format(Fennerel.Properties.Resources.SelectScheme_RelationshipCannotBeEmpty, j.DisplayName);
                }
            }
            return "";
        }

        /// <summary>
        /// A null collection and an empty one produce the same message. Any count above zero
        /// passes.
        /// </summary>
        public static string CheckItemsInfo(DataLayerCollection<DataSourceScheme> items)
        {
            if (items == null)
            {
                return Fennerel.Properties.Resources.SelectScheme_ItemsCannotBeEmpty;
            }
            else if (items.Count <= 0)
            {
                return Fennerel.Properties.Resources.SelectScheme_ItemsCannotBeEmpty;
            }
            else
            {
                return "";
            }
        }
        #region IKey 成员

        public string Key
        {
            get { return this.Name; }
        }

        /// <summary>
        /// This is an exact, case-sensitive match on Name.
        /// </summary>
        public bool KeyEquals(string key)
        {
            return object.Equals(this.Key, key);
        }

        #endregion

        #region ICloneable 成员

        /// <summary>
        /// Copies the three scalar fields and clones each item and join into the new instance's own
        /// lazily created collections. The BindingSources are not copied; the clone builds its own
        /// on first access, bound to its own collections.
        /// </summary>
        public object Clone()
        {
            SelectScheme ss = new SelectScheme();
            ss._IsCustomSQL = this._IsCustomSQL;
            ss._Name = this._Name;
            ss._SQLCode = this._SQLCode;
            foreach (DataSourceScheme info in this.SchemesInfo)
            {
                ss.SchemesInfo.Add(info.Clone() as DataSourceScheme);
            }
            foreach (DataSourceJoinInfo info in this.JoinsInfo)
            {
                ss.JoinsInfo.Add(info.Clone() as DataSourceJoinInfo);
            }
            return ss;
        }

        #endregion
    }
}
