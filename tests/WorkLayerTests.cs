/*
 * These tests drive LabelWorkLayer as the label view and main window do: toolbox items arrive as
 * drag events carrying a DataObject, and commands arrive as OperateInfo objects given to
 * SendCommand. Drop pushes one event through the enter, over and drop handlers and returns the
 * last element. Recording attaches a document that records changes to the sheet's data layer, and
 * it is made before the edits that Undo should reverse. Only the label-count test links a real
 * ODBC table. The other tests use just the sheet and its records.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Fennerel.Barcodes;
using Fennerel.DataLayers.Lable;
using Fennerel.Documents;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.Visual;
using Fennerel.WorkLayers.Label;
using Xunit;

namespace Fennerel.Tests
{
    /// <summary>
    /// The label sheet of 007: elements dropped from the toolbox, editing commands with undo,
    /// the label count from a data source and the page setup commands. The sheet is drawn in
    /// millimetres at 4 pixels a millimetre.
    /// </summary>
    public class WorkLayerTests : CanvasTests
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test's drawGraphics, which Drop hands
        /// to the drag events, draws for the display.
        /// </summary>
        public WorkLayerTests()
        {
            drawGraphics.DrawTarget = DrawTarget.Display;
        }

        /// <summary>Drags a toolbox item (its name, optionally "\nsource\nfield") onto the sheet and drops it at a point in millimetres.</summary>
        private ActiveElement Drop(LabelWorkLayer label, string item, float x, float y)
        {
            // Millimetres become pixels at 4 a millimetre, so a drop at 10 mm lands at pixel 40.
            // The DataObject carries the item string, which the sheet reads as the element kind.
            DragMouseEventArgs e = new DragMouseEventArgs(new DataObject(item), 0, (int)(x * 4), (int)(y * 4),
                DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None, drawGraphics, null);
            // Raises the three handlers in the order a real drag raises them, all with the same
            // event.
            label.HandDragEnter(e);
            label.HandDragOver(e);
            label.HandDragDrop(e);
            // Relies on a drop appending the new element at the end of Elements.
            return label.Elements[label.Elements.Count - 1];
        }

        /// <summary>A document that keeps the sheet's undo history, as the label view's does.</summary>
        private static SingleDataLayerDocument Recording(LabelWorkLayer label)
        {
            SingleDataLayerDocument doc = new SingleDataLayerDocument();
            doc.DataLayer = label.DataLayer;
            // RecordChanged makes the document keep the history that doc.Undo later walks back.
            doc.RecordChanged = true;
            return doc;
        }

        [Fact]
        public void ToolboxDropAddsTheWorkLayerAndItsDataLayer()
        {
            LabelWorkLayer label = new LabelWorkLayer();

            // Each drop adds a work layer and appends its DataLayer to the sheet's records in drop
            // order. The EAN13 item gives a barcode of that type with the default code
            // "6901234567892".
            TextWorkLayer text = Assert.IsType<TextWorkLayer>(Drop(label, "Text", 10, 10));
            BarcodeWorkLayer barcode = Assert.IsType<BarcodeWorkLayer>(Drop(label, "EAN13", 20, 20));

            Assert.Equal(2, label.DataLayer.Elements.Count);
            Assert.Same(text.DataLayer, label.DataLayer.Elements[0]);
            Assert.Same(barcode.DataLayer, label.DataLayer.Elements[1]);
            Assert.Equal((int)BarcodeType.EAN13, barcode.DataLayer.Type);
            Assert.Equal("6901234567892", barcode.DataLayer.Code);
        }

        [Fact]
        public void LeftAlignmentLinesUpTheSelectionAndUndoPutsItBack()
        {
            LabelWorkLayer label = new LabelWorkLayer();
            SingleDataLayerDocument doc = Recording(label);
            ActiveElement first = Drop(label, "Text", 10, 5);
            ActiveElement second = Drop(label, "Text", 30, 20);
            // Taken before the alignment, so that Undo can be checked against it.
            double secondX = second.Location.X;
            first.IsSelected = true;
            second.IsSelected = true;

            // The two texts start at 10 mm and 30 mm. Aligning to the left brings the second to
            // the first's X.
            label.SendCommand(new OperateInfo("LeftAlignment"));

            Assert.Equal(first.Location.X, second.Location.X, 3);
            Assert.NotEqual(first.Location.X, secondX, 3);
            doc.Undo();
            Assert.Equal(secondX, second.Location.X, 3);
            // Undo has to restore the record's AnchorPoint as well as the element's Location, so
            // both are checked.
            Assert.Equal(secondX, ((TextWorkLayer)second).DataLayer.AnchorPoint.X, 3);
        }

        [Fact]
        public void ASheetOfThreeByTwoWithEightRecordsHasEightLabelsOnTwoPages()
        {
            // Eight records on a sheet of 3 across by 2 down hold 6 labels a page. Eight labels
            // therefore need 2 pages, the second holding 2.
            using (GoodsDatabase goods = new GoodsDatabase("a", "b", "c", "d", "e", "f", "g", "h"))
            {
                goods.Link();
                LabelWorkLayer label = new LabelWorkLayer();
                label.SendCommand(new OperateInfo("SetHorizontalAmount", 3, OperateType.Layer));
                label.SendCommand(new OperateInfo("SetVerticalAmount", 2, OperateType.Layer));

                // The item string names source Goods and field Name, which binds the text. The
                // label count then follows the 8 records.
                Drop(label, "Text\nGoods\nName", 10, 10);

                Assert.Equal(8, label.LabelAmount);
                Assert.Equal(8, label.ToLabelNumber);
                Assert.Equal(2, label.Pages);
            }
        }

        [Fact]
        public void TheNewTemplateFormsValuesReachTheSheetThroughTheSetCommands()
        {
            // The form's controls are found by name through the whole control tree and set as a
            // user would set them.
            NewTemplateForm form = new NewTemplateForm();
            // The sheet preset of a common printer: 3 x 7 labels of 63.4 x 39.6 with 10 mm margins.
            ((RadioButton)form.Controls.Find("radioButtonCommonPrinter", true)[0]).Checked = true;
            ((NumericUpDown)form.Controls.Find("numericUpDownWidth", true)[0]).Value = 210;
            ((NumericUpDown)form.Controls.Find("numericUpDownHeight", true)[0]).Value = 297;
            ((NumericUpDown)form.Controls.Find("numericUpDownHorInterspace", true)[0]).Value = 2.5m;
            // Each setting below goes to the sheet as its own command with OperateType.Layer, in
            // the order the main window sends them.
            LabelWorkLayer label = new LabelWorkLayer();

            // What the main window sends when the form closes with OK.
            label.SendCommand(new OperateInfo("SetPaper", form.PaperSize, OperateType.Layer));
            label.SendCommand(new OperateInfo("SetMargins", form.Margins, OperateType.Layer));
            label.SendCommand(new OperateInfo("SetLabelWidth", form.LabelWidth, OperateType.Layer));
            label.SendCommand(new OperateInfo("SetLabelHeight", form.LabelHeight, OperateType.Layer));
            label.SendCommand(new OperateInfo("SetHorizontalAmount", form.HorizontalAmount, OperateType.Layer));
            label.SendCommand(new OperateInfo("SetVerticalAmount", form.VerticalAmount, OperateType.Layer));
            label.SendCommand(new OperateInfo("SetHorInterspace", form.HorInterspace, OperateType.Layer));
            label.SendCommand(new OperateInfo("SetVerInterspace", form.VerInterspace, OperateType.Layer));
            label.SendCommand(new OperateInfo("SetIsGray", form.IsGray, OperateType.Layer));

            Assert.Equal(210f, label.PaperSize.Width);
            Assert.Equal(297f, label.PaperSize.Height);
            Assert.Equal(10, label.Margins.Left);
            Assert.Equal(63.4f, label.Width);
            Assert.Equal(39.6f, label.Height);
            Assert.Equal(3, label.HorizontalAmount);
            Assert.Equal(7, label.VerticalAmount);
            Assert.Equal(2.5f, label.HorInterspace);
            Assert.Equal(form.IsGray, label.IsGray);
            // The third label of the second row starts after two labels and two gaps.
            Assert.Equal(new RectangleF(2 * (63.4f + 2.5f), 39.6f, 63.4f, 39.6f), label.LabelConfig.GetRectangle(1, 2));
            // 3 across by 7 down gives 21 labels a page.
            Assert.Equal(21, label.LabelConfig.GetEffectiveCountPerPage());
        }

        [Fact]
        public void LayerCommandsOneAfterAnotherKeepTheElementSelectedAndMoveItEachTime()
        {
            LabelWorkLayer label = new LabelWorkLayer();
            Drop(label, "Ellipse", 10, 10);
            Drop(label, "Text", 15, 15);
            // The rectangle is dropped last, so it starts at index 2 and is the selected element.
            // The commands then move it 2 → 1 → 0 → 1 → 2, and it must stay selected after each
            // one.
            ActiveElement rectangle = Drop(label, "Rectangle", 5, 5);

            label.SendCommand(new OperateInfo("SetNextLayer"));
            Assert.Same(rectangle, label.Elements[1]);
            label.SendCommand(new OperateInfo("SetBottomLayer"));
            Assert.Same(rectangle, label.Elements[0]);
            label.SendCommand(new OperateInfo("SetLastLayer"));
            Assert.Same(rectangle, label.Elements[1]);
            label.SendCommand(new OperateInfo("SetTopLayer"));
            Assert.Same(rectangle, label.Elements[2]);
            Assert.Same(rectangle, label.SelectedElement);
        }

        [Fact]
        public void ABindingNameWithoutASourceLeavesAnUnboundElementUnbound()
        {
            LabelWorkLayer label = new LabelWorkLayer();
            Fennerel.Visual.Elements.DataElement text = (Fennerel.Visual.Elements.DataElement)Drop(label, "Text", 10, 5);
            text.IsSelected = true;

            // What the main window sends when the binding form closes with OK and no source.
            foreach (string option in new[] { "BindDataSourceBySelected", "BindDataSourceAll" })
            {
                OperateInfo bind = new OperateInfo(option);
                // The part before the newline, the source, is empty. The element must not take a
                // binding to field Name alone.
                bind.Code = "\nName";
                label.SendCommand(bind);
            }

            Assert.Null(text.TargetDataSource);
        }

        [Fact]
        public void ABorderLineOfANewTableReachesItsRecord()
        {
            TextLinksWorkLayer table = new TextLinksWorkLayer(new PointF(10, 10), true);

            // What the frame's border buttons hand a table with no cell selected.
            table.SideFrame = new SideFrame { TopSide = new SideLine { Width = 0.5f }, TopSideValid = true };

            // The 0.5 mm top border is read back from TopLines[1].
            Assert.Equal(0.5, table.DataLayer.TopLines[1].Width, 3);
        }

        [Fact]
        public void UndoOfABindingUnbindsTheElement()
        {
            LabelWorkLayer label = new LabelWorkLayer();
            SingleDataLayerDocument doc = Recording(label);
            Fennerel.Visual.Elements.DataElement text = (Fennerel.Visual.Elements.DataElement)Drop(label, "Text", 10, 5);
            Fennerel.Visual.Elements.DataElement code = (Fennerel.Visual.Elements.DataElement)Drop(label, "QRCode", 30, 5);

            OperateInfo all = new OperateInfo("BindDataSourceAll");
            // Binds every element, the text and the QR code, to Goods/Name. A single Undo is
            // expected to unbind both.
            all.Code = "Goods\nName";
            label.SendCommand(all);
            doc.Undo();

            Assert.Null(code.TargetDataSource);
            Assert.Null(text.TargetDataSource);
        }

        [Fact]
        public void ADetailBandBuiltFromItsRecordKeepsItsFillColour()
        {
            LabelWorkLayer label = new LabelWorkLayer();
            DetailWorkLayer band = Assert.IsType<DetailWorkLayer>(Drop(label, "DetailContainer", 10, 10));
            band.FillColor = Color.Yellow;

            // A second sheet shares the first one's records, and ConstructWorkLayer rebuilds its
            // elements from them, the band's fill colour included.
            LabelWorkLayer opened = new LabelWorkLayer();
            opened.DataLayer = label.DataLayer;
            opened.ConstructWorkLayer();

            // Compared by ToArgb, because Color equality also compares the name, and Color.Yellow
            // is a named colour while one rebuilt from ARGB values is not.
            Assert.Equal(Color.Yellow.ToArgb(), ((DetailWorkLayer)Assert.Single(opened.Elements)).FillColor.ToArgb());
        }

        [Fact]
        public void CutWithNothingSelectedLeavesUndoWorking()
        {
            LabelWorkLayer label = new LabelWorkLayer();
            SingleDataLayerDocument doc = Recording(label);

            // A cut with nothing selected comes first. One Undo after the drop must still remove
            // the dropped text and leave the sheet empty.
            label.SendCommand(new OperateInfo("Cut"));
            Drop(label, "Text", 10, 5);
            doc.Undo();

            Assert.Empty(label.Elements);
        }
    }
}
