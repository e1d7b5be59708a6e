using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Fennerel.Forms.Docking;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.Measurement;
using Xunit;

namespace Fennerel.Tests
{
    public class ViewTests
    {
        /// <summary>
        /// The smallest canvas a VisualView can show: it remembers the world point of a mouse press
        /// and prints a filled 10 x 10 square on each of its pages.
        /// </summary>
        private class SquareCanvas : ICanvas
        {
            public PointF PressedAt;
            public List<int> PrintedPages = new List<int>();
            public DrawTarget PrintedTo;

            public event EventHandler LandscapeChanged;
            public event EventHandler PaperSizeChanged;
            public event EventHandler MarginsChanged;
            public event EventHandler PropertyEditingObjectsChanged;
            public event EventHandler<RegionRefreshEventArgs> VisualUpdate;
            public event EventHandler<PrintPageArgs> DoPrintPage;
            public event EventHandler<PrintArgs> BeginPrint;
            public event EventHandler<PrintArgs> EndPrint;
            public event EventHandler OriginLocationChanged;
            public event EventHandler GraphicsUnitChanged;
            public event EventHandler GraphicsAngleChanged;
            public event EventHandler ZoomScaleChanged;
            public event OperateEventHandler OperateStateChanged;

            public void HandPaint(DrawEventArgs e) { }
            public void HandKeyPress(Fennerel.Forms.Views.KeyPressEventArgs e) { }
            public void HandKeyUp(Fennerel.Forms.Views.KeyEventArgs e) { }
            public void HandKeyDown(Fennerel.Forms.Views.KeyEventArgs e) { }
            public void HandMouseDown(Fennerel.Forms.Views.MouseEventArgs e) { PressedAt = e.GSPoint; }
            public void HandMouseUp(Fennerel.Forms.Views.MouseEventArgs e) { }
            public void HandMouseMove(Fennerel.Forms.Views.MouseEventArgs e) { }
            public void HandMouseClick(Fennerel.Forms.Views.MouseEventArgs e) { }
            public void HandMouseDoubleClick(Fennerel.Forms.Views.MouseEventArgs e) { }
            public void HandDragDrop(DragMouseEventArgs e) { }
            public void HandDragEnter(DragMouseEventArgs e) { }
            public void HandDragLeave(EventArgs e) { }
            public void HandDragOver(DragMouseEventArgs e) { }
            public void PreparePrint(PrintArgs e) { }
            public void PostPrint(PrintArgs e) { }
            public void PrintPage(PrintPageArgs e)
            {
                // Records CurrentPage at the moment of printing, so the print loop must set it
                // before each page for the test to see 1 and then 2.
                PrintedPages.Add(CurrentPage);
                // Keeps the target the view announces, so a test can check that printing through a
                // preview controller reports PrintPreview.
                PrintedTo = e.DrawGraphics.DrawTarget;
                e.DrawGraphics.Graphics.FillRectangle(Brushes.Black, 0, 0, 10, 10);
            }

            public object[] PropertyEditingObjects { get { return new object[] { this }; } }
            public int Pages { get; set; }
            public int CurrentPage { get; set; }
            public int FromPage { get; set; }
            public int ToPage { get; set; }
            public int DataIndex { get { return 0; } }
            public LengthMargins Margins { get; set; }
            public bool Landscape { get; set; }
            public RectangleF Region { get { return new RectangleF(0, 0, 50, 30); } }
            public Fennerel.Forms.Drawing.PaperSize PaperSize { get; set; }

            public PointF OriginLocation { get; set; }
            public SizeF ZoomScale { get; set; }
            public GraphicsUnit GraphicsUnit { get; set; }
            public float GraphicsAngle { get; set; }
            public PointF CheckOriginLocation() { return OriginLocation; }
            public SizeF CheckZoomScale() { return new SizeF(1, 1); }
            public GraphicsUnit CheckGraphicsUnit() { return GraphicsUnit; }
            public float CheckGraphicsAngle() { return GraphicsAngle; }
            public bool ReadjustGraphics(DrawGraphics ds) { return true; }

            public OperateInfo CheckOperateState(OperateInfo operate_info) { return operate_info; }
            public void SendCommand(OperateInfo e) { }
            public void SendOperate(OperateInfo e) { }
            public void Dispose() { }
        }

