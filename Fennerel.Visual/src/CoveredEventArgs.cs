using System;
using System.Drawing;

namespace Fennerel.Visual
{
    /// <summary>
    /// 标尺遮盖事件的参数：水平、垂直方向的遮盖方式和纸张原点。
    /// </summary>
    public class CoveredEventArgs : EventArgs
    {
        private CoveredType _HorizontalType;
        private CoveredType _VerticalType;
        private PointF _Page00;

        public CoveredEventArgs(CoveredType horizontalType, CoveredType verticalType, PointF page00)
        {
            this._HorizontalType = horizontalType;
            this._VerticalType = verticalType;
            this._Page00 = page00;
        }

        public CoveredType HorizontalType
        {
            get { return this._HorizontalType; }
        }

        public CoveredType VerticalType
        {
            get { return this._VerticalType; }
        }

        public PointF Page00
        {
            get { return this._Page00; }
        }
    }
}
