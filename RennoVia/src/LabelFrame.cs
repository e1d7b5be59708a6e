using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Fennerel;
using Fennerel.Data;
using Fennerel.Forms;
using Fennerel.Forms.Docking;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.WorkLayers.Label;
using RennoVia.Properties;

namespace RennoVia
{
    /// <summary>
    /// The main window: a ViewsManager holding the label views and the tool windows, and the
    /// menus that hand each job to the active view, the dialogs and the data sources.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class LabelFrame : Form
    {
        /// <summary>
        /// Read once, by the constructor, so it must be set before the frame is made. An empty name
        /// opens a new blank label.
        /// </summary>
        private static string _FileName = "";
        /// <summary>
        /// The file to open at start; a .lbt is a template a new label is made from.
        /// </summary>
        public static string FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }

        private ViewsManager viewsManager = new ViewsManager();
        private ElementsToolForm elementsToolForm = new ElementsToolForm();
        private BarcodesForm barcodesForm = new BarcodesForm();
        private PropertyForm propertyForm = new PropertyForm();
        private DataSourceEditPanel dataSourceEditPanel = new DataSourceEditPanel();
        private FillLableForm fillLableForm = new FillLableForm();
        private MenuStrip menuStrip = new MenuStrip();
        private ToolStrip toolStrip = new ToolStrip();
        private StatusStrip statusStrip = new StatusStrip();
        private ToolStripStatusLabel statusPosition = new ToolStripStatusLabel();
        private ToolStripStatusLabel statusMode = new ToolStripStatusLabel();
        private ColorToolStripSplitButton foreColorButton = new ColorToolStripSplitButton();
        private ColorToolStripSplitButton fillColorButton = new ColorToolStripSplitButton();
        private ColorToolStripSplitButton fontColorButton = new ColorToolStripSplitButton();
        private ToolStripMenuItem mainDataSourceMenu;

