using System.Collections.Generic;
using Fennerel.DataLayers;
using System.Collections.ObjectModel;
using System;
using System.Collections;
using System.Reflection;
namespace Fennerel.WorkLayers
{
	/// <summary>
	/// 工作层集合
	/// </summary>
	[Obfuscation(Exclude=true)]
	public class WorkLayerCollection<TW> : IList, IList<TW>
	{
		/// <summary>
		/// 指示当前集合是不是只读的
		/// </summary>
		private bool _IsReadOnly = true;

		/// <summary>
		/// 内部儿子集合
		/// </summary>
		private IList<TW> _Children;

		/// <summary>
		/// 创建新的WorkLayerCollection实例
		/// </summary>
		public WorkLayerCollection()
		{
			_Children = new Collection<TW>();
		}
		/// <summary>
		/// 创建新的WorkLayerCollection实例
		/// </summary>
		/// <param name="ilist">初始的儿子工作层集合</param>
		public WorkLayerCollection(IList<TW> ilist)
		{
			// The given list is stored as is, not copied. Edits made directly to it are shared
			// with this collection and raise none of its events.
			_Children = ilist;
		}
		/// <summary>
		/// 向当前工作层集合的儿子集合添加一个工作层
		/// </summary>
		/// <param name="work">欲添加的工作层</param>
		public void Add(TW work)
		{
			AddObjectEventArgs<TW> oaea = new AddObjectEventArgs<TW>(work);
			this.OnAdding(oaea);
			// The item stored is whatever the event args' Object holds after the Adding handlers
			// have run, not necessarily the original argument. Added and AddedChild receive that
			// same args instance.
			this.Children.Add(oaea.Object);
			this.OnAdded(oaea);
			this.OnAddedChild(oaea);
		}
		/// <summary>
		/// 添加儿子一个工作层
		/// </summary>
		/// <param name="work">欲添加的工作层</param>
		public void AddChild(TW work)
		{
			// The Child variants skip the before/after pair and raise only the AddedChild event.
			this.Children.Add(work);
			this.OnAddedChild(new AddObjectEventArgs<TW>(work));
		}
		/// <summary>
		/// 从当前工作层集合的儿子集合中移除一个工作层
		/// </summary>
		/// <param name="work">欲移除的工作层</param>
		/// <returns>如果移除成功，则返回真，否则返回假</returns>
		public bool Remove(TW work)
		{
			// An item that is not present returns false with no events raised.
			if (!this.Children.Contains(work))
				return false;
			// IndexOf returns the first match, so when duplicates exist the reported index is that
			// of the earliest equal item.
			InsertObjectEventArgs<TW> ioea = new InsertObjectEventArgs<TW>(this.Children.IndexOf(work), work);
			this.OnRemoving(ioea);
			// This removes ioea.Object rather than the original argument. The index in the args
			// was taken before Removing ran, so it refers to the first occurrence of the original
			// item.
			bool flag = this.Children.Remove(ioea.Object);
			this.OnRemoved(ioea);
			this.OnRemovedChild(ioea);
			return flag;
		}
		/// <summary>
		/// 从当前工作层集合的儿子集合中移除一个工作层
		/// </summary>
		/// <param name="work">欲移除的工作层</param>
		/// <returns>如果移除成功，则返回真，否则返回假</returns>
		public bool RemoveChild(TW work)
		{
			// A null item is rejected here before Contains or IndexOf are consulted.
			if (work == null || !this.Children.Contains(work))
				return false;
			InsertObjectEventArgs<TW> ioea = new InsertObjectEventArgs<TW>(
				this.Children.IndexOf(work), work);
			bool flag = this.Children.Remove(work);
			// RemovedChild is raised only when the inner list reports that it actually removed the
			// item.
			if (flag)
				this.OnRemovedChild(ioea);
			return flag;
		}
		/// <summary>
		/// 从当前工作层集合的儿子集合中移除指定索引的工作层
		/// </summary>
		/// <param name="index">欲移除的工作层的索引位置</param>
		public void RemoveAt(int index)
		{
			// An index at or beyond Count returns silently, and no event is raised.
			if (this.Children.Count <= index)
				return;
			// The item is read before removal so the args still carry it after it has left the
			// list.
			InsertObjectEventArgs<TW> ioea = new InsertObjectEventArgs<TW>(index, this.Children[index]);
			this.OnRemoving(ioea);
			this.Children.RemoveAt(index);
			this.OnRemoved(ioea);
			this.OnRemovedChild(ioea);
		}
		/// <summary>
		/// 从儿子集合中移除指定索引的工作层
		/// </summary>
		/// <param name="index">欲移除的工作层的索引位置</param>
		public void RemoveChildAt(int index)
		{
			// An index at or beyond Count returns silently, and only RemovedChild is raised
			// otherwise.
			if (this.Children.Count <= index)
				return;
			InsertObjectEventArgs<TW> ioea = new InsertObjectEventArgs<TW>(index, this.Children[index]);
			this.Children.RemoveAt(index);
			this.OnRemovedChild(ioea);
		}
		/// <summary>
		/// 向当前工作层集合的儿子集合的指定索引位置添加的一个工作层
		/// </summary>
		/// <param name="index">欲添加的工作层的索引位置</param>
		/// <param name="work">欲添加的工作层</param>
		public void Insert(int index, TW work)
		{
			// The inserted item is ioea.Object, so an Inserting handler's changes to the args
			// decide what gets stored.
			InsertObjectEventArgs<TW> ioea = new InsertObjectEventArgs<TW>(index, work);
			this.OnInserting(ioea);
			this.Children.Insert(index, ioea.Object);
			this.OnInserted(ioea);
			this.OnInsertedChild(ioea);
		}
		/// <summary>
		/// 向当前工作层集合的儿子集合的指定索引位置添加的一个工作层
		/// </summary>
		/// <param name="index">欲添加的工作层的索引位置</param>
		/// <param name="work">欲添加的工作层</param>
		public void InsertChild(int index, TW work)
		{
			// Only InsertedChild is raised here. Inserting and Inserted are never raised.
			this.Children.Insert(index, work);
			this.OnInsertedChild(new InsertObjectEventArgs<TW>(index, work));
		}
		/// <summary>
		/// 测试当前工作层层集合内是不是包含指定的数据层
		/// </summary>
		/// <param name="data">欲测试的数据层</param>
		/// <returns>如果当前内部工作层包含了指定的数据层，则返回真，否则返回假</returns>
		public bool ContainDataLayer(IDataLayer data)
		{
			foreach (TW wlt in this.Children)
			{
				// The cast goes through object because TW has no constraint. Items that are not
				// IWorkLayer are skipped.
				IWorkLayer wl = (object)wlt as IWorkLayer;
				// This is a reference comparison of the data layer instances. A null data argument
				// matches any work layer whose DataLayer is null.
				if (wl != null && (object)wl.DataLayer == (object)data)
					return true;
			}
			// An empty collection always returns false.
			return false;
		}
		/// <summary>
		/// 当加入儿子工作层前发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler<AddObjectEventArgs<TW>> Adding;
		/// <summary>
		/// 当加入儿子工作层后发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler<AddObjectEventArgs<TW>> Added;
		/// <summary>
		/// 当添加的儿子工作层成功后发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler<AddObjectEventArgs<TW>> AddedChild;
		/// <summary>
		/// 当移除儿子工作层时发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler<InsertObjectEventArgs<TW>> Removing;
		/// <summary>
		/// 当移除了儿子工作层时发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler<InsertObjectEventArgs<TW>> Removed;
		/// <summary>
		/// 当插入新的儿子工作层前发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler<InsertObjectEventArgs<TW>> Inserting;
		/// <summary>
		/// 当插入了新的儿子工作层后发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler<InsertObjectEventArgs<TW>> Inserted;
		/// <summary>
		/// 当成功移除了儿子工作层后发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler<InsertObjectEventArgs<TW>> RemovedChild;
		/// <summary>
		/// 当成功插入了儿子工作层后发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler<InsertObjectEventArgs<TW>> InsertedChild;
		/// <summary>
		/// 添加新的工作时
		/// </summary>
		/// <param name="e">组织事件的数据</param>
		protected virtual void OnAdding(AddObjectEventArgs<TW> e)
		{
			// Raising an event with no subscribers would throw, so each raiser checks for null
			// first.
			if (this.Adding != null)
				this.Adding(this, e);
		}
		/// <summary>
		/// 添加新的工作后
		/// </summary>
		/// <param name="e">组织事件的数据</param>
		protected virtual void OnAdded(AddObjectEventArgs<TW> e)
		{
			if (this.Added != null)
				this.Added(this, e);
		}
		/// <summary>
		/// 添加儿子成功后
		/// </summary>
		/// <param name="e">组织事件的数据</param>
		protected virtual void OnAddedChild(AddObjectEventArgs<TW> e)
		{
			if (this.AddedChild != null)
				this.AddedChild(this, e);
		}
		/// <summary>
		/// 清除工作时
		/// </summary>
		/// <param name="e">组织事件的数据</param>
		protected virtual void OnClearing(EventArgs e)
		{
			if (this.Clearing != null)
				this.Clearing(this, e);
		}
		/// <summary>
		/// 清除工作后
		/// </summary>
		/// <param name="e">组织事件的数据</param>
		protected virtual void OnCleared(EventArgs e)
		{
			if (this.Cleared != null)
				this.Cleared(this, e);
		}
		/// <summary>
		/// 清除儿子工作层之后
		/// </summary>
		/// <param name="e">组织事件的数据</param>
		protected virtual void OnClearedChildren(EventArgs e)
		{
			if (this.ClearedChildren != null)
				this.ClearedChildren(this, e);
		}
		/// <summary>
		/// 当插入工作层前发生
		/// </summary>
		/// <param name="e">组织事件的数据</param>
		protected virtual void OnInserting(InsertObjectEventArgs<TW> e)
		{
			if (this.Inserting != null)
				this.Inserting(this, e);
		}
		/// <summary>
		/// 当插入工作层后发生
		/// </summary>
		/// <param name="e">组织事件的数据</param>
		protected virtual void OnInserted(InsertObjectEventArgs<TW> e)
		{
			if (this.Inserted != null)
				this.Inserted(this, e);
		}
		/// <summary>
		/// 当移除工作层前发生
		/// </summary>
		/// <param name="e">组织事件的数据</param>
		protected virtual void OnRemoving(InsertObjectEventArgs<TW> e)
		{
			if (this.Removing != null)
				this.Removing(this, e);
		}
		/// <summary>
		/// 当移除了工作层后发生
		/// </summary>
		/// <param name="e">组织事件的数据</param>
		protected virtual void OnRemoved(InsertObjectEventArgs<TW> e)
		{
			if (this.Removed != null)
				this.Removed(this, e);
		}
		/// <summary>
		/// 当插入了儿子后发生
		/// </summary>
		/// <param name="e">数据</param>
		protected virtual void OnInsertedChild(InsertObjectEventArgs<TW> e)
		{
			if (this.InsertedChild != null)
				this.InsertedChild(this, e);
		}
		/// <summary>
		/// 当儿子成功移除后发生
		/// </summary>
		/// <param name="e">数据</param>
		protected virtual void OnRemovedChild(InsertObjectEventArgs<TW> e)
		{
			if (this.RemovedChild != null)
				this.RemovedChild(this, e);
		}
		#region 访问儿子的工作
		/// <summary>
		/// 获取或设置指定位置上的工作
		/// </summary>
		/// <param name="index">欲访问的位置</param>
		/// <returns>指定位置上的工作</returns>
		public TW this[int index]
		{
			get
			{
				return this.Children[index];
			}
			set
			{
				// Assigning a value that object.Equals treats as equal to the current one changes
				// nothing and raises no event.
				if (!object.Equals(this.Children[index], value))
				{
					// The args are built before the assignment so that they capture the old item
					// alongside the new one.
					IndexeEventArgs<TW> iea = new IndexeEventArgs<TW>("Item", 
						this.Children[index], value, index);
					this.Children[index] = value;
					this.OnIndexedReplaced(iea);
				}
			}
		}
		/// <summary>
		/// 当对儿子执行索引操作导致替换时发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler<IndexeEventArgs<TW>> IndexedReplaced;
		/// <summary>
		/// 当对儿子执行索引操作导致替换时发生
		/// </summary>
		/// <param name="e">组织事件的数据</param>
		protected virtual void OnIndexedReplaced(IndexeEventArgs<TW> e)
		{
			if (this.IndexedReplaced != null)
				this.IndexedReplaced(this, e);
		}
		/// <summary>
		/// 对当前工作层集合的儿子集合执行索引操作
		/// </summary>
		/// <param name="index">欲执行索引操作的位置</param>
		/// <param name="value">目标工作层</param>
		/// <returns>成功进行索引操作前原位置的工作</returns>
		private object set_Item(int index, object value)
		{
			if (value is TW && object.Equals(this.Children[index], value))
			{
				TW twt = (TW)value;
				TW twtOld = this.Children[index];
				IndexeEventArgs<TW> iea = new IndexeEventArgs<TW>("Item",
					this.Children[index], twt, index);
				this.Children[index] = twt;
				this.OnIndexedReplaced(iea);
				return twtOld;
			}
			return null;
		}
		#endregion
		/// <summary>
		/// 获得当前工作层集合内是不是包含了指定的工作层
		/// </summary>
		/// <param name="work">欲测试的工作层</param>
		/// <returns>如果包含了，则返回真，否则返回假</returns>
		public bool Contains(TW work)
		{
			return this.Children.Contains(work);
		}
		/// <summary>
		/// 获得内部儿子集合
		/// </summary>
		public IList<TW> Children
		{
			get
			{
				return this._Children;
			}
		}

