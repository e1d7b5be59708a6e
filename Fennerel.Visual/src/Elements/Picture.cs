/*
 * Shows an image inside a resizable rectangle element and lets it be bound to data.
 * GetVirtualImage decides what to draw: the assigned Image, a built-in placeholder when none is
 * set, or, while fill data is valid, an image loaded from a file path or from bytes according to
 * DataSourceType. AdjectImageSize uses that image to stretch the rectangle to the image's
 * height-to-width ratio whenever proportional zoom is on. It runs after the image, the zoom flag
 * or fill-data validity changes. NormalDisplay draws the chosen image, or a red error message when
 * loading raises an IOException.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;
using Fennerel.Comment;
using Fennerel.Data;
using Fennerel.Forms.Drawing;
using Fennerel.Math;
using Fennerel.Math.Design;
using Fennerel.Visual.Properties;
using Fennerel.VectorGraphics;
namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// 图片
    /// </summary>
    public class Picture : DataElement
    {
        /// <summary>
        /// Null here does not mean nothing is drawn: GetVirtualImage substitutes the
        /// Resources.Picture placeholder unless bound data replaces it.
        /// </summary>
        private Image _Image = null;
        /// <summary>
        /// AdjectImageSize and InnerProportionalZoom read and write this field directly, so no
        /// change event or resize is triggered.
        /// </summary>
        private bool _ProportionalZoom = false;
        /// <summary>
        /// Matched ordinally against "Text", "FileName" and "Image". Any other value, including
        /// null, is treated like "Text" when choosing the image but makes DisplayText null.
        /// </summary>
        private string _DataSourceType = "Text";

        /// <summary>
        /// With b_create true, the rectangle starts at 2 by 2 units and a size dot is made the
        /// current operate item; otherwise it takes DefauteSize, 13.22 by 13.22.
        /// </summary>
        public Picture(PointF location, bool b_create)
            : base(location, b_create)
        {
            if (b_create)
            {
                this.Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(location, new SizeF(2, 2)));
                this.SizeRectangle.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 3);
            }
            else
            {
                this.Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(location, DefauteSize));
            }
            this.Transforms.ControlPointsViald = false;
        }

        /// <summary>
        /// Places a DefauteSize rectangle at the origin (0, 0).
        /// </summary>
        public Picture()
        {
            this.Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(new Point(), DefauteSize));
            this.Transforms.ControlPointsViald = false;
        }

        /// <summary>
        /// Hidden from the property browser; reads and writes pass straight to the base.
        /// </summary>
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public new bool BackgroundNotPrint
        {
            get
            {
                return base.BackgroundNotPrint;
            }
            set
            {
                base.BackgroundNotPrint = value;
            }
        }
        /// <summary>
        /// Bitmap 修改时引发的事件
        /// </summary>
        public event EventHandler BitmapChanged;
        /// <summary>
        /// 引发 Bitmap 修改事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnBitmapChanged(EventArgs e)
        {
            // The rectangle is refitted before handlers run, so handlers and the refresh region
            // below see the new size.
            AdjectImageSize();
            if (BitmapChanged != null)
                BitmapChanged(this, e);
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }
        /// <summary>
        /// 图片
        /// </summary>
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Picture_Image_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Picture_Image_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        public Image Image
        {
            get
            {
                return _Image;
            }
            set
            {
                // Compares references, so assigning the same Image instance again raises no event
                // and no refit, even if its pixels were changed.
                if (_Image != value)
                {
                    _Image = value;
                    OnBitmapChanged(EventArgs.Empty);
                }

            }
        }

        /// <summary>
        /// ProportionalZoom 修改时引发的事件
        /// </summary>
        public event EventHandler ProportionalZoomChanged;
        /// <summary>
        /// 引发 ProportionalZoom 修改事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnProportionalZoomChanged(EventArgs e)
        {
            AdjectImageSize();
            if (ProportionalZoomChanged != null)
                ProportionalZoomChanged(this, e);
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }
        /// <summary>
        /// 引发 FillDataValid 修改事件。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFillDataValidChanged(EventArgs e)
        {
            // The base runs first, then the rectangle is refitted, because validity decides
            // whether GetVirtualImage returns bound data or the static image.
            base.OnFillDataValidChanged(e);
            AdjectImageSize();
        }

        private void AdjectImageSize()
        {
            Image i;
            try
            {
                i = GetVirtualImage();
            }
            catch (System.IO.IOException)
            {
                // The load error is shown as text by NormalDisplay, so there is nothing to fit.
                return;
            }
            var g = this.Graph as Fennerel.VectorGraphics.Rectangle;
            // Nothing is resized when the flag is off, the graph is not a Rectangle, or no image
            // is available, for example with an empty file name.
            if (_ProportionalZoom && g != null && i != null)
            {
                // The field is cleared around the call because the Zoom override, with the flag
                // on, would drop Side0 and scale both axes uniformly, leaving the ratio unchanged.
                // Writing the field instead of the property also avoids raising
                // ProportionalZoomChanged and recursing.
                _ProportionalZoom = false;
                // s is chosen so that Side0 times s equals Side1 times height over width. With
                // Side0 20, Side1 10 and a 200-wide, 100-high image, s = 10 * 100 / 200 / 20 =
                // 0.25, so Side0 becomes 5, and 5 to 10 matches 100 to 200.
                var s = g.Side1.Length * i.Size.Height / i.Size.Width / g.Side0.Length;
                Zoom(g.Origin, s, g.Side0, 0, null);
                _ProportionalZoom = true;
            }
        }

        /// <summary>
        /// Computes the image to draw without storing it; callers run it on every paint and refit.
        /// File loads may throw IOException, which AdjectImageSize ignores and NormalDisplay
        /// reports.
        /// </summary>
        private Image GetVirtualImage()
        {
            var r = Image == null ? Resources.Picture : Image;
            if (this.FillDataValid)
            {
                string n;
                switch (this.DataSourceType)
                {
                    case "Text":
                        break;
                    // A null, non-string or empty DataValue gives a null image, so nothing is
                    // drawn and no refit happens.
                    case "FileName":
                        n = this.DataValue as string;
                        if (string.IsNullOrEmpty(n))
                        {
                            r = null;
                            break;
                        }
                        // A path that does not exist as given is tried under each default data
                        // directory in turn, and the first existing combination wins; if none
                        // exists, the original path is still passed to GetImage.
                        if(!System.IO.File.Exists(n))
                            foreach (var item in DataSourceContainer.DefaultDataDirectories)
                            {
                                // Backslashes are trimmed at the join, so a directory "D:\img\"
                                // and a name "\a.png" become "D:\img\a.png" without a doubled
                                // separator.
                                if (item != null && System.IO.File.Exists(item.TrimEnd('\\') + "\\" + n.TrimStart('\\')))
                                {
                                    n = item.TrimEnd('\\') + "\\" + n.TrimStart('\\');
                                    break;
                                }
                            }
                        
                        r = ImageFileConverter.GetImage(n);
                        break;
                    case "Image":
                        // Bytes from DataValue are decoded by ImageFileConverter; a value that is
                        // not a byte[] is passed as null.
                        r = ImageFileConverter.GetImage(this.DataValue as byte[]);
                        break;
                    default:
                        break;
                }
                
            }
            return r;
        }
        /// <summary>
        /// Lets a derived class set the flag without raising ProportionalZoomChanged and without
        /// refitting the rectangle.
        /// </summary>
        protected bool InnerProportionalZoom
        {
            set
            {
                _ProportionalZoom = value;
            }
        }
        /// <summary>
        /// 根据 Image 的原始长宽比来缩放。
        /// </summary>
        [CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Picture_ProportionalZoom_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Picture_ProportionalZoom_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        public bool ProportionalZoom
        {
            get
            {
                return _ProportionalZoom;
            }
            set
            {
                // Turning the flag on refits the rectangle at once through
                // OnProportionalZoomChanged; turning it off leaves the current size.
                if (_ProportionalZoom != value)
                {
                    _ProportionalZoom = value;
                    OnProportionalZoomChanged(EventArgs.Empty);
                }
            }
        }
        [Browsable(false)]
        protected override string DisplayText
        {
            get
            {
                // Only a "Text" source supplies the base text; for any other source type this
                // yields null.
                if (this.DataSourceType == "Text")
                    return base.DisplayText;
                return null;
            }
        }

        /// <summary>
        /// Only the base is disposed; the assigned Image is not disposed here, so its owner stays
        /// responsible for it.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        protected override void NormalDisplay(DrawGraphics ds)
        {
            try
            {
                try
                {
                    var i = GetVirtualImage();
                    // The three corners of ContainRectangle are handed to DrawImage as the points
                    // the image is mapped onto.
                    var vs = new PointF[] { (PointF)ContainRectangle.Origin, (PointF)ContainRectangle.DotTwo, (PointF)ContainRectangle.DotOne };
                    // Printing, print preview and image export always draw at full opacity,
                    // ignoring IsGray.
                    if (i != null && (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview || ds.DrawTarget == DrawTarget.Image))
                    {
                        GraphicsTransform.DrawImage(ds.Graphics, i, vs);
                    }
                    else if (i != null && this.IsGray)
                    {
                        // Identity matrix except the alpha diagonal, which multiplies alpha by
                        // 0.2, so a gray element's picture appears at one-fifth opacity on screen.
                        System.Drawing.Imaging.ColorMatrix cmx = new System.Drawing.Imaging.ColorMatrix(new float[][]
                                                               { new float[] {1, 0, 0, 0, 0},
                                                               new float[] {0, 1, 0, 0, 0},
                                                               new float[] {0, 0, 1, 0, 0},
                                                               new float[] {0, 0, 0, 0.2F, 0},
                                                               new float[] {0, 0, 0, 0, 1}
                                                               });
                        ImageAttributes iatt = new ImageAttributes();
                        // Non-bitmap images, such as metafiles, are copied into a Bitmap before
                        // being drawn with the attributes.
                        if (!(i is Bitmap) && i != null)
                            i = new Bitmap(i);
                        iatt.SetColorMatrix(cmx, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                        // The source rectangle covers the whole image in pixels.
                        GraphicsTransform.DrawImage(ds.Graphics, i, vs, new RectangleF(0, 0, i.Width, i.Height), GraphicsUnit.Pixel, iatt);
                    }
                    else if (i != null)
                    {
                        GraphicsTransform.DrawImage(ds.Graphics, i, vs);
                    }
                    // The base output is drawn after the image, so it lands on top of it.
                    base.NormalDisplay(ds);
                }
                catch (System.IO.IOException ioe)
                {
                    // On a load failure, the message is written in 6-point red text inside the
                    // size rectangle's region, or inside the element's Region when there is none;
                    // on screen the red passes through ToVirtualColor.
                    RectangleF r;
                    if (this.SizeRectangle != null)
                        r = this.SizeRectangle.Region;
                    else
                        r = Region;
                    if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview || ds.DrawTarget == DrawTarget.Image)
                    {
                        GraphicsTransform.DrawString(ds.Graphics, string.Format(Resources.Picture_IOException, ioe.Message), new Font(Resources.ActiveVisual_Font, 6F), Brushes.Red, r, StringFormat.GenericTypographic);
                    }
                    else
                    {
                        GraphicsTransform.DrawString(ds.Graphics, string.Format(Resources.Picture_IOException, ioe.Message), new Font(Resources.ActiveVisual_Font, 6F), new SolidBrush(ToVirtualColor(Color.Red)), r, StringFormat.GenericTypographic);
                    }
                }
            }
            catch (Exception ex)
            {
               // Any other exception during drawing is shown in a message box rather than
               // propagated.
               MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// 重写鼠标双击事件。
        /// </summary>
        /// <param name="e"></param>
        protected internal override void OnMouseDoubleClick(Fennerel.Forms.Views.MouseEventArgs e)
        {
            // The input box opens only in inside-editing mode and only when the clicked point hits
            // the element.
            base.OnMouseDoubleClick(e);
            if (this.IsInsideEditing && Capture(e.GSPoint))
            {
                ShowInputBox(e.DrawGraphics);
            }
        }
        protected override void OnIsSelectedChanged(EventArgs e)
        {
            // Losing selection ends inside editing and closes the input box before the base
            // handler runs.
            if (!this.IsSelected)
            {
                IsInsideEditing = false;
                CloseInputBox();
            }
            base.OnIsSelectedChanged(e);
        }
        /// <summary>
        /// With proportional zoom, the direction vectors are discarded and the factor of larger
        /// magnitude is applied uniformly. For s0 = 1.5 and s1 = -0.8, the call becomes
        /// base.Zoom(dot_q, 1.5, null, -1, null), and equal magnitudes pick s1. Without
        /// proportional zoom, the call passes through unchanged.
        /// </summary>
        protected override void Zoom(Dot2D dot_q, double s0, Vector2D vector0, double s1, Vector2D vector1)
        {
            if (ProportionalZoom)
            {
                if (System.Math.Abs(s0) > System.Math.Abs(s1))
                {
                    base.Zoom(dot_q, s0, null, -1, null);
                }
                else
                {
                    base.Zoom(dot_q, s1, null, -1, null);
                }
            }
            else
            {
                base.Zoom(dot_q, s0, vector0, s1, vector1);
            }
        }
        protected internal override SizeF DefauteSize
        {
            get
            {
                return new SizeF(13.22F, 13.22F);
            }
        }
        /// <summary>
        /// Like ForegroundColor below, hidden from the property browser and forwarded to the base.
        /// </summary>
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public new Color BackgroundColor
        {
            get
            {
                return base.BackgroundColor;
            }
            set
            {
                base.BackgroundColor = value;
            }
        }
        [Browsable(false)]
        [Obfuscation(Exclude = true)]
        public new Color ForegroundColor
        {
            get
            {
                return base.ForegroundColor;
            }
            set
            {
                base.ForegroundColor = value;
            }
        }
        /// <summary>
        /// DataSourceType 修改时引发的事件
        /// </summary>
        [field: NonSerialized]
        public event EventHandler DataSourceTypeChanged;
        /// <summary>
        /// 引发 DataSourceType 修改事件
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnDataSourceTypeChanged(EventArgs e)
        {
            if (DataSourceTypeChanged != null)
                DataSourceTypeChanged(this, e);
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, false));
        }
        /// <summary>
        /// 数据来源类型。
        /// </summary>
        [CategoryByCulture("Category_Data", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("Picture_DataSourceType_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("Picture_DataSourceType_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude = true)]
        [TypeConverter(typeof(PictureDataSourceTypeConverter))]
        public string DataSourceType
        {
            get
            {
                return _DataSourceType;
            }
            // The equality test uses the untrimmed value, so " Text" compared with "Text" still
            // stores "Text" and raises the event; null is stored as null.
            set
            {
                if (_DataSourceType != value)
                {
                    if (!string.IsNullOrEmpty(value))
                        value = value.Trim();
                    _DataSourceType = value;
                    OnDataSourceTypeChanged(EventArgs.Empty);
                }

            }
        }
    }
}
