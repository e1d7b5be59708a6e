/*
 * Provides the mouse handles drawn over an element while it is edited. Operate is the shared base:
 * it binds a handle to an ActiveElement and holds the current operation item. StartOperate fills
 * that item from GetOperateOnPoint at the start of a drag. Operating then turns each mouse
 * position into ElementOperateArgs, and EndOperate returns the item and clears it. FlagPoint is a
 * single round handle at one Dot2D, hit by distance from its centre. SizeRectangle works on the
 * parent's ContainRectangle: it draws the outline according to the element's state and turns drags
 * on a corner or side into Zoom arguments. All sizes and hit tolerances are multiples of
 * PelsWidth.
 */
using System;
using Fennerel.VectorGraphics;
using System.Drawing;
using System.Windows.Forms;

namespace Fennerel.Visual
{
    ///<summary>
    /// 可编辑点角色
    ///</summary>
    public class FlagPoint : Operate
    {
        #region 私有字段
        
        ///<summary>
        /// 编辑点状态
        ///</summary>
        private FlagPointState _State;

        ///<summary>
        /// 编辑点半径系数
        ///</summary>
        [NonSerialized]
        const int nRadii = 3;

        ///<summary>
        /// 编辑点类型
        ///</summary>
        private FlagPointType _Type;

        ///<summary>
        /// 编辑点数据
        ///</summary>
        private Dot2D _Dot;

        ///<summary>
        /// 编辑点索引
        ///</summary>
        private int _Index = -1;
        #endregion
        #region 构造函数

        /// <summary>
        /// 编辑点
        /// </summary>
        /// <param name="dot">编辑点数据</param>
        /// <param name="index">编辑点索引</param>
        /// <param name="type">编辑点类型</param>
        public FlagPoint(Dot2D dot, int index, FlagPointType type)
        {
            // Index and type are stored as given. The parameterless constructor leaves Index at -1
            // and Dot unassigned, so Dot has to be set before the handle is drawn or hit-tested.
            _Index = index;
            _Type = type;
            _Dot = dot;
        }

        ///<summary>
        /// 编辑点
        ///</summary>
        public FlagPoint()
        {
        }
        #endregion
        #region 方法
        /// <summary>
        /// Draws a disc of radius nRadii * PelsWidth centred on Dot, filled according to Type, and
        /// then outlines it in black. base.Display runs before any of this drawing.
        /// </summary>
        public override void Display(Forms.Drawing.DrawGraphics ds)
        {
            base.Display(ds);
            // A zero-size rectangle at Dot, inflated by r on each side, is a 2r-wide square
            // bounding the circle. With PelsWidth 0.5, r is 1.5 and the square is 3 units wide.
            RectangleF rectangle = new RectangleF(Dot,new SizeF(0f,0f));
            rectangle.Inflate(PelsWidth * nRadii, PelsWidth * nRadii);
            switch (Type)
            {
                case(FlagPointType.Control):
                    ds.Graphics.FillEllipse(new SolidBrush(Color.LightYellow), rectangle);
                    break;
                 case(FlagPointType.Rotate):
                    ds.Graphics.FillEllipse(new SolidBrush(Color.LightGreen), rectangle);
                    break;
                 // Besides its disc, RotateOrigin gets a cross of two lines reaching 6 * PelsWidth
                 // each way from Dot, twice the disc radius, in a pen PelsWidth wide.
                 case (FlagPointType.RotateOrigin):
                    ds.Graphics.FillEllipse(new SolidBrush(Color.CornflowerBlue), rectangle);
                    ds.Graphics.DrawLine(new Pen(Color.CornflowerBlue, PelsWidth), (float)Dot.X, (float)(Dot.Y - 6f * PelsWidth), (float)Dot.X, (float)(Dot.Y + 6f * PelsWidth));
                    ds.Graphics.DrawLine(new Pen(Color.CornflowerBlue, PelsWidth), (float) (Dot.X - 6f * PelsWidth), (float) Dot.Y, (float)(Dot.X + 6f * PelsWidth), (float) Dot.Y);

                    break;
                // Any other Type value, including ones not listed here, is filled black.
                default:
                    ds.Graphics.FillEllipse(new SolidBrush(Color.Black), rectangle);

                    break;
            }
            // The black outline is drawn after every fill, for all types.
            ds.Graphics.DrawEllipse(new Pen(Color.Black, PelsWidth), rectangle);
            
        }
        public override bool Capture(PointF point)
        {
            // A point hits when its distance from Dot is at most the drawn radius, so the hit area
            // matches the disc; a point exactly on the rim counts as a hit.
            if (Measure2D.DotToDot(Dot,new Dot2D(point)).Length <= nRadii * PelsWidth)
            {
                return true;
            }
            return false;
        }
        #endregion
        #region 属性

