using System;
using System.Reflection;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 保存的向量（元素平行四边形的边）
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public struct Vector
    {
        /// <summary>
        /// Fixed at construction; default(Vector) has both components at zero.
        /// </summary>
        private double _X;
        private double _Y;

        /// <summary>
        /// 初始化 Vector 的新实例
        /// </summary>
        public Vector(double x, double y)
        {
            _X = x;
            _Y = y;
        }

        /// <summary>
        /// 获取横向分量
        /// </summary>
        public double X
        {
            get { return _X; }
        }

        /// <summary>
        /// 获取纵向分量
        /// </summary>
        public double Y
        {
            get { return _Y; }
        }

        /// <summary>
        /// Exact component comparison, so a vector and its negation are different, as are two
        /// vectors equal only in length.
        /// </summary>
        public static bool operator ==(Vector a, Vector b)
        {
            return a._X == b._X && a._Y == b._Y;
        }

        public static bool operator !=(Vector a, Vector b)
        {
            return !(a == b);
        }
    }
}
