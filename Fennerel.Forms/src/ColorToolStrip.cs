/*
 * Turns a tool strip into a single-choice colour palette over its ColorToolStripButton items.
 * Adding a button subscribes the strip to its CheckedChanged event, and removing it unsubscribes.
 * A click checks the clicked button; its CheckedChanged handler unchecks the previously checked
 * button and then writes the clicked colour through the Color setter, which raises ColorChanged.
 * The checked button holds the state: Color is read from it, and writing Color checks the button
 * whose ARGB value matches.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing;

namespace Fennerel.Forms
{
	/// <summary>
	/// 颜色工具条类.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = false)]
	public class ColorToolStrip : ToolStrip
	{
        /// <summary>
        /// 获取或设置选中的颜色.
        /// </summary>
        public Color Color
        {
            get
            {
                // Returns the colour of the first checked colour button in item order; with none
                // checked, or no colour buttons at all, the result is Color.Empty.
                foreach (ToolStripItem item in this.Items)
                {
                    ColorToolStripButton colorButton = item as ColorToolStripButton;
                    if (colorButton != null)
                    {
                        if (colorButton.Checked)
                        {
                            return colorButton.Color;
                        }
                    }
                }
                return Color.Empty;
            }
            set
            {
                // An empty colour, or one that no button matches, leaves the selection unchanged
                // and raises no event.
                if (!value.IsEmpty)
                {
                    foreach (ToolStripItem item in this.Items)
                    {
                        ColorToolStripButton colorButton = item as ColorToolStripButton;
                        if (colorButton != null)
                        {
                            // Compared by ARGB value, so a named colour such as Color.Red matches
                            // a button holding FromArgb(255, 255, 0, 0), which Color equality
                            // would treat as different.
                            if (colorButton.Color.ToArgb() == value.ToArgb())
                            {
                                colorButton.Checked = true;
                                // ColorChanged is raised whenever a match is found, even if that
                                // button was already checked.
                                this.OnColorChanged(new EventArgs());
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 颜色选中图标发生改变的响应函数.
        /// </summary>
        public event EventHandler ColorChanged;

        /// <summary>
        /// 颜色选中图标发生改变的响应函数.
        /// </summary>
        /// <param name="e">事件参数.</param>
        protected virtual void OnColorChanged(EventArgs e)
        {
            if (this.ColorChanged != null)
            {
                this.ColorChanged(this, e);
            }
        }

        protected override void OnItemAdded(ToolStripItemEventArgs e)
        {
            ColorToolStripButton btn = e.Item as ColorToolStripButton;
            if (btn != null)
                btn.CheckedChanged += new EventHandler(ColorButton_CheckedChanged);
            base.OnItemAdded(e);
        }
        private void ColorButton_CheckedChanged(object sender, EventArgs e)
        {
            ColorToolStripButton clickBtn = sender as ColorToolStripButton;
            // Returns at once for a button that is being unchecked and has a colour, so unchecking
            // the old selection does not re-enter the selection logic.
            if (clickBtn != null && !clickBtn.Checked && !clickBtn.Color.IsEmpty)
            {
                return;
            }
            foreach (ToolStripItem item in this.Items)
            {
                ColorToolStripButton btn = item as ColorToolStripButton;
                // Clears at most one other checked button, which is enough while the strip keeps a
                // single checked button.
                if (btn != null && btn.Checked && btn != clickBtn)
                {
                    btn.Checked = false;
                    break;
                }
            }
            // Routes through the Color setter so ColorChanged is raised; setting Checked there on
            // the already checked button does not fire CheckedChanged again, because the value
            // does not change.
            this.Color = clickBtn.Color;
        }

        protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
        {
            ColorToolStripButton btn = e.ClickedItem as ColorToolStripButton;
            // A click never unchecks a button, so clicking the current selection keeps it
            // selected.
            if (btn != null && !btn.Checked)
                btn.Checked = true;
            base.OnItemClicked(e);
        }
        protected override void OnItemRemoved(ToolStripItemEventArgs e)
        {
            ColorToolStripButton btn = e.Item as ColorToolStripButton;
            if (btn != null)
                btn.CheckedChanged -= new EventHandler(ColorButton_CheckedChanged);
            base.OnItemRemoved(e);
        }
    }
}
