using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Fennerel.Forms.Docking;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Properties;

namespace Fennerel.Forms.Views
{
    /// <summary>
    /// 视图管理器：以文档方式停靠各个视图，新建、打开、保存和打印当前视图的文档，
    /// 并转发当前视图的属性编辑对象
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class ViewsManager : DockPanel
    {
        public ViewsManager()
        {
        }

        private Type _ViewType = typeof(View);
        /// <summary>
        /// 新建和打开文档时创建的视图类型
        /// </summary>
        public Type ViewType
        {
            get { return _ViewType; }
            set { _ViewType = value; }
        }

        private string _FileFilter = Resources.ViewManager_AllFile + "|*.*";
        /// <summary>
        /// 打开和保存对话框的文件过滤器
        /// </summary>
        public string FileFilter
        {
            get { return _FileFilter; }
            set { _FileFilter = value; }
        }

        #region 视图
        private List<View> _Views = new List<View>();
        /// <summary>
        /// 管理的视图
        /// </summary>
        public ReadOnlyCollection<View> Views
        {
            // Wraps the live list, so the collection follows later adds and removes, and callers
            // cannot change it through this property.
            get { return new ReadOnlyCollection<View>(_Views); }
        }

        /// <summary>
        /// 当前文档的视图，没有文档时为null
        /// </summary>
        public View ActiveView
        {
            get { return GetView(this.ActiveDocument); }
        }

        /// <summary>
        /// Returns the first View among the host's direct children; null when the content is not a
        /// Control or holds no View.
        /// </summary>
        private static View GetView(IDockContent content)
        {
            Control host = content as Control;
            if (host != null)
            {
                foreach (Control control in host.Controls)
                {
                    View view = control as View;
                    if (view != null)
                    {
                        return view;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Puts the view in a new document window on top of the others. Closing the window asks
        /// whether to save the document, then closes it.
        /// </summary>
        public void AddView(View view)
        {
            DockContent content = new DockContent();
            view.Dock = DockStyle.Fill;
            content.Controls.Add(view);
            // The tab shows the file name, or the default name for a document never saved;
            // SaveDocument renames the tab after each save.
            content.TabText = GetViewName(view);
            content.FormClosing += new FormClosingEventHandler(Content_FormClosing);
            content.FormClosed += new FormClosedEventHandler(Content_FormClosed);
            // Paired with the removal in Content_FormClosed.
            view.PropertyEditingObjectsChanged += new EventHandler(View_PropertyEditingObjectsChanged);
            _Views.Add(view);
            content.Show(this, DockState.Document);
        }

        private static string GetViewName(View view)
        {
            return view.File != null ? view.File.Name : Resources.View_DefaultFileName;
        }

        /// <summary>
        /// 创建ViewType类型的视图
        /// </summary>
        protected virtual View CreateView()
        {
            try
            {
                // ViewType must name a View type with a public parameterless constructor;
                // otherwise the error is shown and null comes back, which callers treat as no
                // view.
                return (View)Activator.CreateInstance(this.ViewType);
            }
            catch (Exception exce)
            {
                MessageBox.Show(Resources.ViewManager_CreateViewError + "\n" + exce.Message, Resources.ViewManager_ClueTo);
                return null;
            }
        }

        private void Content_FormClosing(object sender, FormClosingEventArgs e)
        {
            View view = GetView((IDockContent)sender);
            // Only a view holding a document asks about saving; No falls through and lets the
            // window close unsaved.
            if (view != null && view.Document != null)
            {
                switch (MessageBox.Show(string.Format(Resources.ViewManager_IfToSave, GetViewName(view)), Resources.ViewManager_ClueTo, MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Yes:
                        // A failed or cancelled save keeps the window open so the document is not
                        // lost; a view without a file always gets the file dialog.
                        e.Cancel = !this.SaveDocument(view, view.File == null);
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        private void Content_FormClosed(object sender, FormClosedEventArgs e)
        {
            View view = GetView((IDockContent)sender);
            if (view != null)
            {
                // Removing a new delegate detaches the one added in AddView, since delegates
                // compare by target and method.
                view.PropertyEditingObjectsChanged -= new EventHandler(View_PropertyEditingObjectsChanged);
                _Views.Remove(view);
                // Reached only when closing was not cancelled, after Content_FormClosing has
                // offered the save.
                view.CloseDocument();
            }
        }
        #endregion

        #region 属性编辑
        /// <summary>
        /// 当前视图的属性编辑对象
        /// </summary>
        public object[] PropertyEditingObjects
        {
            get
            {
                View view = this.ActiveView;
                return view != null ? view.PropertyEditingObjects : null;
            }
        }

        public event EventHandler PropertyEditingObjectsChanged;
        protected virtual void OnPropertyEditingObjectsChanged(EventArgs e)
        {
            if (this.PropertyEditingObjectsChanged != null)
            {
                this.PropertyEditingObjectsChanged(this, e);
            }
        }

        /// <summary>
        /// Only the view on top speaks for the property window.
        /// </summary>
        private void View_PropertyEditingObjectsChanged(object sender, EventArgs e)
        {
            // Events from views in background tabs are dropped; OnActiveDocumentChanged raises the
            // event again when one of them comes to the top.
            if (sender == this.ActiveView)
            {
                this.OnPropertyEditingObjectsChanged(e);
            }
        }

        protected override void OnActiveDocumentChanged(EventArgs e)
        {
            base.OnActiveDocumentChanged(e);
            // A change of document changes whose objects the property window should show, so
            // listeners are told on every switch, even when there is no view left.
            this.OnPropertyEditingObjectsChanged(EventArgs.Empty);
        }
        #endregion

        #region 新建、打开和保存
        /// <summary>
        /// 在新视图中新建文档
        /// </summary>
        public View NewDocument()
        {
            View view = this.CreateView();
            if (view == null)
            {
                return null;
            }
            try
            {
                // The document is made before AddView, so a failure disposes the view without ever
                // showing an empty window.
                view.Document = view.NewDocument();
            }
            catch (Exception exce)
            {
                MessageBox.Show(Resources.ViewManager_NewDocError + "\n" + exce.Message, Resources.ViewManager_ClueTo);
                // The view was never added, so no window, list entry or handler is left behind
                // once it is disposed.
                view.Dispose();
                return null;
            }
            this.AddView(view);
            return view;
        }

        /// <summary>
        /// 选择文件，在新视图中打开
        /// </summary>
        public View OpenDocument()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = this.FileFilter;
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return null;
            }
            return this.OpenDocument(dialog.FileName);
        }

        /// <summary>
        /// 在新视图中打开文件
        /// </summary>
        public View OpenDocument(string file_name)
        {
            View view = this.CreateView();
            if (view == null)
            {
                return null;
            }
            try
            {
                view.OpenDocument(file_name);
            }
            catch (Exception exce)
            {
                MessageBox.Show(Resources.ViewManager_OpenDocError + "\n" + exce.Message, Resources.ViewManager_ClueTo);
                view.Dispose();
                return null;
            }
            this.AddView(view);
            return view;
        }

        /// <summary>
        /// 保存当前文档；新文档先选择文件
        /// </summary>
        public bool SaveDocument()
        {
            View view = this.ActiveView;
            return view != null && this.SaveDocument(view, view.File == null);
        }

        /// <summary>
        /// 把当前文档另存为选择的文件
        /// </summary>
        public bool SaveDocumentAs()
        {
            View view = this.ActiveView;
            return view != null && this.SaveDocument(view, true);
        }

        /// <summary>
        /// Saves to the view's file, or to a file the user picks when asked or when there is
        /// none; false when the user cancels or the save fails.
        /// </summary>
        private bool SaveDocument(View view, bool choose)
        {
            // Null for a document never saved; both callers pass choose true in that case, so the
            // dialog supplies a name.
            string file_name = view.File != null ? view.File.FullName : null;
            if (choose)
            {
                SaveFileDialog dialog = new SaveFileDialog();
                dialog.Filter = this.FileFilter;
                // The dialog starts with the current file name, or the default name for a new
                // document.
                dialog.FileName = GetViewName(view);
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                file_name = dialog.FileName;
            }
            try
            {
                view.SaveDocument(file_name);
            }
            catch (Exception exce)
            {
                MessageBox.Show(Resources.ViewManager_SaveDocError + "\n" + exce.Message, Resources.ViewManager_ClueTo);
                return false;
            }
            // Renamed only after a successful save, since a save-as may have changed the file and
            // so its name.
            DockContent content = view.Parent as DockContent;
            if (content != null)
            {
                content.TabText = GetViewName(view);
            }
            return true;
        }
        #endregion

        #region 打印
        /// <summary>
        /// 打印当前视图：选择打印机和页码范围后打印
        /// </summary>
        public void Print()
        {
            this.PrintView(this.ActiveView, false);
        }

        /// <summary>
        /// 打印预览当前视图
        /// </summary>
        public void PrintPreview()
        {
            this.PrintView(this.ActiveView, true);
        }

        private void PrintView(View view, bool preview)
        {
            if (view == null)
            {
                return;
            }
            try
            {
                PrintDocument document = new PrintDocument();
                // The view sets up the printer first, including the FromPage and ToPage used when
                // no page range is chosen.
                view.InitialPrinter(document.PrinterSettings);
                if (!document.PrinterSettings.IsValid)
                {
                    MessageBox.Show(Resources.ViewManager_PrinterInvalid, Resources.ViewManager_ClueTo);
                    return;
                }
                if (!preview)
                {
                    // Only real printing asks for printer and page range; preview uses what
                    // InitialPrinter set.
                    PrintDialog dialog = new PrintDialog();
                    dialog.Document = document;
                    dialog.AllowSomePages = true;
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
                // Page settings are applied after the dialog, so they match the printer the user
                // finally picked.
                document.DefaultPageSettings.PaperSize = FindPaperSize(document.PrinterSettings, view.PageSettings.PaperSize);
                document.DefaultPageSettings.Landscape = view.PageSettings.Landscape;
                document.DefaultPageSettings.Margins = view.PageSettings.Margins;
                // A new PrintDocument is made on every call, so handlers attached here never pile
                // up on one document.
                this.AttachPrintDocument(document, view);
                if (preview)
                {
                    PrintPreviewDialog dialog = new PrintPreviewDialog();
                    dialog.Document = document;
                    dialog.ShowDialog();
                }
                else
                {
                    document.Print();
                }
            }
            catch (Exception exce)
            {
                // Failures in setup or printing are shown in a message instead of propagating to
                // the caller.
                MessageBox.Show(Resources.ViewsManager_PrintError + "\n" + exce.Message, Resources.ViewManager_ClueTo);
            }
        }

        /// <summary>
        /// The printer's own paper of that name, or else of that size (within 1/100 inch); when
        /// the printer has neither, the user is told and the view's size goes to the printer as it
        /// is.
        /// </summary>
        private static System.Drawing.Printing.PaperSize FindPaperSize(PrinterSettings printer, System.Drawing.Printing.PaperSize paperSize)
        {
            foreach (System.Drawing.Printing.PaperSize item in printer.PaperSizes)
            {
                if (item.PaperName == paperSize.PaperName)
                {
                    return item;
                }
            }
            foreach (System.Drawing.Printing.PaperSize item in printer.PaperSizes)
            {
                // Width and Height are in hundredths of an inch, so a view paper of 827 by 1169
                // matches a printer paper of 826 by 1170.
                if (System.Math.Abs(item.Width - paperSize.Width) <= 1 && System.Math.Abs(item.Height - paperSize.Height) <= 1)
                {
                    return item;
                }
            }
            MessageBox.Show(string.Format(Resources.ViewsManager_NotFindPaperSize, paperSize.PaperName, printer.PrinterName), Resources.ViewManager_ClueTo);
            return paperSize;
        }

        /// <summary>
        /// 由打印文档驱动视图的打印：开始时PreparePrint（所选的页码范围），每页PrintPage，结束时PostPrint
        /// </summary>
        /// <remarks>
        /// A page range chosen in the print dialog is printed as chosen; otherwise the pages run
        /// from the printer's FromPage to ToPage, which the view set in InitialPrinter.
        /// Every page is drawn through a DrawGraphics targeted at the printer or the preview (the
        /// document's controller tells which), and the document goes on while the view reports
        /// HasMorePages.
        /// </remarks>
        public void AttachPrintDocument(PrintDocument document, View view)
        {
            // Shared by the three handlers; BeginPrint sets both before the first PrintPage.
            PrintArgs printArgs = null;
            // Page number handed to the view; starting at 3, pages are numbered 3, 4, 5 and so on
            // until the view reports no more.
            int page = 0;
            document.BeginPrint += delegate(object sender, PrintEventArgs e)
            {
                // The preview dialog prints through a preview controller; its own print button,
                // like Print, goes to the printer.
                PrintAction action = document.PrintController.IsPreview ? PrintAction.PrintToPreview : PrintAction.PrintToPrinter;
                PrinterSettings printer = document.PrinterSettings;
                if (printer.PrintRange == PrintRange.SomePages)
                {
                    printArgs = new PrintArgs(printer.FromPage, printer.ToPage, action);
                }
                else
                {
                    printArgs = new PrintArgs(printer.FromPage, printer.ToPage, action);
                }
                // Reset on every BeginPrint, so printing the same document again from the preview
                // dialog numbers pages from the start again.
                page = printArgs.StartPage;
                view.PreparePrint(printArgs);
            };
            document.PrintPage += delegate(object sender, PrintPageEventArgs e)
            {
                // The post-increment gives this page the current number and leaves the next number
                // for the following page.
                DrawGraphics graphics = new DrawGraphics(e.Graphics, e.PageBounds, page++);
                graphics.DrawTarget = printArgs.PrintAction == PrintAction.PrintToPreview ? DrawTarget.PrintPreview : DrawTarget.Print;
                PrintPageArgs pageArgs = new PrintPageArgs(graphics, e.PageSettings);
                view.PrintPage(pageArgs);
                e.HasMorePages = pageArgs.HasMorePages;
            };
            document.EndPrint += delegate(object sender, PrintEventArgs e)
            {
                view.PostPrint(printArgs);
            };
        }
        #endregion
    }
}
