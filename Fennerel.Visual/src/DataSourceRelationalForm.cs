using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Fennerel.Data;
using Fennerel.Visual.Properties;

namespace Fennerel.Visual
{
    /// <summary>
    /// 设置绘图容器的主数据源及数据源之间的父子关联（左数据源.列 = 右数据源.列）的对话框。
    /// </summary>
    public class DataSourceRelationalForm : Form
    {
        private ComboBox comboMain = new ComboBox();
        private ComboBox comboLeft = new ComboBox();
        private ComboBox comboLeftItem = new ComboBox();
        private ComboBox comboRight = new ComboBox();
        private ComboBox comboRightItem = new ComboBox();
        private ListBox listJoins = new ListBox();
        private List<JoinItem> joinItems = new List<JoinItem>();

        public DataSourceRelationalForm()
        {
            Label labelMain = new Label();
            Button buttonAdd = new Button();
            Button buttonRemove = new Button();
            Button buttonOK = new Button();
            Button buttonCancel = new Button();
            labelMain.Text = Resources.VisualContainer_MainDataSource_DisplayName;
            labelMain.SetBounds(8, 11, 110, 20);
            this.comboMain.SetBounds(120, 8, 296, 21);
            this.comboLeft.SetBounds(8, 40, 100, 21);
            this.comboLeftItem.SetBounds(112, 40, 100, 21);
            this.comboRight.SetBounds(216, 40, 100, 21);
            this.comboRightItem.SetBounds(320, 40, 96, 21);
            foreach (ComboBox combo in new ComboBox[] { this.comboMain, this.comboLeft, this.comboLeftItem, this.comboRight, this.comboRightItem })
            {
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            // The three source lists are filled once, when the form is built; sources added to the
            // main container later do not appear.
            foreach (DataSource ds in DataSourceContainer.MainContainer.DataSources)
            {
                this.comboMain.Items.Add(ds.Name);
                this.comboLeft.Items.Add(ds.Name);
                this.comboRight.Items.Add(ds.Name);
            }
            // Choosing a source refills its column list, which also drops any column picked
            // before.
            this.comboLeft.SelectedIndexChanged += delegate { FillItems(this.comboLeft, this.comboLeftItem); };
            this.comboRight.SelectedIndexChanged += delegate { FillItems(this.comboRight, this.comboRightItem); };
            buttonAdd.Text = "+";
            buttonAdd.SetBounds(420, 39, 24, 23);
            buttonAdd.Click += new EventHandler(this.buttonAdd_Click);
            this.listJoins.SetBounds(8, 68, 408, 95);
            buttonRemove.Text = "-";
            buttonRemove.SetBounds(420, 68, 24, 23);
            buttonRemove.Click += new EventHandler(this.buttonRemove_Click);
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.SetBounds(288, 172, 75, 23);
            buttonCancel.Text = "Cancel";
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.SetBounds(369, 172, 75, 23);
            this.Controls.AddRange(new Control[] { labelMain, this.comboMain, this.comboLeft, this.comboLeftItem, this.comboRight, this.comboRightItem, buttonAdd, this.listJoins, buttonRemove, buttonOK, buttonCancel });
            this.AcceptButton = buttonOK;
            this.CancelButton = buttonCancel;
            this.ClientSize = new Size(452, 203);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.Text = Resources.VisualContainer_JoinItems_DisplayName;
        }

        private static void FillItems(ComboBox source, ComboBox items)
        {
            items.Items.Clear();
            DataSource ds = DataSourceContainer.MainContainer.DataSources[source.SelectedItem as string];
            // A source the container does not return leaves the column list empty.
            if (ds != null)
            {
                foreach (DataSourceItemInfo info in ds.ItemsInfo)
                {
                    items.Items.Add(info.Name);
                }
            }
        }

        /// <summary>
        /// 获取或设置主数据源的名称。
        /// </summary>
        public string MainDataSource
        {
            // Null when nothing is chosen.
            get { return this.comboMain.SelectedItem as string; }
            set { this.comboMain.SelectedItem = value; }
        }

        /// <summary>
        /// 获取或设置父子关联。
        /// </summary>
        public IList<JoinItem> JoinItems
        {
            get
            {
                // Returns the live list, so changes made through it skip the checks in
                // buttonAdd_Click and do not show in listJoins.
                return this.joinItems;
            }
            set
            {
                // Copies the given items, so later changes to the caller's list leave the form
                // alone; value must not be null.
                this.joinItems = new List<JoinItem>(value);
                this.listJoins.Items.Clear();
                foreach (JoinItem item in this.joinItems)
                {
                    this.listJoins.Items.Add(item);
                }
            }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            string message = null;
            JoinItem item = new JoinItem(this.comboLeft.SelectedItem as string, this.comboLeftItem.SelectedItem as string, this.comboRight.SelectedItem as string, this.comboRightItem.SelectedItem as string);
            // Checks run in order and only the first failure is shown; the item is added only when
            // every check passes.
            if (string.IsNullOrEmpty(item.LeftName))
            {
                message = Resources.DataSourceRelationalForm_LeftDataSourceNotEmpty;
            }
            else if (string.IsNullOrEmpty(item.LeftItemName))
            {
                message = Resources.DataSourceRelationalForm_LeftDataSourceItemNotEmpty;
            }
            else if (string.IsNullOrEmpty(item.RightName))
            {
                message = Resources.DataSourceRelationalForm_RightDataSourceNotEmpty;
            }
            else if (string.IsNullOrEmpty(item.RightItemName))
            {
                message = Resources.DataSourceRelationalForm_RightDataSourceItemNotEmpty;
            }
            else if (item.LeftName == item.RightName)
            {
                // A source cannot be joined to itself.
                message = Resources.DataSourceRelationalForm_DataSourceNotSame;
            }
            else
            {
                // A join between the same two sources, either way round, is added once.
                foreach (JoinItem join in this.joinItems)
                {
                    // Columns are not compared, so a join A.x = B.y also blocks B.z = A.w.
                    if ((join.LeftName == item.LeftName && join.RightName == item.RightName) || (join.LeftName == item.RightName && join.RightName == item.LeftName))
                    {
                        message = Resources.DataSourceRelationalForm_CanNotAddTheRepeat;
                        break;
                    }
                }
            }
            if (message != null)
            {
                MessageBox.Show(this, message);
                return;
            }
            // joinItems and listJoins stay in the same order, so one index names the same join in
            // both; buttonRemove_Click relies on this.
            this.joinItems.Add(item);
            this.listJoins.Items.Add(item);
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            // -1 when nothing is selected, in which case nothing is removed.
            int index = this.listJoins.SelectedIndex;
            if (index >= 0)
            {
                this.joinItems.RemoveAt(index);
                this.listJoins.Items.RemoveAt(index);
            }
        }
    }
}