		#region 清除儿子
		/// <summary>
		/// 移除当前工作层集合内的所有工作
		/// </summary>
		public void Clear()
		{
			// The order is Clearing, then the inner clear, then Cleared, then ClearedChildren.
			// Handlers of Clearing still see the old items.
			this.OnClearing(EventArgs.Empty);
			this.Children.Clear();
			this.OnCleared(EventArgs.Empty);
			this.OnClearedChildren(EventArgs.Empty);
		}
		/// <summary>
		/// 清除当前工作层集合内的所有子工作
		/// </summary>
		public void ClearChildren()
		{
			// Only ClearedChildren is raised. Clearing and Cleared are skipped.
			this.Children.Clear();
			this.OnClearedChildren(EventArgs.Empty);
		}
		/// <summary>
		/// 移除工作前发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler Clearing;
		/// <summary>
		/// 当移除了当前工作层集合内的所有工作后发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler Cleared;
		/// <summary>
		/// 当移除了儿子工作层后发生
		/// </summary>
		[field:NonSerialized]
		public event EventHandler ClearedChildren;
		#endregion
		#region 实现接口
		#region ICollection<T> 成员
		/// <summary>
		/// 当前只读实例
		/// </summary>
		public bool IsReadOnly
		{
			get
			{
				return this._IsReadOnly;
			}
			set
			{
				// This flag is stored and reported only. The Add, Insert and Remove methods here
				// never consult it.
				this._IsReadOnly = value;
			}
		}

