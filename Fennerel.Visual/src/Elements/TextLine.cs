using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using Fennerel.Comment;
using Fennerel.Forms.Drawing;
using HorizontalAlignment = Fennerel.Forms.Drawing.HorizontalAlignment;
using VerticalAlignment = Fennerel.Forms.Drawing.VerticalAlignment;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 文本行元素：边框、竖排，并按表现方式绘制文本。"Paragraph" 在矩形内换行排列；"Zoom" 单行按
    /// 比例因子缩放，矩形随文本而定；"MeasureSpacing" 单行按字间距排列，矩形随文本而定。
    /// </summary>
    [Serializable]
    public class TextLine : DataElement
    {
        #region 构造函数
        public TextLine(PointF location, bool b_create)
            : base(location, b_create)
        {
            // Created like Text: a 2 by 2 box dragged out from size dot 3, or the default size.
            if (b_create)
            {
                this.Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(location, new SizeF(2, 2)));
                this.SizeRectangle.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 3);
            }
            else
            {
                this.Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(location, this.DefauteSize));
            }
            // Both constructors assign Text last, after Graph exists, because a text change
            // resizes Graph through ReCalculateContainRectangle.
            this.Transforms.ControlPointsViald = false;
            this.IsActived = true;
            this.Text = Fennerel.Visual.Properties.Resources.Text_Content;
        }

        public TextLine()
        {
            this.Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(new PointF(), this.DefauteSize));
            this.Transforms.ControlPointsViald = false;
            this.IsActived = true;
            this.Text = Fennerel.Visual.Properties.Resources.Text_Content;
        }
        #endregion

        #region 边框
        /// <summary>
        /// Every instance starts with its own SideFrame, so two lines never share one frame object.
        /// </summary>
        private SideFrame _SideFrame = new SideFrame();

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Text_SideFrame_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Text_SideFrame_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public SideFrame SideFrame
        {
            get
            {
                return this._SideFrame;
            }
            set
            {
                // This is a reference comparison: only a different SideFrame instance raises the
                // event, and changing sides of the current frame in place does not reapply
                // FrameIsBackground.
                if (this._SideFrame != value)
                {
                    this._SideFrame = value;
                    this.OnSideFrameChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler SideFrameChanged;

        protected virtual void OnSideFrameChanged(EventArgs e)
        {
            // The background flag is pushed onto the new frame's sides before handlers run and
            // before the redraw.
            this.UpdateFrameBackground();
            if (this.SideFrameChanged != null)
            {
                this.SideFrameChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        private bool _FrameIsBackground = false;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Text_FrameIsBackground_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Text_FrameIsBackground_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool FrameIsBackground
        {
            get
            {
                return this._FrameIsBackground;
            }
            set
            {
                if (this._FrameIsBackground != value)
                {
                    this._FrameIsBackground = value;
                    this.OnFrameIsBackgroundChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler FrameIsBackgroundChanged;

        protected virtual void OnFrameIsBackgroundChanged(EventArgs e)
        {
            this.UpdateFrameBackground();
            if (this.FrameIsBackgroundChanged != null)
            {
                this.FrameIsBackgroundChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// Every side of the frame follows FrameIsBackground, as in Text.
        /// </summary>
        private void UpdateFrameBackground()
        {
            // Sides that are null are skipped, so a frame may have fewer than four sides.
            foreach (SideLine line in new SideLine[] { this.SideFrame.LeftSide, this.SideFrame.RightSide, this.SideFrame.TopSide, this.SideFrame.BottomSide })
            {
                if (line != null)
                {
                    line.IsBackground = this.FrameIsBackground;
                }
            }
        }
        #endregion

        #region 文本表现
        private bool _DirectionVertical = false;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Text_DirectionVertical_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Text_DirectionVertical_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool DirectionVertical
        {
            get
            {
                return this._DirectionVertical;
            }
            set
            {
                if (this._DirectionVertical != value)
                {
                    this._DirectionVertical = value;
                    this.OnDirectionVerticalChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler DirectionVerticalChanged;

        protected virtual void OnDirectionVerticalChanged(EventArgs e)
        {
            // The rectangle is resized before handlers and the redraw, so both see the new size.
            this.ReCalculateContainRectangle();
            if (this.DirectionVerticalChanged != null)
            {
                this.DirectionVerticalChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// The value is compared as an exact string. Any value other than "Zoom" or
        /// "MeasureSpacing" is drawn as a paragraph, but only "Paragraph" itself skips resizing;
        /// any other string is measured the "Zoom" way.
        /// </summary>
        private string _Presentation = "Paragraph";

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("TextLinksCell_Presentation_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("TextLinksCell_Presentation_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(PresentationTypeConverter))]
        public string Presentation
        {
            get
            {
                return this._Presentation;
            }
            set
            {
                if (this._Presentation != value)
                {
                    this._Presentation = value;
                    this.OnPresentationChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler PresentationChanged;

        protected virtual void OnPresentationChanged(EventArgs e)
        {
            this.ReCalculateContainRectangle();
            if (this.PresentationChanged != null)
            {
                this.PresentationChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// A factor of (1, 1) leaves the text unscaled. A zero or negative component makes the
        /// measured size non-positive, and the rectangle then keeps its previous size.
        /// </summary>
        private SizeF _ScalingFactor = new SizeF(1, 1);

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("TextLinksCell_ScalingFactor_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("TextLinksCell_ScalingFactor_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Forms.Drawing.Design.SizeFConverter))]
        public SizeF ScalingFactor
        {
            get
            {
                return this._ScalingFactor;
            }
            set
            {
                if (this._ScalingFactor != value)
                {
                    this._ScalingFactor = value;
                    this.OnScalingFactorChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler ScalingFactorChanged;

        protected virtual void OnScalingFactorChanged(EventArgs e)
        {
            this.ReCalculateContainRectangle();
            if (this.ScalingFactorChanged != null)
            {
                this.ScalingFactorChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// Not range-checked; a negative spacing narrows the measured width and draws the
        /// characters closer together.
        /// </summary>
        private float _WordSpacing = 0;

        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("TextLinksCell_WordSpacing_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("TextLinksCell_WordSpacing_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public float WordSpacing
        {
            get
            {
                return this._WordSpacing;
            }
            set
            {
                if (this._WordSpacing != value)
                {
                    this._WordSpacing = value;
                    this.OnWordSpacingChanged(EventArgs.Empty);
                }
            }
        }

        [field: NonSerialized]
        public event EventHandler WordSpacingChanged;

        protected virtual void OnWordSpacingChanged(EventArgs e)
        {
            this.ReCalculateContainRectangle();
            if (this.WordSpacingChanged != null)
            {
                this.WordSpacingChanged(this, e);
            }
            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }
        #endregion

        #region 矩形随文本
        // Text is measured in millimetres, the unit the elements are laid out in.
        [NonSerialized]
        private static Graphics measureGraphics;

        /// <summary>
        /// One 1 by 1 bitmap surface serves every instance. It is only used for measuring, so its
        /// pixel size does not matter.
        /// </summary>
        private static Graphics MeasureGraphics
        {
            get
            {
                if (measureGraphics == null)
                {
                    measureGraphics = Graphics.FromImage(new Bitmap(1, 1));
                    // Setting the page unit to millimetres makes every MeasureString result come
                    // out in millimetres.
                    measureGraphics.PageUnit = GraphicsUnit.Millimeter;
                }
                return measureGraphics;
            }
        }

        /// <summary>
        /// The single-line size of the text in millimetres: scaled by ScalingFactor for "Zoom",
        /// with WordSpacing between the characters for "MeasureSpacing".
        /// </summary>
        private SizeF MeasureLine(Graphics g, string text)
        {
            // Example: "abc" with character widths 2, 2 and 3 and WordSpacing 1 gives 2 + 2 + 3 +
            // 1 × 2 = 9. The height is the font's line height and is not scaled.
            if (this.Presentation == "MeasureSpacing")
            {
                // The same steps DrawGraphics.DrawString takes from one character to the next.
                float width = 0;
                // The caller guarantees text is non-empty; with a single character the spacing
                // term is 0.
                for (int i = 0; i <= text.Length - 1; i++)
                {
                    width += GraphicsTransform.MeasureString(g, text.Substring(i, 1), this.Font).Width;
                }
                return new SizeF(width + this.WordSpacing * (text.Length - 1), this.Font.GetHeight(g));
            }
            // Example: a measured 10 by 4 with ScalingFactor (1.5, 2) gives 15 by 8.
            SizeF size = GraphicsTransform.MeasureString(g, text, this.Font, PointF.Empty, StringFormat.GenericTypographic);
            return new SizeF(size.Width * this.ScalingFactor.Width, size.Height * this.ScalingFactor.Height);
        }

        /// <summary>
        /// "Zoom" and "MeasureSpacing" lines size their rectangle to the text; a "Paragraph" keeps
        /// the size it was given. A vertical line runs along Side0.
        /// </summary>
        protected override void ReCalculateContainRectangle()
        {
            Fennerel.VectorGraphics.Rectangle rect = this.Graph as Fennerel.VectorGraphics.Rectangle;
            string text = this.DisplayText;
            // Empty text leaves the rectangle at its last size instead of collapsing it to
            // nothing.
            if (rect == null || this.Presentation == "Paragraph" || string.IsNullOrEmpty(text))
            {
                return;
            }
            SizeF size = this.MeasureLine(MeasureGraphics, text);
            // A non-positive size can come from a zero or negative ScalingFactor; the rectangle is
            // then left unchanged.
            if (size.Width <= 0 || size.Height <= 0)
            {
                return;
            }
            // Vertical text runs along Side0, so width and height trade places. Example: a 30 by 5
            // line becomes Side1 = 5 and Side0 = 30.
            if (this.DirectionVertical)
            {
                size = new SizeF(size.Height, size.Width);
            }
            // Side1 holds the width and Side0 the height, the same pairing OnZoomed uses.
            rect.Side1.Length = size.Width;
            rect.Side0.Length = size.Height;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The resize happens before the base handler so that it sees the new rectangle.
            this.ReCalculateContainRectangle();
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            this.ReCalculateContainRectangle();
            base.OnFontChanged(e);
        }

        protected override void OnFillDataValidChanged(EventArgs e)
        {
            // Whether fill data is valid decides what DisplayText shows, so the line is measured
            // again.
            this.ReCalculateContainRectangle();
            base.OnFillDataValidChanged(e);
        }

        protected override void OnDataPositionChanged(AddObjectEventArgs<Fennerel.Data.DataSource> e)
        {
            // Moving to another record can change the bound value and with it the text length.
            this.ReCalculateContainRectangle();
            base.OnDataPositionChanged(e);
        }

        /// <summary>
        /// A "Zoom" line takes a resize as a new scaling: each side's factor multiplies
        /// ScalingFactor (Multiple0 goes with Side0, the height; Multiple1 with Side1, the width;
        /// 0 leaves that side alone).
        /// </summary>
        protected override void OnZoomed(ElementOperateArgs e)
        {
            if (this.Presentation == "Zoom")
            {
                // A factor at or below double.Epsilon in magnitude counts as 0 and leaves that
                // side at 1. Signs are dropped, so a mirrored drag still scales. Example:
                // Multiple0 = -2 and Multiple1 = 0 turn ScalingFactor (1, 1) into (1, 2).
                float height = System.Math.Abs(e.Multiple0) > double.Epsilon ? (float)System.Math.Abs(e.Multiple0) : 1f;
                float width = System.Math.Abs(e.Multiple1) > double.Epsilon ? (float)System.Math.Abs(e.Multiple1) : 1f;
                // For vertical text Side0 carries the text width, so the two factors trade places.
                if (this.DirectionVertical)
                {
                    float t = height;
                    height = width;
                    width = t;
                }
                // Setting ScalingFactor re-measures the rectangle through OnScalingFactorChanged,
                // and that happens before base.OnZoomed runs.
                this.ScalingFactor = new SizeF(this.ScalingFactor.Width * width, this.ScalingFactor.Height * height);
            }
            base.OnZoomed(e);
        }
        #endregion

        #region 显示
        protected override void NormalDisplay(DrawGraphics ds)
        {
            Fennerel.VectorGraphics.Rectangle rect = this.Graph as Fennerel.VectorGraphics.Rectangle;
            if (rect == null)
            {
                return;
            }
            // Image, print and print preview use the real colours; every other target gets
            // ToVirtualColor.
            bool real = ds.DrawTarget == DrawTarget.Image || ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview;
            // The corners are listed around the perimeter. Origin, DotOne, DotTwo, DotThree would
            // cross the diagonal and give a bow-tie polygon.
            PointF[] points = new PointF[] { rect.Origin, rect.DotOne, rect.DotThree, rect.DotTwo };
            // The background is filled first so that the sides and the text draw over it.
            ds.Graphics.FillPolygon(new SolidBrush(real ? this.BackgroundColor : this.ToVirtualColor(this.BackgroundColor)), points);
            // On real output a background side is left out when BackgroundNotPrint is set.
            this.DrawSide(ds, real, this.SideFrame.LeftSide, rect.Origin, rect.DotOne);
            this.DrawSide(ds, real, this.SideFrame.RightSide, rect.DotTwo, rect.DotThree);
            this.DrawSide(ds, real, this.SideFrame.TopSide, rect.Origin, rect.DotTwo);
            this.DrawSide(ds, real, this.SideFrame.BottomSide, rect.DotOne, rect.DotThree);

            string text = this.DisplayText;
            // With no text, or no SizeRectangle, only the background and the frame are drawn.
            if (string.IsNullOrEmpty(text) || this.SizeRectangle == null)
            {
                return;
            }
            // The origin move, rotation and scale below are undone by Load(gs); no branch returns
            // before that point.
            DrawGraphicsState gs = ds.Save();
            RectangleF drawRect = this.SizeRectangle.ParallelRectangle;
            ds.MoveGraphicsOrigin(drawRect.Location);
            ds.RotateGraphics((float)this.Angle);
            // The text is drawn in a frame placed at the rectangle's corner and rotated by Angle,
            // so drawRect is moved to 0,0.
            drawRect.Offset(-drawRect.X, -drawRect.Y);
            Brush brush = new SolidBrush(real ? this.FontColor : this.ToVirtualColor(this.FontColor));
            // GenericTypographic matches the format MeasureLine uses, so the drawn text fits the
            // rectangle sized for it.
            StringFormat strFmt = new StringFormat(StringFormat.GenericTypographic);
            if (this.DirectionVertical)
            {
                strFmt.FormatFlags |= StringFormatFlags.DirectionVertical;
            }
            switch (this.Presentation)
            {
                case "Zoom":
                    // The scale applies only to this text. It starts at the origin and ignores
                    // TextFormat alignment.
                    ds.ScaleGraphics(this.ScalingFactor);
                    GraphicsTransform.DrawString(ds.Graphics, text, this.Font, brush, PointF.Empty, strFmt);
                    break;
                case "MeasureSpacing":
                    strFmt.LineAlignment = StringAlignment.Near;
                    // WordSpacing is passed to the same DrawString steps that MeasureLine sums up.
                    ds.DrawString(text, this.Font, brush, 0, 0, strFmt, this.WordSpacing);
                    break;
                default:
                    // Only the DirectionVertical flag is kept. The other GenericTypographic flags
                    // and settings are dropped for paragraph layout.
                    strFmt = new StringFormat(strFmt.FormatFlags & StringFormatFlags.DirectionVertical);
                    switch (this.TextFormat.Horizontal)
                    {
                        case HorizontalAlignment.Left:
                            strFmt.Alignment = StringAlignment.Near;
                            // Example: with a width of 50 and HorizontalBlank 2, Left gives x = 2
                            // and width 48, while Right keeps x = 0 with width 48. Center applies
                            // no blank.
                            drawRect = new RectangleF(drawRect.Left + this.TextFormat.HorizontalBlank, drawRect.Top, drawRect.Width - this.TextFormat.HorizontalBlank, drawRect.Height);
                            break;
                        case HorizontalAlignment.Right:
                            strFmt.Alignment = StringAlignment.Far;
                            drawRect = new RectangleF(drawRect.Left, drawRect.Top, drawRect.Width - this.TextFormat.HorizontalBlank, drawRect.Height);
                            break;
                        default:
                            strFmt.Alignment = StringAlignment.Center;
                            break;
                    }
                    switch (this.TextFormat.Vertical)
                    {
                        case VerticalAlignment.Top:
                            strFmt.LineAlignment = StringAlignment.Near;
                            // The vertical blank works like the horizontal one: Top moves the top
                            // edge down, and Bottom only shortens the height.
                            drawRect = new RectangleF(drawRect.Left, drawRect.Top + this.TextFormat.VerticalBlank, drawRect.Width, drawRect.Height - this.TextFormat.VerticalBlank);
                            break;
                        case VerticalAlignment.Bottom:
                            strFmt.LineAlignment = StringAlignment.Far;
                            drawRect = new RectangleF(drawRect.Left, drawRect.Top, drawRect.Width, drawRect.Height - this.TextFormat.VerticalBlank);
                            break;
                        default:
                            strFmt.LineAlignment = StringAlignment.Center;
                            break;
                    }
                    GraphicsTransform.DrawString(ds.Graphics, text, this.Font, brush, drawRect, strFmt);
                    break;
            }
            // This restores the transform saved before the text was drawn.
            ds.Load(gs);
        }

        private void DrawSide(DrawGraphics ds, bool real, SideLine line, PointF start, PointF end)
        {
            if (line == null)
            {
                return;
            }
            // The screen always uses VirtualPen. Print preview draws every side with the print
            // pen, even a background side that printing leaves out.
            if (!real)
            {
                ds.Graphics.DrawLine(line.VirtualPen, start, end);
            }
            else if (!(this.BackgroundNotPrint && line.IsBackground) || ds.DrawTarget == DrawTarget.PrintPreview)
            {
                ds.Graphics.DrawLine(line.Pen, start, end);
            }
        }
        #endregion
    }
}
