using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Fennerel.Barcodes;
using Fennerel.Data;
using Fennerel.Forms;
using Fennerel.Forms.Drawing;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.WorkLayers.Label;
using RennoVia;
using Xunit;

namespace Fennerel.Tests
{
    /// <summary>
    /// The main window driven as a user does: menu items clicked, dialogs answered as they open
    /// (a timer on the same thread finds them), toolbox buttons clicked and the mouse pressed on
    /// the label view.
    /// </summary>
    public class FrameTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own folder, deleted with
        /// its contents in Dispose.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "fennerel-frame-" + Guid.NewGuid().ToString("N"));
        private readonly LabelFrame frame;
        private GoodsDatabase goods;
        private DataSource linked;

        public FrameTests()
        {
            Directory.CreateDirectory(folder);
            // FileName is static and outlives a test, so it is cleared before each frame is built.
            LabelFrame.FileName = "";
            frame = new LabelFrame();
            frame.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            frame.Dispose();
            if (goods != null)
                goods.Dispose();
            Directory.Delete(folder, true);
        }

        /// <summary>Answers the next form that matches once it has been shown a moment (a modal dialog runs its own loop, where the timer fires).</summary>
        private static void Answer(Func<Form, bool> match, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI thread through whatever message loop is
            // running, a modal dialog's included.
            Timer timer = new Timer();
            timer.Interval = 50;
            int shown = 0;
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                // The timer acts on the fourth tick that finds the form, 150 to 200 ms after it is
                // first seen, so the form's controls are in place.
                if (form == null || ++shown < 4)
                    return;
                // The timer is disposed before act, so each Answer acts once, even when act opens
                // a modal form whose loop would keep this timer ticking.
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        private static void Answer<T>(Action<T> act) where T : Form
        {
            Answer(f => f is T, f => act((T)f));
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // The search covers nested controls too. A missing name throws on [0] and fails the
            // test.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private static void Press(Form form, string buttonText)
        {
            // Mnemonic "&" markers are dropped before comparing.
            All(form).OfType<Button>().First(b => b.Text.Replace("&", "") == buttonText).PerformClick();
        }

        /// <summary>Mono's file dialog: the file name typed into its name box, then its Open or Save button.</summary>
        private static void AnswerFileDialog(string file)
        {
            Answer(f => f.GetType().Name == "DialogForm", f =>
            {
                // A message the dialog shows about the file is answered too, so a test fails instead of hanging:
                // an overwrite question with Yes, any other message with OK and then the dialog is cancelled.
                Answer(m => m.GetType().Name == "MessageBoxForm" && (MessageText(m).Contains("overwrite it") || MessageText(m).Contains("does not exist")), m =>
                {
                    bool overwrite = MessageText(m).Contains("overwrite");
                    Press(m, overwrite ? "Yes" : "OK");
                    // Cancel is pressed only if the message has not already closed the dialog.
                    if (!overwrite && f.Visible)
                        Press(f, "Cancel");
                });
                // The name box is the editable combo box of exactly type ComboBox. Derived combo
                // boxes are passed over.
                f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.GetType() == typeof(ComboBox)).Text = file;
                f.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        private static string MessageText(Form box)
        {
            // The text is read from a private field, and a null value becomes "" so callers'
            // Contains never sees null.
            return (string)box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(box) ?? "";
        }

        private void Menu(string name)
        {
            // Submenus are searched too. A click that opens a modal dialog returns only after the
            // dialog closes, so its Answer must be set up before this call.
            MenuItems(frame.MainMenuStrip.Items).First(i => i.Name == name).PerformClick();
            Application.DoEvents();
        }

        private static IEnumerable<ToolStripMenuItem> MenuItems(ToolStripItemCollection items)
        {
            // Only menu items are yielded or descended into, so separators and other item kinds
            // are skipped.
            foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
            {
                yield return item;
                foreach (ToolStripMenuItem child in MenuItems(item.DropDownItems))
                    yield return child;
            }
        }

        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                yield return control;
                foreach (Control child in All(control))
                    yield return child;
            }
        }

        private LabelWorkLayer Label
        {
            get { return (LabelWorkLayer)frame.ActiveView.CurrentCanvas; }
        }

        /// <summary>Picks a toolbox tool and clicks the view where the element goes.</summary>
        private ActiveElement Place(string operateCode, Point at)
        {
            // The button click picks the tool. A press and a release at one point then place the
            // element there.
            All(frame).OfType<TooBoxToolStrip>().SelectMany(s => s.Items.OfType<ToolBoxStripButton>())
                .First(b => b.OperateCode == operateCode).PerformClick();
            Mouse("OnMouseDown", at);
            Mouse("OnMouseUp", at);
            // The new element is taken to be the last one in Elements.
            return Label.Elements[Label.Elements.Count - 1];
        }

        /// <summary>Drags a toolbox button onto the view and drops it there.</summary>
        private ActiveElement Drag(string operateCode, Point at)
        {
            ToolBoxStripButton button = All(frame).OfType<TooBoxToolStrip>().SelectMany(s => s.Items.OfType<ToolBoxStripButton>())
                .First(b => b.OperateCode == operateCode);
            // This is the button's own drag data, so the drop reads the same payload a real drag
            // would carry.
            IDataObject data = (IDataObject)typeof(ToolBoxStripButton).GetMethod("CreateDragData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, null);
            // DragEventArgs carry screen coordinates, unlike mouse events, which use the view's
            // client coordinates.
            Point screen = frame.ActiveView.PointToScreen(at);
            DragEventArgs e = new DragEventArgs(data, 0, screen.X, screen.Y, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
            // The handlers run in the order a real drag delivers them: Enter, Over, then Drop, all
            // with the same arguments.
            foreach (string handler in new[] { "OnDragEnter", "OnDragOver", "OnDragDrop" })
                typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frame.ActiveView, new object[] { e });
            return Label.Elements[Label.Elements.Count - 1];
        }

        private void Mouse(string handler, Point at)
        {
            // Calling the protected handlers directly needs no real pointer or focus. The point
            // "at" is in the view's client coordinates.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frame.ActiveView,
                new object[] { new System.Windows.Forms.MouseEventArgs(MouseButtons.Left, 1, at.X, at.Y, 0) });
        }

        private void LinkGoods(params string[] names)
        {
            goods = new GoodsDatabase(names);
            Answer<ODBCDataSourceForm>(f => { f.Dsn = goods.Connection; f.TableName = "Goods"; Press(f, "OK"); });
            Menu("LinkODBC");
            // The source is registered under its table name, Goods.
            linked = DataSourceContainer.MainContainer.DataSources["Goods"];
        }

        private void BindSelectedTo(string column)
        {
            Answer<DataSourceBindingForm>(f =>
            {
                Find<ComboBox>(f, "comboBoxDataSourceName").SelectedItem = linked;
                Find<CheckBox>(f, "checkBoxBindingName").Checked = true;
                Find<ComboBox>(f, "comboBoxColumnName").SelectedValue = column;
                // The binding goes to the selected element, which after Place is the element just
                // placed.
                Find<RadioButton>(f, "radioButtonSelectedElement").Checked = true;
                Find<Button>(f, "buttonOK").PerformClick();
            });
            Menu("Bind");
        }

        [Fact]
        public void ANewLabelWithATextAndAnEan13IsSavedAndOpensAgain()
        {
            string file = Path.Combine(folder, "label.lbl");
            // Both answers wait at the same time, and each matches only its own form type, so
            // either dialog may open first.
            Answer<SelectNewModeForm>(f => Find<Button>(f, "buttonEmptyDocument").PerformClick());
            Answer<NewTemplateForm>(f =>
            {
                Find<RadioButton>(f, "radioButtonCommonPrinter").Checked = true;
                Find<Button>(f, "buttonOK").PerformClick();
            });
            Menu("New");

            Place("Text", new Point(100, 80));
            Drag("EAN13", new Point(100, 160));
            AnswerFileDialog(file);
            Menu("Save");
            // Whatever message box closing the view shows is answered No.
            Answer(f => f.GetType().Name == "MessageBoxForm", f => Press(f, "No"));
            ((Form)frame.ActiveView.Parent).Close();
            AnswerFileDialog(file);
            Menu("Open");

            Assert.Equal("label.lbl", frame.ActiveView.File.Name);
            Assert.IsType<TextWorkLayer>(Label.Elements[0]);
            Assert.Equal(BarcodeType.EAN13, Assert.IsType<BarcodeWorkLayer>(Label.Elements[1]).Type);
        }

        [Fact]
        public void SaveAsPngDrawsTheLabelsText()
        {
            string png = Path.Combine(folder, "label.png");
            Place("Text", new Point(100, 80));
            AnswerFileDialog(png);
            Menu("SaveAs");

            // The test looks for at least one inked pixel, meaning not transparent and with red
            // below 128. The index i walks the rows: x = i % width, y = i / width.
            using (Bitmap bitmap = new Bitmap(png))
                Assert.Contains(Enumerable.Range(0, bitmap.Width * bitmap.Height),
                    i => bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).A > 0 && bitmap.GetPixel(i % bitmap.Width, i / bitmap.Width).R < 128);
        }

        [Fact]
        public void ATextBoundToAnOdbcColumnShowsTheSecondRecordInFillMode()
        {
            LinkGoods("apple", "pear", "plum");
            DataElement text = (DataElement)Place("Text", new Point(100, 80));
            BindSelectedTo("Name");

            Menu("Fill");
            FillLableForm fill = Application.OpenForms.OfType<FillLableForm>().Single();
            // Next moves from the first record to the second, so the bound text shows "pear".
            fill.Controls.OfType<ToolStrip>().Single().Items["toolStripButtonNextView"].PerformClick();

            Assert.Equal("Goods", text.TargetDataSource.Name);
            Assert.Equal("pear", text.DataValue);
        }

        [Fact]
        public void PrintPreviewOfThreeRecordsDrawsThreeLabels()
        {
            LinkGoods("apple", "pear", "plum");
            Place("Text", new Point(100, 80));
            BindSelectedTo("Name");
            List<object> drawn = new List<object>();
            Label.DoDrawElements += delegate(object sender, DrawEventArgs e)
            {
                // Only draws for the print preview are counted, so screen redraws of the view are
                // ignored.
                if (e.DrawGraphics.DrawTarget == DrawTarget.PrintPreview)
                    drawn.Add(((DataElement)Label.Elements[0]).DataValue);
            };

            Answer<PrintPreviewDialog>(f => f.Close());
            Menu("PrintPreview");

            Assert.Equal(new object[] { "apple", "pear", "plum" }, drawn);
        }

        [Fact]
        public void APrintedPageOfABoundEan13HasItsBars()
        {
            string ps = Path.Combine(folder, "page.ps"), png = Path.Combine(folder, "page.png");
            // The twelve digits get the EAN-13 check digit. Weights 1,3 alternating sum to 83, so
            // the check digit is 7 and the code read back is 5901234123457.
            LinkGoods("590123412345");
            Drag("EAN13", new Point(100, 80));
            BindSelectedTo("Name");
            Answer(f => f.Text == "Print", f =>
            {
                // Mono prints a PostScript file through CUPS; printed to a file, it is kept.
                All(f).OfType<CheckBox>().First(c => c.Text.Replace("&", "") == "Print to file").Checked = true;
                Press(f, "OK");
                // The print dialog's OK opens the file dialog, so its answer is set up only at
                // that point.
                AnswerFileDialog(ps);
            });
            Menu("Print");
            // Ghostscript, which the CUPS PDF printer prints with, renders the page.
            System.Diagnostics.Process.Start("gs", "-q -dSAFER -dBATCH -dNOPAUSE -sDEVICE=png16m -r200 -sOutputFile=" + png + " " + ps).WaitForExit();

            // The process was waited for, so the PNG is complete before it is read. The -r200
            // option renders the page at 200 dpi.
            ZXing.BarcodeReader reader = new ZXing.BarcodeReader();
            reader.Options.TryHarder = true;
            using (Bitmap page = new Bitmap(png))
            {
                ZXing.Result read = reader.Decode(page);
                Assert.Equal("5901234123457", read?.Text);
                // The first digit, left of the bars, and the "Unregistered" mark, red over them.
                Assert.Contains(Enumerable.Range(0, page.Width * 350), i => i % page.Width < read.ResultPoints[0].X - 5 && page.GetPixel(i % page.Width, i / page.Width).GetBrightness() < 0.2f);
                // Red means R above 200 with G below 80.
                Assert.Contains(Enumerable.Range(0, page.Width * 350), i => page.GetPixel(i % page.Width, i / page.Width).R > 200 && page.GetPixel(i % page.Width, i / page.Width).G < 80);
            }
        }

        [Fact]
        public void ThreeLabelsOfFourRecordsPreviewOnOnePage()
        {
            LinkGoods("apple", "pear", "plum", "fig");
            Place("Text", new Point(100, 80));
            BindSelectedTo("Name");
            Menu("Fill");
            // Only three of the four records are printed, and they fit on one page, so DoPrintPage
            // fires once.
            Application.OpenForms.OfType<FillLableForm>().Single().PrintTo = 3;
            int pages = 0;
            Label.DoPrintPage += delegate { pages++; };

            Answer<PrintPreviewDialog>(f => f.Close());
            Menu("PrintPreview");

            Assert.Equal(1, pages);
        }

        [Fact]
        public void TheRulersAndTheStatusBarCountInTheUnitChosenInOptions()
        {
            // LabelConfig is static, so it is restored in finally and later tests keep the
            // starting unit.
            string unit = LabelConfig.LengthUnit, name = LabelConfig.LengthUnitDisplayName;
            double precision = LabelConfig.DefaultPrecision;
            ToolStripItem position = frame.Controls.OfType<StatusStrip>().Single().Items[1];
            try
            {
                Mouse("OnMouseMove", new Point(300, 200));
                // The second status item reads "x,y", and its x is taken in millimetres, the unit
                // the test starts in.
                double millimetres = double.Parse(position.Text.Split(',')[0]);
                Answer<OptionsForm>(f => { Find<RadioButton>(f, "radioButtonInch").Checked = true; Find<Button>(f, "buttonOK").PerformClick(); });
                Menu("Options");
                Mouse("OnMouseMove", new Point(300, 200));

                Assert.Equal("Inch", frame.ActiveView.HorizontalScale.Unit);
                Assert.Equal("Inch", frame.ActiveView.VerticalScale.Unit);
                // There are 25.4 mm to the inch, so 100 mm should read about 3.94. The ±0.1 margin
                // allows for the shown precision.
                Assert.InRange(double.Parse(position.Text.Split(',')[0]), millimetres / 25.4 - 0.1, millimetres / 25.4 + 0.1);
            }
            finally
            {
                LabelConfig.LengthUnit = unit;
                LabelConfig.LengthUnitDisplayName = name;
                LabelConfig.DefaultPrecision = precision;
            }
        }

        [Fact]
        public void NoFrameTakesTheFrameOffAText()
        {
            Text text = (Text)Place("Text", new Point(100, 80));
            Menu("Frame");
            Assert.NotNull(text.SideFrame.LeftSide);
            Menu("NoFrame");
            // The record keeps a missing side as an empty (transparent) line.
            Assert.True(text.SideFrame.LeftSide == null || text.SideFrame.LeftSide.Color.A == 0);
        }

        [Fact]
        public void UndoAfterAMovePutsTheElementBack()
        {
            ActiveElement text = Place("Text", new Point(100, 80));
            double x = text.Location.X, y = text.Location.Y;
            // The press lands just inside the text placed at (100, 80), and the drag moves it 40
            // pixels each way.
            Mouse("OnMouseDown", new Point(105, 84));
            Mouse("OnMouseMove", new Point(145, 124));
            Mouse("OnMouseUp", new Point(145, 124));
            Assert.NotEqual(x, text.Location.X, 3);

            Menu("Undo");

            Assert.Equal(x, text.Location.X, 3);
            Assert.Equal(y, text.Location.Y, 3);
        }

        [Fact]
        public void TheRegisterDialogRefusesAMadeUpCode()
        {
            // This is set only if the register dialog is found again after the message, which
            // means it stayed open.
            bool refused = false;
            Answer<MachineRegisterForm>(f =>
            {
                Find<TextBox>(f, "textBoxRegcode").Text = "MADE-UP-CODE";
                Answer(m => m.GetType().Name == "MessageBoxForm", m =>
                {
                    m.Close();
                    // The refusal keeps the dialog open, so it is closed here.
                    Answer<MachineRegisterForm>(r => { refused = true; Find<Button>(r, "buttonCancel").PerformClick(); });
                });
                Find<Button>(f, "buttonOK").PerformClick();
            });
            Menu("Register");

            Assert.True(refused);
            Assert.False(LabelInitialize.Register.IsLicensed);
        }

        [Fact]
        public void EditDeleteRemovesTheUnlockedSelectionAsOneUndoStep()
        {
            Place("Text", new Point(100, 80));
            Place("Rectangle", new Point(300, 80));
            ActiveElement ellipse = Place("Ellipse", new Point(300, 200));
            // Lock acts on the selection, which is the ellipse just placed. Delete then takes only
            // the two unlocked elements.
            Menu("Lock");
            Menu("SelectAll");

            Menu("Delete");
            Assert.Equal(new[] { ellipse }, Label.Elements);
            Menu("Undo");
            // A single Undo brings back both deleted elements.
            Assert.Equal(3, Label.Elements.Count);
        }

        [Fact]
        public void CentreAlignmentCentresOnTheLabel()
        {
            ActiveElement text = Place("Text", new Point(100, 80));
            Menu("HorizontalCenterAlignment");
            Menu("VerticalCenterAlignment");

            // The element's centre, its location plus half its size, must sit at half the label's
            // width and height.
            Assert.Equal(Label.Width / 2, text.Location.X + text.Size.Width / 2, 3);
            Assert.Equal(Label.Height / 2, text.Location.Y + text.Size.Height / 2, 3);
        }

        [Fact]
        public void ZoomToFitLeavesNothingToScroll()
        {
            Menu("ZoomToFit");

            // With every scroll bar in the view disabled, the whole label fits.
            Assert.All(All(frame.ActiveView).OfType<ScrollBar>(), b => Assert.False(b.Enabled));
        }

        [Fact]
        public void TheDataSourceWindowClosedShowsAgainFromTheViewMenu()
        {
            Fennerel.Forms.Views.DataSourceEditPanel panel = All(frame).OfType<Fennerel.Forms.Views.DataSourceEditPanel>().Single();
            // Closing only hides the panel, so the menu shows the same instance again.
            panel.Close();
            Menu("DataSourceEdit");

            Assert.False(panel.IsDisposed);
            Assert.True(panel.Visible);
        }

        [Fact]
        public void ThePropertiesWindowShowsTheSelectionAfterUndoPasteAndCut()
        {
            PropertyGrid grid = All(frame).OfType<PropertyGrid>().Single();
            Place("Text", new Point(100, 80));
            // Once the placement is undone nothing is selected, and the grid shows the label
            // itself.
            Menu("Undo");
            Assert.Same(Label, grid.SelectedObject);

            Place("Text", new Point(100, 80));
            Menu("Copy");
            Menu("Paste");
            // The pasted copy is Elements[1] and becomes the selection. Cut removes it, which
            // leaves the label selected.
            Assert.Same(Label.Elements[1], grid.SelectedObject);
            Menu("Cut");
            Assert.Same(Label, grid.SelectedObject);
        }

        [Fact]
        public void ThePropertiesWindowRereadsTheValuesAfterAColourButtonAndUndo()
        {
            PropertyGrid grid = All(frame).OfType<PropertyGrid>().Single();
            int reread = 0;
            grid.SelectedObjectsChanged += delegate { reread++; };
            Place("Text", new Point(100, 80));
            Mouse("OnMouseDown", new Point(105, 84));
            Mouse("OnMouseMove", new Point(145, 124));
            Mouse("OnMouseUp", new Point(145, 124));

            // The count is reset after placing and moving, so only the colour change and the undo
            // are counted.
            reread = 0;
            All(frame).OfType<ToolStrip>().SelectMany(t => t.Items.OfType<ColorToolStripSplitButton>()).First().Color = Color.Red;
            Assert.NotEqual(0, reread);
            reread = 0;
            Menu("Undo");
            Assert.NotEqual(0, reread);
        }

        [Fact]
        public void OptionsDefaultGivesOneMillimetreInInchesWhenInchIsChosen()
        {
            decimal precision = 0;
            Answer<OptionsForm>(f =>
            {
                Find<RadioButton>(f, "radioButtonInch").Checked = true;
                Find<Button>(f, "buttonDefault").PerformClick();
                precision = Find<NumericUpDown>(f, "numericUpDownPositionPrecision").Value;
                Find<Button>(f, "buttonCancel").PerformClick();
            });
            Menu("Options");

            // 1 mm is 1 / 25.4 = 0.0394 in, which rounds to 0.04 at two decimals.
            Assert.Equal(0.04, (double)precision, 2);
        }

        [Fact]
        public void ExitAsksAboutTheOpenLabelAndCancelKeepsTheWindow()
        {
            Place("Text", new Point(100, 80));
            string asked = null;
            // Only while this frame lives, so a failing run leaves no answer for a later test.
            Answer(f => f.GetType().Name == "MessageBoxForm" && !frame.IsDisposed, f => { asked = MessageText(f); Press(f, "Cancel"); });
            Menu("Exit");

            // An unsaved label is called "Untitled" in the question.
            Assert.Contains("Untitled", asked);
            Assert.False(frame.IsDisposed);
            Assert.NotNull(frame.ActiveView);
        }

        [Fact]
        public void AnEan13SavedAsPngReadsBack()
        {
            string png = Path.Combine(folder, "label.png");
            BarcodeWorkLayer ean = (BarcodeWorkLayer)Drag("EAN13", new Point(100, 160));
            // All thirteen digits are given, check digit included (the weights sum to 89, so it is
            // 1), so the text read back equals the text set.
            ean.Text = "4006381333931";
            // About two pixels a bar in the image.
            ean.BarWidth = 0.55f;
            AnswerFileDialog(png);
            Menu("SaveAs");

            ZXing.BarcodeReader reader = new ZXing.BarcodeReader();
            reader.Options.TryHarder = true;
            using (Bitmap bitmap = new Bitmap(png))
                Assert.Equal("4006381333931", reader.Decode(bitmap)?.Text);
        }

        /// <summary>Types a value into a row of the Properties window ("Location.X" for a row under another) and presses Enter there.</summary>
        private static void Edit(string row, string text)
        {
            PropertyGrid grid = All(Application.OpenForms.OfType<PropertyForm>().Single()).OfType<PropertyGrid>().Single();
            GridItem item = grid.SelectedGridItem;
            // The search climbs to the root, because properties sit one level below it, under
            // their categories.
            while (item.Parent != null)
                item = item.Parent;
            string[] names = row.Split('.');
            item = item.GridItems.Cast<GridItem>().SelectMany(c => c.GridItems.Cast<GridItem>()).First(i => i.Label == names[0]);
            if (names.Length > 1)
                item = item.GridItems.Cast<GridItem>().First(i => i.Label == names[1]);
            grid.SelectedGridItem = item;
            // The visible text box in the grid is its editor for the selected row.
            TextBox box = All(grid).OfType<TextBox>().First(b => b.Visible);
            box.Text = text;
            // ProcessDialogKey with Enter commits the value the way pressing Enter does.
            typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { Keys.Enter });
        }

        [Fact]
        public void ThePropertiesWindowMovesSizesAndTurnsARectangle()
        {
            ActiveElement rectangle = Place("Rectangle", new Point(100, 80));
            // Each value is committed before the next row is edited.
            Edit("Location.X", "30");
            Edit("Location.Y", "20");
            Assert.Equal(30, rectangle.Location.X, 3);
            Assert.Equal(20, rectangle.Location.Y, 3);

            Edit("Size.Width", "25");
            Edit("Size.Height", "10");
            Edit("Angle", "90");
            Assert.Equal(25, rectangle.Size.Width, 3);
            Assert.Equal(10, rectangle.Size.Height, 3);
            Assert.Equal(90, rectangle.Angle, 3);
        }
    }
}
