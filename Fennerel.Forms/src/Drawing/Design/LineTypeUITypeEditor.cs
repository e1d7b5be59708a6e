using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace Fennerel.Forms.Drawing.Design
{
    /// <summary>
    /// Paints a sample of the line type beside its name in the property grid, drawn with the pen
    /// a SideLine of that type uses.
    /// </summary>
    public class LineTypeUITypeEditor : UITypeEditor
    {
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            if (e.Value is LineType)
            {
                using (Pen pen = new SideLine((LineType)e.Value, 1f, Color.Black).Pen)
                {
                    float y = e.Bounds.Top + e.Bounds.Height * 0.5f;
                    e.Graphics.DrawLine(pen, e.Bounds.Left + 1, y, e.Bounds.Right - 1, y);
                }
            }
        }
    }
}
