/*
 * Holds one saved link between two data sources: a name and an item name for the left side and the
 * right side. The constructor sets all four values once, and get-only properties read them back.
 */
using System;
using System.Reflection;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 保存的数据源链接项
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public struct JoinItem
    {
        /// <summary>
        /// default(JoinItem) leaves all four names null, because only the constructor assigns them.
        /// </summary>
        private string _LeftName;
        private string _LeftItemName;
        private string _RightName;
        private string _RightItemName;

        /// <summary>
        /// 初始化 JoinItem 的新实例
        /// </summary>
        public JoinItem(string left, string leftitem, string right, string rightitem)
        {
            // Names are stored as given; null or empty strings are not rejected.
            _LeftName = left;
            _LeftItemName = leftitem;
            _RightName = right;
            _RightItemName = rightitem;
        }

        /// <summary>
        /// 获取左链接项
        /// </summary>
        public string LeftName
        {
            get { return _LeftName; }
        }

        /// <summary>
        /// 获取左链接项项组件
        /// </summary>
        public string LeftItemName
        {
            get { return _LeftItemName; }
        }

        /// <summary>
        /// 获取右链接项
        /// </summary>
        public string RightName
        {
            get { return _RightName; }
        }

        /// <summary>
        /// 获取右链接项项组件
        /// </summary>
        public string RightItemName
        {
            get { return _RightItemName; }
        }
    }
}
