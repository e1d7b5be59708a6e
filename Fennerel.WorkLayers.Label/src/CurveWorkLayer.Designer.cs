using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.Visual;
using Fennerel.VectorGraphics;
using System;
using System.Drawing;
using System.Linq;
using Fennerel.Visual.Elements;
using Fennerel.WorkLayers.Label.Properties;
using Fennerel.Forms;
using System.Windows.Forms;
using System.IO;

namespace Fennerel.WorkLayers.Label
{
    public partial class CurveWorkLayer
    {
        void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            BuildDataLayer();
        }

        void CurveWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            Fennerel.VectorGraphics.Curve graph = this.Graph as Fennerel.VectorGraphics.Curve;
            if (DataLayer != null && graph != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Resources.WorkLayer_SetSize, Undo.UndoMode.DataUpdate));
                for (int i = 0; i <= DataLayer.Points.Count - 1; i++)
                {
                    DataLayer.Points[i] = new Fennerel.DataLayers.Point(graph.VertexDots[i].X, graph.VertexDots[i].Y);
                }
                DataLayer.HandUndoEnd(new OperateInfo(Resources.WorkLayer_SetSize, Undo.UndoMode.DataUpdate));
            }
        }

        void CurveWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            Fennerel.VectorGraphics.Curve graph = this.Graph as Fennerel.VectorGraphics.Curve;
            if (DataLayer != null && graph != null )
            {
                DataLayer.HandUndoBegin(new OperateInfo(Resources.WorkLayer_SetLocation, Undo.UndoMode.DataUpdate));
                for (int i = 0; i <= DataLayer.Points.Count - 1; i++)
                {

                    DataLayer.Points[i] = new Fennerel.DataLayers.Point(graph.VertexDots[i].X, graph.VertexDots[i].Y);
                }

                    DataLayer.HandUndoEnd(new OperateInfo(Resources.WorkLayer_SetLocation, Undo.UndoMode.DataUpdate));

            }
        }

        void Points_Adding(object sender, AddObjectEventArgs<Dot2D> e)
        {
            if (DataLayer != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Resources.CurveDataLayer_AddPoint, Undo.UndoMode.None));
            }
        }

        void Points_Removed(object sender, InsertObjectEventArgs<Dot2D> e)
        {
            if (DataLayer != null)
            {
                DataLayer.Points.RemoveAt(e.Index);
            }
        }

        void Points_Inserted(object sender, InsertObjectEventArgs<Dot2D> e)
        {
            if (DataLayer != null)
            {
                DataLayer.Points.Insert(e.Index, new Fennerel.DataLayers.Point (e.Object.X, e.Object.Y));
            }
        }

        void Points_Added(object sender, AddObjectEventArgs<Dot2D> e)
        {
            if (DataLayer != null) {
                DataLayer.Points.Add(new Fennerel.DataLayers.Point(e.Object.X, e.Object.Y));
                DataLayer.HandUndoEnd(new OperateInfo(Resources.CurveDataLayer_AddPoint, Undo.UndoMode.None));
            }
        }
        void CurveWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            Fennerel.VectorGraphics.Curve graph = this.Graph as Fennerel.VectorGraphics.Curve;
            if (DataLayer != null && graph != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Resources.CurveDataLayer_SetAngle, Undo.UndoMode.DataUpdate));
                for (int i = 0; i <= graph.VertexDots.Count - 1; i++)
                {
                    DataLayer.Points[i] = new Fennerel.DataLayers.Point(graph.VertexDots[i].X, graph.VertexDots[i].Y);
                }
                DataLayer.Angle = graph.Direction.Angle / System.Math.PI * 180;
                DataLayer.HandUndoEnd(new OperateInfo(Resources.CurveDataLayer_SetAngle, Undo.UndoMode.DataUpdate));
                
            }
        }

        void CurveWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
        }

        void CurveWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.IsBackground = this.IsBackground;
        }

        void CurveWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.IsSelected = this.IsSelected;
        }

        void WordCurve_TextChanged(object sender, EventArgs e)
        {
            if (DataLayer != null) DataLayer.Text = this.Text;
        }
    }

    public partial class CurveWorkLayer : IWorkLayer<CurveDataLayer>
    {
        /// <summary>
        /// 当数据层对象被替换后引发。
        /// </summary>
        /// <param name="e">事件数据参数。</param>
        void OnDataLayerReplaced(ObjectReplaceEventArgs<CurveDataLayer> e)
        {
            if (DataLayerReplaced != null) DataLayerReplaced(this, new ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
            if (e.OldObject != null)
            {
                e.OldObject.PropertyReplaced -= NewObject_PropertyReplaced;
                e.OldObject.Points.Added -= Points_Added;
                e.OldObject.Points.Inserted -= Points_Inserted;
                e.OldObject.Points.Removed -= Points_Removed;
                e.OldObject.Points.IndexedReplaced -= Points_IndexedReplaced;
            }
            if (e.NewObject != null)
            {
                e.NewObject.PropertyReplaced += NewObject_PropertyReplaced;
                e.NewObject.Points.Added += Points_Added;
                e.NewObject.Points.Inserted += Points_Inserted;
                e.NewObject.Points.Removed += Points_Removed;
                e.NewObject.Points.IndexedReplaced += Points_IndexedReplaced;
            }

        }


        void Points_IndexedReplaced(object sender, IndexeEventArgs<Fennerel.DataLayers.Point> e)
        {
            base.Points[e.Index] = new Dot2D(e.NewValue.X, e.NewValue.Y);
            OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
        }

        void Points_Removed(object sender, InsertObjectEventArgs<Fennerel.DataLayers.Point> e)
        {
            if (base.Points.Count > DataLayer.Points.Count)
            {
                base.Points.RemoveChildAt(e.Index);
                OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, base.GetVisualUpdateRegion(), true, true, true));
            }
        }

        void Points_Inserted(object sender, InsertObjectEventArgs<Fennerel.DataLayers.Point> e)
        {
            if (base.Points.Count < DataLayer.Points.Count)
            {
                base.Points.InsertChild(e.Index, new Dot2D(e.Object.X, e.Object.Y));
            }
        }

        void Points_Added(object sender, AddObjectEventArgs<Fennerel.DataLayers.Point> e)                                                                                                                                                                           
        {
            if (base.Points.Count < DataLayer.Points.Count)
            {
                base.Points.AddChild(new Dot2D(e.Object.X, e.Object.Y));
            }
        }

        /// <summary>
        /// 处理数据层对象属性值改变事件。
        /// </summary>
        /// <param name="sender">引发该事件的对象。这里为数据层对象。</param>
        /// <param name="e">事件数据参数。</param>
        void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            if (_DataLayer == null) return;
            switch (e.PropertyName)
            {

                case nameof(DataLayer.AutoAdjectFontSize):
                    this.AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;
                    break;
                case nameof(DataLayer.FillMode):
                    this.FillMode = (System.Drawing.Drawing2D.FillMode)Enum.Parse(typeof(System.Drawing.Drawing2D.FillMode), DataLayer.FillMode);
                    break;
                case nameof(DataLayer.IsClosed):
                    IsClosed = DataLayer.IsClosed;
                    break;

                case nameof(DataLayer.Precision):
                    Precision = DataLayer.Precision;
                    break;

                case nameof(DataLayer.PrecisionOfAngle):
                    PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    break;
                case "TableName":
                    if (TargetDataSource != null && !DataLayer.TableName.Equals(TargetDataSource.TableName))
                    {
                        this.TargetDataSource.TableName = DataLayer.TableName;
                        OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "ConnectionString":
                    if (TargetDataSource != null && !DataLayer.ConnectionString.Equals(TargetDataSource.ConnectionString))
                    {
                        this.TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DataSourceType":
                    if (TargetDataSource != null && !DataLayer.DataSourceType.Equals(TargetDataSource.TypeName))
                    {
                        this.TargetDataSource.TypeName = DataLayer.DataSourceType;
                        OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "DataSourceName":
                    if (TargetDataSource != null && string.IsNullOrEmpty(DataLayer.DataSourceName) && !string.IsNullOrEmpty(TargetDataSource.Name))
                        TargetDataSource = null;
                    if (TargetDataSource != null)
                    {
                        TargetDataSource.Name = DataLayer.DataSourceName;
                        OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    else if (!string.IsNullOrEmpty(DataLayer.DataSourceName))
                    {
                        Fennerel.Data.TargetDataSource dataSource = new Fennerel.Data.TargetDataSource();
                        dataSource.BindingName = DataLayer.BindingName;
                        dataSource.TableName = DataLayer.TableName;
                        dataSource.ConnectionString = DataLayer.ConnectionString;
                        dataSource.TypeName = DataLayer.DataSourceType;
                        dataSource.SQLCode = DataLayer.SQLCode;
                        dataSource.Name = DataLayer.DataSourceName;
                        TargetDataSource = dataSource;
                    }
                    break;
                case "BindingName":
                    if (TargetDataSource != null && !DataLayer.BindingName.Equals(TargetDataSource.BindingName))
                    {
                        this.TargetDataSource.BindingName = DataLayer.BindingName;
                        OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "SQLCode":
                    if (TargetDataSource != null && !DataLayer.SQLCode.Equals(TargetDataSource.SQLCode))
                    {
                        this.TargetDataSource.SQLCode = DataLayer.SQLCode;
                        OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;
                case "FillDataValid":
                    this.FillDataValid = DataLayer.FillDataValid;
                    break;
                case "DataFormat":
                    if (string.IsNullOrEmpty(DataLayer.DataFormat)) this.DataFormat = "";
                    else this.DataFormat = DataLayer.DataFormat;
                    break;
                case "FontColor":
                    if (!this.FontColor.Equals(System.Drawing.Color.FromArgb(DataLayer.FontColor.A, DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B))) this.FontColor = System.Drawing.Color.FromArgb(DataLayer.FontColor.A, DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B);
                    break;
                case "Font":
                    if (!this.Font.Equals(new System.Drawing.Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (System.Drawing.FontStyle)DataLayer.Font.Style))) this.Font = new System.Drawing.Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (System.Drawing.FontStyle)DataLayer.Font.Style);
                    break;
                case "Text":
                    if (!this.Text.Equals(DataLayer.Text)) this.Text = DataLayer.Text;
                    break;
                case "IsSelected":
                    if (this.IsSelected != DataLayer.IsSelected) this.IsSelected = DataLayer.IsSelected;
                    break;
                case "IsBackground":
                    if (this.IsBackground != DataLayer.IsBackground) this.IsBackground = DataLayer.IsBackground;
                    break;
                case "IsLocked":
                    if (this.IsLocked != DataLayer.IsLocked) this.IsLocked = DataLayer.IsLocked;
                    break;
                case "TextAlignment":
                    Forms.Drawing.AlignmentFormat format = new Forms.Drawing.AlignmentFormat();
                    format.Horizontal = (Forms.Drawing.HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
                    format.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
                    format.Vertical = (VerticalAlignment)DataLayer.TextAlignment.Vertical;
                    format.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
                    if (!this.TextFormat.Equals(format)) this.TextFormat = format;
                    break;

                case "OriginSize":
                    this.OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
                    break;
                case "Angle":
                    if (this.Graph is Fennerel.VectorGraphics.Curve == true)
                    {
                        (this.Graph as Fennerel.VectorGraphics.Curve).Direction.Angle = (DataLayer.Angle) / 180 * System.Math.PI;
                    };
                    break;
                case "LineType":
                    if (!this.LineType.Equals((LineType)DataLayer.LineType)) this.LineType = (LineType)DataLayer.LineType;
                    break;
                case "LineWidth":
                    if (!this.LineWidth.Equals((float)DataLayer.LineWidth)) this.LineWidth = (float)DataLayer.LineWidth;
                    break;
                case "StrokeColor":
                    if (!this.StrokeColor.Equals(System.Drawing.Color.FromArgb(DataLayer.StrokeColor.A, DataLayer.StrokeColor.R, DataLayer.StrokeColor.G, DataLayer.StrokeColor.B))) this.StrokeColor = System.Drawing.Color.FromArgb(DataLayer.StrokeColor.A, DataLayer.StrokeColor.R, DataLayer.StrokeColor.G, DataLayer.StrokeColor.B);
                    break;
                case "FillColor":
                    if (!this.FillColor.Equals(System.Drawing.Color.FromArgb(DataLayer.FillColor.A, DataLayer.FillColor.R, DataLayer.FillColor.G, DataLayer.FillColor.B))) this.FillColor = System.Drawing.Color.FromArgb(DataLayer.FillColor.A, DataLayer.FillColor.R, DataLayer.FillColor.G, DataLayer.FillColor.B);
                    break;


            }
        }

        /// <summary>
        /// 构建数据层对象。
        /// </summary>
        /// <returns>数据层对象。</returns>
        public CurveDataLayer NewDataLayer()
        {
            return new CurveDataLayer();
        }
        #region IWorkLayer<CurveDataLayer> 成员

        /// <summary>
        /// 构建数据层对象。
        /// </summary>
        public void BuildDataLayer()
        {
            if (DataLayer == null) DataLayer = NewDataLayer();
            if (DataLayer == null) return;
            {
                DataLayer.FillDataValid = this.FillDataValid;
                DataLayer.DataFormat = this.DataFormat;
                if (this.TargetDataSource != null)
                {
                    DataLayer.DataSourceName = this.TargetDataSource.Name;
                    DataLayer.BindingName = this.TargetDataSource.BindingName;
                    DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                    DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                    DataLayer.TableName = this.TargetDataSource.TableName;
                    DataLayer.SQLCode = this.TargetDataSource.SQLCode;
                }
                else
                {
                    DataLayer.DataSourceName = "";
                    DataLayer.BindingName = "";
                    DataLayer.ConnectionString = "";
                    DataLayer.DataSourceType = "";
                    DataLayer.TableName = "";
                    DataLayer.SQLCode = "";
                }
                DataLayer.Text = this.Text;
                DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
                DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);
                DataLayer.IsSelected = this.IsSelected;
                DataLayer.Points.Clear();
                foreach (var item in Points)
                {
                    DataLayer.Points.Add(new Fennerel.DataLayers.Point(item.X, item.Y));
                }
                DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
                DataLayer.TextAlignment = new Fennerel.DataLayers.Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, this.TextFormat.VerticalBlank);
                DataLayer.IsLocked = this.IsLocked;
                DataLayer.LineWidth = (double)this.LineWidth;
                DataLayer.LineType = (int)this.LineType;
                DataLayer.StrokeColor = new Fennerel.DataLayers.Color(this.StrokeColor.A, this.StrokeColor.R, this.StrokeColor.G, this.StrokeColor.B);
                DataLayer.IsBackground = IsBackground;

                DataLayer.IsClosed = IsClosed;
                DataLayer.FillColor = new Fennerel.DataLayers.Color(this.FillColor.A, this.FillColor.R, this.FillColor.G, this.FillColor.B);
                DataLayer.FillMode = this.FillMode.ToString();

                DataLayer.AutoAdjectFontSize = base.AutoAdjectFontSize;
            }
        }

        /// <summary>
        /// 根据数据层构建工作层。
        /// </summary>
        public void ConstructWorkLayer()
        {
            try
            {
                IsConstructing = true;
                if (DataLayer != null)
                {
                    this.FillDataValid = DataLayer.FillDataValid;
                    this.DataFormat = DataLayer.DataFormat;
                    if(DataLayer.DataSourceName=="己卖出的定贝")DataLayer.DataSourceName = "已卖出的宝贝";
                    if(DataLayer.DataSourceName=="己卖出的宝贝")DataLayer.DataSourceName = "已卖出的宝贝";
                    if(DataLayer.DataSourceName=="己卖出宝贝明细")DataLayer.DataSourceName = "已卖出宝贝明细";
                    
                    if (this.TargetDataSource == null)
                    {
                        if (!string.IsNullOrEmpty(DataLayer.DataSourceName))
                        {
                            Fennerel.Data.TargetDataSource dataSource = new Fennerel.Data.TargetDataSource();
                            dataSource.BindingName = DataLayer.BindingName;
                            dataSource.TableName = DataLayer.TableName;
                            dataSource.ConnectionString = DataLayer.ConnectionString;
                            dataSource.TypeName = DataLayer.DataSourceType;
                            dataSource.SQLCode = DataLayer.SQLCode;
                            dataSource.Name = DataLayer.DataSourceName;

                            TargetDataSource = dataSource;
                        }
                    }
                    else
                    {
                        this.TargetDataSource.BindingName = DataLayer.BindingName;
                        this.TargetDataSource.ConnectionString = DataLayer.ConnectionString;
                        this.TargetDataSource.TypeName = DataLayer.DataSourceType;
                        this.TargetDataSource.TableName = DataLayer.TableName;
                        this.TargetDataSource.SQLCode = DataLayer.SQLCode;
                        this.TargetDataSource.Name = DataLayer.DataSourceName;
                    }
                    this.Text = DataLayer.Text;
                    this.FontColor = System.Drawing.Color.FromArgb(DataLayer.FontColor.A, DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B);


                    this.Font = new System.Drawing.Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (System.Drawing.FontStyle)DataLayer.Font.Style);
                    this.IsSelected = DataLayer.IsSelected;
                    this.Points.Clear();
                    foreach (var item in DataLayer.Points)
                    {
                        Points.AddChild(new Dot2D(item.X, item.Y));
                    }
                    this.StrokeColor = System.Drawing.Color.FromArgb(DataLayer.StrokeColor.A, DataLayer.StrokeColor.R, DataLayer.StrokeColor.G, DataLayer.StrokeColor.B);
                    this.LineWidth = (float)DataLayer.LineWidth;
                    this.LineType = (LineType)DataLayer.LineType;

                    this.IsLocked = DataLayer.IsLocked;
                    Forms.Drawing.AlignmentFormat format = new Forms.Drawing.AlignmentFormat();
                    format.Horizontal = (Forms.Drawing.HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
                    format.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
                    format.Vertical = (VerticalAlignment)DataLayer.TextAlignment.Vertical;
                    format.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
                    this.TextFormat = format;
                    this.OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
                    this.IsBackground = DataLayer.IsBackground;
                    this.PrecisionOfAngle = DataLayer.PrecisionOfAngle;
                    this.Precision = DataLayer.Precision;

                    this.IsClosed = DataLayer.IsClosed;
                    this.FillColor = System.Drawing.Color.FromArgb(DataLayer.FillColor.A, DataLayer.FillColor.R, DataLayer.FillColor.G, DataLayer.FillColor.B);
                    this.FillMode = (System.Drawing.Drawing2D.FillMode)Enum.Parse(typeof(System.Drawing.Drawing2D.FillMode), DataLayer.FillMode);


                    base.AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;


                }
                IsConstructing = false;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message);
            }
        }
        #endregion
        #region IWorkLayer 成员
        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return DataLayer;
            }
            set
            {
                DataLayer = value as CurveDataLayer;
            }
        }
        #endregion


        #region IWorkLayer 成员


        IDataLayer IWorkLayer.NewDataLayer()
        {
            return NewDataLayer();
        }

        #endregion
    }
}
