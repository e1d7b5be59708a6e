/*
 * Draws and hit-tests the editing handles of an ActiveElement: numbered control points taken from
 * the element's ControlDots, plus a rotate handle and a rotation-origin handle derived from its
 * ContainRectangle. Each handle is a FlagPoint that is rebuilt or repositioned on every property
 * read, so the handles follow the element without being kept in sync. Capture and
 * GetOperateOnPoint find which handle a point falls on; Operating then reads the item in
 * CurOperateItem and turns the pointer position into an ElementOperateArgs describing a control
 * move, a rotation or an origin move. Two switches, ControlPointsViald and RotateViald, hide whole
 * handle groups from drawing, hit-testing and Region.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Fennerel.VectorGraphics;
using Fennerel.Forms.Drawing;
using System.Collections.ObjectModel;

namespace Fennerel.Visual
{
    /// <summary>
    /// 转换图形形状、方向和大小变换。
    /// </summary>
    public class Transforms : Operate
    {
        #region 构造函数
        /// <summary>
        /// 开始一个新的 Fennerel.Visual.Transforms 的实例。
        /// </summary>
        public Transforms()
        {
        }

        /// <summary>
        /// 用可操作元素初始化新的 Fennerel.Visual.Transforms 实例。
        /// </summary>
        /// <param name="av">初始化新 Fennerel.Visual.Transforms 实例可操作元素。</param>
        public Transforms(ActiveElement av)
        {
            // The parameterless constructor leaves ParentElement unset, and the handle properties
            // then return an empty list or null.
            this.ParentElement = av;
        }
        #endregion

        #region 属性
        /// <summary>
        /// Starts true, so control handles are shown and hit-tested unless switched off.
        /// </summary>
        bool _ControlPointsViald = true;
        /// <summary>
        /// 定义并指示控制柄的可用性。
        /// </summary>
        public bool ControlPointsViald
        {
            get { return _ControlPointsViald; }
            set { _ControlPointsViald = value; }
        }

        /// <summary>
        /// 获得控制柄列表，
        /// </summary>
        protected ReadOnlyCollection<FlagPoint> ControlPoints
        {
            get
            {
                // A new list is built on every read, so callers get a snapshot of ControlDots at
                // that moment.
                List<FlagPoint> result = new List<FlagPoint>();
                if (this.ParentElement != null && this.ParentElement.ControlDots != null)
                {
                    for (int i = 0; i <= ParentElement.ControlDots.Count - 1; i++)
                    {
                        // Handle indices are 1-based: the dot at position 0 becomes index 1, and
                        // Operating subtracts 1 to map back.
                        result.Add(new FlagPoint(this.ParentElement.ControlDots[i], i + 1, FlagPointType.Control));
                    }
                }
                return new ReadOnlyCollection<FlagPoint>(result);
            }
        }

        /// <summary>
        /// Cached so the same FlagPoint is reused across reads; only its Dot is refreshed each
        /// time.
        /// </summary>
        private FlagPoint _RotatePoint;
        /// <summary>
        /// 定义方向点。该点位于含框矩形对角线的延长线上。
        /// </summary>
        protected FlagPoint RotatePoint
        {
            get
            {
                if (this.ParentElement != null && this.ParentElement.ContainRectangle != null)
                {
                    if (_RotatePoint == null)
                    {
                        _RotatePoint = new FlagPoint(null, 0, FlagPointType.Rotate);
                    }
                    // Adding both sides to the origin reaches the far corner of the containing
                    // rectangle; lengthening the summed vector by a tenth places the handle past
                    // that corner on the diagonal. For sides (10,0) and (0,10) the sum is (10,10),
                    // about 14.14 long, and is scaled to about 15.56.
                    Vector2D temp = this.ParentElement.ContainRectangle.Side0 + this.ParentElement.ContainRectangle.Side1;
                    temp.Length *= 1.1; //增长
                    _RotatePoint.Dot = this.ParentElement.ContainRectangle.Origin + temp;
                    return _RotatePoint;
                }
                return null;
            }
        }

        private bool _RotateViald = true;
        /// <summary>
        /// 定义并指示方向操作点及方向操方向原点的存在性。
        /// </summary>
        public bool RotateViald
        {
            get { return _RotateViald; }
            set { _RotateViald = value; }
        }

        /// <summary>
        /// Cached like _RotatePoint; its Dot is copied from ParentElement.RotateOrigin on every
        /// read.
        /// </summary>
        private FlagPoint _RotateOrigin;
        /// <summary>
        /// 定义方向中心点。
        /// </summary>
        protected FlagPoint RotateOrigin
        {
            get
            {
                if (this.ParentElement != null && this.ParentElement.ContainRectangle != null)
                {
                    if (_RotateOrigin == null)
                    {
                        _RotateOrigin = new FlagPoint(null, 0, FlagPointType.RotateOrigin);
                    }
                    if (ParentElement != null)
                    {
                        _RotateOrigin.Dot = ParentElement.RotateOrigin;
                    }
                    return _RotateOrigin;
                }
                return null;
            }
        }

        #endregion

        #region IVisual Members

        /// <inheritdoc />
        public override RectangleF Region
        {
            get
            {
                // Starts as an empty rectangle; the first handle region is taken as is, because a
                // union with the default rectangle would stretch the result to include (0,0).
                RectangleF rect = new RectangleF();
                if (ControlPointsViald)
                {
                    foreach (FlagPoint item in ControlPoints)
                    {
                        if (!rect.IsEmpty)
                        {
                            rect = RectangleF.Union(rect, item.Region);
                        }
                        else
                        {
                            rect = item.Region;
                        }
                    }
                }
                // Both rotate handles are included only when they exist, i.e. when the element has
                // a ContainRectangle.
                if (RotateViald)
                {
                    if (RotatePoint != null)
                    {
                        if (!rect.IsEmpty)
                        {
                            rect = RectangleF.Union(rect, RotatePoint.Region);
                        }
                        else
                        {
                            rect = RotatePoint.Region;
                        }
                    }
                    if (RotateOrigin != null)
                    {
                        if (!rect.IsEmpty)
                        {
                            rect = RectangleF.Union(rect, RotateOrigin.Region);
                        }
                        else
                        {
                            rect = RotateOrigin.Region;
                        }
                    }
                }

                return rect;
            }
        }

        /// <inheritdoc />
        public override ElementOperateArgs Operating(PointF point)
        {
            // Default result with type Null; it is returned unchanged when no handle is current.
            ElementOperateArgs result = new ElementOperateArgs(ParentElement, ElementOperateType.Null, null, -1, 1, null, -1, 0, this.ParentElement.IsChainReaction);
            Dot2D dot = new Dot2D(point);
            Vector2D diffVector = null;
            double angle;
            switch (this.CurOperateItem.Name)
            {
                case ElementOperateItemName.ControlPoint:
                    if (this.CurOperateItem.Index >= 1 && this.CurOperateItem.Index <= ControlPoints.Count)
                    {
                        // diffVector is the offset from the handle's current dot to the pointer;
                        // an out-of-range index leaves it null but still reports a Control
                        // operation.
                        diffVector = dot - this.ControlPoints[CurOperateItem.Index - 1].Dot;
                    }
                    result = new ElementOperateArgs(ParentElement, ElementOperateType.Control, dot, this.CurOperateItem.Index, 1, diffVector, -1, 0, ParentElement.IsChainReaction);
                    break;
                case ElementOperateItemName.RotatePoint:
                    // The angle is measured from the origin-to-handle vector to the
                    // origin-to-pointer vector, both taken about the current rotation origin.
                    Vector2D baseVec = this.RotatePoint.Dot - this.RotateOrigin.Dot;
                    Vector2D curVec = new Dot2D(point) - this.RotateOrigin.Dot;
                    angle = ((Vector2D)baseVec).ComputeAngle((Vector2D)curVec);
                    result = new ElementOperateArgs(ParentElement, ElementOperateType.Rotate, this.RotateOrigin.Dot, 6, 1, null, -1, angle, ParentElement.IsChainReaction);
                    break;
                case ElementOperateItemName.RotateOrigin:
                    // Passes the new origin and its offset from the old origin; the rotation angle
                    // stays 0.
                    result = new ElementOperateArgs(ParentElement, ElementOperateType.MoveRotateOrigin, dot, 5, 1, dot - this.RotateOrigin.Dot, -1, 0, ParentElement.IsChainReaction);
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <inheritdoc />
        public override void Display(DrawGraphics ds)
        {
            base.Display(ds);
            // Handles are skipped entirely while the element refuses operations or is being edited
            // internally.
            if (this.ParentElement != null && this.ParentElement.NotAcceptOperate)
            {
                return;
            }
            if (this.ParentElement != null && this.ParentElement.IsInsideEditing)
            {
                return;
            }
            base.Display(ds);
            // A locked element shows a lock icon at each control dot instead of any handles.
            if (this.ParentElement != null && this.ParentElement.IsLocked)
            {
                foreach (FlagPoint item in ControlPoints)
                {
                    // The box is 15 PelsWidth units square and offset by half of that, 7.5, so the
                    // icon is centred on the dot.
                    RectangleF rect = new RectangleF((float)(item.Dot.X - 7.5 * PelsWidth), (float)(item.Dot.Y - 7.5 * PelsWidth), 15f * PelsWidth, 15f * PelsWidth);
                    ds.Graphics.DrawImage(Properties.Resources.Locked, rect);
                }
            }
            else
            {
                // Rotate handles are drawn before control handles, so control handles are painted
                // on top.
                if (RotateViald)
                {
                    if (RotatePoint != null)
                    {
                        RotatePoint.Display(ds);
                    }
                    if (RotateOrigin != null)
                    {
                        RotateOrigin.Display(ds);
                    }
                }
                if (ControlPointsViald)
                {
                    foreach (FlagPoint item in ControlPoints)
                    {
                        item.Display(ds);
                    }
                }
            }

        }

        #endregion

        #region 函数

        /// <inheritdoc />
        public override bool Capture(PointF point)
        {
            if (RotateViald)
            {
                // While a rotate handle is the current item, capture holds whatever the point, so
                // a drag continues even when the pointer leaves the handle.
                if (this.CurOperateItem.Name == ElementOperateItemName.RotatePoint ||
                    this.CurOperateItem.Name == ElementOperateItemName.RotateOrigin)
                {
                    return true;
                }
                if (RotatePoint != null && RotatePoint.Capture(point))
                {
                    return true;
                }
                if (RotateOrigin != null && RotateOrigin.Capture(point))
                {
                    return true;
                }
            }

            if (ControlPointsViald)
            {
                // Likewise, any current control-point item keeps capture without testing the
                // point.
                if (this.CurOperateItem.Name == ElementOperateItemName.ControlPoint)
                {
                    return true;
                }
                foreach (FlagPoint item in ControlPoints)
                {
                    if (item.Capture(point))
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        /// <inheritdoc />
        public override ElementOperateItemArgs GetOperateOnPoint(PointF point)
        {
            if (ControlPointsViald)
            {
                // Control points are tested first, so where one overlaps a rotate handle the
                // control point wins.
                foreach (FlagPoint item in ControlPoints)
                {
                    if (item.Capture(point))
                    {
                        return new ElementOperateItemArgs(ElementOperateItemName.ControlPoint, item.Index);
                    }
                }
            }
            // Rotate handles are tested only when both exist; their index is 0.
            if (RotateViald && RotatePoint != null && RotateOrigin != null)
            {
                if (RotatePoint.Capture(point))
                {
                    return new ElementOperateItemArgs(ElementOperateItemName.RotatePoint, 0);
                }
                if (RotateOrigin.Capture(point))
                {
                    return new ElementOperateItemArgs(ElementOperateItemName.RotateOrigin, 0);
                }
            }
            // Null with index -1 signals that no handle lies under the point.
            return new ElementOperateItemArgs(ElementOperateItemName.Null, -1);
        }
        #endregion
    }
}