		#endregion

		#region IEnumerable<T> 成员
		/// <summary>
		/// 获得用于遍历当前实例的枚举器
		/// </summary>
		/// <returns>用于遍历当前实例的枚举器</returns>
		public IEnumerator<TW> GetEnumerator()
		{
			// The enumeration runs over the inner list directly, so changing the collection during
			// a foreach follows that list's rules.
			return this.Children.GetEnumerator();
		}
		#endregion

		#region IEnumerable 成员
		/// <summary>
		/// 获得用于遍历当前实例的枚举器
		/// </summary>
		/// <returns>用于遍历当前实例的枚举器</returns>
		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.Children.GetEnumerator();
		}
		#endregion

		#region ICollection<T> 成员
		/// <summary>
		/// 获得儿子集合中的工作数
		/// </summary>
		public int Count
		{
			get
			{
				return this.Children.Count;
			}
		}

		#endregion

		#region IList<T> 成员
		/// <summary>
		/// 获取指定的工作层在当前工作层集合内儿子的集合中的工作层的索引位置
		/// </summary>
		/// <param name="work">欲获取索引的工作层</param>
		/// <returns>获取指定的工作层在当前工作层集合内儿子的集合中的工作层的索引位置</returns>
		public int IndexOf(TW work)
		{
			return this.Children.IndexOf(work);
		}

