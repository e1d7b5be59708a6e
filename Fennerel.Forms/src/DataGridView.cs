/*
 * Extends the Windows Forms grid with columns built from metadata, value translation, row editing
 * through the data source, and clipboard copy and paste. SetFormatDataSource builds or reuses one
 * column per DataTable column or list property. It skips those that Fennerel.Comment.CommentCatch
 * marks as hidden, uses combo columns for enums and stores a LiaisonCollection in each column's
 * Tag. OnCellFormatting and OnCellParsing use that Tag to swap stored values and display names in
 * both directions. Row insert and delete go through the bound BindingSource or DataTable, and
 * copies place sorted List<ASCell> or List<ASLine> data on the clipboard, which the paste methods
 * read back by offset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Data;

namespace Fennerel.Forms
{
	/// <summary>
	/// 数据表格类
	/// </summary>
	[Obfuscation(Exclude = true, ApplyToMembers = false)]
	public class DataGridView : System.Windows.Forms.DataGridView
	{
        #region 公开函数-设计器
        /// <summary>
        /// Wrapped in BeginInit/EndInit and SuspendLayout/ResumeLayout so the header style and row
        /// height are applied as one batch without intermediate layout passes.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewHeaderCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridViewHeaderCellStyle
            // 
            dataGridViewHeaderCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewHeaderCellStyle.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewHeaderCellStyle.Font = this.Font;
            dataGridViewHeaderCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewHeaderCellStyle.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            dataGridViewHeaderCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewHeaderCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnHeadersDefaultCellStyle = dataGridViewHeaderCellStyle;
            // 
            // this
            // 
            this.RowTemplate.Height = 23;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region 重载函数
        protected override void OnCellFormatting(System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
			base.OnCellFormatting (e);

			// Only columns whose Tag holds a LiaisonCollection are translated; other columns keep
			// the value the base formatting produced.
			if (e.ColumnIndex >= 0 && this.Columns != null && e.ColumnIndex <= this.Columns.Count &&
				this.Columns[e.ColumnIndex].Tag is Fennerel.Comment.LiaisonCollection)
			{
				// Each entry whose MemberValue equals the cell value replaces it with its
				// DisplayName. The loop does not stop at a match, so later entries are compared
				// with the replaced value. object.Equals also compares boxed types: an int 1 does
				// not match a long 1.
				foreach (Fennerel.Comment.Liaison lise in (Fennerel.Comment.LiaisonCollection)(this.Columns[e.ColumnIndex].Tag))
				{
					if (e.Value != null)
					{
						if (object.Equals(lise.MemberValue, e.Value))
						{
							e.Value = lise.DisplayName;
						}
					}
				}
			}
        }
        protected override void OnCellParsing(System.Windows.Forms.DataGridViewCellParsingEventArgs e)
        {
			base.OnCellParsing (e);

			// The reverse of OnCellFormatting: typed text that equals an entry's DisplayName
			// becomes that entry's MemberValue.
			if (this.Columns[e.ColumnIndex].Tag is Fennerel.Comment.LiaisonCollection)
			{
				foreach (Fennerel.Comment.Liaison lise in (Fennerel.Comment.LiaisonCollection)(this.Columns[e.ColumnIndex].Tag))
				{
					if (e.Value != null)
					{
						if (object.Equals(e.Value, lise.DisplayName))
						{
							e.Value = lise.MemberValue;
							// ParsingApplied tells the grid the value is already converted, so it
							// skips its own parsing into the column's value type.
							e.ParsingApplied = true;
						}
					}
				}
			}
        }
        #endregion

        #region 公开函数
        /// <summary>
        /// 设置数据源
        /// </summary>
        /// <param name="root_value">数据对应的父柄</param>
        /// <param name="property_name">数据对应的属性名称</param>
        /// <param name="data_source">数据源</param>
        public void SetFormatDataSource(object root_value, string property_name, object data_source)
        {
            // Only DataTable and BindingSource sources get columns built here; any other source is
            // just bound at the end.
            if (data_source is DataTable)
            {
                // Columns named in this collection are skipped: a non-null lookup by column name
                // means the column is not shown.
                Fennerel.Comment.LiaisonCollection colls = Fennerel.Comment.CommentCatch.CatchNotDisplayProperty(root_value, property_name);
                foreach (DataColumn dc in ((DataTable)data_source).Columns)
                {
					if (colls[dc.ColumnName] == null)
					{
						System.Windows.Forms.DataGridViewColumn col = null;
						bool has_col = false;
						// An existing grid column is matched by DataPropertyName, so columns added
						// earlier by hand or by a previous call are reused rather than duplicated.
						foreach (System.Windows.Forms.DataGridViewColumn c in this.Columns)
						{
							if (c.DataPropertyName == dc.ColumnName)
							{
								has_col = true;
								col = c;
								break;
							}
						}
						if (dc.DataType.IsEnum)
						{
							System.Windows.Forms.DataGridViewComboBoxColumn column = null;
							// Reusing a combo column also needs the grid column's Name to equal
							// the data column name, since Columns[...] looks up by Name; otherwise
							// a new combo column is added.
							if (has_col && this.Columns[dc.ColumnName] is System.Windows.Forms.DataGridViewComboBoxColumn)
							{
								column = (System.Windows.Forms.DataGridViewComboBoxColumn)col;
							}
							else
							{
								column = new System.Windows.Forms.DataGridViewComboBoxColumn();
								column.Name = dc.ColumnName;
								this.Columns.Add(column);
								column.DataPropertyName = dc.ColumnName;
								column.ValueType = dc.DataType;
								column.HeaderText = dc.ColumnName;
							}

							// Enum columns get their list from CatchEnumName: each cell's stored
							// value is matched against MemberIndex, and the drop-down shows
							// DisplayName.
							Fennerel.Comment.LiaisonCollection lises = Fennerel.Comment.CommentCatch.CatchEnumName(dc.DataType);
							column.DataSource = lises;
							column.ValueMember = "MemberIndex";
							column.DisplayMember = "DisplayName";
                            col = column;
						}
						else
						{
							if (!has_col)
							{
								col = new System.Windows.Forms.DataGridViewTextBoxColumn();
								col.Name = dc.ColumnName;
								this.Columns.Add(col);
								col.DataPropertyName = dc.ColumnName;
								col.ValueType = dc.DataType;
								col.HeaderText = dc.ColumnName;
							}
						}
						// The Tag is set on new and reused columns alike, and it is what
						// OnCellFormatting and OnCellParsing read.
						Fennerel.Comment.LiaisonCollection c_lises = Fennerel.Comment.CommentCatch.CatchPropertyByname (root_value, property_name, dc.ColumnName);
                        col.Tag = c_lises;
                    }
                }
            }
            else if (data_source is BindingSource)
            {
                // GetItemProperties(null) yields the properties of the list's item type, and each
                // one is a candidate column.
                foreach (System.ComponentModel.PropertyDescriptor prop_descp in ((BindingSource)data_source).GetItemProperties(null))
                {
                    if (!Fennerel.Comment.CommentCatch.IsNotDisplay(prop_descp.ComponentType, prop_descp.Name))
                    {
						System.Windows.Forms.DataGridViewColumn col = null;
						bool has_col = false;
						foreach (System.Windows.Forms.DataGridViewColumn c in this.Columns)
						{
							if (c.DataPropertyName == prop_descp.Name)
							{
								has_col = true;
								col = c;
								break;
							}
						}
						if (prop_descp.PropertyType.IsEnum)
						{
							System.Windows.Forms.DataGridViewComboBoxColumn column = null;
							if (has_col && this.Columns[prop_descp.Name] is System.Windows.Forms.DataGridViewComboBoxColumn)
							{
								column = (System.Windows.Forms.DataGridViewComboBoxColumn)col;
							}
							else
							{
								column = new System.Windows.Forms.DataGridViewComboBoxColumn();
								column.Name = prop_descp.Name;
								column.DataPropertyName = prop_descp.Name;
								column.ValueType = prop_descp.PropertyType;
								this.Columns.Add(column);
							}

							Fennerel.Comment.LiaisonCollection lises = Fennerel.Comment.CommentCatch.CatchEnumName(prop_descp.PropertyType);
							column.DataSource = lises;
							column.ValueMember = "MemberIndex";
							column.DisplayMember = "DisplayName";
							col = column;
						}
						else
						{
							if (!has_col)
							{
								col = new System.Windows.Forms.DataGridViewTextBoxColumn();
								col.Name = prop_descp.Name;
								col.DataPropertyName = prop_descp.Name;
								col.ValueType = prop_descp.PropertyType;
								this.Columns.Add(col);
							}
						}

						// Only newly created columns get a header from the property's display
						// name, and only when that name is non-empty; reused columns keep their
						// header text.
						if (!has_col)
						{
							Fennerel.Comment.LiaisonCollection c_lises = Fennerel.Comment.CommentCatch.CatchPropertyDisplayName (prop_descp.ComponentType, prop_descp.Name);
							if (c_lises.Count > 0)
							{
								if (string.IsNullOrEmpty(c_lises[0].DisplayName) == false)
								{
									col.HeaderText = c_lises[0].DisplayName;
								}
							}
						}
						{
							Fennerel.Comment.LiaisonCollection lises = Fennerel.Comment.CommentCatch.CatchPropertyByname (prop_descp.ComponentType, prop_descp.Name);
							col.Tag = lises;
						}
                    }
                }
            }
            // Automatic column generation is turned off before binding so the grid does not add
            // its own columns next to the ones built above.
            this.AutoGenerateColumns = false;
            this.DataSource = data_source;
        }
        /// <summary>
        /// 设置数据源
        /// </summary>
        /// <param name="root_type">数据对应的父类</param>
        /// <param name="property_name">数据对应的属性名称</param>
        /// <param name="child_type">数据源的类型</param>
        public void SetFormatDataSource(Type root_type, string property_name, Type child_type)
        {
            // Unlike the overload above, this one reads its columns from the DataTable already
            // bound as DataSource, so that table must be bound before the call.
            if (child_type.Equals(typeof(DataTable)))
            {
                Fennerel.Comment.LiaisonCollection colls = Fennerel.Comment.CommentCatch.CatchNotDisplayProperty(root_type, property_name);
                foreach (DataColumn dc in ((DataTable)this.DataSource).Columns)
                {
					if (colls[dc.ColumnName] == null)
					{
						System.Windows.Forms.DataGridViewColumn col = null;
						bool has_col = false;
						foreach (System.Windows.Forms.DataGridViewColumn c in this.Columns)
						{
							if (c.DataPropertyName == dc.ColumnName)
							{
								has_col = true;
								col = c;
								break;
							}
						}
						if (dc.DataType.IsEnum)
						{
							System.Windows.Forms.DataGridViewComboBoxColumn column = null;
							if (has_col && this.Columns[dc.ColumnName] is System.Windows.Forms.DataGridViewComboBoxColumn)
							{
								column = (System.Windows.Forms.DataGridViewComboBoxColumn)col;
							}
							else
							{
								column = new System.Windows.Forms.DataGridViewComboBoxColumn();
								column.Name = dc.ColumnName;
								this.Columns.Add(column);
								column.DataPropertyName = dc.ColumnName;
								column.ValueType = dc.DataType;
								column.HeaderText = dc.ColumnName;
							}

							Fennerel.Comment.LiaisonCollection lises = Fennerel.Comment.CommentCatch.CatchEnumName(dc.DataType);
							column.DataSource = lises;
							column.ValueMember = "MemberIndex";
							column.DisplayMember = "DisplayName";
							col = column;
						}
						else
						{
							if (!has_col)
							{
								col = new System.Windows.Forms.DataGridViewTextBoxColumn();
								col.Name = dc.ColumnName;
								this.Columns.Add(col);
								col.DataPropertyName = dc.ColumnName;
								col.ValueType = dc.DataType;
								col.HeaderText = dc.ColumnName;
							}
						}
						Fennerel.Comment.LiaisonCollection c_lises = Fennerel.Comment.CommentCatch.CatchPropertyByname(root_type, property_name, dc.ColumnName);
						col.Tag = c_lises;
					}
                }
            }
            else
            {
                // For any other type, the public properties found by reflection stand in for the
                // columns.
                foreach (PropertyInfo prop_info in child_type.GetProperties())
                {
                    if (!Fennerel.Comment.CommentCatch.IsNotDisplay(child_type, prop_info.Name))
                    {
						System.Windows.Forms.DataGridViewColumn col = null;
						bool has_col = false;
						foreach (System.Windows.Forms.DataGridViewColumn c in this.Columns)
						{
							if (c.DataPropertyName == prop_info.Name)
							{
								has_col = true;
								col = c;
								break;
							}
						}
						if (prop_info.PropertyType.IsEnum)
						{
							System.Windows.Forms.DataGridViewComboBoxColumn column = null;
							if (has_col && this.Columns[prop_info.Name] is System.Windows.Forms.DataGridViewComboBoxColumn)
							{
								column = (System.Windows.Forms.DataGridViewComboBoxColumn)col;
							}
							else
							{
								column = new System.Windows.Forms.DataGridViewComboBoxColumn();
								column.Name = prop_info.Name;
								column.DataPropertyName = prop_info.Name;
								column.ValueType = prop_info.PropertyType;
								this.Columns.Add(column);
							}

							Fennerel.Comment.LiaisonCollection lises = Fennerel.Comment.CommentCatch.CatchEnumName(prop_info.PropertyType);
							column.DataSource = lises;
							column.ValueMember = "MemberIndex";
							column.DisplayMember = "DisplayName";
							col = column;
						}
						else
						{
							if (!has_col)
							{
								col = new System.Windows.Forms.DataGridViewTextBoxColumn();
								col.Name = prop_info.Name;
								col.DataPropertyName = prop_info.Name;
								col.ValueType = prop_info.PropertyType;
								this.Columns.Add(col);
							}
						}

						if (!has_col)
						{
							Fennerel.Comment.LiaisonCollection c_lises = Fennerel.Comment.CommentCatch.CatchPropertyDisplayName (child_type, prop_info.Name);
							if (c_lises.Count > 0)
							{
								if (string.IsNullOrEmpty(c_lises[0].DisplayName) == false)
								{
									col.HeaderText = c_lises[0].DisplayName;
								}
							}
						}
						{
							Fennerel.Comment.LiaisonCollection lises = Fennerel.Comment.CommentCatch.CatchPropertyByname (child_type, prop_info.Name);
							col.Tag = lises;
						}
                    }
                }
            }
            // This overload leaves DataSource as it is; binding happens separately.
            this.AutoGenerateColumns = false;
        }
		#endregion

        #region 插入删除行
        /// <summary>
        /// 从该索引处插入一行或多行
        /// 如果该索引超出范围，将不操作
        /// </summary>
        /// <param name="row_index">从该索引处插入</param>
        /// <param name="amount">插入几行</param>
        /// <returns>插入数量</returns>
		public int InsertRows (int row_index, int amount)
		{
            int result = 0;
			// Returns 0 without change for a negative index or a non-positive amount, and also for
			// a data source that is neither a BindingSource nor a DataTable.
			if (row_index < 0 || amount <= 0)
			{
                return result;
			}
			object ds = DataSource;

			// 处理BindingSource
			if (ds is BindingSource)
			{
				while (amount >= 1)
				{
					BindingSource bs = ds as BindingSource;
					// AddNew creates an item and appends it as a pending new row; CancelEdit takes
					// that pending row back out, so Insert can place the item at row_index instead
					// of at the end.
					object o = bs.AddNew ();
					bs.CancelEdit ();
					// Every pass inserts at the same index, so earlier new rows move down: three
					// rows inserted at index 2 end up at 2, 3 and 4, with the last one created on
					// top.
					bs.Insert (row_index, o);
					result += 1;
					amount--;
				}
			}
				// 处理DataTable
			else if (ds is DataTable)
			{
				while (amount >= 1)
				{
					DataTable dt = ds as DataTable;
					// DataRowCollection.InsertAt appends the row when the index is past the end.
					dt.Rows.InsertAt (dt.NewRow (), row_index);
					result += 1;
					amount--;
				}
			}
            return result;
		}
        /// <summary>
        /// 删除指定的行
        /// </summary>
        /// <param name="rows">要删除的行</param>
		public void DeleteRows (DataGridViewSelectedRowCollection rows)
		{
			if (rows.Count >= 1)
			{
				// 逐行删除
				for (int i = rows.Count - 1; i >= 0; i--)
				{
					// The grid's new-row placeholder has no data item to remove, so its pending
					// edit is cancelled instead.
					if (rows[i].IsNewRow)
					{
						this.CancelEdit ();
					}
					else
					{
						this.RemoveRow (rows[i]);
					}
				}
			}
			else if (this.CurrentRow != null)
			{
				// 删当前行
				if (this.CurrentRow.IsNewRow)
				{
					this.CancelEdit ();
				}
				else
				{
                    this.RemoveRow (this.CurrentRow);
				}
			}
			// 强制提交
			this.EndEdit ();
		}
		/// <summary>
		/// A bound row leaves through its BindingSource: Mono's Rows.Remove takes it out of the grid
		/// only and the data keeps it.
		/// </summary>
		private void RemoveRow (DataGridViewRow row)
		{
			// DataBoundItem is the list object behind the row, so removing it from the
			// BindingSource updates both the list and the grid.
			BindingSource source = this.DataSource as BindingSource;
			if (source != null)
				source.Remove (row.DataBoundItem);
			else
				this.Rows.Remove (row);
		}
		/// <summary>
		/// 按下键盘按键时的响应函数.
		/// </summary>
		/// <param name="e">事件参数.</param>
		protected override void OnKeyDown (System.Windows.Forms.KeyEventArgs e)
		{
			// Only full-row selections are handled; with no selected row, the key goes on to the
			// base handler with Handled still false.
			if (e.KeyCode == System.Windows.Forms.Keys.Delete && this.SelectedRows.Count >= 1)
			{
				this.DeleteRows (this.SelectedRows);
				e.Handled = true;
			}
			base.OnKeyDown (e);
		}
		#endregion

		#region 剪贴板操作 - 单元格
		private static int ASCellSort (ASCell cell_a, ASCell cell_b)
		{
			// Row-major order, row first and then column: (row 2, col 0) comes before (row 2, col
			// 3), which comes before (row 3, col 0); equal positions give 0.
			if (cell_a.RowIndex > cell_b.RowIndex)
			{
				return 1;
			}
			else if (cell_a.RowIndex == cell_b.RowIndex && cell_a.ColumnIndex > cell_b.ColumnIndex)
			{
				return 1;
			}
			else if (cell_a.RowIndex == cell_b.RowIndex && cell_a.ColumnIndex < cell_b.ColumnIndex)
			{
				return -1;
			}
			else if (cell_a.RowIndex < cell_b.RowIndex)
			{
				return -1;
			}
			return 0;
		}
		/// <summary>
		/// 拷贝行
		/// </summary>
		/// <param name="rows">要拷贝行</param>
		public void ASCopyLines (DataGridViewSelectedRowCollection rows)
		{
			if (rows.Count <= 0)
			{
				return;
			}
			List<ASLine> lines = new List<ASLine>();
			// Selected rows arrive in selection order, so they are sorted by LineIndex before the
			// text is built.
			foreach (DataGridViewRow row in rows)
			{
				lines.Add (new ASLine (row));
			}
			lines.Sort (ASLineSort);
			// 生产数据
			string text = "";
			foreach (ASLine line in lines)
			{
				text += line.ToString ();
				text += "\r\n";
			}
			// The object carries both the typed list, which ASPasteLine reads back by its type,
			// and plain text for other programs.
			DataObject obj = new DataObject ();
			obj.SetData (lines);
			obj.SetText (text);
			Clipboard.SetDataObject (obj);
		}
		/// <summary>
		/// 拷贝数据格
		/// </summary>
		/// <param name="cells">要拷贝的数据格</param>
		public void ASCopyCells (DataGridViewSelectedCellCollection cells)
		{
			if (cells.Count <= 0)
			{
				return;
			}
			List<ASCell> datas = new List<ASCell>();
			foreach (DataGridViewCell cell in cells)
			{
				datas.Add (new ASCell (cell));
			}
			datas.Sort (ASCellSort);
			// 生产数据
			string text = "";
			// All cells go onto one tab-separated line in row-major order, even across rows; cells
			// whose ASCell text is a, b and c give a, tab, b, tab, c once the trailing tab is
			// trimmed.
			foreach (ASCell data in datas)
			{
				text += data.ToString ();
				text += "\t";
			}
			text = text.TrimEnd (new char[] { '\t' });
			DataObject obj = new DataObject ();
			obj.SetData (datas);
			obj.SetText (text);
			Clipboard.SetDataObject (obj);
		}
		private static int ASLineSort (ASLine line_a, ASLine line_b)
		{
			if (line_a.LineIndex > line_b.LineIndex)
			{
				return 1;
			}
			else if (line_a.LineIndex < line_b.LineIndex)
			{
				return -1;
			}
			return 0;
		}
		/// <summary>
		/// 重新拷贝数据格到指定单元格，如果要调整大小返回false
		/// </summary>
		/// <param name="cell">指定单元格</param>
		/// <returns>如果要调整大小返回false</returns>
		public bool ASPasteCell (DataGridViewCell cell)
		{
			if (cell == null)
			{
				return false;
			}
			// Only a List<ASCell> placed by ASCopyCells is accepted; text alone on the clipboard
			// makes the method return false.
			IDataObject obj = Clipboard.GetDataObject ();
			List<ASCell> datas = null;
			// 检查数据是否可用
			if (obj.GetDataPresent (typeof (List<ASCell>)))
			{
				datas = (List<ASCell>)obj.GetData (typeof (List<ASCell>));
			}
			if (datas == null)
			{
				return false;
			}
			if (datas.Count < 1)
			{
				return false;
			}
			// 粘贴已复制的数据
			foreach (ASCell data in datas)
			{
				// Each copied cell keeps its offset from the first sorted cell, the leftmost one
				// in the top row. Copied cells at (row 3, col 5), (3, 6) and (4, 5) pasted onto
				// (row 10, col 2) are written to (10, 2), (10, 3) and (11, 2).
				int column = cell.ColumnIndex + (data.ColumnIndex - datas[0].ColumnIndex);
				int row = cell.RowIndex + (data.RowIndex - datas[0].RowIndex);
				// Targets outside the grid, including negative offsets when a later row starts to
				// the left of the first cell, are skipped silently, and the method still returns
				// true.
				if (column < 0 || column > this.Columns.Count - 1)
				{
					continue;
				}
				else if (row < 0 || row > this.Rows.Count - 1)
				{
					continue;
				}
				this[column, row].Value = data.Value;
			}
			return true;
		}
		/// <summary>
		/// 将已拷贝的数据格黏贴到已选中的数据格，返回false表示单元格数超出范围，发生错误
		/// </summary>
		/// <param name="cells">已拷贝的数据格</param>
		/// <returns>返回false表示单元格数超出范围，发生错误</returns>
		public bool ASPasteCell (DataGridViewSelectedCellCollection cells)
		{
			if (cells == null)
			{
				return false;
			}
			if (cells.Count < 1)
			{
				return false;
			}
			IDataObject obj = Clipboard.GetDataObject ();
			List<ASCell> datas = null;
			if (obj.GetDataPresent (typeof (List<ASCell>)))
			{
				datas = (List<ASCell>)obj.GetData (typeof (List<ASCell>));
			}
			if (datas == null)
			{
				return false;
			}
			if (datas.Count < 1)
			{
				return false;
			}
			// 查找最上最左边的选中单元格
			DataGridViewCell left_up_most = cells[0];
			// Finds the top-left selected cell: the lowest row first, then the lowest column
			// within that row.
			foreach (DataGridViewCell cell in cells)
			{
				if (cell.RowIndex < left_up_most.RowIndex)
				{
					left_up_most = cell;
				}
				else if (cell.RowIndex == left_up_most.RowIndex && cell.ColumnIndex < left_up_most.ColumnIndex)
				{
					left_up_most = cell;
				}
			}
			// 从最上最左边进入迭代
			foreach (DataGridViewCell cell in cells)
			{
				ASCell data = null;
				// A selected cell receives the copied value whose offset from the first copied
				// cell equals its own offset from the top-left selected cell; copied values with
				// no matching selected cell are dropped. With a copied 2 by 2 block and a
				// selection of row 5, columns 2 to 4, columns 2 and 3 get the first copied row,
				// and column 4 stays unchanged.
				foreach (ASCell d in datas)
				{
					if ((d.ColumnIndex - datas[0].ColumnIndex) == (cell.ColumnIndex - left_up_most.ColumnIndex) &&
						(d.RowIndex - datas[0].RowIndex) == (cell.RowIndex - left_up_most.RowIndex))
					{
						data = d;
						break;
					}
				}
				if (data != null)
				{
					cell.Value = data.Value;
					data = null;
				}
			}
			return true;
		}
		#endregion

		#region 剪贴板操作 - 行
		/// <summary>
		/// 将行粘贴到指定行。
		/// 一行或多行数据将插入到指定行之前
		/// 错误则返回假。
		/// </summary>
		/// <param name="line_index">指定行。</param>
		/// <returns>错误则返回假。</returns>
		public bool ASPasteLine (int line_index)
		{
            IDataObject obj = Clipboard.GetDataObject ();
			List<ASLine> datas = null;
			if (obj.GetDataPresent (typeof (List<ASLine>)))
			{
				datas = (List<ASLine>)obj.GetData (typeof (List<ASLine>));
			}
            if (datas == null)
            {
                return false;
            }
            else
            {
                if (datas.Count < 1)
                {
                    return false;
                }
                else
                {
                    // 检查行索引
                    if (line_index < 0)
                    {
                        // A negative index is rejected before any row is inserted.
                        return false;
                    }
                    // 产生行
                    int add_line = this.InsertRows (line_index, datas.Count);
                    // 粘贴行
                    if (add_line >= 1)
                    {
						// Empty rows were inserted at line_index first, so the copied lines fill
						// them from the top down, each cell written at its copied column index;
						// the loop stops at the last grid row.
						foreach (ASLine line in datas)
						{
							// 检查行索引
							if (line_index < 0)
							{
								break;
							}
							else if (line_index > this.Rows.Count - 1)
							{
								break;
							}
							foreach (ASCell cell in line.Cells)
							{
								this.Rows[line_index].Cells[cell.ColumnIndex].Value = cell.Value;
							}
							line_index++;
						}
                    }
                }
            }
            // True is returned even when InsertRows added nothing, as with a grid that has no
            // BindingSource or DataTable; false covers only a missing or empty clipboard list and
            // a negative index.
            return true;
		}
		#endregion

		#region 其他

		/// <summary>
		/// 清除指定数据格的值
		/// </summary>
		/// <param name="cells">指定数据格</param>
		public void ClearCellValue (DataGridViewSelectedCellCollection cells)
		{
			foreach (DataGridViewCell cell in cells)
			{
				// Each cell is reset to an empty value of its ValueType; types not listed here,
				// such as DateTime or enums, get null.
				if (cell.ValueType == typeof (string))
				{
					cell.Value = "";
				}
				else if (cell.ValueType == typeof (char))
				{
					cell.Value = '\0';
				}
				else if (cell.ValueType == typeof (bool))
				{
					cell.Value = false;
				}
				else if (cell.ValueType == typeof (sbyte)
					|| cell.ValueType == typeof (byte)
					|| cell.ValueType == typeof (short)
					|| cell.ValueType == typeof (ushort)
					|| cell.ValueType == typeof (int)
					|| cell.ValueType == typeof (uint)
					|| cell.ValueType == typeof (long)
					|| cell.ValueType == typeof (ulong))
				{
					// Every integral type receives a boxed int 0, not a zero of the column's own
					// type.
					cell.Value = 0;
				}
				else if (cell.ValueType == typeof (float))
				{
					cell.Value = 0.0f;
				}
				else if (cell.ValueType == typeof (double))
				{
					cell.Value = 0.0;
				}
				else if (cell.ValueType == typeof (decimal))
				{
					cell.Value = 0.0m;
				}
				else
				{
					cell.Value = null;
				}
			}
		}

		protected override void OnRowEnter (DataGridViewCellEventArgs e)
		{
			base.OnRowEnter (e);
        }
        #endregion
    }
}