        public LabelFrame()
        {
            // Touching LabelConfig runs its static constructor, which sets the length unit the
            // unit converters read.
            string lengthUnit = LabelConfig.LengthUnit;
            this.Text = LabelAboutBox.AssemblyTitle;
            this.Size = new Size(1024, 720);
            this.viewsManager.Dock = DockStyle.Fill;
            // AddView hooks only RennoViaView, so views of any other type would get no handlers,
            // licence state or ruler unit.
            this.viewsManager.ViewType = typeof(RennoViaView);
            // Docking is laid out from the last control to the first. The view manager, added
            // first, fills what the strips leave, and the menu, added after the toolbar, sits
            // above it.
            this.Controls.AddRange(new Control[] { this.viewsManager, this.toolStrip, this.menuStrip, this.statusStrip });
            this.MainMenuStrip = this.menuStrip;
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.statusMode, this.statusPosition });
            this.statusMode.Text = Resources.LableFrame_DesignMode;

            // Kept in a field because its items are rebuilt each time it opens.
            this.mainDataSourceMenu = Menu("MainDataSource");
            this.mainDataSourceMenu.DropDownOpening += new EventHandler(MainDataSource_DropDownOpening);
            // Item names are the keys looked up below and the command codes sent to the view. Only
            // the shown text gets spaces.
            this.menuStrip.Items.AddRange(new ToolStripItem[] {
                Menu("File", Item("New", New_Click), Item("Open", Open_Click), Item("Save", Save_Click), Item("SaveAs", SaveAs_Click),
                    Item("SaveAsTemplate", SaveAsTemplate_Click), Item("Print", Print_Click), Item("PrintPreview", PrintPreview_Click),
                    Item("Exit", delegate { this.Close(); })),
                Menu("Edit", Item("Undo", Undo_Click), Item("Redo", Redo_Click), Command("Cut"), Command("Copy"), Command("Paste"),
                    Command("Delete"), Command("SelectAll"), Command("Lock"), Command("Unlock")),
                Menu("Arrange", Command("LeftAlignment"), Command("HorizontalCenterAlignment"), Command("RightAlignment"),
                    Command("TopAlignment"), Command("VerticalCenterAlignment"), Command("BottomAlignment"),
                    Command("SameWidth"), Command("SameHeight"), Command("SameWidthAndHeight"), Command("HorizontalEqual"), Command("VerticalEqual"),
                    Command("SetTopLayer"), Command("SetNextLayer"), Command("SetLastLayer"), Command("SetBottomLayer"),
                    Command("SetToBackground"), Command("SetToForeground")),
                Menu("Format", Item("Frame", delegate { SetFrame(true); }), Item("NoFrame", delegate { SetFrame(false); }),
                    Command("InsertColumn"), Command("RemoveColumn"), Item("BackgroundNotPrint", BackgroundNotPrint_Click)),
                Menu("View", Item("General", ViewMode_Click), Item("Page", ViewMode_Click), Item("PageSet", ViewMode_Click), Command("ZoomToFit"),
                    Item("Toolbox", delegate { this.elementsToolForm.Show(this.viewsManager, DockState.DockLeft); }),
                    Item("Barcodes", delegate { this.barcodesForm.Show(this.viewsManager, DockState.DockLeft); }),
                    Item("Properties", delegate { this.propertyForm.Show(this.viewsManager, DockState.DockRight); }),
                    Item("DataSourceEdit", delegate { this.dataSourceEditPanel.Show(this.viewsManager, DockState.DockBottom); })),
                Menu("Data", Item("LinkODBC", delegate { LinkDataSource(new ODBCDataSourceForm()); }),
                    Item("LinkMSSQL", delegate { LinkDataSource(new MSSQLDataSourceForm()); }),
                    Item("Bind", Bind_Click), this.mainDataSourceMenu,
                    Item("Design", delegate { SetDesignMode(true); }), Item("Fill", delegate { SetDesignMode(false); })),
                Menu("Tools", Item("Options", Options_Click)),
                Menu("Help", Item("Register", Register_Click),
                    Item("About", delegate { using (LabelAboutBox form = new LabelAboutBox()) form.ShowDialog(this); })) });
            ((ToolStripMenuItem)this.menuStrip.Items["Edit"]).DropDownOpening += new EventHandler(Edit_DropDownOpening);

            // Each colour button sends its colour to the active view as soon as it changes.
            this.foreColorButton.Style = ColorButtonStyle.Rectangle;
            this.fillColorButton.Style = ColorButtonStyle.FillRectangle;
            this.fontColorButton.Style = ColorButtonStyle.Font;
            this.foreColorButton.ColorChanged += delegate { SendCommand("SetForeColor", this.foreColorButton.Color); };
            this.fillColorButton.ColorChanged += delegate { SendCommand("SetFillColor", this.fillColorButton.Color); };
            this.fontColorButton.ColorChanged += delegate { SendCommand("SetFontColor", this.fontColorButton.Color); };
            // A ToolStripItem can have only one owner, so the toolbar gets new items rather than
            // the menu's items.
            this.toolStrip.Items.AddRange(new ToolStripItem[] { Item("New", New_Click), Item("Open", Open_Click), Item("Save", Save_Click),
                Item("Print", Print_Click), Item("PrintPreview", PrintPreview_Click), Item("Undo", Undo_Click), Item("Redo", Redo_Click),
                this.foreColorButton, this.fillColorButton, this.fontColorButton });

            // A toolbox button hands its operate code to the active view.
            foreach (TooBoxToolStrip strip in ToolBoxStrips())
                foreach (ToolStripItem item in strip.Items)
                    item.Click += new EventHandler(ToolBoxButton_Click);

            // The fill toolbar's buttons step through records, change the print range or return to
            // design mode.
            this.fillLableForm.BackDesignModeChicked += delegate { SetDesignMode(true); };
            this.fillLableForm.PreviousViewChicked += delegate { StepRecord(-1); };
            this.fillLableForm.NextViewChicked += delegate { StepRecord(1); };
            this.fillLableForm.PrintChicked += new EventHandler(Print_Click);
            this.fillLableForm.PrintPreviewChicked += new EventHandler(PrintPreview_Click);
            this.fillLableForm.PrintFromChanged += delegate { SendCommand("SetFromLabelNumber", this.fillLableForm.PrintFrom); };
            this.fillLableForm.PrintToChanged += delegate { SendCommand("SetToLabelNumber", this.fillLableForm.PrintTo); };
            this.dataSourceEditPanel.PrintChicked += new EventHandler(Print_Click);
            this.dataSourceEditPanel.PrintPreviewChicked += new EventHandler(PrintPreview_Click);

            // Docked at start. The View menu shows the same windows again after they are closed.
            this.elementsToolForm.Show(this.viewsManager, DockState.DockLeft);
            this.barcodesForm.Show(this.viewsManager, DockState.DockLeft);
            this.propertyForm.Show(this.viewsManager, DockState.DockRight);
            this.dataSourceEditPanel.Show(this.viewsManager, DockState.DockBottom);

            // The extension is compared in lower case, so ".LBT" also counts as a template.
            if (string.IsNullOrEmpty(FileName))
                AddView(this.viewsManager.NewDocument());
            else if (Path.GetExtension(FileName).ToLower() == ".lbt")
            {
                try
                {
                    NewByTemplate(FileName);
                }
                catch (Exception ex)
                {
                    // The blank view made before the template load failed stays open.
                    MessageBox.Show(ex.Message);
                }
            }
            else
                AddView(this.viewsManager.OpenDocument(FileName));
        }

        protected override void Dispose(bool disposing)
        {
            // The fill toolbar is a window of its own, not a child of the frame.
            if (disposing)
                this.fillLableForm.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Closes each label's window first, which asks about saving as closing its tab does; a
        /// label left open keeps the main window open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Once one label stays open, the remaining labels are not asked.
            foreach (Form content in this.viewsManager.Documents)
                if (!e.Cancel)
                {
                    content.Close();
                    e.Cancel = !content.IsDisposed;
                }
            base.OnFormClosing(e);
        }

        #region 菜单
        private static ToolStripMenuItem Menu(string name, params ToolStripItem[] items)
        {
            // A menu header gets no click handler of its own.
            ToolStripMenuItem menu = Item(name, null);
            menu.DropDownItems.AddRange(items);
            return menu;
        }

        private static ToolStripMenuItem Item(string name, EventHandler click)
        {
            // Puts a space wherever a lower-case letter meets a capital: "SaveAsTemplate" shows
            // "Save As Template" and "LinkODBC" shows "Link ODBC". Data source names get the same
            // treatment in their text only.
            ToolStripMenuItem item = new ToolStripMenuItem(Regex.Replace(name, "(?<=[a-z])(?=[A-Z])", " "), null, click);
            item.Name = name;
            return item;
        }

        /// <summary>
        /// A menu item that sends its own name as a command to the active view.
        /// </summary>
        private ToolStripMenuItem Command(string command)
        {
            // Each item captures its own command string.
            return Item(command, delegate { SendCommand(command, null); });
        }
        #endregion

        #region 视图
        /// <summary>
        /// The view of the active document, or null.
        /// </summary>
        public RennoViaView ActiveView
        {
            get { return this.viewsManager.ActiveView as RennoViaView; }
        }

        /// <summary>
        /// Hooks a view the manager has just made, and gives it the licence state.
        /// </summary>
        private RennoViaView AddView(Fennerel.Forms.Views.View view)
        {
            RennoViaView labelView = view as RennoViaView;
            // Callers must check for null, which also stands for a view of another type.
            if (labelView == null)
                return null;
            labelView.OperateStateChanged += new OperateEventHandler(View_OperateStateChanged);
            labelView.MouseMove += new System.Windows.Forms.MouseEventHandler(View_MouseMove);
            // Record positioning (a record per label when printing, related records following
            // their main record) works only with join control on.
            OperateInfo joinControl = new OperateInfo("SetJoinControl");
            joinControl.Effective = true;
            labelView.SendOperate(joinControl);
            SendRegisterState(labelView);
            SetRulerUnit(labelView);
            return labelView;
        }

        /// <summary>
        /// The rulers count in the length unit chosen in Tools > Options.
        /// </summary>
        private static void SetRulerUnit(Fennerel.Forms.Views.View view)
        {
            view.HorizontalScale.Unit = view.VerticalScale.Unit = LabelConfig.LengthUnit;
        }

        private void Options_Click(object sender, EventArgs e)
        {
            using (OptionsForm form = new OptionsForm())
                form.ShowDialog(this);
            // Runs whatever the dialog returned, so every open view re-reads a unit that may have
            // changed.
            foreach (Fennerel.Forms.Views.View view in this.viewsManager.Views)
                SetRulerUnit(view);
        }

        private void NewByTemplate(string file)
        {
            // The template is loaded into a view that is already added, so a failed load leaves
            // that blank view open.
            RennoViaView view = AddView(this.viewsManager.NewDocument());
            if (view != null)
                view.NewDocumentByTemplate(file);
        }

        /// <summary>
        /// The licence check of RennoViaView's timer, sent at once.
        /// </summary>
        private static void SendRegisterState(RennoViaView view)
        {
            // FurtherValidate runs only once no whole tryout day remains. At 0 days left, it alone
            // decides.
            bool pass = LabelInitialize.Register.RemainTryoutDays >= 1 || LabelInitialize.Register.FurtherValidate();
            view.SendCommand(new OperateInfo(pass ? "RegisterSuccess" : "RegisterFailure"));
        }

        private IEnumerable<TooBoxToolStrip> ToolBoxStrips()
        {
            // Only direct children of the two tool windows are searched, and anew on each
            // enumeration.
            foreach (Form form in new Form[] { this.elementsToolForm, this.barcodesForm })
                foreach (Control control in form.Controls)
                    if (control is TooBoxToolStrip)
                        yield return (TooBoxToolStrip)control;
        }

        private void SendCommand(string command, object parameter)
        {
            // Errors are shown rather than let out of the menu, toolbar or colour handler that
            // called this.
            try
            {
                if (this.ActiveView == null)
                    return;
                OperateInfo info = new OperateInfo(command);
                info.Parameter = parameter;
                this.ActiveView.SendCommand(info);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private OperateInfo CheckOperateState(string command)
        {
            // Null when there is no active view, and callers must check for it.
            return this.ActiveView == null ? null : this.ActiveView.CheckOperateState(new OperateInfo(command));
        }

        /// <summary>
        /// Picks a tool: Delete erases what is clicked; a tool whose element type the sheet names
        /// creates that element at the next click (the others are placed by dragging them in).
        /// </summary>
        private void SendOperate(string code)
        {
            if (this.ActiveView == null)
                return;
            OperateInfo info = new OperateInfo(code);
            this.ActiveView.SendOperate(info);
            // Command is changed on the same object after SendOperate returns, so it reaches the
            // view only through that object.
            if (info.ClassType != null)
                info.Command = "Create";
        }

        private void ToolBoxButton_Click(object sender, EventArgs e)
        {
            ToolBoxStripButton button = sender as ToolBoxStripButton;
            if (button != null)
                SendOperate(button.OperateCode);
        }

        /// <summary>
        /// When the sheet has used the tool (its operation is back to "Null"), the toolbox goes
        /// back to its default.
        /// </summary>
        private void View_OperateStateChanged(object sender, OperateEventArgs e)
        {
            // "Null" is a command name, not a null reference.
            if (e.OperateInfo.Command == "Null")
                foreach (TooBoxToolStrip strip in ToolBoxStrips())
                    strip.CurrentOperate = strip.DefaultOperate;
        }

        private void View_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Fennerel.Forms.Views.View view = (Fennerel.Forms.Views.View)sender;
            using (Graphics g = view.CreateGraphics())
            {
                // The view's transform must be set on g before DeviceToWorld can map the mouse
                // pixel to world units. Dividing by UnitDialWidth then gives ruler units.
                view.ReadjustGraphics(new DrawGraphics(g, view.ClientRectangle));
                PointF point = e.Location;
                GraphicsTransform.DeviceToWorld(g, ref point);
                this.statusPosition.Text = string.Format(Resources.LableFrame_StatusPosition, point.X / view.HorizontalScale.UnitDialWidth, point.Y / view.VerticalScale.UnitDialWidth);
            }
        }
        #endregion

        #region 文件
        private void New_Click(object sender, EventArgs e)
        {
            try
            {
                using (SelectNewModeForm selectNewModeForm = new SelectNewModeForm())
                {
                    // Yes builds from a template, No builds a blank label from the settings; any
                    // other result does nothing.
                    switch (selectNewModeForm.ShowDialog(this))
                    {
                        case DialogResult.Yes:
                            using (TemplatesForm templatesForm = new TemplatesForm())
                            {
                                templatesForm.Type = TemplateOperateType.Open;
                                if (templatesForm.ShowDialog(this) == DialogResult.OK)
                                    NewByTemplate(templatesForm.FilePreviewInfo.FileName + templatesForm.FilePreviewInfo.Extension);
                            }
                            break;
                        case DialogResult.No:
                            using (NewTemplateForm newTemplateForm = new NewTemplateForm())
                            {
                                // The break leaves the switch when the dialog is cancelled or no
                                // RennoViaView was made. Otherwise the new view is the active one,
                                // and the settings below go to it.
                                if (newTemplateForm.ShowDialog(this) != DialogResult.OK || AddView(this.viewsManager.NewDocument()) == null)
                                    break;
                                SendCommand("SetPaper", newTemplateForm.PaperSize);
                                SendCommand("SetMargins", newTemplateForm.Margins);
                                SendCommand("SetLabelWidth", newTemplateForm.LabelWidth);
                                SendCommand("SetLabelHeight", newTemplateForm.LabelHeight);
                                SendCommand("SetHorizontalAmount", newTemplateForm.HorizontalAmount);
                                SendCommand("SetVerticalAmount", newTemplateForm.VerticalAmount);
                                SendCommand("SetHorInterspace", newTemplateForm.HorInterspace);
                                SendCommand("SetVerInterspace", newTemplateForm.VerInterspace);
                                SendCommand("SetIsGray", newTemplateForm.IsGray);
                                OperateInfo image = new OperateInfo("SetImageFileName");
                                // The image path travels in Code, not in Parameter, so it is sent
                                // directly instead of through SendCommand.
                                image.Code = newTemplateForm.ImageFileName;
                                this.ActiveView.SendCommand(image);
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void Open_Click(object sender, EventArgs e)
        {
            // The manager has one shared filter, so each file command sets its own filter first.
            // Opening uses a different filter from saving.
            this.viewsManager.FileFilter = Resources.ViewManager_FileFilterOpen;
            AddView(this.viewsManager.OpenDocument());
        }

        private void Save_Click(object sender, EventArgs e)
        {
            this.viewsManager.FileFilter = Resources.ViewManager_FileFilter;
            this.viewsManager.SaveDocument();
        }

        private void SaveAs_Click(object sender, EventArgs e)
        {
            this.viewsManager.FileFilter = Resources.ViewManager_FileFilter;
            this.viewsManager.SaveDocumentAs();
        }

        private void SaveAsTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                OperateInfo preview = CheckOperateState("PreviewImage");
                // Null means there is no active view. A Parameter that is not an Image gives the
                // preview no picture.
                if (preview == null)
                    return;
                // An unsaved label offers an empty name.
                string name = this.ActiveView.File == null ? "" : Path.GetFileNameWithoutExtension(this.ActiveView.File.Name);
                using (TemplatesForm templatesForm = new TemplatesForm())
                {
                    templatesForm.Type = TemplateOperateType.Save;
                    templatesForm.FilePreviewInfo = new FilePreviewInfo(name, Resources.LableFrame_FilePreviewInfo_Description, preview.Parameter as Image);
                    if (templatesForm.ShowDialog(this) == DialogResult.OK)
                        this.ActiveView.SaveDocumentAsTemplate(templatesForm.FilePreviewInfo.FileName + templatesForm.FilePreviewInfo.Extension);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void Print_Click(object sender, EventArgs e)
        {
            // The data source editor is told when printing starts and ends.
            this.dataSourceEditPanel.NotifyBeginPrint();
            this.viewsManager.Print();
            this.dataSourceEditPanel.NotifyEndPrint();
        }

        private void PrintPreview_Click(object sender, EventArgs e)
        {
            this.dataSourceEditPanel.NotifyBeginPrint();
            this.viewsManager.PrintPreview();
            this.dataSourceEditPanel.NotifyEndPrint();
        }
        #endregion

        #region 编辑与格式
        /// <summary>
        /// Undo and Redo name the step they would replay, and are off when there is none.
        /// </summary>
        private void Edit_DropDownOpening(object sender, EventArgs e)
        {
            ToolStripMenuItem edit = (ToolStripMenuItem)sender;
            Fennerel.Documents.SingleDataLayerDocument doc = this.ActiveView == null ? null : this.ActiveView.DrawDocument;
            // With no document, both items are disabled and show only "Undo " or "Redo ".
            edit.DropDownItems["Undo"].Enabled = doc != null && doc.CanUndo;
            edit.DropDownItems["Undo"].Text = "Undo " + (doc == null ? "" : doc.UndoMessage);
            edit.DropDownItems["Redo"].Enabled = doc != null && doc.CanRedo;
            edit.DropDownItems["Redo"].Text = "Redo " + (doc == null ? "" : doc.RedoMessage);
        }

        private void Undo_Click(object sender, EventArgs e)
        {
            if (this.ActiveView != null && this.ActiveView.DrawDocument != null && this.ActiveView.DrawDocument.CanUndo)
                this.ActiveView.DrawDocument.Undo();
            // The property grid is refreshed after an undo, even when nothing was undone.
            this.propertyForm.SelectedObjects = this.viewsManager.PropertyEditingObjects;
        }

        private void Redo_Click(object sender, EventArgs e)
        {
            if (this.ActiveView != null && this.ActiveView.DrawDocument != null && this.ActiveView.DrawDocument.CanRedo)
                this.ActiveView.DrawDocument.Redo();
            this.propertyForm.SelectedObjects = this.viewsManager.PropertyEditingObjects;
        }

        /// <summary>
        /// Frames the selected text or table on all four sides with a thin black line, or takes
        /// its frame away.
        /// </summary>
        private void SetFrame(bool frame)
        {
            SideFrame sideFrame = new SideFrame();
            // A side is drawn where it has a line; Valid marks the sides the frame sets.
            sideFrame.LeftSide = sideFrame.RightSide = sideFrame.TopSide = sideFrame.BottomSide = frame ? new SideLine(LineType.Solid, 0.26f, Color.Black) : null;
            // All four sides are marked valid, so removing a frame clears all four sides as well.
            sideFrame.LeftSideValid = sideFrame.RightSideValid = sideFrame.TopSideValid = sideFrame.BottomSideValid = true;
            SendCommand("SetFrame", sideFrame);
        }

        private void BackgroundNotPrint_Click(object sender, EventArgs e)
        {
            OperateInfo state = CheckOperateState("BackgroundNotPrint");
            if (state == null)
                return;
            OperateInfo info = new OperateInfo("BackgroundNotPrint");
            // Toggles whatever state the view reports.
            info.Effective = !state.Effective;
            this.ActiveView.SendCommand(info);
        }

        private void ViewMode_Click(object sender, EventArgs e)
        {
            if (this.ActiveView == null)
                return;
            OperateInfo info = new OperateInfo("ViewMode");
            // The item's name, "General", "Page" or "PageSet", is the mode sent to the view.
            info.Code = ((ToolStripItem)sender).Name;
            this.ActiveView.SendCommand(info);
        }
        #endregion

        #region 数据
        /// <summary>
        /// Shows an ODBC or MSSQL link form, which adds the linked source to the main container,
        /// and puts the new source in the data source editor.
        /// </summary>
        private void LinkDataSource(Form linkForm)
        {
            // The form passed in is disposed here whatever the outcome, so each call needs a new
            // form.
            using (linkForm)
            {
                this.statusMode.Text = Resources.LabelFrame_LinkingDataSource;
                if (linkForm.ShowDialog(this) != DialogResult.OK)
                {
                    this.statusMode.Text = Resources.LabelFrame_LinkDataSourceError;
                    return;
                }
                ODBCDataSourceForm odbc = linkForm as ODBCDataSourceForm;
                // Only these two form types are expected; any other type throws on the cast.
                this.dataSourceEditPanel.DataSource = odbc != null ? odbc.DataSource : ((MSSQLDataSourceForm)linkForm).DataSource;
                this.dataSourceEditPanel.Show(this.viewsManager, DockState.DockBottom);
                this.statusMode.Text = Resources.LabelFrame_LinkDataSourceComplete;
            }
        }

        private void Bind_Click(object sender, EventArgs e)
        {
            if (this.ActiveView == null)
                return;
            using (DataSourceBindingForm form = new DataSourceBindingForm())
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                OperateInfo info = new OperateInfo(form.BindingOption);
                // The source name and binding name are joined by a newline, so neither may contain
                // one.
                info.Code = form.DataSourceName + "\n" + form.BindingName;
                this.ActiveView.SendCommand(info);
            }
        }

        private void MainDataSource_DropDownOpening(object sender, EventArgs e)
        {
            OperateInfo main = CheckOperateState("MainDataSource");
            // Rebuilt on each opening so that it lists the current sources of the main container.
            // The checked item is the one the view names as main.
            this.mainDataSourceMenu.DropDownItems.Clear();
            foreach (DataSource dataSource in DataSourceContainer.MainContainer.DataSources)
            {
                ToolStripMenuItem item = Item(dataSource.Name, MainDataSourceItem_Click);
                item.Checked = main != null && main.Code == dataSource.Name;
                this.mainDataSourceMenu.DropDownItems.Add(item);
            }
        }

        private void MainDataSourceItem_Click(object sender, EventArgs e)
        {
            if (this.ActiveView == null)
                return;
            OperateInfo info = new OperateInfo("SetMainDataSource");
            // Name, not the spaced text, is the data source name.
            info.Code = ((ToolStripItem)sender).Name;
            this.ActiveView.SendCommand(info);
        }

        /// <summary>
        /// Design mode edits the label; fill mode shows the records in it, with the floating
        /// fill toolbar to step through them, choose the range and print.
        /// </summary>
        private void SetDesignMode(bool design)
        {
            if (this.ActiveView == null)
                return;
            OperateInfo info = new OperateInfo("Design");
            info.Effective = design;
            this.ActiveView.SendCommand(info);
            this.statusMode.Text = design ? Resources.LableFrame_DesignMode : Resources.LableFrame_FillingMode;
            if (design)
            {
                this.fillLableForm.Hide();
                return;
            }
            // The view must answer with boxed ints; any other type throws on the unboxing.
            this.fillLableForm.PrintTo = (int)CheckOperateState("SetToLabelNumber").Parameter;
            this.fillLableForm.PrintFrom = (int)CheckOperateState("SetFromLabelNumber").Parameter;
            if (!this.fillLableForm.Visible)
                this.fillLableForm.Show(this);
        }

        /// <summary>
        /// Moves the sheet's main data source (or, with none set, each source it uses) to the
        /// previous or next record.
        /// </summary>
        private void StepRecord(int step)
        {
            OperateInfo container = CheckOperateState("GetDataSourceContainer");
            if (container == null || !(container.Parameter is DataSourceContainer))
                return;
            // The container is non-null here, so there is an active view.
            string main = CheckOperateState("MainDataSource").Code;
            foreach (DataSource dataSource in ((DataSourceContainer)container.Parameter).DataSources)
            {
                int position = dataSource.Position + step;
                // Out-of-range moves are skipped: with Count 5 and Position 4, a step of +1 gives
                // 5, and the record stays at 4.
                if ((string.IsNullOrEmpty(main) || main == dataSource.Name) && position >= 0 && position < dataSource.Count)
                    dataSource.Position = position;
            }
        }
        #endregion

        #region 帮助
        private void Register_Click(object sender, EventArgs e)
        {
            using (MachineRegisterForm form = new MachineRegisterForm())
            {
                form.Register = LabelInitialize.Register;
                form.ShowDialog(this);
            }
            // Every view is re-checked after the dialog closes, whether or not registration
            // succeeded.
            foreach (Fennerel.Forms.Views.View view in this.viewsManager.Views)
                if (view is RennoViaView)
                    SendRegisterState((RennoViaView)view);
        }
        #endregion
    }
}
