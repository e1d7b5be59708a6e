using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Fennerel.DataLayers;
using Fennerel.Properties;
using Fennerel.Undo;

namespace Fennerel.Documents
{
    /// <summary>
    /// 单数据层文档：文件中保存一个数据层，前面是程序名称和文件版本；
    /// 文档同时保存数据层产生的撤消历史
    /// </summary>
    public class SingleDataLayerDocument : Document
    {
        private IDataLayer _DataLayer;
        private string _SoftName = Application.ProductName;
        private bool _RecordChanged;
        /// <summary>
        /// Steps that can be undone (top = the last edit) and steps that were undone and can be
        /// redone. A new edit clears the redo steps.
        /// </summary>
        private Stack<UndoInfo> _UndoInfos = new Stack<UndoInfo>();
        private Stack<UndoInfo> _RedoInfos = new Stack<UndoInfo>();
        /// <summary>
        /// Set while a step is replayed, so the changes the replay itself causes are not recorded
        /// as new steps.
        /// </summary>
        private bool _Replaying;

        /// <summary>
        /// 初始化 SingleDataLayerDocument 类的新实例
        /// </summary>
        public SingleDataLayerDocument()
        {
        }

        #region 事件
        /// <summary>
        /// 当数据层被替换时发生
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;
        /// <summary>
        /// 当打开文件读出文件版本后发生，取消则停止打开
        /// </summary>
        public event CancelEventHandler VersionLoaded;
        /// <summary>
        /// 当打开文件读出程序名称后发生，取消则停止打开
        /// </summary>
        public event CancelEventHandler SoftNameLoaded;

        protected virtual void OnDataLayerReplaced(ObjectReplaceEventArgs<IDataLayer> e)
        {
            if (this.DataLayerReplaced != null)
                this.DataLayerReplaced(this, e);
        }
        protected virtual void OnVersionLoaded(CancelEventArgs e)
        {
            if (this.VersionLoaded != null)
                this.VersionLoaded(this, e);
        }
        protected virtual void OnSoftNameLoaded(CancelEventArgs e)
        {
            if (this.SoftNameLoaded != null)
                this.SoftNameLoaded(this, e);
        }
        #endregion

