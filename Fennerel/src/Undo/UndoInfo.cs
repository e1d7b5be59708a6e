/*
 * Groups UnitUndo entries under one display message. Message is fixed at construction, while the
 * Undos collection is created empty with the instance and filled by callers.
 */
using System.Collections.ObjectModel;

namespace Fennerel.Undo
{
    /// <summary>
    /// 撤消信息。
    /// </summary>
    public class UndoInfo
    {
        private string _Message;
        /// <summary>
        /// Created once per instance and exposed only through a getter. Callers can add or remove
        /// entries but cannot swap in another collection.
        /// </summary>
        private Collection<UnitUndo> _Undos = new Collection<UnitUndo>();

        /// <summary>
        /// 初始化 UndoInfo 类的新实例。
        /// </summary>
        /// <param name="message">显示信息。</param>
        public UndoInfo(string message)
        {
            this.Message = message;
        }

        /// <summary>
        /// 获取一个撤消信息。
        /// </summary>
        public string Message
        {
            get
            {
                return this._Message;
            }

            private set
            {
                this._Message = value;
            }
        }

        /// <summary>
        /// 获取撤消集合。
        /// </summary>
        public Collection<UnitUndo> Undos
        {
            get
            {
                return this._Undos;
            }
        }

        /// <summary>
        /// 获取字符串。
        /// </summary>
        /// <returns>字符串。</returns>
        public override string ToString()
        {
            // Lets an UndoInfo show as its message wherever ToString is used, for example in a
            // list. It returns null if the constructor got null.
            return this.Message;
        }
    }
}
