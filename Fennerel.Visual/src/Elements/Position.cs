namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 表格中的位置：X 为格子或竖线的索引，Y 为横线的索引。
    /// </summary>
    public class Position
    {
        private int _X;
        private int _Y;

        /// <summary>
        /// Neither index is range-checked; negative values are stored as given.
        /// </summary>
        public Position(int x, int y)
        {
            this._X = x;
            this._Y = y;
        }

        public int X
        {
            get { return this._X; }
            set { this._X = value; }
        }

        public int Y
        {
            get { return this._Y; }
            set { this._Y = value; }
        }
    }
}
