using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Fennerel.Undo;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 数据层：保存到文件中的一个元素或整个标签。报告属性的替换，为每个变化产生单元撤消，
    /// 并把一次编辑的单元撤消组成一个撤消信息
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public abstract class DataLayer : IDataLayer, IUnitUndoSource
    {
        /// <summary>
        /// Saved: the constructors that set them do not run when a file is loaded.
        /// </summary>
        private string _ID;
        private string _Name;
        /// <summary>
        /// The group opened by HandUndoBegin and how many Begin calls are still open; not saved.
        /// </summary>
        [NonSerialized]
        private UndoInfo _UndoInfo;
        [NonSerialized]
        private int _UndoLevel;

        /// <summary>
        /// 初始化 DataLayer 类的新实例
        /// </summary>
        protected DataLayer()
        {
        }

        /// <summary>
        /// 获取或设置数据层的标识，指出对应的工作层类型
        /// </summary>
        public string ID
        {
            get { return _ID; }
            set { _ID = value; }
        }
        /// <summary>
        /// 获取或设置数据层的名称
        /// </summary>
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        #region 事件
        /// <summary>
        /// 当属性被替换时发生
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<PropertyReplaceEventArgs> PropertyReplaced;
        /// <summary>
        /// 当产生一个单元撤消时发生（包括转发子集合的单元撤消）
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<UnitUndoEventArgs> BringUnitUndo;
        /// <summary>
        /// 当完成一步可撤消的编辑时发生
        /// </summary>
        [field: NonSerialized]
        public event EventHandler<UndoEventArgs> BringUndo;
        /// <summary>
        /// 当数据层将要被序列化时发生，工作层在此把自身的状态写入数据层
        /// </summary>
        [field: NonSerialized]
        public event EventHandler DataSerializing;

        protected void OnPropertyReplaced(PropertyReplaceEventArgs e)
        {
            if (this.PropertyReplaced != null)
                this.PropertyReplaced(this, e);
        }

        /// <summary>
        /// 产生一个单元撤消：撤消组打开时加入该组；否则自成一步撤消（附带的单元撤消除外），并向上转发
        /// </summary>
        protected void OnBringUnitUndo(UnitUndoEventArgs e)
        {
            // A child layer hands up a closed group as one unit whose value is the group: its
            // units join the open group here, or the group is one step.
            UndoInfo info = e.UnitUndo.Value as UndoInfo;
            if (_UndoInfo != null)
            {
                if (info == null)
                    _UndoInfo.Undos.Add(e.UnitUndo);
                else
                    foreach (UnitUndo u in info.Undos)
                        _UndoInfo.Undos.Add(u);
                return;
            }
            if (info == null && !e.UnitUndo.Accessary)
            {
                info = new UndoInfo(e.UnitUndo.Message);
                info.Undos.Add(e.UnitUndo);
            }
            if (info != null)
                this.OnBringUndo(new UndoEventArgs(info));
            if (this.BringUnitUndo != null)
                this.BringUnitUndo(this, e);
        }

        private void OnBringUndo(UndoEventArgs e)
        {
            if (this.BringUndo != null)
                this.BringUndo(this, e);
        }

        [OnSerializing]
        private void OnSerializing(StreamingContext context)
        {
            if (this.DataSerializing != null)
                this.DataSerializing(this, EventArgs.Empty);
        }
        #endregion

        #region 撤消
        /// <summary>
        /// 转发子集合产生的单元撤消；加载后需再次调用
        /// </summary>
        /// <param name="child">子集合</param>
        protected void AddChildUndo(IUnitUndoSource child)
        {
            child.BringUnitUndo += new EventHandler<UnitUndoEventArgs>(this.Child_BringUnitUndo);
        }

        private void Child_BringUnitUndo(object sender, UnitUndoEventArgs e)
        {
            this.OnBringUnitUndo(e);
        }

        /// <summary>
        /// 开始一个撤消组：到对应的 HandUndoEnd 为止的单元撤消组成一步撤消，嵌套的组计入最外层的组
        /// </summary>
        /// <param name="info">操作信息，其代码为撤消的信息</param>
        public void HandUndoBegin(OperateInfo info)
        {
            if (_UndoLevel == 0)
                _UndoInfo = new UndoInfo(info.Code);
            _UndoLevel++;
        }

        /// <summary>
        /// 结束一个撤消组：最外层的组结束时，若含有单元撤消则作为一步撤消发出
        /// </summary>
        /// <param name="info">操作信息</param>
        public void HandUndoEnd(OperateInfo info)
        {
            if (_UndoLevel == 0)
                return;
            _UndoLevel--;
            if (_UndoLevel > 0)
                return;
            UndoInfo undo_info = _UndoInfo;
            _UndoInfo = null;
            if (undo_info.Undos.Count == 0)
                return;
            this.OnBringUndo(new UndoEventArgs(undo_info));
            // Handed up as one unit holding the group, so a parent layer keeps it as one step.
            if (this.BringUnitUndo != null)
                this.BringUnitUndo(this, new UnitUndoEventArgs(new UnitUndo(UndoKind.SetValue, UndoKind.SetValue, undo_info, -1, undo_info.Message)));
        }
        #endregion

        /// <summary>
        /// 通过序列化创建数据层的深层副本
        /// </summary>
        public virtual object Clone()
        {
            MemoryStream stream = new MemoryStream();
            BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));
            formatter.Serialize(stream, this);
            stream.Seek(0, SeekOrigin.Begin);
            return formatter.Deserialize(stream);
        }
    }
}
