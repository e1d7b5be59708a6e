/*
 * Shows a data source's BindingSource in an editable grid and lets the user reload it, filter it,
 * print it, and add or remove rows and columns. RefreshDataSource is the central resync step. It
 * commits any pending edit, rebinds the grid, restores the lock button from IsRowLocked and
 * reapplies column settings from ItemsInfo; the Shown, refresh and column handlers all end by
 * calling it. The inherited DataSource is the shared state: IsRowLocked and RowLockedIndex drive
 * row colouring in RowPrePaint, and InnerProcessing pauses row-header numbering. Handlers show
 * caught exception messages in a message box instead of letting them propagate. NotifyBeginPrint
 * and NotifyEndPrint switch the print-sensitive toolbar items off and on around printing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Fennerel.Forms.Views
{
    /// <summary>
    /// Panel derived from DataSourceToolWindow that hands its grid to the base class through the
    /// DataGridView override and inherits DataSource, CommitEdit, UpdateColumns and the print
    /// notifications.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class DataSourceEditPanel : DataSourceToolWindow
    {
        /// <summary>
        /// These dialog instances live as long as the panel and keep their state between openings.
        /// </summary>
        Fennerel.Data.DataSourceSchemeForm dataSourceSchemeForm = new Fennerel.Data.DataSourceSchemeForm();
        /// <summary>
        /// Used by the screening button, which sets its DataSource on each click, so it may be
        /// handed null when no source is assigned.
        /// </summary>
        Fennerel.Data.DataSourceOptionForm dsAdvancedOption = new Fennerel.Data.DataSourceOptionForm();

        /// <summary>
        /// The grid stays unbound after construction and is first bound when Shown calls
        /// RefreshDataSource.
        /// </summary>
        public DataSourceEditPanel()
        {
            try
            {
                // InitializeComponent creates dataGridViewDataEdit, so the RowPrePaint wiring
                // below must follow it.
                InitializeComponent();
                // RowPrePaint is attached here rather than in InitializeComponent.
                this.dataGridViewDataEdit.RowPrePaint += new DataGridViewRowPrePaintEventHandler(dataGridViewDataEdit_RowPrePaint);
            }
            catch (System.Exception ex)
            {
                // Construction errors are shown instead of rethrown, so the panel can exist with
                // only part of its setup done.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Colours are reassigned on every paint. Toggling the lock therefore needs only a repaint:
        /// the locked row turns green, every other row gray, and with no lock all rows go back to
        /// the grid default.
        /// </summary>
        void dataGridViewDataEdit_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            try
            {
                // With no data source the row's colour is not touched, so it keeps whatever an
                // earlier paint assigned.
                if (this.DataSource != null)
                {
                    if (this.DataSource.IsRowLocked)
                    {
                        // Example: with RowLockedIndex 2, row 2 paints MediumSeaGreen while rows
                        // 0, 1, 3 and onward paint LightGray.
                        if (e.RowIndex == this.DataSource.RowLockedIndex)
                        {
                            this.dataGridViewDataEdit.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.MediumSeaGreen;
                        }
                        else
                        {
                            this.dataGridViewDataEdit.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.LightGray;

                        }
                    }
                    else
                    {
                        this.dataGridViewDataEdit.Rows[e.RowIndex].DefaultCellStyle.BackColor = this.dataGridViewDataEdit.DefaultCellStyle.BackColor;
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// The base class reaches this panel's grid through this property.
        /// </summary>
        protected override System.Windows.Forms.DataGridView DataGridView
        {
            get { return this.dataGridViewDataEdit; }
        }

        /// <summary>
        /// Does nothing when no data source is assigned, which is also the case after Dispose has
        /// cleared it. Unlike the other handlers it has no try/catch, so its callers' handlers show
        /// any exception it raises.
        /// </summary>
        public override void RefreshDataSource()
        {
            if (this.DataSource != null)
            {
                // A pending cell edit is committed before rebinding so the typed value is kept.
                this.CommitEdit(this.dataGridViewDataEdit);
                // SuspendLayout and ResumeLayout must stay paired. Layout resumes only at the end
                // of this block.
                this.SuspendLayout();//此处加速效果显著			
                // The tab caption follows the data source's Name, so a renamed source shows its
                // new name after the next refresh.
                TabText = this.DataSource.Name;
                // Clearing DataSource first makes the grid rebind even when the same BindingSource
                // object is assigned again. Assigning the same object alone would not rebuild the
                // columns.
                this.dataGridViewDataEdit.DataSource = null;
                this.dataGridViewDataEdit.DataSource = this.DataSource.BindingSource;
                // Keeps the toolbar button's checked state in step with IsRowLocked, which the
                // lock handler otherwise sets alongside the button.
                toolStripButtonRowLocked.Checked = this.DataSource.IsRowLocked;
                // Columns are adjusted after binding, because binding regenerates them.
                UpdateColumns(this.dataGridViewDataEdit, this.DataSource.ItemsInfo);
                // Sizes the header column to the widest header text, which the RowsAdded handler
                // fills with row numbers. Example: with 1000 rows the widest header is "1000", so
                // the column is made wide enough for four digits.
                this.dataGridViewDataEdit.AutoResizeRowHeadersWidth(DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders);
                this.ResumeLayout();//加速效果显著	
            }
        }

        /// <summary>
        /// After confirmation, reopens the source with its own ConnectionString, refills it and
        /// assigns the BindingSource to the grid. It does not call RefreshDataSource, so columns
        /// are not reconfigured from ItemsInfo.
        /// </summary>
        private void buttonUpdateDataSource_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.DataSource != null)
                {
                    if (System.Windows.Forms.MessageBox.Show(Fennerel.Forms.Properties.Resources.DataSourceEditForm_CertainUpdateDataSource, Fennerel.Forms.Properties.Resources.DataSourceEditForm_CertainUpdate, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Open must come before Fill, because Fill reloads rows through the
                        // connection that Open sets up.
                        this.DataSource.Open(this.DataSource.ConnectionString);
                        this.DataSource.Fill();
                        this.dataGridViewDataEdit.DataSource = this.DataSource.BindingSource;
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Checks for a data source and ends the edit on the grid and the BindingSource after
        /// deleting. It does not commit a pending cell edit beforehand.
        /// </summary>
        private void buttonRemoveRow_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.DataSource != null)
                {
                    // All selected rows are deleted and then committed through the grid and the
                    // BindingSource.
                    this.dataGridViewDataEdit.DeleteRows(this.dataGridViewDataEdit.SelectedRows);
                    this.dataGridViewDataEdit.EndEdit();
                    this.DataSource.BindingSource.EndEdit();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void dataGridViewDataEdit_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            // Because this handler exists, the grid does not show its own error dialog and only
            // the exception message appears.
            System.Windows.Forms.MessageBox.Show(e.Exception.Message);
        }

        /// <summary>
        /// Chooses by TypeName. The listed types reload without prompting. "Handwork" does nothing
        /// beyond committing the edit. Any other type asks for confirmation and then goes through
        /// the scheme dialog.
        /// </summary>
        private void toolStripButtonRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.DataSource != null)
                {
                    // The pending edit is committed before the source is refilled, so the typed
                    // value reaches the BindingSource first.
                    this.CommitEdit(this.dataGridViewDataEdit);
                    // For these type names the source is reloaded directly, with no confirmation
                    // and no scheme dialog.
                    if (this.DataSource.TypeName == "TaobaoSoldItemDetail"
                        || this.DataSource.TypeName == "TaobaoSaleItems"
                        || this.DataSource.TypeName == "TaobaoSoldItems"
                        || this.DataSource.TypeName == "TaobaoShop"
                        || this.DataSource.TypeName == "TaobaoUser"
                        || this.DataSource.TypeName == "TaobaoLogisticsOrders"
                        || this.DataSource.TypeName == "TaobaoSoldItemStatistics"
                        || this.DataSource.TypeName == "TaobaoProductsDetail"
                        || this.DataSource.TypeName == "TaobaoSender")
                    {
                        // Reopens with the stored connection string and refills. RefreshDataSource
                        // then rebinds and reapplies the column layout.
                        this.DataSource.Open(this.DataSource.ConnectionString);
                        this.DataSource.Fill();
                        this.dataGridViewDataEdit.DataSource = this.DataSource.BindingSource;
                        RefreshDataSource();
                    }
                    else
                        if (this.DataSource.TypeName == "Handwork") ;
                        else if (System.Windows.Forms.MessageBox.Show(Fennerel.Forms.Properties.Resources.DataSourceEditForm_CertainUpdateDataSource, Fennerel.Forms.Properties.Resources.DataSourceEditForm_CertainUpdate, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {

                            // The connection is opened before the scheme dialog receives the data
                            // source.
                            this.DataSource.Open(this.DataSource.ConnectionString);
                            dataSourceSchemeForm.DataSource = this.DataSource;
                            // The scheme form is one reused instance, so its DataSource and
                            // SQLMode are set again on every use.
                            dataSourceSchemeForm.SQLMode = "From";
                            // Fill runs only when the dialog returns OK. On cancel the previously
                            // loaded rows stay, although Open has already run.
                            if (dataSourceSchemeForm.ShowDialog() == DialogResult.OK)
                            {
                                this.DataSource.Fill();
                                this.dataGridViewDataEdit.DataSource = this.DataSource.BindingSource;
                            }
                            // The grid is resynchronised even when the scheme dialog is cancelled.
                            RefreshDataSource();
                        }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Needs a data source, an OK from the dialog and a non-empty column name. If any of these
        /// is missing the handler ends without a message.
        /// </summary>
        private void toolStripButtonInsertColumn_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.DataSource != null)
                {
                    this.CommitEdit(this.dataGridViewDataEdit);
                    // A new AddColumnForm is created on each click, unlike the scheme and option
                    // forms, which are reused.
                    AddColumnForm colForm = new AddColumnForm();
                    if (colForm.ShowDialog() == DialogResult.OK)
                    {
                        if (!string.IsNullOrEmpty(colForm.ColunmName))
                        {
                            // Columns can be added or removed only when the BindingSource wraps a
                            // DataTable. Otherwise the action does nothing.
                            System.Data.DataTable dataTable = this.DataSource.BindingSource.DataSource as System.Data.DataTable;
                            if (dataTable != null)
                            {
                                // Adding a name that already exists throws. The catch below shows
                                // the message and leaves the table unchanged.
                                dataTable.Columns.Add(colForm.ColunmName);
                                // ItemsInfo is rebuilt after every schema change so it matches the
                                // table's columns.
                                this.DataSource.UpdateItemsInfo();
                                // Mono's grid does not regenerate its columns on a schema change.
                                this.RefreshDataSource();
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void toolStripButtonRemoveColumn_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.DataSource != null)
                {
                    this.CommitEdit(this.dataGridViewDataEdit);
                    System.Data.DataTable dataTable = this.DataSource.BindingSource.DataSource as System.Data.DataTable;
                    // Nothing happens without a DataTable behind the BindingSource or without a
                    // current cell, for example when the grid has no rows.
                    if (dataTable != null)
                        if (this.dataGridViewDataEdit.CurrentCell != null)
                        {
                            // The column is removed by the grid column's DataPropertyName, which
                            // is the bound DataTable column name, not the header text.
                            dataTable.Columns.Remove(this.dataGridViewDataEdit.Columns[this.dataGridViewDataEdit.CurrentCell.ColumnIndex].DataPropertyName);
                            // UpdateItemsInfo must run after the removal and before
                            // RefreshDataSource, because RefreshDataSource passes ItemsInfo to
                            // UpdateColumns. A stale ItemsInfo would still describe the removed
                            // column.
                            this.DataSource.UpdateItemsInfo();
                            this.RefreshDataSource();
                        }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Appends one item through the BindingSource. Example: with 10 rows, AddNew adds an 11th
        /// at index 10, and RowsAdded labels it "11" unless InnerProcessing is set.
        /// </summary>
        private void toolStripButtonInsertRow_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.DataSource != null)
                {
                    this.CommitEdit(this.dataGridViewDataEdit);
                    // The new row is ended on both the grid and the BindingSource so it is
                    // committed rather than left pending.
                    this.DataSource.BindingSource.AddNew();
                    this.dataGridViewDataEdit.EndEdit();
                    this.DataSource.BindingSource.EndEdit();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Deletes the selected rows after committing the edit. Unlike buttonRemoveRow_Click, it
        /// neither checks DataSource nor ends the edit on the grid and the BindingSource
        /// afterwards.
        /// </summary>
        private void toolStripButtonRemoveRow_Click(object sender, EventArgs e)
        {
            try
            {
                this.CommitEdit(this.dataGridViewDataEdit);
                // This handler commits the current edit before deleting the selected rows.
                this.dataGridViewDataEdit.DeleteRows(this.dataGridViewDataEdit.SelectedRows);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void toolStripButtonScreening_Click(object sender, EventArgs e)
        {
            try
            {
                // The commit runs first, so the edited value is already in the BindingSource when
                // the option form receives the data source.
                this.CommitEdit(this.dataGridViewDataEdit);
                // The option form is one reused instance, so it is handed the current data source
                // on every click.
                dsAdvancedOption.DataSource = this.DataSource;
                // The dialog opens even when DataSource is null. UpdateColumns then runs only if a
                // source exists.
                if (dsAdvancedOption.ShowDialog() == DialogResult.OK)
                {
                    if (this.DataSource != null)
                    {
                        // After filtering only the column layout is reapplied. The data is not
                        // refilled.
                        UpdateColumns(this.dataGridViewDataEdit, this.DataSource.ItemsInfo);
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }


        /// <summary>
        /// After the commit, raises the inherited print-preview notification and passes the click's
        /// EventArgs through.
        /// </summary>
        private void printPreviewToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The current edit is committed so the printed data includes the value being
                // typed.
                this.CommitEdit(this.dataGridViewDataEdit);
                OnPrintPreviewChicked(e);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same sequence as the preview button, except that it raises the print notification.
        /// </summary>
        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.CommitEdit(this.dataGridViewDataEdit);
                OnPrintChicked(e);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The context-menu print entries raise the event without committing the current
                // edit first.
                OnPrintChicked(e);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Preview counterpart of printToolStripMenuItem_Click. It also raises the event without
        /// committing the current edit.
        /// </summary>
        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                OnPrintPreviewChicked(e);
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Flips Selected on each data row. Because the grid uses FullRowSelect, this inverts the
        /// row selection. Example: with rows 0 and 2 of four selected, rows 1 and 3 end up
        /// selected.
        /// </summary>
        private void reversedSelectRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in this.dataGridViewDataEdit.Rows)
                {
                    // The grid's new-row placeholder is skipped so inversion never selects it.
                    if (!row.IsNewRow)
                    {
                        if (row.Selected)
                            row.Selected = false;
                        else
                            row.Selected = true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// RefreshDataSource has no handler of its own, so exceptions it raises during the first
        /// bind are caught and shown here.
        /// </summary>
        private void DataSourceEditPanel_Shown(object sender, EventArgs e)
        {
            try
            {
                // The grid is bound when the panel is first shown.
                this.RefreshDataSource();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Works with the RowsRemoved handler to keep each row header equal to its one-based
        /// position. RefreshDataSource then sizes the header column to fit these labels.
        /// </summary>
        private void dataGridViewDataEdit_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            try
            {
                // While InnerProcessing is set, row headers are left as they are.
                if (this.DataSource.InnerProcessing)
                    return;

                // Headers are one-based and only the added block is labelled. Example: RowIndex 5
                // and RowCount 3 label indices 5, 6 and 7 as "6", "7" and "8".
                for (int i = e.RowIndex; i <= e.RowIndex + e.RowCount - 1; i++)
                {
                    this.dataGridViewDataEdit.Rows[i].HeaderCell.Value = (i + 1).ToString();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Runs after the rows are gone, so Rows.Count already excludes them. Example: removing the
        /// last of 5 rows gives RowIndex 4 and Count 4, so the loop is empty and nothing is
        /// relabelled.
        /// </summary>
        private void dataGridViewDataEdit_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            try
            {
                // Mono's grid clears its rows when it is disposed, after Dispose has dropped the
                // data source.
                if (this.DataSource == null || this.DataSource.InnerProcessing)
                    return;
                // Removing rows shifts every later row up, so every header from the removed index
                // to the end is renumbered, not just RowCount of them. Example: with 10 rows,
                // removing index 3 leaves 9, and indices 3..8 are relabelled "4".."9".
                for (int i = e.RowIndex; i <= this.dataGridViewDataEdit.Rows.Count - 1; i++)
                {
                    this.dataGridViewDataEdit.Rows[i].HeaderCell.Value = (i + 1).ToString();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Keeps the grid on whatever BindingSource the data source currently returns. Unlike
        /// RefreshDataSource, it does not call UpdateColumns or resize the headers.
        /// </summary>
        private void dataGridViewDataEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (this.DataSource != null)
                {
                    // The grid is rebound to the current BindingSource on every key press.
                    this.dataGridViewDataEdit.DataSource = this.DataSource.BindingSource;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same rebinding as the KeyDown handler, triggered by a mouse press on the grid.
        /// </summary>
        private void dataGridViewDataEdit_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            try
            {
                if (this.DataSource != null)
                {
                    // The grid is rebound to the current BindingSource on every mouse press.
                    this.dataGridViewDataEdit.DataSource = this.DataSource.BindingSource;
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Wired to Load in InitializeComponent but empty. The first bind happens in the Shown
        /// handler.
        /// </summary>
        private void DataSourceEditPanel_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Toggles IsRowLocked and keeps the button's checked state matching it. RowLockedIndex is
        /// set only when locking, so unlocking leaves the old index in place. RowPrePaint ignores
        /// that index while IsRowLocked is false.
        /// </summary>
        private void toolStripButtonRowLocked_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.DataSource != null)
                {
                    if (this.DataSource.IsRowLocked)
                    {
                        this.DataSource.IsRowLocked = false;
                        toolStripButtonRowLocked.Checked = false;
                    }
                    else
                    {
                        // Example: with the cursor on the fourth row, Position is 3. Locking
                        // stores 3, and the repaint colours grid row 3 green and every other row
                        // gray.
                        this.DataSource.IsRowLocked = true;
                        toolStripButtonRowLocked.Checked = true;
                        // The locked index comes from BindingSource.Position but RowPrePaint
                        // compares it with the grid's RowIndex, so the lock colour lands on the
                        // right row only while both share the same order.
                        this.DataSource.RowLockedIndex = this.DataSource.BindingSource.Position;
                    }
                    // Repainting makes RowPrePaint recolour every visible row for the new lock
                    // state.
                    this.dataGridViewDataEdit.Refresh();
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, which InitializeComponent creates with this
            // container, so that menu is disposed here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The data source reference is cleared on every Dispose call, whatever the disposing
            // flag.
            this.DataSource = null;
            // base.Dispose runs after DataSource is cleared, so handlers reached during teardown
            // see null. RowPrePaint, RefreshDataSource and RowsRemoved treat null as nothing to
            // do.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSourceEditPanel));
            this.dataGridViewDataEdit = new DataGridView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.reversedSelectRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDataSource = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonRefresh = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonScreening = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRowLocked = new System.Windows.Forms.ToolStripButton();
            this.printPreviewToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonInsertColumn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRemoveColumn = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonInsertRow = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonRemoveRow = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDataEdit)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.toolStripDataSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridViewDataEdit
            // 
            this.dataGridViewDataEdit.AllowUserToAddRows = false;
            this.dataGridViewDataEdit.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewDataEdit.ContextMenuStrip = this.contextMenuStrip;
            resources.ApplyResources(this.dataGridViewDataEdit, "dataGridViewDataEdit");
            this.dataGridViewDataEdit.Name = "dataGridViewDataEdit";
            this.dataGridViewDataEdit.RowTemplate.Height = 23;
            this.dataGridViewDataEdit.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewDataEdit.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewDataEdit_DataError);
            this.dataGridViewDataEdit.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewDataEdit_RowsAdded);
            this.dataGridViewDataEdit.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridViewDataEdit_RowsRemoved);
            this.dataGridViewDataEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewDataEdit_KeyDown);
            this.dataGridViewDataEdit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewDataEdit_MouseDown);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printToolStripMenuItem,
            this.printPreviewToolStripMenuItem,
            this.toolStripMenuItem1,
            this.reversedSelectRToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            resources.ApplyResources(this.contextMenuStrip, "contextMenuStrip");
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            resources.ApplyResources(this.printToolStripMenuItem, "printToolStripMenuItem");
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            resources.ApplyResources(this.printPreviewToolStripMenuItem, "printPreviewToolStripMenuItem");
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // reversedSelectRToolStripMenuItem
            // 
            this.reversedSelectRToolStripMenuItem.Name = "reversedSelectRToolStripMenuItem";
            resources.ApplyResources(this.reversedSelectRToolStripMenuItem, "reversedSelectRToolStripMenuItem");
            this.reversedSelectRToolStripMenuItem.Click += new System.EventHandler(this.reversedSelectRToolStripMenuItem_Click);
            // 
            // toolStripDataSource
            // 
            this.toolStripDataSource.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonRefresh,
            this.toolStripButtonScreening,
            this.toolStripButtonRowLocked,
            this.printPreviewToolStripButton,
            this.printToolStripButton,
            this.toolStripSeparator1,
            this.toolStripButtonInsertColumn,
            this.toolStripButtonRemoveColumn,
            this.toolStripButtonInsertRow,
            this.toolStripButtonRemoveRow});
            resources.ApplyResources(this.toolStripDataSource, "toolStripDataSource");
            this.toolStripDataSource.Name = "toolStripDataSource";
            // 
            // toolStripButtonRefresh
            // 
            this.toolStripButtonRefresh.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonRefresh, "toolStripButtonRefresh");
            this.toolStripButtonRefresh.Name = "toolStripButtonRefresh";
            this.toolStripButtonRefresh.Click += new System.EventHandler(this.toolStripButtonRefresh_Click);
            // 
            // toolStripButtonScreening
            // 
            this.toolStripButtonScreening.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonScreening, "toolStripButtonScreening");
            this.toolStripButtonScreening.Name = "toolStripButtonScreening";
            this.toolStripButtonScreening.Click += new System.EventHandler(this.toolStripButtonScreening_Click);
            // 
            // toolStripButtonRowLocked
            // 
            this.toolStripButtonRowLocked.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonRowLocked, "toolStripButtonRowLocked");
            this.toolStripButtonRowLocked.Name = "toolStripButtonRowLocked";
            this.toolStripButtonRowLocked.Click += new System.EventHandler(this.toolStripButtonRowLocked_Click);
            // 
            // printPreviewToolStripButton
            // 
            this.printPreviewToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printPreviewToolStripButton.DoubleClickEnabled = true;
            resources.ApplyResources(this.printPreviewToolStripButton, "printPreviewToolStripButton");
            this.printPreviewToolStripButton.Name = "printPreviewToolStripButton";
            this.printPreviewToolStripButton.Click += new System.EventHandler(this.printPreviewToolStripButton_Click);
            // 
            // printToolStripButton
            // 
            this.printToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.printToolStripButton.DoubleClickEnabled = true;
            resources.ApplyResources(this.printToolStripButton, "printToolStripButton");
            this.printToolStripButton.Name = "printToolStripButton";
            this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // toolStripButtonInsertColumn
            // 
            this.toolStripButtonInsertColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonInsertColumn, "toolStripButtonInsertColumn");
            this.toolStripButtonInsertColumn.Name = "toolStripButtonInsertColumn";
            this.toolStripButtonInsertColumn.Click += new System.EventHandler(this.toolStripButtonInsertColumn_Click);
            // 
            // toolStripButtonRemoveColumn
            // 
            this.toolStripButtonRemoveColumn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonRemoveColumn, "toolStripButtonRemoveColumn");
            this.toolStripButtonRemoveColumn.Name = "toolStripButtonRemoveColumn";
            this.toolStripButtonRemoveColumn.Click += new System.EventHandler(this.toolStripButtonRemoveColumn_Click);
            // 
            // toolStripButtonInsertRow
            // 
            this.toolStripButtonInsertRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonInsertRow, "toolStripButtonInsertRow");
            this.toolStripButtonInsertRow.Name = "toolStripButtonInsertRow";
            this.toolStripButtonInsertRow.Click += new System.EventHandler(this.toolStripButtonInsertRow_Click);
            // 
            // toolStripButtonRemoveRow
            // 
            this.toolStripButtonRemoveRow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButtonRemoveRow, "toolStripButtonRemoveRow");
            this.toolStripButtonRemoveRow.Name = "toolStripButtonRemoveRow";
            this.toolStripButtonRemoveRow.Click += new System.EventHandler(this.toolStripButtonRemoveRow_Click);
            // 
            // DataSourceEditPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewDataEdit);
            this.Controls.Add(this.toolStripDataSource);
            this.HideOnClose = true;
            this.Name = "DataSourceEditPanel";
            this.Load += new System.EventHandler(this.DataSourceEditPanel_Load);
            this.Shown += new System.EventHandler(this.DataSourceEditPanel_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewDataEdit)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.toolStripDataSource.ResumeLayout(false);
            this.toolStripDataSource.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Container for the non-control components that InitializeComponent creates, here the
        /// context menu. Dispose disposes it.
        /// </summary>
        System.ComponentModel.IContainer components;
        /// <summary>
        /// The single grid that every handler works on. The DataGridView override exposes it to the
        /// base class.
        /// </summary>
        private DataGridView dataGridViewDataEdit;
        private System.Windows.Forms.ToolStrip toolStripDataSource;
        private System.Windows.Forms.ToolStripButton toolStripButtonRefresh;
        private System.Windows.Forms.ToolStripButton toolStripButtonScreening;
        private System.Windows.Forms.ToolStripButton printPreviewToolStripButton;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolStripButtonInsertColumn;
        private System.Windows.Forms.ToolStripButton toolStripButtonRemoveColumn;
        private System.Windows.Forms.ToolStripButton toolStripButtonInsertRow;
        private System.Windows.Forms.ToolStripButton toolStripButtonRemoveRow;
        /// <summary>
        /// Attached to the grid as its ContextMenuStrip. It holds the print, preview and
        /// invert-selection entries.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem reversedSelectRToolStripMenuItem;
        /// <summary>
        /// Its Checked state mirrors DataSource.IsRowLocked. It is left enabled while printing,
        /// unlike the other toolbar buttons.
        /// </summary>
        private System.Windows.Forms.ToolStripButton toolStripButtonRowLocked;
        #endregion



        /// <summary>
        /// Buttons that reload, filter, print or change the table's shape are disabled while
        /// printing. The row-lock button stays enabled. NotifyEndPrint must re-enable exactly this
        /// set.
        /// </summary>
        public override void NotifyBeginPrint()
        {
            // Refresh and screening are disabled, because both can reload or reshape the data
            // while it is printing.
            this.toolStripButtonRefresh.Enabled = false;
            this.toolStripButtonScreening.Enabled = false;

            this.printPreviewToolStripButton.Enabled = false;
            this.printToolStripButton.Enabled = false;
            // The context-menu print entries are disabled as well, since they raise the print
            // events directly and would otherwise bypass the disabled toolbar buttons.
            this.printToolStripMenuItem.Enabled = false;
            this.printPreviewToolStripMenuItem.Enabled = false;

            // With these off, the toolbar offers no way to add or remove rows or columns until
            // NotifyEndPrint runs.
            this.toolStripButtonInsertRow.Enabled = false;
            this.toolStripButtonRemoveRow.Enabled = false;
            this.toolStripButtonInsertColumn.Enabled = false;
            this.toolStripButtonRemoveColumn.Enabled = false;
        }

        /// <summary>
        /// This re-enables exactly the items that NotifyBeginPrint disabled.
        /// </summary>
        public override void NotifyEndPrint()
        {
            // The order here mirrors NotifyBeginPrint item for item, which makes it easy to check
            // that both methods cover the same set.
            this.toolStripButtonRefresh.Enabled = true;
            this.toolStripButtonScreening.Enabled = true;

            this.printPreviewToolStripButton.Enabled = true;
            this.printToolStripButton.Enabled = true;
            this.printToolStripMenuItem.Enabled = true;
            this.printPreviewToolStripMenuItem.Enabled = true;

            this.toolStripButtonInsertRow.Enabled = true;
            this.toolStripButtonRemoveRow.Enabled = true;
            this.toolStripButtonInsertColumn.Enabled = true;
            this.toolStripButtonRemoveColumn.Enabled = true;
        }
    }
}
