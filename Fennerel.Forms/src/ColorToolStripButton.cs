/*
 * A tool strip button that carries a colour and shows it as a small swatch: each change to Color
 * redraws the button image and then raises ColorChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.Reflection;

namespace Fennerel.Forms
{
	/// <summary>
	/// 颜色工具条按钮类.
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	public class ColorToolStripButton : ToolStripButton
	{
		/// <summary>
		/// 构造函数.
		/// </summary>
		public ColorToolStripButton ()
		{
			this.AutoSize = false;
		}

        private Color _Color;
        /// <summary>
        /// 获取或设置颜色.
        /// </summary>
        public Color Color
        {
            get
            {
                return this._Color;
            }
            set
            {
                // Color inequality also counts the name, so assigning Color.Red over an equal
                // FromArgb value still redraws the swatch and raises the event.
                if (this._Color != value)
                {
                    this._Color = value;
                    this.OnColorChanged(new EventArgs());
                }
            }
        }

        #region 事件
        /// <summary>
        /// 颜色改变的响应函数.
        /// </summary>
        public event EventHandler ColorChanged;

		/// <summary>
		/// 颜色改变的响应函数内部转发函数.
		/// </summary>
		/// <param name="e">事件参数.</param>
		protected virtual void OnColorChanged(EventArgs e)
		{
			// Draws a 12 by 12 swatch: the 10 by 10 square at (1,1) is filled with the colour and
			// outlined in a darker shade, and the outline's far edge lands on pixel 11, so it fits
			// inside the bitmap.
			Bitmap btmap = new Bitmap (12, 12);
			using (Graphics g = Graphics.FromImage (btmap))
			{
				Rectangle rect = new Rectangle (1, 1, 10, 10);
				g.FillRectangle (new SolidBrush (this.Color), rect);
				g.DrawRectangle (new Pen (ControlPaint.Dark (this.Color), 1.0f), rect);
				this.ImageTransparentColor = Color.Transparent;
				this.Image = btmap;
			}
			if (this.ColorChanged != null)
			{
				this.ColorChanged (this, e);
			}
		}
		#endregion
	}
}