        ///<summary>
        /// 编辑点状态
        ///</summary>
        public FlagPointState State
        {
            get
            {
                return _State;
            }
        }

        ///<summary>
        /// 编辑点类型
        ///</summary>
        public FlagPointType Type
        {
            get
            {
                return _Type;
            }
        }

        ///<summary>
        /// 编辑点索引
        ///</summary>
        public int Index
        {
            get
            {
                return _Index;
            }
        }

        ///<summary>
        /// 编辑点数据
        ///</summary>
        public Dot2D Dot
        {
            get
            {
                return _Dot;
            }
            set
            {
                _Dot = value;
            }
        }
        /// <summary>
        /// 区域
        /// </summary>
        public override RectangleF Region
        {
            get
            {
                // Uses the literal 3 rather than nRadii; the two currently agree, so this is the
                // same square Display fills. Changing one without the other makes Region and the
                // drawing differ.
                RectangleF re = new RectangleF(Dot, new SizeF(0f, 0f));

                re.Inflate(PelsWidth * 3f, PelsWidth * 3f);

                return re;
            }
        }
        #endregion


        #region ICloneable 成员

        /// <summary>
        /// 获取克隆对象
        /// </summary>
        public override object Clone()
        {
            // Dot goes through Copy() instead of being assigned directly; index, state and type
            // are assigned as they are. The initializer sets no ParentElement, so the clone starts
            // without a parent.
            return new FlagPoint() { _Dot = _Dot.Copy(), _Index = _Index, _State = _State, _Type = _Type };
        }

        #endregion
    }
    /// <summary>
    /// Base for handles bound to an ActiveElement. It keeps the current operation item between
    /// StartOperate and EndOperate. Its default GetOperateOnPoint and Operating report no
    /// operation; subclasses override them to do real work.
    /// </summary>
    public class Operate : VisualBase
    {
        #region 方法
        #region 公共属性

        ///<summary>
        /// 角度
        ///</summary>
        public double Angle 
        {
            get
            {
                // Returns the angle of Side1 of the parent's containing rectangle, which must be a
                // Parallelogram or the cast throws InvalidCastException. With no parent or no
                // rectangle the result is 0.
                if (ParentElement != null && ParentElement.ContainRectangle != null)
                    return ((Parallelogram)ParentElement.ContainRectangle).Side1.Angle;
                else
                    return 0;               
            }
        }
        /// <summary>
        /// Null means no operation; the getter replaces it with a Null item when read.
        /// </summary>
        private ElementOperateItemArgs _CurOperateItem;

