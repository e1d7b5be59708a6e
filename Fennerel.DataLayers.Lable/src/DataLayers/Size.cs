using System;
using System.Reflection;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 保存的尺寸
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public struct Size
    {
        /// <summary>
        /// Fixed at construction; nothing stops a negative or NaN width or height, and
        /// default(Size) is zero by zero.
        /// </summary>
        private double _Width;
        private double _Height;

        /// <summary>
        /// 初始化 Size 的新实例
        /// </summary>
        public Size(double width, double height)
        {
            _Width = width;
            _Height = height;
        }

        /// <summary>
        /// 获取宽度
        /// </summary>
        public double Width
        {
            get { return _Width; }
        }

        /// <summary>
        /// 获取高度
        /// </summary>
        public double Height
        {
            get { return _Height; }
        }

        /// <summary>
        /// Both dimensions are compared exactly as doubles.
        /// </summary>
        public static bool operator ==(Size a, Size b)
        {
            return a._Width == b._Width && a._Height == b._Height;
        }

        public static bool operator !=(Size a, Size b)
        {
            return !(a == b);
        }
    }
}
