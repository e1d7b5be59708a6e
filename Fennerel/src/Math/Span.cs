using System;
using System.Collections.Generic;

namespace Fennerel.Math
{
    /// <summary>
    /// 表示一个区间；默认值为空区间
    /// </summary>
    /// <typeparam name="T">端点的类型</typeparam>
    [Serializable]
    public struct Span<T>
    {
        private T _Start;
        private T _End;
        /// <summary>
        /// This flag separates default(Span&lt;T&gt;) from a constructed span with default
        /// endpoints: new Span&lt;int&gt;(0, 0) is not empty.
        /// </summary>
        private bool _HasValue;

        /// <summary>
        /// 初始化 Span 结构的新实例
        /// </summary>
        /// <param name="start">起点</param>
        /// <param name="end">终点</param>
        public Span(T start, T end)
        {
            _Start = start;
            _End = end;
            _HasValue = true;
        }

        /// <summary>
        /// 获取起点
        /// </summary>
        public T Start
        {
            get { return _Start; }
        }
        /// <summary>
        /// 获取终点
        /// </summary>
        public T End
        {
            get { return _End; }
        }
        /// <summary>
        /// 获取是否为空区间（未经构造的默认值）
        /// </summary>
        public bool IsEmpty
        {
            get { return !_HasValue; }
        }

        public static bool operator ==(Span<T> s1, Span<T> s2)
        {
            return s1.Equals(s2);
        }

        public static bool operator !=(Span<T> s1, Span<T> s2)
        {
            return !s1.Equals(s2);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Span<T>))
                return false;
            Span<T> s = (Span<T>)obj;
            // Two empty spans are equal. An empty span never equals a constructed one, even when
            // the endpoints match.
            return _HasValue == s._HasValue
                && EqualityComparer<T>.Default.Equals(_Start, s._Start)
                && EqualityComparer<T>.Default.Equals(_End, s._End);
        }

        public override int GetHashCode()
        {
            // The flag is left out, which is allowed because equal spans have equal endpoints.
            // Empty and (0, 0) share a hash, and so do (1, 2) and (2, 1).
            return EqualityComparer<T>.Default.GetHashCode(_Start) ^ EqualityComparer<T>.Default.GetHashCode(_End);
        }
    }
}
