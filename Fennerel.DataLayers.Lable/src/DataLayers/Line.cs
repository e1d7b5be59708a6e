using System;
using System.Reflection;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 保存的线条（边框线）
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public struct Line
    {
        /// <summary>
        /// Line is a mutable struct: changing Color, Width or Type on a copy, such as one read from
        /// another property, leaves the original unchanged.
        /// </summary>
        private Color _Color;
        private double _Width;
        private int _Type;

        /// <summary>
        /// 获取或设置线条颜色
        /// </summary>
        public Color Color
        {
            get { return _Color; }
            set { _Color = value; }
        }
        /// <summary>
        /// 获取或设置线条宽度
        /// </summary>
        public double Width
        {
            get { return _Width; }
            set { _Width = value; }
        }
        /// <summary>
        /// 获取或设置线条类型
        /// </summary>
        public int Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
    }
}
