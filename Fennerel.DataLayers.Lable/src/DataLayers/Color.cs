using System;
using System.Reflection;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 保存的颜色
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public struct Color
    {
        /// <summary>
        /// Components are ints stored unchecked, so nothing limits them to 0-255; default(Color)
        /// has all four at zero.
        /// </summary>
        private int _A;
        private int _R;
        private int _G;
        private int _B;

        /// <summary>
        /// 初始化 Color 的新实例
        /// </summary>
        public Color(int a, int r, int g, int b)
        {
            _A = a;
            _R = r;
            _G = g;
            _B = b;
        }

        /// <summary>
        /// 获取透明度分量
        /// </summary>
        public int A
        {
            get { return _A; }
        }

        /// <summary>
        /// 获取红色分量
        /// </summary>
        public int R
        {
            get { return _R; }
        }

        /// <summary>
        /// 获取绿色分量
        /// </summary>
        public int G
        {
            get { return _G; }
        }

        /// <summary>
        /// 获取蓝色分量
        /// </summary>
        public int B
        {
            get { return _B; }
        }

        /// <summary>
        /// Equal only when alpha and all three colour components match.
        /// </summary>
        public static bool operator ==(Color a, Color b)
        {
            return a._A == b._A && a._R == b._R && a._G == b._G && a._B == b._B;
        }

        public static bool operator !=(Color a, Color b)
        {
            return !(a == b);
        }
    }
}
