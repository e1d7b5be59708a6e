/*
 * Holds the sheet-level behaviour of the label work layer: the label height, the grid of columns
 * and rows, the gaps between labels, and the label count, plus the print data source wiring and
 * the drawing of a sheet. Each layout setter raises its own event and then asks for a full region
 * refresh; column or row changes also rerun SetPagePringCount. SetPagePringCount fills
 * totalLabelCount, Pages, FromPage and ToPage, and Display's PageSet and Page views read
 * totalLabelCount to cap how many cells they draw, so the count has to be current before those
 * views are drawn. When printing, DrawLabel walks the data records from cell to cell through the
 * shared counters currentPrintCount and currentPageCount. Changes to the print data source are
 * copied into DataLayer as one undo step, and DataSourceContainer membership is kept in step with
 * them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using Fennerel.Comment;
using Fennerel.Data;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.Measurement;
using Fennerel.Visual;

namespace Fennerel.WorkLayers.Label
{
  public partial class LabelWorkLayer : VisualContainer, IWorkLayer<LableDataLayer>, IWorkLayer
  {
    /// <summary>
    /// Label height, declared in millimeters through LengthUnit and shown through
    /// SingleLengthUnitConverter; negative values are ignored rather than rejected.
    /// </summary>
    [CategoryByCulture("Category_Size", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [DisplayNameByCulture("LabelWorkLayer_Height_DisplayName", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [TypeConverter(typeof(SingleLengthUnitConverter))]
    [LengthUnit("Millimeter")]
    [DescriptionByCulture("LabelWorkLayer_Height_Description", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [Obfuscation(Exclude=true)]
    public float Height
    {
      get
      {
        return this._Height;
      }
      set
      {
        // A negative or unchanged value leaves the field as it is and raises no event, so setting
        // the same height twice costs nothing.
        if (this._Height != value && value >= 0)
        {
          this._Height = value;
          this.OnHeightChanged(null);
        }
      }
    }

    [field: NonSerialized]
    public event System.EventHandler HeightChanged;

    /// <summary>
    /// Subscribers run first, then the alignment rectangle change is announced, and then a full
    /// refresh is requested; the setter passes null, so HeightChanged handlers get null event args.
    /// </summary>
    protected virtual void OnHeightChanged(System.EventArgs e)
    {
      if (this.HeightChanged != null)
      {
        this.HeightChanged(this, e);
      }
      this.OnAlignmentRectangleChanged(System.EventArgs.Empty);
      base.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, true));
    }

    /// <summary>
    /// Number of label columns on a sheet. Together with VerticalAmount it sets the grid size that
    /// SetPagePringCount and Display use; for example, 3 columns and 4 rows give 12 cells per
    /// sheet.
    /// </summary>
    [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [DisplayNameByCulture("LabelWorkLayer_HorizontalAmount_DisplayName", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [Obfuscation(Exclude = true)]
    [DescriptionByCulture("LabelWorkLayer_HorizontalAmount_Description", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    public int HorizontalAmount
    {
      get
      {
        return this._HorizontalAmount;
      }
      set
      {
        // Zero or negative counts throw with the localized resource message before any state
        // changes, unlike the length setters, which silently ignore bad input.
        if (value <= 0)
        {
          throw new Exception(Fennerel.WorkLayers.Label.Properties.Resources.Lable_HorizontalAmountError);
        }
        if (this._HorizontalAmount != value && value >= 0)
        {
          this._HorizontalAmount = value;
          this.OnHorizontalAmountChanged(null);
        }
      }
    }

    [field: NonSerialized]
    public event System.EventHandler HorizontalAmountChanged;

    /// <summary>
    /// The grid size feeds the page arithmetic, so Pages, FromPage and ToPage are recomputed before
    /// the repaint is requested.
    /// </summary>
    protected virtual void OnHorizontalAmountChanged(System.EventArgs e)
    {
      if (this.HorizontalAmountChanged != null)
      {
        this.HorizontalAmountChanged(this, e);
      }
      this.SetPagePringCount();
      base.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, true));
    }

    /// <summary>
    /// Number of label rows on a sheet; the validation, event and page recount behave the same way
    /// as for HorizontalAmount.
    /// </summary>
    [Obfuscation(Exclude=true)]
    [DescriptionByCulture("LabelWorkLayer_VerticalAmount_Description", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [DisplayNameByCulture("LabelWorkLayer_VerticalAmount_DisplayName", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [CategoryByCulture("Category_Appearance", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    public int VerticalAmount
    {
      get
      {
        return this._VerticalAmount;
      }
      set
      {
        if (value <= 0)
        {
          throw new Exception(Fennerel.WorkLayers.Label.Properties.Resources.Lable_VerticalAmountError);
        }
        if (this._VerticalAmount != value && value >= 0)
        {
          this._VerticalAmount = value;
          this.OnVerticalAmountChanged(null);
        }
      }
    }

    [field: NonSerialized]
    public event System.EventHandler VerticalAmountChanged;

    /// <summary>
    /// Recomputes the page range because rows times columns changed, then refreshes the whole
    /// region.
    /// </summary>
    protected virtual void OnVerticalAmountChanged(System.EventArgs e)
    {
      if (this.VerticalAmountChanged != null)
      {
        this.VerticalAmountChanged(this, e);
      }
      this.SetPagePringCount();
      base.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, true));
    }

    /// <summary>
    /// Horizontal gap between labels in millimeters; negative values are ignored, and a change only
    /// repaints because the page count does not depend on it.
    /// </summary>
    [CategoryByCulture("Category_Appearance", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [Obfuscation(Exclude=true)]
    [TypeConverter(typeof(SingleLengthUnitConverter))]
    [LengthUnit("Millimeter")]
    [DescriptionByCulture("LabelWorkLayer_HorInterspace_Description", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [DisplayNameByCulture("LabelWorkLayer_HorInterspace_DisplayName", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    public float HorInterspace
    {
      get
      {
        return this._HorInterspace;
      }
      set
      {
        if (this._HorInterspace != value && value >= 0)
        {
          this._HorInterspace = value;
          this.OnHorInterspaceChanged(null);
        }
      }
    }

    [field: NonSerialized]
    public event System.EventHandler HorInterspaceChanged;

    protected virtual void OnHorInterspaceChanged(System.EventArgs e)
    {
      if (this.HorInterspaceChanged != null)
      {
        this.HorInterspaceChanged(this, e);
      }
      base.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, true));
    }

    /// <summary>
    /// Vertical gap between labels in millimeters; like HorInterspace it ignores negatives and only
    /// triggers a repaint.
    /// </summary>
    [DisplayNameByCulture("LabelWorkLayer_VerInterspace_DisplayName", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [CategoryByCulture("Category_Appearance", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [TypeConverter(typeof(SingleLengthUnitConverter))]
    [Obfuscation(Exclude=true)]
    [LengthUnit("Millimeter")]
    [DescriptionByCulture("LabelWorkLayer_VerInterspace_Description", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    public float VerInterspace
    {
      get
      {
        return this._VerInterspace;
      }
      set
      {
        if (this._VerInterspace != value && value >= 0)
        {
          this._VerInterspace = value;
          this.OnVerInterspaceChanged(null);
        }
      }
    }

    [field: NonSerialized]
    public event System.EventHandler VerInterspaceChanged;

    protected virtual void OnVerInterspaceChanged(System.EventArgs e)
    {
      if (this.VerInterspaceChanged != null)
      {
        this.VerInterspaceChanged(this, e);
      }
      base.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, true));
    }

    /// <summary>
    /// The getter prefers the record count from CheckDataCount and falls back to the stored value
    /// only when that count is below 1. For example, with 25 records and a stored 10 it returns 25;
    /// with no records it returns 10. Setting it therefore has no visible effect while data is
    /// present.
    /// </summary>
    [DescriptionByCulture("LabelWorkLayer_LabelAmount_Description", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [DisplayNameByCulture("LabelWorkLayer_LabelAmount_DisplayName", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    [Obfuscation(Exclude=true)]
    [CategoryByCulture("Category_Operation", ClassName="Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
    public int LabelAmount
    {
      get
      {
        int num = this.CheckDataCount();
        if (num < 1)
        {
          return this._LableAmount;
        }
        return num;
      }
      set
      {
        // Negative or unchanged values are ignored; unlike the other setters, handlers here get a
        // fresh EventArgs instead of null.
        if (this._LableAmount != value && value >= 0)
        {
          this._LableAmount = value;
          this.OnLabelAmountChanged(new System.EventArgs());
        }
      }
    }

    /// <summary>
    /// Plain stored reference, hidden from the property grid; nothing in this part reads it.
    /// </summary>
    [Browsable(false)]
    public LabelConfig CurrentSmallLable
    {
      get
      {
        return this._CurrentSmallLable;
      }
      set
      {
        this._CurrentSmallLable = value;
      }
    }

    /// <summary>
    /// Created lazily with this layer as its owner on first access, then reused. All cell
    /// rectangles, cell active flags and the effective per-page count come from this object.
    /// </summary>
    [Browsable(false)]
    public LabelConfig LabelConfig
    {
      get
      {
        if (this._LabelConfig == null)
        {
          this._LabelConfig = new LabelConfig(this);
        }
        return this._LabelConfig;
      }
    }

    /// <summary>
    /// Recalculates the label number first, then mirrors the print data source description into
    /// DataLayer. The six assignments sit between HandUndoBegin and HandUndoEnd so they undo as one
    /// step. Without a print data source the same fields are cleared to empty strings; without a
    /// DataLayer only the recalculation happens.
    /// </summary>
    private void ResponseDataSourceChanged()
    {
      this.ReCalculateLabelNumber();
      if (this.DataLayer != null)
      {
        if (base.PrintDataSource != null)
        {
          this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.LabelWorkLayer_SetDataSource, Fennerel.Undo.UndoMode.RecordModify));
          this.DataLayer.DataSourceName = base.PrintDataSource.Name;
          this.DataLayer.BindingName = base.PrintDataSource.BindingName;
          this.DataLayer.ConnectionString = base.PrintDataSource.ConnectionString;
          this.DataLayer.DataSourceType = base.PrintDataSource.TypeName;
          this.DataLayer.TableName = base.PrintDataSource.TableName;
          this.DataLayer.SQLCode = base.PrintDataSource.SQLCode;
          this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.LabelWorkLayer_SetDataSource, Fennerel.Undo.UndoMode.RecordModify));
          return;
        }
        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.LabelWorkLayer_SetDataSource, Fennerel.Undo.UndoMode.RecordModify));
        this.DataLayer.DataSourceName = "";
        this.DataLayer.BindingName = "";
        this.DataLayer.ConnectionString = "";
        this.DataLayer.DataSourceType = "";
        this.DataLayer.TableName = "";
        this.DataLayer.SQLCode = "";
        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.LabelWorkLayer_SetDataSource, Fennerel.Undo.UndoMode.RecordModify));
      }
    }

    /// <summary>
    /// num starts at 1 and collects the labels before FromLabelNumber, which gives the 1-based
    /// position of the first label in the print range. num2 collects the labels inside the range,
    /// and totalLabelCount collects all labels. Each record contributes its print times multiplied
    /// by its page count.
    /// </summary>
    protected override void SetPagePringCount()
    {
      int num = 1;
      int num2 = 0;
      this.totalLabelCount = 0;
      // When records of the main item data source are selected, only those records are counted.
      // All of them count toward the range, so num stays 1 and FromPage comes out as 1.
      if (base.SelectedDataSourceNumbers != null && base.SelectedDataSourceNumbers.Count >= 1 && base.SelectedDataSourceNumbers.DataSource != null && base.IsMainItemDataSource(base.SelectedDataSourceNumbers.DataSource.Name))
      {
        // Each step moves the data source and this layer onto the selected record, so that
        // GetCurrentDataPostionPrintTimes and CurcentPostionPageCount describe that record;
        // PositionSync runs once after the loop.
        base.SelectedDataSourceNumbers.Reset();
        while (base.SelectedDataSourceNumbers.MoveNext())
        {
          base.SelectedDataSourceNumbers.DataSource.InnerPosition = base.SelectedDataSourceNumbers.DataPosition;
          this.SetDataPostion(base.SelectedDataSourceNumbers.DataSource, false);
          num2 += base.GetCurrentDataPostionPrintTimes() * base.CurcentPostionPageCount;
          this.totalLabelCount += base.GetCurrentDataPostionPrintTimes() * base.CurcentPostionPageCount;
        }
        base.SelectedDataSourceNumbers.DataSource.PositionSync();
      }
      else
      {
        // DataIndex is saved and restored so that walking records 0 to LabelAmount-1 leaves the
        // current record unchanged. For example, with FromLabelNumber 3, ToLabelNumber 5 and one
        // copy of one page per record, indexes 0 and 1 raise num to 3, and indexes 2, 3 and 4
        // raise num2 to 3.
        this.oldindex = base.DataIndex;
        for (int i = 0; i <= this.LabelAmount - 1; i++)
        {
          base.DataIndex = i;
          if (i <= this.FromLabelNumber - 2)
          {
            num += base.GetCurrentDataPostionPrintTimes() * base.CurcentPostionPageCount;
          }
          else if (i <= this.ToLabelNumber - 1)
          {
            num2 += base.GetCurrentDataPostionPrintTimes() * base.CurcentPostionPageCount;
          }
          this.totalLabelCount += base.GetCurrentDataPostionPrintTimes() * base.CurcentPostionPageCount;
        }
        base.DataIndex = this.oldindex;
      }
      // num3 is the number of labels that fit on a page according to LabelConfig, while num4 is
      // the full grid cell count.
      int num3 = this.LabelConfig.GetEffectiveCountPerPage();
      int num4 = this.HorizontalAmount * this.VerticalAmount;
      // With this flag, inactive cells are skipped only on the first page, so adding num4 - num3
      // treats those skipped cells as filled. For example, a 12-cell grid with 10 active cells and
      // 25 labels gives ceil(27/12) = 3 pages, holding 10, 12 and 3 labels.
      if (this.InactiveLabelOnlyFirstPageEffective)
      {
        base.Pages = (int)System.Math.Ceiling((double)(this.totalLabelCount + num4 - num3) / (double)num4);
        base.FromPage = (int)System.Math.Ceiling((double)(num + num4 - num3) / (double)num4);
        base.ToPage = (int)System.Math.Ceiling((double)(num2 + num4 - num3) / (double)num4) + base.FromPage - 1;
        return;
      }
      // Otherwise every page holds num3 labels. For example, 25 labels at 10 per page give 3
      // pages; num = 11 gives FromPage ceil(11/10) = 2, and num2 = 10 gives ToPage 1 + 2 - 1 = 2.
      base.Pages = (int)System.Math.Ceiling((double)this.totalLabelCount / (double)num3);
      base.FromPage = (int)System.Math.Ceiling((double)num / (double)num3);
      base.ToPage = (int)System.Math.Ceiling((double)num2 / (double)num3) + base.FromPage - 1;
    }

    /// <summary>
    /// A data source counts as used when it backs the print data source, or when the base class
    /// already considers it used.
    /// </summary>
    protected override bool IsUsingDataSource(Fennerel.Data.DataSource ds)
    {
      return (base.PrintDataSource != null && base.PrintDataSource.DataSource == ds) || base.IsUsingDataSource(ds);
    }

    /// <summary>
    /// For the old target, its source is removed from the container only when it is no longer in
    /// use, and this layer's handler is detached. For the new target, its source is added if absent
    /// and the handler is attached. After that the DataLayer fields are synced and the whole region
    /// is repainted.
    /// </summary>
    protected override void OnPrintDataSourceChanged(Fennerel.ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource> e)
    {
      base.OnPrintDataSourceChanged(e);
      if (e.OldObject != null)
      {
        if (e.OldObject.DataSource != null && !this.IsUsingDataSource(e.OldObject.DataSource) && base.DataSourceContainer.DataSources.Contains(e.OldObject.DataSource))
        {
          base.DataSourceContainer.RemoveDataSource(e.OldObject.DataSource);
        }
        e.OldObject.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(this.NewObject_DataSourceChanged);
      }
      if (e.NewObject != null)
      {
        if (e.NewObject.DataSource != null && !base.DataSourceContainer.DataSources.Contains(e.NewObject.DataSource))
        {
          base.DataSourceContainer.AddDataSource(e.NewObject.DataSource);
        }
        e.NewObject.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(this.NewObject_DataSourceChanged);
      }
      this.ResponseDataSourceChanged();
      base.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
    }

    /// <summary>
    /// Runs when the print target swaps its underlying data source. The swap is mirrored in the
    /// container, removing the old source whenever the container holds it, and then the DataLayer
    /// fields are resynced.
    /// </summary>
    private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
    {
      if (e.OldObject != null && base.DataSourceContainer.DataSources.Contains(e.OldObject))
      {
        base.DataSourceContainer.RemoveDataSource(e.OldObject);
      }
      if (e.NewObject != null && !base.DataSourceContainer.DataSources.Contains(e.NewObject))
      {
        base.DataSourceContainer.AddDataSource(e.NewObject);
      }
      this.ResponseDataSourceChanged();
    }

    /// <summary>
    /// Every element is cast to VisualElement, so this loop requires all elements to be of that
    /// type. The handlers attached by this layer are detached from the elements, the DataLayer,
    /// each binding source, the container and the print data source before the base dispose runs.
    /// </summary>
    public override void Dispose()
    {
      foreach (ActiveElement activeElement in base.Elements)
      {
        VisualElement visualElement = (VisualElement)activeElement;
        visualElement.MouseEnter -= new MouseEventHandler(this.Object_MouseEnter);
        visualElement.MouseMove -= new MouseEventHandler(this.Object_MouseMove);
        Fennerel.Visual.Elements.DataElement dataElement = visualElement as Fennerel.Visual.Elements.DataElement;
        if (dataElement != null)
        {
          dataElement.LostInputFocus -= new EventHandler(this.Object_LostFocus);
        }
      }
      if (this.DataLayer != null)
      {
        this.DataLayer.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(this.NewObject_PropertyReplaced);
        this.DataLayer.Elements.Added -= new EventHandler<AddObjectEventArgs<IDataLayer>>(this.Elements_AddedChild);
        this.DataLayer.Elements.Inserted -= new EventHandler<InsertObjectEventArgs<IDataLayer>>(this.Elements_Inserted);
        this.DataLayer.Elements.Removed -= new EventHandler<InsertObjectEventArgs<IDataLayer>>(this.Elements_RemovedChild);
        this.DataLayer.JoinItems.Added -= new EventHandler<AddObjectEventArgs<DataLayers.JoinItem>>(this.JoinItems_Added);
        this.DataLayer.JoinItems.Removed -= new EventHandler<InsertObjectEventArgs<DataLayers.JoinItem>>(this.JoinItems_Removed);
      }
      foreach (DataSource dataSource in base.DataSourceContainer.DataSources)
      {
        dataSource.BindingSource.ListChanged -= new ListChangedEventHandler(this.BindingSource_ListChanged);
      }
      base.DataSourceContainer.AddedDataSource -= new EventHandler<AddObjectEventArgs<DataSource>>(this.DataSourceContainer_AddedDataSource);
      base.DataSourceContainer.RemovedDataSource -= new EventHandler<AddObjectEventArgs<DataSource>>(this.DataSourceContainer_RemovedDataSource);
      if (base.PrintDataSource != null)
      {
        base.PrintDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(this.NewObject_DataSourceChanged);
      }
      base.Dispose();
    }

    /// <summary>
    /// Keeps the ListChanged subscription in step with container membership, so a removed source no
    /// longer triggers recalculation.
    /// </summary>
    private void DataSourceContainer_RemovedDataSource(object sender, AddObjectEventArgs<DataSource> e)
    {
      e.Object.BindingSource.ListChanged -= new ListChangedEventHandler(this.BindingSource_ListChanged);
      this.ReCalculateLabelNumber();
    }

    /// <summary>
    /// A source added to the container starts reporting list changes to this layer, and the label
    /// number is recalculated immediately.
    /// </summary>
    private void DataSourceContainer_AddedDataSource(object sender, AddObjectEventArgs<DataSource> e)
    {
      e.Object.BindingSource.ListChanged += new ListChangedEventHandler(this.BindingSource_ListChanged);
      this.ReCalculateLabelNumber();
    }

    public override void Display(DrawGraphics ds)
    {
      try
      {
        this.LabelConfig.GetRectangle(0, 0);
        // Print targets draw each grid cell through DrawLabel, which pulls records as it goes.
        // Image and Display draw according to ViewMode; General draws a single label at cell 0,0.
        switch (ds.DrawTarget)
        {
          case DrawTarget.Print:
          case DrawTarget.PrintPreview:
          case DrawTarget.PrintTest:
            // With no effective cells per page, the switch breaks out and nothing is drawn on the
            // print targets.
            if (this.LabelConfig.GetEffectiveCountPerPage() > 0)
            {
              // Any value other than "Vertical" fills row by row. In a 2 by 3 grid, that order is
              // (0,0),(0,1),(0,2),(1,0)…, while "Vertical" goes (0,0),(1,0),(0,1)…, so records run
              // down each column.
              if (this.ArrangeDirection != "Vertical")
              {
                for (int i = 0; i <= this.VerticalAmount - 1; i++)
                {
                  for (int j = 0; j <= this.HorizontalAmount - 1; j++)
                  {
                    this.DrawLabel(i, j, ds);
                  }
                }
                return;
              }
              for (int k = 0; k <= this.HorizontalAmount - 1; k++)
              {
                for (int l = 0; l <= this.VerticalAmount - 1; l++)
                {
                  this.DrawLabel(l, k, ds);
                }
              }
              return;
            }
            break;
          case DrawTarget.Image:
            {
              ViewMode viewMode = this.ViewMode;
              switch (viewMode)
              {
                case ViewMode.General:
                  this.ReadjustGraphics(ds);
                  this.DrawLableContainer(ds, 0, 0);
                  this.DrawBackgroundElements(ds);
                  this.DrawElements(ds);
                  return;
                case ViewMode.PageSet:
                  {
                    int num = 0;
                    this.DrawContainer(ds);
                    this.ReadjustGraphics(ds);
                    if (this.ArrangeDirection != "Vertical")
                    {
                      for (int l = 0; l <= this.VerticalAmount - 1; l++)
                      {
                        // Only active cells get a container, and drawing stops once
                        // totalLabelCount containers are drawn, so a count of 0 draws none. This
                        // is why SetPagePringCount must already have run.
                        for (int m = 0; m <= this.HorizontalAmount - 1 && num <= this.totalLabelCount - 1; m++)
                        {
                          if (this.LabelConfig[l, m])
                          {
                            this.DrawLableContainer(ds, l, m);
                            num++;
                          }
                        }
                      }
                      return;
                    }
                    for (int m = 0; m <= this.HorizontalAmount - 1; m++)
                    {
                      for (int l = 0; l <= this.VerticalAmount - 1 && num <= this.totalLabelCount - 1; l++)
                      {
                        if (this.LabelConfig[l, m])
                        {
                          this.DrawLableContainer(ds, l, m);
                          num++;
                        }
                      }
                    }
                    return;
                  }
                // Same capped, active-only container drawing as PageSet, after which the
                // background and label elements are drawn once over the sheet.
                case ViewMode.Page:
                  {
                    int num2 = 0;
                    this.DrawContainer(ds);
                    this.ReadjustGraphics(ds);
                    if (this.ArrangeDirection != "Vertical")
                    {
                      for (int m = 0; m <= this.VerticalAmount - 1; m++)
                      {
                        for (int l = 0; l <= this.HorizontalAmount - 1 && num2 <= this.totalLabelCount - 1; l++)
                        {
                          if (this.LabelConfig[m, l])
                          {
                            this.DrawLableContainer(ds, m, l);
                            num2++;
                          }
                        }
                      }
                    }
                    else
                    {
                      for (int l = 0; l <= this.HorizontalAmount - 1; l++)
                      {
                        for (int m = 0; m <= this.VerticalAmount - 1 && num2 <= this.totalLabelCount - 1; m++)
                        {
                          if (this.LabelConfig[m, l])
                          {
                            this.DrawLableContainer(ds, m, l);
                            num2++;
                          }
                        }
                      }
                    }
                    this.DrawBackgroundElements(ds);
                    this.DrawElements(ds);
                    return;
                  }
                default:
                  return;
              }
            }
          // On screen every cell container is drawn, whether active or not and whatever the label
          // count; drag feedback is drawn last so it stays on top.
          case DrawTarget.Display:
            {
              ViewMode viewMode = this.ViewMode;
              switch (viewMode)
              {
                case ViewMode.General:
                  this.ReadjustGraphics(ds);
                  this.DrawLableContainer(ds, 0, 0);
                  this.DrawBackgroundElements(ds);
                  this.DrawElements(ds);
                  this.DrawDragElements(ds);
                  return;
                case ViewMode.PageSet:
                  {
                    this.DrawContainer(ds);
                    this.ReadjustGraphics(ds);
                    int num3 = 0;
                    if (this.ArrangeDirection != "Vertical")
                    {
                      for (int l = 0; l <= this.VerticalAmount - 1; l++)
                      {
                        for (int m = 0; m <= this.HorizontalAmount - 1; m++)
                        {
                          this.DrawLableContainer(ds, l, m);
                          if (this.LabelConfig[l, m])
                          {
                            num3++;
                          }
                        }
                      }
                    }
                    else
                    {
                      for (int m = 0; m <= this.HorizontalAmount - 1; m++)
                      {
                        for (int l = 0; l <= this.VerticalAmount - 1; l++)
                        {
                          this.DrawLableContainer(ds, l, m);
                          if (this.LabelConfig[l, m])
                          {
                            num3++;
                          }
                        }
                      }
                    }
                    return;
                  }
                case ViewMode.Page:
                  {
                    this.DrawContainer(ds);
                    this.ReadjustGraphics(ds);
                    int num3 = 0;
                    if (this.ArrangeDirection != "Vertical")
                    {
                      for (int m = 0; m <= this.VerticalAmount - 1; m++)
                      {
                        for (int l = 0; l <= this.HorizontalAmount - 1; l++)
                        {
                          this.DrawLableContainer(ds, m, l);
                          if (this.LabelConfig[m, l])
                          {
                            num3++;
                          }
                        }
                      }
                    }
                    else
                    {
                      for (int l = 0; l <= this.HorizontalAmount - 1; l++)
                      {
                        for (int m = 0; m <= this.VerticalAmount - 1; m++)
                        {
                          this.DrawLableContainer(ds, m, l);
                          if (this.LabelConfig[m, l])
                          {
                            num3++;
                          }
                        }
                      }
                    }
                    this.DrawBackgroundElements(ds);
                    this.DrawElements(ds);
                    this.DrawDragElements(ds);
                    return;
                  }
                default:
                  return;
              }
            }
          default:
            return;
        }
      }
      catch (Exception ex)
      {
        // Any exception thrown while drawing is shown in a message box and then swallowed, so the
        // paint call itself never fails.
        System.Windows.Forms.MessageBox.Show(ex.Message);
      }
    }

    /// <summary>
    /// currentPrintCount holds the remaining copies of the current record, and currentPageCount
    /// holds the remaining label pages of the current copy. Both carry over between calls, so
    /// consecutive cells continue one record sequence.
    /// </summary>
    private void DrawLabel(int i, int j, DrawGraphics ds)
    {
      // An inactive cell is left empty unless InactiveLabelOnlyFirstPageEffective is set and this
      // is not page 1; in that case the cell is used like any other.
      if (!this.LabelConfig[i, j])
      {
        if (ds.CurPage == 1 && this.InactiveLabelOnlyFirstPageEffective || !this.InactiveLabelOnlyFirstPageEffective)
        {
          return;
        }
      }
      // Once the current copy's pages are used up, the code advances to the next record whose
      // print times are above zero. Selected records are followed through MoveNext; otherwise
      // DataIndex steps forward while it stays below ToLabelNumber - 1. Records with zero print
      // times are skipped.
      if (this.currentPageCount <= 0)
      {
        if (base.SelectedDataSourceNumbers != null && base.SelectedDataSourceNumbers.Count >= 1 && base.SelectedDataSourceNumbers.DataSource != null && base.IsMainItemDataSource(base.SelectedDataSourceNumbers.DataSource.Name))
        {
          while (this.currentPrintCount <= 0)
          {
            if (!base.SelectedDataSourceNumbers.MoveNext())
            {
              break;
            }
            base.SelectedDataSourceNumbers.DataSource.InnerPosition = base.SelectedDataSourceNumbers.DataPosition;
            this.SetDataPostion(base.SelectedDataSourceNumbers.DataSource, false);
            this.currentPrintCount = base.GetCurrentDataPostionPrintTimes();
          }
        }
        else
        {
          while (this.currentPrintCount <= 0 && base.DataIndex + 1 < this.ToLabelNumber)
          {
            base.DataIndex++;
            this.currentPrintCount = base.GetCurrentDataPostionPrintTimes();
          }
        }
        // When a record was found, one copy is consumed and the page counter restarts at the
        // record's page count. Each DetailWorkLayer then prepares its rows for this record. When
        // no record is found, the counter stays at zero and the cell is left blank.
        if (this.currentPrintCount >= 1)
        {
          this.currentPrintCount--;
          this.currentPageCount = base.CurcentPostionPageCount;
          if (base.SelectedDataSourceNumbers != null && base.SelectedDataSourceNumbers.Count >= 1 && base.SelectedDataSourceNumbers.DataSource != null && base.IsMainItemDataSource(base.SelectedDataSourceNumbers.DataSource.Name))
          {
            this.SetDataPostion(base.SelectedDataSourceNumbers.DataSource, false);
          }
          foreach (ActiveElement activeElement in base.Elements)
          {
            DetailWorkLayer detailWorkLayer = activeElement as DetailWorkLayer;
            if (detailWorkLayer != null)
            {
              detailWorkLayer.PreparePrintDataRecord();
            }
          }
        }
      }
      if (this.currentPageCount <= 0)
      {
        return;
      }
      // The clip is intersected with the cell shape, and the origin is moved to the cell's corner
      // so elements draw relative to the label. Save and Load bracket this, so the next cell
      // starts with no extra clip or offset.
      this.currentPageCount--;
      this.DrawLableContainer(ds, i, j);
      DrawGraphicsState state = ds.Save();
      RectangleF rectangle = this.LabelConfig.GetRectangle(i, j);
      switch (this.LableShap)
      {
        case LabelShap.RoundRectangle:
          ds.Graphics.SetClip(this.CreateRoundedRectanglePath(rectangle, this.FilletRadius), CombineMode.Intersect);
          break;
        case LabelShap.Ellipse:
          {
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(rectangle);
            ds.Graphics.SetClip(path, CombineMode.Intersect);
            break;
          }
        default:
          ds.Graphics.SetClip(rectangle, CombineMode.Intersect);
          break;
      }
      ds.MoveGraphicsOrigin(rectangle.Location);
      // The background is always drawn for screen and image output; on print targets it is drawn
      // only when BackgroundNotPrint is false.
      if (ds.DrawTarget == DrawTarget.Image || ds.DrawTarget == DrawTarget.Display || !base.BackgroundNotPrint)
      {
        this.DrawBackgroundElements(ds);
      }
      this.DrawElements(ds);
      ds.Load(state);
      // Progress is reported only for real printing, not for preview or test. It uses the selected
      // source's key and position, or else the main data source's key and position, or falls back
      // to DataIndex when that source is not in the container or no main source is named.
      if (ds.DrawTarget == DrawTarget.Print)
      {
        if (base.SelectedDataSourceNumbers != null && base.SelectedDataSourceNumbers.Count >= 1 && base.IsMainItemDataSource(base.SelectedDataSourceNumbers.DataSource.Name))
        {
          this.OnOperateStateChanged(new Fennerel.OperateEventArgs(new Fennerel.OperateInfo("DataPrintCompleted", new PrintProgressState(base.SelectedDataSourceNumbers.DataSource.Name, base.SelectedDataSourceNumbers.DataSource.GetKey(base.SelectedDataSourceNumbers.DataSource.Position), base.SelectedDataSourceNumbers.DataSource.Position), Fennerel.OperateType.Information)));
          return;
        }
        if (!string.IsNullOrEmpty(base.MainDataSource))
        {
          Fennerel.Data.DataSource dataSource = base.DataSourceContainer.DataSources[base.MainDataSource];
          if (dataSource != null)
          {
            this.OnOperateStateChanged(new Fennerel.OperateEventArgs(new Fennerel.OperateInfo("DataPrintCompleted", new PrintProgressState(base.MainDataSource, dataSource.GetKey(dataSource.Position), dataSource.Position), Fennerel.OperateType.Information)));
            return;
          }
          this.OnOperateStateChanged(new Fennerel.OperateEventArgs(new Fennerel.OperateInfo("DataPrintCompleted", new PrintProgressState(base.MainDataSource, base.DataIndex, base.DataIndex), Fennerel.OperateType.Information)));
          return;
        }
        else
        {
          this.OnOperateStateChanged(new Fennerel.OperateEventArgs(new Fennerel.OperateInfo("DataPrintCompleted", new PrintProgressState(base.MainDataSource, base.DataIndex, base.DataIndex), Fennerel.OperateType.Information)));
        }
      }
    }

    /// <summary>
    /// Only the Display target gets a white sheet with a thin black outline and a light steel blue
    /// rectangle inset by Margins; every other target draws nothing here.
    /// </summary>
    private void DrawContainer(DrawGraphics ds)
    {
      if (ds.DrawTarget == DrawTarget.Display)
      {
        ds.Graphics.FillRectangle(Brushes.White, (float)this.Location.X, (float)this.Location.Y, (float)this.Size.Width, (float)this.Size.Height);
        ds.Graphics.DrawRectangle(new Pen(System.Drawing.Color.Black, 0.2f), (float)this.Location.X, (float)this.Location.Y, (float)this.Size.Width, (float)this.Size.Height);
        ds.Graphics.DrawRectangle(new Pen(System.Drawing.Color.LightSteelBlue, 0.1f), (float)(this.Location.X + base.Margins.Left), (float)(this.Location.Y + base.Margins.Top), (float)(this.Size.Width - base.Margins.Left - base.Margins.Right), (float)(this.Size.Height - base.Margins.Top - base.Margins.Bottom));
      }
    }
  }
}
