using System;
using System.Reflection;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 保存的文本对齐方式及其空白
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public struct Alignment
    {
        /// <summary>
        /// Fields never change after construction; default(Alignment) has all four at zero.
        /// </summary>
        private int _Horizontal;
        private double _HorizontalBlank;
        private int _Vertical;
        private double _VerticalBlank;

        /// <summary>
        /// 初始化 Alignment 的新实例
        /// </summary>
        public Alignment(int horizontal, double horizontalBlank, int vertical, double verticalBlank)
        {
            // Values are stored as given, with no range check on either alignment or blank.
            _Horizontal = horizontal;
            _HorizontalBlank = horizontalBlank;
            _Vertical = vertical;
            _VerticalBlank = verticalBlank;
        }

        /// <summary>
        /// 获取水平对齐方式
        /// </summary>
        public int Horizontal
        {
            get { return _Horizontal; }
        }

        /// <summary>
        /// 获取水平空白
        /// </summary>
        public double HorizontalBlank
        {
            get { return _HorizontalBlank; }
        }

        /// <summary>
        /// 获取垂直对齐方式
        /// </summary>
        public int Vertical
        {
            get { return _Vertical; }
        }

        /// <summary>
        /// 获取垂直空白
        /// </summary>
        public double VerticalBlank
        {
            get { return _VerticalBlank; }
        }

        /// <summary>
        /// Compares all four fields exactly, blanks as doubles, so blanks that differ only by
        /// rounding count as different and a NaN blank makes a value unequal to itself.
        /// </summary>
        public static bool operator ==(Alignment a, Alignment b)
        {
            return a._Horizontal == b._Horizontal && a._HorizontalBlank == b._HorizontalBlank && a._Vertical == b._Vertical && a._VerticalBlank == b._VerticalBlank;
        }

        public static bool operator !=(Alignment a, Alignment b)
        {
            return !(a == b);
        }
    }
}
