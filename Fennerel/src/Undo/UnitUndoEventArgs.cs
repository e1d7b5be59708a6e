/*
 * Carries one UnitUndo to event handlers. Only the constructor assigns it, through the private
 * setter.
 */
using System;

namespace Fennerel.Undo
{
    /// <summary>
    /// 单元撤消事件类。
    /// </summary>
    public class UnitUndoEventArgs : EventArgs
    {
        private UnitUndo _UnitUndo;

        /// <summary>
        /// 初始化 UnitUndoEventArgs 类的新实例。
        /// </summary>
        /// <param name="undo_unit">撤消。</param>
        public UnitUndoEventArgs(UnitUndo undo_unit)
        {
            // A null undo_unit is accepted and later returned unchanged by UnitUndo.
            this.UnitUndo = undo_unit;
        }

        /// <summary>
        /// 获取撤消。
        /// </summary>
        public UnitUndo UnitUndo
        {
            get
            {
                return this._UnitUndo;
            }

            private set
            {
                this._UnitUndo = value;
            }
        }
    }
}
