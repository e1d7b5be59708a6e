/*
 * Snapshot of a DrawGraphics: the constructor copies its drawing rectangle, origin, angle and
 * scale and takes a GDI+ Save of its Graphics, which must not be null; Out, called by
 * DrawGraphics.Load, writes the values back and restores that Graphics state.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Fennerel.Forms.Drawing {
    public class DrawGraphicsState {
        private GraphicsState _GraphicsState;
        private RectangleF _DrawRectangle;

        private PointF _GraphicsOrigin;
        private float _GraphicsAngle;
        private SizeF _GraphicsScale = new SizeF(1, 1);

        public DrawGraphicsState(DrawGraphics ds) {
            _DrawRectangle = ds.DrawRectangle;

            _GraphicsAngle = ds.GraphicsAngle;
            _GraphicsOrigin = ds.GraphicsOrigin;
            _GraphicsScale = ds.GraphicsScale;

            _GraphicsState = ds.Graphics.Save();
        }

        public void Out(DrawGraphics ds) {
            ds.DrawRectangle = _DrawRectangle;
            ds.GraphicsAngle = _GraphicsAngle;
            ds.GraphicsOrigin = _GraphicsOrigin;
            ds.GraphicsScale = _GraphicsScale;
            ds.Graphics.Restore(_GraphicsState);
        }
    }
}