        /// <summary>
        /// 获取或设置文档的数据层；替换数据层时清除撤消历史
        /// </summary>
        public IDataLayer DataLayer
        {
            get
            {
                return _DataLayer;
            }
            set
            {
                // Assigning the layer already held does nothing, so the undo history and listeners
                // are left alone.
                if (value != _DataLayer)
                {
                    // The event args are built first so they still hold the old layer.
                    ObjectReplaceEventArgs<IDataLayer> e = new ObjectReplaceEventArgs<IDataLayer>(_DataLayer, value);
                    // Detach the old layer so its later edits stop landing in this document's
                    // history.
                    if (_DataLayer != null)
                        _DataLayer.BringUndo -= new EventHandler<UndoEventArgs>(this.DataLayer_BringUndo);
                    _DataLayer = value;
                    if (_DataLayer != null)
                        _DataLayer.BringUndo += new EventHandler<UndoEventArgs>(this.DataLayer_BringUndo);
                    // The recorded steps belong to the old layer, so both stacks are emptied
                    // before listeners are told about the new one.
                    _UndoInfos.Clear();
                    _RedoInfos.Clear();
                    this.OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// 获取文件中的程序名称（新文档为当前程序的名称）
        /// </summary>
        public string SoftName
        {
            get { return _SoftName; }
        }

        /// <summary>
        /// 获取或设置是否记录数据层的变化（撤消历史）
        /// </summary>
        public bool RecordChanged
        {
            get { return _RecordChanged; }
            set { _RecordChanged = value; }
        }

        #region 文件
        /// <summary>
        /// 从文件打开文档：依次读出程序名称、文件版本和数据层
        /// </summary>
        /// <param name="file">文件名</param>
        public override void Load(string file)
        {
            try
            {
                using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    // Kept so that a refused file can restore the name.
                    string softName = _SoftName;
                    // The file holds the name, then the version, then the layer; this order must
                    // match Store.
                    _SoftName = (string)formatter.Deserialize(stream);
                    CancelEventArgs e = new CancelEventArgs();
                    this.OnSoftNameLoaded(e);
                    if (e.Cancel)
                    {
                        _SoftName = softName;
                        return;
                    }
                    // The handler reads Version to compare it with the program's; a refused file
                    // leaves the document as it was.
                    Version version = this.Version;
                    this.Version = (Version)formatter.Deserialize(stream);
                    e = new CancelEventArgs();
                    this.OnVersionLoaded(e);
                    if (e.Cancel)
                    {
                        _SoftName = softName;
                        this.Version = version;
                        return;
                    }
                    // The layer is replaced only after both checks pass. The setter then clears
                    // the undo history and raises DataLayerReplaced.
                    this.DataLayer = (IDataLayer)formatter.Deserialize(stream);
                }
            }
            catch (Exception exce)
            {
                DocumentException docException = new DocumentException(Resources.Document_NotOpen, exce);
                docException.ExceptionType = DocumentExceptionType.NotOpen;
                throw docException;
            }
        }

        /// <summary>
        /// 将文档保存到文件：依次写入程序名称、当前程序的版本和数据层
        /// </summary>
        /// <param name="file">文件名</param>
        public override void Store(string file)
        {
            try
            {
                // The whole file is built in memory first, so a failure leaves an existing file
                // untouched.
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                MemoryStream stream = new MemoryStream();
                BinaryFormatter formatter = new BinaryFormatter();
                // The running program's name and version are written, not the ones read from a
                // loaded file.
                formatter.Serialize(stream, Application.ProductName);
                formatter.Serialize(stream, version);
                formatter.Serialize(stream, this.DataLayer);
                File.WriteAllBytes(file, stream.ToArray());
                // Version is updated only once the bytes have been written.
                this.Version = version;
            }
            catch (Exception exce)
            {
                DocumentException docException = new DocumentException(Resources.Document_NotSave, exce);
                docException.ExceptionType = DocumentExceptionType.NotSave;
                throw docException;
            }
        }
        #endregion

        #region 撤消与恢复
        /// <summary>
        /// A step is recorded only while RecordChanged is set and no replay runs. A new edit
        /// invalidates everything that was undone, so the redo steps go.
        /// </summary>
        private void DataLayer_BringUndo(object sender, UndoEventArgs e)
        {
            if (_RecordChanged && !_Replaying)
            {
                _UndoInfos.Push(e.UnitInfo);
                _RedoInfos.Clear();
            }
        }

        /// <summary>
        /// 获取是否可以撤消
        /// </summary>
        public bool CanUndo
        {
            get { return _UndoInfos.Count > 0; }
        }
        /// <summary>
        /// 获取是否可以恢复
        /// </summary>
        public bool CanRedo
        {
            get { return _RedoInfos.Count > 0; }
        }
        /// <summary>
        /// 获取下一步撤消的信息，不能撤消时为空字符串
        /// </summary>
        public string UndoMessage
        {
            get { return CanUndo ? _UndoInfos.Peek().Message : string.Empty; }
        }
        /// <summary>
        /// 获取下一步恢复的信息，不能恢复时为空字符串
        /// </summary>
        public string RedoMessage
        {
            get { return CanRedo ? _RedoInfos.Peek().Message : string.Empty; }
        }

        /// <summary>
        /// 撤消最后一步编辑：按相反的顺序重放其单元撤消
        /// </summary>
        public void Undo()
        {
            if (!CanUndo)
                return;
            // The step is popped before replaying. If a replay throws, the flag is still reset,
            // but the step is in neither stack.
            UndoInfo info = _UndoInfos.Pop();
            _Replaying = true;
            try
            {
                // Units are undone from last to first: A, B, C is undone as C, B, A.
                for (int i = info.Undos.Count - 1; i >= 0; i--)
                    Replay(info.Undos[i], info.Undos[i].UndoType);
            }
            finally
            {
                _Replaying = false;
            }
            _RedoInfos.Push(info);
        }

        /// <summary>
        /// 恢复最后撤消的一步编辑：按原来的顺序重放其单元撤消
        /// </summary>
        public void Redo()
        {
            if (!CanRedo)
                return;
            UndoInfo info = _RedoInfos.Pop();
            _Replaying = true;
            try
            {
                // Redo keeps the recorded order A, B, C.
                foreach (UnitUndo u in info.Undos)
                    Replay(u, u.RedoType);
            }
            finally
            {
                _Replaying = false;
            }
            _UndoInfos.Push(info);
        }

        /// <summary>
        /// 调用单元撤消中由撤消类型指出的代理
        /// </summary>
        private static void Replay(UnitUndo u, UndoKind kind)
        {
            // Setters return the value they replace, and it is stored back into Value, so the same
            // unit swaps back on the next replay. The list kinds leave Value unchanged, so
            // UndoType and RedoType must name opposite operations on the same Value and Index. An
            // unlisted kind does nothing.
            switch (kind)
            {
                case UndoKind.SetValue:
                    u.Value = u.SetValue(u.Value);
                    break;
                case UndoKind.SetOneArray:
                    u.Value = u.SetOneArray(u.Index, u.Value);
                    break;
                case UndoKind.SetTwoArray:
                    u.Value = u.SetTwoArray(u.Index, u.Number, u.Value);
                    break;
                case UndoKind.Insert:
                    u.Insert(u.Index, u.Value);
                    break;
                case UndoKind.Add:
                    u.Add(u.Value);
                    break;
                case UndoKind.Remove:
                    u.Remove(u.Value);
                    break;
                case UndoKind.RemoveAt:
                    u.RemoveAt(u.Index);
                    break;
                case UndoKind.RemoveRange:
                    u.RemoveRange(u.Index, u.Number);
                    break;
            }
        }
        #endregion
    }
}