		#endregion

		#region ICollection<T> 成员
		/// <summary>
		/// 将当前工作层集合的儿子集合复制到指定的工作层数组中
		/// </summary>
		/// <param name="array">欲复制到的工作层数组</param>
		/// <param name="arrayIndex">开始复制的索引位置</param>
		public void CopyTo(TW[] array, int arrayIndex)
		{
			this.Children.CopyTo(array, arrayIndex);
		}

		#endregion
		#region ICollection 成员
		/// <summary>
		/// 将当前工作层集合的儿子集合复制到指定的非类型Array数组中
		/// </summary>
		/// <param name="array">欲复制到的非类型Array数组中</param>
		/// <param name="index">开始复制的索引位置</param>
		public void CopyTo(Array array, int index)
		{
			((System.Collections.ICollection)this.Children).CopyTo(array, index);
		}
		/// <summary>
		/// 获得一个值，该值指示当前工作层集合是不是同步的
		/// </summary>
		public bool IsSynchronized
		{
			get
			{
				return false; ;
			}
		}
		/// <summary>
		/// 获得一个值，该值包含当前工作层集合实例的同步对象
		/// </summary>
		public object SyncRoot
		{
			get
			{
				// The inner list itself serves as the lock object, so locks taken here are shared
				// with any other holder of that list.
				return this.Children;
			}
		}

