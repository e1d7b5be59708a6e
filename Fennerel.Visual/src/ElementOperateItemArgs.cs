using System;

namespace Fennerel.Visual
{
    /// <summary>
    /// 被操作的部位及其索引。
    /// </summary>
    public class ElementOperateItemArgs : EventArgs
    {
        private ElementOperateItemName _Name;
        private int _Index;

        /// <summary>
        /// Name and Index are fixed at construction. Index picks one part among several of the same
        /// kind.
        /// </summary>
        public ElementOperateItemArgs(ElementOperateItemName name, int index)
        {
            this._Name = name;
            this._Index = index;
        }

        public ElementOperateItemName Name
        {
            get { return this._Name; }
        }

        public int Index
        {
            get { return this._Index; }
        }
    }
}
