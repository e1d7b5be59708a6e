using System;
using Fennerel.Undo;

namespace Fennerel.DataLayers
{
    /// <summary>
    /// 数据层：工作层保存到文件中的数据
    /// </summary>
    public interface IDataLayer : ICloneable
    {
        /// <summary>
        /// 获取数据层的标识，指出对应的工作层类型
        /// </summary>
        string ID { get; }
        /// <summary>
        /// 当数据层完成一步可撤消的编辑（一组单元撤消）时发生
        /// </summary>
        event EventHandler<UndoEventArgs> BringUndo;
    }
}