        private class PressView : VisualView
        {
            public void Press(int x, int y)
            {
                // OnMouseDown is protected, so this subclass exposes it. x and y are client pixels
                // of the view, rulers included.
                this.OnMouseDown(new System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
        }

        private class EditingView : Fennerel.Forms.Views.View
        {
            public override object[] PropertyEditingObjects { get { return new object[] { this }; } }
        }

        /// <summary>
        /// Runs a print job the way PrintDocument.Print does, each page on a bitmap: Mono's Print
        /// wants an installed printer, and this machine has none.
        /// </summary>
        private class BitmapPrintDocument : PrintDocument
        {
            public int Run()
            {
                this.OnBeginPrint(new PrintEventArgs());
                int pages = 0;
                PrintPageEventArgs page;
                do
                {
                    // The page and margin bounds are both the whole bitmap, and each page gets a
                    // fresh bitmap that is disposed after OnPrintPage.
                    using (Bitmap bitmap = new Bitmap(850, 1100))
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {
                        page = new PrintPageEventArgs(g, new Rectangle(0, 0, 850, 1100), new Rectangle(0, 0, 850, 1100), null);
                        this.OnPrintPage(page);
                        pages++;
                    }
                }
                while (page.HasMorePages && pages < 10);
                this.OnEndPrint(new PrintEventArgs());
                return pages;
            }
        }

        /// <summary>
        /// Pages is set before AddCanvas. CurrentCanvas must be set as well, or mouse presses and
        /// printing reach no canvas.
        /// </summary>
        private static VisualView ViewOf(SquareCanvas canvas, VisualView view)
        {
            canvas.Pages = 2;
            canvas.PaperSize = new Fennerel.Forms.Drawing.PaperSize(PageType.A4);
            view.AddCanvas(canvas);
            view.CurrentCanvas = canvas;
            return view;
        }

        [Fact]
        public void MousePressReachesTheCanvasAsTheWorldPointUnderZoomAndOrigin()
        {
            SquareCanvas canvas = new SquareCanvas();
            using (PressView view = (PressView)ViewOf(canvas, new PressView()))
            {
                // Pixel units leave zoom and origin as the only scaling between pixels and world
                // points.
                view.GraphicsUnit = GraphicsUnit.Pixel;
                view.ZoomScale = new SizeF(2, 2);
                view.OriginLocation = new PointF(10, 5);
                // Pixels count from where the rulers read zero, as zoom * (world + origin):
                // 50 = 2 * (15 + 10), 30 = 2 * (10 + 5).
                view.Press(view.HorizontalScale.Left + 50, view.VerticalScale.Top + 30);
                Assert.Equal(new PointF(15, 10), canvas.PressedAt);
            }
        }

        [Fact]
        public void ViewsManagerRelaysTheActiveViewsEditingObjectsWhenAnotherViewComesOnTop()
        {
            using (Form form = new Form())
            {
                ViewsManager manager = new ViewsManager();
                manager.Dock = DockStyle.Fill;
                form.Controls.Add(manager);
                form.Show();
                EditingView first = new EditingView();
                EditingView second = new EditingView();
                manager.AddView(first);
                manager.AddView(second);
                int raised = 0;
                // Subscribed after both AddView calls, so only the raise caused by bringing the
                // first view forward is counted.
                manager.PropertyEditingObjectsChanged += delegate { raised++; };

                ((DockContent)first.Parent).Show(manager, DockState.Document);

                // Exactly one raise, carrying the objects of the view now active.
                Assert.Equal(1, raised);
                Assert.Same(first, manager.PropertyEditingObjects[0]);
            }
        }

        [Fact]
        public void ViewsManagerPrintLoopDrivesATwoPageViewToTheEnd()
        {
            SquareCanvas canvas = new SquareCanvas();
            // ToPage 2 with the 2 pages set in ViewOf: the loop must print both pages and then
            // stop.
            canvas.ToPage = 2;
            using (VisualView view = ViewOf(canvas, new VisualView()))
            using (BitmapPrintDocument document = new BitmapPrintDocument())
            {
                document.PrintController = new PreviewPrintController();
                view.InitialPrinter(document.PrinterSettings);
                new ViewsManager().AttachPrintDocument(document, view);

                // The view has to set HasMorePages after page 1 and clear it after page 2, which
                // gives 2 pages and stays well under the cap.
                Assert.Equal(2, document.Run());
                Assert.Equal(new[] { 1, 2 }, canvas.PrintedPages.ToArray());
                Assert.Equal(DrawTarget.PrintPreview, canvas.PrintedTo);
            }
        }
    }
}
