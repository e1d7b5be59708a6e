using System;
using System.Reflection;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 保存的点
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public struct Point
    {
        /// <summary>
        /// Fixed at construction; default(Point) has X and Y at zero.
        /// </summary>
        private double _X;
        private double _Y;

        /// <summary>
        /// 初始化 Point 的新实例
        /// </summary>
        public Point(double x, double y)
        {
            _X = x;
            _Y = y;
        }

        /// <summary>
        /// 获取横坐标
        /// </summary>
        public double X
        {
            get { return _X; }
        }

        /// <summary>
        /// 获取纵坐标
        /// </summary>
        public double Y
        {
            get { return _Y; }
        }

        /// <summary>
        /// Exact comparison, so points that differ only by a rounding error count as different.
        /// </summary>
        public static bool operator ==(Point a, Point b)
        {
            return a._X == b._X && a._Y == b._Y;
        }

        public static bool operator !=(Point a, Point b)
        {
            return !(a == b);
        }
    }
}
