/*
 * Describes one join between two data sources as four names: a source name and an item name on
 * each side. IsValid requires all four names to be non-empty. ToString turns a valid join into a
 * "Source.Item=Source.Item" summary, using display names looked up in
 * DataSourceContainer.MainContainer. Equals and GetHashCode ignore case and treat a join and its
 * mirror image as the same value, so duplicates can be found in hashed collections.
 */
using System;

namespace Fennerel.Data {
    /// <summary>
    /// 链接项
    /// </summary>
    [Serializable]
    public class JoinItem {
        /// <summary>
        /// 左链接项
        /// </summary>
        private string _LeftName;
        /// <summary>
        /// 左链接项对应的项组件
        /// </summary>
        private string _LeftItemName;
        /// <summary>
        /// 右链接项
        /// </summary>
        private string _RightName;
        /// <summary>
        /// 右链接项对应项组件
        /// </summary>
        private string _RightItemName;
        /// <summary>
        /// 初始化<see cref="JoinItem"/>的新实例
        /// </summary>
        public JoinItem() { }
        /// <summary>
        /// 初始化<see cref="JoinItem"/>的新实例
        /// </summary>
        /// <param name="left">左链接项</param>
        /// <param name="leftitem">左链接项项组件</param>
        /// <param name="right">右链接项</param>
        /// <param name="rightitem">右链接项项组件</param>
        public JoinItem(string left, string leftitem, string right, string rightitem) {
            // No checks are made here, so any of the four names may be null or empty; IsValid then
            // reports false.
            _LeftName = left;
            _LeftItemName = leftitem;
            _RightName = right;
            _RightItemName = rightitem;
        }
        /// <summary>
        /// 左链接项
        /// </summary>
        public string LeftName {
            get {
                return _LeftName;
            }
            set {
                _LeftName = value;
            }
        }
        /// <summary>
        /// 左链接项项组件 
        /// </summary>
        public string LeftItemName {
            get {
                return _LeftItemName;
            }
            set {
                _LeftItemName = value;
            }
        }
        /// <summary>
        /// 右链接项
        /// </summary>
        public string RightName {
            get {
                return _RightName;
            }
            set {
                _RightName = value;
            }
        }
        /// <summary>
        /// 右链接项项组件 
        /// </summary>
        public string RightItemName {
            get {
                return _RightItemName;
            }
            set {
                _RightItemName = value;
            }
        }

        /// <summary>
        /// 返回此链接的文本摘要
        /// </summary>
        /// <returns>文本摘要</returns>
        public override string ToString() {
            // An invalid join is never looked up and yields the localized resource text instead.
            if (IsValid) {
                string left = LeftItemName;
                // Falls back to the raw item name when the source is null, lacks the key or holds
                // a null info entry; e.g. LeftName "Orders" and LeftItemName "CustId" with display
                // name "Customer" show as "Orders.Customer".
                DataSource ds = DataSourceContainer.MainContainer.DataSources[LeftName];
                if (ds != null && ds.ItemsInfo.ContainsKey(left)) {
                    DataSourceItemInfo dsi = ds.ItemsInfo[left];
                    if (dsi != null) left = dsi.DisplayName;
                }
                string right = RightItemName;
                ds = DataSourceContainer.MainContainer.DataSources[RightName];
                if (ds != null && ds.ItemsInfo.ContainsKey(right)) {
                    DataSourceItemInfo dsi = ds.ItemsInfo[right];
                    if (dsi != null) right = dsi.DisplayName;
                }

                // Source names are printed as stored; only the item names are replaced by display
                // names.
                return LeftName + "." + left + "=" + RightName + "." + right;
            }
            return Fennerel.Properties.Resources.JoinItem_JoinInvalid;
        }

        /// <summary>
        /// 返回一个值,该值指示此链接是否有效
        /// </summary>
        public bool IsValid {
            get {
                // Null and empty count alike here, but whitespace-only names still pass.
                return !string.IsNullOrEmpty(LeftName) && !string.IsNullOrEmpty(LeftItemName) && !string.IsNullOrEmpty(RightName) && !string.IsNullOrEmpty(RightItemName);
            }
        }

        /// <summary>
        /// 确定指定的<see cref="Object"/>是否等于当前的<see cref="Object"/>。
        /// </summary>
        /// <param name="obj">要与当前对象进行比较的<see cref="Object"/>。</param>
        /// <returns>当且仅当两个对象实例内容相等或左右项反过来后内容相等的情况下返回true，否则返回false。</returns>
        public override bool Equals(object obj) {
            JoinItem ji = obj as JoinItem;
            // Accepts two matches: field by field, or with the left and right sides swapped, so
            // A.x=B.y equals b.Y=a.X. Compare with ignoreCase true uses the current culture and
            // treats two nulls as equal, so two joins whose missing fields line up still match.
            return ji != null && ((string.Compare(LeftName, ji.LeftName, true) == 0 && string.Compare(LeftItemName, ji.LeftItemName, true) == 0 && string.Compare(RightName, ji.RightName, true) == 0 && string.Compare(RightItemName, ji.RightItemName, true) == 0) || (string.Compare(LeftName, ji.RightName, true) == 0 && string.Compare(LeftItemName, ji.RightItemName, true) == 0 && string.Compare(RightName, ji.LeftName, true) == 0 && string.Compare(RightItemName, ji.LeftItemName, true) == 0));
        }

        /// <summary>
        /// 用作特定类型的哈希函数。
        /// </summary>
        /// <returns>当前<see cref="Object"/>的哈希代码。</returns>
        public override int GetHashCode() {
            // A null field contributes nothing to the hash, which agrees with Equals treating null
            // as equal to null.
            int hash = 0;
            // Like Equals, these hashes ignore case, so "A.x=B.y" and "a.x=b.y" hash alike
            // and stay together in hashed collections.
            if (LeftName != null) hash = StringComparer.CurrentCultureIgnoreCase.GetHashCode(LeftName);
            // XOR does not depend on order, so a join and its swapped form, which Equals accepts,
            // get the same hash; the same property makes a join with identical sides hash to 0.
            if (LeftItemName != null) hash = hash ^ StringComparer.CurrentCultureIgnoreCase.GetHashCode(LeftItemName);
            if (RightName != null) hash = hash ^ StringComparer.CurrentCultureIgnoreCase.GetHashCode(RightName);
            if (RightItemName != null) hash = hash ^ StringComparer.CurrentCultureIgnoreCase.GetHashCode(RightItemName);
            return hash;
        }
    }
}
