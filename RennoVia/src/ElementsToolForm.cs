/*
 * Builds a tool window holding two strips of draggable element buttons, a flow-layout strip of
 * text and shape elements and a table-layout strip of material categories, each button tagged in
 * the designer with an OperateCode. The constructor runs the designer setup first, then swaps the
 * designer's SizeAll drag cursors for cursors built from embedded resource bytes. Two plain
 * buttons toggle the visibility of one strip each, and the material strip starts hidden for one
 * agent registration. A drag entering the window is marked as a move, and hovering over the
 * common-element strip activates the window.
 */
using System.IO;
using System.Reflection;

using Fennerel.Forms;
using Fennerel.Forms.Views;
using Fennerel.WorkLayers.Label;

namespace RennoVia
{
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public partial class ElementsToolForm : ToolWindow
    {
        /// <summary>
        /// InitializeComponent must run before any cursor assignment, because the buttons it
        /// creates are null until then and every DragCursor line below would throw.
        /// </summary>
        public ElementsToolForm()
        {
            InitializeComponent();
            // Each Cursor is read from a MemoryStream over resource bytes in cursor-file format,
            // replacing the SizeAll cursor the designer assigned, so every shape shows its own
            // drag image.
            this.toolBoxStripButtonText.DragCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MoveText));
            this.toolBoxStripButtonCircle.DragCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MoveCircle));
            this.toolBoxStripButtonEllipse.DragCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MoveEllipse));
            this.toolBoxStripButtonRectangle.DragCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MoveRectangle));
            this.toolBoxStripButtonEquilateralTriangle.DragCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MoveEquilateralTriangle));
            this.toolBoxStripButtonRightAngledTriangle.DragCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MoveRightAngledTriangle));
            this.toolBoxStripButtonIsocelesTriangle.DragCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MoveIsocelesTriangle));
            this.toolBoxStripButtonInerraticPolygon.DragCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MoveInerraticPolygon));
            // One Cursor object is built once and reused by the seventeen material-strip buttons
            // below, rather than loading the same resource again for each button.
            System.Windows.Forms.Cursor pictureCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MovePicture));
            this.toolBoxStripButtonMetafile.DragCursor = pictureCursor;
            this.toolBoxStripButtonDiamond.DragCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MoveDiamond));
            this.toolBoxStripButtonTextLinks.DragCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MoveTextLinks));
            this.toolBoxStripButtonAutoText.DragCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MoveAutoText));
            this.toolBoxStripButtonMetafile.DragCursor = new System.Windows.Forms.Cursor(new MemoryStream(Properties.Resources.MovePicture));
            if (pictureCursor != null)
            {
                this.toolBoxStripButtonCommonSymbol.DragCursor = pictureCursor;
                this.toolBoxStripButtonWashingSymbol.DragCursor = pictureCursor;
                this.toolBoxStripButtonWarningNotify.DragCursor = pictureCursor;
                this.toolBoxStripButtonFlagState.DragCursor = pictureCursor;
                this.toolBoxStripButtonSport.DragCursor = pictureCursor;
                this.toolBoxStripButtonImage.DragCursor = pictureCursor;
                this.toolBoxStripButtonProhibited.DragCursor = pictureCursor;
                this.toolBoxStripButtonLogo.DragCursor = pictureCursor;
                this.toolBoxStripButtonCertification.DragCursor = pictureCursor;
                this.toolBoxStripButtonSchool.DragCursor = pictureCursor;
                this.toolBoxStripButtonProduce.DragCursor = pictureCursor;
                this.toolBoxStripButtonLife.DragCursor = pictureCursor;
                this.toolBoxStripButtonOffice.DragCursor = pictureCursor;
                this.toolBoxStripButtonTraffic.DragCursor = pictureCursor;
                this.toolBoxStripButtonEnvironmental.DragCursor = pictureCursor;
                this.toolBoxStripButtonBusiness.DragCursor = pictureCursor;
                this.toolBoxStripButtonArrow.DragCursor = pictureCursor;
            }
            else
            {
                this.toolBoxStripButtonCommonSymbol.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonWashingSymbol.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonWarningNotify.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonFlagState.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonSport.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonImage.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonProhibited.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonLogo.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonCertification.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonSchool.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonProduce.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonLife.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonOffice.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonTraffic.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonEnvironmental.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonBusiness.DragCursor = System.Windows.Forms.Cursors.SizeAll;
                this.toolBoxStripButtonArrow.DragCursor = System.Windows.Forms.Cursors.SizeAll;
            }
            // The material strip is hidden only when registration reports an agent whose AgentID
            // equals "DX". The change is not locked: buttonBarcode_Click flips Visible, so one
            // click shows the strip again.
            if (LabelInitialize.Register.IsAgent && LabelInitialize.Register.AgentID == "DX")
                this.toolStripMaterial.Visible = false;
        }

        /// <summary>
        /// Every drag that enters the window gets the Move effect before the base handler raises
        /// DragEnter, so subscribers see Move and can still change it. AllowDrop is set true in the
        /// designer, which lets the form receive these events at all.
        /// </summary>
        protected override void OnDragEnter(System.Windows.Forms.DragEventArgs drgevent)
        {
            drgevent.Effect = System.Windows.Forms.DragDropEffects.Move;
            base.OnDragEnter(drgevent);
        }

        /// <summary>
        /// Flips the common-element strip between shown and hidden on each click. Example: a
        /// visible strip is hidden on the first click and shown again on the second.
        /// </summary>
        private void buttonCommonElement_Click(object sender, System.EventArgs e)
        {
            if (this.toolStripCommonElement.Visible)
            {
                this.toolStripCommonElement.Visible = false;
            }
            else
                this.toolStripCommonElement.Visible = true;
        }

        /// <summary>
        /// Flips the material strip in the same way. This click is also the only way the code shown
        /// here shows the strip again after the agent check hid it.
        /// </summary>
        private void buttonBarcode_Click(object sender, System.EventArgs e)
        {
            if (this.toolStripMaterial.Visible)
            {
                this.toolStripMaterial.Visible = false;
            }
            else
                this.toolStripMaterial.Visible = true;
        }

        /// <summary>
        /// Wired to the common-element strip's MouseEnter in the designer, so hovering over the
        /// strip activates the tool window without a click, before the user starts a drag.
        /// </summary>
        private void toolStripCommonElement_MouseEnter(object sender, System.EventArgs e)
        {
            this.Activate();
        }

        private void toolStripMaterial_MouseEnter(object sender, System.EventArgs e)
        {
            this.Activate();
        }

    }
}
