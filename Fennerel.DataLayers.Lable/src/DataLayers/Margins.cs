using System;
using System.Reflection;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 保存的页边距
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public struct Margins
    {
        /// <summary>
        /// Set only by the constructor; default(Margins) has all four at zero. The constructor
        /// takes left, right, top, bottom in that order.
        /// </summary>
        private double _Left;
        private double _Right;
        private double _Top;
        private double _Bottom;

        /// <summary>
        /// 初始化 Margins 的新实例
        /// </summary>
        public Margins(double left, double right, double top, double bottom)
        {
            _Left = left;
            _Right = right;
            _Top = top;
            _Bottom = bottom;
        }

        /// <summary>
        /// 获取左边距
        /// </summary>
        public double Left
        {
            get { return _Left; }
        }

        /// <summary>
        /// 获取右边距
        /// </summary>
        public double Right
        {
            get { return _Right; }
        }

        /// <summary>
        /// 获取上边距
        /// </summary>
        public double Top
        {
            get { return _Top; }
        }

        /// <summary>
        /// 获取下边距
        /// </summary>
        public double Bottom
        {
            get { return _Bottom; }
        }

        /// <summary>
        /// Exact double comparison of all four sides; a NaN side makes a value unequal to itself.
        /// </summary>
        public static bool operator ==(Margins a, Margins b)
        {
            return a._Left == b._Left && a._Right == b._Right && a._Top == b._Top && a._Bottom == b._Bottom;
        }

        public static bool operator !=(Margins a, Margins b)
        {
            return !(a == b);
        }
    }
}
