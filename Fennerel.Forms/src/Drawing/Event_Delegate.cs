/*
 * Event argument types for drawing: a region refresh naming a changed rectangle with redraw, clear
 * and save flags or an invalid mark, a change of origin, zoom, unit and angle, and a single
 * location. RegionRefreshEventArgs passes the former value on to ChangedEventArgs<object>; the
 * other two derive from EventArgs and hold only what their constructors receive.
 */
using System;

using System.Drawing;
namespace Fennerel.Forms.Drawing
{
    #region   事件定义

    #region    区域重绘事件参数
    /// <summary>
    /// Clear can only come from the first constructor; Redraw only from that constructor or from
    /// setting Invalid.
    /// </summary>
    public class RegionRefreshEventArgs : ChangedEventArgs<object> {
        private RectangleF _Rectangle;
        private bool _Redraw;
        private bool _Clear;
        private bool _Save;
        private bool _Invalid;
        private RectangleF _OldZone;
        private RectangleF _NewZone;

        public RegionRefreshEventArgs(object former, RectangleF rectangle, bool b_redraw, bool b_clear, bool b_save)
            : base(former) {
            _Rectangle = rectangle;
            _Redraw = b_redraw;
            _Clear = b_clear;
            _Save = b_save;
        }

        /// <summary>
        /// Only names the changed area; nothing is asked to redraw, clear or save.
        /// </summary>
        public RegionRefreshEventArgs(object former, RectangleF rectangle)
            : base(former) {
            _Rectangle = rectangle;
        }

        /// <summary>
        /// Marks the target invalid instead of naming an area: Rectangle stays empty, true also
        /// turns Redraw on, and false leaves both flags off.
        /// </summary>
        public RegionRefreshEventArgs(object former, bool b_invalid)
            : base(former) {
            Invalid = b_invalid;
        }


        public RectangleF Rectangle {
            get { return _Rectangle; }
            set { _Rectangle = value; }
        }
        public bool Redraw {
            get { return _Redraw; }
            private set { _Redraw = value; }
        }
        public bool Clear {
            get { return _Clear; }
        }
        public bool Save {
            get { return _Save; }
            set { _Save = value; }
        }
        public bool Invalid {
            get { return _Invalid; }
            // Only a true value touches Redraw.
            private set {
                _Invalid = value;
                if (value) {
                    Redraw = value;
                }
            }
        }

        /// <summary>
        /// No constructor sets OldZone or NewZone; they stay empty until assigned.
        /// </summary>
        public RectangleF OldZone {
            get { return _OldZone; }
            set { _OldZone = value; }
        }
        public RectangleF NewZone {
            get { return _NewZone; }
            set { _NewZone = value; }
        }
    }
    #endregion

    #region    图形调整事件参数
    public class GraphicsReadjustArgs : EventArgs {

        private PointF _OriginLocation;
        private SizeF _ZoomScale;
        private GraphicsUnit _GraphicsUnit;
        private float _GraphicsAngle;

        /// <summary>
        /// Stores the four values as given, unchecked.
        /// </summary>
        public GraphicsReadjustArgs(System.Drawing.PointF point, System.Drawing.SizeF size, System.Drawing.GraphicsUnit unit, float angle) {
            OriginLocation = point;
            ZoomScale = size;
            GraphicsAngle = angle;
            GraphicsUnit = unit;
        }


        public PointF OriginLocation {
            get { return _OriginLocation; }
            set { _OriginLocation = value; }
        }
        public SizeF ZoomScale {
            get { return _ZoomScale; }
            set { _ZoomScale = value; }
        }
        public GraphicsUnit GraphicsUnit {
            get { return _GraphicsUnit; }
            set { _GraphicsUnit = value; }
        }
        public float GraphicsAngle {
            get { return _GraphicsAngle; }
            set { _GraphicsAngle = value; }
        }
    }
    #endregion


    #region    图形滑动事件参数
    public class GraphicsSlipArgs : EventArgs {
        private PointF _Location;
        public GraphicsSlipArgs(System.Drawing.PointF point) {
            Location = point;
        }
        public PointF Location {
            get { return _Location; }
            set { _Location = value; }
        }
    }
    #endregion

    #endregion
}
