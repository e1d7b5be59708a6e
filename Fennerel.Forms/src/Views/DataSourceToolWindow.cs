using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Fennerel.Data;

namespace Fennerel.Forms.Views
{
    /// <summary>
    /// A tool window that edits one data source in a grid and asks its host to print or preview
    /// the data.
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = false)]
    public class DataSourceToolWindow : ToolWindow
    {
        private DataSource _DataSource;
        /// <summary>
        /// The data source the window edits; setting it rebinds the window.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataSource DataSource
        {
            get { return this._DataSource; }
            set
            {
                this._DataSource = value;
                this.RefreshDataSource();
            }
        }

        /// <summary>
        /// The grid showing the data source.
        /// </summary>
        protected virtual System.Windows.Forms.DataGridView DataGridView
        {
            get { return null; }
        }

        /// <summary>
        /// Binds the window to the current data source.
        /// </summary>
        public virtual void RefreshDataSource()
        {
        }

        /// <summary>
        /// Commits the cell being edited and the row it belongs to.
        /// </summary>
        protected void CommitEdit(System.Windows.Forms.DataGridView dataGridView)
        {
            dataGridView.EndEdit();
            BindingSource bindingSource = dataGridView.DataSource as BindingSource;
            if (bindingSource != null)
            {
                bindingSource.EndEdit();
            }
        }

        /// <summary>
        /// Heads each bound column with the display name of its data source item.
        /// </summary>
        protected void UpdateColumns(System.Windows.Forms.DataGridView dataGridView, DataKeyCollection<DataSourceItemInfo> itemsInfo)
        {
            foreach (DataGridViewColumn column in dataGridView.Columns)
            {
                DataSourceItemInfo info = itemsInfo[column.DataPropertyName];
                if (info != null && !string.IsNullOrEmpty(info.DisplayName))
                {
                    column.HeaderText = info.DisplayName;
                }
            }
        }

        /// <summary>
        /// Raised when the user asks to print the data.
        /// </summary>
        public event EventHandler PrintChicked;

        protected virtual void OnPrintChicked(EventArgs e)
        {
            if (this.PrintChicked != null)
            {
                this.PrintChicked(this, e);
            }
        }

        /// <summary>
        /// Raised when the user asks to preview the print of the data.
        /// </summary>
        public event EventHandler PrintPreviewChicked;

        protected virtual void OnPrintPreviewChicked(EventArgs e)
        {
            if (this.PrintPreviewChicked != null)
            {
                this.PrintPreviewChicked(this, e);
            }
        }

        /// <summary>
        /// Told by the host when printing starts, so that the window can stop edits meanwhile.
        /// </summary>
        public virtual void NotifyBeginPrint()
        {
        }

        /// <summary>
        /// Told by the host when printing has ended.
        /// </summary>
        public virtual void NotifyEndPrint()
        {
        }
    }
}
