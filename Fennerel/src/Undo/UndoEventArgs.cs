/*
 * Carries one UndoInfo to event handlers; the constructor stores it through a private setter, so
 * outside code can read UnitInfo but cannot replace it.
 */
using System;

namespace Fennerel.Undo
{
    /// <summary>
    /// 撤销事件参数。
    /// </summary>
    public class UndoEventArgs : EventArgs
    {
        private UndoInfo _UnitInfo;

        /// <summary>
        /// 初始化 UndoEventArgs 类的新实例。
        /// </summary>
        /// <param name="undo_info">撤消信息。</param>
        public UndoEventArgs(UndoInfo undo_info)
        {
            // A null argument is stored as is and returned by UnitInfo.
            this.UnitInfo = undo_info;
        }

        /// <summary>
        /// 获取撤消信息。
        /// </summary>
        public UndoInfo UnitInfo
        {
            get
            {
                return this._UnitInfo;
            }

            private set
            {
                this._UnitInfo = value;
            }
        }
    }
}
