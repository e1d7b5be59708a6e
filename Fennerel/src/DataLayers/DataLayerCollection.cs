using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Fennerel.Properties;
using Fennerel.Undo;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 数据层集合：保存到文件中的列表，报告自身的变化并为其产生单元撤消，
    /// 同时转发其中数据层产生的单元撤消
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public class DataLayerCollection<T> : IList<T>, IUnitUndoSource
    {
        /// <summary>
        /// 内部儿子集合
        /// </summary>
        private List<T> _Children;

        /// <summary>
        /// 创建新的DataLayerCollection实例
        /// </summary>
        public DataLayerCollection()
        {
            _Children = new List<T>();
        }
        /// <summary>
        /// 创建含有指定个数默认值的DataLayerCollection实例
        /// </summary>
        /// <param name="count">默认值的个数</param>
        public DataLayerCollection(int count)
        {
            _Children = new List<T>(new T[count]);
        }

        #region 事件
        /// <summary>
        /// 当添加了儿子后发生
        /// </summary>
        [field:NonSerialized]
        public event EventHandler<AddObjectEventArgs<T>> Added;
        /// <summary>
        /// 当插入了儿子后发生
        /// </summary>
        [field:NonSerialized]
        public event EventHandler<InsertObjectEventArgs<T>> Inserted;
        /// <summary>
        /// 当移除了儿子后发生
        /// </summary>
        [field:NonSerialized]
        public event EventHandler<InsertObjectEventArgs<T>> Removed;
        /// <summary>
        /// 当对儿子执行索引操作导致替换时发生
        /// </summary>
        [field:NonSerialized]
        public event EventHandler<IndexeEventArgs<T>> IndexedReplaced;
        /// <summary>
        /// 当产生一个单元撤消时发生（包括转发儿子的单元撤消）
        /// </summary>
        [field:NonSerialized]
        public event EventHandler<UnitUndoEventArgs> BringUnitUndo;

        protected virtual void OnAdded(AddObjectEventArgs<T> e)
        {
            if (this.Added != null)
                this.Added(this, e);
        }
        protected virtual void OnInserted(InsertObjectEventArgs<T> e)
        {
            if (this.Inserted != null)
                this.Inserted(this, e);
        }
        protected virtual void OnRemoved(InsertObjectEventArgs<T> e)
        {
            if (this.Removed != null)
                this.Removed(this, e);
        }
        protected virtual void OnIndexedReplaced(IndexeEventArgs<T> e)
        {
            if (this.IndexedReplaced != null)
                this.IndexedReplaced(this, e);
        }
        protected virtual void OnBringUnitUndo(UnitUndoEventArgs e)
        {
            if (this.BringUnitUndo != null)
                this.BringUnitUndo(this, e);
        }
        #endregion

        #region 修改集合
        /// <summary>
        /// 添加一个儿子
        /// </summary>
        public void Add(T item)
        {
            // Index is taken before the add, so it is the slot the item lands in: with 3 children
            // the undo removes index 3.
            UnitUndo undo = new UnitUndo(UndoKind.RemoveAt, UndoKind.Add, item, _Children.Count, Resources.DataLayerCollection_AddChild);
            undo.RemoveAt = new RemoveAt(this.undo_RemoveAt);
            undo.Add = new Add(this.undo_Add);
            // The change goes through the same proxy used for redo, and the unit is reported only
            // after the change is made.
            this.undo_Add(item);
            this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
        }
        /// <summary>
        /// 在指定位置插入一个儿子
        /// </summary>
        public void Insert(int index, T item)
        {
            UnitUndo undo = new UnitUndo(UndoKind.RemoveAt, UndoKind.Insert, item, index, Resources.DataLayerCollection_InsertChild);
            undo.RemoveAt = new RemoveAt(this.undo_RemoveAt);
            undo.Insert = new Insert(this.undo_Insert);
            this.undo_Insert(index, item);
            this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
        }
        /// <summary>
        /// 移除一个儿子
        /// </summary>
        /// <returns>如果移除成功，则返回真，否则返回假</returns>
        public bool Remove(T item)
        {
            // Only the first equal child is removed; a missing item returns false and records no
            // undo.
            int index = _Children.IndexOf(item);
            if (index < 0)
                return false;
            this.RemoveAt(index);
            return true;
        }
        /// <summary>
        /// 移除指定位置的儿子
        /// </summary>
        public void RemoveAt(int index)
        {
            // The item is captured before removal so undo can put it back at the same index; a bad
            // index throws here before anything changes.
            UnitUndo undo = new UnitUndo(UndoKind.Insert, UndoKind.RemoveAt, _Children[index], index, Resources.DataLayerCollection_RemoveChild);
            undo.Insert = new Insert(this.undo_Insert);
            undo.RemoveAt = new RemoveAt(this.undo_RemoveAt);
            this.undo_RemoveAt(index);
            this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
        }
        /// <summary>
        /// 移除所有儿子
        /// </summary>
        public void Clear()
        {
            // Clear raises none of the item events; the one unit swaps the whole content back.
            UnitUndo undo = new UnitUndo(UndoKind.SetValue, UndoKind.SetValue, _Children.ToArray(), -1, Resources.DataLayerCollection_Clear);
            undo.SetValue = new SetValue(this.set_Items);
            // set_Items unhooks every old child before emptying the list.
            this.set_Items(new T[0]);
            this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
        }
        /// <summary>
        /// 获取或设置指定位置上的儿子
        /// </summary>
        public T this[int index]
        {
            get
            {
                return _Children[index];
            }
            set
            {
                // Assigning an equal value records no undo and raises no event.
                if (!object.Equals(_Children[index], value))
                {
                    // The replaced child is stored; set_Item hands back the child it replaces.
                    UnitUndo undo = new UnitUndo(UndoKind.SetOneArray, UndoKind.SetOneArray, _Children[index], index, Resources.DataLayerCollection_SetItem);
                    undo.SetOneArray = new SetOneArray(this.set_Item);
                    this.set_Item(index, value);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(undo));
                }
            }
        }
        /// <summary>
        /// 获取或设置儿子的个数；设置时在末尾补上默认值或截去多余的儿子，不产生事件和撤消
        /// </summary>
        public int Count
        {
            get
            {
                return _Children.Count;
            }
            set
            {
                // Each child cut off is unhooked first so it stops forwarding its undo units;
                // children appended when growing are default values and are not hooked.
                while (_Children.Count > value)
                {
                    this.Unhook(_Children[_Children.Count - 1]);
                    _Children.RemoveAt(_Children.Count - 1);
                }
                while (_Children.Count < value)
                    _Children.Add(default(T));
            }
        }
        #endregion

        #region 撤消与恢复的代理：执行变化并产生事件，但不产生单元撤消
        /// <summary>
        /// The proxies change the list and raise item events but never build a unit undo, so
        /// replaying one records nothing new.
        /// </summary>
        private void undo_Add(object value)
        {
            T item = (T)value;
            _Children.Add(item);
            this.Hook(item);
            this.OnAdded(new AddObjectEventArgs<T>(item));
        }
        private void undo_Insert(int index, object value)
        {
            T item = (T)value;
            _Children.Insert(index, item);
            this.Hook(item);
            this.OnInserted(new InsertObjectEventArgs<T>(index, item));
        }
        private void undo_RemoveAt(int index)
        {
            T item = _Children[index];
            _Children.RemoveAt(index);
            this.Unhook(item);
            this.OnRemoved(new InsertObjectEventArgs<T>(index, item));
        }
        private object set_Item(int index, object value)
        {
            T old = _Children[index];
            T item = (T)value;
            // Event arguments are built before the swap; the old child is unhooked before the new
            // one is stored and hooked.
            IndexeEventArgs<T> iea = new IndexeEventArgs<T>("Item", old, item, index);
            this.Unhook(old);
            _Children[index] = item;
            this.Hook(item);
            this.OnIndexedReplaced(iea);
            return old;
        }
        /// <summary>
        /// Expects a T[]; returns the previous content as an array, which the Clear unit keeps.
        /// </summary>
        private object set_Items(object value)
        {
            T[] old = _Children.ToArray();
            foreach (T item in old)
                this.Unhook(item);
            _Children.Clear();
            _Children.AddRange((T[])value);
            foreach (T item in _Children)
                this.Hook(item);
            return old;
        }
        #endregion

        #region 转发儿子的单元撤消
        /// <summary>
        /// Only children implementing IUnitUndoSource are subscribed; null and other children are
        /// skipped. The same child added twice is subscribed twice and forwards each unit twice.
        /// </summary>
        private void Hook(T item)
        {
            IUnitUndoSource source = item as IUnitUndoSource;
            if (source != null)
                source.BringUnitUndo += new EventHandler<UnitUndoEventArgs>(this.Item_BringUnitUndo);
        }
        private void Unhook(T item)
        {
            IUnitUndoSource source = item as IUnitUndoSource;
            if (source != null)
                source.BringUnitUndo -= new EventHandler<UnitUndoEventArgs>(this.Item_BringUnitUndo);
        }
        /// <summary>
        /// The child's arguments are passed on unchanged, with the collection as sender.
        /// </summary>
        private void Item_BringUnitUndo(object sender, UnitUndoEventArgs e)
        {
            this.OnBringUnitUndo(e);
        }
        /// <summary>
        /// 反序列化不恢复事件的订阅，在此重新转发儿子的单元撤消
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            foreach (T item in _Children)
                this.Hook(item);
        }
        #endregion

        #region 查询
        /// <summary>
        /// 获得集合内是不是包含了指定的儿子
        /// </summary>
        public bool Contains(T item)
        {
            return _Children.Contains(item);
        }
        /// <summary>
        /// 获取指定儿子的索引位置
        /// </summary>
        public int IndexOf(T item)
        {
            return _Children.IndexOf(item);
        }
        /// <summary>
        /// 将儿子复制到数组中
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
            _Children.CopyTo(array, arrayIndex);
        }
        /// <summary>
        /// 获取集合是否只读
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// 获得用于遍历集合的枚举器
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return _Children.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _Children.GetEnumerator();
        }
        #endregion
    }
}
