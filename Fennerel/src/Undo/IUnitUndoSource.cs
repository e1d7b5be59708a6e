using System;

namespace Fennerel.Undo
{
    /// <summary>
    /// 产生单元撤消的对象，其容器转发这些单元撤消
    /// </summary>
    public interface IUnitUndoSource
    {
        /// <summary>
        /// 当产生一个单元撤消时发生
        /// </summary>
        event EventHandler<UnitUndoEventArgs> BringUnitUndo;
    }
}