        ///<summary>
        /// 当前操作
        ///</summary>
        public ElementOperateItemArgs CurOperateItem
        {
            get
            {
                // Created on demand, so readers never see null. Assigning null, as EndOperate
                // does, resets it to a Null item with index -1 on the next read.
                if (_CurOperateItem == null)
                {
                    _CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.Null,-1);
                }
                return _CurOperateItem;
            }
            set
            {
                _CurOperateItem = value;
            }
        }
        #endregion
        public virtual ElementOperateArgs Operating(PointF point)
        {
            // Reports a Null operation with coefficient 1 and no vectors. ParentElement must
            // already be set, because IsChainReaction is read from it.
            return new ElementOperateArgs(ParentElement, ElementOperateType.Null, null, -1, 1, null, -1, 0, ParentElement.IsChainReaction);
        }
        public virtual ElementOperateItemArgs GetOperateOnPoint(PointF point)
        {
            // By default no part of the handle is under any point.
            return new ElementOperateItemArgs(ElementOperateItemName.Null, -1);
        }
        
        
        #endregion
        #region 构造函数

        public Operate()
        {
        }

        public Operate(ActiveElement av)
        {
            // Only this constructor and SizeRectangle's matching one set the parent; without it,
            // Angle returns 0 and SizeRectangle sees no rectangle.
            ParentElement =av;
        }
        #endregion
        #region 字段
        ActiveElement _ParentElement;

        protected ActiveElement ParentElement
        {
            get
            {
                return _ParentElement;
            }   
            set
            {
                _ParentElement = value;
            }
        }
        #endregion
        #region 方法

        public override void Display(Forms.Drawing.DrawGraphics ds)
        {
            base.Display(ds);
        }

        /// <summary>
        /// 开始操作
        /// </summary>
        /// <param name="point">操作点</param>
        /// <returns>返回操作具体对象</returns>
        public virtual ElementOperateItemArgs StartOperate(PointF point)
        {
            // The hit-test result becomes the current item. Operating and Capture read it until
            // EndOperate clears it.
            CurOperateItem = GetOperateOnPoint(point);
            return CurOperateItem;
        }

        /// <summary>
        /// 结束操作
        /// </summary>
        /// <param name="point">结束点</param>
        /// <returns>操作项</returns>
        public virtual ElementOperateItemArgs EndOperate(PointF point)
        {
            // The finished item goes back to the caller and the field is cleared, so the next read
            // of CurOperateItem yields a fresh Null item.
            ElementOperateItemArgs re = CurOperateItem;

            CurOperateItem = null;

            return re;
        }
       
