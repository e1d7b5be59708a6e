using System;
using System.Drawing;
using System.Windows.Forms;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.Visual;
using MouseEventArgs = Fennerel.Forms.Views.MouseEventArgs;

namespace Fennerel.Tests
{
    /// <summary>
    /// The label canvas of the element, work layer and Mono drawing tests: a 100 by 75 mm container painted into
    /// a bitmap in millimetres, 4 pixels a millimetre, its elements created through its create tool.
    /// </summary>
    public abstract class CanvasTests
    {
        protected readonly Bitmap bitmap = new Bitmap(400, 300);
        protected readonly Graphics graphics;
        protected readonly DrawGraphics drawGraphics;
        protected readonly VisualContainer container = new VisualContainer(new LengthPoint(0, 0), new LengthSize(100, 75));

        protected CanvasTests()
        {
            // 101.6 dpi is 4 pixels per millimetre (101.6 / 25.4), so the 400 × 300 bitmap is
            // exactly the 100 × 75 mm container.
            bitmap.SetResolution(101.6f, 101.6f);
            graphics = Graphics.FromImage(bitmap);
            // Drawing coordinates are in millimetres from here on.
            graphics.PageUnit = GraphicsUnit.Millimeter;
            drawGraphics = new DrawGraphics(graphics, new RectangleF(0, 0, 100, 75));
            drawGraphics.DrawTarget = DrawTarget.Image;
        }

        protected MouseEventArgs Mouse(MouseButtons button, float x, float y)
        {
            // Mouse positions are in pixels: millimetres times 4, truncated.
            return new MouseEventArgs(button, 1, (int)(x * 4), (int)(y * 4), 0, drawGraphics, null);
        }

        protected MouseEventArgs Mouse(float x, float y)
        {
            return Mouse(MouseButtons.Left, x, y);
        }

        protected ActiveElement Create(Type type, float x, float y)
        {
            OperateInfo create = new OperateInfo("Create");
            create.ClassType = type;
            // The Create operation arms the tool, and the following click at one point places the
            // element.
            container.SendOperate(create);
            container.HandMouseDown(Mouse(x, y));
            container.HandMouseUp(Mouse(x, y));
            // Assumes the created element is appended last.
            return container.Elements[container.Elements.Count - 1];
        }

        protected void Paint()
        {
            // Clearing first keeps ink from an earlier paint out of the measurement.
            graphics.Clear(Color.White);
            container.HandPaint(new DrawEventArgs(drawGraphics));
        }

        /// <summary>Paints the canvas and returns the smallest rectangle of pixels around those that are ink.</summary>
        protected System.Drawing.Rectangle Ink(Func<Color, bool> isInk)
        {
            Paint();
            // Stays Empty when nothing is ink.
            System.Drawing.Rectangle ink = System.Drawing.Rectangle.Empty;
            for (int y = 0; y < bitmap.Height; y++)
            {
                for (int x = 0; x < bitmap.Width; x++)
                {
                    if (isInk(bitmap.GetPixel(x, y)))
                    {
                        System.Drawing.Rectangle pixel = new System.Drawing.Rectangle(x, y, 1, 1);
                        // The first pixel replaces Empty rather than being unioned with it; a
                        // union with the empty rectangle would stretch the box to the origin.
                        ink = ink.IsEmpty ? pixel : System.Drawing.Rectangle.Union(ink, pixel);
                    }
                }
            }
            return ink;
        }
    }
}
