using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Fennerel.Forms.Properties;

namespace Fennerel.Forms.Drawing
{
    /// <summary>
    /// Edits a SideFrame in a dialog around SideFrameControl: the line style chosen below the
    /// sample is put on the line clicked. Only the lines the frame allows (its Valid flags) can be
    /// clicked; OK returns a new SideFrame with the same flags.
    /// </summary>
    public class SideFrameUITypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal: the property grid shows a button that opens the dialog below.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Anything that is not a SideFrame, null included, is returned untouched.
            SideFrame frame = value as SideFrame;
            if (frame == null)
            {
                return value;
            }
            SideFrameControl control = new SideFrameControl();
            control.Dock = DockStyle.Fill;
            control.BackColor = Color.White;
            // The Valid flags decide which lines can be clicked. They come from the input and are
            // never edited here.
            control.LeftSideValid = frame.LeftSideValid;
            control.RightSideValid = frame.RightSideValid;
            control.TopSideValid = frame.TopSideValid;
            control.BottomSideValid = frame.BottomSideValid;
            control.LeftToRightLineValid = frame.LeftToRightLineValid;
            control.TopToBottomLineValid = frame.TopToBottomLineValid;
            control.LeftTopToRightBottomLineValid = frame.LeftTopToRightBottomLineValid;
            control.RightTopToLeftBottomLineValid = frame.RightTopToLeftBottomLineValid;
            control.LeftSide = frame.LeftSide;
            control.RightSide = frame.RightSide;
            control.TopSide = frame.TopSide;
            control.BottomSide = frame.BottomSide;
            control.LeftToRightLine = frame.LeftToRightLine;
            control.TopToBottomLine = frame.TopToBottomLine;
            control.LeftTopToRightBottomLine = frame.LeftTopToRightBottomLine;
            control.RightTopToLeftBottomLine = frame.RightTopToLeftBottomLine;
            // The starting line style must match the initial combo, width and colour button values
            // below, or the first click would apply a style the tools do not show.
            control.CurSideLine = new SideLine(LineType.Solid, 0.26f, Color.Black);

            ComboBox lineType = new ComboBox();
            lineType.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (LineType type in Enum.GetValues(typeof(LineType)))
            {
                lineType.Items.Add(type);
            }
            lineType.SelectedItem = LineType.Solid;
            // Assigning through CurSideLine compiles only because SideLine is a reference type, so
            // the control's own line changes.
            lineType.SelectedIndexChanged += delegate { control.CurSideLine.LineType = (LineType)lineType.SelectedItem; };
            NumericUpDown lineWidth = new NumericUpDown();
            lineWidth.DecimalPlaces = 2;
            lineWidth.Increment = 0.1m;
            // The default range is 0 to 100, so a zero width can be chosen. Each step adds 0.1,
            // taking 0.26 to 0.36.
            lineWidth.Value = 0.26m;
            lineWidth.ValueChanged += delegate { control.CurSideLine.Width = (float)lineWidth.Value; };
            Button color = new Button();
            color.Text = Resources.SideLine_SetClr;
            color.BackColor = Color.Black;
            color.Click += delegate
            {
                ColorDialog dialog = new ColorDialog();
                dialog.Color = control.CurSideLine.Color;
                // Cancelling the colour dialog keeps the current colour; the button face mirrors
                // the chosen one.
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    control.CurSideLine.Color = dialog.Color;
                    color.BackColor = dialog.Color;
                }
            };

            FlowLayoutPanel tools = new FlowLayoutPanel();
            tools.Dock = DockStyle.Bottom;
            tools.AutoSize = true;
            tools.Controls.Add(new Label() { Text = Resources.SideLine_SetLineType, AutoSize = true });
            tools.Controls.Add(lineType);
            tools.Controls.Add(new Label() { Text = Resources.SideLine_SetLineWide, AutoSize = true });
            tools.Controls.Add(lineWidth);
            tools.Controls.Add(color);
            Button ok = new Button() { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel };
            tools.Controls.Add(ok);
            tools.Controls.Add(cancel);

            Form form = new Form();
            form.Text = Resources.SideFrame_SetSideFrame;
            form.ClientSize = new Size(360, 360);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            form.Controls.Add(control);
            // Added after the Fill control, the toolbar docks first and takes the bottom, and the
            // sample fills what remains.
            form.Controls.Add(tools);

            IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // Inside the property grid the editor service owns the dialog; without a provider the
            // dialog is shown on its own.
            DialogResult result = service != null ? service.ShowDialog(form) : form.ShowDialog();
            if (result != DialogResult.OK)
            {
                return value;
            }
            // A new frame keeps the input's flags and the control's lines; the input frame is
            // never modified.
            SideFrame edited = new SideFrame();
            edited.LeftSideValid = frame.LeftSideValid;
            edited.RightSideValid = frame.RightSideValid;
            edited.TopSideValid = frame.TopSideValid;
            edited.BottomSideValid = frame.BottomSideValid;
            edited.LeftToRightLineValid = frame.LeftToRightLineValid;
            edited.TopToBottomLineValid = frame.TopToBottomLineValid;
            edited.LeftTopToRightBottomLineValid = frame.LeftTopToRightBottomLineValid;
            edited.RightTopToLeftBottomLineValid = frame.RightTopToLeftBottomLineValid;
            edited.LeftSide = control.LeftSide;
            edited.RightSide = control.RightSide;
            edited.TopSide = control.TopSide;
            edited.BottomSide = control.BottomSide;
            edited.LeftToRightLine = control.LeftToRightLine;
            edited.TopToBottomLine = control.TopToBottomLine;
            edited.LeftTopToRightBottomLine = control.LeftTopToRightBottomLine;
            edited.RightTopToLeftBottomLine = control.RightTopToLeftBottomLine;
            return edited;
        }
    }
}
