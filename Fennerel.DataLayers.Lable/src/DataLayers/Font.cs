using System;
using System.Reflection;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 保存的字体
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class Font
    {
        private string _FamilyName;
        private double _Size;
        private int _Style;

        /// <summary>
        /// 初始化 Font 的新实例
        /// </summary>
        public Font(string familyName, double size, int style)
        {
            _FamilyName = familyName;
            _Size = size;
            _Style = style;
        }

        /// <summary>
        /// 获取字体名称
        /// </summary>
        public string FamilyName
        {
            get { return _FamilyName; }
        }

        /// <summary>
        /// 获取字体大小
        /// </summary>
        public double Size
        {
            get { return _Size; }
        }

        /// <summary>
        /// 获取字体样式
        /// </summary>
        public int Style
        {
            get { return _Style; }
        }

        public static bool operator ==(Font a, Font b)
        {
            // Equal when both are null or every field is equal.
            if (object.ReferenceEquals(a, null) || object.ReferenceEquals(b, null))
                return object.ReferenceEquals(a, b);
            return a._FamilyName == b._FamilyName && a._Size == b._Size && a._Style == b._Style;
        }

        public static bool operator !=(Font a, Font b)
        {
            return !(a == b);
        }
    }
}