        #endregion


    }

    #region SizeRectangle

    /// <summary>
    /// Sizing frame over the parent's ContainRectangle. Corners are numbered 0-3 as Origin, DotOne,
    /// DotTwo and DotThree, with 4 for the centre. Direction vectors are numbered 0-3 as Side0,
    /// Side1 and their negations. GetOperateOnPoint, Operating, GetDot and GetVector all use this
    /// same numbering.
    /// </summary>
    public class SizeRectangle : Operate
    {
        #region 属性
        ///<summary>
        /// 平行修剪矩形
        ///</summary>
        public RectangleF ParallelRectangle
        {
            get
            {
                // Returns an unrotated rectangle of width Side1.Length and height Side0.Length;
                // for example, sides of length 40 and 80 give an 80 x 40 box. Its corner point is
                // Origin when ComputeAngle of Side1 against Side0 is below π, and DotOne
                // otherwise. When the frame is invalid or has no rectangle, the result is an empty
                // rectangle.
                if (RectangleViald && InsideSizeRectangle != null)
                {
                    PointF point;

                    if (InsideSizeRectangle.Side1.ComputeAngle(InsideSizeRectangle.Side0) < System.Math.PI)
                    {
                        point = InsideSizeRectangle.Origin;
                    }
                    else
                    {
                        point = InsideSizeRectangle.DotOne;
                    }
                    float height = (float)InsideSizeRectangle.Side0.Length;
                    float width = (float)InsideSizeRectangle.Side1.Length;
                    return new RectangleF(point.X, point.Y, width, height);
                }
                return new RectangleF();
            }
        }

        ///<summary>
        /// 内矩形
        ///</summary>
        private Fennerel.VectorGraphics.Rectangle InsideSizeRectangle
        {
            get
            {
                // Read from the parent on every access rather than stored, so it always reflects
                // the parent's current ContainRectangle; it is null when there is no parent.
                if (ParentElement != null)
                {
                    return ParentElement.ContainRectangle;
                }
                return null;
            }
        }
        #endregion
        #region 构造函数

        ///<summary>
        /// 实例化 SizeRectangle 类
        ///</summary>
        public SizeRectangle(ActiveElement av)
        {
            ParentElement = av;
        }

        ///<summary>
        /// 实例化 SizeRectangle 类
        ///</summary>
        public SizeRectangle()
        {
        }
        #endregion
        #region override
        /// <summary>
        /// 区域
        /// </summary>
        public override RectangleF Region
        {
            get
            {
                RectangleF re = new RectangleF();

                // Returns the axis-aligned bounding box of the four corners, so a tilted frame
                // gets a larger box. Corners (5,0), (10,5), (5,10) and (0,5) give x 0, y 0, width
                // 10, height 10. The box stays empty when the frame is invalid.
                if (RectangleViald && InsideSizeRectangle != null)
                {
                    PointF origion = InsideSizeRectangle.Origin;
                    PointF two = InsideSizeRectangle.DotOne;
                    PointF three = InsideSizeRectangle.DotTwo;
                    PointF four = InsideSizeRectangle.DotThree;
                    float x1 = System.Math.Min(origion.X, System.Math.Min(two.X, System.Math.Min(three.X, four.X)));
                    float y1 = System.Math.Min(origion.Y, System.Math.Min(two.Y, System.Math.Min(three.Y, four.Y)));
                    float x2 = System.Math.Max(origion.X, System.Math.Max(two.X, System.Math.Max(three.X, four.X)));
                    float y2 = System.Math.Max(origion.Y, System.Math.Max(two.Y, System.Math.Max(three.Y, four.Y)));
                    re = new RectangleF(x1, y1, x2 - x1, y2 - y1);
                }
                return re;
            }
        }
        public override void Display(Forms.Drawing.DrawGraphics ds)
        {
            base.Display(ds);
            // Nothing is drawn when the frame is invalid or there is no rectangle.
            if (RectangleViald && InsideSizeRectangle != null)
            {

                // The corners go Origin, DotOne, DotThree, DotTwo and back to Origin, in order
                // around the outline. DotThree is therefore diagonally across from Origin, and
                // DotTwo across from DotOne.
                PointF[] point = new PointF[5];
                point[0] = InsideSizeRectangle.Origin;
                point[1] = InsideSizeRectangle.DotOne;
                point[2] = InsideSizeRectangle.DotThree;
                point[3] = InsideSizeRectangle.DotTwo;
                point[4] = InsideSizeRectangle.Origin;
                // States are tested in order: locked, inside editing, focal, selected. Only the
                // first that holds is drawn, and an element in none of these states gets no
                // outline. The locked and inside-editing outlines use a fixed 0.5 pen; the focal
                // and selected outlines use PelsWidth.
                if (ParentElement != null && ParentElement.IsLocked)
                {
                    Color c = Color.FromArgb(80, Color.Violet);
                    ds.Graphics.DrawPolygon(new Pen(c, 0.5f), point);

                    // Two steps of 15 * PelsWidth are taken: first from DotTwo toward Origin, then
                    // along DotOne - Origin. Together with DotTwo, these points place the lock
                    // image at that corner, following the frame's sides so it turns with them.
                    Vector2D v1 = InsideSizeRectangle.Origin - InsideSizeRectangle.DotTwo;
                    v1.Length = 15 * PelsWidth;
                    Dot2D TempDotLocked1 = InsideSizeRectangle.DotTwo + v1;

                    v1 = InsideSizeRectangle.DotOne - InsideSizeRectangle.Origin;
                    v1.Length = 15 * PelsWidth;
                    Dot2D TempDotLocked2 = TempDotLocked1 + v1;

                    PointF[] newPoint = new PointF[3];
                    newPoint[0] = TempDotLocked1;
                    newPoint[1] = InsideSizeRectangle.DotTwo;
                    newPoint[2] = TempDotLocked2;
                    Fennerel.Forms.Drawing.GraphicsTransform.DrawImage(ds.Graphics, Visual.Properties.Resources.Locked, newPoint);

                }
                else if (ParentElement != null && ParentElement.IsInsideEditing)
                {
                    Color c = Color.FromArgb(80, Color.Red);
                    ds.Graphics.DrawPolygon(new Pen(c, 0.5f), point);
                }
                else if (ParentElement != null && ParentElement.IsFocal)
                {
                    Color c = Color.FromArgb(40, Color.Blue);
                    ds.Graphics.DrawPolygon(new Pen(c, PelsWidth), point);
                }
                else if (ParentElement != null && ParentElement.IsSelected)
                {
                    Color c = Color.FromArgb(80, Color.Blue);
                    ds.Graphics.DrawPolygon(new Pen(c, PelsWidth), point);
                }
            }
        }
        public override ElementOperateItemArgs GetOperateOnPoint(PointF point)
        {
            if (RectangleViald && InsideSizeRectangle != null)
            {
                // Corners are tried first, in index order 0-3, within 5 * PelsWidth; with
                // PelsWidth 0.2 that reach is 1 unit. The first corner within reach wins, so where
                // corners lie close together the lower index is chosen.
                if (Measure2D.DotToDot(new Dot2D(point), InsideSizeRectangle.Origin).Length <= PelsWidth * 5)
                {
                    return new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 0);
                }

                if (Measure2D.DotToDot(new Dot2D(point), InsideSizeRectangle.DotOne).Length <= PelsWidth * 5)
                {
                    return new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 1);
                }

                if (Measure2D.DotToDot(new Dot2D(point), InsideSizeRectangle.DotTwo).Length <= PelsWidth * 5)
                {
                    return new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 2);
                }
                if (Measure2D.DotToDot(new Dot2D(point), InsideSizeRectangle.DotThree).Length <= PelsWidth * 5)
                {
                    return new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 3);
                }


                // Next comes the border. DotToBorderParallelogram reports a corner number or a
                // side number, which maps to SizeDot or SizeSide. Any other distance type falls
                // through to the Null result.
                Distance distance = Measure2D.DotToBorderParallelogram(new Dot2D(point), InsideSizeRectangle);
                if (distance.Length <= PelsWidth * 5)
                {
                    if (distance.DistanceType == DistanceType.DotToDot)
                    {
                        return new ElementOperateItemArgs(ElementOperateItemName.SizeDot, distance.SecondDotNumber);
                    }
                    else if (distance.DistanceType == DistanceType.DotToSide)
                    {
                        return new ElementOperateItemArgs(ElementOperateItemName.SizeSide, distance.SecondSideNumber);
                    }
                }
            }
            // Operating leaves the Null item with index -1 unhandled.
            return new ElementOperateItemArgs(ElementOperateItemName.Null, -1);
        }

        /// <summary>
        /// Turns the mouse position into Zoom arguments for the item chosen at StartOperate. It
        /// passes the corner diagonally across from the dragged one, with its GetDot index. For
        /// each axis it then passes a coefficient, a direction vector and that vector's GetVector
        /// index.
        /// </summary>
        public override ElementOperateArgs Operating(PointF point)
        {
            // The Null result is built before the validity check, so ParentElement must be
            // non-null here even though InsideSizeRectangle allows a missing parent.
            ElementOperateArgs coe = new ElementOperateArgs(ParentElement, ElementOperateType.Null, null, -1, 1, null, -1, 0, ParentElement.IsChainReaction);
            if (!RectangleViald || InsideSizeRectangle == null)
            {
                return coe;
            }
            Dot2D dot = new Dot2D(point);
            // Any item name other than SizeDot or SizeSide, or an index outside 0-3, returns the
            // Null result unchanged.
            switch (CurOperateItem.Name)
            {
                case ElementOperateItemName.SizeDot:
                    switch (CurOperateItem.Index)
                    {
                        case 0:
                            // Each coefficient is Side ^ offset divided by Side ^ Side. With the
                            // mouse still on Origin, the offsets are Side0 and Side1, so both
                            // ratios are exactly 1. DotThree stays put, and the directions -Side0
                            // and -Side1 carry GetVector indices 2 and 3.
                            double cofficent11 = (InsideSizeRectangle.Side0 ^ (InsideSizeRectangle.Origin + InsideSizeRectangle.Side0 - dot))/
                                                  (InsideSizeRectangle.Side0 ^ InsideSizeRectangle.Side0);
                            double cofficent22 = (InsideSizeRectangle.Side1 ^ (InsideSizeRectangle.Origin + InsideSizeRectangle.Side1 - dot))/
                                                (InsideSizeRectangle.Side1 ^ InsideSizeRectangle.Side1);
                            coe = new ElementOperateArgs(ParentElement,
                                                         ElementOperateType.Zoom,
                                                         InsideSizeRectangle.DotThree, 3,
                                                         (cofficent11), (-1 * InsideSizeRectangle.Side0), 2, 0,
                                                         cofficent22, (-1 * InsideSizeRectangle.Side1), 3,
                                                         ParentElement.IsChainReaction);
                            break;
                        case 1:
                            // Dragging DotOne: at dot = Origin + Side0 both ratios are 1. DotTwo
                            // stays put, Side0 keeps its sign (index 0) and Side1 is negated
                            // (index 3).
                            double cofficent1 = (InsideSizeRectangle.Side0 ^ (dot - InsideSizeRectangle.Origin))/
                                                (InsideSizeRectangle.Side0 ^ InsideSizeRectangle.Side0);
                            double cofficent2 =
                                (InsideSizeRectangle.Side1 ^
                                 (InsideSizeRectangle.Origin + InsideSizeRectangle.Side0 +
                                  InsideSizeRectangle.Side1 - dot))/
                                (InsideSizeRectangle.Side1 ^ InsideSizeRectangle.Side1);

                            coe = new ElementOperateArgs(ParentElement,
                                                         ElementOperateType.Zoom,
                                                         InsideSizeRectangle.DotTwo, 2,
                                                         cofficent1, InsideSizeRectangle.Side0, 0, 0,
                                                         cofficent2, (-1 * InsideSizeRectangle.Side1), 3,
                                                         ParentElement.IsChainReaction);
                            break;
                        case 2:
                            // Dragging DotTwo: ratio 3 is measured along Side1 from Origin, and
                            // ratio 4 along Side0 back from Origin + Side0 + Side1. At dot =
                            // Origin + Side1 both are 1. The Side0 term is still passed first, as
                            // in the other cases.
                            double cofficent3 = (InsideSizeRectangle.Side1 ^ (dot - InsideSizeRectangle.Origin))/
                                                (InsideSizeRectangle.Side1 ^ InsideSizeRectangle.Side1);
                            double cofficent4 =
                                (InsideSizeRectangle.Side0 ^
                                 (InsideSizeRectangle.Origin + InsideSizeRectangle.Side0 +
                                  InsideSizeRectangle.Side1 - dot))/
                                (InsideSizeRectangle.Side0 ^ InsideSizeRectangle.Side0);
                            
                            coe = new ElementOperateArgs(ParentElement,
                                                        ElementOperateType.Zoom,
                                                        InsideSizeRectangle.DotOne, 1,
                                                        cofficent4, (-1 * InsideSizeRectangle.Side0), 2, 0,
                                                        cofficent3, InsideSizeRectangle.Side1, 1,
                                                        ParentElement.IsChainReaction);
                            
                            break;
                        case 3:
                            // Dragging DotThree keeps Origin fixed. At dot = Origin + Side0 +
                            // Side1 both ratios are 1, and both sides keep their sign (indices 0
                            // and 1).
                            double cofficent5 =
                                (InsideSizeRectangle.Side0 ^
                                 (dot - (InsideSizeRectangle.Origin + InsideSizeRectangle.Side1)))/
                                (InsideSizeRectangle.Side0 ^ InsideSizeRectangle.Side0);
                            double cofficent6 =
                                (InsideSizeRectangle.Side1 ^
                                 (dot - (InsideSizeRectangle.Origin + InsideSizeRectangle.Side0)))/
                                (InsideSizeRectangle.Side1 ^ InsideSizeRectangle.Side1);
                            coe = new ElementOperateArgs(ParentElement,
                                                ElementOperateType.Zoom,
                                                InsideSizeRectangle.Origin, 0,
                                                cofficent5, InsideSizeRectangle.Side0, 0, 0,
                                                cofficent6, InsideSizeRectangle.Side1, 1,
                                                ParentElement.IsChainReaction);
                            break;

                    }
                    break;
                // A side drag scales one axis only; the unused axis gets coefficient 0, a null
                // vector and index -1.
                case ElementOperateItemName.SizeSide:
                    switch (CurOperateItem.Index)
                    {
                        case 0:
                            // Side 0 keeps DotTwo fixed and scales along -Side1; the ratio is 1 at
                            // dot = Origin.
                            double coefficient0 =
                                (InsideSizeRectangle.Side1 ^ (InsideSizeRectangle.Origin + InsideSizeRectangle.Side1 - dot)) /
                                 (InsideSizeRectangle.Side1 ^ InsideSizeRectangle.Side1);
                            coe = new ElementOperateArgs(ParentElement,
                                                        ElementOperateType.Zoom,
                                                        InsideSizeRectangle.DotTwo, 2,
                                                        0, null, -1, 0,
                                                        (coefficient0), (-1 * InsideSizeRectangle.Side1), 3,
                                                        ParentElement.IsChainReaction);

                            break;
                        case 1:
                            // Side 1 keeps DotOne fixed and scales along -Side0; the ratio is 1 at
                            // dot = Origin.
                            double coefficient1 = (InsideSizeRectangle.Side0 ^ (InsideSizeRectangle.Origin + InsideSizeRectangle.Side0 - dot)) /
                                                  (InsideSizeRectangle.Side0 ^ InsideSizeRectangle.Side0);

                            coe = new ElementOperateArgs(ParentElement,
                                                        ElementOperateType.Zoom,
                                                        InsideSizeRectangle.DotOne, 1,
                                                        (coefficient1), (-1 * InsideSizeRectangle.Side0), 2, 0,
                                                        0, null, -1,
                                                        ParentElement.IsChainReaction);

                            break;
                        case 2:
                            // Side 2 keeps Origin fixed and scales along Side1; the ratio is 1 at
                            // dot = Origin + Side1.
                            double coefficient2 =
                                 (InsideSizeRectangle.Side1 ^ (dot - InsideSizeRectangle.Origin)) /
                                 (InsideSizeRectangle.Side1 ^ InsideSizeRectangle.Side1);
                            coe = new ElementOperateArgs(ParentElement,
                                                         ElementOperateType.Zoom,
                                                         InsideSizeRectangle.Origin, 0,
                                                         0,null, -1, 0,
                                                         (coefficient2), InsideSizeRectangle.Side1, 1,
                                                         ParentElement.IsChainReaction);
                            break;
                        case 3:
                            // Side 3 keeps Origin fixed and scales along Side0; the ratio is 1 at
                            // dot = Origin + Side0.
                            double coefficient3 =
                                (InsideSizeRectangle.Side0 ^ (dot - InsideSizeRectangle.Origin)) /
                                 (InsideSizeRectangle.Side0 ^ InsideSizeRectangle.Side0);
                            coe = new ElementOperateArgs(ParentElement,
                                                        ElementOperateType.Zoom,
                                                        InsideSizeRectangle.Origin, 0,
                                                        (coefficient3), InsideSizeRectangle.Side0, 0, 0,
                                                        0, null, -1,
                                                        ParentElement.IsChainReaction);
                            break;
                    }
                    break;
            }
            return coe;
        }
        #endregion
        #region Capture...
        public override bool Capture(PointF point)
        {
            // While a corner or side drag is active, capture holds wherever the mouse goes.
            // Otherwise the point must lie within PelsWidth of the border, a tighter reach than
            // the 5 * PelsWidth that GetOperateOnPoint allows.
            if (RectangleViald)
            {
                if (CurOperateItem.Name == ElementOperateItemName.SizeDot || CurOperateItem.Name==ElementOperateItemName.SizeSide)
                {
                    return true;
                }
                if (Measure2D.DotToBorderParallelogram(new Dot2D(point), InsideSizeRectangle).Length<= PelsWidth)
                {
                    return true;
                }
            }   
            return false;
        }
        #endregion

        public bool IsEmpty
        {
            get
            {
                // True when either side vector has both components under 1e-10 in magnitude: a
                // side of (0, 1e-11) counts, one of (0, 1e-9) does not. An invalid frame or a
                // missing rectangle gives false, not true.
                if (RectangleViald && InsideSizeRectangle!=null)
                {
                    if ((System.Math.Abs(InsideSizeRectangle.Side0.X) < 0.0000000001 &&
                        System.Math.Abs(InsideSizeRectangle.Side0.Y) < 0.0000000001) ||
                        (System.Math.Abs(InsideSizeRectangle.Side1.X) < 0.0000000001 &&
                        System.Math.Abs(InsideSizeRectangle.Side1.Y) < 0.0000000001))
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <summary>
        /// Defaults to true. When it is false, ParallelRectangle and Region are empty, GetDot and
        /// GetVector return null, hit tests miss and Display draws nothing.
        /// </summary>
        private Boolean _RectangleViald = true;
        public bool RectangleViald
        {
            get
            {
                return _RectangleViald;
            }
            set
            {
                _RectangleViald = value;
            }
        }
        public Dot2D GetDot(int index)
        {
            Dot2D d = null;
            // Indices 0-3 are the corners as numbered in GetOperateOnPoint, and 4 is the centre.
            // Any other index, or an invalid frame, gives null.
            if (RectangleViald && InsideSizeRectangle != null)
            {
                switch (index)
                {
                    case 0:
                        d = InsideSizeRectangle.Origin;
                        break;
                    case 1:
                        d = InsideSizeRectangle.DotOne;
                        break;
                    case 2:
                        d = InsideSizeRectangle.DotTwo;
                        break;
                    case 3:
                        d = InsideSizeRectangle.DotThree;
                        break;
                    case 4:
                        d = InsideSizeRectangle.Center;
                        break;
                }
            }
            return d;
        }
        public Vector2D GetVector(int index)
        {
            Vector2D v = null;
            // Indices 0 and 1 are the sides, 2 and 3 their negations; these are the indices
            // Operating passes beside each direction. Any other index gives null.
            if (RectangleViald && InsideSizeRectangle != null)
            {
                switch (index)
                {
                    case 0:
                        v = InsideSizeRectangle.Side0;
                        break;
                    case 1:
                        v = InsideSizeRectangle.Side1;
                        break;

                    case 2:
                        v = -1 * InsideSizeRectangle.Side0;
                        break;
                    case 3 :
                        v = -1 * InsideSizeRectangle.Side1;
                        break;
                }
            }
            return v;
        }
    }
    #endregion
}
