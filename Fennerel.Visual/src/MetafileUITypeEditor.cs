using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using Fennerel.Visual.Properties;

namespace Fennerel.Visual
{
    /// <summary>
    /// 属性表中选择图片文件的编辑器，返回文件的字节；取消时保留原值。007 中的同名类按图元文件
    /// 工作层取目录和过滤器，这里用图片目录和所有图片文件的过滤器。
    /// </summary>
    public class MetafileUITypeEditor : UITypeEditor
    {
        /// <summary>
        /// Returns the raw bytes of the chosen file. Cancelling returns the incoming value
        /// unchanged. A file that cannot be read makes File.ReadAllBytes throw to the caller.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (OpenFileDialog filedlg = new OpenFileDialog())
            {
                filedlg.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                filedlg.Filter = Resources.MetafileUITypeEditor_AllImageFileFilter;
                // FilterIndex is 1-based, so 1 preselects the first filter in the resource string.
                filedlg.FilterIndex = 1;
                if (filedlg.ShowDialog() == DialogResult.OK)
                {
                    return File.ReadAllBytes(filedlg.FileName);
                }
            }
            return value;
        }

        /// <summary>
        /// Returning true makes the property grid call PaintValue to draw a thumbnail.
        /// </summary>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            byte[] arrayBytes = e.Value as byte[];
            // A null value, or one that is not a byte array, draws nothing. Bytes that GDI+ cannot
            // decode make Image.FromStream throw.
            if (arrayBytes != null)
            {
                using (Image image = Image.FromStream(new MemoryStream(arrayBytes)))
                {
                    e.Graphics.DrawImage(image, e.Bounds);
                    e.Graphics.DrawRectangle(Pens.Black, e.Bounds);
                }
            }
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
    }
}
