/*
 * Draws a ruler of tick marks and numbers on a Panel, measured in pixels, millimetres or twelfths
 * of an inch. Whenever the control is resized, GetRulerWidth reads Dock to pick a layout and the
 * ruler length. Each paint then runs drawruler, which sets the Graphics page unit and the tick
 * spacing for the current unit and calls one of three drawing loops. Each loop steps i through
 * page units from 0 to RulerLength, shifted by MoveValue. A tick gets 1, 2 or 3 times BaseStroke
 * in length depending on which spacing divides i, and a number is drawn at every label interval.
 * Property setters invalidate so changes repaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Globalization;

namespace Fennerel.Forms
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class JcsRuler : Panel
    {
        /// <summary>
        /// A copy of the typographic format, set to no wrapping and character trimming in the
        /// constructor. Both MeasureString and DrawString use it so measured and drawn widths
        /// match.
        /// </summary>
        private StringFormat format = new StringFormat(StringFormat.GenericTypographic);

        /// <summary>
        /// 刻度值的放大基本数
        /// </summary>
        private float Stroke = 3f;
        /// <summary>
        /// 刻度值的放大基本数
        /// </summary>
        [Category("JcsControl属性"), Description("绘制刻度的放大基数")]
        public float BaseStroke
        {
            get { return Stroke; }
            set
            {
                // A zero or negative value throws and leaves the current Stroke in place. Stroke
                // multiplies every tick length.
                if (value <= 0) throw new Exception("绘制刻度的放大基数不允许为0或负数!");
                Stroke = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 初始刻度
        /// </summary>
        private int _ScaleValue;//初始刻度
        /// <summary>
        /// 最小刻度
        /// </summary>
        private int _BaseStep;//最小刻度

        /// <summary>
        /// These spacing fields, plus _BaseStep and _ScaleValue, are overwritten by drawruler at
        /// the start of every paint. Values set anywhere else last only until the next paint.
        /// </summary>
        private int _NextSmallScale;
        private int _BigScale;
        private int _ShowNumberScale;
        private DrawUnit _DrawUnit;
        /// <summary>
        /// This offset shifts every tick away from the origin. The default of 21 also leaves room
        /// on the left for the unit caption.
        /// </summary>
        private int _MoveValue = 21;
        /// <summary>
        /// 当前应用的绘制单位
        /// </summary>
        public enum DrawUnit
        {
            Pixels = 0,
            Cm = 1,
            Inch = 2
        }

        /// <summary>
        /// 当前应用的绘制单位
        /// </summary>
        [Category("JcsControl属性"), Description("当前应用的绘制单位")]
        public DrawUnit CurrenDrawtUnit
        {
            set
            {
                _DrawUnit = value;
                this.Invalidate();
            }
            get
            {
                return _DrawUnit;
            }
        }
        public enum LayoutType
        {
            HorizontalTop,
            HorizontalBottom,
            VerticalLeft,
            VerticalRight,
            NoneLayout
        }

        /// <summary>
        /// This stays NoneLayout until the first resize runs GetRulerWidth.
        /// </summary>
        private LayoutType _LayoutType = LayoutType.NoneLayout;
        /// <summary>
        /// The loop limit for i in the current page unit. It is set from Width or Height, in
        /// pixels.
        /// </summary>
        int RulerLength;

        private bool _IsShowNumber = true;

        /// <summary>
        /// 是否绘制刻度值
        /// </summary>
        [Category("JcsControl属性"), Description("是否绘制刻度值"), System.ComponentModel.DefaultValue(true)]
        public bool IsDrawNumber
        {
            get { return _IsShowNumber; }
            set
            {
                _IsShowNumber = value;
                this.Invalidate();
            }
        }

        Color _NextScaleColor = Color.Black;
        /// <summary>
        /// 最小刻度的颜色
        /// </summary>
        [Category("JcsControl属性"),
        Description("最小刻度的颜色"),
        DefaultValue(typeof(Color), "Black")]
        public Color BaseStepColor
        {
            get { return _BaseStepColor; }
            set { _BaseStepColor = value; this.Invalidate(); }
        }
        Color _BaseStepColor = Color.Black;
        /// <summary>
        /// 次小刻度的颜色
        /// </summary>
        [Category("JcsControl属性"),
        Description("次小刻度的颜色"),
        DefaultValue(typeof(Color), "Black")]
        public Color NextScaleColor
        { get { return _NextScaleColor; } set { _NextScaleColor = value; this.Invalidate(); } }

        Color _BigScaleColor = Color.Black;
        /// <summary>
        /// 最大刻度的颜色
        /// </summary>
        [Category("JcsControl属性"),
        Description("最大刻度的颜色"),
        DefaultValue(typeof(Color), "Black")]
        public Color BigScaleColor
        { get { return _BigScaleColor; } set { _BigScaleColor = value; this.Invalidate(); } }

        Color _NumberColor = Color.Black;
        /// <summary>
        /// 刻度数值的颜色
        /// </summary>
        [Category("JcsControl属性"),
        Description("刻度数值的颜色"),
        DefaultValue(typeof(Color), "Black")]
        public Color NumberColor
        { get { return _NumberColor; } set { _NumberColor = value; this.Invalidate(); } }

        bool _IsShowUnitCaption = false;
        /// <summary>
        /// 是否显示当前单位标题
        /// </summary>
        [Category("JcsControl属性"),
        Description("是否显示当前单位标题"),
        DefaultValue(false)]
        public bool IsShowUnitCaption
        { get { return _IsShowUnitCaption; } set { _IsShowUnitCaption = value; this.Invalidate(); } }


        /// <summary>
        /// 原点移动调整值
        /// </summary>
        [Category("JcsControl属性"),
        Description("原点移动调整值"),
        DefaultValue(21)]
        public int MoveValue
        { get { return _MoveValue; } set { _MoveValue = value; this.Invalidate(); } }
        public JcsRuler()
        {
            // Width here is the size at construction. OnResize replaces it once the real size and
            // Dock are known.
            RulerLength = this.Width;
            format.FormatFlags = StringFormatFlags.NoWrap;
            format.Trimming = StringTrimming.Character;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            drawruler(e.Graphics);
        }

        /// <summary>
        /// Example: Pixels ticks every 5 with taller ticks at 10 and 50 and labels i/1 every 100.
        /// Cm sets millimetres, ticks every 1 mm, medium at 5, big at 10, and labels i/10, so 10 mm
        /// shows "1". Inch sets a page scale of 1/12 inch, so i counts twelfths: medium every 2,
        /// big every 6 (half inch), and labels i/12 every 12. Pixels leaves the page unit as it is.
        /// </summary>
        private void drawruler(Graphics g)
        {
            switch (_DrawUnit)
            {
                case DrawUnit.Pixels:
                    _BaseStep = 5;
                    _NextSmallScale = 10;
                    _BigScale = 50;
                    _ShowNumberScale = 100;
                    _ScaleValue = 1;
                    break;
                case DrawUnit.Cm:
                    g.PageUnit = GraphicsUnit.Millimeter;
                    g.PageScale = 1.0f;
                    _BaseStep = 1;
                    _NextSmallScale = 5;
                    _BigScale = 10;
                    _ShowNumberScale = 10;
                    _ScaleValue = 10;
                    break;
                case DrawUnit.Inch:
                    g.PageUnit = GraphicsUnit.Inch;
                    g.PageScale = 1f / 12f;
                    _BaseStep = 1;
                    _NextSmallScale = 2;
                    _BigScale = 6;
                    _ShowNumberScale = 12;
                    _ScaleValue = 12;
                    break;
            }
            // NoneLayout, HorizontalTop and HorizontalBottom all draw with the top-edge routine.
            // Only the two vertical layouts differ.
            switch (_LayoutType)
            {
                case LayoutType.NoneLayout:
                    DrawRulerAtLayoutTop(g);
                    break;
                case LayoutType.HorizontalTop:
                    DrawRulerAtLayoutTop(g);
                    break;
                case LayoutType.HorizontalBottom:
                    DrawRulerAtLayoutTop(g);
                    break;
                case LayoutType.VerticalLeft:
                    DrawRulerAtLayoutLeft(g);
                    break;
                case LayoutType.VerticalRight:
                    DrawRulerAtLayoutRight(g);
                    break;
            }
        }

        /// <summary>
        /// Ticks hang down from y = 0 at x = i + MoveValue.
        /// </summary>
        private void DrawRulerAtLayoutTop(Graphics g)
        {
            // A 3D border covers the top half of the control.
            ControlPaint.DrawBorder3D(g, new Rectangle(0, 0, this.Width, this.Height / 2));
            int i = 0;
            while (i < RulerLength)
            {
                float len = 1f;
                using (Pen p = new Pen(Color.Black, 1.8f))
                {
                    p.Color = _BaseStepColor;
                    // Every label interval (100, 10, 12) is a multiple of both the medium and big
                    // spacing. So each number falls on a big tick with len 3 and sits at y = 3 *
                    // Stroke, which is 9 with the default stroke.
                    if (i % this._NextSmallScale == 0)
                    {
                        if (i % this._BigScale == 0)
                        {
                            len = 3f;
                            p.Color = _BigScaleColor;
                        }
                        else
                        {
                            len = 2f;
                            p.Color = _NextScaleColor;
                        }
                    }
                    g.DrawLine(p, i + this._MoveValue, 0, i + this._MoveValue, len * this.Stroke);
                }
                if (_IsShowNumber)
                {
                    if (i % this._ShowNumberScale == 0)
                    {
                        // Integer division keeps labels whole. For example, Cm at i = 30 gives
                        // "3".
                        String str = (i / this._ScaleValue).ToString(CultureInfo.InvariantCulture);
                        // The measured width centres the label under its tick by subtracting half
                        // of it from x.
                        SizeF size = g.MeasureString(str, this.Font, this.RulerLength, format);
                        using (SolidBrush b = new SolidBrush(_NumberColor))
                        {
                            g.DrawString(str, this.Font, b, i + this._MoveValue - size.Width / 2, len * this.Stroke, format);
                        }
                    }
                }
                // The caption is drawn at (1,1) on each loop pass. It is drawn only when MoveValue
                // exceeds its width plus 1, so it never overlaps the first tick.
                if (_IsShowUnitCaption)
                {
                    String str1 = this.GetDrawUnitString(_DrawUnit);
                    SizeF size1 = g.MeasureString(str1, this.Font, this.RulerLength, format);
                    if (_MoveValue > size1.Width + 1)
                    {
                        using (SolidBrush b1 = new SolidBrush(_NumberColor))
                        {
                            g.DrawString(str1, this.Font, b1, 1, 1, format);
                        }
                    }
                }
                i = i + this._BaseStep;
            }
        }
        /// <summary>
        /// Ticks run leftward from the control's right edge, so the left-docked ruler's scale faces
        /// its content.
        /// </summary>
        private void DrawRulerAtLayoutLeft(Graphics g)
        {
            // Control width expressed in the current page unit.
            PointF[] edge = { new PointF(this.Width, 0) };
            Fennerel.Forms.Drawing.GraphicsTransform.TransformPoints(g, CoordinateSpace.Page, CoordinateSpace.Device, edge);
            // This X is the right edge where each tick ends.
            float width = edge[0].X;
            int i = 0;
            while (i < RulerLength)
            {
                float len = 1f;
                using (Pen p = new Pen(Color.Black, 1.8f))
                {
                    p.Color = _BaseStepColor;
                    if (i % this._NextSmallScale == 0)
                    {
                        if (i % this._BigScale == 0)
                        {
                            len = 3f;
                            p.Color = _BigScaleColor;
                        }
                        else
                        {
                            len = 2f;
                            p.Color = _NextScaleColor;
                        }
                    }
                    g.DrawLine(p, width - len * this.Stroke, i + this._MoveValue, width, i + this._MoveValue);
                }


                if (_IsShowNumber)
                {
                    if (i % this._ShowNumberScale == 0)
                    {
                        String str = (i / this._ScaleValue).ToString(CultureInfo.InvariantCulture);
                        SizeF size = g.MeasureString(str, this.Font, this.RulerLength, format);

                        using (SolidBrush b = new SolidBrush(_NumberColor))
                        {
                            // The label's right side touches the tick's inner end, and subtracting
                            // half its height centres it on the tick.
                            g.DrawString(str, this.Font, b, width - len * this.Stroke - size.Width, i + this._MoveValue - size.Height / 2, format);
                        }
                    }
                }
                i = i + this._BaseStep;
            }
        }

        /// <summary>
        /// Ticks start at x = 0 and extend rightward, so the right-docked ruler's scale faces the
        /// content on its left. This layout draws no border and no unit caption.
        /// </summary>
        private void DrawRulerAtLayoutRight(Graphics g)
        {
            int i = 0;
            while (i < RulerLength)
            {
                float len = 1f;
                using (Pen p = new Pen(Color.Black, 1.8f))
                {
                    p.Color = _BaseStepColor;
                    if (i % this._NextSmallScale == 0)
                    {
                        if (i % this._BigScale == 0)
                        {
                            len = 3f;
                            p.Color = _BigScaleColor;
                        }
                        else
                        {
                            len = 2f;
                            p.Color = _NextScaleColor;
                        }
                    }
                    g.DrawLine(p, 0, i + this._MoveValue, len * this.Stroke, i + this._MoveValue);
                }


                if (_IsShowNumber)
                {
                    if (i % this._ShowNumberScale == 0)
                    {
                        String str = (i / this._ScaleValue).ToString(CultureInfo.InvariantCulture);
                        SizeF size = g.MeasureString(str, this.Font, this.RulerLength, format);

                        using (SolidBrush b = new SolidBrush(_NumberColor))
                        {
                            // The label starts where the tick ends and is vertically centred on
                            // it.
                            g.DrawString(str, this.Font, b, len * this.Stroke, i + this._MoveValue - size.Height / 2, format);
                        }
                    }
                }
                i = i + this._BaseStep;
            }
        }


        /// <summary>
        /// Runs on every resize. Horizontal docks measure along Width and vertical docks along
        /// Height. DockStyle.Fill matches no case and keeps the previous layout and length.
        /// </summary>
        private void GetRulerWidth()
        {
            switch (this.Dock)
            {
                case DockStyle.Top:
                    _LayoutType = LayoutType.HorizontalTop;
                    RulerLength = this.Width;
                    break;
                case DockStyle.Left:
                    _LayoutType = LayoutType.VerticalLeft;
                    RulerLength = this.Height;
                    break;
                case DockStyle.Right:
                    _LayoutType = LayoutType.VerticalRight;
                    RulerLength = this.Height;
                    break;
                case DockStyle.Bottom:
                    _LayoutType = LayoutType.HorizontalBottom;
                    RulerLength = this.Width;
                    break;
                // Undocked, the longer side becomes the length, but the layout is NoneLayout
                // either way, so drawing still uses the horizontal top routine.
                case DockStyle.None:
                    if (this.Width >= this.Height)
                    {
                        _LayoutType = LayoutType.NoneLayout;
                        RulerLength = this.Width;
                    }
                    else
                    {
                        _LayoutType = LayoutType.NoneLayout;
                        RulerLength = this.Height;
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns null only for a value outside the three defined units. The caption code then
        /// measures and draws that result.
        /// </summary>
        private string GetDrawUnitString(JcsRuler.DrawUnit u)
        {
            string s = null;
            if (u == JcsRuler.DrawUnit.Inch)
            {
                s = "In";
            }
            else if (u == JcsRuler.DrawUnit.Cm)
            {
                s = "Cm";
            }
            else if (u == JcsRuler.DrawUnit.Pixels)
            {
                s = "Px";
            }
            return s;
        }
        /// <summary>
        /// The layout and length are refreshed here. drawruler reads them on the next paint.
        /// </summary>
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            GetRulerWidth();
        }
    }
}
