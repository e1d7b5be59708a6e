/*
 * VisualContainer is a printable page canvas that owns a z-ordered list of drawing elements and
 * the selection, focus and editing state that goes with them. A parent view passes mouse, key and
 * drag input in through the Hand* methods. Each of these first applies this canvas's zoom, origin
 * and rotation with ReadjustGraphics, then runs the matching On* override, which hit-tests
 * elements and forwards to them. Elements must enter through AddElement or InsertElement, because
 * OnAddedElement and OnInsertedElement subscribe the handlers that keep
 * SelectedElementsCollection, FocalElement, chain transforms and registered data sources in step.
 * OnRemovedElement and Dispose remove those handlers again. Data elements register their sources
 * in DataSourceContainer, and SetDataPostion walks JoinItems so that child sources follow the row
 * of their parent.
 */
namespace Fennerel.Visual
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Reflection;
	using System.Windows.Forms;
	using System.Collections.ObjectModel;
	using Fennerel.Barcodes;
	using Fennerel.Comment;
	using Fennerel.Data;
	using Fennerel.DataLayers;
	using Fennerel.Forms;
	using Fennerel.Forms.Drawing;
	using Fennerel.Forms.Views;
	using Fennerel.Math.Design;
	using Fennerel.Measurement;
	using Fennerel.Visual.Elements;
	using Fennerel.Visual.Properties;
	using MouseEventArgs = Fennerel.Forms.Views.MouseEventArgs;
	using KeyEventArgs = Fennerel.Forms.Views.KeyEventArgs;
	using KeyPressEventArgs = Fennerel.Forms.Views.KeyPressEventArgs;

	/// <summary>
	/// 表示打印元素的集合，包括图部分的宽高和背景色及标记点等信息。
	/// </summary>
	[Serializable]
	public class VisualContainer : StaticElement, ICanvas, IGraphicsReadjust, IImpressOperate, IFillContainer, IDisposable
	{
		#region 打印数据源
		/// <summary>
		/// 设置需要打印的页数，由派生类实现。
		/// </summary>
		protected virtual void SetPagePringCount()
		{
		}

		/// <summary>
		/// 获取或设置选择打印的数据记录。
		/// </summary>
		[Browsable(false)]
		public SelectedDataSource SelectedDataSourceNumbers
		{
			get
			{
				return _SelectedDataSourceNumbers;
			}
			set
			{
				if (_SelectedDataSourceNumbers != value)
				{
					_SelectedDataSourceNumbers = value;
				}

				// The hook runs on every assignment, even when the same selection is assigned
				// again, so a derived class recomputes its page count each time.
				this.SetPagePringCount();
			}
		}
		/// <summary>
		/// A null or empty selection means no restriction: SelectedDatasContainsDetaiData then
		/// accepts every detail row.
		/// </summary>
		private SelectedDataSource _SelectedDataSourceNumbers;

		/// <summary>
		/// 获取或设置决定打印次数的数据源。
		/// </summary>
		[DisplayNameByCulture("FennerelVisual_PrintDataSource_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DescriptionByCulture("FennerelVisual_PrintDataSource_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[CategoryByCulture("Category_Data", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[Obfuscation(Exclude = true)]
		public TargetDataSource PrintDataSource
		{
			get
			{
				return _PrintDataSource;
			}
			set
			{
				if (_PrintDataSource != value)
				{
					// The event arguments are built before the field is overwritten, so handlers
					// receive both the replaced source and the new one.
					ObjectReplaceEventArgs<TargetDataSource> e = new ObjectReplaceEventArgs<TargetDataSource>(_PrintDataSource, value);
					_PrintDataSource = value;
					this.OnPrintDataSourceChanged(e);
				}
			}
		}
		private TargetDataSource _PrintDataSource;

		/// <summary>
		/// 打印数据源改变时发生的事件。
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<ObjectReplaceEventArgs<TargetDataSource>> PrintDataSourceChanged;

		/// <summary>
		/// 引发PrintDataSourceChanged事件。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected virtual void OnPrintDataSourceChanged(ObjectReplaceEventArgs<TargetDataSource> e)
		{
			if (this.PrintDataSourceChanged != null)
			{
				this.PrintDataSourceChanged(this, e);
			}
		}

		/// <summary>
		/// 判断明细数据源中指定行是否属于选择的数据记录。
		/// </summary>
		/// <param name="detaildata">明细数据源</param>
		/// <param name="index">明细数据源的行索引</param>
		/// <returns>属于选择的记录或未设定选择时返回true</returns>
		public bool SelectedDatasContainsDetaiData(DataSource detaildata, int index)
		{
			// Without a detail source there is no row to test, so the answer is false even when no
			// selection is set.
			if (detaildata == null)
			{
				return false;
			}

			// An empty selection accepts every row, so printing with no chosen records includes
			// all detail rows.
			if (this.SelectedDataSourceNumbers == null || this.SelectedDataSourceNumbers.Count <= 0)
			{
				return true;
			}

			if (this.SelectedDataSourceNumbers.DataSource == null)
			{
				return false;
			}

			// The loop finds the first join between the selected source and the detail source and
			// copies it into relation, swapping its sides when needed so that Left always names
			// the selected source. Example: a join Left Orders.Id / Right Lines.OrderId, tested
			// with selected Orders and detail Lines, is copied unchanged; the reverse join is
			// flipped into the same shape.
			string selectedName = this.SelectedDataSourceNumbers.DataSource.Name;
			JoinItem relation = new JoinItem();
			foreach (JoinItem ji in this.JoinItems)
			{
				if (ji.LeftName == selectedName && ji.RightName == detaildata.Name)
				{
					relation.LeftName = ji.LeftName;
					relation.LeftItemName = ji.LeftItemName;
					relation.RightName = ji.RightName;
					relation.RightItemName = ji.RightItemName;
					break;
				}

				if (ji.RightName == selectedName && ji.LeftName == detaildata.Name)
				{
					relation.LeftName = ji.RightName;
					relation.LeftItemName = ji.RightItemName;
					relation.RightName = ji.LeftName;
					relation.RightItemName = ji.LeftItemName;
					break;
				}
			}

			string parentColumn = "";
			// When neither side of relation names the selected source, for example because no join
			// links the two sources, parentColumn stays empty and the row is accepted below.
			if (relation.LeftName == selectedName)
			{
				parentColumn = relation.LeftItemName;
			}
			else if (relation.RightName == selectedName)
			{
				parentColumn = relation.RightItemName;
			}

			if (string.IsNullOrEmpty(parentColumn))
			{
				return true;
			}

			bool found = false;
			// Each selected record is visited in turn. Its value in the parent column is compared
			// with the detail row's value in the joined child column. Example: if the selected
			// Orders row has Id 7 and detail row index has OrderId 7, Object.Equals matches and
			// the method returns true.
			this.SelectedDataSourceNumbers.Reset();
			while (this.SelectedDataSourceNumbers.MoveNext())
			{
				object parentValue = this.SelectedDataSourceNumbers.DataSource[this.SelectedDataSourceNumbers.DataPosition, parentColumn];
				// Object.Equals needs equal types as well as equal values, so a boxed int 7 does
				// not match a string "7" here.
				if (Object.Equals(parentValue, detaildata[index, relation.RightItemName]))
				{
					found = true;
					break;
				}
			}

			// Walking the selection moves the selected source's position, so PositionSync is
			// called on both the found and the not-found path before returning.
			this.SelectedDataSourceNumbers.DataSource.PositionSync();
			return found;
		}
		#endregion

		#region 构造函数
		/// <summary>
		/// 默认构造函数。
		/// </summary>
		public VisualContainer()
			: base()
		{
			// A new canvas starts as an A4 page with 10-unit margins and a white background.
			// Setting PaperSize runs OnPaperSizeChanged, which sizes the canvas from the paper.
			this.PaperSize = new PaperSize(PageType.A4);
			// curCopy is static, so each construction replaces the copy cursor shared by all
			// instances.
			VisualContainer.curCopy = new Cursor(new MemoryStream(Fennerel.Visual.Properties.Resources.Copy));

			this.Margins = new LengthMargins(10, 10, 10, 10);

			this.BackgroundColor = Color.White;
			// Every data source that enters DataSourceContainer gets a PositionChanged
			// subscription, so moving its row reaches SetDataPostion. The join events below force
			// a resync whenever the set of relations changes.
			this.DataSourceContainer.AddedDataSource += new EventHandler<AddObjectEventArgs<DataSource>>(DataSourceContainer_AddedDataSource);
			this.DataSourceContainer.RemovedDataSource += new EventHandler<AddObjectEventArgs<DataSource>>(DataSourceContainer_RemovedDataSource);
			this.JoinItems.Added += new EventHandler<AddObjectEventArgs<JoinItem>>(JoinItems_Added);
			this.JoinItems.Inserted += new EventHandler<InsertObjectEventArgs<JoinItem>>(JoinItems_Inserted);
			this.JoinItems.IndexedReplaced += new EventHandler<IndexeEventArgs<JoinItem>>(JoinItems_IndexedReplaced);
		}

		/// <summary>
		/// Join关联对象数据源索引设置方法重新实例化时触发
		/// </summary>
		/// <param name="sender">发送者</param>
		/// <param name="e">索引事件参数</param>
		private void JoinItems_IndexedReplaced(object sender, IndexeEventArgs<JoinItem> e)
		{
			// Replacing a join can change which rows match, so positions are recomputed from
			// DataIndex. SetDataPostion does nothing while JoinControl is off.
			this.SetDataPostion(null, true);
		}

		/// <summary>
		/// 向JoinItems中插入Join编辑类实例化时引发
		/// </summary>
		/// <remarks>
		/// 该事件一般在索引集合调用Insert方法时触发
		/// </remarks>
		/// <param name="sender">发送者</param>
		/// <param name="e">对象插入事件参数</param>
		private void JoinItems_Inserted(object sender, InsertObjectEventArgs<JoinItem> e)
		{
			// Inserting a join recomputes child positions from the main source's DataIndex, the
			// same as replacing or adding one.
			this.SetDataPostion(null, true);
		}

		/// <summary>
		/// 向JoinItems中添加Join编辑类实例化时触发
		/// </summary>
		/// <remarks>
		/// 该事件一般在Join编辑类集合调用Add方法时触发
		/// </remarks>
		/// <param name="sender">发送者</param>
		/// <param name="e">添加对象的事件参数</param>
		private void JoinItems_Added(object sender, AddObjectEventArgs<JoinItem> e)
		{
			// Adding a join resyncs positions in the same way as inserting one.
			this.SetDataPostion(null, true);
		}

		/// <summary>
		/// 从数据源容器里移出数据源方法实现时触发
		/// </summary>
		/// <remarks>
		/// 通常在数据源容器类调用RemoveData方法时引发
		/// </remarks>
		/// <param name="sender">发送者</param>
		/// <param name="e">移出的数据源对象</param>
		private void DataSourceContainer_RemovedDataSource(object sender, AddObjectEventArgs<DataSource> e)
		{
			// This pairs with DataSourceContainer_AddedDataSource: a source that leaves the
			// container no longer drives SetDataPostion.
			e.Object.PositionChanged -= new EventHandler(DataSource_PositionChanged);
		}

		/// <summary>
		///  向数据源容器里添加数据源方法实现时触发
		/// </summary>
		/// <remarks>
		/// 通常在数据源容器类调用AddData方法时引发
		/// </remarks>
		/// <param name="sender">发送者</param>
		/// <param name="e">添加的数据源对象</param>
		private void DataSourceContainer_AddedDataSource(object sender, AddObjectEventArgs<DataSource> e)
		{
			// From now on any row change in this source calls SetDataPostion with the source and
			// trigger true.
			e.Object.PositionChanged += new EventHandler(DataSource_PositionChanged);
		}

		/// <summary>
		/// 指定参数构造函数。
		/// </summary>
		/// <param name="location">设置绘图容器的起始点。</param>
		/// <param name="size">设置绘图容器的大小。</param>
		public VisualContainer(LengthPoint location, LengthSize size)
			: base(location, size)
		{
			// This overload takes the paper from the given size, converted to float, and also sets
			// BlankMargins, which the default constructor leaves alone.
			this.PaperSize = new PaperSize(new SizeF((float)size.Width, (float)size.Height));
			VisualContainer.curCopy = new Cursor(new MemoryStream(Fennerel.Visual.Properties.Resources.Copy));

			this.BlankMargins = new LengthMargins(15, 15, 15, 15);
			this.Margins = new LengthMargins(10, 10, 10, 10);

			this.BackgroundColor = Color.White;
			this.DataSourceContainer.AddedDataSource += new EventHandler<AddObjectEventArgs<DataSource>>(DataSourceContainer_AddedDataSource);
			this.DataSourceContainer.RemovedDataSource += new EventHandler<AddObjectEventArgs<DataSource>>(DataSourceContainer_RemovedDataSource);
			this.JoinItems.Added += new EventHandler<AddObjectEventArgs<JoinItem>>(JoinItems_Added);
			this.JoinItems.Inserted += new EventHandler<InsertObjectEventArgs<JoinItem>>(JoinItems_Inserted);
			this.JoinItems.IndexedReplaced += new EventHandler<IndexeEventArgs<JoinItem>>(JoinItems_IndexedReplaced);
		}
		#endregion

		#region 元素相关
		[Browsable(false)]
		/// <summary>
		/// 获取绘图容器中绘图元素的集合。
		/// </summary>
		public ReadOnlyCollection<ActiveElement> Elements
		{
			get
			{
				// The wrapper is new on each call but is not a copy: it reads the live
				// ElementsList, so adding or removing elements shows through it.
				return new ReadOnlyCollection<ActiveElement>(this.ElementsList);
			}
		}

		/// <summary>
		/// 元素容器
		/// </summary>
		protected ElementCollection ElementsList
		{
			get
			{
				return _ElementsList;
			}
		}
		private ElementCollection _ElementsList = new ElementCollection();

		/// <summary>
		/// 明细容器列表
		/// </summary>
		protected Collection<DetailContainer> DetailContainersList
		{
			get
			{
				return _DetailContainersList;
			}
		}
		private Collection<DetailContainer> _DetailContainersList = new Collection<DetailContainer>();

		private ActiveElement _FocalElement;
		[Browsable(false)]
		/// <summary>
		/// 获取或设置当前绘图容器中的焦点元素。
		/// </summary>
		public ActiveElement FocalElement
		{
			get
			{
				return _FocalElement;
			}
			set
			{
				// The old element is unfocused before the field changes. The field is set before
				// the new element's IsFocal is raised, so a call back into this setter for the
				// same element finds the value unchanged and does nothing.
				if (_FocalElement != value)
				{
					if (_FocalElement != null)
					{
						_FocalElement.IsFocal = false;
					}

					_FocalElement = value;

					if (_FocalElement != null)
					{
						_FocalElement.IsFocal = true;
					}
				}
			}
		}

		[Browsable(false)]
		/// <summary>
		/// 获取当前绘图容器中当前选择的绘图元素集合。
		/// </summary>
		public ReadOnlyCollection<ActiveElement> SelectedElements
		{
			get
			{
				return new ReadOnlyCollection<ActiveElement>(this.SelectedElementsCollection);
			}
		}

		/// <summary>
		/// 获取当前绘图容器中当前选择的绘图元素集合
		/// </summary>
		protected ElementCollection SelectedElementsCollection
		{
			get
			{
				return _SelectedElementsList;
			}
		}
		private ElementCollection _SelectedElementsList = new ElementCollection();

		[NonSerialized]
		private ActiveElement _InsideEditingElement;
		[Browsable(false)]
		/// <summary>
		/// 获取或设置当前绘图容器中被编辑的元素。
		/// </summary>
		public ActiveElement InsideEditingElement
		{
			get
			{
				return _InsideEditingElement;
			}
			set
			{
				// Only an element that reports IsInsideEditing is kept; any other value, null
				// included, clears the field. This setter raises no event.
				if ((value != null) && (value.IsInsideEditing))
				{
					_InsideEditingElement = value;
				}
				else
				{
					_InsideEditingElement = null;
				}
			}
		}

		#endregion

		#region 重载函数
		/// <summary>
		/// 绘制拖动状态下绘图空间中Element元素。
		/// </summary>
		/// <param name="ds">提供用于执行图形操作的对象。</param>
		protected virtual void DrawDragElements(DrawGraphics ds)
		{
			// Drag previews are culled the same way as real elements: only those whose Region
			// intersects the area being drawn are painted.
			if (this.DragElements != null)
			{
				foreach (ActiveElement activeelement in this.DragElements)
				{
					if (activeelement != null)
					{
						if (!RectangleF.Intersect(ds.DrawRectangle, activeelement.Region).IsEmpty)
						{
							activeelement.Display(ds);
						}
					}
				}
			}
		}

		/// <summary>
		/// 绘制绘图空间中的Element绘图元素。
		/// </summary>
		/// <param name="ds">提供用于执行图形操作的对象。</param>
		protected virtual void DrawElements(DrawGraphics ds)
		{
			// Foreground elements are painted in two passes: ordinary elements first, then
			// DetailContainers. A detail container therefore always covers other foreground
			// elements, whatever its place in ElementsList. Background elements are drawn
			// separately by DrawBackgroundElements.
			foreach (ActiveElement element in this.ElementsList)
			{
				if ((!element.IsBackground) && (!(element is Fennerel.Visual.Elements.DetailContainer)))
				{
					if (!RectangleF.Intersect(ds.DrawRectangle, element.Region).IsEmpty)
					{
						element.Display(ds);
					}
				}
			}

			foreach (ActiveElement element in this.ElementsList)
			{
				if ((!element.IsBackground) && (element is Fennerel.Visual.Elements.DetailContainer))
				{
					if (!RectangleF.Intersect(ds.DrawRectangle, element.Region).IsEmpty)
					{
						element.Display(ds);
					}
				}
			}

			// Subscribers to DoDrawElements paint after all foreground elements, so their drawing
			// sits on top.
			if (this.DoDrawElements != null)
			{
				this.DoDrawElements(this, new DrawEventArgs(ds));
			}
		}

		/// <summary>
		/// 绘制绘图空间中的背景Element绘图元素。
		/// </summary>
		/// <param name="ds">提供用于执行图形操作的对象。</param>
		protected virtual void DrawBackgroundElements(DrawGraphics ds)
		{
			// Background elements are painted in list order and are culled against the draw
			// rectangle. Display calls this before DrawElements.
			foreach (ActiveElement element in this.ElementsList)
			{
				if ((!RectangleF.Intersect(ds.DrawRectangle, element.Region).IsEmpty) && element.IsBackground)
				{
					element.Display(ds);
				}
			}
		}

		/// <summary>
		/// 事件关联的处理方法
		/// </summary>
		/// <param name="sender">事件发送者。</param>
		/// <param name="e">事件参数。</param>
		private void Element_VisualUpdate(object sender, RegionRefreshEventArgs e)
		{
			// The change goes through OnElementChanged, which shifts the element's rectangle by
			// OriginLocation before repainting.
			this.OnElementChanged(e);
		}

		/// <summary>
		/// 事件关联的处理方法
		/// </summary>
		/// <param name="sender">事件发送者。</param>
		/// <param name="e">事件参数。</param>
		private void Element_IsEdittingChanged(object sender, EventArgs e)
		{
			ActiveElement element = sender as ActiveElement;
			if (element != null)
			{
				this.InsideEditingElement = element;
			}
		}

		/// <summary>
		/// 获取绘图元素占据的区域
		/// </summary>
		public override RectangleF Region
		{
			get
			{
				// The result is the union of the page region and every element's region, so an
				// element placed partly off the page widens the reported bounds. ReadjustGraphics
				// clips against this union.
				RectangleF result = base.Region;
				foreach (ActiveElement ae in this.Elements)
				{
					result = RectangleF.Union(ae.Region, result);
				}

				return result;
			}
		}

		/// <summary>
		/// 查看指定的Point点位置是否在绘图元件中。
		/// </summary>
		/// <param name="point">一个 Point，为鼠标所指点</param>
		/// <returns>返回一个ActiveElement，如果位置在绘图元件中。</returns>
		protected virtual ActiveElement FindElementOnPoint(PointF point)
		{
			// Hit-testing has a fixed priority. A focal DetailContainer that is in the middle of
			// an operation keeps the pointer, and so does any focal element whose current
			// operation type is not Null. This keeps a drag or resize attached even when the
			// pointer leaves the element.
			DetailContainer detailContainer = this.FocalElement as DetailContainer;
			if (detailContainer != null && detailContainer.IsOperatingElement)
			{
				return detailContainer;
			}

			if ((this.FocalElement != null) && (this.FocalElement.CurOperating.OperatType != ElementOperateType.Null))
			{
				return this.FocalElement;
			}

			// The element under inside editing wins next, but only while the point is still inside
			// it.
			if ((this.InsideEditingElement != null) && this.InsideEditingElement.Capture(point))
			{
				return this.InsideEditingElement;
			}

			// Otherwise foreground elements are tested from the end of the list backwards, because
			// later elements are painted on top. Background elements are tested only when no
			// foreground element is hit.
			for (int i = this.ElementsList.Count - 1; i >= 0; i--)
			{
				if (this.ElementsList[i].IsBackground == false)
				{
					if (this.ElementsList[i].Capture(point))
					{
						return this.ElementsList[i];
					}
				}
			}

			for (int i = this.ElementsList.Count - 1; i >= 0; i--)
			{
				if (this.ElementsList[i].IsBackground == true)
				{
					if (this.ElementsList[i].Capture(point))
					{
						return this.ElementsList[i];
					}
				}
			}

			return null;
		}

		/// <summary>
		/// This search only finds DetailContainers and uses the same topmost-first,
		/// foreground-before-background order as FindElementOnPoint. Drops, drags and newly created
		/// elements use it to decide whether they land inside a detail container.
		/// </summary>
		protected virtual DetailContainer FindDrapContainerPoint(PointF point)
		{
			for (int i = this.ElementsList.Count - 1; i >= 0; i--)
			{
				if (this.ElementsList[i].IsBackground == false)
				{
					DetailContainer detailContainer = this.ElementsList[i] as DetailContainer;
					if (detailContainer != null && detailContainer.Capture(point))
					{
						return detailContainer;
					}
				}
			}

			for (int i = this.ElementsList.Count - 1; i >= 0; i--)
			{
				if (this.ElementsList[i].IsBackground == true)
				{
					DetailContainer detailContainer = this.ElementsList[i] as DetailContainer;
					if (detailContainer != null && detailContainer.Capture(point))
					{
						return detailContainer;
					}
				}
			}

			return null;

		}

		/// <summary>
		/// 绘图空间离可打印的区域的白边距
		/// </summary>
		[CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DisplayNameByCulture("VisualContainer_Margins_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DescriptionByCulture("VisualContainer_Margins_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[Obfuscation(Exclude = true)]
		public LengthMargins Margins
		{
			get
			{
				return _Margins;
			}
			set
			{
				// Only a real change raises MarginsChanged. The setter does not repaint by itself.
				if (_Margins != value)
				{
					_Margins = value;

					this.OnMarginsChanged(new EventArgs());
				}
			}
		}
		private LengthMargins _Margins;

		/// <summary>
		/// 边距发生改变事件
		/// </summary>
		[field: NonSerialized]
		public event EventHandler MarginsChanged;

		/// <summary>
		/// 边距发生改变时引发的事件
		/// </summary>
		/// <param name="e">事件参数</param>
		protected virtual void OnMarginsChanged(EventArgs e)
		{
			if (this.MarginsChanged != null)
			{
				this.MarginsChanged(this, e);
			}
		}

		/// <summary>
		/// 事件关联处理的方法
		/// </summary>
		/// <param name="sender">事件发送者。</param>
		/// <param name="e">事件参数。</param>
		private void Element_SelectedChanged(object sender, EventArgs e)
		{
			ActiveElement element = sender as ActiveElement;
			if (element == null)
			{
				return;
			}

			// The collection follows each element's IsSelected flag. A newly selected element is
			// appended, so the collection keeps the order in which elements were selected.
			if (element.IsSelected)
			{
				if (!this.SelectedElementsCollection.Contains(element))
				{
					this.SelectedElementsCollection.Add(element);
				}
			}
			else
			{
				this.SelectedElementsCollection.Remove(element);
			}

			// Bulk operations set PauseRefreshSelectedElements so that one notification is sent at
			// the end instead of one per element.
			if (!this.PauseRefreshSelectedElements)
			{
				this.OnSelectedElementsChanged(new EventArgs());
			}
		}

		/// <summary>
		/// 事件关联的处理方法
		/// </summary>
		/// <param name="sender">事件发送者。</param>
		/// <param name="e">事件参数。</param>
		private void Element_FocaledChanged(object sender, EventArgs e)
		{
			ActiveElement element = sender as ActiveElement;
			// An element that loses focus clears FocalElement whether or not it was the focal one.
			// An element that gains focus replaces the previous focal element.
			if (element != null && element.IsFocal == true)
			{
				this.FocalElement = element;
			}
			else
			{
				this.FocalElement = null;
			}
		}

		/// <summary>
		/// 事件关联的处理方法
		/// </summary>
		/// <param name="sender">事件发送者。</param>
		/// <param name="e">事件参数。</param>
		private void Element_OperateOver(object sender, OperateEventArgs e)
		{
			// When any element finishes an operation, every selected element is told, so a group
			// move or resize ends together.
			foreach (ActiveElement activeElement in this.SelectedElementsCollection)
			{
				activeElement.NotifyOperateOver(e.OperateInfo);
			}

			// A cast failure is possible only if a non-ActiveElement raised OperateEnd. Listeners
			// are refreshed when the finishing element is part of the selection, because its size
			// or position may have changed.
			if (this.SelectedElementsCollection.Contains((ActiveElement)sender))
			{
				this.OnSelectedElementsChanged(null);
			}

			// An operation can change positions, so the tab order is rebuilt.
			this.SortElements();
		}

		/// <summary>
		/// 事件响应的处理方法。
		/// </summary>
		/// <param name="sender">事件发送者。</param>
		/// <param name="e">事件参数。</param>
		private void Element_Zooming(object sender, ElementOperateArgs e)
		{
			// Only a zoom marked as a chain reaction spreads. The element that started it
			// (e.Former) is skipped, and AbsoluteOperate is cleared so that the others apply the
			// change relative to their own geometry.
			if (!e.IsChainReaction)
			{
				return;
			}

			// For zoom, only detail containers that are themselves selected pass the zoom on to
			// their selected children. Shear, rotate, move and rotate-origin look at every
			// top-level detail container.
			foreach (var aev in this.SelectedElementsCollection)
			{
				DetailContainer dc = aev as DetailContainer;
				if (dc != null)
				{
					foreach (var ae in dc.SelectedElements)
					{
						if (ae != e.Former && ae.IsChainReaction)
						{
							e.AbsoluteOperate = false;
							ae.Zoom(e);
						}
					}
				}
			}

			foreach (var ae in this.SelectedElementsCollection)
			{
				if (ae != e.Former && ae.IsChainReaction)
				{
					e.AbsoluteOperate = false;
					ae.Zoom(e);
				}
			}
		}

		/// <summary>
		/// 事件响应的处理方法。
		/// </summary>
		/// <param name="sender">事件发送者。</param>
		/// <param name="e">事件参数。</param>
		private void Element_Shearing(object sender, ElementOperateArgs e)
		{
			// Shear spreads like zoom, except that the selected children of every detail container
			// take part, whether or not the container itself is selected.
			if (!e.IsChainReaction)
			{
				return;
			}

			foreach (var aev in this.Elements)
			{
				DetailContainer dc = aev as DetailContainer;
				if (dc != null)
				{
					foreach (var ae in dc.SelectedElements)
					{
						if (ae != e.Former && ae.IsChainReaction)
						{
							e.AbsoluteOperate = false;
							ae.Shear(e);
						}
					}
				}
			}

			foreach (var ae in this.SelectedElementsCollection)
			{
				if (ae != e.Former && ae.IsChainReaction)
				{
					e.AbsoluteOperate = false;
					ae.Shear(e);
				}
			}
		}

		/// <summary>
		/// 事件响应的处理方法。
		/// </summary>
		/// <param name="sender">事件发送者。</param>
		/// <param name="e">事件参数。</param>
		private void Element_Rotating(object sender, ElementOperateArgs e)
		{
			// Rotation spreads to the selected children of all detail containers and then to the
			// container's own selected elements, skipping the originator and any element that is
			// not a chain-reaction element.
			if (!e.IsChainReaction)
			{
				return;
			}

			foreach (var aev in this.Elements)
			{
				DetailContainer dc = aev as DetailContainer;
				if (dc != null)
				{
					foreach (var ae in dc.SelectedElements)
					{
						if (ae != e.Former && ae.IsChainReaction)
						{
							e.AbsoluteOperate = false;
							ae.Rotate(e);
						}
					}
				}
			}

			foreach (var ae in this.SelectedElementsCollection)
			{
				if (ae != e.Former && ae.IsChainReaction)
				{
					e.AbsoluteOperate = false;
					ae.Rotate(e);
				}
			}
		}

		/// <summary>
		/// 事件响应的处理方法
		/// </summary>
		/// <param name="sender">事件发送者。</param>
		/// <param name="e">事件参数。</param>
		private void Element_Moving(object sender, ElementOperateArgs e)
		{
			if (!e.IsChainReaction)
			{
				return;
			}

			// The targets are collected first and moved afterwards, so the moves run over a fixed
			// list even if moving changes a selection. Children of detail containers come before
			// top-level selected elements.
			List<ActiveElement> aelist = new List<ActiveElement>();

			for (int i = 0; i <= this.Elements.Count - 1; i++)
			{
				DetailContainer dc = this.Elements[i] as DetailContainer;
				if (dc != null)
				{
					for (int j = 0; j <= dc.SelectedElements.Count - 1; j++)
					{
						if ((dc.SelectedElements[j] != e.Former) && dc.SelectedElements[j].IsChainReaction)
						{
							e.AbsoluteOperate = false;
							aelist.Add(dc.SelectedElements[j]);
						}
					}
				}
			}

			for (int i = 0; i <= this.SelectedElementsCollection.Count - 1; i++)
			{
				if ((this.SelectedElementsCollection[i] != e.Former) && this.SelectedElementsCollection[i].IsChainReaction)
				{
					e.AbsoluteOperate = false;
					aelist.Add(this.SelectedElementsCollection[i]);
				}
			}

			foreach (ActiveElement ae in aelist)
			{
				ae.Move(e);
			}
		}

		/// <summary>
		/// 选择框的起始点。
		/// </summary>
		[NonSerialized]
		private Point pointOld0;

		/// <summary>
		/// 选择框上一次绘制的终点。
		/// </summary>
		[NonSerialized]
		private Point pointOld1;

		/// <summary>
		/// bPreDrawRectangle is set when a selection frame may start, and bPostDrawRectangle once
		/// the frame has actually been dragged. The mouse-up handlers read both flags.
		/// </summary>
		private bool bPreDrawRectangle;
		private bool bPostDrawRectangle;

		/// <summary>
		/// 操作选择工具绘制选择框，选择绘图元素时的预操作。
		/// </summary>
		/// <param name="e">事件参数。</param>
		private void PreDrawSelectFram(MouseEventArgs e)
		{
			// This records where the frame starts. pointOld1 is cleared so that DrawingSelectFram
			// has no earlier frame to erase on its first call.
			this.bPreDrawRectangle = true;
			this.bPostDrawRectangle = false;
			this.pointOld0 = e.Location;
			this.pointOld1 = new Point();
		}

		/// <summary>
		/// 操作选择工具绘制选择框，选择绘图元素时的事件响应方法。
		/// </summary>
		/// <param name="e">事件参数。</param>
		private void DrawingSelectFram(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// The frame is reversible, so drawing the previous frame again removes it before
				// the frame for the new pointer position is drawn. Width and height may be
				// negative when dragging up or to the left.
				if ((pointOld0.IsEmpty == false) && (pointOld1.IsEmpty == false))
				{
					e.DrawGraphics.DrawReversibleFrame(new System.Drawing.Rectangle(pointOld0.X, pointOld0.Y, pointOld1.X - pointOld0.X, pointOld1.Y - pointOld0.Y), Color.Yellow, FrameStyle.Dashed);
				}

				System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(this.pointOld0.X, this.pointOld0.Y, e.Location.X - this.pointOld0.X, e.Location.Y - this.pointOld0.Y);
				if (pointOld0.IsEmpty == false)
				{
					if (e.Location.IsEmpty == false)
					{
						e.DrawGraphics.DrawReversibleFrame(rectangle, Color.Yellow, FrameStyle.Dashed);
					}
				}

				// The current corner is stored so that the next move can erase this frame.
				// bPostDrawRectangle marks that a real drag happened.
				this.pointOld1 = e.Location;
				this.bPostDrawRectangle = true;
			}
		}

		/// <summary>
		/// 清除绘图空间中的所有已选择的绘图元素。
		/// </summary>
		protected void ClearSelectedElements()
		{
			// Elements are unselected from the end backwards with notifications paused. Clear then
			// empties the collection in case an element did not remove itself, and a single change
			// event is raised.
			if (this.SelectedElementsCollection.Count <= 0)
			{
				return;
			}

			this.PauseRefreshSelectedElements = true;
			for (int i = this.SelectedElementsCollection.Count - 1; i >= 0; i--)
			{
				this.SelectedElementsCollection[i].IsSelected = false;
			}
			this.SelectedElementsCollection.Clear();
			this.PauseRefreshSelectedElements = false;
			this.OnSelectedElementsChanged(new EventArgs());
		}

		/// <summary>
		/// 操作选择工具绘制选择框，选择绘图元素时的事件响应方法。
		/// </summary>
		/// <param name="e">事件参数。</param>
		private void EndDrawSelectFram(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// A frame is only applied after a drag. pointOld1 must be set and differ from the
				// start, so a simple click does not select anything by area.
				if ((pointOld0.IsEmpty == false) && (pointOld1.IsEmpty == false) && (pointOld0 != pointOld1))
				{
					System.Drawing.Rectangle rectangle = new System.Drawing.Rectangle(pointOld0.X, pointOld0.Y, e.Location.X - pointOld0.X, e.Location.Y - pointOld0.Y);
					e.DrawGraphics.DrawReversibleFrame(rectangle, Color.Yellow, FrameStyle.Dashed);

					// The frame is normalised before it is converted to world coordinates.
					// Example: start (100,80) and end (40,50) give a rectangle at 100,80 with size
					// -60,-30, which becomes 40,50 with size 60,30.
					RectangleF realRect = new RectangleF(
						(float)Math.Min(rectangle.Left, rectangle.Right),
						(float)Math.Min(rectangle.Top, rectangle.Bottom),
						(float)Math.Abs(rectangle.Width),
						(float)Math.Abs(rectangle.Height));

					// 先清除掉正在选择的元素
					this.ClearSelectedElements();

					// 转换成真实的坐标
					GraphicsTransform.DeviceToWorld(e.DrawGraphics.Graphics, ref realRect);

					//协调选择的host元素
					this.PauseRefreshSelectedElements = true;
					foreach (ActiveElement av in this.ElementsList)
					{
						// Each unlocked element that allows ring selection and intersects the
						// frame has its IsSelected flag toggled. Because the selection was cleared
						// just above, elements that were in it now start unselected and are
						// selected by the frame.
						if ((av.CanBeRinged == true) && (av.Intersect(realRect) == true) && (av.IsLocked == false))
						{
							if (av.IsSelected == false)
							{
								av.IsSelected = true;
							}
							else
							{
								av.IsSelected = false;
							}
						}
					}

					this.PauseRefreshSelectedElements = false;
					this.OnSelectedElementsChanged(new EventArgs());
				}

				// The frame state is always reset after a left-button release, so the next press
				// starts clean.
				this.bPreDrawRectangle = false;
				this.bPostDrawRectangle = false;
				this.pointOld0 = new Point();
				this.pointOld1 = new Point();
			}
		}

		/// <summary>
		/// 从当前绘图空间中移出一个绘图元素。
		/// </summary>
		/// <param name="e">应当被移出的一个绘图元素。</param>
		protected void RemoveElement(ActiveElement e)
		{
			if (e == null)
			{
				return;
			}

			// Only elements that are actually in the list fire OnRemovedElement, so handlers are
			// never detached for an element this canvas does not hold.
			if (this.ElementsList.Contains(e))
			{
				this.ElementsList.Remove(e);
				this.OnRemovedElement(new AddObjectEventArgs<ActiveElement>(e));
			}
		}

		/// <summary>
		/// 事件代理
		/// </summary>
		/// <param name="sender">事件发送者。</param>
		/// <param name="e">事件参数。</param>
		[field: NonSerialized]
		public event EventHandler SelectedElementsChanged;

		/// <summary>
		/// 事件代理
		/// </summary>
		/// <param name="sender">事件发送者。</param>
		/// <param name="e">事件参数。</param>
		[field: NonSerialized]
		public event EventHandler InsideEditingElementChanged;

		/// <summary>
		/// 操作并引发被选择元素集改变的事件。
		/// </summary>
		/// <param name="e">事件参数。</param>
		protected virtual void OnSelectedElementsChanged(EventArgs e)
		{
			if (this.SelectedElementsChanged != null)
			{
				this.SelectedElementsChanged(this, e);
			}
		}

		/// <summary>
		/// 引发InsideEditingElement事件。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected virtual void OnInsideEditingElementChanged(EventArgs e)
		{
			if (this.InsideEditingElementChanged != null)
			{
				this.InsideEditingElementChanged(this, e);
			}
		}

		[Browsable(false)]
		/// <summary>
		/// 获取或设置当前绘图空间中最后一个被选择的绘图元素。		
		/// </summary>
		public ActiveElement SelectedElement
		{
			get
			{
				// Index 0 is the oldest entry still in the selection, because
				// Element_SelectedChanged appends new selections at the end.
				if (this.SelectedElementsCollection.Count >= 1)
				{
					return this.SelectedElementsCollection[0];
				}
				return null;
			}
			protected set
			{
				// Assigning null or an unselected element replaces the whole selection. Assigning
				// an element that is already selected changes nothing, so clicking one member of a
				// group keeps the group selected.
				if ((value == null) || ((value != null) && (value.IsSelected == false)))
				{
					this.ClearSelectedElements();
					if (value != null)
					{
						value.IsSelected = true;
					}
				}
			}
		}

		#endregion

		#region 公用方法
		/// <summary>
		/// 传入绘图元素调整当前绘图元素对象在绘图空间中的分布层次的方法。使选择的绘图元件置于最顶层。
		/// </summary>
		/// <param name="es">绘图元素的集合。</param>
		public void SetElementTopLayer(IEnumerable<ActiveElement> es)
		{
			foreach (ActiveElement element in es)
			{
				// When the current selection is a DetailContainer that holds the element, the
				// element is reordered inside that container. Otherwise it is reordered in this
				// canvas, and elements found in neither are skipped.
				DetailContainer container = this.SelectedElement as DetailContainer;
				if (container != null && container.Elements.Contains(element))
				{
					container.RemoveElement(element);
					container.AddElement(element);
					this.OnElementChanged(new RegionRefreshEventArgs(element, element.Region, true, true, true));
				}
				else if (this.ElementsList.Contains(element))
				{
					// Remove then Add puts the element at the end of the list, where it is painted
					// last and hit-tested first. This passes through OnRemovedElement and
					// OnAddedElement, so its handlers are detached and attached again and
					// RemovedElement and AddedElement are both raised.
					this.RemoveElement(element);
					this.AddElement(element);
					this.OnElementChanged(new RegionRefreshEventArgs(element, element.Region, true, true, true));
				}

			}
		}

		/// <summary>
		/// 传入绘图元素调整当前绘图元素对象在绘图空间中的分布层次的方法。使选择的绘图元件宽度相等。
		/// </summary>
		/// <param name="es">绘图元素的集合。</param>
		public void SetElementHorizontalEqual(IEnumerable<ActiveElement> es)
		{
			// Despite the name, this method spaces elements evenly in the horizontal direction and
			// does not change widths. The elements are first insertion-sorted by X, with equal X
			// values kept in input order. The leftmost element and the position of the rightmost
			// element's right edge stay fixed.
			List<ActiveElement> eslist = new List<ActiveElement>();
			double size = 0.0;
			double filex = 0.0;
			foreach (ActiveElement e in es)
			{
				size = size + e.Size.Width;
				if (eslist.Count <= 0)
				{
					eslist.Add(e);
				}
				else
				{
					for (int i = 0; i <= eslist.Count - 1; i++)
					{
						if (eslist[i].Location.X > e.Location.X)
						{
							eslist.Insert(i, e);
							break;
						}
						else
						{
							if (i == (eslist.Count - 1))
							{
								eslist.Add(e);
								break;
							}
						}
					}
				}
			}

			if (eslist.Count >= 1)
			{
				// The gap equals the free space across the span divided by the number of gaps.
				// Example: X 0 width 10, X 30 width 10, X 100 width 20: the span is 100-0+20=120
				// and the widths add up to 40, so the gap is (120-40)/2=40. The second element
				// moves to 50 and the third stays at 100.
				filex = (eslist[eslist.Count - 1].Location.X - eslist[0].Location.X + eslist[eslist.Count - 1].Size.Width - size) / (eslist.Count - 1);

				double oldx = eslist[0].Location.X + eslist[0].Size.Width + filex;
				// With a single element the loop body never runs and nothing moves.
				for (int i = 1; i <= eslist.Count - 1; i++)
				{
					eslist[i].Location = new LengthPoint(oldx, eslist[i].Location.Y);
					oldx = oldx + eslist[i].Size.Width + filex;
				}
			}
		}

		/// <summary>
		/// 传入绘图元素调整当前绘图元素对象在绘图空间中的分布层次的方法。使选择的绘图元件高度相等。
		/// </summary>
		/// <param name="es">绘图元素的集合。</param>
		public void SetElementVerticalEqual(IEnumerable<ActiveElement> es)
		{
			// This is the vertical counterpart of SetElementHorizontalEqual. The elements are
			// ordered by Y and spaced with equal gaps between the topmost element and the bottom
			// edge of the lowest element; heights are not changed.
			List<ActiveElement> eslist = new List<ActiveElement>();
			double size = 0.0;
			double filey = 0.0;

			foreach (ActiveElement e in es)
			{
				size = size + e.Size.Height;
				if (eslist.Count <= 0)
				{
					eslist.Add(e);
				}
				else
				{
					for (int i = 0; i <= eslist.Count - 1; i++)
					{
						if (eslist[i].Location.Y > e.Location.Y)
						{
							eslist.Insert(i, e);
							break;
						}
						else
						{
							if (i == (eslist.Count - 1))
							{
								eslist.Add(e);
								break;
							}
						}
					}
				}
			}

			if (eslist.Count >= 1)
			{
				// Example: Y 0 height 10, Y 20 height 10, Y 50 height 10: the span is 60 and the
				// heights add up to 30, so the gap is 15 and the middle element moves to Y 25.
				filey = (eslist[eslist.Count - 1].Location.Y - eslist[0].Location.Y + eslist[eslist.Count - 1].Size.Height - size) / (eslist.Count - 1);

				double oldy = eslist[0].Location.Y + eslist[0].Size.Height + filey;
				for (int i = 1; i <= eslist.Count - 1; i++)
				{
					eslist[i].Location = new LengthPoint(eslist[i].Location.X, oldy);
					oldy = oldy + eslist[i].Size.Height + filey;
				}
			}
		}

		/// <summary>
		/// 传入绘图元素调整当前绘图元素对象在绘图空间中的分布层次的方法。使选择的绘图元件置于最底层。
		/// </summary>
		/// <param name="es">绘图元素的集合。</param>
		public void SetElementBottomLayer(IEnumerable<ActiveElement> es)
		{
			foreach (ActiveElement element in es)
			{
				DetailContainer container = this.SelectedElement as DetailContainer;
				if (container != null && container.Elements.Contains(element))
				{
					container.RemoveElement(element);
					// Inserting at index 0 makes the element the first one painted and the last
					// one hit-tested among elements of its kind in that list.
					container.InsertElement(0, element);
					this.OnElementChanged(new RegionRefreshEventArgs(element, element.Region, true, true, true));
				}
				else if (this.ElementsList.Contains(element))
				{
					this.RemoveElement(element);
					this.InsertElement(0, element);
					this.OnElementChanged(new RegionRefreshEventArgs(element, element.Region, true, true, true));
				}
			}
		}

		/// <summary>
		/// 事件声明
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<RegionRefreshEventArgs> ElementChanged;

		/// <summary>
		/// 将元素区域偏移到绘图原点后刷新并引发ElementChanged事件。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected virtual void OnElementChanged(RegionRefreshEventArgs e)
		{
			// Element rectangles are in canvas coordinates, so they are shifted by OriginLocation
			// to get the area that needs repainting. Example: a rectangle at 5,5 with origin 20,30
			// becomes 25,35. The shifted rectangle stays in e, so ElementChanged listeners receive
			// the shifted value.
			RectangleF re = e.Rectangle;
			re.Offset(this.OriginLocation);
			e.Rectangle = re;
			this.OnVisualUpdate(e);

			if (this.ElementChanged != null)
			{
				this.ElementChanged(this, e);
			}
		}

		/// <summary>
		/// 左对齐绘图元素
		/// </summary>
		/// <param name="es">绘图元素的集合</param>
		public void LeftAlignmentElements(IEnumerable<ActiveElement> es)
		{
			// x starts at positive infinity so the first element always lowers it. es is
			// enumerated twice, so it must give the same items both times; for an empty sequence
			// nothing is moved.
			double x = double.PositiveInfinity;
			foreach (ActiveElement ae in es)
			{
				if (ae.Location.X < x)
				{
					x = ae.Location.X;
				}
			}
			foreach (ActiveElement ae in es)
			{
				ae.Location = new LengthPoint(x, ae.Location.Y);
			}
		}

		/// <summary>
		/// 右对齐绘图元素
		/// </summary>
		/// <param name="es">绘图元素的集合</param>
		public void RightAlignmentElements(IEnumerable<ActiveElement> es)
		{
			// Elements are aligned on the largest right edge. Example: an element at X 10 width 30
			// and one at X 50 width 5 share the right edge 55, so the first moves to X 25.
			double x = double.NegativeInfinity;
			foreach (ActiveElement ae in es)
			{
				if (ae.Location.X + ae.Size.Width > x)
				{
					x = ae.Location.X + ae.Size.Width;
				}
			}
			foreach (ActiveElement ae in es)
			{
				ae.Location = new LengthPoint(x - ae.Size.Width, ae.Location.Y);
			}
		}

		/// <summary>
		/// 水平中对齐绘图元素
		/// </summary>
		/// <param name="es">绘图元素的集合</param>
		public void HorizontalCenterAlignmentElements(IEnumerable<ActiveElement> es)
		{
			// The centre comes from the alignment rectangle, the design area at 0,0 (inside the margins,
			// or a label sheet's one label). Elements are centred on it, not on each other.
			// Example: width 210 with 10 mm margins gives centre x = 95.
			RectangleF rect = this.GetAlignmentRectangle();
			double x = (rect.Left + rect.Right) * 0.5;
			foreach (ActiveElement ae in es)
			{
				ae.Location = new LengthPoint(x - ae.Size.Width * 0.5, ae.Location.Y);
			}
		}

		/// <summary>
		/// 顶对齐绘图元素
		/// </summary>
		/// <param name="es">绘图元素的集合</param>
		public void TopAlignmentElements(IEnumerable<ActiveElement> es)
		{
			// Every element takes the smallest Y among them; X and size do not change.
			double y = double.PositiveInfinity;
			foreach (ActiveElement ae in es)
			{
				if (ae.Location.Y < y)
				{
					y = ae.Location.Y;
				}
			}
			foreach (ActiveElement ae in es)
			{
				ae.Location = new LengthPoint(ae.Location.X, y);
			}
		}

		/// <summary>
		/// 下对齐绘图元素
		/// </summary>
		/// <param name="es">绘图元素的集合</param>
		public void BottomAlignmentElements(IEnumerable<ActiveElement> es)
		{
			// Bottoms are aligned on the largest Y plus height. Example: Y 0 height 40 and Y 30
			// height 5 give bottom 40, so the second moves to Y 35.
			double y = double.NegativeInfinity;
			foreach (ActiveElement ae in es)
			{
				if (ae.Location.Y + ae.Size.Height > y)
				{
					y = ae.Location.Y + ae.Size.Height;
				}
			}
			foreach (ActiveElement ae in es)
			{
				ae.Location = new LengthPoint(ae.Location.X, y - ae.Size.Height);
			}
		}

		/// <summary>
		/// 垂直中对齐绘图元素
		/// </summary>
		/// <param name="es">绘图元素的集合</param>
		public void VerticalCenterAlignmentElements(IEnumerable<ActiveElement> es)
		{
			RectangleF rect = this.GetAlignmentRectangle();
			// Centring uses the alignment rectangle, not the elements. Example: height 297 with 10
			// margins top and bottom gives a rectangle 277 tall, centre y 138.5, so an element 20
			// tall moves to Y 128.5.
			float y = (rect.Top + rect.Bottom) * 0.5f;
			foreach (ActiveElement ae in es)
			{
				ae.Location = new LengthPoint(ae.Location.X, y - ae.Size.Height * 0.5);
			}
		}

		/// <summary>
		/// 将选择的多个图形的宽度大小编辑至相同。
		/// </summary>
		/// <param name="es">图形合集</param>
		public void ElementsSameWidth(IEnumerable<ActiveElement> es)
		{
			// The first element's width is the reference, and every element, the first included,
			// gets that width while keeping its own height.
			IEnumerator<ActiveElement> ie = es.GetEnumerator();
			ie.Reset();
			ie.MoveNext();
			if (ie.Current == null)
			{
				return;
			}
			double width = ie.Current.Size.Width;

			foreach (ActiveElement ae in es)
			{
				ae.Size = new LengthSize(width, ae.Size.Height);
			}
		}

		/// <summary>
		/// 将选择的多个图形的高度编辑至相同。
		/// </summary>
		/// <param name="es">图形合集</param>
		public void ElementsSameHeight(IEnumerable<ActiveElement> es)
		{
			// The first element's height is copied to all elements; widths are unchanged.
			IEnumerator<ActiveElement> ie = es.GetEnumerator();
			ie.Reset();
			ie.MoveNext();
			if (ie.Current == null)
			{
				return;
			}
			double height = ie.Current.Size.Height;

			foreach (ActiveElement ae in es)
			{
				ae.Size = new LengthSize(ae.Size.Width, height);
			}
		}

		/// <summary>
		/// 将选择的多个图形的宽高度编辑至相同。
		/// </summary>
		/// <param name="es">图形合集</param>
		public void ElementsSameWidthAndHeight(IEnumerable<ActiveElement> es)
		{
			// Both dimensions of the first element are copied, so all elements end up the same
			// size as the first.
			IEnumerator<ActiveElement> ie = es.GetEnumerator();
			ie.Reset();
			ie.MoveNext();
			if (ie.Current == null)
			{
				return;
			}
			double width = ie.Current.Size.Width;
			double height = ie.Current.Size.Height;

			foreach (ActiveElement ae in es)
			{
				ae.Size = new LengthSize(width, height);
			}
		}
		#endregion

		#region 属性方法

		[Browsable(false)]
		/// <summary>
		/// 获取或设置当前绘图空间是否暂停刷新选择元件改变的操作。
		/// </summary>
		public bool PauseRefreshSelectedElements
		{
			// This flag is read by Element_SelectedChanged. Whoever sets it must clear it again
			// and raise OnSelectedElementsChanged once, as ClearSelectedElements and
			// EndDrawSelectFram do.
			get
			{
				return _PauseRefreshSelectedElements;
			}
			set
			{
				if (_PauseRefreshSelectedElements != value)
				{
					_PauseRefreshSelectedElements = value;
				}
			}
		}
		[NonSerialized]
		private bool _PauseRefreshSelectedElements = false;

		/// <summary>
		/// 向绘图空间中添加一个元素。
		/// </summary>
		/// <param name="e">绘图空间中定义的绘图元素。</param>
		public void AddElement(ActiveElement e)
		{
			if (e == null)
			{
				return;
			}

			// Appending makes the new element the topmost one. OnAddedElement then attaches its
			// handlers, registers its data source and rebuilds the tab order.
			this.ElementsList.Add(e);
			this.OnAddedElement(new AddObjectEventArgs<ActiveElement>(e));
		}

		/// <summary>
		/// 向绘图空间中添加一个元素。
		/// </summary>
		/// <param name="e">绘图空间中定义的绘图元素。</param>
		public void InsertElement(int index, ActiveElement e)
		{
			if (e == null)
			{
				return;
			}

			// The index is passed to the collection unchecked; OnInsertedElement performs the same
			// wiring as an add.
			this.ElementsList.Insert(index, e);
			this.OnInsertedElement(new InsertObjectEventArgs<ActiveElement>(index, e));
		}

		/// <summary>
		/// 向确定的绘图元素转发抬起按键的消息。
		/// </summary>
		/// <param name="child">确定被转发按键抬起消息的元素。</param>
		/// <param name="e">事件参数。</param>
		protected virtual void HandKeyUpToElement(ActiveElement child, KeyEventArgs e)
		{
			// Key-up is passed through as is, with no selection logic.
			child.OnKeyUp(e);
		}

		/// <summary>
		/// 向固定的绘图元素转发键盘按放的消息。
		/// </summary>
		/// <param name="child">确定被转发按键按压消息的绘图元素。</param>
		/// <param name="e">事件参数。</param>
		protected virtual void HandKeyPressToElement(ActiveElement child, KeyPressEventArgs e)
		{
			child.OnKeyPress(e);
		}

		/// <summary>
		/// 向确定绘图元素转发按下按键的消息。
		/// </summary>
		/// <param name="child">确定被转发按键消息的元素。</param>
		/// <param name="e">事件参数。</param>
		protected virtual void HandKeyDownToElement(ActiveElement child, KeyEventArgs e)
		{
			//linked to KeyDown
			child.OnKeyDown(e);
		}

		/// <summary>
		/// 响应鼠标被按下的消息并将消息转发给被指定的绘图原件。
		/// </summary>
		/// <param name="child">鼠标击中的元素</param>
		/// <param name="e">事件参数</param>
		protected virtual void HandMouseDownToElement(ActiveElement child, MouseEventArgs e)
		{
			//linked to MouseDown
			if (((child is DetailContainer) == false) && Control.ModifierKeys == Keys.Control || Control.ModifierKeys == Keys.Shift)
			{
				if (child.IsSelected == false)
				{
					child.IsSelected = true;
				}
				else
				{
					child.IsSelected = false;
				}
			}
			else
			{
				// A plain click goes through the SelectedElement setter: the element becomes the
				// only selection unless it is already selected, in which case an existing group
				// stays intact.
				this.SelectedElement = child;
			}

			// The element receives the press after the selection has been updated, so it already
			// sees its new IsSelected state.
			child.OnMouseDown(e);
		}

		/// <summary>
		/// 响应鼠标抬起的消息并将消息转发给被鼠标击中的绘图原件。
		/// </summary>
		/// <param name="child">鼠标击中的元素</param>
		/// <param name="e">事件参数</param>
		protected virtual void HandMouseUpToElement(ActiveElement child, MouseEventArgs e)
		{
			//linked to MouseUp
			child.OnMouseUp(e);
		}

		/// <summary>
		/// 响应鼠标移动的消息并将消息转发给被鼠标击中的绘图原件。
		/// </summary>
		/// <param name="child">鼠标击中的元素</param>
		/// <param name="e">事件参数</param>
		protected virtual void HandMouseMoveToElement(ActiveElement child, MouseEventArgs e)
		{
			//linked to MouseMove
			child.IsFocal = true;
			// The element is made focal before it handles the move, so FocalElement follows the
			// pointer.
			child.OnMouseMove(e);
		}

		/// <summary>
		/// 响应鼠标单击的消息并将消息转发给被鼠标击中的绘图原件。
		/// </summary>
		/// <param name="child">鼠标击中的元素</param>
		/// <param name="e">事件参数</param>
		protected virtual void HandMouseClickToElement(ActiveElement child, MouseEventArgs e)
		{
			child.OnMouseClick(e);
		}

		/// <summary>
		/// 响应鼠标双击的消息并将消息转发给被鼠标击中的绘图原件。
		/// </summary>
		/// <param name="child">鼠标击中的元素</param>
		/// <param name="e">事件参数</param>
		protected virtual void HandMouseDoubleClickToElement(ActiveElement child, MouseEventArgs e)
		{
			child.OnMouseDoubleClick(e);
		}

		/// <summary>
		/// 处理鼠标被双击的消息。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected internal override void OnMouseDoubleClick(MouseEventArgs e)
		{
			// The double click goes to the element under the pointer, found with the usual
			// hit-test priority, and only if that element accepts double clicks.
			ActiveElement activeVisual = this.FindElementOnPoint(e.GSPoint);

			if (activeVisual != null && activeVisual.CanBeDoubleChicked)
			{
				this.HandMouseDoubleClickToElement(activeVisual, e);
			}
		}

		protected override void OnLocationChanged(LocationEventArgs e)
		{
			// The area that was covered before the move, margins included, is invalidated relative
			// to the new location. Example: moving from 0,0 to 10,5 with 10 margins invalidates a
			// rectangle starting at -20,-15 that is the page width plus 20 wide.
			this.OnVisualUpdate(new RegionRefreshEventArgs(this,
				new RectangleF((float)(e.OldLocation.X - this.Location.X - this.Margins.Left),
				(float)(e.OldLocation.Y - this.Location.Y - this.Margins.Top),
				(float)this.Size.Width + (float)(this.Margins.Left) + (float)(this.Margins.Right),
				(float)(this.Size.Height + this.Margins.Top + this.Margins.Bottom)), true, true, false));

			base.OnLocationChanged(e);
		}

		/// <summary>
		/// 引发InsideEditedObjectsChanded事件  
		/// </summary>
		/// <param name="e">事件参数</param>
		protected virtual void OnInsideEditedObjectsChanded(EventArgs e)
		{
			if (this.InsideEditedObjectsChanded != null)
			{
				this.InsideEditedObjectsChanded(this, e);
			}
		}

		/// <summary>
		/// 事件定义
		/// </summary>
		[field: NonSerialized]
		public event EventHandler InsideEditedObjectsChanded;

		/// <summary>
		/// 向绘图空间添加一个元素时，引发添加元素的事件。
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<AddObjectEventArgs<ActiveElement>> AddedElement;

		///<summary>
		///从绘图空间移出一个元素的事件。
		///</summary>
		[field: NonSerialized]
		public event EventHandler<AddObjectEventArgs<ActiveElement>> RemovedElement;

		/// <summary>
		/// 当添加一个绘图元素时，引发的事件。
		/// </summary>
		/// <param name="e">事件参数。</param>
		protected virtual void OnAddedElement(AddObjectEventArgs<ActiveElement> e)
		{
			//processor added Element events
			e.Object.Container = this;
			// Each handler attached here has a matching removal in OnRemovedElement and Dispose.
			// An element that bypasses AddElement or InsertElement therefore takes no part in
			// selection, focus, chain transforms or tab order.
			e.Object.VisualUpdate += new EventHandler<RegionRefreshEventArgs>(this.Element_VisualUpdate);
			e.Object.Moving += new EventHandler<ElementOperateArgs>(this.Element_Moving);
			e.Object.Moved += new EventHandler<ElementOperateArgs>(this.Object_Moved);
			e.Object.Rotating += new EventHandler<ElementOperateArgs>(this.Element_Rotating);
			e.Object.Shearing += new EventHandler<ElementOperateArgs>(this.Element_Shearing);
			e.Object.Zooming += new EventHandler<ElementOperateArgs>(this.Element_Zooming);
			e.Object.MovingRotateOrigin += new EventHandler<ElementOperateArgs>(this.Element_MovingRotateOrigin);
			e.Object.OperateEnd += new OperateEventHandler(this.Element_OperateOver);
			e.Object.IsFocaledChanged += new EventHandler(this.Element_FocaledChanged);
			e.Object.IsSelectedChanged += new EventHandler(this.Element_SelectedChanged);
			e.Object.IsInsideEditingChanged += new EventHandler(this.Element_IsEdittingChanged);

			e.Object.TabKeyDown += new KeyEventHandle(this.Element_TabKeyDown);

			e.Object.OperateStateChanged += new OperateEventHandler(this.Object_OperateStateChanged);

			// An element that was already selected before it was added raised its selection change
			// before this canvas was listening, so it is put into the collection here.
			if (e.Object.IsSelected == true && this.SelectedElementsCollection.Contains(e.Object) == false)
			{
				this.SelectedElementsCollection.Add(e.Object);
			}

			this.OnElementChanged(new RegionRefreshEventArgs(e.Object, e.Object.Region, true, true, true));

			// A data element gets this canvas as its fill container, and its current source is
			// registered in DataSourceContainer if it is not there yet. Later source changes are
			// followed by de_DataSourceChanged and NewObject_DataSourceChanged.
			DataElement de = e.Object as DataElement;
			if (de != null)
			{
				de.FillContainer = this;
				de.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(this.de_DataSourceChanged);
				if (de.TargetDataSource != null)
				{
					de.TargetDataSource.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
					if (de.TargetDataSource.DataSource != null && !this.DataSourceContainer.DataSources.Contains(de.TargetDataSource.DataSource))
					{
						this.DataSourceContainer.AddDataSource(de.TargetDataSource.DataSource);
					}
				}
			}

			// A detail container passes its selection, membership and repaint events up to this
			// canvas. Its existing children get the transform and data handlers through
			// AddDetailContainerElementEvent.
			DetailContainer dc = e.Object as DetailContainer;
			if (dc != null)
			{
				dc.SelectedElementsChanged += new EventHandler(this.container_SelectedElementsChanged);
				dc.AddedElement += new EventHandler<AddObjectEventArgs<ActiveElement>>(this.container_AddedElement);
				dc.InsertedElement += new EventHandler<InsertObjectEventArgs<ActiveElement>>(this.container_InsertedElement);
				dc.RemovedElement += new EventHandler<AddObjectEventArgs<ActiveElement>>(this.container_RemovedElement);
				dc.ElementChanged += new EventHandler<RegionRefreshEventArgs>(this.container_ElementChanged);

				foreach (ActiveElement ae in dc.Elements)
				{
					this.AddDetailContainerElementEvent(ae);
				}
			}

			// AddedElement is raised only after all wiring is done, so subscribers see a fully
			// connected element.
			if (this.AddedElement != null)
			{
				this.AddedElement(this, e);
			}

			// The tab order is rebuilt after every add, insert and remove.
			this.SortElements();
		}

		private void container_ElementChanged(object sender, RegionRefreshEventArgs e)
		{
			// The container has already shifted the rectangle by its own origin; OnElementChanged
			// shifts it again by this canvas's origin.
			this.OnElementChanged(e);
		}

		private void Object_OperateStateChanged(object sender, OperateEventArgs e)
		{
			this.OnOperateStateChanged(e);
		}

		/// <summary>
		/// Children of detail containers get only the transform, operate-state and data-source
		/// handlers. Their selection and focus stay with their container, but their chain-reaction
		/// moves, rotations and zooms still reach this canvas's handlers.
		/// </summary>
		private void AddDetailContainerElementEvent(ActiveElement av)
		{
			av.Moving += new EventHandler<ElementOperateArgs>(this.Element_Moving);
			av.Rotating += new EventHandler<ElementOperateArgs>(this.Element_Rotating);
			av.Shearing += new EventHandler<ElementOperateArgs>(this.Element_Shearing);
			av.Zooming += new EventHandler<ElementOperateArgs>(this.Element_Zooming);
			av.MovingRotateOrigin += new EventHandler<ElementOperateArgs>(this.Element_MovingRotateOrigin);

			av.OperateStateChanged += new OperateEventHandler(this.Object_OperateStateChanged);

			DataElement de = av as DataElement;
			if (de != null)
			{
				de.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(this.de_DataSourceChanged);
				if (de.TargetDataSource != null)
				{
					de.TargetDataSource.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
					if (de.TargetDataSource.DataSource != null && !this.DataSourceContainer.DataSources.Contains(de.TargetDataSource.DataSource))
					{
						this.DataSourceContainer.AddDataSource(de.TargetDataSource.DataSource);
					}
				}
			}
		}

		/// <summary>
		/// Called when a detail container drops a child: the child's handlers are detached and its
		/// data source may be released.
		/// </summary>
		private void container_RemovedElement(object sender, AddObjectEventArgs<ActiveElement> e)
		{
			this.RemoveDetailContainerElementEvent(e.Object);
		}

		private void RemoveDetailContainerElementEvent(ActiveElement e)
		{
			e.Moving -= new EventHandler<ElementOperateArgs>(this.Element_Moving);
			e.Rotating -= new EventHandler<ElementOperateArgs>(this.Element_Rotating);
			e.Shearing -= new EventHandler<ElementOperateArgs>(this.Element_Shearing);
			e.Zooming -= new EventHandler<ElementOperateArgs>(this.Element_Zooming);
			e.MovingRotateOrigin -= new EventHandler<ElementOperateArgs>(this.Element_MovingRotateOrigin);
			e.OperateStateChanged -= new OperateEventHandler(this.Object_OperateStateChanged);

			DataElement de = e as DataElement;
			if (de != null)
			{
				de.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(this.de_DataSourceChanged);
				if (de.TargetDataSource != null)
				{
					de.TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
					// A source is released only if no other element still uses it and it is still
					// registered.
					if (de.TargetDataSource.DataSource != null && !this.IsUsingDataSource(de.TargetDataSource.DataSource)
						&& this.DataSourceContainer.DataSources.Contains(de.TargetDataSource.DataSource))
					{
						this.DataSourceContainer.RemoveDataSource(de.TargetDataSource.DataSource);
					}
				}
			}
		}

		private void container_InsertedElement(object sender, InsertObjectEventArgs<ActiveElement> e)
		{
			this.AddDetailContainerElementEvent(e.Object);
		}

		private void container_AddedElement(object sender, AddObjectEventArgs<ActiveElement> e)
		{
			this.AddDetailContainerElementEvent(e.Object);
		}

		private void container_SelectedElementsChanged(object sender, EventArgs e)
		{
			this.OnSelectedElementsChanged(e);
		}

		/// <summary>
		/// When a top-level element finishes moving, its centre is hit-tested for a detail
		/// container. If the centre falls inside one, the element moves into that container.
		/// </summary>
		private void Object_Moved(object sender, ElementOperateArgs e)
		{
			ActiveElement ae = sender as ActiveElement;
			if (ae != null)
			{
				if (!(ae is DetailContainer))
				{
					// Example: an element at 50,40 of size 20,10 has its centre at 60,45. If that
					// point is inside a container whose OriginLocation is 30,20, the element's new
					// location inside the container is 20,20.
					DetailContainer dc = this.FindDrapContainerPoint(new PointF((float)(ae.Location.X + ae.Size.Width * 0.5), (float)(ae.Location.Y + ae.Size.Height * 0.5)));
					if (dc != null && dc != ae && !(ae is DetailContainer))
					{
						ae.Location = new LengthPoint(ae.Location.X - dc.OriginLocation.X, ae.Location.Y - dc.OriginLocation.Y);
						this.RemoveElement(ae);
						dc.AddElement(ae);

						// The receiving container becomes focal and selected, so it is the active
						// target after the drop.
						dc.IsFocal = true;
						dc.IsSelected = true;
					}
				}
			}
		}

		private void DataSource_PositionChanged(object sender, EventArgs e)
		{
			// Any contained source that changes row sets off a sync that starts from that source,
			// with trigger true.
			this.SetDataPostion(sender as DataSource, true);
		}

		private void de_DataSourceChanged(object sender, ObjectReplaceEventArgs<TargetDataSource> e)
		{
			// The old source is released and unsubscribed only when nothing else uses it. The new
			// source is added and subscribed only when it is not yet registered.
			if (e.OldObject != null && e.OldObject != null && !this.IsUsingDataSource(e.OldObject.DataSource)
				&& this.DataSourceContainer.DataSources.Contains(e.OldObject.DataSource))
			{
				this.DataSourceContainer.RemoveDataSource(e.OldObject.DataSource);
				e.OldObject.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(this.NewObject_DataSourceChanged);
			}
			if (e.NewObject != null && e.NewObject.DataSource != null && !this.DataSourceContainer.DataSources.Contains(e.NewObject.DataSource))
			{
				this.DataSourceContainer.AddDataSource(e.NewObject.DataSource);
				e.NewObject.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(this.NewObject_DataSourceChanged);
			}
		}

		private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
		{
			// The same rule as de_DataSourceChanged, one level down: a TargetDataSource now points
			// at a different DataSource, so the old one is dropped if unused and the new one is
			// registered if missing.
			if (e.OldObject != null && e.OldObject != null && !this.IsUsingDataSource(e.OldObject)
				&& this.DataSourceContainer.DataSources.Contains(e.OldObject))
			{
				this.DataSourceContainer.RemoveDataSource(e.OldObject);
			}
			if (e.NewObject != null && e.NewObject != null && !this.DataSourceContainer.DataSources.Contains(e.NewObject))
			{
				this.DataSourceContainer.AddDataSource(e.NewObject);
			}
		}

		protected virtual bool IsUsingDataSource(DataSource ds)
		{
			// The search covers top-level elements and the direct children of detail containers,
			// comparing by reference. OnRemovedElement calls this after the element has left
			// ElementsList, so the element being removed never counts as a user of its own source.
			foreach (ActiveElement ae in this.Elements)
			{
				DetailContainer dc = ae as DetailContainer;
				if (dc != null)
				{
					foreach (ActiveElement ae2 in dc.Elements)
					{
						DataElement de2 = ae2 as DataElement;
						if (de2 != null && de2.TargetDataSource != null && de2.TargetDataSource.DataSource == ds)
						{
							return true;
						}
					}
				}

				DataElement de = ae as DataElement;
				if (de != null && de.TargetDataSource != null && de.TargetDataSource.DataSource == ds)
				{
					return true;
				}
			}

			// The main data source is matched by name, so the source named by MainDataSource
			// always counts as used even when no element binds it.
			if (ds != null && String.Compare(this.MainDataSource, ds.Name) == 0)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// 向绘图空间中插入 一个元件时发生的事件
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<InsertObjectEventArgs<ActiveElement>> InsertedElement;

		/// <summary>
		/// 向绘图空间添加一个元素时分发相关的事件。
		/// </summary>
		/// <param name="e">事件参数。</param>
		protected virtual void OnInsertedElement(InsertObjectEventArgs<ActiveElement> e)
		{
			//processor added Element events
			e.Object.Container = this;
			// The same wiring as OnAddedElement, so an element that is inserted at an index is
			// treated exactly like one that is appended.
			e.Object.VisualUpdate += new EventHandler<RegionRefreshEventArgs>(this.Element_VisualUpdate);
			e.Object.Moving += new EventHandler<ElementOperateArgs>(this.Element_Moving);
			e.Object.Moved += new EventHandler<ElementOperateArgs>(this.Object_Moved);
			e.Object.Rotating += new EventHandler<ElementOperateArgs>(this.Element_Rotating);
			e.Object.Shearing += new EventHandler<ElementOperateArgs>(this.Element_Shearing);
			e.Object.Zooming += new EventHandler<ElementOperateArgs>(this.Element_Zooming);
			e.Object.MovingRotateOrigin += new EventHandler<ElementOperateArgs>(this.Element_MovingRotateOrigin);
			e.Object.OperateEnd += new OperateEventHandler(this.Element_OperateOver);
			e.Object.IsFocaledChanged += new EventHandler(this.Element_FocaledChanged);
			e.Object.IsSelectedChanged += new EventHandler(this.Element_SelectedChanged);
			e.Object.IsInsideEditingChanged += new EventHandler(this.Element_IsEdittingChanged);

			e.Object.TabKeyDown += new KeyEventHandle(this.Element_TabKeyDown);

			e.Object.OperateStateChanged += new OperateEventHandler(this.Object_OperateStateChanged);

			// An element that arrives already selected is added to the selection collection
			// directly, because its earlier change was not observed.
			if (e.Object.IsSelected == true && this.SelectedElementsCollection.Contains(e.Object) == false)
			{
				this.SelectedElementsCollection.Add(e.Object);
			}
			this.OnElementChanged(new RegionRefreshEventArgs(e.Object, e.Object.Region, true, true, true));

			DataElement de = e.Object as DataElement;
			if (de != null)
			{
				de.FillContainer = this;
				de.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(this.de_DataSourceChanged);
				if (de.TargetDataSource != null)
				{
					de.TargetDataSource.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
					if (de.TargetDataSource.DataSource != null && !this.DataSourceContainer.DataSources.Contains(de.TargetDataSource.DataSource))
					{
						this.DataSourceContainer.AddDataSource(de.TargetDataSource.DataSource);
					}
				}
			}

			DetailContainer dc = e.Object as DetailContainer;
			if (dc != null)
			{
				dc.SelectedElementsChanged += new EventHandler(this.container_SelectedElementsChanged);
				dc.AddedElement += new EventHandler<AddObjectEventArgs<ActiveElement>>(this.container_AddedElement);
				dc.RemovedElement += new EventHandler<AddObjectEventArgs<ActiveElement>>(this.container_RemovedElement);
				dc.ElementChanged += new EventHandler<RegionRefreshEventArgs>(this.container_ElementChanged);

				foreach (ActiveElement ae in dc.Elements)
				{
					this.AddDetailContainerElementEvent(ae);
				}
			}

			// InsertedElement is raised after wiring; the tab order is then rebuilt from the new
			// list order.
			if (this.InsertedElement != null)
			{
				this.InsertedElement(this, e);
			}

			this.SortElements();
		}

		/// <summary>
		/// 事件关联的处理方法。
		/// </summary>
		/// <param name="sender">事件发送者。</param>
		/// <param name="e">事件参数。</param>
		private void Element_MovingRotateOrigin(object sender, ElementOperateArgs e)
		{
			// Moving the rotation origin spreads the same way as shear and rotate: to the selected
			// children of every detail container, then to this canvas's selected elements,
			// excluding the originator.
			if (!e.IsChainReaction)
			{
				return;
			}

			foreach (var aev in this.Elements)
			{
				DetailContainer dc = aev as DetailContainer;
				if (dc != null)
				{
					foreach (var ae in dc.SelectedElements)
					{
						if (ae != e.Former && ae.IsChainReaction)
						{
							e.AbsoluteOperate = false;
							ae.MoveRotateOrigin(e);
						}
					}
				}
			}

			foreach (var ae in this.SelectedElementsCollection)
			{
				if (ae != e.Former && ae.IsChainReaction)
				{
					e.AbsoluteOperate = false;
					ae.MoveRotateOrigin(e);
				}
			}
		}

		/// <summary>
		/// 引发移出一个绘图元素的事件
		/// </summary>
		protected virtual void OnRemovedElement(AddObjectEventArgs<ActiveElement> e)
		{
			//processor removed Element events
			if (e.Object.IsFocal == true)
			{
				e.Object.IsFocal = false;
			}

			if (e.Object.IsFocal == true)
			{
				e.Object.IsSelected = false;
			}

			if (e.Object.IsInsideEditing == true)
			{
				e.Object.IsInsideEditing = false;
			}

			// Each handler attached in OnAddedElement or OnInsertedElement is removed here, so a
			// removed element no longer drives this canvas.
			e.Object.VisualUpdate -= new EventHandler<RegionRefreshEventArgs>(this.Element_VisualUpdate);
			e.Object.Moving -= new EventHandler<ElementOperateArgs>(this.Element_Moving);
			e.Object.Moved -= new EventHandler<ElementOperateArgs>(this.Object_Moved);
			e.Object.Rotating -= new EventHandler<ElementOperateArgs>(this.Element_Rotating);
			e.Object.Shearing -= new EventHandler<ElementOperateArgs>(this.Element_Shearing);
			e.Object.Zooming -= new EventHandler<ElementOperateArgs>(this.Element_Zooming);
			e.Object.MovingRotateOrigin -= new EventHandler<ElementOperateArgs>(this.Element_MovingRotateOrigin);
			e.Object.OperateEnd -= new OperateEventHandler(this.Element_OperateOver);
			e.Object.IsFocaledChanged -= new EventHandler(this.Element_FocaledChanged);
			e.Object.IsSelectedChanged -= new EventHandler(this.Element_SelectedChanged);
			e.Object.IsInsideEditingChanged -= new EventHandler(this.Element_IsEdittingChanged);
			e.Object.TabKeyDown -= new KeyEventHandle(this.Element_TabKeyDown);
			e.Object.OperateStateChanged -= new OperateEventHandler(this.Object_OperateStateChanged);

			// The element has already been taken out of ElementsList, so IsUsingDataSource only
			// counts the remaining elements when deciding whether to release its source.
			DataElement de = e.Object as DataElement;
			if (de != null)
			{
				de.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(this.de_DataSourceChanged);
				if (de.TargetDataSource != null)
				{
					de.TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
					if (de.TargetDataSource.DataSource != null && !this.IsUsingDataSource(de.TargetDataSource.DataSource)
						&& this.DataSourceContainer.DataSources.Contains(de.TargetDataSource.DataSource))
					{
						this.DataSourceContainer.RemoveDataSource(de.TargetDataSource.DataSource);
					}
				}
			}

			// The element leaves the selection and the area it covered is repainted.
			if (this.SelectedElementsCollection.Contains(e.Object))
			{
				this.SelectedElementsCollection.Remove(e.Object);
			}

			this.OnElementChanged(new RegionRefreshEventArgs(e.Object, e.Object.Region, true, true, true));

			// A removed detail container stops passing events up, and each of its children loses
			// the handlers added by AddDetailContainerElementEvent.
			DetailContainer dc = e.Object as DetailContainer;
			if (dc != null)
			{
				dc.SelectedElementsChanged -= new EventHandler(this.container_SelectedElementsChanged);
				dc.AddedElement -= new EventHandler<AddObjectEventArgs<ActiveElement>>(this.container_AddedElement);
				dc.InsertedElement -= new EventHandler<InsertObjectEventArgs<ActiveElement>>(this.container_InsertedElement);
				dc.RemovedElement -= new EventHandler<AddObjectEventArgs<ActiveElement>>(this.container_RemovedElement);
				dc.ElementChanged -= new EventHandler<RegionRefreshEventArgs>(this.container_ElementChanged);

				foreach (ActiveElement ae in dc.Elements)
				{
					this.RemoveDetailContainerElementEvent(ae);
				}
			}

			if (this.RemovedElement != null)
			{
				this.RemovedElement(this, e);
			}

			this.SortElements();
		}

		/// <summary>
		/// 使指定的绘图元素在绘图空间中被指定的方式放倒高一级的位置，如果不存在，依然位于相应位置。
		/// </summary>
		/// <param name="e">待移动的元素。</param>
		public void SetElementLastLayer(ActiveElement e)
		{
			// This moves the element one step towards the top. Example: list A,B,C with e = A: A
			// is removed, then inserted at 1, giving B,A,C. With e = B, after removal the count is
			// 2 and index 1 is the last position, so Add gives A,C,B. An element that is already
			// last does not move.
			DetailContainer container = this.SelectedElement as DetailContainer;
			if (container != null && container.Elements.Contains(e))
			{
				int i = container.Elements.IndexOf(e);

				if (i >= container.Elements.Count - 1)
				{
					return;
				}

				container.RemoveElement(e);

				// This test uses the count after removal, which is one less than before.
				if (i == container.Elements.Count - 1)
				{
					container.AddElement(e);
				}
				else
				{
					container.InsertElement(i + 1, e);
				}

				this.OnElementChanged(new RegionRefreshEventArgs(e, e.Region, true, true, true));
			}
			else if (this.ElementsList.Contains(e))
			{
				int i = this.ElementsList.IndexOf(e);

				if (i >= this.ElementsList.Count - 1)
				{
					return;
				}

				this.RemoveElement(e);

				if (i == this.ElementsList.Count - 1)
				{
					this.AddElement(e);
				}
				else
				{
					this.InsertElement(i + 1, e);
				}

				this.OnElementChanged(new RegionRefreshEventArgs(e, e.Region, true, true, true));
			}
		}

		/// <summary>
		/// 使指定的绘图元素在绘图空间中被指定的方式放倒低一级的位置，如果不存在，依然位于相应位置。
		/// </summary>
		/// <param name="e">待移动的元素。</param>
		public void SetElementNextLayer(ActiveElement e)
		{
			// This moves the element one step towards the bottom. Example: A,B,C with e = C: C is
			// removed and inserted at 1, giving A,C,B. An element that is already first does not
			// move.
			DetailContainer container = this.SelectedElement as DetailContainer;
			if (container != null && container.Elements.Contains(e))
			{
				int i = container.Elements.IndexOf(e);

				if (i <= 0)
				{
					return;
				}

				container.RemoveElement(e);
				container.InsertElement(i - 1, e);

				this.OnElementChanged(new RegionRefreshEventArgs(e, e.Region, true, true, true));
			}
			else if (this.ElementsList.Contains(e))
			{
				int i = this.ElementsList.IndexOf(e);

				if (i <= 0)
				{
					return;
				}

				this.RemoveElement(e);
				this.InsertElement(i - 1, e);

				this.OnElementChanged(new RegionRefreshEventArgs(e, e.Region, true, true, true));
			}
		}
		#endregion

		#region 背景Metafile

		/// <summary>
		/// 获取或设置当前绘图容器中的背景图片的媒体文件。
		/// </summary>
		[Editor(typeof(MetafileUITypeEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(PictureConverter))]
		[Obfuscation(Exclude = true)]
		[CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DisplayNameByCulture("VisualContainer_BackgroundMetafile_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DescriptionByCulture("VisualContainer_BackgroundMetafile_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		public byte[] BackgroundMetafile
		{
			get
			{
				return this._BackgroundMetafile;
			}
			set
			{
				// Arrays are compared by reference, so assigning a new array with the same bytes
				// still reloads the image.
				if (this._BackgroundMetafile != value)
				{
					this._BackgroundMetafile = value;

					if (this._BackgroundMetafile != null)
					{
						// The previous stream is closed before a new one is opened over the new
						// bytes. The stream is kept as a field because an Image created with
						// FromStream needs its stream to stay open for as long as the image is
						// used.
						if (this.streamBackgroundMetafile != null)
						{
							this.streamBackgroundMetafile.Close();
						}
						this.streamBackgroundMetafile = new MemoryStream(this.BackgroundMetafile);
						// 如果该Metafile是PlaceableMetafile，那么该过程会调用相应的转换过程
						this.BackgroundImage = Image.FromStream(this.streamBackgroundMetafile);
					}
					else
					{
						// A null array clears the image, which raises BackgroundImageChanged and
						// repaints.
						this.BackgroundImage = null;
					}

				}
			}
		}
		private byte[] _BackgroundMetafile = null;
		private MemoryStream streamBackgroundMetafile = null;

		private System.Drawing.Image _BackgroundImage = null;
		/// <summary>
		/// 获取或设置当前绘图容器的背景图。
		/// </summary>
		protected internal System.Drawing.Image BackgroundImage
		{
			get
			{
				return _BackgroundImage;
			}
			private set
			{
				// Only a real change raises BackgroundImageChanged and repaints the canvas. The
				// setter is private, so the image can only be changed through BackgroundMetafile.
				if (this._BackgroundImage != value)
				{
					this._BackgroundImage = value;
					this.OnBackgroundImageChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// 当背景图改变是引发的事件。
		/// </summary>
		/// <param name="e">事件参数。</param>
		protected virtual void OnBackgroundImageChanged(EventArgs e)
		{
			if (this.BackgroundImageChanged != null)
			{
				this.BackgroundImageChanged(this, e);
			}

			// Listeners are told first, then the area returned by GetVisualUpdateRegion is
			// repainted.
			this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
		}

		/// <summary>
		/// 事件定义。
		/// </summary>
		[field: NonSerialized]
		public event EventHandler BackgroundImageChanged;
		#endregion

		#region IsGray
		/// <summary>
		/// 获取或设置当前元素是否要以灰度显示
		/// </summary>
		[CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DisplayNameByCulture("VisualContainer_IsGray_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DescriptionByCulture("VisualContainer_IsGray_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[Browsable(true)]
		[Obfuscation(Exclude = true)]
		[TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
		public new bool IsGray
		{
			get
			{
				// Get and set go straight to base.IsGray; the redeclaration carries the
				// property-grid attributes listed above.
				return base.IsGray;
			}
			set
			{
				base.IsGray = value;
			}
		}
		#endregion

		#region 类成员方法
		/// <summary>
		/// 绘制画布，即背景图。
		/// </summary>
		/// <param name="ds">提供用于执行图形操作的对象。</param>
		public void DrawContainer(DrawGraphics ds)
		{
			// The page is drawn differently for each target. The screen gets the fill, the
			// background image and outline frames. An image target gets the fill and background
			// image without frames. Print and preview shift everything back by the margins and can
			// leave out the background image.
			switch (ds.DrawTarget)
			{
				case DrawTarget.Display:
					// Inside this case the target is Display, so the test below is false and the
					// fill uses ToVirtualColor of the background colour.
					if (this.BackgroundColor != Color.Empty)
					{
						if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview || ds.DrawTarget == DrawTarget.Image)
						{
							ds.Graphics.FillRectangle(new SolidBrush(this.BackgroundColor), (float)this.Location.X, (float)this.Location.Y, (float)this.Size.Width, (float)this.Size.Height);
						}
						else
						{
							ds.Graphics.FillRectangle(new SolidBrush(this.ToVirtualColor(this.BackgroundColor)), (float)this.Location.X, (float)this.Location.Y, (float)this.Size.Width, (float)this.Size.Height);
						}
					}

					if (this.BackgroundImage != null)
					{
						Image image = this.BackgroundImage;
						// The three points are the top-left, top-right and bottom-left corners, so
						// the image is stretched to fill the page rectangle.
						PointF[] points = new PointF[]{
															  new PointF((float)this.Location.X, (float)this.Location.Y),
															  new PointF((float)(this.Location.X + this.Size.Width), (float)this.Location.Y),
															  new PointF((float)this.Location.X, (float)(this.Location.Y + this.Size.Height))
														  };

						if (!this.IsGray)
						{
							GraphicsTransform.DrawImage(ds.Graphics, image, points);
						}
						else
						{
							// The colour matrix keeps the red, green and blue channels and scales
							// alpha by 0.2, so the background image is drawn at one fifth of its
							// opacity.
							ColorMatrix matrix = new ColorMatrix(new float[][]{
																				  new float[]{1.0F, 0.0F, 0.0F, 0.0F, 0.0F}, 
																				  new float[]{0.0F, 1.0F, 0.0F, 0.0F, 0.0F}, 
																				  new float[]{0.0F, 0.0F, 1.0F, 0.0F, 0.0F}, 
																				  new float[]{0.0F, 0.0F, 0.0F, 0.2F, 0.0F}, 
																				  new float[]{0.0F, 0.0F, 0.0F, 0.0F, 1.0F}});

							ImageAttributes attributes = new ImageAttributes();

							// A metafile background is turned into a Bitmap before it is drawn
							// with image attributes, because the matrix is set for
							// ColorAdjustType.Bitmap.
							if (image as Bitmap == null && image != null)
							{
								image = new Bitmap(image);
							}

							attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

							GraphicsTransform.DrawImage(ds.Graphics, image, points, new RectangleF(0, 0, image.Width, image.Height), GraphicsUnit.Pixel, attributes);
						}
					}

					//添加Container的边框
					ds.Graphics.DrawRectangle(new Pen(Color.Black, 0.2f),
						(float)this.Location.X,
						(float)this.Location.Y,
						(float)this.Size.Width,
						(float)this.Size.Height);

					// A thin black line marks the page edge and a light blue line marks the margin
					// box. Both appear only on screen.
					ds.Graphics.DrawRectangle(new Pen(Color.LightSteelBlue, 0.1f),
						(float)(this.Location.X + this.Margins.Left),
						(float)(this.Location.Y + this.Margins.Top),
						(float)(this.Size.Width - this.Margins.Left - this.Margins.Right),
						(float)(this.Size.Height - this.Margins.Top - this.Margins.Bottom));

					break;

				case DrawTarget.Image:
					// For an image target the test below is true, so the plain background colour
					// is used.
					if (this.BackgroundColor != Color.Empty)
					{
						if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview || ds.DrawTarget == DrawTarget.Image)
						{
							ds.Graphics.FillRectangle(new SolidBrush(this.BackgroundColor), (float)this.Location.X, (float)this.Location.Y, (float)this.Size.Width, (float)this.Size.Height);
						}
						else
						{
							ds.Graphics.FillRectangle(new SolidBrush(this.ToVirtualColor(this.BackgroundColor)), (float)this.Location.X, (float)this.Location.Y, (float)this.Size.Width, (float)this.Size.Height);
						}
					}

					if (this.BackgroundImage != null)
					{
						Image image = this.BackgroundImage;
						PointF[] points = new PointF[]{
															  new PointF((float)this.Location.X, (float)this.Location.Y),
															  new PointF((float)(this.Location.X + this.Size.Width), (float)this.Location.Y),
															  new PointF((float)this.Location.X, (float)(this.Location.Y + this.Size.Height))
														  };

						if (!this.IsGray)
						{
							GraphicsTransform.DrawImage(ds.Graphics, image, points);
						}
						else
						{
							ColorMatrix matrix = new ColorMatrix(new float[][]{
																				  new float[]{1.0F, 0.0F, 0.0F, 0.0F, 0.0F}, 
																				  new float[]{0.0F, 1.0F, 0.0F, 0.0F, 0.0F}, 
																				  new float[]{0.0F, 0.0F, 1.0F, 0.0F, 0.0F}, 
																				  new float[]{0.0F, 0.0F, 0.0F, 0.2F, 0.0F}, 
																				  new float[]{0.0F, 0.0F, 0.0F, 0.0F, 1.0F}});

							ImageAttributes attributes = new ImageAttributes();

							if (image as Bitmap == null && image != null)
							{
								image = new Bitmap(image);
							}

							attributes.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

							GraphicsTransform.DrawImage(ds.Graphics, image, points, new RectangleF(0, 0, image.Width, image.Height), GraphicsUnit.Pixel, attributes);
						}
					}
					break;

				case DrawTarget.Print:
				case DrawTarget.PrintPreview:
					if (this.BackgroundColor != Color.Empty)
					{
						if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview || ds.DrawTarget == DrawTarget.Image)
						{
							// PrintPage moves the origin to the margin corner, so the fill starts
							// at minus the margins to cover the paper from its own corner.
							// Example: location 0,0 with margins 10 fills from -10,-10.
							ds.Graphics.FillRectangle(new SolidBrush(this.BackgroundColor), (float)(this.Location.X - this.Margins.Left), (float)(this.Location.Y - this.Margins.Top), (float)this.Size.Width, (float)this.Size.Height);
						}
						else
						{
							ds.Graphics.FillRectangle(new SolidBrush(this.ToVirtualColor(this.BackgroundColor)), (float)(this.Location.X - this.Margins.Left), (float)(this.Location.Y - this.Margins.Top), (float)this.Size.Width, (float)this.Size.Height);
						}
					}

					if (this.BackgroundImage != null)
					{
						Image image = this.BackgroundImage;
						PointF[] points = new PointF[]{
														  new PointF((float)(this.Location.X - this.Margins.Left), (float)(this.Location.Y - this.Margins.Top)),
														  new PointF((float)(this.Location.X + this.Size.Width - this.Margins.Left), (float)(this.Location.Y - this.Margins.Top)),
														  new PointF((float)(this.Location.X - this.Margins.Left), (float)(this.Location.Y + this.Size.Height - this.Margins.Top))
													  };
						// With BackgroundNotPrint set the background image is left out of print
						// and preview, but the background colour above is still filled.
						if (!this.BackgroundNotPrint)
						{
							GraphicsTransform.DrawImage(ds.Graphics, image, points);
						}
					}
					break;
			}
		}

		///<summary>
		///获取绘图空间中Element的多个对齐方式的大小框
		///</summary>
		///<returns>RectangleF 返回可以对齐布局元件的矩形</returns>
		public virtual RectangleF GetAlignmentRectangle()
		{
			// The rectangle sits at 0,0 with the page size minus the margins.
			// HorizontalCenterAlignmentElements and VerticalCenterAlignmentElements centre
			// elements on it.
			return new RectangleF(0, 0, (float)(this.Size.Width - Margins.Left - Margins.Right), (float)(this.Size.Height - Margins.Top - Margins.Bottom));
		}

		/// <summary>
		/// 引发AlignmentRectangleChanged事件
		/// </summary>
		/// <param name="e">事件参数</param>
		protected virtual void OnAlignmentRectangleChanged(EventArgs e)
		{
			if (this.AlignmentRectangleChanged != null)
			{
				this.AlignmentRectangleChanged(this, e);
			}
		}

		/// <summary>
		/// 用于布局元件的矩形改变事件
		/// </summary>
		[field: NonSerialized]
		public event EventHandler AlignmentRectangleChanged;
		#endregion

		#region 传递操作信息
		/// <summary>
		/// 该方法提供一种方式，接收一个操作，并响应它代表的意义。
		/// </summary>
		/// <param name="operate">操作对象。</param>
		public override void SendOperate(OperateInfo operate)
		{
			string operateCode = operate.Code;
			// "SetJoinControl" is a switch, not a tool: it turns parent-child row syncing on or
			// off. Any other operation becomes CurrentOperate, whose Command selects the Create,
			// Delete, Erasure or default branch in the mouse handlers.
			if (operateCode == "SetJoinControl")
			{
				this.JoinControl = operate.Effective;
			}
			else
			{
				this.CurrentOperate = operate;
			}
		}

		/// <summary>
		/// 获取或设置是否使用父子的关联控制
		/// </summary>
		[Browsable(false)]
		protected bool JoinControl
		{
			get
			{
				return this._JoinControl;
			}
			set
			{
				// While this is false, SetDataPostion returns at once, so no join or DataIndex
				// change moves any row.
				this._JoinControl = value;
			}
		}

		/// <summary>
		/// 获取或设置当前是否使用父子的关联控制
		/// </summary>
		[NonSerialized]
		private bool _JoinControl = false;

		/// <summary>
		/// 该方法提供一种方式，接收一个操作，并响应它代表的意义
		/// </summary>
		/// <param name="operate">操作对象</param>
		public override void SendCommand(OperateInfo operate)
		{
			// Commands are applied to each selected element; the canvas itself does nothing with
			// them.
			foreach (ActiveElement ae in this.SelectedElements)
			{
				ae.SendCommand(operate);
			}
		}

		/// <summary>
		/// 获取或设置当前绘图元件的操作顺序。
		/// </summary>
		[Browsable(false)]
		public OperateInfo CurrentOperate
		{
			get
			{
				// A Null operation is created on demand, so the mouse handlers can always read
				// Command without a null check.
				if (this._CurrentOperate == null)
				{
					this._CurrentOperate = new OperateInfo("Null", OperateType.Null);
				}
				return this._CurrentOperate;
			}
			set
			{
				// A change is reported only when Command or Code differs, or when the value
				// switches between null and non-null. Assigning an operation equal in both fields
				// keeps the old instance and raises nothing.
				if (this._CurrentOperate != null && value != null
					&& (this._CurrentOperate.Command != value.Command || this._CurrentOperate.Code != value.Code))
				{
					this._CurrentOperate = value;
					this.OnOperateStateChanged(new OperateEventArgs(this.CurrentOperate));
				}
				else if (this._CurrentOperate == null && value != null || this._CurrentOperate != null && value == null)
				{
					this._CurrentOperate = value;
					// After null is assigned, the getter creates the default Null operation, so
					// the event carries that default rather than null.
					this.OnOperateStateChanged(new OperateEventArgs(this.CurrentOperate));
				}
			}
		}

		/// <summary>
		/// 当前操作内容
		/// </summary>
		[NonSerialized]
		private OperateInfo _CurrentOperate = null;

		/// <summary>
		/// 传递进来的操作，检查当前元件的操作状态，以正常反应操作的结果。
		/// </summary>
		/// <param name="operate">操作状态</param>
		/// <returns>指明实际操作状态</returns>
		public override OperateInfo CheckOperateState(OperateInfo operate)
		{
			return operate;
		}

		/// <summary>
		/// 支付当前打印的实际页数
		/// </summary>
		[Browsable(false)]
		public int Pages
		{
			get
			{
				return this._Pages;
			}
			set
			{
				// PagesChanged fires only on a real change; FromPage and ToPage clamp against the
				// value current at the time they are set.
				if (this._Pages != value)
				{
					this._Pages = value;
					this.OnPagesChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// 当前需要对象这个页面对象。
		/// </summary>
		private int _Pages = 1;

		[Browsable(false)]
		public int CurrentPage
		{
			get
			{
				return this._CurrentPage;
			}
			set
			{
				if (this._CurrentPage != value)
				{
					this._CurrentPage = value;
				}
			}
		}

		private int _CurrentPage = 1;

		/// <summary>
		/// 从第几页开始打印。[1,Infinite]
		/// <remarks>该特性已被停用！</remarks>
		/// </summary>
		[Browsable(false)]
		public int FromPage
		{
			get
			{
				return this._FromPage;
			}
			set
			{
				if (this._FromPage != value)
				{
					// Values are clamped to the range 0 to Pages. Example: with Pages 5, setting 8
					// stores 5 and setting -2 stores 0.
					if (value < 0)
					{
						this._FromPage = 0;
					}
					else if (value > this.Pages)
					{
						this._FromPage = this.Pages;
					}
					else
					{
						this._FromPage = value;
					}
				}
			}
		}

		private int _FromPage = 1;

		/// <summary>
		/// 打印到第几页。[0,FromPage]大于1时按实际页数，为0时按纸张数
		/// <remarks>该特性已被停用！</remarks>
		/// </summary>
		[Browsable(false)]
		public int ToPage
		{
			get
			{
				return this._ToPage;
			}
			set
			{
				if (this._ToPage != value)
				{
					// The same clamp as FromPage: below 0 becomes 0 and above Pages becomes Pages.
					if (value < 0)
					{
						this._ToPage = 0;
					}
					else if (value > this.Pages)
					{
						this._ToPage = this.Pages;
					}
					else
					{
						this._ToPage = value;
					}
				}
			}
		}

		private int _ToPage = 1;
		#endregion

		#region 按键

		/// <summary>
		/// 按下Ctrl或Shift键时显示的复制光标。
		/// </summary>
		[NonSerialized]
		private static Cursor curCopy;

		/// <summary>
		/// This is set when Control or Shift shows the copy cursor and cleared in OnKeyUp once
		/// neither key is held alone, so the cursor is only set once per press.
		/// </summary>
		private bool bSetCopyCursor;

		private void Element_TabKeyDown(object sender, KeyEventArgs e)
		{
			// Tab moves to the next element in sorted order and wraps around. Example: with three
			// sorted elements, Tab on the element at index 2 activates index 0. A sender missing
			// from the sorted list is ignored.
			int i = this.SortedElements.IndexOf((ActiveElement)sender);
			if (i >= 0)
			{
				i = (i + 1) % this.SortedElements.Count;
				this.ActivateTabElement(this.SortedElements[i], e.DrawGraphics);
			}
		}

		protected internal override void OnKeyDown(KeyEventArgs e)
		{
			// Tab is handled first and stops here. The first Tab activates the first sorted
			// element; later Tabs are sent to TabElement, whose TabKeyDown event leads to
			// Element_TabKeyDown.
			if (e.KeyCode == Keys.Tab && this.SortedElements.Count >= 1)
			{
				if (this.TabElement == null)
				{
					this.ActivateTabElement(this.SortedElements[0], e.DrawGraphics);
				}
				else
				{
					this.HandKeyDownToElement(this.TabElement, e);
				}
				return;
			}

			// Pressing Control or Shift alone while no element is being edited only sets the copy
			// cursor, once per press.
			if (this.InsideEditingElement == null)
			{
				if (e.Modifiers == Keys.Control || e.Modifiers == Keys.Shift)
				{
					if (bSetCopyCursor == false)
					{
						e.Cursor = VisualContainer.curCopy;
						bSetCopyCursor = true;
						return;
					}
				}
			}

			if (this.SelectedElementsCollection.Count >= 1)
			{
				// Back or Delete removes the selected elements that are not locked. If all of them
				// are locked nothing happens, but the key is still consumed.
				if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
				{
					ElementCollection aelist = new ElementCollection();

					foreach (ActiveElement av in this.SelectedElementsCollection)
					{
						if (av.IsLocked == false)
						{
							aelist.Add(av);
						}
					}
					if (aelist.Count >= 1)
					{
						this.RemoveElements(aelist);
						this.OnSelectedElementsChanged(EventArgs.Empty);
					}
					return;
				}
			}

			// Return on a selected DataElement opens its input box. Return with any other
			// selection skips both branches, so it is not passed on to the elements.
			if (e.KeyCode == Keys.Return && this.SelectedElement != null)
			{
				DataElement text = this.SelectedElement as DataElement;
				if (text != null)
				{
					text.ShowInputBox(e.DrawGraphics);
					return;
				}
			}
			else
			{
				if (this.SelectedElementsCollection.Count >= 1)
				{
					// The selection is copied first, so an element that changes the selection
					// while handling the key does not disturb the loop.
					List<ActiveElement> l = new List<ActiveElement>();
					l.AddRange(this.SelectedElementsCollection);

					for (int i = 0; i <= l.Count - 1; i++)
					{
						this.HandKeyDownToElement(l[i], e);
					}
				}
				base.OnKeyDown(e);
			}
		}

		/// <summary>
		/// 删除绘图元素集合，压缩为绘图元素执行系统消息的代码
		/// </summary>
		/// <param name="es">绘图元素合集</param>
		protected void RemoveElements(ElementCollection es)
		{
			// The loop runs backwards because removing an element also takes it out of
			// SelectedElementsCollection, which is the collection passed in from the Delete tool.
			// A detail container that accepts delete messages handles the deletion itself instead
			// of being removed.
			for (int i = es.Count - 1; i >= 0; i--)
			{
				DetailContainer dc = es[i] as DetailContainer;
				if (dc != null && dc.AcceptDeleteMessage)
				{
					dc.HandDeleteElementsMessage();
				}
				else
				{
					this.RemoveElement(es[i]);
				}
			}
		}

		protected internal override void OnKeyUp(KeyEventArgs e)
		{
			if (this.SelectedElementsCollection.Count >= 1)
			{
				// Key-up goes to a copy of the selection, as key-down does.
				List<ActiveElement> aelist = new List<ActiveElement>();
				aelist.AddRange(this.SelectedElementsCollection);

				foreach (ActiveElement ae in aelist)
				{
					this.HandKeyUpToElement(ae, e);
				}
			}
			base.OnKeyUp(e);

			// The copy-cursor flag is reset once neither Control nor Shift is held alone.
			if (e.Modifiers != Keys.Control && e.Modifiers != Keys.Shift)
			{
				if (this.bSetCopyCursor == true)
				{
					this.bSetCopyCursor = false;
				}
			}
		}

		#endregion

		#region 打印工作
		/// <summary>
		/// 供父容器调用当前绘图空间绘制本身的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandPaint(DrawEventArgs e)
		{
			// Parents use this entry point to paint the canvas: OnPaint draws the canvas and then
			// raises Paint.
			this.OnPaint(e);
		}

		/// <summary>
		/// 虚拟的预打印操作。
		/// </summary>
		/// <param name="e">提供打印起始事件参数。</param>
		public virtual void PreparePrint(PrintArgs e)
		{
			// Detail containers are prepared before BeginPrint is raised. PostPrint does the
			// reverse, raising EndPrint before finishing the containers.
			foreach (ActiveElement p in this.Elements)
			{
				DetailContainer dc = p as DetailContainer;
				if (dc != null)
				{
					dc.PreparePrint(e);
				}
			}

			if (this.BeginPrint != null)
			{
				this.BeginPrint(this, e);
			}
		}

		/// <summary>
		/// 虚拟的预打印的后续打印操作。
		/// </summary>
		/// <param name="e">提供打印起始事件参数。</param>
		public virtual void PostPrint(PrintArgs e)
		{
			// EndPrint listeners run while detail containers are still in their print state; the
			// containers are cleaned up afterwards.
			if (this.EndPrint != null)
			{
				this.EndPrint(this, e);
			}

			foreach (ActiveElement p in this.Elements)
			{
				DetailContainer dc = p as DetailContainer;
				if (dc != null)
				{
					dc.PostPrint(e);
				}
			}
		}
		#endregion

		#region ICanvas接口实现

		/// <summary>
		/// 供父容器调用当前绘图空间响应组合键按压事件的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandKeyPress(KeyPressEventArgs e)
		{
			// Every input entry point first applies this canvas's zoom, origin and rotation to
			// e.DrawGraphics, so the On* handlers work in canvas coordinates.
			this.ReadjustGraphics(e.DrawGraphics);
			this.OnKeyPress(e);
		}

		/// <summary>
		/// 供父容器调用当前绘图空间响应按键抬起事件的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandKeyUp(KeyEventArgs e)
		{
			this.ReadjustGraphics(e.DrawGraphics);
			this.OnKeyUp(e);
		}

		/// <summary>
		/// 供父容器调用当前绘图空间响应按钮被按压事件的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandKeyDown(KeyEventArgs e)
		{
			this.ReadjustGraphics(e.DrawGraphics);
			this.OnKeyDown(e);
		}

		/// <summary>
		/// 供父容器调用当前绘图空间响应鼠标按压事件的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandMouseDown(MouseEventArgs e)
		{
			this.ReadjustGraphics(e.DrawGraphics);
			this.OnMouseDown(e);
		}

		/// <summary>
		/// 供父容器调用当前绘图空间响应鼠标按压部分抬起事件的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandMouseUp(MouseEventArgs e)
		{
			this.ReadjustGraphics(e.DrawGraphics);
			this.OnMouseUp(e);
		}

		/// <summary>
		/// 供父容器调用当前绘图空间响应鼠标移动事件的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandMouseMove(MouseEventArgs e)
		{
			this.ReadjustGraphics(e.DrawGraphics);
			this.OnMouseMove(e);
		}

		/// <summary>
		/// 供父容器调用当前绘图空间响应鼠标单击事件的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandMouseClick(MouseEventArgs e)
		{
			this.ReadjustGraphics(e.DrawGraphics);
			this.OnMouseClick(e);
		}

		/// <summary>
		/// 供父容器调用当前绘图空间响应双击事件的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandMouseDoubleClick(MouseEventArgs e)
		{
			this.ReadjustGraphics(e.DrawGraphics);
			this.OnMouseDoubleClick(e);
		}

		/// <summary>
		/// 供父容器调用当前绘图空间响应拖放事件的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandDragDrop(DragMouseEventArgs e)
		{
			this.ReadjustGraphics(e.DrawGraphics);
			this.OnDragDrop(e);
		}

		/// <summary>
		/// 供父容器调用当前绘图空间响应拖动进入事件的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandDragEnter(DragMouseEventArgs e)
		{
			this.ReadjustGraphics(e.DrawGraphics);
			this.OnDragEnter(e);
		}

		/// <summary>
		/// 供父容器调用当前绘图空间响应拖动离开事件的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandDragLeave(EventArgs e)
		{
			// Drag-leave has no graphics to adjust, so it goes straight to OnDragLeave.
			this.OnDragLeave(e);
		}

		/// <summary>
		/// 供父容器调用当前绘图空间响应拖动事件的方法
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		public void HandDragOver(DragMouseEventArgs e)
		{
			this.ReadjustGraphics(e.DrawGraphics);
			this.OnDragOver(e);
		}
		#endregion

		#region 属性编辑

		[Browsable(false)]
		public virtual object[] PropertyEditingObjects
		{
			get
			{
				// With nothing selected the canvas itself is edited. A single selected detail
				// container hands over its own editing objects. Any other selection is copied into
				// a new array, so later selection changes do not alter the returned set.
				if (SelectedElementsCollection.Count <= 0)
				{
					return new object[] { this };
				}
				else
				{
					DetailContainer container = this.SelectedElement as DetailContainer;
					if (this.SelectedElementsCollection.Count == 1 && container != null)
					{
						return container.PropertyEditingObjects;
					}
					else
					{
						ActiveElement[] aes = new ActiveElement[this.SelectedElementsCollection.Count];
						this.SelectedElementsCollection.CopyTo(aes, 0);
						return aes;
					}
				}
			}
		}

		[field: NonSerialized]
		public event EventHandler PropertyEditingObjectsChanged;

		protected void OnPropertyEditingObjectsChanged(EventArgs e)
		{
			if (this.PropertyEditingObjectsChanged != null)
			{
				this.PropertyEditingObjectsChanged(this, e);
			}
		}

		#endregion

		#region 鼠标消息

		/// <summary>
		/// 是否已在本次创建操作中创建了元件。
		/// </summary>
		private bool bCreated;

		/// <summary>
		/// 正在创建的绘图元件。
		/// </summary>
		private ActiveElement creatingActiveVisual;

		/// <summary>
		/// 响应鼠标被按下的消息并将消息转发给被指定的绘图原件或绘图空间。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected internal override void OnMouseDown(MouseEventArgs e)
		{
			// Which branch runs depends on CurrentOperate.Command, and only the default branch
			// reaches base.OnMouseDown.
			ActiveElement activeVisual = this.FindElementOnPoint(e.GSPoint);
			string command = this.CurrentOperate.Command;

			switch (command)
			{
				// With the Create tool a press only sets the cursor; the element is created on the
				// first drag in OnMouseMove or on release in OnMouseUp.
				case "Create":
					e.Cursor = this.CurrentOperate.Cursor;
					return;

				case "Delete":
					// The Delete tool removes an unlocked element under the pointer, or lets a
					// detail container that accepts delete messages delete for itself. A press on
					// empty space or a locked element clears the selection and starts a frame
					// whose contents are deleted on release.
					if (activeVisual != null && activeVisual.IsLocked == false)
					{
						DetailContainer dc = activeVisual as DetailContainer;
						if (dc != null && dc.AcceptDeleteMessage)
						{
							dc.HandDeleteElementsMessage();
						}
						else
						{
							this.RemoveElement(activeVisual);
							this.OnSelectedElementsChanged(EventArgs.Empty);
						}
					}
					else
					{
						this.SelectedElement = null;

						this.PreDrawSelectFram(e);
					}

					e.Cursor = this.CurrentOperate.Cursor;

					return;

				case "Erasure":
					return;

				default:
					activeVisual = this.FindElementOnPoint(e.GSPoint);

					// A clickable, unlocked element receives the press together with its selection
					// update. Otherwise the selection is cleared and a selection frame may start.
					if (activeVisual != null && activeVisual.CanBeChicked && !activeVisual.IsLocked)
					{
						this.HandMouseDownToElement(activeVisual, e);
					}
					else
					{
						this.SelectedElement = null;

						this.PreDrawSelectFram(e);
					}
					break;
			}

			base.OnMouseDown(e);
		}

		/// <summary>
		/// 根据给定的类型，在指定的点位置上创建一个绘图元件
		/// </summary>
		/// <param name="type">求出的类型。</param>
		/// <param name="location">创建元素时，计算的位置。</param>
		/// <param name="bCreate">是否某种方式创建该类型</param>
		/// <returns>返回一个绘图元件</returns>
		private static ActiveElement CreateElementByLocation(Type type, PointF location, bool bCreate)
		{
			try
			{
				// 调用带入点的方法创建该类的一个实例，该实例一定是ActiveElement的子类
				object[] args = new object[] { location, bCreate };

				// The type must have a public constructor taking a PointF and a bool. Any failure
				// is wrapped with the localised creation error. A type that is not an
				// ActiveElement yields null, which the callers check.
				return (Activator.CreateInstance(type, args) as ActiveElement);
			}
			catch (Exception ex)
			{
				throw new Exception(Resources.VisualContainer_CreateActiveError, ex);
			}
		}

		/// <summary>
		/// 响应拖动时鼠标离开事件的消息。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected internal override void OnDragDrop(DragMouseEventArgs e)
		{
			// The drop goes to the detail container that was entered last, and the tracking is
			// cleared afterwards. The canvas's base handling runs in every case.
			if (this.CurcentDetailContainer != null)
			{
				this.CurcentDetailContainer.OnDragDrop(e);
				this.CurcentDetailContainer = null;
			}
			base.OnDragDrop(e);
		}

		/// <summary>
		/// 响应拖动时鼠标进入事件的消息。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected internal override void OnDragEnter(DragMouseEventArgs e)
		{
			// The detail container under the pointer, if any, is told about the entry and becomes
			// the current drag target.
			DetailContainer detailContainer = this.FindDrapContainerPoint(e.GSPoint);
			if (detailContainer != null)
			{
				detailContainer.OnDragEnter(e);
				this.CurcentDetailContainer = detailContainer;
			}
			base.OnDragEnter(e);
		}

		/// <summary>
		/// 响应拖动时鼠标离开事件的消息。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected internal override void OnDragLeave(EventArgs e)
		{
			if (this.CurcentDetailContainer != null)
			{
				this.CurcentDetailContainer.OnDragLeave(e);
				this.CurcentDetailContainer = null;
			}
			base.OnDragLeave(e);
		}

		/// <summary>
		/// 记录当前明细容器对象
		/// </summary>
		[Browsable(false)]
		public DetailContainer CurcentDetailContainer
		{
			get
			{
				return _CurcentDetailContainer;
			}
			set
			{
				_CurcentDetailContainer = value;
			}
		}
		private DetailContainer _CurcentDetailContainer;

		/// <summary>
		/// 响应拖动时鼠标移动事件的消息。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected internal override void OnDragOver(DragMouseEventArgs e)
		{
			// The drag target follows the pointer. Over the same container, the move is forwarded.
			// Over a different container, the old target, or else the canvas itself, gets a leave,
			// and the new container gets an enter. Over no container, the old target gets a leave
			// and is cleared, and if no preview elements are being dragged the canvas runs its own
			// enter again.
			DetailContainer detailContainer = this.FindDrapContainerPoint(e.GSPoint);
			if (detailContainer != null)
			{
				if (detailContainer == CurcentDetailContainer)
				{
					detailContainer.OnDragOver(e);
				}
				else
				{
					if (CurcentDetailContainer != null)
					{

						CurcentDetailContainer.OnDragLeave(EventArgs.Empty);
					}
					else
					{
						this.OnDragLeave(e);
					}

					detailContainer.OnDragEnter(e);
					CurcentDetailContainer = detailContainer;
				}
			}
			else
			{
				if (CurcentDetailContainer != null)
				{
					CurcentDetailContainer.OnDragLeave(EventArgs.Empty);
				}
				CurcentDetailContainer = null;
				if (DragElements == null || (DragElements != null && DragElements.Count <= 0))
				{
					OnDragEnter(e);
				}
			}
			base.OnDragOver(e);
		}


		/// <summary>
		/// 响应鼠标抬起的消息并将消息转发给被指定的绘图原件或绘图空间。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected internal override void OnMouseUp(MouseEventArgs e)
		{
			string command = this.CurrentOperate.Command;
			switch (command)
			{
				case "Create":
					// If no drag created an element, a plain click creates one here at the
					// pointer, with false as its creation flag.
					if ((this.bCreated == false) && (e.Button == MouseButtons.Left))
					{
						this.ClearSelectedElements();
						this.creatingActiveVisual = VisualContainer.CreateElementByLocation(this.CurrentOperate.ClassType, e.GSPoint, false);
						if (this.creatingActiveVisual != null)
						{
							// The new element's centre decides where it goes. Inside a detail
							// container the location is made local to that container, as in
							// Object_Moved; otherwise the element joins this canvas.
							DetailContainer detailContainer = this.FindDrapContainerPoint(new PointF((float)(this.creatingActiveVisual.Location.X + this.creatingActiveVisual.Size.Width * 0.5), (float)(this.creatingActiveVisual.Location.Y + this.creatingActiveVisual.Size.Height * 0.5)));
							if (detailContainer != null && detailContainer != creatingActiveVisual && !(creatingActiveVisual is DetailContainer))
							{
								creatingActiveVisual.Location = new LengthPoint(creatingActiveVisual.Location.X - detailContainer.OriginLocation.X, creatingActiveVisual.Location.Y - detailContainer.OriginLocation.Y);
								detailContainer.AddElement(creatingActiveVisual);
							}
							else
							{
								this.AddElement(this.creatingActiveVisual);
								// Setting IsSelected false and then true makes sure the new
								// element ends up selected and passes through a selection change
								// even if it was created already selected.
								creatingActiveVisual.IsSelected = false;
								creatingActiveVisual.IsSelected = true;
							}
						}
					}
					// The release goes to the detail container that received the element during a
					// drag, otherwise to the new element.
					if (creatingActiveVisual != null)
					{
						if (this.CurcentDetailContainer != null)
						{
							HandMouseUpToElement(this.CurcentDetailContainer, e);
							this.CurcentDetailContainer = null;
						}
						else
						{
							HandMouseUpToElement(this.creatingActiveVisual, e);
						}
					}
					// The creation state is reset and CurrentOperate is cleared, which returns it
					// to the default Null operation, so each use of the tool creates one element.
					this.bCreated = false;
					this.creatingActiveVisual = null;
					this.CurrentOperate = null;
					return;

				case "Delete":
					// The drag flag is read before EndDrawSelectFram resets it. Only a real frame
					// drag deletes, and it deletes whatever the frame selected.
					bool bRight = this.bPostDrawRectangle;

					if (this.bPreDrawRectangle == true)
					{
						this.EndDrawSelectFram(e);
					}

					if (bRight)
					{
						this.RemoveElements(SelectedElementsCollection);
						OnSelectedElementsChanged(EventArgs.Empty);
					}

					e.Cursor = this.CurrentOperate.Cursor;
					return;

				default:
					// A release ends at an element only when no frame was dragged, so finishing a
					// frame over an element is not sent to that element.
					if (this.bPostDrawRectangle == false)
					{
						ActiveElement activeVisual = this.FindElementOnPoint(e.GSPoint);
						if (activeVisual != null)
						{
							if (activeVisual.CanBeChicked || activeVisual.CanBeDoubleChicked)
							{
								this.HandMouseUpToElement(activeVisual, e);
							}
						}
					}
					if (this.bPreDrawRectangle == true)
					{
						this.EndDrawSelectFram(e);
					}
					break;

				// Erasure returns early even though its label comes after default: switch labels
				// match by value, not by position.
				case "Erasure":
					return;
			}

			base.OnMouseUp(e);
		}

		/// <summary>
		/// 响应鼠标移动动的消息并将消息转发给被指定的绘图原件或绘图空间。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected internal override void OnMouseMove(MouseEventArgs e)
		{
			string command = this.CurrentOperate.Command;

			switch (command)
			{
				case "Create":
					{
						// The first left-button move with the Create tool creates the element,
						// with true as its creation flag. bCreated then stops later moves, and
						// OnMouseUp, from creating it again.
						if ((bCreated == false) && (e.Button == MouseButtons.Left))
						{
							this.ClearSelectedElements();
							this.creatingActiveVisual = VisualContainer.CreateElementByLocation(this.CurrentOperate.ClassType, e.GSPoint, true);
							if (this.creatingActiveVisual != null)
							{
								LengthSize size = this.creatingActiveVisual.Size;
								PointF point;
								// For an element without width or height, its Region centre is
								// used to look for a containing detail container.
								if (Math.Abs(size.Height) > double.Epsilon && Math.Abs(size.Width) > double.Epsilon)
								{
									point = new PointF((float)(this.creatingActiveVisual.Location.X + this.creatingActiveVisual.Size.Width * 0.5), (float)(this.creatingActiveVisual.Location.Y + this.creatingActiveVisual.Size.Height * 0.5));
								}
								else
								{
									RectangleF region = this.creatingActiveVisual.Region;
									point = new PointF(region.X + region.Width * 0.5f, region.Y + region.Height * 0.5f);
								}

								DetailContainer detailContainer = this.FindDrapContainerPoint(point);
								if (detailContainer != null && detailContainer != creatingActiveVisual && !(creatingActiveVisual is DetailContainer))
								{
									creatingActiveVisual.Location = new LengthPoint(creatingActiveVisual.Location.X - detailContainer.OriginLocation.X, creatingActiveVisual.Location.Y - detailContainer.OriginLocation.Y);
									detailContainer.AddElement(creatingActiveVisual);

									// Tracking the receiving container sends the following moves,
									// and the release, to that container instead of the new
									// element.
									CurcentDetailContainer = detailContainer;
								}
								else
								{
									this.AddElement(this.creatingActiveVisual);
									creatingActiveVisual.IsSelected = false;
									creatingActiveVisual.IsSelected = true;
								}
							}
							this.bCreated = true;
						}
						if (creatingActiveVisual != null)
						{
							if (CurcentDetailContainer != null)
							{
								this.HandMouseMoveToElement(CurcentDetailContainer, e);
							}
							else
							{
								this.HandMouseMoveToElement(creatingActiveVisual, e);
							}
						}
						e.Cursor = this.CurrentOperate.Cursor;
						return;
					}
				case "Delete":
					// While a frame is being dragged with a button held, only the frame is
					// redrawn. Otherwise, hovering feeds the focal element first, then makes the
					// element under the pointer focal, and clears focus over empty space.
					if ((this.bPreDrawRectangle == true) && (e.Button != MouseButtons.None))
					{
						this.DrawingSelectFram(e);
					}
					else
					{
						if (this.FocalElement != null)
						{
							this.FocalElement.OnMouseMove(e);
						}
						ActiveElement activeVisual = this.FindElementOnPoint(e.GSPoint);

						if (activeVisual != null)
						{
							this.HandMouseMoveToElement(activeVisual, e);
						}
						else
						{
							this.FocalElement = null;
						}
					}

					e.Cursor = this.CurrentOperate.Cursor;
					return;
				default:
					// The default tool hovers and frames exactly like the Delete tool, but it
					// continues to base.OnMouseMove afterwards.
					if ((this.bPreDrawRectangle == true) && (e.Button != MouseButtons.None))
					{
						this.DrawingSelectFram(e);
					}
					else
					{
						if (this.FocalElement != null)
						{
							this.FocalElement.OnMouseMove(e);
						}
						ActiveElement activeVisual2 = this.FindElementOnPoint(e.GSPoint);

						if (activeVisual2 != null)
						{
							this.HandMouseMoveToElement(activeVisual2, e);
						}
						else
						{
							this.FocalElement = null;
						}
					}
					break;
				case "Erasure":
					return;
			}
			base.OnMouseMove(e);
		}
		#endregion

		#region IGraphicsReadjust接口实现

		public virtual float CheckGraphicsAngle()
		{
			// These accessors return the current transform values unchanged.
			return this.GraphicsAngle;
		}

		public virtual GraphicsUnit CheckGraphicsUnit()
		{
			return this.GraphicsUnit;
		}

		public virtual PointF CheckOriginLocation()
		{
			return this.OriginLocation;
		}

		public virtual SizeF CheckZoomScale()
		{
			return this.ZoomScale;
		}

		/// <summary>
		/// 引发GraphicsAngleChanged事件。
		/// </summary>
		/// <param name="e">事件参数</param>
		[field: NonSerialized]
		public event EventHandler GraphicsAngleChanged;

		/// <summary>
		/// 引发GraphicsUnitChange事件。
		/// </summary>
		/// <param name="e">事件参数</param>
		[field: NonSerialized]
		public event EventHandler GraphicsUnitChanged;

		/// <summary>
		/// 引发OriginLocationChanged事件。
		/// </summary>
		/// <param name="e">事件参数</param>
		[field: NonSerialized]
		public event EventHandler OriginLocationChanged;

		/// <summary>
		/// 引发ZoomScaleChanged事件。
		/// </summary>
		/// <param name="e">事件参数</param>
		[field: NonSerialized]
		public event EventHandler ZoomScaleChanged;

		/// <summary>
		/// 引发OriginLocationChanged事件
		/// </summary>
		/// <param name="e">事件参数</param>
		protected virtual void OnOriginLocationChanged(EventArgs e)
		{
			if (this.OriginLocationChanged != null)
			{
				this.OriginLocationChanged(this, e);
			}
		}

		/// <summary>
		/// 引发GraphicsUnitChanged事件
		/// </summary>
		/// <param name="e">事件参数</param>
		protected virtual void OnGraphicsUnitChanged(EventArgs e)
		{
			if (this.GraphicsUnitChanged != null)
			{
				this.GraphicsUnitChanged(this, e);
			}
		}

		/// <summary>
		/// 引发GraphicsAngleChanged事件。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected virtual void OnGraphicsAngleChanged(EventArgs e)
		{
			if (this.GraphicsAngleChanged != null)
			{
				this.GraphicsAngleChanged(this, e);
			}
		}

		/// <summary>
		/// 引发ZoomScaleChange事件。
		/// </summary>
		/// <param name="e">事件参数。</param>
		protected virtual void OnZoomScaleChanged(EventArgs e)
		{
			if (this.ZoomScaleChanged != null)
			{
				this.ZoomScaleChanged(this, e);
			}
		}

		/// <summary>
		/// 引发DataIndex被修改的事件。
		/// </summary>
		/// <param name="e">事件参数</param>
		protected virtual void OnDataIndexChanged(EventArgs e)
		{
			if (this.DataIndexChanged != null)
			{
				this.DataIndexChanged(this, e);
			}

			// A DataIndex change repositions the sources with InnerPosition, that is with trigger
			// false. This happens only while JoinControl is on and no sync is already running.
			SetDataPostion(null, false);
		}

		/// <summary>
		/// DataIndex被修改的事件。
		/// </summary>
		[field: NonSerialized]
		public event EventHandler DataIndexChanged;

		protected virtual void OnMainDataSourceChanged(ObjectReplaceEventArgs<string> e)
		{
			// The old main source is looked up by name in the static MainContainer to check
			// whether it is still used, and if not it is removed from this canvas's container by
			// name. The new one is copied from MainContainer into this container if it is missing.
			if (e != null && !String.IsNullOrEmpty(e.OldObject))
			{
				if (!IsUsingDataSource(Fennerel.Data.DataSourceContainer.MainContainer.DataSources[e.OldObject]))
				{
					this.DataSourceContainer.RemoveDataSource(this.DataSourceContainer.DataSources[e.OldObject]);
				}
			}
			if (e != null && !String.IsNullOrEmpty(e.NewObject))
			{
				if (!this.DataSourceContainer.DataSources.Contains(Fennerel.Data.DataSourceContainer.MainContainer.DataSources[e.NewObject]))
				{
					this.DataSourceContainer.AddDataSource(Fennerel.Data.DataSourceContainer.MainContainer.DataSources[e.NewObject]);
				}
			}

			if (this.MainDataSourceChanged != null)
			{
				this.MainDataSourceChanged(this, e);
			}
		}

		[field: NonSerialized]
		public event EventHandler<ObjectReplaceEventArgs<string>> MainDataSourceChanged;

		/// <summary>
		/// 是否正在设置数据位置，用于防止重入。
		/// </summary>
		private bool isSettingDataPostion;

		/// <summary>
		/// 本次定位中已处理过的父子关联。
		/// </summary>
		private List<JoinItem> setedPostionJoinItem = new List<JoinItem>();

		/// <summary>
		/// 设置绘图容器关联明细容器位置的方法实现
		/// </summary>
		/// <param name="source">执行操作的数据源对象</param>
		/// <param name="trigger">标记是否触发数据对象的Position属性</param>
		/// <remarks>
		/// 当Trigger设置为false时表示对象的Position属性不触发
		/// <see cref="DataSource.Position">Position属性说明</see>
		/// </remarks>
		public virtual void SetDataPostion(DataSource source, bool trigger)
		{
			// This flag blocks re-entry. Setting Position raises PositionChanged, which leads back
			// here through DataSource_PositionChanged, and setting DataIndex leads back here
			// through OnDataIndexChanged. Both calls return at once, and the finally block resets
			// the flag even if a step throws.
			if (isSettingDataPostion || JoinControl == false)
			{
				return;
			}

			try
			{
				isSettingDataPostion = true;

				if (JoinItems != null && JoinItems.Count >= 1)
				{
					DataSource ds = null;

					if (!String.IsNullOrEmpty(MainDataSource) == true)
					{
						ds = this.DataSourceContainer.DataSources[MainDataSource];
					}

					if (source != null)
					{
						// When the row change came from the main source, DataIndex follows it. Its
						// change handler calls back into this method and returns at once because
						// of the guard.
						if (source == ds)
						{
							this.DataIndex = ds.Position;
						}

						// The list of processed joins is emptied before each walk, so every join
						// can be used once per sync.
						setedPostionJoinItem.Clear();

						this.SetChildDataPostion(source, trigger);
					}
					else
					{
						// Without a starting source, the main source is moved to DataIndex unless
						// its row is locked, and its children are then aligned from it. With no
						// main source set, nothing happens.
						if (ds != null)
						{
							if (!ds.IsRowLocked)
							{
								if (trigger)
								{
									ds.Position = this.DataIndex;
								}
								else
								{
									ds.InnerPosition = this.DataIndex;
								}
							}
							setedPostionJoinItem.Clear();
							this.SetChildDataPostion(ds, trigger);
						}
					}
				}
				else
				{
					// Without joins, every contained source that is not row-locked is moved to the
					// same row index. Example: a source moved to row 3 sets DataIndex to 3 and
					// moves the other sources to row 3 as well.
					foreach (DataSource dataSource in this.DataSourceContainer.DataSources)
					{
						if (source != null)
						{
							DataIndex = source.Position;
							if (!dataSource.IsRowLocked)
							{
								if (trigger)
								{
									dataSource.Position = source.Position;
								}
								else
								{
									dataSource.InnerPosition = source.Position;
								}
							}
						}
						else
						{
							if (!dataSource.IsRowLocked)
							{
								if (trigger)
								{
									dataSource.Position = this.DataIndex;
								}
								else
								{
									dataSource.InnerPosition = this.DataIndex;
								}
							}
						}

					}
				}
			}
			finally
			{
				isSettingDataPostion = false;
			}
		}

		/// <summary>
		/// 设定主数据源关联子数据源的位置定位
		/// </summary>
		/// <param name="parentsource">父数据源对象</param>
		/// <param name="trigger">标记是否触发数据对象的Position属性</param>
		/// <remarks>
		/// 当Trigger设置为false时表示对象的Position属性不触发
		/// <see cref="DataSource.Position">Position属性说明</see>
		/// </remarks>
		private void SetChildDataPostion(DataSource parentsource, bool trigger)
		{
			// A parent with no current row cannot select children, so the walk stops here.
			if (parentsource.Current == null)
			{
				return;
			}
			// GetJoinItem returns only joins not yet used in this sync and marks them, so a cycle
			// of joins such as A-B-A cannot recurse forever.
			List<JoinItem> childjoinitems = this.GetJoinItem(parentsource);
			if (childjoinitems == null || (childjoinitems != null && childjoinitems.Count <= 0))
			{
				return;
			}
			foreach (JoinItem ji in childjoinitems)
			{
				string parentName = null;
				string childName = null;
				string childColumnName = null;
				// The join can be written in either direction; this works out which side is the
				// parent column and which is the child source and column.
				if (ji.LeftName == parentsource.Name)
				{
					parentName = ji.LeftItemName;
					childName = ji.RightName;
					childColumnName = ji.RightItemName;
				}
				else
				{
					childName = ji.LeftName;
					childColumnName = ji.LeftItemName;
					parentName = ji.RightItemName;
				}
				// Child sources are looked up by name in the static MainContainer, not in this
				// canvas's DataSourceContainer.
				DataSource childsource = DataSourceContainer.MainContainer.DataSources[childName];
				if (childsource != null)
				{
					// For a quiet sync (trigger false), a child other than the main source that
					// has RemoveFilterFlag set has its filter cleared before it is searched.
					if (!trigger && childsource.RemoveFilterFlag && !String.Equals(childsource.Name, MainDataSource) && !String.IsNullOrEmpty(childsource.BindingSource.Filter))
					{
						childsource.Filter = "";
					}
					if (childsource.Count > 0)
					{
						// A row-locked child keeps its row but still passes its current row on to
						// its own children.
						if (childsource.IsRowLocked)
						{
							SetChildDataPostion(childsource, trigger);
						}
						else
						{
							bool key = false;
							for (int i = 0; i <= childsource.Count - 1; i++)
							{
								// A row matches when both values are non-null and their strings
								// are equal ignoring case, or when Object.Equals holds. Example: a
								// parent Id of 7 as an int matches a child column holding the
								// string "7".
								if ((parentsource[parentName] != null) &&
									(childsource[i, childColumnName] != null) &&
									(String.Compare(parentsource[parentName].ToString(), childsource[i, childColumnName].ToString(), true) == 0)
									|| (Object.Equals(parentsource[parentName], childsource[i, childColumnName])))
								{
									if (trigger)
									{
										childsource.Position = i;
									}
									else
									{
										childsource.InnerPosition = i;
									}
									key = true;
									break;
								}
							}
							// With no matching child row the position becomes -1, which marks no
							// current row. Deeper children are then not visited from this child.
							if (!key)
							{
								if (trigger)
								{
									childsource.Position = -1;
								}
								else
								{
									childsource.InnerPosition = -1;
								}
							}
							else
							{
								SetChildDataPostion(childsource, trigger);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// 通过数据源查找垂直于该表格的所有的父子关联
		/// </summary>
		/// <param name="source">父数据源对象</param>
		/// <returns>尚未处理过的、与该数据源相关的父子关联</returns>
		/// <remarks>
		/// 主要用于设置绘图容器关联的明细容器的数据定位
		/// <see cref="SetDataPostion" />
		/// </remarks>
		private List<JoinItem> GetJoinItem(DataSource source)
		{
			List<JoinItem> items = new List<JoinItem>();
			foreach (JoinItem ji in JoinItems)
			{
				// A join qualifies if the source appears on either side. Each join is recorded as
				// processed as soon as it is returned.
				if (source.Name == ji.LeftName || source.Name == ji.RightName)
				{
					if (!this.setedPostionJoinItem.Contains(ji))
					{
						items.Add(ji);
						this.setedPostionJoinItem.Add(ji);
					}
				}
			}
			return items;
		}

		/// <summary>
		/// 该方法被调用以确保当前实现相关的图形接口属性正确并刷新</summary>
		/// <param name="ds">想要的图形对象。</param>
		public virtual bool ReadjustGraphics(DrawGraphics ds)
		{
			bool result = true;

			// Anti-aliasing and bicubic interpolation are set on every call, so each input and
			// draw path works on a graphics object with the same quality settings.
			ds.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			ds.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			ds.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

			// Scaling is applied only when both axes differ from 1. A zoom of 2 by 1 is therefore
			// not applied at all.
			if (Math.Abs(ZoomScale.Width - 1) > float.Epsilon)
			{
				if (Math.Abs(ZoomScale.Height - 1) > float.Epsilon)
				{
					ds.ScaleGraphics(ZoomScale);
				}
			}

			if (!OriginLocation.IsEmpty)
			{
				// After the origin is moved, the draw rectangle is clipped to this canvas's region
				// and shifted into local coordinates. Example: draw area 0,0 100x100, region 20,30
				// 200x200, origin 20,30: the intersection 20,30 80x70 becomes 0,0 80x70. A false
				// result tells the caller the draw rectangle was changed.
				ds.MoveGraphicsOrigin(OriginLocation);

				// 需要重新计算矩形，才能显示被截掉的绘图物体的部分
				RectangleF realClip = RectangleF.Intersect(ds.DrawRectangle, Region);
				if (!realClip.IsEmpty)
				{
					realClip.Offset(-OriginLocation.X, -OriginLocation.Y);
					ds.DrawRectangle = realClip;
					result = false;
				}
			}
			if (Math.Abs(GraphicsAngle) > float.Epsilon)
			{
				// Rotation is applied last, after scale and translation.
				ds.RotateGraphics(GraphicsAngle);
			}

			return result;
		}

		/// <summary>
		/// 获取或者设置图形对象的绘图原始点。
		/// </summary>
		[Browsable(false)]
		public virtual PointF OriginLocation
		{
			get
			{
				return _OriginLocation;
			}
			set
			{
				// OriginLocationChanged is raised only when the value actually changes.
				if (_OriginLocation != value)
				{
					_OriginLocation = value;
					OnOriginLocationChanged(EventArgs.Empty);
				}
			}
		}
		private PointF _OriginLocation;

		/// <summary>
		/// 获取或者设置当前图形对象绘图时的旋转角度。
		/// </summary>
		[Browsable(false)]
		public float GraphicsAngle
		{
			get
			{
				return _GraphicsAngle;
			}
			set
			{
				if (_GraphicsAngle != value)
				{
					_GraphicsAngle = value;
					OnGraphicsAngleChanged(EventArgs.Empty);
				}
			}
		}
		private float _GraphicsAngle = 0;

		/// <summary>
		/// 获取或者设置图形的绘图单位。
		/// </summary>
		[Browsable(false)]
		public GraphicsUnit GraphicsUnit
		{
			get
			{
				return this._GraphicsUnit;
			}
			set
			{
				if (this._GraphicsUnit != value)
				{
					this._GraphicsUnit = value;
					this.OnGraphicsUnitChanged(EventArgs.Empty);
				}
			}
		}
		private GraphicsUnit _GraphicsUnit = GraphicsUnit.Document;

		/// <summary>
		/// 获取或者设置图形对象的缩放比例。
		/// </summary>
		[Browsable(false)]
		public SizeF ZoomScale
		{
			get
			{
				return _ZoomScale;
			}
			set
			{
				if (_ZoomScale != value)
				{
					_ZoomScale = value;
					OnZoomScaleChanged(EventArgs.Empty);
				}
			}
		}
		private SizeF _ZoomScale = new SizeF(1.0f, 1.0f);

		#endregion

		#region 类的属性和操作方法

		/// <summary>
		/// 引发绘图事件。
		/// </summary>
		/// <param name="e">提供用于生产绘图事件的数据。</param>
		protected virtual void OnPaint(DrawEventArgs e)
		{
			// The canvas is drawn before Paint is raised, so Paint subscribers draw on top of it.
			this.Display(e.DrawGraphics);

			if (this.Paint != null)
			{
				this.Paint(this, e);
			}
		}

		/// <summary>
		/// 绘制绘图容器。
		/// </summary>
		/// <param name="ds">提供用于执行图形操作的对象。</param>
		public override void Display(DrawGraphics ds)
		{
			// The page background is drawn before any transform is applied. Screen and image
			// targets then apply this canvas's transform; printing uses the origin that PrintPage
			// set instead.
			this.DrawContainer(ds);

			if (ds.DrawTarget == DrawTarget.Display || ds.DrawTarget == DrawTarget.Image)
			{
				this.ReadjustGraphics(ds);
			}

			// Background elements are always drawn on screen and to images. In print they are
			// drawn only when BackgroundNotPrint is off. Drag previews appear only on screen.
			if (ds.DrawTarget == DrawTarget.Display || ds.DrawTarget == DrawTarget.Image || !this.BackgroundNotPrint)
			{
				this.DrawBackgroundElements(ds);
			}
			this.DrawElements(ds);
			if (ds.DrawTarget == DrawTarget.Display)
			{
				this.DrawDragElements(ds);
			}
		}

		/// <summary>
		/// 获取或设置正在拖入绘图容器的绘图元件集合
		/// </summary>
		[Browsable(false)]
		public ReadOnlyCollection<ActiveElement> DragElements
		{
			get
			{
				return _DragElements;
			}
			set
			{
				if (_DragElements != value)
				{
					// Old drag previews are unhooked and the area they covered is repainted. The
					// new ones are hooked into repaint and group moving, given this canvas as
					// their container, and made focal.
					if (_DragElements != null)
					{
						foreach (ActiveElement av in _DragElements)
						{
							av.VisualUpdate -= new EventHandler<RegionRefreshEventArgs>(this.Element_VisualUpdate);
							av.Moving -= new EventHandler<ElementOperateArgs>(this.e_Moving);
							this.OnElementChanged(new RegionRefreshEventArgs(av, av.Region, true, true, false));
						}
					}

					_DragElements = value;

					if (_DragElements != null)
					{
						foreach (ActiveElement av in _DragElements)
						{
							av.Container = this;
							av.VisualUpdate += new EventHandler<RegionRefreshEventArgs>(this.Element_VisualUpdate);
							av.Moving += new EventHandler<ElementOperateArgs>(this.e_Moving);
							av.IsFocal = true;
						}
					}
				}
			}
		}
		private ReadOnlyCollection<ActiveElement> _DragElements;

		private void e_Moving(object sender, ElementOperateArgs e)
		{
			// A drag preview that moves as a chain reaction pulls the other previews along by a
			// relative move, skipping the originator.
			if (DragElements == null || this.DragElements.Count <= 0)
			{
				return;
			}

			foreach (ActiveElement ae in this.DragElements)
			{
				if (ae != e.Former && ae.IsChainReaction)
				{
					e.AbsoluteOperate = false;
					ae.Move(e);
				}
			}
		}

		/// <summary>
		/// 引发当与指定的PrintDocument相关联的DoPrintPageEventArgs事件
		/// <seealso cref="System.Drawing.Printing.PrintDocument.PrintPage">PrintPage事件</seealso>
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<PrintPageArgs> DoPrintPage;

		/// <summary>
		/// 当打印开始时，引发的发送者
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<PrintArgs> BeginPrint;

		/// <summary>
		/// 当打印结束时，引发的事件
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<PrintArgs> EndPrint;

		/// <summary>
		/// 事件声明
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<DrawEventArgs> DoDrawElements;

		/// <summary>
		/// 当本对象必须被绘制时发生
		/// </summary>
		[field: NonSerialized]
		public event EventHandler<DrawEventArgs> Paint;

		/// <summary>
		/// 触发打印页的方法
		/// </summary>
		/// <seealso cref="System.Drawing.Printing.PrintDocument.PrintPage">这里应该有PrintPage的事件引用</seealso>
		/// <param name="e">提供打印页面事件数据。</param>
		/// <exception cref="System.Drawing.Printing.InvalidPrinterException">当前一个页面被打印时，e.HasMorePages值为True会引发这个异常。</exception>
		/// <exception cref="Exception">系统错误，或者其他引起的未知错误。</exception>
		public virtual void PrintPage(PrintPageArgs e)
		{
			if (e.DrawGraphics.DrawTarget == DrawTarget.Print || e.DrawGraphics.DrawTarget == DrawTarget.PrintPreview)
			{
				// With Resolution 0 the length per pixel comes from the printer resolution if it
				// is valid, otherwise from the graphics DPI. Example: 300 dpi gives 25.4/300,
				// about 0.0847 per pixel.
				if (this.Resolution == 0)
				{
					if (e.PageSettings != null
						&& e.PageSettings.PrinterResolution != null
						&& e.PageSettings.PrinterResolution.X > 0
						&& e.PageSettings.PrinterResolution.Y > 0)
					{
						this.LengthPerPixel = new SizeF(25.4f / e.PageSettings.PrinterResolution.X, 25.4f / e.PageSettings.PrinterResolution.Y);
					}
					else if (e.DrawGraphics.Graphics != null && e.DrawGraphics.Graphics.DpiX > 0 && e.DrawGraphics.Graphics.DpiY > 0)
					{
						this.LengthPerPixel = new SizeF(25.4f / e.DrawGraphics.Graphics.DpiX, 25.4f / e.DrawGraphics.Graphics.DpiY);
					}
				}

				// The origin is moved to the margin corner, minus the printer's hard margin and
				// plus the calibration offsets. The factor 0.254 turns hundredths of an inch into
				// millimetres. Example: left margin 10 and hard margin 25 give 10 - 6.35 = 3.65.
				e.DrawGraphics.MoveGraphicsOrigin(new PointF(
														 (float)this.Margins.Left - e.PageSettings.HardMarginX * 0.254f + HCorrect,
														 (float)this.Margins.Top - e.PageSettings.HardMarginY * 0.254f + VCorrect));
			}
			else
			{
				// Targets other than print and preview have no hard margin, so only the margins
				// and corrections move the origin.
				e.DrawGraphics.MoveGraphicsOrigin(new PointF(
														 (float)this.Margins.Left + HCorrect,
														 (float)this.Margins.Top + VCorrect));
			}

			// These quality settings are set here because the print path does not call
			// ReadjustGraphics.
			e.DrawGraphics.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			e.DrawGraphics.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

			this.Display(e.DrawGraphics);

			// DoPrintPage subscribers draw after the page content, in the same shifted
			// coordinates.
			if (this.DoPrintPage != null)
			{
				this.DoPrintPage(this, e);
			}
		}

		/// <summary>
		/// 事件声明
		/// </summary>
		[field: NonSerialized]
		public event EventHandler PagesChanged;

		/// <summary>
		/// 当值被修改是触发的事件响应方法
		/// </summary>
		/// <param name="e">事件参数</param>
		protected virtual void OnPagesChanged(EventArgs e)
		{
			if (this.PagesChanged != null)
			{
				this.PagesChanged(this, e);
			}
		}

		/// <summary>
		/// 获取或设置当前绘图容器的预打印纸张大小。
		/// </summary>
		[CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DisplayNameByCulture("VisualContainer_PaperSize_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DescriptionByCulture("VisualContainer_PaperSize_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[Obfuscation(Exclude = true)]
		public PaperSize PaperSize
		{
			get
			{
				return this._PageSize;
			}
			set
			{
				if (this._PageSize != value)
				{
					this._PageSize = value;
					this.OnPaperSizeChanged(null);
				}
			}
		}
		/// <summary>
		/// 当前绘图空间的打印的预备纸张大小。
		/// </summary>
		private PaperSize _PageSize = null;

		///<summary>
		///当PaperSize值改变时发生。
		///</summary>
		[field: NonSerialized]
		public event EventHandler PaperSizeChanged;

		/// <summary>
		/// 当PaperSize值改变时发生此事件
		/// </summary>
		/// <param name="e">事件参数</param>
		public virtual void OnPaperSizeChanged(EventArgs e)
		{
			// The canvas size always follows the paper, with width and height swapped in
			// landscape. Example: paper 100 by 150 in landscape gives a canvas 150 by 100.
			if (this.Landscape)
			{
				this.Size = new LengthSize(this.PaperSize.Height, this.PaperSize.Width);
			}
			else
			{
				this.Size = new LengthSize(this.PaperSize.Width, this.PaperSize.Height);
			}

			if (this.PaperSizeChanged != null)
			{
				this.PaperSizeChanged(this, e);
			}

			// With a printer named and Resolution 0, the printer decides the length per pixel.
			if (!string.IsNullOrEmpty(this.PaperSize.PrinterName) && this.Resolution == 0)
			{
				this.LengthPerPixel = PrintAPI.GetLengthPerPixel(this.PaperSize.PrinterName);
			}
		}

		/// <summary>
		/// 绘图的分辨率
		/// </summary>
		[Browsable(false)]
		public SizeF LengthPerPixel
		{
			get
			{
				return _LengthPerPixel;
			}
			set
			{
				// An empty size is ignored, so the previous value stays.
				if (!value.IsEmpty)
				{
					this._LengthPerPixel = value;
				}
			}
		}

		/// <summary>
		/// 当前绘图打印的分辨率
		/// </summary>
		private SizeF _LengthPerPixel = new SizeF(0.042333335f, 0.042333335f);

		/// <summary>
		/// 获取或设置当前绘图容器的分辨率大小。如果该数值小于或等于零，绘图容器将采用系统默认的分辨率。
		/// </summary>
		[CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DisplayNameByCulture("VisualContainer_Resolution_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DescriptionByCulture("VisualContainer_Resolution_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[Obfuscation(Exclude = true)]
		[TypeConverter(typeof(ResolutionConverter))]
		[DefaultValue(0)]
		public int Resolution
		{
			get
			{
				return _Resolution;
			}
			set
			{
				if (this._Resolution != value)
				{
					this._Resolution = value;

					// A non-zero resolution in dots per inch fixes the length per pixel. Example:
					// 600 gives 25.4/600 in both directions. Setting 0 keeps the current value and
					// lets printing and paper changes derive it again.
					if (this._Resolution != 0)
					{
						this.LengthPerPixel = new SizeF(25.4f / this._Resolution, 25.4f / this._Resolution);
					}
					this.OnResolutionChanged(new EventArgs());
				}
			}
		}
		private int _Resolution;

		/// <summary>
		/// 事件声明
		/// </summary>
		[field: NonSerialized]
		public event EventHandler ResolutionChanged;

		/// <summary>
		/// 当当前对象的解析度改变时引发的响应方法
		/// </summary>
		/// <param name="e">事件参数</param>
		protected virtual void OnResolutionChanged(EventArgs e)
		{
			if (this.ResolutionChanged != null)
			{
				this.ResolutionChanged(this, e);
			}

			// A resolution change repaints the canvas area after listeners are told.
			this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
		}

		/// <summary>
		/// 获取或设置一个值，指示绘图纸张的纵向或横向布局。
		/// </summary>
		[CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DisplayNameByCulture("VisualContainer_Landscape_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DescriptionByCulture("VisualContainer_Landscape_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[Obfuscation(Exclude = true)]
		[TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
		public bool Landscape
		{
			get
			{
				return this._Landscape;
			}
			set
			{
				if (this._Landscape != value)
				{
					this._Landscape = value;
					this.OnLandscapeChanged(null);
				}
			}
		}
		private bool _Landscape;

		/// <summary>
		/// 当Landscape值改变时引发
		/// </summary>
		/// <param name="e">事件数据</param>
		/// <remarks>
		/// 通过横向布局和纵向布局实现水平垂直方向的宽度和高度交换时，这里作为了一个响应方法。
		/// 其他部分改变，此响应方法将根本不被调用。	
		///	</remarks>
		protected virtual void OnLandscapeChanged(EventArgs e)
		{
			// The same width and height swap as OnPaperSizeChanged, set off by the orientation
			// instead of the paper.
			if (this.Landscape)
			{
				this.Size = new LengthSize(this.PaperSize.Height, this.PaperSize.Width);
			}
			else
			{
				this.Size = new LengthSize(this.PaperSize.Width, this.PaperSize.Height);
			}

			if (this.LandscapeChanged != null)
			{
				this.LandscapeChanged(this, e);
			}
		}

		/// <summary>
		/// 事件声明
		/// </summary>
		[field: NonSerialized]
		public event EventHandler LandscapeChanged;

		[Browsable(false)]
		protected ReadOnlyCollection<ActiveElement> SortedElements
		{
			get
			{
				// This is a live read-only view over the tab-order list that SortElements
				// rebuilds.
				return new ReadOnlyCollection<ActiveElement>(this._SortedElements);
			}
		}

		[NonSerialized]
		private Collection<ActiveElement> _SortedElements = new Collection<ActiveElement>();
		/// <summary>
		/// 对元素集合排序
		/// </summary>
		protected void SortElements()
		{
			// The list is rebuilt from scratch with an insertion sort on ActiveElement.CompareTo.
			// An element that compares equal goes after those already placed, so list order breaks
			// ties. This order drives Tab navigation.
			this._SortedElements.Clear();
			foreach (ActiveElement ae in this.ElementsList)
			{
				if (this._SortedElements.Count <= 0)
				{
					this._SortedElements.Add(ae);
				}
				else
				{
					for (int i = 0; i <= this._SortedElements.Count - 1; i++)
					{
						if (this._SortedElements[i].CompareTo(ae) > 0)
						{
							this._SortedElements.Insert(i, ae);
							break;
						}
						else
						{
							if (i == this._SortedElements.Count - 1)
							{
								this._SortedElements.Add(ae);
								break;
							}
						}
					}
				}
			}
		}

		protected ActiveElement TabElement
		{
			get
			{
				return this._TabElement;
			}
			set
			{
				if (this._TabElement != value)
				{
					this._TabElement = value;
				}
			}
		}

		[NonSerialized]
		private ActiveElement _TabElement = null;

		protected virtual void ActivateTabElement(ActiveElement e, DrawGraphics dg)
		{
			// Selection goes through the SelectedElement setter, so an element that is already
			// selected leaves the rest of the selection unchanged.
			TabElement = e;

			SelectedElement = e;
		}

		/// <summary>
		/// 处理当背景不打印属性值修改的操作
		/// </summary>
		/// <param name="e">事件参数</param>
		protected override void OnBackgroundNotPrintChanged(EventArgs e)
		{
			// The flag is copied onto every top-level element before the base handler runs, and
			// the canvas is then repainted.
			foreach (ActiveElement ae in this.Elements)
			{
				ae.BackgroundNotPrint = this.BackgroundNotPrint;
			}

			base.OnBackgroundNotPrintChanged(e);

			this.OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
		}

		#endregion

		#region 为明细表格绑定数据源

		/// <summary>
		/// 获取绘图容器中的所有数据源
		/// </summary>
		[Browsable(false)]
		public virtual DataSourceContainer DataSourceContainer
		{
			get
			{
				return this._DataSourceContainer;
			}
		}

		/// <summary>
		/// Each canvas has its own container, separate from the static MainContainer that
		/// SetChildDataPostion and OnMainDataSourceChanged read from.
		/// </summary>
		private DataSourceContainer _DataSourceContainer = new DataSourceContainer();
		#endregion

		#region 属性_DataIndex
		/// <summary>
		/// 获取或者设置绑定数据源的滚动位置。
		/// </summary>
		[Browsable(false)]
		public int DataIndex
		{
			get
			{
				return _DataIndex;
			}
			set
			{
				// Negative values are stored as 0, so -5 is the same as 0. The change handler, and
				// through it SetDataPostion, runs only when the stored value really changes.
				if (_DataIndex != Math.Max(value, 0))
				{
					_DataIndex = Math.Max(value, 0);
					this.OnDataIndexChanged(EventArgs.Empty);
				}
			}
		}
		private int _DataIndex = 0;
		#endregion

		#region 属性_MainDataSource
		/// <summary>
		/// 获取或设置绘图容器的主要绑定的数据源，该数据源将绑定于所有的
		/// </summary>
		[CategoryByCulture("Category_Data", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DisplayNameByCulture("VisualContainer_MainDataSource_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DescriptionByCulture("VisualContainer_MainDataSource_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[Obfuscation(Exclude = true)]
		[Editor(typeof(DataSourceRelationalUITypeEditor), typeof(UITypeEditor))]
		public string MainDataSource
		{
			get
			{
				return _MainDataSource;
			}
			set
			{
				if (_MainDataSource != value)
				{
					// The arguments are built before assignment, so OnMainDataSourceChanged can
					// release the old source by its name.
					ObjectReplaceEventArgs<string> e = new ObjectReplaceEventArgs<string>(_MainDataSource, value);
					_MainDataSource = value;
					this.OnMainDataSourceChanged(e);
				}
			}
		}
		private string _MainDataSource = null;
		#endregion

		[Browsable(false)]
		protected int CurcentPostionPageCount
		{
			get
			{
				// The result is the largest page count reported by any top-level detail container,
				// and never less than 1.
				int i = 1;
				foreach (ActiveElement ae in this.Elements)
				{
					DetailContainer dc = ae as DetailContainer;
					if (dc != null)
					{
						if (dc.CurcentPostionPageCount > i)
						{
							i = dc.CurcentPostionPageCount;
						}
					}
				}

				return i;
			}
		}

		protected int GetCurrentDataPostionPrintTimes()
		{
			// The copy count comes from the current row of PrintDataSource, and any missing piece
			// gives 1. When MainDataSource is set, PrintDataSource must name that same source.
			int currentTimes = 1;

			if (this.PrintDataSource == null)
			{
				return currentTimes;
			}

			if (string.IsNullOrEmpty(this.PrintDataSource.BindingName))
			{
				return currentTimes;
			}

			if (string.IsNullOrEmpty(this.PrintDataSource.Name))
			{
				return currentTimes;
			}

			if (this.PrintDataSource.DataSource == null)
			{
				return currentTimes;
			}

			if (this.PrintDataSource.DataSource.BindingSource == null)
			{
				return currentTimes;
			}

			// 存在主数据源的合理判断
			if (!string.IsNullOrEmpty(MainDataSource))
			{
				if (String.Compare(this.PrintDataSource.Name, this.MainDataSource) != 0)
				{
					return currentTimes;
				}
			}

			// A position outside the rows, for example -1 or Count, gives 1.
			if (this.PrintDataSource.DataSource.Position >= this.PrintDataSource.DataSource.Count
				|| this.PrintDataSource.DataSource.Position <= -1)
			{
				return currentTimes;
			}

			object objValue = this.PrintDataSource.DataSource[this.PrintDataSource.BindingName];
			if (objValue == null)
			{
				return currentTimes;
			}

			string strValue = objValue.ToString();

			double doubleValue;
			// The field value is parsed as a number and truncated. Example: "3.9" gives 3 copies,
			// while "abc" or an empty value leaves 1.
			if (!string.IsNullOrEmpty(strValue) && double.TryParse(strValue, out doubleValue))
			{
				currentTimes = (int)doubleValue;
			}

			return currentTimes;
		}

		#region 数据约束
		/// <summary>
		/// 通过一系列存在父子关联数据源
		/// </summary>
		/// <remarks>
		/// 该属性允许为空，父子关联对象为空时将排除父子关联约束行为。
		/// </remarks>
		[CategoryByCulture("Category_Data", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DisplayNameByCulture("VisualContainer_JoinItems_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DescriptionByCulture("VisualContainer_JoinItems_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[Obfuscation(Exclude = true)]
		[Editor(typeof(DataSourceRelationalUITypeEditor), typeof(UITypeEditor))]
		public DataLayerCollection<JoinItem> JoinItems
		{
			get
			{
				return this._JoinItems;
			}
		}

		/// <summary>
		/// Changes to this collection trigger a resync through the handlers attached in the
		/// constructors.
		/// </summary>
		private DataLayerCollection<JoinItem> _JoinItems = new DataLayerCollection<JoinItem>();
		#endregion

		public override void Dispose()
		{
			// Dispose disposes the background stream, unhooks drag previews, disposes and unhooks
			// every element, then detaches its data-source and join handlers before base.Dispose.
			// Elements are not passed through OnRemovedElement, so they stay in ElementsList.
			if (this.streamBackgroundMetafile != null)
			{
				this.streamBackgroundMetafile.Dispose();
			}

			if (this.DragElements != null)
			{
				foreach (ActiveElement ae in this.DragElements)
				{
					ae.VisualUpdate -= new EventHandler<RegionRefreshEventArgs>(this.Element_VisualUpdate);
					ae.Moving -= new EventHandler<ElementOperateArgs>(this.e_Moving);
				}
			}

			foreach (ActiveElement ae in this.Elements)
			{
				ae.Dispose();
				ae.VisualUpdate -= new EventHandler<RegionRefreshEventArgs>(this.Element_VisualUpdate);
				ae.Moving -= new EventHandler<ElementOperateArgs>(this.Element_Moving);
				ae.Rotating -= new EventHandler<ElementOperateArgs>(this.Element_Rotating);
				ae.Moved -= new EventHandler<ElementOperateArgs>(this.Object_Moved);
				ae.Shearing -= new EventHandler<ElementOperateArgs>(this.Element_Shearing);
				ae.Zooming -= new EventHandler<ElementOperateArgs>(this.Element_Zooming);
				ae.MovingRotateOrigin -= new EventHandler<ElementOperateArgs>(this.Element_MovingRotateOrigin);
				ae.OperateEnd -= new OperateEventHandler(this.Element_OperateOver);
				ae.IsFocaledChanged -= new EventHandler(this.Element_FocaledChanged);
				ae.IsSelectedChanged -= new EventHandler(this.Element_SelectedChanged);
				ae.IsInsideEditingChanged -= new EventHandler(this.Element_IsEdittingChanged);
				ae.TabKeyDown -= new KeyEventHandle(this.Element_TabKeyDown);
				ae.OperateStateChanged -= new OperateEventHandler(this.Object_OperateStateChanged);

				DataElement de = ae as DataElement;
				if (de != null)
				{
					de.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(this.de_DataSourceChanged);
					if (de.TargetDataSource != null)
					{
						de.TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
					}
				}

				DetailContainer dc = ae as DetailContainer;
				if (dc != null)
				{
					dc.SelectedElementsChanged -= new EventHandler(this.container_SelectedElementsChanged);
					dc.AddedElement -= new EventHandler<AddObjectEventArgs<ActiveElement>>(this.container_AddedElement);
					dc.RemovedElement -= new EventHandler<AddObjectEventArgs<ActiveElement>>(this.container_RemovedElement);
					dc.ElementChanged -= new EventHandler<RegionRefreshEventArgs>(this.container_ElementChanged);

					foreach (ActiveElement ae2 in dc.Elements)
					{
						this.RemoveDetailContainerElementEvent(ae2);
					}
				}
			}


			// Each registered source loses the PositionChanged subscription added when it entered
			// the container.
			foreach (DataSource d in this.DataSourceContainer.DataSources)
			{
				d.PositionChanged -= new EventHandler(DataSource_PositionChanged);
			}

			this.DataSourceContainer.AddedDataSource -= new EventHandler<AddObjectEventArgs<DataSource>>(DataSourceContainer_AddedDataSource);
			this.DataSourceContainer.RemovedDataSource -= new EventHandler<AddObjectEventArgs<DataSource>>(DataSourceContainer_RemovedDataSource);
			this.JoinItems.Added -= new EventHandler<AddObjectEventArgs<JoinItem>>(JoinItems_Added);
			this.JoinItems.Inserted -= new EventHandler<InsertObjectEventArgs<JoinItem>>(JoinItems_Inserted);
			this.JoinItems.IndexedReplaced -= new EventHandler<IndexeEventArgs<JoinItem>>(JoinItems_IndexedReplaced);

			base.Dispose();
		}

		/// <summary>
		/// 水平校正distance正表示向右边偏，负表示向左边偏
		/// </summary>
		[CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DisplayNameByCulture("VisualContainer_HCorrect_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DescriptionByCulture("VisualContainer_HCorrect_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[Obfuscation(Exclude = true)]
		[LengthUnit("Millimeter")]
		[TypeConverter(typeof(SingleLengthUnitConverter))]
		public float HCorrect
		{
			get
			{
				return _HCorrect;
			}
			set
			{
				if (this._HCorrect != value)
				{
					this._HCorrect = value;
					// A change only raises HCorrectChanged; the value takes effect when PrintPage
					// next moves the origin.
					this.OnHCorrectChanged(null);
				}
			}
		}
		/// <summary>
		/// 水平校正距离
		/// </summary>
		private float _HCorrect = 0;

		/// <summary>
		/// HCorrect修正时引发的事件
		/// </summary>
		/// <param name="e">事件数据</param>
		protected virtual void OnHCorrectChanged(EventArgs e)
		{
			if (HCorrectChanged != null)
			{
				HCorrectChanged(this, e);
			}
		}
		[field: NonSerialized]
		public event EventHandler HCorrectChanged;

		/// <summary>
		/// 垂直校正distance正表示向下偏，负表示向上偏
		/// </summary>
		[CategoryByCulture("Category_Operation", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DisplayNameByCulture("VisualContainer_VCorrect_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[DescriptionByCulture("VisualContainer_VCorrect_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
		[Obfuscation(Exclude = true)]
		[LengthUnit("Millimeter")]
		[TypeConverter(typeof(SingleLengthUnitConverter))]
		public float VCorrect
		{
			get
			{
				return _VCorrect;
			}
			set
			{
				if (_VCorrect != value)
				{
					_VCorrect = value;
					// VCorrect is added to the top offset in PrintPage, as HCorrect is to the left
					// offset.
					this.OnVCorrectChanged(null);
				}
			}
		}
		/// <summary>
		/// 垂直校正的距离。
		/// </summary>
		private float _VCorrect = 0;

		/// <summary>
		/// VCorrect修正时引发的事件
		/// </summary>
		/// <param name="e">事件数据</param>
		protected virtual void OnVCorrectChanged(EventArgs e)
		{
			if (VCorrectChanged != null)
			{
				VCorrectChanged(this, e);
			}
		}

		[field: NonSerialized]
		public event EventHandler VCorrectChanged;

		#region 判断一个名称是否在主数据源中
		/// <summary>
		/// 判断一个名称是否在主数据源中
		/// </summary>
		/// <param name="name">数据源名称</param>
		/// <returns>是主数据源或被元素绑定时返回true</returns>
		public bool IsMainItemDataSource(String name)
		{
			// A name counts if it is the main source or the source name of any top-level
			// DataElement. Unlike IsUsingDataSource, this does not look inside detail containers.
			if (this.MainDataSource == name)
			{
				return true;
			}

			foreach (ActiveElement ae in Elements)
			{
				DataElement de = ae as DataElement;
				if (de != null && de.TargetDataSource != null && de.TargetDataSource.Name == name)
				{
					return true;
				}
			}

			return false;
		}
		#endregion
	}
}
