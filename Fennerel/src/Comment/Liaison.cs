using System.Reflection;

namespace Fennerel.Comment
{
    /// <summary>
    /// 成员与其显示名称的对应
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class Liaison
    {
        private string _MemberName;
        private object _MemberValue;
        private string _DisplayName;

        /// <summary>
        /// 初始化 Liaison 类的新实例
        /// </summary>
        /// <param name="memberName">成员名称</param>
        /// <param name="memberValue">成员的值</param>
        /// <param name="displayName">显示名称</param>
        public Liaison(string memberName, object memberValue, string displayName)
        {
            _MemberName = memberName;
            _MemberValue = memberValue;
            _DisplayName = displayName;
        }

        /// <summary>
        /// 获取成员名称
        /// </summary>
        public string MemberName
        {
            get { return _MemberName; }
        }
        /// <summary>
        /// 获取成员的值
        /// </summary>
        public object MemberValue
        {
            get { return _MemberValue; }
        }
        /// <summary>
        /// 获取绑定单元格所存的值（下拉列的 ValueMember），即成员的值
        /// </summary>
        public object MemberIndex
        {
            get { return _MemberValue; }
        }
        /// <summary>
        /// 获取显示名称
        /// </summary>
        public string DisplayName
        {
            get { return _DisplayName; }
        }
    }
}
