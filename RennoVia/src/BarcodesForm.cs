using System;
using System.Reflection;
using System.Windows.Forms;

using Fennerel.Forms;
using Fennerel.Forms.Views;

using RennoVia.Properties;

namespace RennoVia
{
    /// <summary>
    /// 条码工具窗体。
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public partial class BarcodesForm : ToolWindow
    {
        /// <summary>
        /// 初始化类BarcodesForm的新实例。
        /// </summary>
        public BarcodesForm()
        {
            // Any exception in the constructor is only shown in a message box and the form is
            // still created. A failure in the first cursor block skips the QR and PDF417 blocks
            // too, so those buttons keep the SizeAll drag cursor set by the designer.
            try
            {
                // Must run first. The buttons assigned below are created here, and their designer
                // defaults would overwrite any cursor set earlier.
                this.InitializeComponent();

                // The cursor is built inside the using block, so it is read from the resource
                // bytes before the stream is disposed. Creating it after the block would read a
                // closed stream.
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Resources.MoveBarcode))
                {
                    // One Cursor instance is shared by every 1D button. Replacing or disposing it
                    // for one button affects all of them.
                    Cursor cursor = new Cursor(memoryStream);
                    if (cursor != null)
                    {
                        // Any 1D button added to the strip must also be added to this list, or it
                        // drags with the default SizeAll cursor.
                        this.toolBoxStripButtonCodabar.DragCursor = cursor;
                        this.toolBoxStripButtonCode11.DragCursor = cursor;
                        this.toolBoxStripButtonCode128.DragCursor = cursor;
                        this.toolBoxStripButtonCode128A.DragCursor = cursor;
                        this.toolBoxStripButtonCode39.DragCursor = cursor;
                        this.toolBoxStripButtonCode39Extended.DragCursor = cursor;
                        this.toolBoxStripButtonCode93.DragCursor = cursor;
                        this.toolBoxStripButtonEAN13.DragCursor = cursor;
                        this.toolBoxStripButtonEAN8.DragCursor = cursor;
                        this.toolBoxStripButtonInterleaved2of5.DragCursor = cursor;
                        this.toolBoxStripButtonITF14.DragCursor = cursor;
                        this.toolBoxStripButtonJAN13.DragCursor = cursor;
                        this.toolBoxStripButtonLOGMARS.DragCursor = cursor;
                        this.toolBoxStripButtonMSIMod10.DragCursor = cursor;
                        this.toolBoxStripButtonPostNet.DragCursor = cursor;
                        this.toolBoxStripButtonStandard2of5.DragCursor = cursor;
                        this.toolBoxStripButtonUPCE.DragCursor = cursor;
                        this.toolBoxStripButtonUPCSupplemental2Digit.DragCursor = cursor;
                        this.toolBoxStripButtonUPCSupplemental5Digit.DragCursor = cursor;
                        this.toolStripButtonCode128C.DragCursor = cursor;
                        this.toolBoxStripButtonUPCA.DragCursor = cursor;
                        this.toolBoxStripButtonCode128B.DragCursor = cursor;
                        this.toolBoxStripButtonBookland.DragCursor = cursor;
                    }
                    else
                    {
                        this.toolBoxStripButtonCodabar.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonCode11.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonCode128.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonCode128A.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonCode39.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonCode39Extended.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonCode93.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonEAN13.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonEAN8.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonInterleaved2of5.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonITF14.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonJAN13.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonLOGMARS.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonMSIMod10.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonPostNet.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonStandard2of5.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonUPCE.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonUPCSupplemental2Digit.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonUPCSupplemental5Digit.DragCursor = Cursors.SizeAll;
                        this.toolStripButtonCode128C.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonUPCA.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonCode128B.DragCursor = Cursors.SizeAll;
                        this.toolBoxStripButtonBookland.DragCursor = Cursors.SizeAll;
                    }
                }

                // The QR button gets its own cursor from a separate resource; it is not shared
                // with the 1D buttons.
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Resources.MoveQRCode))
                {
                    Cursor cursor = new Cursor(memoryStream);
                    if (cursor != null)
                    {
                        this.toolBoxStripButtonQRCode.DragCursor = cursor;
                    }
                    else
                    {
                        this.toolBoxStripButtonQRCode.DragCursor = Cursors.SizeAll;
                    }
                }

                // Only QR and PDF417 receive custom cursors here. DataMatrix keeps the SizeAll
                // drag cursor set by the designer.
                using (System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(Resources.MovePDF417))
                {
                    Cursor cursor = new Cursor(memoryStream);
                    if (cursor != null)
                    {
                        this.toolBoxStripButtonPDF417.DragCursor = cursor;
                    }
                    else
                    {
                        this.toolBoxStripButtonPDF417.DragCursor = Cursors.SizeAll;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // 工具条按钮拖动事件
        protected override void OnDragEnter(DragEventArgs drgevent)
        {
            try
            {
                // The effect is set before the base call so any DragEnter handlers see Move
                // already chosen. Without it the effect stays None and the cursor shows a drop as
                // not allowed.
                drgevent.Effect = DragDropEffects.Move;
                base.OnDragEnter(drgevent);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        // 确保最小工具条按扭是使用网格还是流格式
        private void ToolBoxForm_Layout(object sender, LayoutEventArgs e)
        {
            try
            {
                // The width is the whole form width, including borders. A form 200 pixels wide
                // lets buttons flow and wrap across rows. At 160 or less the strip switches to
                // Table layout and the buttons are stacked instead. This runs on every Layout
                // event, so resizing switches the style back and forth.
                if (this.Width > 160)
                {
                    this.toolStrip1DBarcode.LayoutStyle = ToolStripLayoutStyle.Flow;
                }
                else
                {
                    this.toolStrip1DBarcode.LayoutStyle = ToolStripLayoutStyle.Table;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void toolStripCommonElement_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                // Hovering over the strip activates this tool window, so it takes input without
                // first needing a click to focus it.
                this.Activate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void toolStrip1DBarcode_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                this.Activate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void button1DBarcode_Click(object sender, EventArgs e)
        {
            try
            {
                // Hiding the strip collapses the 1D group. The other controls on the form reflow
                // into the freed space on the next layout pass.
                if (this.toolStrip1DBarcode.Visible)
                {
                    this.toolStrip1DBarcode.Visible = false;
                }
                else
                {
                    this.toolStrip1DBarcode.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void button2DBarcode_Click(object sender, EventArgs e)
        {
            try
            {
                // Works the same way as the 1D toggle, but only the 2D strip's visibility changes.
                if (this.toolStrip2DBarcode.Visible)
                {
                    this.toolStrip2DBarcode.Visible = false;
                }
                else
                {
                    this.toolStrip2DBarcode.Visible = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
