using System;
using Fennerel.VectorGraphics;

namespace Fennerel.Visual
{
    /// <summary>
    /// 元素操作（移动、缩放、旋转、控制……）的参数。Dot 与 Vector0/Vector1 是操作的定点和方向，
    /// Multiple0/Multiple1 是两个方向上的缩放倍数，Angle 是旋转的弧度。
    /// </summary>
    public class ElementOperateArgs : EventArgs
    {
        private ActiveElement _Former;
        private ElementOperateType _OperatType;
        private Dot2D _Dot;
        private int _DotIndex;
        private double _Multiple0;
        private Vector2D _Vector0;
        private int _Vector0Index;
        private double _Angle;
        /// <summary>
        /// Multiple1 starts at 1 and Vector1Index at -1, so the short constructor leaves the second
        /// direction unscaled and with no vector index.
        /// </summary>
        private double _Multiple1 = 1;
        private Vector2D _Vector1;
        private int _Vector1Index = -1;
        private bool _IsChainReaction;
        private bool _Cancel;
        private bool _AbsoluteOperate;

        /// <summary>
        /// For operations with one direction; the second direction keeps its defaults.
        /// </summary>
        public ElementOperateArgs(ActiveElement former, ElementOperateType type, Dot2D dot, int dotIndex, double multiple0, Vector2D vector0, int vector0Index, double angle, bool isChainReaction)
        {
            this._Former = former;
            this._OperatType = type;
            this._Dot = dot;
            this._DotIndex = dotIndex;
            this._Multiple0 = multiple0;
            this._Vector0 = vector0;
            this._Vector0Index = vector0Index;
            this._Angle = angle;
            this._IsChainReaction = isChainReaction;
        }

        /// <summary>
        /// For operations that also need a second direction. The shared fields are set by the short
        /// constructor first, then the second-direction fields.
        /// </summary>
        public ElementOperateArgs(ActiveElement former, ElementOperateType type, Dot2D dot, int dotIndex, double multiple0, Vector2D vector0, int vector0Index, double angle, double multiple1, Vector2D vector1, int vector1Index, bool isChainReaction)
            : this(former, type, dot, dotIndex, multiple0, vector0, vector0Index, angle, isChainReaction)
        {
            this._Multiple1 = multiple1;
            this._Vector1 = vector1;
            this._Vector1Index = vector1Index;
        }

        /// <summary>
        /// 发起操作的元素。
        /// </summary>
        public ActiveElement Former
        {
            // Former, OperatType and IsChainReaction are fixed at construction. The geometric
            // parameters below can be changed by whoever receives the arguments.
            get { return this._Former; }
        }

        public ElementOperateType OperatType
        {
            get { return this._OperatType; }
        }

        public bool IsChainReaction
        {
            get { return this._IsChainReaction; }
        }

        public Dot2D Dot
        {
            get { return this._Dot; }
            set { this._Dot = value; }
        }

        public int DotIndex
        {
            get { return this._DotIndex; }
            set { this._DotIndex = value; }
        }

        public double Multiple0
        {
            get { return this._Multiple0; }
            set { this._Multiple0 = value; }
        }

        public double Multiple1
        {
            get { return this._Multiple1; }
            set { this._Multiple1 = value; }
        }

        public Vector2D Vector0
        {
            get { return this._Vector0; }
            set { this._Vector0 = value; }
        }

        public Vector2D Vector1
        {
            get { return this._Vector1; }
            set { this._Vector1 = value; }
        }

        public int Vector0Index
        {
            get { return this._Vector0Index; }
            set { this._Vector0Index = value; }
        }

        public int Vector1Index
        {
            get { return this._Vector1Index; }
            set { this._Vector1Index = value; }
        }

        public double Angle
        {
            get { return this._Angle; }
            set { this._Angle = value; }
        }

        /// <summary>
        /// 获取或设置操作是否被取消。
        /// </summary>
        public bool Cancel
        {
            // Defaults to false; handlers set it to stop the operation.
            get { return this._Cancel; }
            set { this._Cancel = value; }
        }

        /// <summary>
        /// 获取或设置操作是否按参数中的绝对定点进行（否则按元素自身的尺寸矩形）。
        /// </summary>
        public bool AbsoluteOperate
        {
            // Defaults to false, which means the element's own size rectangle is used.
            get { return this._AbsoluteOperate; }
            set { this._AbsoluteOperate = value; }
        }
    }
}
