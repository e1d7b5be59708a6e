/*
 * Provides a property-grid editor for image values: it opens a modal file dialog, loads the chosen
 * file as an Image and paints a framed preview of the current value. A MetafileWorkLayer being
 * edited supplies the dialog's start folder and filter; any other object gets the Pictures folder
 * and a resource filter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Fennerel.WorkLayers.Label
{
    public class ImageUITypeEditorr : UITypeEditor
    {
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Null for any other edited object, which selects the fallback branch.
            MetafileWorkLayer workLayer = context.Instance as MetafileWorkLayer;
            FileDialog dig = new OpenFileDialog();
            if (workLayer != null)
            {
                // An empty start path falls back to the user's Pictures folder.
                if (string.IsNullOrEmpty(workLayer.StartPath))
                {
                    dig.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                }
                else
                {
                    dig.InitialDirectory = workLayer.StartPath;
                }
                dig.Filter = workLayer.ImageFilter;
                dig.FilterIndex = 1;
                dig.RestoreDirectory = true;

                if (dig.ShowDialog() == DialogResult.OK)
                {
                    // Image.FromFile keeps the file locked until the image is disposed.
                    return Image.FromFile(dig.FileName);
                }
            }
            else
            {
                dig.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                dig.Filter = Properties.Resources.LabelWorkLayer_AllImageFileFilter;
                dig.FilterIndex = 1;

                if (dig.ShowDialog() == DialogResult.OK)
                {
                    return Image.FromFile(dig.FileName);
                }
            }
            // Reached when the dialog is cancelled, so the property keeps its old value.
            return value;
        }
        [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override void PaintValue(PaintValueEventArgs e)
        {
            Image objInstance = e.Value as Image;
            if (objInstance != null)
            {
                // Stretches the image to the preview box, then frames it in black.
                e.Graphics.DrawImage(objInstance, e.Bounds);
                e.Graphics.DrawRectangle(Pens.Black, e.Bounds);
            }
        }
        [System.Security.Permissions.PermissionSetAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Name = "FullTrust")]
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the grid call PaintValue for the preview.
            return true;
        }
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal style shows an ellipsis button that invokes EditValue.
            return UITypeEditorEditStyle.Modal;
        }
    }
}
