/*
 * A split button whose drop-down opens a borderless ColorForm below it and shows the chosen colour
 * on its face. The form owns the colour: Color reads and writes it, and the form's ColorChanged
 * event is forwarded to OnColorChanged. That method redraws the face image for the current Style,
 * raises this button's ColorChanged and hides the form. Changing Style only switches the display
 * settings; the face image is redrawn on the next colour change.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing;

namespace Fennerel.Forms
{
	/// <summary>
	/// 颜色工具条拆分按钮类.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
	public class ColorToolStripSplitButton : ToolStripSplitButton
	{
		/// <summary>
		/// 构造函数.
		/// </summary>
		public ColorToolStripSplitButton ()
		{
            // The field initializer has already created the form. Black is assigned before the
            // handler is attached, so this initial colour does not reach OnColorChanged and draws
            // no face image.
            this.ColorForm.FormBorderStyle = FormBorderStyle.None;
            this.ColorForm.Color = Color.Black;
            this.ColorForm.ColorChanged += new EventHandler(ColorForm_ColorChanged);
			this.AutoSize = false;
			// Auto size is off so that this 32 by 23 size stays as set.
			this.Size = new Size (32, 23);
		}

        private void ColorForm_ColorChanged(object sender, EventArgs e)
        {
            OnColorChanged(e);
        }

        /// <summary>
        /// 颜色窗体.
        /// </summary>
        private ColorForm ColorForm
        {
            get
            {
                return this._ColorForm;
            }
            set
            {
                this._ColorForm = value;
            }
        }

		/// <summary>
		/// 颜色窗体.
		/// </summary>
        private ColorForm _ColorForm = new ColorForm();

		/// <summary>
		/// 显示下拉菜单的响应函数.
		/// </summary>
		/// <param name="e">事件参数.</param>
        protected override void OnDropDownShow(EventArgs e)
		{
			base.OnDropDownShow (e);
			// Right-aligns the form with the button's right edge, just below it, in strip
			// coordinates. With Bounds at (40, 0), a 32 by 23 button and a form 60 wide, the point
			// is (12, 23) before conversion to screen coordinates.
			Point padPoint = new Point (
				this.Bounds.X + this.Width - this.ColorForm.Width, 
				this.Bounds.Y + this.Height);
			// Bounds is relative to the parent tool strip, so the parent converts the point to
			// screen coordinates for the top-level form.
			this.ColorForm.Location = this.Parent.PointToScreen (padPoint);
			this.ColorForm.Show ();
		}

        #region 属性
        /// <summary>
        /// 获取或设置颜色.
        /// </summary>
        public Color Color
        {
            get
            {
                return this.ColorForm.Color;
            }
            set
            {
                this.ColorForm.Color = value;
            }
        }
        /// <summary>
        /// Rectangle is the default style; this matches the image-only display a new
        /// ToolStripSplitButton uses until Style is changed.
        /// </summary>
        private ColorButtonStyle _Style = ColorButtonStyle.Rectangle;
        /// <summary>
        /// 颜色按钮的风格.
        /// </summary>
        public ColorButtonStyle Style
        {
            get
            {
                return _Style;
            }
            set
            {
                if (_Style != value)
                {
                    _Style = value;
                    // Rectangle and FillRectangle show the image alone; Font shows the letter A
                    // above the image, which OnColorChanged then draws as a colour bar.
                    switch (Style)
                    {
                        case ColorButtonStyle.Rectangle:
                            this.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            this.AutoSize = false;
                            break;
                        case ColorButtonStyle.FillRectangle:
                            this.DisplayStyle = ToolStripItemDisplayStyle.Image;
                            this.AutoSize = false;
                            break;
                        case ColorButtonStyle.Font:
                            this.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                            this.TextImageRelation = TextImageRelation.TextAboveImage;
                            Font font = new Font("Arial", 11.0f, FontStyle.Italic);
                            this.AutoSize = false;
                            this.Text = "A";
                            break;
                    }
                }
            }
        }
        #endregion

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
            Bitmap bitmap;
            // With Rectangle, a 10 by 10 outline is drawn in the colour itself. With
            // FillRectangle, the square is filled and outlined in a darker shade. With Font, the
            // text colour takes the colour, and a 12 by 4 bar filled with it sits under the
            // letter.
            switch (Style)
            {
                case ColorButtonStyle.Rectangle:
                    bitmap = new Bitmap(12, 12);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        Rectangle rect = new Rectangle(1, 1, 10, 10);
						g.DrawRectangle(new Pen(this.Color, 1.0f), rect);
                        this.Image = bitmap;
                    }
                    break;
                case ColorButtonStyle.FillRectangle:
                    bitmap = new Bitmap(12, 12);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        Rectangle rect = new Rectangle(1, 1, 10, 10);
                        g.FillRectangle(new SolidBrush(this.Color), rect);
                        g.DrawRectangle(new Pen(ControlPaint.Dark(this.Color)), rect);
                        this.Image = bitmap;
                    }
                    break;
                case ColorButtonStyle.Font:
                    this.ForeColor = Color;
                    bitmap = new Bitmap(12, 4);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        Rectangle rect = new Rectangle(0, 0, 12, 4);
                        g.FillRectangle(new SolidBrush(this.Color), rect);
                        this.Image = bitmap;
                    }
                    break;
            }
            if (this.ColorChanged != null)
            {
                this.ColorChanged(this, e);
            }
            // The popup is hidden after the handlers run, so choosing a colour in the form closes
            // it; setting Color in code also hides it.
            this.ColorForm.Hide();
        }
        #endregion
    }
}