		#endregion
		#region IList 成员

		int IList.Add(object value)
		{
			if (value is TW)
			{
				this.Add((TW)value);
				// The new position is taken as Count - 1 because Add appends to the end of the
				// inner list.
				return this.Count - 1;
			}
			// A value that is not a TW, including null, is not added, and -1 is returned.
			return -1;
		}

		bool IList.Contains(object value)
		{
			// A null value or one of another type reports false without searching the list.
			return value is TW && this.Contains((TW)value);
		}

		int IList.IndexOf(object value)
		{
			if (value is TW)
				return this.IndexOf((TW)value);
			return -1;
		}

		void IList.Insert(int index, object value)
		{
			// A value that is not a TW is ignored without an exception or an event.
			if (value is TW)
				this.Insert(index, (TW)value);
		}

		/// <summary>
		/// 获得一个值，该值指示当前工作层集合是不是固定大小的
		/// </summary>
		bool IList.IsFixedSize
		{
			get
			{
				return false;
			}
		}

		void IList.Remove(object value)
		{
			// A value that is not a TW is ignored without an exception or an event.
			if (value is TW)
				this.Remove((TW)value);
		}

		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				// A value that is not a TW leaves the slot unchanged.
				if (value is TW)
					this[index] = (TW)value;
			}
		}
		#endregion
		#endregion
	}
}
