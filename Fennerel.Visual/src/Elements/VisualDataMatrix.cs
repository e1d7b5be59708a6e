/*
 * Wraps a DataMatrix encoder as a drawable element whose rectangle follows the encoded symbol. The
 * element's display text is copied into the encoder's raw code and encoded, and the element's
 * rectangle is then set to the symbol's width and height. Changes to symbol type, symbol size,
 * character encoding, module size or the fixed-size flag each raise their event, refit the
 * rectangle and request a repaint. All but the fixed-size flag also re-encode first. Resizing and
 * zooming work the other way: they turn the new rectangle size or zoom factor into a module size,
 * whose setter then re-encodes and refits. NormalDisplay draws the symbol with different
 * coordinate handling for each draw target, and DmtxSchemeConverter maps DmtxScheme values to and
 * from localized resource strings for property editing.
 */
using System;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Xml.Serialization;
using Fennerel.Comment;
using Fennerel.Math;
using Fennerel.Math.Design;
using Fennerel.Data;
using Fennerel.Measurement;
using Fennerel.Barcodes.DataMatrix;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Drawing.Design;
using Fennerel.Visual.Properties;
using Diag = System.Diagnostics;
using VG = Fennerel.VectorGraphics;
using System.Drawing.Design;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 该类型描述一个DataMatrix元素的可视化内容。
    /// </summary>
    public class VisualDataMatrix : AutoText
    {
        #region 字段类

        /// <summary>
        /// 获取或设置一个值，该值指示该Barcode的数据区域是否固定不变。
        /// </summary>
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualBarcode_IsFixedSize_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualBarcode_IsFixedSize_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool IsFixedSize
        {
            get
            {
                // The flag is kept only in the inline encoder; this element holds no copy of its
                // own, so reading and writing both go straight to the encoder.
                return InlineDataMatrix.IsFixedSize;
            }
            set
            {
                // Nothing happens when there is no encoder or the value is unchanged, so
                // IsFixedSizeChanged fires only on a real change of the encoder's flag.
                if (InlineDataMatrix != null && InlineDataMatrix.IsFixedSize != value)
                {
                    InlineDataMatrix.IsFixedSize = value;
                    // The encoder already holds the new value when the event is raised, so
                    // handlers and the rectangle refit both see it.
                    OnIsFixedSizeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 激发“IsFixedSizeChanged”事件。
        /// </summary>
        /// <param name="e">表示事件相关数据的System.EventArgs。</param>
        protected virtual void OnIsFixedSizeChanged(EventArgs e)
        {
            // Subscribers run before the rectangle refit and the repaint request, so at that
            // moment the element's rectangle still has its previous size.
            if (IsFixedSizeChanged != null)
            {
                IsFixedSizeChanged(this, e);
            }
            if (InlineDataMatrix != null)
            {
                // Unlike the other change handlers in this class, no Encode call comes first; the
                // rectangle is refit to the encoder's current Width and Height as they stand after
                // the flag changes.
                this.ReCalculateContainRectangle();
                // The element's update region is sent for redraw; the same call follows each
                // property change here that can alter the symbol's footprint.
                OnVisualUpdate(new RegionRefreshEventArgs(
                    this,
                    this.GetVisualUpdateRegion(),
                    true, true, true));
            }
        }

        /// <summary>
        /// “IsFixedSize”属性的值已经改变。
        /// </summary>
        public event EventHandler IsFixedSizeChanged;

        /// <summary>
        /// 比例因子（不再使用该属性）。
        /// </summary>
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualDataMatrix_ScalingFactor_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualDataMatrix_ScalingFactor_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Forms.Drawing.Design.SizeFConverter))]
        public new SizeF ScalingFactor
        {
            get
            {
                // A plain pass-through to the base value; redeclaring it with new only swaps the
                // attributes, here hiding it from the property grid.
                return base.ScalingFactor;
            }
            set
            {
                base.ScalingFactor = value;
            }
        }

        /// <summary>
        /// 该属性不能修改。
        /// </summary>
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(PresentationTypeConverter))]
        public new string Presentation
        {
            get
            {
                // Pass-through to the base presentation string; the redeclaration hides it from
                // browsing and attaches PresentationTypeConverter.
                return base.Presentation;
            }
            set
            {
                base.Presentation = value;
            }
        }

        /// <summary>
        /// 此属性无用。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [Browsable(false)]
        public new bool DirectionVertical
        {
            get
            {
                // Pass-through to the base flag, hidden from the property grid; nothing in this
                // class reads it when encoding or drawing the symbol.
                return base.DirectionVertical;
            }
            set
            {
                base.DirectionVertical = value;
            }
        }

        /// <summary>
        /// 通过用户界面编辑内容。如果成功接受输入数据，则返回true，否则返回false。
        /// </summary>
        /// <param name="dg">进行显示的DrawGraphics。</param>
        /// <returns></returns>
        public override bool ShowInputBox(DrawGraphics dg)
        {
            // 需要特殊的用户界面编辑，不使用该方法进行显示。
            return false;
        }

        /// <summary>
        /// 通过用户界面编辑内容。如果成功接受输入数据，则返回true，否则返回false。
        /// </summary>
        /// <param name="dg">进行显示的DrawGraphics。</param>
        /// <param name="point">在DrawGraphics中显示的坐标</param>
        /// <returns></returns>
        public override bool ShowInputBox(DrawGraphics dg, PointF point)
        {
            // 需要特殊的用户界面编辑，不使用该方法进行显示。
            return false;
        }

        /// <summary>
        /// 获取或设置条码的校验规则串。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_SerialNumber", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualDataMatrix_RuleString_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualDataMatrix_RuleString_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public new string RuleString
        {
            get
            {

                // Returns whatever the base stores; the setter below trims the value before
                // storing it.
                return base.RuleString;
            }
            set
            {
                // A null or empty value is ignored, so the previous rule string stays in place
                // rather than being cleared.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }
                // Surrounding whitespace is trimmed, e.g. " A1 " is stored as "A1"; a value made
                // only of spaces passes the emptiness check and is therefore stored as an empty
                // string.
                value = value.Trim();
                base.RuleString = value;
            }
        }

        /// <summary>
        /// 获取或设置<see cref="TextLine"/>的字符的基础字符串。
        /// <para>当DataValid属性为False时，将显示该属性的值。</para>
        /// </summary>
        [CategoryByCulture("Category_SerialNumber", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualDataMatrix_BaseString_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualDataMatrix_BaseString_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public new string BaseString
        {
            get
            {
                // Pass-through to the base string; the redeclaration only attaches the
                // serial-number category and localized name and description.
                return base.BaseString;
            }
            set
            {
                // When this value changes, OnBaseStringChanged below copies it into Text.
                base.BaseString = value;
            }
        }

        /// <summary>
        /// BaseString属性。
        /// </summary>
        protected override void OnBaseStringChanged(EventArgs e)
        {
            // 由于条码默认不支持自增码，所以特殊处理Text属性
            Text = BaseString;
            // Text was set from BaseString just above, so by the time the base handler runs the
            // element's text already equals the new base string.
            base.OnBaseStringChanged(e);
        }

        /// <summary>
        /// 依据条码的RawCode，重新计算‘外部’的范围。
        /// </summary>
        protected override void ReCalculateContainRectangle()
        {
            // Both constructors create a VG.Rectangle as Graph; if Graph is any other shape, or
            // there is no encoder, nothing is refit.
            VG.Rectangle rect = Graph as VG.Rectangle;
            if (InlineDataMatrix != null && rect != null)
            {
                // Side1 follows the symbol Width and Side0 follows its Height, and each side is
                // written only when it differs; e.g. with a symbol Width of 10 and a Side1 of 8,
                // Side1 becomes 10 and Side0 is left alone if it already matches Height.
                if (rect.Side1.Length != InlineDataMatrix.Width)
                {
                    rect.Side1.Length = InlineDataMatrix.Width;
                }
                if (rect.Side0.Length != InlineDataMatrix.Height)
                {
                    rect.Side0.Length = InlineDataMatrix.Height;
                }
            }
        }

        /// <summary>
        /// 使用位置初始化<see cref="VisualDataMatrix"/>类的新实例。
        /// </summary>
        /// <param name="location">位置。</param>
        /// <param name="b_create">是否创建。</param>
        public VisualDataMatrix(PointF location, bool b_create)
            : base(location, b_create)
        {
            // b_create chooses the starting rectangle: a 2 by 2 rectangle at the location, with
            // the size rectangle's current operate item set to size dot 3, or a rectangle of
            // DefauteSize at the location.
            if (b_create)
            {
                Graph = new VG.Rectangle(new RectangleF(location, new SizeF(2, 2)));
                SizeRectangle.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 3);
            }
            else
            {
                Graph = new VG.Rectangle(new RectangleF(location, DefauteSize));
            }
            Transforms.ControlPointsViald = false;
            // The encoder is created after Graph, so later calls to ReCalculateContainRectangle
            // find both the rectangle and the encoder they need.
            InlineDataMatrix = new DataMatrixElement();
            IsActived = true;
            // Both constructors start with white behind and black in front; NormalDisplay turns
            // these two colors into the encoder's brushes on every draw.
            BackgroundColor = Color.White;
            ForegroundColor = Color.Black;
            // Rebinding the data source goes through TextLine_DataSourceChanged, which re-encodes
            // the display text and refits the rectangle.
            DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(TextLine_DataSourceChanged);
        }

        /// <summary>
        /// 初始化<see cref="VisualDataMatrix"/>类的新实例。
        /// </summary>
        public VisualDataMatrix()
        {
            // Performs the same setup as the location constructor, but places the rectangle at the
            // origin with the default size.
            Transforms.ControlPointsViald = false;
            Graph = new VG.Rectangle(
                new RectangleF(new Point(), DefauteSize));
            // Without this assignment, the getters that read the encoder directly (IsFixedSize,
            // CharacterEncoding, ModuleSize) would have nothing to read from.
            InlineDataMatrix = new DataMatrixElement();
            IsActived = true;
            BackgroundColor = Color.White;
            ForegroundColor = Color.Black;
            DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(TextLine_DataSourceChanged);
        }

        /// <summary>
        /// 数据绑定发生改变。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextLine_DataSourceChanged(object sender, ObjectReplaceEventArgs<TargetDataSource> e)
        {
            // The encoder is updated only when its raw code differs from the display text. The
            // same guard is used in OnFillDataValidChanged, OnTextChanged, OnDataPositionChanged
            // and NormalDisplay, so repeated notifications with unchanged text do not re-encode.
            if (InlineDataMatrix != null
                && InlineDataMatrix.RawCode != DisplayText)
            {
                InlineDataMatrix.RawCode = DisplayText;
                InlineDataMatrix.Encode();
                // Unlike the other guarded handlers, which leave refitting to the next draw, this
                // one refits the rectangle and requests a repaint at once.
                this.ReCalculateContainRectangle();
                OnVisualUpdate(new RegionRefreshEventArgs(
                    this,
                    this.GetVisualUpdateRegion(),
                    true, true, true));
            }
        }

        /// <summary>
        /// <see cref="FillDataValid"/> 属性已经改变。
        /// </summary>
        protected override void OnFillDataValidChanged(EventArgs e)
        {
            // The display text can differ after the valid-data flag flips, so it is compared
            // against the raw code again; encoding is done before the base handler, and no refit
            // or repaint is requested here.
            if (InlineDataMatrix != null
                && InlineDataMatrix.RawCode != DisplayText)
            {
                InlineDataMatrix.RawCode = DisplayText;
                InlineDataMatrix.Encode();
            }
            base.OnFillDataValidChanged(e);
        }

        /// <summary>
        /// 普通显示的方法。
        /// </summary>
        /// <param name="ds"> DrawGraphics类对象，用于绘图显示。 </param>
        protected override void NormalDisplay(DrawGraphics ds)
        {
            // The empty catch means any exception while encoding or drawing ends this element's
            // drawing without passing the exception to the caller.
            try
            {
                // Nothing is drawn when there is no encoder or the display text is null or empty;
                // the element then shows neither symbol nor background.
                if (InlineDataMatrix != null && !string.IsNullOrEmpty(DisplayText))
                {
                    // 【开发人员注意】：改变条码的mmPerPixel 相关的数值，否则图形可能很大或很小！
                    if (Container != null)
                    {
                        // This copy happens only when the element sits in a container; otherwise
                        // the encoder keeps whatever LengthPerPixel value it last received,
                        // including one set through this class's LengthPerPixel property.
                        if (InlineDataMatrix.LengthPerPixel != Container.LengthPerPixel)
                        {
                            InlineDataMatrix.LengthPerPixel = Container.LengthPerPixel;
                        }
                    }
                    // This is a final check at draw time, so text changes that skipped the guarded
                    // handlers are still encoded before drawing.
                    if (InlineDataMatrix.RawCode != DisplayText)
                    {
                        InlineDataMatrix.RawCode = DisplayText;
                        InlineDataMatrix.Encode();
                    }
                    // The rectangle is refit on every draw, so it matches the symbol even after
                    // the LengthPerPixel update above changes the encoded size.
                    this.ReCalculateContainRectangle();
                    // The graphics state is saved here, so the origin move, rotation and any
                    // transform reset done inside the switch are undone by ds.Load afterwards.
                    DrawGraphicsState state = ds.Save();
                    // Draw targets not listed below fall through the switch without drawing, but
                    // the saved state is still restored.
                    switch (ds.DrawTarget)
                    {
                        case DrawTarget.Print:
                        case DrawTarget.PrintTest:
                            // On the printer and its test target,
                            // the origin is first moved through the element's own transform, then
                            // that origin is read back in device pixels, and the world transform
                            // is discarded so the symbol is drawn in raw pixels at that point. The
                            // rotation is applied again afterwards because ResetTransform also
                            // removed it. The final argument of Display is true only on this path.
                            ds.MoveGraphicsOrigin(this.SizeRectangle.ParallelRectangle.Location);
                            // A single-point array holding the world origin, which after the
                            // origin move is the element's location; it is converted in place by
                            // TransformPoints.
                            PointF[] afterMovingPoint = new PointF[1] { new PointF(0, 0) };
                            // 原始显示须进行转换，采用另外的方式显示
                            GraphicsTransform.TransformPoints(ds.Graphics, System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.World, afterMovingPoint);
                            ds.Graphics.ResetTransform();
                            // The page unit is switched to pixels, so the translation that follows
                            // is measured in the same device pixels the conversion just produced.
                            GraphicsTransform.SetPageUnit(ds.Graphics, GraphicsUnit.Pixel);
                            ds.Graphics.TranslateTransform(afterMovingPoint[0].X, afterMovingPoint[0].Y);
                            ds.RotateGraphics((float)this.Angle);
                            // New brushes are built from the element's own colors on each draw;
                            // the print targets use the colors unchanged.
                            InlineDataMatrix.Foreground = new SolidBrush(ForegroundColor);
                            InlineDataMatrix.Background = new SolidBrush(BackgroundColor);
                            InlineDataMatrix.Display(ds.Graphics, true);
                            break;
                        // Preview and image output keep the world transform, so the symbol is
                        // drawn in the same coordinate space as the rest of the layout, with false
                        // as the last argument of Display.
                        case DrawTarget.PrintPreview:
                        case DrawTarget.Image:
                            ds.MoveGraphicsOrigin(this.SizeRectangle.ParallelRectangle.Location);
                            ds.RotateGraphics((float)this.Angle);
                            InlineDataMatrix.Foreground = new SolidBrush(ForegroundColor);
                            InlineDataMatrix.Background = new SolidBrush(BackgroundColor);
                            InlineDataMatrix.Display(ds.Graphics, false);
                            break;
                        // On-screen drawing passes both colors through ToVirtualColor before
                        // building the brushes; the print, preview and image targets use the
                        // stored colors as they are.
                        case DrawTarget.Display:
                            ds.MoveGraphicsOrigin(this.SizeRectangle.ParallelRectangle.Location);
                            ds.RotateGraphics((float)this.Angle);
                            InlineDataMatrix.Foreground = new SolidBrush(ToVirtualColor(ForegroundColor));
                            InlineDataMatrix.Background = new SolidBrush(ToVirtualColor(BackgroundColor));
                            InlineDataMatrix.Display(ds.Graphics, false);
                            break;
                    }
                    // Restores the state saved before the switch, so the next element starts from
                    // the untouched origin, rotation and transform.
                    ds.Load(state);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Zomm事件被引发。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnZoomed(ElementOperateArgs e)
        {
            // 处理自身数据
            this.ModuleSize = System.Math.Max
                (
                    (float)(InlineDataMatrix.ModuleSize * e.Multiple1),
                    (float)(InlineDataMatrix.ModuleSize * e.Multiple0)
                );
            // ModuleSize was set above to the larger of the two scaled sizes; e.g. a module of 0.5
            // with multiples 2 and 1.5 gives max(0.75, 1.0) = 1.0. That setter re-encodes and
            // refits the rectangle before the base zoom handling runs.
            base.OnZoomed(e);
        }

        /// <summary>
        /// 此属性用户不可直接设置
        /// </summary>
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public new Font Font
        {
            get
            {
                // Pass-through to the base font, hidden from the property grid; the symbol is
                // drawn without using it.
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }
        /// <summary>
        /// 背景色(外部背景)
        /// </summary>
        [Browsable(true)]
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualDataMatrix_BackgroundColor_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualDataMatrix_BackgroundColor_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public new Color BackgroundColor
        {
            get
            {
                // Visible pass-through under the appearance category; NormalDisplay uses it for
                // the encoder's background brush.
                return base.BackgroundColor;
            }
            set
            {
                base.BackgroundColor = value;
            }
        }

        /// <summary>
        /// 前景色(内部前景)
        /// </summary>
        [Browsable(true)]
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualDataMatrix_ForegroundColor_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualDataMatrix_ForegroundColor_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public new Color ForegroundColor
        {
            get
            {
                // Visible pass-through; NormalDisplay uses it for the encoder's foreground brush,
                // converted by ToVirtualColor only when drawing to the screen.
                return base.ForegroundColor;
            }
            set
            {
                base.ForegroundColor = value;
            }
        }

        /// <summary>
        /// 此属性用户不可直接设置
        /// </summary>
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public new bool FrameIsBackground
        {
            get
            {
                // Pass-through to the base flag, hidden from the property grid.
                return base.FrameIsBackground;
            }
            set
            {
                base.FrameIsBackground = value;
            }
        }

        /// <summary>
        /// 此属性用户不可直接设置
        /// </summary>
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public new SideFrame SideFrame
        {
            get
            {
                // Pass-through to the base side frame, hidden from the property grid.
                return base.SideFrame;
            }
            set
            {
                base.SideFrame = value;
            }
        }

        /// <summary>
        /// Size属性已经改变。
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            // The new rectangle size is turned into a module size by scaling the current one by
            // each side's ratio to the encoded symbol and keeping the larger result.
            VG.Rectangle rect = Graph as VG.Rectangle;
            if (InlineDataMatrix != null && rect != null)
            {
                // E.g. with ModuleSize 0.5, a symbol 10 by 10 and sides of 20 and 15, the results
                // are 1.0 and 0.75, so 1.0 is chosen. The ModuleSize setter then re-encodes and
                // refits the rectangle to the resulting symbol.
                this.ModuleSize = System.Math.Max
                    (
                        (float)(this.ModuleSize * rect.Side1.Length / InlineDataMatrix.Width),
                        (float)(this.ModuleSize * rect.Side0.Length / InlineDataMatrix.Height)
                    );
            }
            // The base handler runs after the module size, and therefore the refit rectangle, has
            // already been updated.
            base.OnSizeChanged(e);
        }

        /// <summary>
        /// Get or set the symbology to use to encode data.
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualDataMatrix_SymbolType_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualDataMatrix_SymbolType_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(DmtxSchemeConverter))]
        public DmtxScheme SymbolType
        {
            get
            {
                // Without an encoder, the getter reports the ASCII scheme rather than throwing.
                if (InlineDataMatrix != null)
                {
                    return InlineDataMatrix.SymbolType;
                }
                return DmtxScheme.DmtxSchemeAscii;
            }
            set
            {
                // The new scheme is stored in the encoder before OnSymbolTypeChanged re-encodes
                // with it; assigning the current value does nothing.
                if (this.InlineDataMatrix.SymbolType != value)
                {
                    this.InlineDataMatrix.SymbolType = value;
                    OnSymbolTypeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 发生“SymbolType”属性值更改事件。
        /// </summary>
        public event EventHandler SymbolTypeChanged;

        /// <summary>
        /// 激发“SymbolTypeChanged”事件。
        /// </summary>
        /// <param name="e">表示事件相关数据的System.EventArgs。</param>
        protected virtual void OnSymbolTypeChanged(EventArgs e)
        {
            if (SymbolTypeChanged != null)
            {
                SymbolTypeChanged(this, e);
            }
            // The symbol is re-encoded with the new scheme, which can change its dimensions, so
            // the rectangle is refit and the region repainted.
            if (InlineDataMatrix != null)
            {
                InlineDataMatrix.Encode();
                this.ReCalculateContainRectangle();
                OnVisualUpdate(new RegionRefreshEventArgs(
                    this,
                    this.GetVisualUpdateRegion(),
                    true, true, true));
            }
        }

        /// <summary>
        /// Get or set codeword dimensions of the data matrix.
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualDataMatrix_SymbolSize_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualDataMatrix_SymbolSize_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(DmtxSymbolSizeConverter))]
        public DmtxSymbolSize SymbolSize
        {
            get
            {
                // Without an encoder, the getter reports square automatic sizing.
                if (InlineDataMatrix != null)
                {
                    return InlineDataMatrix.SymbolSize;
                }
                return DmtxSymbolSize.SizeSquareAuto;
            }
            set
            {
                // As with SymbolType, the value is stored in the encoder first, and the change
                // handler only runs when the value actually differs.
                if (this.InlineDataMatrix.SymbolSize != value)
                {
                    this.InlineDataMatrix.SymbolSize = value;
                    OnSymbolSizeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 发生“SymbolSize”属性值更改事件。
        /// </summary>
        public event EventHandler SymbolSizeChanged;

        /// <summary>
        /// 激发“SymbolSizeChanged”事件。
        /// </summary>
        /// <param name="e">表示事件相关数据的System.EventArgs。</param>
        protected virtual void OnSymbolSizeChanged(EventArgs e)
        {
            if (SymbolSizeChanged != null)
            {
                SymbolSizeChanged(this, e);
            }
            if (InlineDataMatrix != null)
            {
                // A different symbol size changes the encoded module grid, so the symbol is
                // re-encoded, the rectangle refit and the region repainted.
                InlineDataMatrix.Encode();
                this.ReCalculateContainRectangle();
                OnVisualUpdate(new RegionRefreshEventArgs(
                    this,
                    this.GetVisualUpdateRegion(),
                    true, true, true));
            }
        }

        /// <summary>
        /// 此属性不可设置。
        /// </summary>
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public new AlignmentFormat TextFormat
        {
            get
            {
                // Pass-through to the base text format, hidden from the property grid.
                return base.TextFormat;
            }
            set
            {
                base.TextFormat = value;
            }
        }

        /// <summary>
        /// 标志主文本
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualDataMatrix_Text_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualDataMatrix_Text_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Browsable(true)]
        public new string Text
        {
            get
            {
                // Visible pass-through; a change reaches OnTextChanged, which re-encodes the
                // display text when it differs from the raw code.
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// 底色区域在打印时是否显示。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [Browsable(false)]
        public new bool BackgroundNotPrint
        {
            get
            {
                // Pass-through to the base flag, hidden from the property grid; NormalDisplay
                // always gives the encoder a background brush regardless.
                return base.BackgroundNotPrint;
            }
            set
            {
                base.BackgroundNotPrint = value;
            }
        }

        /// <summary>
        /// The DataMatrix object.
        /// </summary>
        protected DataMatrixElement InlineDataMatrix
        {
            get
            {
                // Every encoder access in the class goes through this property; the setter is
                // private, so only the constructors replace the encoder.
                return _InlineDataMatrix;
            }
            private set
            {
                // Assigning the same instance again is a no-op; no event or re-encode is tied to
                // replacing the encoder.
                if (_InlineDataMatrix != value)
                {
                    _InlineDataMatrix = value;
                }
            }
        }
        /// <summary>
        /// Stays null until a constructor assigns the encoder; the null checks throughout the class
        /// cover code that runs before that.
        /// </summary>
        private DataMatrixElement _InlineDataMatrix = null;

        /// <summary>
        /// Get or set the character encoding for the input data.
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualDataMatrix_CharacterEncoding_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualDataMatrix_CharacterEncoding_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(EncodingConverter))]
        public Encoding CharacterEncoding
        {
            get
            {
                // The encoding is kept only in the inline encoder, and the getter reads it
                // directly.
                return InlineDataMatrix.CharacterEncoding;
            }
            set
            {
                // Encoding does not overload the != operator, so this is a reference comparison;
                // assigning a different instance of the same encoding still counts as a change.
                if (this.InlineDataMatrix.CharacterEncoding != value)
                {
                    this.InlineDataMatrix.CharacterEncoding = value;
                    OnCharacterEncodingChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 激发“CharacterEncodingChanged”事件。
        /// </summary>
        /// <param name="e">表示事件相关数据的System.EventArgs。</param>
        protected virtual void OnCharacterEncodingChanged(EventArgs e)
        {
            if (CharacterEncodingChanged != null)
            {
                CharacterEncodingChanged(this, e);
            }
            if (InlineDataMatrix != null)
            {
                // The raw code is re-encoded under the new character encoding, which can change
                // its byte count and so the symbol size; the rectangle is therefore refit and the
                // region repainted.
                InlineDataMatrix.Encode();
                this.ReCalculateContainRectangle();
                OnVisualUpdate(new RegionRefreshEventArgs(
                    this,
                    this.GetVisualUpdateRegion(),
                    true, true, true));
            }
        }

        /// <summary>
        /// “CharacterEncoding”属性值更改时产生该事件。
        /// </summary>
        public event EventHandler CharacterEncodingChanged;

        /// <summary>
        /// Get or set size of individual cells in data matrix.
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualDataMatrix_ModuleSize_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualDataMatrix_ModuleSize_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [LengthUnit("Millimeter")]
        [TypeConverter(typeof(SingleLengthUnitConverter))]
        public float ModuleSize
        {
            get
            {
                // Read directly from the encoder; the LengthUnit attribute marks the value as
                // millimeters for the property editor.
                return InlineDataMatrix.ModuleSize;
            }
            set
            {
                // This exact float comparison decides whether a change happened. OnSizeChanged and
                // OnZoomed both write through this setter, so the same value produced by either of
                // them causes no re-encode.
                if (this.InlineDataMatrix.ModuleSize != value)
                {
                    this.InlineDataMatrix.ModuleSize = value;
                    OnModuleSizeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 引发“ModuleSizeChanged”事件。
        /// </summary>
        /// <param name="e">包含事件数据的System.EventArgs。</param>
        protected virtual void OnModuleSizeChanged(EventArgs e)
        {
            if (ModuleSizeChanged != null)
            {
                ModuleSizeChanged(this, e);
            }
            if (InlineDataMatrix != null)
            {
                // This is where size and zoom changes end up: re-encoding with the new module size
                // and refitting makes the rectangle follow the symbol again.
                InlineDataMatrix.Encode();
                this.ReCalculateContainRectangle();
                OnVisualUpdate(new RegionRefreshEventArgs(
                    this,
                    this.GetVisualUpdateRegion(),
                    true, true, true));
            }
        }

        /// <summary>
        /// “ModuleSize”属性值更改时产生该事件。
        /// </summary>
        public event EventHandler ModuleSizeChanged;

        #endregion
        #region 属性内方法类

        /// <summary>
        /// 有效数据弹出框方法。
        /// </summary>
        protected override void EditContentMethod()
        {
            // The dialog is filled with the bound data value when valid data is enabled and a
            // value exists, and with Text otherwise.
            DomainEditForm dlg = new DomainEditForm();
            if (this.FillDataValid && DataValue != null)
            {
                dlg.Content = DataValue.ToString();
            }
            else
            {
                dlg.Content = this.Text;
            }
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // An accepted edit is written to DisplayText rather than Text; a cancelled dialog
                // leaves everything unchanged.
                this.DisplayText = dlg.Content;
            }
        }

        /// <summary>
        /// Text属性已经改变。
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            // Uses the same guarded re-encode as the other handlers, and runs before the base
            // handler, which therefore sees an encoder that already holds the current text.
            if (InlineDataMatrix != null
    && InlineDataMatrix.RawCode != DisplayText)
            {
                InlineDataMatrix.RawCode = DisplayText;
                InlineDataMatrix.Encode();
            }
            // No refit or repaint is requested here; NormalDisplay refits the rectangle on the
            // next draw.
            base.OnTextChanged(e);
        }

        /// <summary>
        /// 实现控制点缩放：让条码的长宽一致。
        /// </summary>
        protected override void Zoom(VG.Dot2D dot_q, double s0, VG.Vector2D vector0, double s1, VG.Vector2D vector1)
        {
            // 移动的方向只与变化范围大的边的变化倍数有关。
            // 保证dot_q移动往同一方向移动或不动，不影响产生矩形。
            if (System.Math.Abs(s0) > System.Math.Abs(s1))
            {
                // Only the factor with the larger magnitude is passed on, e.g. s0 = 1.5 and s1 =
                // -0.8 picks s0; the base zoom receives null for both vectors and -1 in the second
                // factor's place.
                base.Zoom(dot_q, s0, null, -1, null);
            }
            else
            {
                // Equal magnitudes fall to this branch, so s1 is used on a tie.
                base.Zoom(dot_q, s1, null, -1, null);
            }
        }

        #endregion
        #region 数据绑定支持信息

        /// <summary>
        /// 该对象的数据格式。
        /// </summary>
        [Obfuscation(Exclude = true)]
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("VisualDataMatrix_DataFormat_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("VisualDataMatrix_DataFormat_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Browsable(true)]
        [Editor(typeof(DataFormatUITypeEditor), typeof(UITypeEditor))]
        public new string DataFormat
        {
            get
            {
                // Pass-through to the base format, made visible with the appearance category and
                // edited with DataFormatUITypeEditor.
                return base.DataFormat;
            }
            set
            {
                base.DataFormat = value;
            }
        }

        /// <summary>
        /// 参数e引用“DataPositionChanged”事件的数据源。
        /// </summary>
        protected override void OnDataPositionChanged(AddObjectEventArgs<DataSource> e)
        {
            // When the bound position moves, the display text is compared with the raw code again
            // and re-encoded only if it differs, before the base handler runs.
            if (InlineDataMatrix != null
    && InlineDataMatrix.RawCode != DisplayText)
            {
                InlineDataMatrix.RawCode = DisplayText;
                InlineDataMatrix.Encode();
            }
            base.OnDataPositionChanged(e);
        }

        #endregion

        #region 控制图像打印

        /// <summary>
        /// 控制单个像素对应的长度。一般设置为打印机的分辨率。
        /// </summary>
        [Browsable(false)]
        public SizeF LengthPerPixel
        {
            set
            {
                // This property can only be written. NormalDisplay overwrites the value from the
                // container whenever the element has one, so a value set here lasts only for
                // elements without a container or until the next draw.
                InlineDataMatrix.LengthPerPixel = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// 为<see cref="DmtxScheme"/>类型提供类型转换的支持。该转换器实现一般的“枚举”显示。
    /// </summary>
    public class DmtxSchemeConverter : System.ComponentModel.EnumConverter
    {
        /// <summary>
        /// 使用目标“枚举”类型初始化<see cref="DmtxSchemeConverter"/>类的新实例。
        /// </summary>
        /// <param name="type">对象的“枚举”类型。</param>
        public DmtxSchemeConverter(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// 将给定值对象转换为指定类型。
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // String input is compared in turn against the eight localized scheme names, and the
            // first exact match decides the result.
            if (value is string)
            {
                string svalue = (string)value;
                if (Resources.DmtxSchemeConverter_AutoFast == svalue)
                {
                    return DmtxScheme.DmtxSchemeAutoFast;
                }
                if (Resources.DmtxSchemeConverter_AutoBest == svalue)
                {
                    return DmtxScheme.DmtxSchemeAutoBest;
                }
                if (Resources.DmtxSchemeConverter_Ascii == svalue)
                {
                    return DmtxScheme.DmtxSchemeAscii;
                }
                if (Resources.DmtxSchemeConverter_C40 == svalue)
                {
                    return DmtxScheme.DmtxSchemeC40;
                }
                if (Resources.DmtxSchemeConverter_Text == svalue)
                {
                    return DmtxScheme.DmtxSchemeText;
                }
                if (Resources.DmtxSchemeConverter_X12 == svalue)
                {
                    return DmtxScheme.DmtxSchemeX12;
                }
                if (Resources.DmtxSchemeConverter_Edifact == svalue)
                {
                    return DmtxScheme.DmtxSchemeEdifact;
                }
                if (Resources.DmtxSchemeConverter_Base256 == svalue)
                {
                    return DmtxScheme.DmtxSchemeBase256;
                }
            }
            // Strings that match none of the localized names, and all non-string values, go to
            // EnumConverter, which parses the enum member names.
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// 将给定目标类型的值对象转换为另一种类型。
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
        {
            // Only conversion to string of a DmtxScheme value is handled here; every other request
            // goes to the base converter.
            if (destinationType == typeof(string) && value is DmtxScheme)
            {
                DmtxScheme dvalue = (DmtxScheme)value;
                // Each of the eight schemes maps to its localized resource string, the reverse of
                // ConvertFrom, so a value shown in the property grid can be read back.
                switch (dvalue)
                {
                    case DmtxScheme.DmtxSchemeAutoFast:
                        return Resources.DmtxSchemeConverter_AutoFast;
                    case DmtxScheme.DmtxSchemeAutoBest:
                        return Resources.DmtxSchemeConverter_AutoBest;
                    case DmtxScheme.DmtxSchemeAscii:
                        return Resources.DmtxSchemeConverter_Ascii;
                    case DmtxScheme.DmtxSchemeC40:
                        return Resources.DmtxSchemeConverter_C40;
                    case DmtxScheme.DmtxSchemeText:
                        return Resources.DmtxSchemeConverter_Text;
                    case DmtxScheme.DmtxSchemeX12:
                        return Resources.DmtxSchemeConverter_X12;
                    case DmtxScheme.DmtxSchemeEdifact:
                        return Resources.DmtxSchemeConverter_Edifact;
                    case DmtxScheme.DmtxSchemeBase256:
                        return Resources.DmtxSchemeConverter_Base256;
                }
            }
            // A DmtxScheme value outside the eight cases, or any other request, falls back to
            // EnumConverter, which produces the enum member name.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
