using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// 坐标转换服务
    /// 注意:只能进行当前坐标转换
    /// </summary>
    public class GraphicsTransform {
        private static readonly bool libgdiplus = System.Type.GetType("Mono.Runtime") != null;

        #region   坐标空间转换
        /// <summary>
        /// Does what Graphics.TransformPoints does, which libgdiplus (System.Drawing under Mono)
        /// leaves unimplemented: world points go through Graphics.Transform to page units, and page
        /// units through PageUnit and PageScale to device pixels (Display counts as pixels, as on
        /// a screen).
        /// </summary>
        public static void TransformPoints(Graphics graphics, CoordinateSpace destSpace, CoordinateSpace srcSpace, PointF[] points) {
            using (Matrix src = ToDevice(graphics, srcSpace))
            using (Matrix dest = ToDevice(graphics, destSpace)) {
                dest.Invert();
                src.Multiply(dest, MatrixOrder.Append);
                src.TransformPoints(points);
            }
        }

        private static Matrix ToDevice(Graphics graphics, CoordinateSpace space) {
            Matrix matrix = space == CoordinateSpace.World ? graphics.Transform : new Matrix();
            if (space != CoordinateSpace.Device) {
                matrix.Scale(GraphicsText.PageToPixel(graphics.PageUnit, graphics.DpiX) * graphics.PageScale,
                             GraphicsText.PageToPixel(graphics.PageUnit, graphics.DpiY) * graphics.PageScale, MatrixOrder.Append);
            }
            return matrix;
        }

        /// <summary>
        /// Sets the page unit of a graphics with no world transform yet and keeps its clip on the
        /// same device pixels. libgdiplus keeps the clip in page units, so a new PageUnit would
        /// stretch it with the unit (a repaint of part of a control, clipped in pixels, would then
        /// draw millimetres away from that part); the clip is set again in the new unit.
        /// </summary>
        public static void SetPageUnit(Graphics graphics, GraphicsUnit unit) {
            using (Region clip = graphics.Clip)
            using (Matrix matrix = new Matrix()) {
                matrix.Scale(GraphicsText.PageToPixel(graphics.PageUnit, graphics.DpiX) / GraphicsText.PageToPixel(unit, graphics.DpiX),
                             GraphicsText.PageToPixel(graphics.PageUnit, graphics.DpiY) / GraphicsText.PageToPixel(unit, graphics.DpiY));
                clip.Transform(matrix);
                graphics.PageUnit = unit;
                graphics.Clip = clip;
            }
        }
        #endregion

        #region   文字
        /// <summary>
        /// The text calls under libgdiplus, which takes the position and layout size given to
        /// DrawString, and the size MeasureString returns, as device pixels whatever the PageUnit:
        /// see Fennerel.GraphicsText.
        /// </summary>
        public static void DrawString(Graphics graphics, string s, Font font, Brush brush, RectangleF layoutRectangle, StringFormat format) {
            GraphicsText.DrawString(graphics, s, font, brush, layoutRectangle, format);
        }

        public static void DrawString(Graphics graphics, string s, Font font, Brush brush, PointF point, StringFormat format) {
            GraphicsText.DrawString(graphics, s, font, brush, point, format);
        }

        public static void DrawString(Graphics graphics, string s, Font font, Brush brush, float x, float y, StringFormat format) {
            GraphicsText.DrawString(graphics, s, font, brush, x, y, format);
        }

        public static SizeF MeasureString(Graphics graphics, string text, Font font) {
            return GraphicsText.MeasureString(graphics, text, font);
        }

        public static SizeF MeasureString(Graphics graphics, string text, Font font, int width, StringFormat format) {
            return GraphicsText.MeasureString(graphics, text, font, width, format);
        }

        public static SizeF MeasureString(Graphics graphics, string text, Font font, PointF origin, StringFormat format) {
            return GraphicsText.MeasureString(graphics, text, font, origin, format);
        }
        #endregion

        #region   图像
        /// <summary>
        /// DrawImage to a parallelogram (upper-left, upper-right, lower-left points). libgdiplus
        /// places the first point in page units but takes the sides as pixels, and ignores the
        /// world transform, so a 20 mm wide image comes out 20 pixels wide. There the points are
        /// turned into device pixels and drawn with no world transform in pixels (the clip stays on
        /// the same device pixels); on .NET Graphics is called as it is.
        /// </summary>
        public static void DrawImage(Graphics graphics, Image image, PointF[] destPoints) {
            if (!libgdiplus) {
                graphics.DrawImage(image, destPoints);
                return;
            }
            GraphicsState state = ToPixels(graphics, ref destPoints);
            graphics.DrawImage(image, destPoints);
            graphics.Restore(state);
        }

        public static void DrawImage(Graphics graphics, Image image, PointF[] destPoints, RectangleF srcRect, GraphicsUnit srcUnit, ImageAttributes imageAttr) {
            if (!libgdiplus) {
                graphics.DrawImage(image, destPoints, srcRect, srcUnit, imageAttr);
                return;
            }
            GraphicsState state = ToPixels(graphics, ref destPoints);
            graphics.DrawImage(image, destPoints, srcRect, srcUnit, imageAttr);
            graphics.Restore(state);
        }

        private static GraphicsState ToPixels(Graphics graphics, ref PointF[] points) {
            points = (PointF[])points.Clone();
            TransformPoints(graphics, CoordinateSpace.Device, CoordinateSpace.World, points);
            GraphicsState state = graphics.Save();
            graphics.ResetTransform();
            graphics.PageScale = 1;
            SetPageUnit(graphics, GraphicsUnit.Pixel);
            return state;
        }
        #endregion

        #region   世界坐标到转备坐标
        /// <summary>
        /// 将逻辑坐标转化为绝对坐标
        /// 类似于GDI的LPtoDP返回的值
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="point"></param>
        public static void WorldToDevice(Graphics graphics, ref PointF point) {
            // The 0.5 added to each coordinate lets a later truncation to int round to the nearest
            // pixel.
            PointF[] pa = new PointF[] { point };
            TransformPoints(graphics, CoordinateSpace.Device, CoordinateSpace.World, pa);
            point = new PointF(pa[0].X + 0.5f, pa[0].Y + 0.5f);
        }

        /// <summary>
        /// 将宽度从逻辑单元转换到绝对单元
        /// 类似于GDI的LPtoDP返回的值
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="width"></param>
        public static void WorldToDevice(Graphics graphics, ref float width) {
            // Only the X difference is used, so the result is horizontal and includes the world
            // scale but no translation.
            PointF[] points = new PointF[] { new PointF(0, 0), new PointF(width, width) };
            TransformPoints(graphics, CoordinateSpace.Device, CoordinateSpace.World, points);
            width = points[1].X - points[0].X + 0.5f;
        }

        /// <summary>
        /// 将逻辑坐标转化为绝对坐标
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="size"></param>
        public static void WorldToDevice(Graphics graphics, ref SizeF size) {
            // Subtracting the transformed origin removes translation, so only scale and rotation
            // affect the size.
            PointF[] pa = new PointF[] { new PointF(0, 0), size.ToPointF() };
            TransformPoints(graphics, CoordinateSpace.Device, CoordinateSpace.World, pa);
            size = new SizeF(pa[1].X - pa[0].X + 0.5f, pa[1].Y - pa[0].Y + 0.5f);
        }
        
        /// <summary>
        /// 将矩形从逻辑坐标转化为绝对坐标
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rect"></param>
        public static void WorldToDevice(Graphics graphics, ref RectangleF rect) {
            // Location is transformed as a point, while the size is measured against the
            // transformed origin, e.g. with translate 10,0 and scale 2, a rectangle at 1,1 of size
            // 3,4 gives about 12.5,2.5 and size 6.5,8.5.
            PointF[] pa = new PointF[] { new PointF(0, 0), rect.Location, new PointF(rect.Width, rect.Height) };
            TransformPoints(graphics, CoordinateSpace.Device, CoordinateSpace.World, pa);
            rect = new RectangleF(new PointF(pa[1].X + 0.5f, pa[1].Y + 0.5f), new SizeF(pa[2].X - pa[0].X + 0.5f, pa[2].Y - pa[0].Y + 0.5f));
        }
        #endregion

        #region   转备坐标到世界坐标
        /// <summary>
        /// 将绝对坐标转化为逻辑坐标
        /// 类似于GDI的DPtoLP返回的值
        /// </summary>
        /// <param name="graphics">目标GDI</param>
        /// <param name="point">要转换的坐标</param>
        public static void DeviceToWorld(Graphics graphics, ref PointF point) {
            PointF[] pa = new PointF[] { point };
            // The reverse conversion adds no 0.5 because world results stay fractional.
            TransformPoints(graphics, CoordinateSpace.World, CoordinateSpace.Device, pa);
            point = pa[0];
        }

        /// <summary>
        /// 将绝对坐标转化为逻辑坐标
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="size"></param>
        public static void DeviceToWorld(Graphics graphics, ref SizeF size) {
            PointF[] pa = new PointF[] { new PointF(0, 0), size.ToPointF() };
            TransformPoints(graphics, CoordinateSpace.World, CoordinateSpace.Device, pa);
            size = new SizeF(pa[1].X - pa[0].X, pa[1].Y - pa[0].Y);
        }

        /// <summary>
        /// 将宽度从绝对单元转换到逻辑单元
        /// 类似于GDI的DPtoLP返回的值
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="width"></param>
        public static void DeviceToWorld(Graphics graphics, ref float width) {
            PointF[] points = new PointF[] { new PointF(0, 0), new PointF(width, width) };
            TransformPoints(graphics, CoordinateSpace.World, CoordinateSpace.Device, points);
            width = points[1].X - points[0].X;
        }

        /// <summary>
        /// 将矩形从绝对坐标转化为逻辑坐标
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="rect"></param>
        public static void DeviceToWorld(Graphics graphics, ref RectangleF rect) {
            // Mirrors the forward rectangle conversion without rounding, so converting one way and
            // back shifts the result by the 0.5 offsets.
            PointF[] pa = new PointF[] { new PointF(0, 0), rect.Location, new PointF(rect.Width, rect.Height) };
            TransformPoints(graphics, CoordinateSpace.World, CoordinateSpace.Device, pa);
            rect = new RectangleF(pa[1], new SizeF(pa[2].X - pa[0].X, pa[2].Y - pa[0].Y));
        }
        #endregion
    }
}
