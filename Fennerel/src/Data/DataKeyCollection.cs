using System;
using System.Collections;
using System.Reflection;
using Fennerel.DataLayers;

namespace Fennerel.Data {
    /// <summary>
    /// 按键查找的数据层集合，可作为列表控件和网格的数据源
    /// </summary>
    /// <typeparam name="T">以字符串为键的对象</typeparam>
    [Serializable, Obfuscation(Exclude = true)]
    public class DataKeyCollection<T> : DataLayerCollection<T>, IList where T : class, IKey<string> {
        /// <summary>
        /// 获取键等于指定键的第一个对象，没有时返回null
        /// </summary>
        public T this[string key] {
            // Linear scan in list order; the first match wins and null entries are skipped, so
            // duplicate keys leave the later items reachable only by index.
            get {
                foreach (T item in this) {
                    if (item != null && item.KeyEquals(key)) return item;
                }
                return null;
            }
        }

        /// <summary>
        /// 判断集合中是否有键等于指定键的对象
        /// </summary>
        public bool ContainsKey(string key) {
            return this[key] != null;
        }

        #region IList 成员
        /// <summary>
        /// A value of another type throws InvalidCastException here. The returned index assumes Add
        /// appends at the end.
        /// </summary>
        int IList.Add(object value) {
            Add((T)value);
            return Count - 1;
        }
        /// <summary>
        /// "as T" turns a value of another type into null, so Contains, IndexOf and Remove look for
        /// null instead of throwing.
        /// </summary>
        bool IList.Contains(object value) {
            return Contains(value as T);
        }
        int IList.IndexOf(object value) {
            return IndexOf(value as T);
        }
        void IList.Insert(int index, object value) {
            Insert(index, (T)value);
        }
        void IList.Remove(object value) {
            Remove(value as T);
        }
        object IList.this[int index] {
            get { return this[index]; }
            set { this[index] = (T)value; }
        }
        bool IList.IsFixedSize {
            get { return false; }
        }
        /// <summary>
        /// Copies in enumeration order starting at index; a too-short array throws from SetValue
        /// partway through.
        /// </summary>
        void ICollection.CopyTo(Array array, int index) {
            foreach (T item in this) array.SetValue(item, index++);
        }
        bool ICollection.IsSynchronized {
            get { return false; }
        }
        object ICollection.SyncRoot {
            get { return this; }
        }
        #endregion
    }
}
