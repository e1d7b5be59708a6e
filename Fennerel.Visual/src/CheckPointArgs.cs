using System;
using Fennerel.Visual.Elements;

namespace Fennerel.Visual
{
    /// <summary>
    /// 表格元素中被点中的部位（格子、横线、竖线）及其位置。
    /// </summary>
    public class CheckPointArgs : EventArgs
    {
        private CellItem _ElementItem;
        private Position _Position;

        public CheckPointArgs(CellItem elementItem, Position position)
        {
            this._ElementItem = elementItem;
            this._Position = position;
        }

        public CellItem ElementItem
        {
            get { return this._ElementItem; }
            set { this._ElementItem = value; }
        }

        public Position Position
        {
            get { return this._Position; }
            set { this._Position = value; }
        }
    }
}
