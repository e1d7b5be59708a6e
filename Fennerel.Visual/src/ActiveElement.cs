/*
 * Turns mouse and keyboard input on a drawable element into moves, zooms, rotations,
 * rotation-origin moves and control-point edits of the Graph that holds its geometry, and draws a
 * SizeRectangle and a Transforms helper as its handles. OnMouseDown picks a target in priority
 * order (a transform handle, then a size handle, then the body), raises OperateStart and remembers
 * the operation name. OnMouseMove turns each pointer position into an ElementOperateArgs for Move,
 * Zoom, Rotate, MoveRotateOrigin or Control. OnMouseUp ends the handles, clears the operation
 * state and raises the matching OperateEnd. Each public transform lets the element that started it
 * snap the request to Precision or PrecisionOfAngle in an On…ing step, which may cancel it; the
 * transform is then applied to the Graph, followed by the On…ed event and a redraw. While inside
 * editing is on, captured pointer input goes to the Inside* hooks, and NotAcceptOperate keeps the
 * drag handlers from changing the shape.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;

using Fennerel.Measurement;
using Fennerel.Forms.Views;
using Fennerel.VectorGraphics;
using Fennerel.Forms.Drawing;
using Fennerel.Math;
using Fennerel.Comment;

using Rectangle = Fennerel.VectorGraphics.Rectangle;
using MouseEventArgs = Fennerel.Forms.Views.MouseEventArgs;
using KeyEventArgs = Fennerel.Forms.Views.KeyEventArgs;

namespace Fennerel.Visual
{
    /// <summary>
    /// Only transient interaction state is marked NonSerialized: the current operation, the active
    /// handle, the grab offset, the handle helpers and the inside-editing flags. The lock,
    /// selection, tab index, origin fraction, angle, precision and Graph fields travel with the
    /// object. After deserialization, the lazy getters of CurOperating, CurOperateItem,
    /// SizeRectangle and Transforms rebuild the transient parts on first access.
    /// </summary>
    [Serializable]
    public abstract class ActiveElement : VisualElement, IComparable<ActiveElement>
    {
        protected ActiveElement()
            : base()
        {
            // This is one unit of padding on each side. Region adds it to the union of the handle
            // regions, so the refreshed area reaches slightly beyond the drawn handles.
            this.BlankMargins = new LengthMargins(1.0, 1.0, 1.0, 1.0);
        }

        protected ActiveElement(PointF point, bool b_create)
            : base()
        {
            this.BlankMargins = new LengthMargins(1.0, 1.0, 1.0, 1.0);
            // The creation flag set here stays on until OnMouseUp clears it, so a newly placed
            // element counts as being created through its first press and release.
            this.IsCreating = b_create;
        }

        /// <summary>
        /// Routes pointer motion in three tiers. First, inside editing takes the points it
        /// captures. Otherwise, an operation already under way keeps its handler. With no operation
        /// under way the pointer only hovers, and the first handle set that captures it chooses the
        /// cursor. The handlers both set the cursor and, when a handle is active, apply the change.
        /// </summary>
        protected internal override void OnMouseMove(MouseEventArgs e)
        {
            // Inside editing only claims points that Capture accepts. Points outside still run the
            // normal handlers, which NotAcceptOperate then stops from changing the element.
            if (this.IsInsideEditing && this.Capture(e.GSPoint))
            {
                InsideMouseMove(e);
            }
            else
            {
                base.OnMouseMove(e);
                // CurOperating is never null, because its getter supplies a Null-type placeholder,
                // so its type tells whether a drag is live. A live rotation, control-point or
                // origin drag stays with Transforms, and a live zoom stays with SizeRectangle, as
                // long as that helper still captures the point.
                if (this.CurOperating.OperatType == ElementOperateType.Control || this.CurOperating.OperatType == ElementOperateType.MoveRotateOrigin || this.CurOperating.OperatType == ElementOperateType.Rotate)
                {
                    if (this.Transforms != null && this.Transforms.Capture(e.GSPoint))
                    {
                        this.TransformsOperate(e);
                    }
                }
                else if (this.CurOperating.OperatType == ElementOperateType.Zoom)
                {
                    if (this.SizeRectangle != null && this.SizeRectangle.Capture(e.GSPoint))
                    {
                        this.SizeRectangleOperate(e);
                    }
                }
                else if (this.CurOperating.OperatType == ElementOperateType.Move)
                {
                    // A live move goes straight to ElementMoveOperate without any hit test, so the
                    // element keeps following the pointer even after it leaves the shape.
                    this.ElementMoveOperate(e);
                }
                else if (this.Transforms != null && this.Transforms.Capture(e.GSPoint))
                {
                    this.TransformsOperate(e);
                }
                else if (this.SizeRectangle != null && this.SizeRectangle.Capture(e.GSPoint))
                {
                    this.SizeRectangleOperate(e);
                }
                else
                {
                    this.ElementMoveOperate(e);
                }
            }
        }

        /// <summary>
        /// Drags the whole element so that the point grabbed at mouse down stays under the pointer.
        /// The grab offset is pointer minus Location, taken in OnMouseDown. Each step asks for the
        /// difference between where Location must be and where it is now, so every step is measured
        /// from the current Location rather than added to the previous step.
        /// </summary>
        private void ElementMoveOperate(MouseEventArgs e)
        {
            if (NotAcceptOperate)
            {
                return;
            }
            if (this.CurOperateItem != null)
            {
                // This runs only for a body grab (CurOperateItem set to Elements in OnMouseDown)
                // or a move already recorded in CurOperating. A press outside the shape sets the
                // item to Null and skips this branch.
                if (this.CurOperateItem.Name == ElementOperateItemName.Elements || this.CurOperating.OperatType == ElementOperateType.Move)
                {
                    if (this.oldVectorLocationToMouseDot != null)
                    {
                        // Worked example: Location (10, 10) and a press at (15, 12) give an offset
                        // of (5, 2). With the pointer at (18, 12) the vector is (18, 12) − (10,
                        // 10) − (5, 2) = (3, 0), a three-unit move right. A zero vector means the
                        // pointer has not moved relative to the grab, and nothing is applied.
                        Vector2D v = new Dot2D(e.GSPoint) - new Dot2D(this.Location) - this.oldVectorLocationToMouseDot;
                        if (!v.IsEmpty)
                        {
                            // A fresh Move request names this element as Former, so OnMoving snaps
                            // the vector to Precision and raises Moving before the Graph moves.
                            // Chain reaction is off while the element is locked.
                            this.CurOperating = new ElementOperateArgs(this, ElementOperateType.Move, null, -1, 1, v, -1, 0, this.IsChainReaction);
                            this.CurOperating.AbsoluteOperate = true;
                            this.Move(this.CurOperating);
                        }
                        e.Cursor = ActiveElement.MoveCursor;
                        return;
                    }
                }
            }

            // Reached with no body grab, so the pointer is only hovering. The move cursor appears
            // while the pointer is over the shape.
            if (Contain(e.GSPoint))
            {
                e.Cursor = ActiveElement.MoveCursor;
            }
        }

        /// <summary>
        /// Handles the size frame. When a handle is active (started by SizeRectangle.StartOperate
        /// on mouse down), it converts the pointer into an operation and applies it if that
        /// operation is a Zoom. With no handle active, it only sets the resize cursor for the
        /// handle under the pointer.
        /// </summary>
        private void SizeRectangleOperate(MouseEventArgs e)
        {
            if (NotAcceptOperate)
            {
                return;
            }
            if (this.SizeRectangle.CurOperateItem.Name != ElementOperateItemName.Null)
            {
                // The operation built by the size frame replaces CurOperating. This is how
                // OnMouseMove recognises a live zoom on the next move.
                this.CurOperating = this.SizeRectangle.Operating(e.GSPoint);
                if (this.CurOperating.OperatType != ElementOperateType.Null)
                {
                    e.Cursor = this.SetZoomCursor(this.SizeRectangle.CurOperateItem);
                    switch (this.CurOperating.OperatType)
                    {
                        case ElementOperateType.Zoom:
                            // AbsoluteOperate makes Zoom use the dot and vectors carried in the
                            // request instead of looking them up by index on the size frame.
                            this.CurOperating.AbsoluteOperate = true;
                            this.Zoom(this.CurOperating);
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // Hover case. A null result means no handle is under the point, and the cursor is
                // left as it is.
                ElementOperateItemArgs p = this.SizeRectangle.GetOperateOnPoint(e.GSPoint);
                if (p != null)
                {
                    e.Cursor = this.SetZoomCursor(p);
                }
            }
        }
        
        /// <summary>
        /// Picks the resize cursor for a size-frame handle and turns it with the element, so the
        /// arrows follow the handle's direction on screen. Angle, in degrees, is shifted by 22.5,
        /// reduced modulo 180 and divided by 45. This splits each half turn into four 45-degree
        /// sectors centred on 0, 45, 90 and 135, and tStep is the sector number.
        /// </summary>
        private Cursor SetZoomCursor(ElementOperateItemArgs e)
        {
            double angle = this.Angle;
            // Worked example: Angle 30 gives (30 + 22.5) % 180 / 45 = 1.17, so tStep is 1. Angle
            // 170 gives 192.5 % 180 = 12.5, and 12.5 / 45 = 0.28, so tStep is 0, the same sector
            // as 0 degrees.
            double pAngle = (angle + 22.5) % 180 / 45;
            int tStep = (int)pAngle;
            Cursor result = null;
            switch (e.Name)
            {
                // Sides 0 and 2 share one cursor sequence, and sides 1 and 3 share another that
                // starts 90 degrees later. Each 45-degree sector moves to the next cursor in the
                // order horizontal, NW–SE diagonal, vertical, NE–SW diagonal.
                case ElementOperateItemName.SizeSide:
                    {
                        if (e.Index == 0 || e.Index == 2)
                        {
                            switch (tStep)
                            {
                                case 0: { result = ActiveElement.LRZoomCursor; break; }
                                case 1: { result = ActiveElement.LTRBZoomCursor; break; }
                                case 2: { result = ActiveElement.TBZoomCursor; break; }
                                case 3: { result = ActiveElement.RTLBZoomCursor; break; }
                                default: break;
                            }
                        }
                        else if (e.Index == 1 || e.Index == 3)
                        {
                            switch (tStep)
                            {
                                case 0: { result = ActiveElement.TBZoomCursor; break; }
                                case 1: { result = ActiveElement.RTLBZoomCursor; break; }
                                case 2: { result = ActiveElement.LRZoomCursor; break; }
                                case 3: { result = ActiveElement.LTRBZoomCursor; break; }
                                default: break;
                            }
                        }
                    }
                    break;
                // Corner dots use the diagonal starts. Dots 0 and 3 start on the NW–SE diagonal
                // and dots 1 and 2 on the NE–SW diagonal, and each advances one cursor per sector
                // in the same cyclic order as the sides.
                case ElementOperateItemName.SizeDot:
                    {
                        if (e.Index == 0 || e.Index == 3)
                        {
                            switch (tStep)
                            {
                                case 0: { result = ActiveElement.LTRBZoomCursor; break; }
                                case 1: { result = ActiveElement.TBZoomCursor; break; }
                                case 2: { result = ActiveElement.RTLBZoomCursor; break; }
                                case 3: { result = ActiveElement.LRZoomCursor; break; }
                                default: break;
                            }
                        }
                        else if (e.Index == 1 || e.Index == 2)
                        {
                            switch (tStep)
                            {
                                case 0: { result = ActiveElement.RTLBZoomCursor; break; }
                                case 1: { result = ActiveElement.LRZoomCursor; break; }
                                case 2: { result = ActiveElement.LTRBZoomCursor; break; }
                                case 3: { result = ActiveElement.TBZoomCursor; break; }
                                default: break;
                            }
                        }
                    }
                    break;
                default: break;
            }

            return result;
        }

        /// <summary>
        /// This is the pattern shared by every public transform here. Only the element named as
        /// Former runs the On…ing step, which can snap the request and cancel it; other elements
        /// receiving the same request apply it as given. The On…ed step runs only if nothing
        /// cancelled the request.
        /// </summary>
        public void MoveRotateOrigin(ElementOperateArgs ops)
        {
            if (ops.Former == this)
            {
                OnMovingRotateOrigin(ops);
                if (ops.Cancel)
                {
                    return;
                }
            }

            // When this element is the Former, the vector applied here is the one
            // OnMovingRotateOrigin replaced with its snapped version.
            this.MoveRotateOrigin(ops.Vector0);

            if (!ops.Cancel)
            {
                OnMovedRotateOrigin(ops);
            }
        }

        /// <summary>
        /// Snaps the new rotation origin to the Precision grid and turns the request into the
        /// snapped delta.
        /// </summary>
        protected virtual void OnMovingRotateOrigin(ElementOperateArgs e)
        {
            Dot2D dot = this.RotateOrigin + e.Vector0;
            // The half-step offset is added before DecimalTrim, which uses Precision as its step.
            // If DecimalTrim cuts down to a multiple of that step, this gives the nearest
            // multiple: with Precision 1, a coordinate of 3.6 becomes 4.1 and is cut to 4.
            dot.X = ValueTransform.DecimalTrim(dot.X + this.Precision * 0.5, this.Precision);
            dot.Y = ValueTransform.DecimalTrim(dot.Y + this.Precision * 0.5, this.Precision);

            // The zero test uses the raw vector, before snapping. A nonzero request that snaps to
            // no change still goes ahead with a zero delta.
            if (System.Math.Abs(e.Vector0.Length) < double.Epsilon)
            {
                e.Cancel = true;
                return;
            }
            else
            {
                // Rewriting Vector0 here means the MovingRotateOrigin handlers and the
                // MoveRotateOrigin(Vector2D) call both see the snapped delta.
                e.Vector0 = dot - this.RotateOrigin;
            }

            if (MovingRotateOrigin != null)
            {
                MovingRotateOrigin(this, e);
            }
        }
        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> MovingRotateOrigin;

        /// <summary>
        /// Raises the event first and only then asks for a refresh of GetVisualUpdateRegion, so
        /// handlers may change the element before the redraw is requested.
        /// </summary>
        protected virtual void OnMovedRotateOrigin(ElementOperateArgs e)
        {
            if (MovedRotateOrigin != null)
            {
                MovedRotateOrigin(this, e);
            }

            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }
        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> MovedRotateOrigin;

        /// <summary>
        /// Stores a rotation-origin move as fractions of the contain rectangle rather than as a
        /// point, so the origin keeps its relative place when the element is moved, zoomed or
        /// rotated. Without a contain rectangle there is nothing to measure against, and the call
        /// does nothing.
        /// </summary>
        protected void MoveRotateOrigin(Vector2D vector)
        {
            Rectangle fixRec = this.ContainRectangle;
            if (fixRec == null)
            {
                return;
            }

            // This is the offset of the new origin from the rectangle's origin corner.
            Vector2D dot = (this.RotateOrigin + vector) - fixRec.Origin;
            // Each fraction divides dot^side by side^side, which is the projection coefficient
            // when ^ is the dot product. With Side1 of length 20 along x and an offset of (5, 0),
            // Width becomes 5·20/400 = 0.25. Width is measured along Side1 and Height along Side0,
            // the same pairing Size uses.
            this.OriginSize = new LengthSize((dot ^ fixRec.Side1) / (fixRec.Side1 ^ fixRec.Side1), (dot ^ fixRec.Side0) / (fixRec.Side0 ^ fixRec.Side0));
        }

        /// <summary>
        /// Set while inside editing is on (see OnIsInsideEditingChanged). While it is true, the
        /// move, size and transform drag handlers return at once, so a drag cannot reshape the
        /// element during inside editing.
        /// </summary>
        protected internal bool NotAcceptOperate
        {
            get
            {
                return this._NotAcceptOperate;
            }
            set
            {
                if (this._NotAcceptOperate != value)
                {
                    this._NotAcceptOperate = value;
                }
            }
        }

        [NonSerialized]
        private bool _NotAcceptOperate = false;

        /// <summary>
        /// Transform-handle counterpart of SizeRectangleOperate. With a control point, rotation
        /// point or rotation origin active, it builds the operation from the pointer, sets the
        /// matching cursor and applies the operation. Otherwise it only sets the hover cursor.
        /// </summary>
        private void TransformsOperate(MouseEventArgs e)
        {
            if (NotAcceptOperate)
            {
                return;
            }
            if (this.Transforms.CurOperateItem.Name != ElementOperateItemName.Null)
            {
                // Operating returns the operation for the current pointer. Its type, not the
                // handle name, decides which transform runs, while the handle name chooses the
                // cursor.
                this.CurOperating = this.Transforms.Operating(e.GSPoint);
                if (this.CurOperating.OperatType != ElementOperateType.Null)
                {
                    switch (this.Transforms.CurOperateItem.Name)
                    {
                        case ElementOperateItemName.ControlPoint: {e.Cursor = ActiveElement.ControlCursor; } break;
                        case ElementOperateItemName.RotatePoint: { e.Cursor = ActiveElement.RotateCursor; } break;
                        case ElementOperateItemName.RotateOrigin:{ e.Cursor = ActiveElement.MoveOriginCursor; } break;
                    }

                    switch (this.CurOperating.OperatType)
                    {
                        // Marking the request absolute makes Rotate turn about the request's own
                        // Dot instead of RotateOrigin. For Control, the flag must be set for the
                        // control dot to be applied at all.
                        case ElementOperateType.Rotate:
                            this.CurOperating.AbsoluteOperate = true;
                            this.Rotate(this.CurOperating);
                            break;
                        case ElementOperateType.MoveRotateOrigin:
                            this.CurOperating.AbsoluteOperate = true;
                            this.MoveRotateOrigin(this.CurOperating);
                            break;
                        case ElementOperateType.Control:
                            this.CurOperating.AbsoluteOperate = true;
                            this.Control(this.CurOperating);
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // A null result means no transform handle is under the pointer.
                ElementOperateItemArgs op = this.Transforms.GetOperateOnPoint(e.GSPoint);
                if (op != null)
                {
                    switch (op.Name)
                    {
                        case ElementOperateItemName.ControlPoint: e.Cursor = ActiveElement.ControlCursor; break;
                        case ElementOperateItemName.RotatePoint: e.Cursor = ActiveElement.RotateCursor; break;
                        case ElementOperateItemName.RotateOrigin: e.Cursor = ActiveElement.MoveOriginCursor; break;
                        default: break;
                    }
                }
            }
        }

        /// <summary>
        /// Snaps the control dot to the Precision grid in place, using the same half-step offset as
        /// OnMoving. This step never cancels by itself, but Controling handlers can set Cancel
        /// before Control checks it.
        /// </summary>
        protected virtual void OnControling(ElementOperateArgs sra)
        {
            sra.Dot.X = ValueTransform.DecimalTrim(sra.Dot.X + this.Precision * 0.5, this.Precision);
            sra.Dot.Y = ValueTransform.DecimalTrim(sra.Dot.Y + this.Precision * 0.5, this.Precision);
            if (Controling != null)
            {
                Controling(this, sra);
            }
        }

        protected virtual void OnControled(ElementOperateArgs e)
        {
            if (Controled != null)
            {
                Controled(this, e);
            }

            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// Finishes whatever the press started, in a fixed order. Both handle helpers end their
        /// operation. The transient operation state is cleared, so Display and Capture fall back to
        /// idle behaviour. Creation mode ends. Finally, OperateEnd is raised once for the operation
        /// recorded at mouse down.
        /// </summary>
        protected internal override void OnMouseUp(MouseEventArgs e)
        {
            if (this.SizeRectangle != null)
            {
                this.SizeRectangle.EndOperate(e.GSPoint);
            }

            if (this.Transforms != null)
            {
                this.Transforms.EndOperate(e.GSPoint);
            }
        
            // Clearing these makes the next reads of CurOperating and CurOperateItem return Null
            // placeholders. That ends the live-drag branches of OnMouseMove and the always-true
            // branch of Capture.
            this.CurOperating = null;
            this.CurOperateItem = null;
            this.oldVectorLocationToMouseDot = null;

            // Any release ends creation mode, whether or not the press started an operation.
            this.IsCreating = false;
        
            // currentOperate is empty when the press started nothing, such as a press outside the
            // shape or inside editing. In that case no OperateEnd is raised without a matching
            // OperateStart.
            if (!string.IsNullOrEmpty(currentOperate))
            {
                OnOperateEnd(new OperateEventArgs(new OperateInfo(currentOperate)));
                currentOperate = "";
            }

            // Capture is evaluated after the state was cleared, so here it answers from the
            // handles and the shape alone.
            if (IsInsideEditing && Capture(e.GSPoint))
            {
                InsideMouseUp(e);
            }
            else
            {
                base.OnMouseUp(e);
            }
        }

        /// <summary>
        /// Tab and Enter are always consumed and reported through TabKeyDown and EnterKeyDown, even
        /// on a locked element. Arrow keys nudge an unlocked element by one precision step, while a
        /// locked element passes the key to the base class instead.
        /// </summary>
        protected internal override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                OnTabKeyDown(e);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                OnEnterKeyDown(e);
                e.Handled = true;
            }
            else
            {
                if (!this.IsLocked)
                {
                    Vector2D v = null;
                    double precision = 0;
                    // With two or more elements selected, the nudge uses the shared
                    // DefaultPrecision, so elements with different Precision values all move the
                    // same distance. A single element uses its own Precision.
                    if (Container != null && Container.SelectedElements != null && Container.SelectedElements.Count >= 2)
                    {
                        precision = DefaultPrecision;
                    }
                    else
                    {
                        precision = Precision;
                    }

                    switch (e.KeyCode)
                    {
                        // Up gives a negative Y step, so Y grows downward on this surface. Other
                        // keys leave v null, so nothing happens, and on an unlocked element they
                        // are not passed to the base class.
                        case Keys.Left: { v = new Vector2D(-precision, 0); } break;
                        case Keys.Up: { v = new Vector2D(0, -precision); } break;
                        case Keys.Right: { v = new Vector2D(precision, 0); } break;
                        case Keys.Down: { v = new Vector2D(0, precision); } break;
                    }

                    // Each nudge is wrapped in its own OperateStart and OperateEnd named Move and
                    // runs with chain reaction off. OnMoving still snaps the vector to Precision.
                    if (v != null && !v.IsEmpty)
                    {
                        OnOperateStart(new OperateEventArgs(new OperateInfo("Move")));
                        ElementOperateArgs op = new ElementOperateArgs(this, ElementOperateType.Move, null, -1, 1, v, -1, 0, false);
                        Move(op);
                        OnOperateEnd(new OperateEventArgs(new OperateInfo("Move")));
                    }
                }
                else
                {
                    base.OnKeyDown(e);
                }
            }
        }

        /// <summary>
        /// These are class-wide fallback steps. PrecisionOfAngle and Precision return them while an
        /// element's own value is below the minimum. The angle step is in radians, as the
        /// conversion in PrecisionOfDegree shows.
        /// </summary>
        private static double _DefaultPrecisionOfAngle = 0.09817477042468103;
        private static double _DefaultPrecision = 1.0;

        /// <summary>
        /// Static, so a change affects every element still using the default. Values below
        /// constMinPrecisionOfAngle are raised to that minimum.
        /// </summary>
        public static double DefaultPrecisionOfAngle
        {
            get
            {
                return _DefaultPrecisionOfAngle;
            }
            set
            {
                _DefaultPrecisionOfAngle = value;
                if (_DefaultPrecisionOfAngle < constMinPrecisionOfAngle)
                {
                    _DefaultPrecisionOfAngle = constMinPrecisionOfAngle;
                }
            }
        }

        /// <summary>
        /// Applies the same clamping to the length step: anything below constantMinPrecision is
        /// stored as that minimum, so a zero or negative default is never kept.
        /// </summary>
        public static double DefaultPrecision
        {
            get
            {
                return _DefaultPrecision;
            }
            set
            {
                _DefaultPrecision = value;
                if (_DefaultPrecision < constantMinPrecision)
                {
                    _DefaultPrecision = constantMinPrecision;
                }
            }
        }

        /// <summary>
        /// Cursors are static and shared by every element, and the public properties of the same
        /// names replace them for all elements at once. Two of them are built from embedded cursor
        /// resources when the type is first used.
        /// </summary>
        [NonSerialized]
        private static Cursor _LRZoomCursor = Cursors.SizeWE;
        [NonSerialized]
        private static Cursor _TBZoomCursor = Cursors.SizeNS;
        [NonSerialized]
        private static Cursor _LTRBZoomCursor = Cursors.SizeNWSE;
        [NonSerialized]
        private static Cursor _MoveCursor = Cursors.SizeAll;
        [NonSerialized]
        private static Cursor _RTLBZoomCursor = Cursors.SizeNESW;
        [NonSerialized]
        private static Cursor _ControlCursor = new Cursor(new System.IO.MemoryStream(Properties.Resources.Control));
        [NonSerialized]
        private static Cursor _RotateCursor = new Cursor(new System.IO.MemoryStream(Properties.Resources.Rotate));
        [NonSerialized]
        private static Cursor _MoveOriginCursor = Cursors.Cross;

        /// <summary>
        /// True between an inside-editing mouse down and the next inside-editing mouse up.
        /// InsideMouseUp reports a click only while this is set.
        /// </summary>
        [NonSerialized]
        private bool bInsideMouseDowned;

        /// <summary>
        /// Override point for the objects edited while inside editing is on; the base returns null.
        /// </summary>
        [Browsable(false)]
        public virtual object[] InsideEditedObjects
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// These hooks receive the inside-editing pointer input that this element captures. An
        /// override of InsideMouseDown should still call the base, so that InsideMouseUp can detect
        /// a click.
        /// </summary>
        protected virtual void InsideMouseMove(MouseEventArgs e)
        {

        }

        protected virtual void InsideMouseDoubleClick(MouseEventArgs e)
        {

        }

        protected virtual void InsideMouseClick(MouseEventArgs e)
        {

        }

        protected virtual void InsideMouseDown(MouseEventArgs e)
        {
            this.bInsideMouseDowned = true;
        }

        /// <summary>
        /// A click is a down and an up both delivered here, with the release inside the shape. The
        /// flag is cleared on every release, whether inside or outside the shape.
        /// </summary>
        protected virtual void InsideMouseUp(MouseEventArgs e)
        {
            if (this.bInsideMouseDowned)
            {
                if (this.Contain(e.GSPoint))
                {
                    this.InsideMouseClick(e);
                }
                this.bInsideMouseDowned = false;
            }
        }

        /// <summary>
        /// Deselecting also ends inside editing, which in turn clears NotAcceptOperate. The redraw
        /// uses Region, the handle area, rather than GetVisualUpdateRegion.
        /// </summary>
        protected virtual void OnIsSelectedChanged(EventArgs e)
        {
            if (!IsSelected && IsInsideEditing)
            {
                IsInsideEditing = false;
            }
            if (IsSelectedChanged != null)
            {
                this.IsSelectedChanged(this, e);
            }

            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.Region, true, true, true));
        }

        /// <summary>
        /// When inside editing is off, a double-click switches it on instead of reaching the base
        /// class. Once it is on, a double-click the element captures goes to
        /// InsideMouseDoubleClick, and one it does not capture goes to the base class.
        /// </summary>
        protected internal override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (IsInsideEditing && Capture(e.GSPoint))
            {
                InsideMouseDoubleClick(e);
            }
            else
            {
                if (!IsInsideEditing)
                {
                    IsInsideEditing = true;
                }
                else
                {
                    base.OnMouseDoubleClick(e);
                }
            }
        }

        /// <summary>
        /// Starts an operation by priority: a transform handle first, then a size handle, then the
        /// body. Each start raises OperateStart and stores the same name in currentOperate, so
        /// OnMouseUp can raise the matching OperateEnd.
        /// </summary>
        protected internal override void OnMouseDown(MouseEventArgs e)
        {
            // Reset first so that a press which starts nothing leaves no stale name for OnMouseUp.
            currentOperate = "";
            if (IsInsideEditing && Capture(e.GSPoint))
            {
                InsideMouseDown(e);
            }
            else
            {
                base.OnMouseDown(e);
                // Transforms.StartOperate selects the active handle, and its name picks the cursor
                // and the operation name. A captured point whose handle is none of the three
                // starts nothing.
                if (this.Transforms != null && this.Transforms.Capture(e.GSPoint))
                {
                    this.Transforms.StartOperate(e.GSPoint);
                    switch (this.Transforms.CurOperateItem.Name)
                    {
                        case ElementOperateItemName.ControlPoint:
                            {
                                e.Cursor = ActiveElement.ControlCursor;
                                OnOperateStart(new OperateEventArgs(new OperateInfo("Control")));
                                currentOperate = "Control";
                            }
                            break;
                        case ElementOperateItemName.RotatePoint:
                            {
                                e.Cursor = ActiveElement.RotateCursor;
                                OnOperateStart(new OperateEventArgs(new OperateInfo("Rotate")));
                                currentOperate = "Rotate";
                            }
                            break;
                        case ElementOperateItemName.RotateOrigin:
                            {
                                e.Cursor = ActiveElement.MoveOriginCursor;
                                OnOperateStart(new OperateEventArgs(new OperateInfo("MoveRotateOrigin")));
                                currentOperate = "MoveRotateOrigin";
                            }
                            break;
                        default: break;
                    }
                }
                else if (this.SizeRectangle != null && this.SizeRectangle.Capture(e.GSPoint))
                {
                    // StartOperate returns the grabbed handle, which sets the resize cursor at
                    // once. Side and corner handles both start a Zoom.
                    ElementOperateItemArgs tsroa = this.SizeRectangle.StartOperate(e.GSPoint);
                    e.Cursor = this.SetZoomCursor(tsroa);
                    switch (this.SizeRectangle.CurOperateItem.Name)
                    {
                        case ElementOperateItemName.SizeSide:
                            {
                                OnOperateStart(new OperateEventArgs(new OperateInfo("Zoom")));
                                currentOperate = "Zoom";
                            }
                            break;
                        case ElementOperateItemName.SizeDot:
                            {
                                OnOperateStart(new OperateEventArgs(new OperateInfo("Zoom")));
                                currentOperate = "Zoom";
                            }
                            break;
                        default: break;
                    }
                }
                else
                {
                    // The grab offset is taken on every body-level press, inside the shape or not.
                    // ElementMoveOperate acts on it only when the body was grabbed or a move is
                    // already live.
                    this.oldVectorLocationToMouseDot = new Dot2D(e.GSPoint) - new Dot2D(this.Location);
                    if (Contain(e.GSPoint))
                    {
                        this.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.Elements, 0);
                        e.Cursor = ActiveElement.MoveCursor;
                        OnOperateStart(new OperateEventArgs(new OperateInfo("Move")));
                        currentOperate = "Move";
                    }
                    else
                    {
                        // A press outside the shape records a Null item, so later pointer motion
                        // only hovers.
                        this.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.Null, 0);
                    }
                }
            }
        }

        /// <summary>
        /// While an operation is live, both handle sets are drawn, even on a locked element.
        /// </summary>
        protected virtual void DragingDisplay(DrawGraphics ds)
        {
            this.NormalDisplay(ds);
            if (this.SizeRectangle != null)
            {
                this.SizeRectangle.Display(ds);
            }
            if (this.Transforms != null)
            {
                this.Transforms.Display(ds);
            }
        }

        /// <summary>
        /// Selected drawing always shows the size frame but hides the transform handles while the
        /// element is locked.
        /// </summary>
        protected virtual void SeletectedDisplay(DrawGraphics ds)
        {
            this.NormalDisplay(ds);
            if (this.SizeRectangle != null)
            {
                this.SizeRectangle.Display(ds);
            }
            if (this.Transforms != null && !IsLocked)
            {
                this.Transforms.Display(ds);
            }
        }

        /// <summary>
        /// Focused drawing hides both handle sets while the element is locked.
        /// </summary>
        protected virtual void FocusedDisplay(DrawGraphics ds)
        {
            this.NormalDisplay(ds);
            if (this.SizeRectangle != null && !IsLocked)
            {
                this.SizeRectangle.Display(ds);
            }
            if (this.Transforms != null && !IsLocked)
            {
                this.Transforms.Display(ds);
            }
        }

        /// <summary>
        /// Draws the element itself. Every other display mode starts from this one, so overriding
        /// it changes all of them.
        /// </summary>
        protected virtual void NormalDisplay(DrawGraphics ds)
        {

        }

        /// <summary>
        /// Printed, exported and previewed output uses NormalDisplay alone, so no handles appear in
        /// it.
        /// </summary>
        protected virtual void PrintDisplay(DrawGraphics ds)
        {
            this.NormalDisplay(ds);
        }

        /// <summary>
        /// Never returns null. A missing value is replaced by a placeholder of type Null with no
        /// Former, so callers can test OperatType directly. Setting null resets it to that
        /// placeholder on the next read.
        /// </summary>
        protected internal ElementOperateArgs CurOperating
        {
            get
            {
                if (this._CurOperating == null)
                {
                    this._CurOperating = new ElementOperateArgs(null, ElementOperateType.Null, null, -1, 1.0, null, -1, 0.0, false);
                }
                return this._CurOperating;
            }
            set
            {
                this._CurOperating = value;
            }
        }

        [NonSerialized]
        private ElementOperateArgs _CurOperating;

        /// <summary>
        /// A locked element hides its handles when selected or focused, ignores arrow-key nudges,
        /// and stops Capture from claiming handle points. It also turns chain reaction off for drag
        /// moves and Angle rotations.
        /// </summary>
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("ActiveElement_IsLocked_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("ActiveElement_IsLocked_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Math.Design.BooleanConverter))]
        public bool IsLocked
        {
            get
            {
                return this._IsLocked;
            }
            set
            {
                if (this._IsLocked != value)
                {
                    this._IsLocked = value;
                    this.OnIsLockedChanged(EventArgs.Empty);
                }
            }
        }

        private bool _IsLocked = false;

        /// <summary>
        /// Passed with drag moves and Angle changes. It is virtual so that a derived type can
        /// decide differently.
        /// </summary>
        [Browsable(false)]
        public virtual bool IsChainReaction
        {
            get
            {
                return !IsLocked;
            }
        }

        [field: NonSerialized]
        public event EventHandler IsLockedChanged;

        protected virtual void OnIsLockedChanged(EventArgs e)
        {
            if (IsLockedChanged != null)
            {
                this.IsLockedChanged(this, e);
            }

            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.Region, true, true, false));
        }

        /// <summary>
        /// Becoming selected requires CanBeSelected, while becoming unselected is always allowed.
        /// The change event fires only when the value actually changes.
        /// </summary>
        [Browsable(false)]
        public bool IsSelected
        {
            get
            {
                return this._IsSelected;
            }
            set
            {
                if (this._IsSelected != value)
                {
                    if ((value && this.CanBeSelected) || (!value))
                    {
                        this._IsSelected = value;
                        this.OnIsSelectedChanged(new EventArgs());
                    }
                }
            }
        }

        private bool _IsSelected = false;

        /// <summary>
        /// Primary sort key in CompareTo. Changing it raises no event and requests no redraw.
        /// </summary>
        [Browsable(false)]
        public int TabIndex
        {
            get
            {
                return this._TabIndex;
            }
            set
            {
                if (this._TabIndex != value)
                {
                    this._TabIndex = value;
                }
            }
        }

        private int _TabIndex = 0;

        /// <summary>
        /// Uses the same gating as IsSelected, but with CanBeFocal.
        /// </summary>
        [Browsable(false)]
        public bool IsFocal
        {
            get
            {
                return this._IsFocal;
            }

            set
            {
                if (this._IsFocal != value)
                {
                    if ((value && this.CanBeFocal) || (!value))
                    {
                        this._IsFocal = value;
                        this.OnIsFocaledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private bool _IsFocal = false;

        [field: NonSerialized]
        public event EventHandler IsSelectedChanged;

        /// <summary>
        /// Created lazily, and only once the Graph reports a contain rectangle; until then it stays
        /// null, and Region, Location, Intersect, Capture and Zoom fall back accordingly. The
        /// setter can replace or clear it, and a cleared value is rebuilt on the next read.
        /// </summary>
        protected SizeRectangle SizeRectangle
        {
            get
            {
                if (this._SizeRectangle == null && this.ContainRectangle != null)
                {
                    this._SizeRectangle = new SizeRectangle(this);
                }
                return this._SizeRectangle;
            }
            set
            {
                this._SizeRectangle = value;
            }
        }

        [NonSerialized]
        private SizeRectangle _SizeRectangle;

        /// <summary>
        /// Hit test used to route pointer events. While an operation is live or the body is
        /// grabbed, it claims every point, so a drag keeps receiving events after the pointer
        /// leaves the shape. Otherwise handles count only on an unlocked element, and the last
        /// resort is the shape itself.
        /// </summary>
        public override bool Capture(PointF point)
        {
            if (CurOperating.OperatType != ElementOperateType.Null || this.CurOperateItem.Name == ElementOperateItemName.Elements)
            {
                return true;
            }
            else if (this.Transforms != null && this.Transforms.Capture(point) && !IsLocked)
            {
                return true;
            }
            else if (this.SizeRectangle != null && this.SizeRectangle.Capture(point) && !IsLocked)
            {
                return true;
            }
            else
            {
                return this.Contain(point);
            }
        }

        /// <summary>
        /// Uses the size frame's bounds when there is one, so rectangle intersection follows the
        /// frame rather than the exact shape.
        /// </summary>
        public override bool Intersect(System.Drawing.RectangleF rect)
        {
            if (this.SizeRectangle != null)
            {
                return this.SizeRectangle.Intersect(rect);
            }
            else
            {
                return base.Intersect(rect);
            }
        }

        /// <summary>
        /// Chooses one drawing mode, checked in this order: output to a printer, image or print
        /// preview; a live operation; selection; focus; otherwise normal. Print-type targets win
        /// even while an operation is live.
        /// </summary>
        public override void Display(Fennerel.Forms.Drawing.DrawGraphics ds)
        {
            if (ds.DrawTarget == Fennerel.Forms.Drawing.DrawTarget.Print ||
                ds.DrawTarget == Fennerel.Forms.Drawing.DrawTarget.Image ||
                ds.DrawTarget == Fennerel.Forms.Drawing.DrawTarget.PrintPreview)
            {
                PrintDisplay(ds);
            }
            else if (CurOperating.OperatType != ElementOperateType.Null)
            {
                this.DragingDisplay(ds);
            }
            else if (IsSelected)
            {
                this.SeletectedDisplay(ds);
            }
            else
            {
                if (IsFocal)
                {
                    this.FocusedDisplay(ds);
                }
                else
                {
                    this.NormalDisplay(ds);
                }
            }
        }

        /// <summary>
        /// Holds the geometry that every transform is delegated to, and assigning a different Graph
        /// requests a redraw. ContainRectangle, ControlDots, Contain and the lazy SizeRectangle all
        /// depend on it.
        /// </summary>
        protected Graph Graph
        {
            get
            {
                return this._Graph;
            }
            set
            {
                if (this._Graph != value)
                {
                    this._Graph = value;
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                }
            }
        }

        private Graph _Graph = null;

        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> Rotated;
        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> Rotating;

        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> Zooming;

        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> Zoomed;

        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> Moved;

        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> Moving;

        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> Controled;

        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> Controling;

        /// <summary>
        /// Gives the rotation origin as a point by looking up the OriginSize fractions on the
        /// current contain rectangle, so the point moves with the element. Returns null when there
        /// is no rectangle.
        /// </summary>
        protected internal Dot2D RotateOrigin
        {
            get
            {
                Rectangle r = this.ContainRectangle;
                if (r != null)
                {
                    return r[this.OriginSize.Height, this.OriginSize.Width];
                }
                return null;
            }
        }

        [field: NonSerialized]
        public event EventHandler OriginSizeChanged;

        protected virtual void OnOriginSizeChanged(EventArgs e)
        {
            if (OriginSizeChanged != null)
            {
                OriginSizeChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// Fractional position of the rotation origin inside the contain rectangle, with Width
        /// along Side1 and Height along Side0; the default is half of each. MoveRotateOrigin writes
        /// it, and each change raises OriginSizeChanged and a redraw.
        /// </summary>
        [CategoryByCulture("Category_Size", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(LengthSizeUnitConverter))]
        [DisplayNameByCulture("ActiveElement_OriginSize_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("ActiveElement_OriginSize_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public LengthSize OriginSize
        {
            get
            {
                return this._OriginSize;
            }
            set
            {
                if (this._OriginSize != value)
                {
                    this._OriginSize = value;
                    OnOriginSizeChanged(EventArgs.Empty);
                }
            }
        }

        private LengthSize _OriginSize = new LengthSize(0.5, 0.5);
        [field: NonSerialized]
        public event EventHandler AngleChanged;

        protected virtual void OnAngleChanged(EventArgs e)
        {
            if (AngleChanged != null)
            {
                AngleChanged(this, EventArgs.Empty);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// Angle in degrees. With a contain rectangle, the value is read from the direction of
        /// Side1, and writing it rotates the element by the difference: going from 0 to 90 sends a
        /// request of π/2 radians. Without a rectangle, the value is only stored.
        /// </summary>
        [CategoryByCulture("Category_Size", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(Math.Design.DoubleConverter))]
        [DisplayNameByCulture("ActiveElement_Angle_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("ActiveElement_Angle_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public double Angle
        {
            get
            {
                Rectangle r = this.ContainRectangle;
                if (r != null)
                {
                    return r.Side1.Angle / System.Math.PI * 180.0;
                }
                return this._Angle; 
            }
            set
            {
                Rectangle r = this.ContainRectangle;
                if (r != null)
                {
                    // The delta passes through OnRotating, which snaps it to PrecisionOfAngle and
                    // can cancel it, so the resulting angle may differ from the value set.
                    // AngleChanged is raised either way.
                    double t = (value / 180 * System.Math.PI) - r.Side1.Angle;
                    this.Rotate(new ElementOperateArgs(this, ElementOperateType.Rotate, null, -1, 1, null, -1, t, this.IsChainReaction));
                    OnAngleChanged(EventArgs.Empty);
                }
                else
                {
                    if (this._Angle != value)
                    {
                        this._Angle = value;
                        OnAngleChanged(EventArgs.Empty);
                    }
                }
            }
        }

        private double _Angle = 0;

        /// <summary>
        /// Snaps a zoom to whole Precision steps of the resulting side lengths rather than of the
        /// factors. The current lengths of the two size-frame vectors are multiplied by the
        /// requested factors, snapped, and turned back into factors.
        /// </summary>
        protected virtual void OnZooming(ElementOperateArgs e)
        {
            if (!e.Cancel)
            {
                double w1 = this.SizeRectangle.GetVector(0).Length;
                double w2 = this.SizeRectangle.GetVector(1).Length;

                // Worked example: a side of 20 with factor 1.13 gives 22.6. With Precision 1, the
                // half-step offset makes it 23.1 before DecimalTrim, and if that trims to 23, the
                // factor becomes 23/20 = 1.15.
                double l1 = w1 * e.Multiple0;
                double l2 = w2 * e.Multiple1;
                l1 = ValueTransform.DecimalTrim(l1 + this.Precision * 0.5, this.Precision);
                l2 = ValueTransform.DecimalTrim(l2 + this.Precision * 0.5, this.Precision);
                // Both lengths zero, or both lengths unchanged, cancel the zoom.
                if (System.Math.Abs(l1) < double.Epsilon && System.Math.Abs(l2) < Double.Epsilon || System.Math.Abs(l1 - w1) < double.Epsilon && System.Math.Abs(l2 - w2) < double.Epsilon)
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Multiple0 = l1 / w1;
                    e.Multiple1 = l2 / w2;
                }
            }

            // Zooming is raised even for a cancelled request, so handlers also see cancelled zooms
            // and can read e.Cancel.
            if (this.Zooming != null)
            {
                this.Zooming(this, e);
            }
        }

        protected virtual void OnZoomed(ElementOperateArgs e)
        {
            if (this.Zoomed != null)
            {
                this.Zoomed(this, e);
            }

            // After the handlers run, ReCalculateContainRectangle lets a derived type rebuild its
            // bounding rectangle from the zoomed geometry before the refresh is requested.
            this.ReCalculateContainRectangle();

            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// Empty hook; in this class it is called from OnZoomed.
        /// </summary>
        protected virtual void ReCalculateContainRectangle()
        {

        }

        protected virtual void OnRotated(ElementOperateArgs e)
        {
            if (this.Rotated != null)
            {
                this.Rotated(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// Snaps the absolute angle that would be reached, not the delta. The size frame's current
        /// angle plus the request is rounded to PrecisionOfAngle, and the delta is rewritten from
        /// that result. A result within half a step of the current angle cancels the request.
        /// </summary>
        protected virtual void OnRotating(ElementOperateArgs e)
        {
            // Example with a step of 0.1 and a current angle of 0.2: a request of 0.07 gives 0.27
            // + 0.05 = 0.32, which is trimmed to 0.3 if DecimalTrim cuts to the step, so e.Angle
            // becomes 0.1. A request of 0.04 gives 0.29, trimmed to 0.2; that is no change, so it
            // is cancelled.
            double t = Fennerel.Math.ValueTransform.DecimalTrim(this.SizeRectangle.Angle + e.Angle + this.PrecisionOfAngle * 0.5, this.PrecisionOfAngle);

            double m = t - this.SizeRectangle.Angle;

            if (System.Math.Abs(m) > this.PrecisionOfAngle * 0.5)
            {
                e.Angle = m;

                if (this.Rotating != null)
                {
                    this.Rotating(this, e);
                }
            }
            else
            {
                e.Cancel = true;
                return;
            }
        }

        protected virtual void OnMoved(ElementOperateArgs e)
        {
            if (this.Moved != null)
            {
                this.Moved(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// Moves Location onto the Precision grid. The target corner is snapped, and Vector0 is
        /// rewritten as the snapped difference, so handlers and the Graph move by the same amount.
        /// As with the rotation origin, only a raw zero vector cancels.
        /// </summary>
        protected virtual void OnMoving(ElementOperateArgs e)
        {
            Dot2D oldLocation = new Dot2D(this.Location);
            Dot2D dot = oldLocation + e.Vector0;
            dot.X = ValueTransform.DecimalTrim(dot.X + this.Precision * 0.5, this.Precision);
            dot.Y = ValueTransform.DecimalTrim(dot.Y + this.Precision * 0.5, this.Precision);

            if (System.Math.Abs(e.Vector0.Length) < double.Epsilon)
            {
                e.Cancel = true;
                return;
            }
            else
            {
                e.Vector0 = dot - oldLocation;
                if (this.Moving != null)
                {
                    this.Moving(this, e);
                }
            }
        }

        /// <summary>
        /// Screen area owned by the element: the size frame's region united with the transform
        /// handles' region, then grown by BlankMargins on all four sides. Empty parts are left out
        /// of the union, and an empty result is returned without margins.
        /// </summary>
        public override RectangleF Region
        {
            get
            {
                RectangleF r = new RectangleF();
                if (this.SizeRectangle != null)
                {
                    r = this.SizeRectangle.Region;
                }
                if (this.Transforms != null)
                {
                    if (!this.Transforms.Region.IsEmpty)
                    {
                        if (!r.IsEmpty)
                        {
                            r = RectangleF.Union(r, this.Transforms.Region);
                        }
                        else
                        {
                            r = this.Transforms.Region;
                        }
                    }
                }
                if (!r.IsEmpty)
                {
                    // Example: a region at (10, 20) of size 30 × 40 with unit margins becomes (9,
                    // 19) of size 32 × 42.
                    r = new RectangleF(r.Left - (float)this.BlankMargins.Left, r.Top - (float)this.BlankMargins.Top, r.Size.Width + (float)this.BlankMargins.Left + (float)this.BlankMargins.Right, r.Size.Height + (float)this.BlankMargins.Bottom + (float)this.BlankMargins.Top);
                }
                return r;
            }
        }

        /// <summary>
        /// Shape hit test; returns false whenever there is no Graph.
        /// </summary>
        public override bool Contain(PointF point)
        {
            return Graph != null && Graph.Contain(new Dot2D(point));
        }

        /// <summary>
        /// Raw geometry moves used by the public operations and the Location setter; they skip
        /// snapping and events. A null vector does nothing, and so does a zero angle in Rotate.
        /// </summary>
        protected virtual void Move(Vector2D vector)
        {
            if (vector == null)
            {
                return;
            }
            if (this.Graph != null)
            {
                this.Graph.Move(vector);
            }
        }

        /// <summary>
        /// Public move entry used by drags, arrow keys and chained elements. A request started by
        /// another element (Former is not this) is applied without snapping or the Moving event,
        /// but still raises Moved.
        /// </summary>
        public void Move(ElementOperateArgs ops)
        {
            if (ops.Former == this)
            {
                this.OnMoving(ops);
                if (ops.Cancel)
                {
                    return;
                }
            }

            this.Move(ops.Vector0);

            if (!ops.Cancel)
            {
                this.OnMoved(ops);
            }
        }

        protected virtual void Rotate(Dot2D dot_q, double angle)
        {
            if (dot_q == null || angle == 0)
            {
                return;
            }
            if (this.Graph != null)
            {
                this.Graph.Rotate(dot_q, angle);
            }
        }

        /// <summary>
        /// Rotation is refused while Transforms reports RotateViald as false. An absolute request
        /// turns about its own Dot, as set from the rotation handle; otherwise the element turns
        /// about the stored RotateOrigin.
        /// </summary>
        public void Rotate(ElementOperateArgs ops)
        {
            if (!this.Transforms.RotateViald)
            {
                return;
            }
            if (ops.Former == this)
            {
                this.OnRotating(ops);
                if (ops.Cancel)
                {
                    return;
                }
            }

            if (ops.AbsoluteOperate)
            {
                this.Rotate(ops.Dot, ops.Angle);
            }
            else
            {
                this.Rotate(this.RotateOrigin, ops.Angle);
            }

            if (!ops.Cancel)
            {
                this.OnRotated(ops);
            }
        }

        /// <summary>
        /// Requires a size frame that reports RectangleViald. An absolute request carries its own
        /// fixed dot and axis vectors. A relative one names them by index on the size frame:
        /// DotIndex for the fixed point, and Vector0Index and Vector1Index for the two axes.
        /// </summary>
        public void Zoom(ElementOperateArgs ops)
        {
            if (this.SizeRectangle == null || (this.SizeRectangle != null && !this.SizeRectangle.RectangleViald))
            {
                return;
            }
            if (ops.Former == this)
            {
                this.OnZooming(ops);
                if (ops.Cancel)
                {
                    return;
                }
            }

            if (ops.AbsoluteOperate)
            {
                this.Zoom(ops.Dot, ops.Multiple0, ops.Vector0, ops.Multiple1, ops.Vector1);
            }
            else if (this.SizeRectangle != null)
            {
                this.Zoom(this.SizeRectangle.GetDot(ops.DotIndex), ops.Multiple0, this.SizeRectangle.GetVector(ops.Vector0Index), ops.Multiple1, this.SizeRectangle.GetVector(ops.Vector1Index));
            }

            if (!ops.Cancel)
            {
                this.OnZoomed(ops);
            }
        }

        /// <summary>
        /// Applies up to two axis scalings about dot_q. A factor within double.Epsilon of 1 or of 0
        /// counts as no scaling on that axis, so this method never scales by zero. With neither
        /// vector given, s0 scales uniformly and s1 is ignored.
        /// </summary>
        protected virtual void Zoom(Dot2D dot_q, double s0, Vector2D vector0, double s1, Vector2D vector1)
        {
            // Returns at once when there is no dot or no Graph, or when neither axis would change
            // anything.
            if (dot_q == null || (vector0 == null && (System.Math.Abs(s0 - 1) < double.Epsilon || System.Math.Abs(s0) < Double.Epsilon) && vector1 == null && (System.Math.Abs(s1 - 1) < double.Epsilon || System.Math.Abs(s1) < Double.Epsilon)) || Graph == null)
            {
                return;
            }
            if (vector1 == null && vector0 == null && System.Math.Abs(s0 - 1) > double.Epsilon && System.Math.Abs(s0) > Double.Epsilon)
            {
                this.Graph.Zoom(dot_q, s0);
            }
            // Vector0 and Vector1 are applied one after the other, so a two-axis zoom makes two
            // Graph calls. Example from the Size setter: changing width from 20 to 30 with height
            // unchanged gives s0 = 1.5 and s1 = 1, and only the Side1 scaling runs.
            if (vector0 != null && System.Math.Abs(s0 - 1) > double.Epsilon && System.Math.Abs(s0) > Double.Epsilon)
            {
                this.Graph.Zoom(dot_q, s0, vector0);
            }
            if (vector1 != null && System.Math.Abs(s1 - 1) > double.Epsilon && System.Math.Abs(s1) > Double.Epsilon)
            {
                this.Graph.Zoom(dot_q, s1, vector1);
            }
        }

        /// <summary>
        /// Follows the same request pattern as Move. A relative request takes the mirror point and
        /// axis vector from the size frame by index. OnMirroring does no snapping, so only handlers
        /// can cancel.
        /// </summary>
        public void Mirror(ElementOperateArgs ops)
        {
            if (ops.Former == this)
            {
                this.OnMirroring(ops);
                if (ops.Cancel)
                {
                    return;
                }
            }

            if (ops.AbsoluteOperate)
            {
                this.Mirror(ops.Dot, ops.Vector0);
            }
            else if (this.SizeRectangle != null)
            {
                this.Mirror(this.SizeRectangle.GetDot(ops.DotIndex), this.SizeRectangle.GetVector(ops.Vector0Index));
            }

            if (!ops.Cancel)
            {
                this.OnMirrored(ops);
            }
        }

        protected virtual void Mirror(Dot2D dot_q, Vector2D vector)
        {
            if (dot_q == null || vector == null)
            {
                return;
            }
            if (Graph != null)
            {
                Graph.Mirror(dot_q, vector);
            }
        }

        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> Mirrored;
        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> Mirroring;

        protected virtual void OnMirrored(ElementOperateArgs e)
        {
            if (this.Mirrored != null)
            {
                this.Mirrored(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        protected virtual void OnMirroring(ElementOperateArgs e)
        {
            if (this.Mirroring != null)
            {
                this.Mirroring(this, e);
            }
        }

        public void Shear(ElementOperateArgs ops)
        {
            if (ops.Former == this)
            {
                this.OnShearing(ops);
                if (ops.Cancel)
                {
                    return;
                }
            }

            if (ops.AbsoluteOperate)
            {
                // The normal comes from Vector1 and the shear direction from Vector0. A relative
                // request looks both up on the size frame by their indices.
                this.Shear(ops.Dot, ops.Vector1, ops.Vector0, ops.Angle);
            }
            else if (this.SizeRectangle != null)
            {
                this.Shear(this.SizeRectangle.GetDot(ops.DotIndex), this.SizeRectangle.GetVector(ops.Vector1Index), this.SizeRectangle.GetVector(ops.Vector0Index), ops.Angle);
            }

            if (!ops.Cancel)
            {
                this.OnSheared(ops);
            }
        }

        /// <summary>
        /// A zero angle, or any missing point or vector, leaves the geometry unchanged.
        /// </summary>
        protected virtual void Shear(Dot2D dot_q, Vector2D normal, Vector2D vector, double angle)
        {
            if (dot_q == null || normal == null || vector == null || angle == 0)
            {
                return;
            }
            if (Graph != null)
            {
                Graph.Shear(dot_q, normal, vector, angle);
            }
        }

        protected virtual void OnSheared(ElementOperateArgs e)
        {
            if (this.Sheared != null)
            {
                this.Sheared(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        protected virtual void OnShearing(ElementOperateArgs e)
        {
            if (this.Shearing != null)
            {
                this.Shearing(this, e);
            }
        }

        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> Shearing;
        [field: NonSerialized]
        public event EventHandler<ElementOperateArgs> Sheared;

        /// <summary>
        /// Empty hook that receives a control dot and its index. Geometry that has control points
        /// applies the change in an override.
        /// </summary>
        protected virtual void Control(Dot2D dot, int index)
        {

        }

        public void Control(ElementOperateArgs ops)
        {
            if (ops.Former == this)
            {
                this.OnControling(ops);
                if (ops.Cancel)
                {
                    return;
                }
            }

            // Only an absolute request reaches the hook. A relative request still raises Controled
            // and a redraw.
            if (ops.AbsoluteOperate)
            {
                this.Control(ops.Dot, ops.DotIndex);
            }

            if (!ops.Cancel)
            {
                this.OnControled(ops);
            }
        }

        /// <summary>
        /// Per-element angle step, in radians. The stored value starts at 0, below the minimum, so
        /// elements use DefaultPrecisionOfAngle until given a step of at least
        /// constMinPrecisionOfAngle. Smaller values are stored but read back as the default.
        /// </summary>
        [Browsable(false)]
        public double PrecisionOfAngle
        {
            get
            {
                if (_PrecisionOfAngle < ActiveElement.constMinPrecisionOfAngle)
                {
                    return ActiveElement.DefaultPrecisionOfAngle;
                }
                return this._PrecisionOfAngle;
            }
            set
            {
                if (this._PrecisionOfAngle != value)
                {
                    this._PrecisionOfAngle = value;
                    this.OnPrecisionOfAngleChanged(EventArgs.Empty);
                }
            }
        }
        private double _PrecisionOfAngle = 0;
        [field: NonSerialized]
        public event EventHandler PrecisionOfAngleChanged;

        protected virtual void OnPrecisionOfAngleChanged(EventArgs e)
        {
            if (this.PrecisionOfAngleChanged != null)
            {
                this.PrecisionOfAngleChanged(this, e);
            }
        }

        /// <summary>
        /// Degree view of PrecisionOfAngle for the property grid. Reading converts radians to
        /// degrees and writing converts back, so the same fallback applies.
        /// </summary>
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("ActiveElement_PrecisionOfDegree_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("ActiveElement_PrecisionOfDegree_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(PrecisionOfAngleConverter))]
        public double PrecisionOfDegree
        {
            get
            {
                return this.PrecisionOfAngle / System.Math.PI * 180.0;
            }
            set
            {
                this.PrecisionOfAngle = value / 180.0 * System.Math.PI;
            }
        }

        [field: NonSerialized]
        public event EventHandler PrecisionChanged;

        protected virtual void OnPrecisionChanged(EventArgs e)
        {
            if (this.PrecisionChanged != null)
            {
                this.PrecisionChanged(this, e);
            }
        }

        /// <summary>
        /// Length step for moves, origin moves, control dots and zooms. As with the angle step, the
        /// stored value starts at 0, and any value below constantMinPrecision reads back as
        /// DefaultPrecision.
        /// </summary>
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("ActiveElement_Precision_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("ActiveElement_Precision_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(DoubleLengthUnitConverter))]
        public double Precision
        {
            get
            {
                if (this._Precision < constantMinPrecision)
                {
                    return ActiveElement.DefaultPrecision;
                }
                return this._Precision;
            }
            set
            {
                if (this._Precision != value)
                {
                    this._Precision = value;
                    OnPrecisionChanged(EventArgs.Empty);
                }
            }
        }

        private double _Precision;

        /// <summary>
        /// Lower bounds for the two steps. The setters of the static defaults clamp to them, and
        /// the instance getters fall back to the defaults below them.
        /// </summary>
        private const double constMinPrecisionOfAngle = 0.04908738521234052;
        private const double constantMinPrecision = 0.001f;

        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);
        }

        /// <summary>
        /// Builds new operation objects for the clone from this element's values, so setting a
        /// property on one element's current operation, such as AbsoluteOperate or Cancel, does not
        /// show up in the other. The Dot and vectors inside the copied operation are passed as they
        /// are, while the grab offset is rebuilt from its coordinates.
        /// </summary>
        public override object Clone()
        {
            ActiveElement e = base.Clone() as ActiveElement;
            if (e != null)
            {
                if (this._CurOperateItem != null)
                {
                    e._CurOperateItem = new ElementOperateItemArgs(this._CurOperateItem.Name, this._CurOperateItem.Index);
                }
                if (this._CurOperating != null)
                {
                    e._CurOperating = new ElementOperateArgs(this._CurOperating.Former, this._CurOperating.OperatType, this._CurOperating.Dot, this._CurOperating.DotIndex, this._CurOperating.Multiple0, this._CurOperating.Vector0, this._CurOperating.Vector0Index, this._CurOperating.Angle, this._CurOperating.Multiple1, this._CurOperating.Vector1, this._CurOperating.Vector1Index, this._CurOperating.IsChainReaction);
                }
                if (this.oldVectorLocationToMouseDot != null)
                {
                    e.oldVectorLocationToMouseDot = new Vector2D(this.oldVectorLocationToMouseDot.X, this.oldVectorLocationToMouseDot.Y);
                }
                e.currentOperate = this.currentOperate;
            }
            return e;
        }

        /// <summary>
        /// Bounding rectangle reported by the Graph, with an origin corner and two side vectors;
        /// null when there is no Graph.
        /// </summary>
        protected internal Rectangle ContainRectangle
        {
            get
            {
                if (this.Graph != null)
                {
                    return this.Graph.ContainRectangle;
                }
                return null;
            }
        }

        /// <summary>
        /// Width is the length of Side1 and Height the length of Side0 of the contain rectangle.
        /// Setting the size scales about the rectangle's origin along each side by the new length
        /// over the old. Any zero length, current or requested, leaves the size unchanged.
        /// </summary>
        [CategoryByCulture("Category_Size", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("ActiveElement_Size_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("ActiveElement_Size_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public virtual LengthSize Size
        {
            get
            {
                LengthSize s = new LengthSize();
                Rectangle r = this.Graph.ContainRectangle;
                if (r != null)
                {
                    s.Width = r.Side1.Length;
                    s.Height = r.Side0.Length;
                }
                return s;
            }
            set
            {
                Rectangle r = this.Graph.ContainRectangle;
                if (r.Side1.Length == 0 || r.Side0.Length == 0 || value.Width == 0 || value.Height == 0)
                {
                    return;
                }

                double m1 = value.Width / r.Side1.Length;
                double m2 = value.Height / r.Side0.Length;
                if (System.Math.Abs(m1) > double.Epsilon || System.Math.Abs(m2) > double.Epsilon)
                {
                    Zoom(r.Origin, m1, r.Side1, m2, r.Side0);
                    OnSizeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The handle or body grabbed by the current press. Never null: a Null placeholder with
        /// index -1 stands in when nothing is grabbed.
        /// </summary>
        protected ElementOperateItemArgs CurOperateItem
        {
            get
            {
                if (this._CurOperateItem == null)
                {
                    this._CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.Null, -1);
                }
                return this._CurOperateItem;
            }
            set
            {
                this._CurOperateItem = value;
            }
        }

        [field: NonSerialized]
        public event EventHandler<LocationEventArgs> LocationChanged;

        [NonSerialized]
        private ElementOperateItemArgs _CurOperateItem;

        [field: NonSerialized]
        public event EventHandler IsFocaledChanged;

        protected virtual void OnIsFocaledChanged(EventArgs e)
        {
            if (this.IsFocaledChanged != null)
            {
                this.IsFocaledChanged(this, e);
            }

            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.Region, true, true, false));
        }

        [field: NonSerialized]
        public event EventHandler SizeChanged;

        protected virtual void OnLocationChanged(LocationEventArgs e)
        {
            if (this.LocationChanged != null)
            {
                this.LocationChanged(this, e);
            }

            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.Region, true, true, true));
        }

        protected virtual void OnSizeChanged(EventArgs e)
        {
            if (this.SizeChanged != null)
            {
                this.SizeChanged(this, e);
            }

            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// Control dots of the Graph; null when there is no Graph.
        /// </summary>
        protected internal ReadOnlyCollection<Dot2D> ControlDots
        {
            get
            {
                if (this.Graph != null)
                {
                    return this.Graph.ControlDots;
                }
                return null;
            }
        }

        protected internal virtual void NotifyOperateOver(OperateInfo op)
        {

        }

        /// <summary>
        /// Transform handles are created on first access. If the property is set to null, the next
        /// read creates them again.
        /// </summary>
        protected Transforms Transforms
        {
            get
            {
                if (this._Transforms == null)
                {
                    this._Transforms = new Transforms(this);
                }
                return this._Transforms;
            }
            set
            {
                this._Transforms = value;
            }
        }

        [NonSerialized]
        private Transforms _Transforms;

        /// <summary>
        /// Default size of 20 by 8 reported for this element type.
        /// </summary>
        protected internal override SizeF DefauteSize
        {
            get
            {
                return new SizeF(20f, 8f);
            }
        }

        [field: NonSerialized]
        public event EventHandler IsActivedChanged;
        /// <summary>
        /// Changing IsActived raises its event but, unlike the selection and focus flags, requests
        /// no redraw.
        /// </summary>
        [Browsable(false)]
        public bool IsActived
        {
            get
            {
                return this._IsActived;
            }
            set
            {
                if (this._IsActived != value)
                {
                    this._IsActived = value;
                    this.OnIsActivedChanged(EventArgs.Empty);
                }
            }
        }

        protected virtual void OnIsActivedChanged(EventArgs e)
        {
            if (this.IsActivedChanged != null)
            {
                this.IsActivedChanged(this, e);
            }
        }

        private bool _IsActived = false;

        /// <summary>
        /// Abandons a live operation without the other steps OnMouseUp performs. The handle helpers
        /// are not told to end, creation mode is left as it is, and no OperateEnd is raised for the
        /// recorded operation.
        /// </summary>
        public virtual void TerminateOperate()
        {
            this._CurOperateItem = null;
            this._CurOperating = null;
            this.oldVectorLocationToMouseDot = null;
            this.currentOperate = "";
        }

        /// <summary>
        /// The IsFocal and IsSelected setters check these gates. Changing a gate does not alter the
        /// current focus or selection.
        /// </summary>
        [Browsable(false)]
        public bool CanBeFocal
        {
            get
            {
                return this._CanBeFocal;
            }
            set
            {
                this._CanBeFocal = value;
            }
        }

        [Browsable(false)]
        public bool CanBeSelected
        {
            get
            {
                return this._CanBeSelected;
            }
            set
            {
                this._CanBeSelected = value;
            }
        }

        [Browsable(false)]
        public bool CanBeDoubleChicked
        {
            get
            {
                return this._CanBeDoubleChicked;
            }
            set
            {
                this._CanBeDoubleChicked = value;
            }
        }

        [Browsable(false)]
        public bool CanBeChicked
        {
            get
            {
                return this._CanBeChicked;
            }
            set
            {
                this._CanBeChicked = value;
            }
        }

        [Browsable(false)]
        public bool CanBeRinged
        {
            get
            {
                return this._CanBeRinged;
            }
            set
            {
                this._CanBeRinged = value;
            }
        }

        /// <summary>
        /// Top-left corner of the size frame's region, without the BlankMargins that Region adds.
        /// Setting it moves the geometry by the difference from the current corner, which skips
        /// Precision snapping and the Moving and Moved events. It then raises LocationChanged with
        /// the corner read back afterwards.
        /// </summary>
        [CategoryByCulture("Category_Size", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("ActiveElement_Location_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("ActiveElement_Location_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public virtual LengthPoint Location
        {
            get
            {
                RectangleF r = new RectangleF();
                if (this.SizeRectangle != null)
                {
                    r = this.SizeRectangle.Region;
                }
                else if (this.Transforms != null)
                {
                    if (!r.IsEmpty)
                    {
                        if (!this.Transforms.Region.IsEmpty)
                        {
                            r = RectangleF.Union(r, this.Transforms.Region);
                        }
                    }
                    else
                    {
                        r = this.Transforms.Region;
                    }
                }
                return new LengthPoint(r.X, r.Y);
            }
            set
            {
                LengthPoint l = this.Location;
                if (l != value)
                {
                    this.Move(new Dot2D(value) - new Dot2D(l));
                    OnLocationChanged(new LocationEventArgs(this.Location));
                }
            }
        }

        private bool _CanBeFocal = true;
        private bool _CanBeSelected = true;
        private bool _CanBeDoubleChicked = true;
        private bool _CanBeChicked = true;
        private bool _CanBeRinged = true;

        /// <summary>
        /// Raised by OnKeyDown for Tab and Enter before the key is marked handled.
        /// </summary>
        public event KeyEventHandle TabKeyDown;

        public event KeyEventHandle EnterKeyDown;

        protected virtual void OnEnterKeyDown(KeyEventArgs e)
        {
            if (EnterKeyDown != null)
            {
                EnterKeyDown(this, e);
            }
        }

        protected virtual void OnTabKeyDown(KeyEventArgs e)
        {
            if (TabKeyDown != null)
            {
                TabKeyDown(this, e);
            }
        }

        /// <summary>
        /// Creation mode: set by the constructor that takes b_create and cleared by the first mouse
        /// up. Each change raises IsCreatingChanged.
        /// </summary>
        protected bool IsCreating
        {
            get
            {
                return this._IsCreating;
            }
            set
            {
                if (this._IsCreating != value)
                {
                    this._IsCreating = value;
                    this.OnIsCreatingChanged(EventArgs.Empty);
                }
            }
        }

        protected virtual void OnIsCreatingChanged(EventArgs e)
        {
            if (this.IsCreatingChanged != null)
            {
                this.IsCreatingChanged(this, e);
            }
        }

        [field: NonSerialized]
        public event EventHandler IsCreatingChanged;

        [NonSerialized]
        private bool _IsCreating = false;

        #region 光标
        /// <summary>
        /// The public setters change the cursor used by every element, since the backing fields are
        /// static.
        /// </summary>
        public static Cursor LRZoomCursor
        {
            get
            {
                return _LRZoomCursor;
            }
            set
            {
                _LRZoomCursor = value;
            }
        }

        public static Cursor TBZoomCursor
        {
            get
            {
                return _TBZoomCursor;
            }
            set
            {
                _TBZoomCursor = value;
            }
        }

        public static Cursor LTRBZoomCursor
        {
            get
            {
                return _LTRBZoomCursor;
            }
            set
            {
                _LTRBZoomCursor = value;
            }
        }

        public static Cursor MoveCursor
        {
            get
            {
                return _MoveCursor;
            }
            set
            {
                _MoveCursor = value;
            }
        }

        public static Cursor RTLBZoomCursor
        {
            get
            {
                return _RTLBZoomCursor;
            }
            set
            {
                _RTLBZoomCursor = value;
            }
        }

        public static Cursor ControlCursor
        {
            get
            {
                return _ControlCursor;
            }
            set
            {
                _ControlCursor = value;
            }
        }

        public static Cursor RotateCursor
        {
            get
            {
                return _RotateCursor;
            }
            set
            {
                _RotateCursor = value;
            }
        }

        public static Cursor MoveOriginCursor
        {
            get
            {
                return _MoveOriginCursor;
            }
            set
            {
                _MoveOriginCursor = value;
            }
        }
        #endregion 光标

        /// <summary>
        /// Name of the operation the current press started: Control, Rotate, MoveRotateOrigin, Zoom
        /// or Move, or empty when none. OnMouseUp uses it to raise OperateEnd and then clears it.
        /// </summary>
        private string currentOperate = "";

        [Browsable(false)]
        public bool IsInsideEditing
        {
            get
            {
                return this._IsInsideEditing;
            }
            set
            {
                if (this._IsInsideEditing != value)
                {
                    this._IsInsideEditing = value;
                    this.OnIsInsideEditingChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler IsInsideEditingChanged;

        /// <summary>
        /// Entering inside editing sets NotAcceptOperate, which stops drags from reshaping the
        /// element, and leaving clears it. The event and a Region redraw follow.
        /// </summary>
        protected virtual void OnIsInsideEditingChanged(EventArgs e)
        {
            if (IsInsideEditing)
            {
                NotAcceptOperate = true;
            }
            else
            {
                NotAcceptOperate = false;
            }
            if (this.IsInsideEditingChanged != null)
            {
                this.IsInsideEditingChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.Region, true, true, true));
        }

        [NonSerialized]
        private bool _IsInsideEditing;
        /// <summary>
        /// Grab offset from Location to the pointer, set by OnMouseDown and cleared by OnMouseUp
        /// and TerminateOperate. ElementMoveOperate only drags while it is set.
        /// </summary>
        [NonSerialized]
        private Vector2D oldVectorLocationToMouseDot;

        #region IComparable<ActiveElement> 成员

        /// <summary>
        /// Orders elements by TabIndex, then by Location.Y, then by Location.X, giving
        /// top-to-bottom, left-to-right order among equal tab indices. With equal tab indices, (5,
        /// 10) sorts before (2, 20), and (2, 20) sorts before (8, 20).
        /// </summary>
        public virtual int CompareTo(ActiveElement other)
        {
            if (this.TabIndex == other.TabIndex)
            {
                if (this.Location.Y == other.Location.Y)
                {
                    return this.Location.X.CompareTo(other.Location.X);
                }
                else
                {
                    return this.Location.Y.CompareTo(other.Location.Y);
                }
            }
            else
            {
                return this.TabIndex.CompareTo(other.TabIndex);
            }
        }

        #endregion
    }
}
