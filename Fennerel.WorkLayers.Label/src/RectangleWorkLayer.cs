/*
 * Keeps an on-screen rectangle shape and a RectangleDataLayer record in step in both directions.
 * Shape change events copy each property into the record. Moves, sizes and rotations are wrapped
 * in HandUndoBegin/HandUndoEnd pairs on the record so each edit forms one undo step. The record's
 * PropertyReplaced event copies values back into the shape. BuildDataLayer fills the record from
 * the shape, and runs again whenever the record raises DataSerializing; ConstructWorkLayer fills
 * the shape from the record. The shape holds its data source as a TargetDataSource object, while
 * the record holds it as six strings, and the code converts between the two.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.DataLayers.Lable;
using Fennerel.Forms;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.VectorGraphics;
using Fennerel.Barcodes;
using Fennerel.Data;
using Fennerel.DataLayers;
using Fennerel.Undo;

namespace Fennerel.WorkLayers.Label
{
	/// <summary>
	/// Implements both the typed and the untyped IWorkLayer interface; the untyped members forward
	/// to the typed ones, so there is a single record per shape.
	/// </summary>
	public class RectangleWorkLayer : Fennerel.Visual.Elements.Rectangle, IWorkLayer<Fennerel.DataLayers.Lable.RectangleDataLayer>, IWorkLayer
	{
		#region 私有数据
		/// <summary>
		/// Backing field for DataLayer; code that replaces the record goes through the property
		/// setter, so the DataSerializing and PropertyReplaced subscriptions move with the record.
		/// </summary>
		private Fennerel.DataLayers.Lable.RectangleDataLayer _DataLayer;
		/// <summary>
		/// Raised only for the duration of ConstructWorkLayer, through the private setter of
		/// IsConstructing.
		/// </summary>
		private bool _IsConstructing;
		#endregion
		#region 构造函数
		/// <summary>
		/// BuildDataLayer runs before any handler is attached, so the record is created and filled
		/// from the state the base constructor left, and no change handler writes into it half way.
		/// The parameterless constructor attaches the same list of handlers; a handler added here
		/// must be added there as well.
		/// </summary>
		public RectangleWorkLayer(PointF location, bool bCreate)
			: base(location, bCreate)
		{
			BuildDataLayer();
			this.TextChanged += new EventHandler(WordRectangle_TextChanged);
			this.FontChanged += new EventHandler(WorkRectangle_FontChanged);
			this.FontColorChanged += new EventHandler(WorkRectangle_FontColorChanged);
			this.IsSelectedChanged += new EventHandler(RectangleWorkLayer_IsSelectedChanged);
			this.IsBackgroundChanged += new EventHandler(RectangleWorkLayer_IsBackgroundChanged);
			this.IsLockedChanged += new EventHandler(RectangleWorkLayer_IsLockedChanged);
			this.TextFormatChanged += new EventHandler(RectangleWorkLayer_TextFormatChanged);
			this.OriginSizeChanged += new EventHandler(RectangleWorkLayer_OriginSizeChanged);
			this.AngleChanged += new EventHandler(RectangleWorkLayer_AngleChanged);
			this.StrokeColorChanged += new EventHandler(RectangleWorkLayer_StrokeColorChanged);
			this.FillColorChanged += new EventHandler(RectangleWorkLayer_FillColorChanged);
			this.LineWidthChanged += new EventHandler(RectangleWorkLayer_LineWidthChanged);
			this.LineTypeChanged += new EventHandler(RectangleWorkLayer_LineTypeChanged);
			this.LocationChanged += new EventHandler<LocationEventArgs>(RectangleWorkLayer_LocationChanged);
			this.SizeChanged += new EventHandler(RectangleWorkLayer_SizeChanged);
			this.DataSourceChanged += new EventHandler<Fennerel.ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(RectangleWorkLayer_DataSourceChanged);
			this.FillDataValidChanged += new EventHandler(RectangleWorkLayer_FillDataValidChanged);
			this.DataFormatChanged += new EventHandler(RectangleWorkLayer_DataFormatChanged);
			this.PrecisionChanged += new EventHandler(RectangleWorkLayer_PrecisionChanged);
			this.PrecisionOfAngleChanged += new EventHandler(RectangleWorkLayer_PrecisionOfAngleChanged);
			this.FilletRadiusChanged += new EventHandler(RectangleWorkLayer_FilletRadiusChanged);
			this.AutoAdjectFontSizeChanged += new EventHandler(RectangleWorkLayer_AutoAdjectFontSizeChanged);
		}
		/// <summary>
		/// Each single-property handler below copies one shape value into the record. The null
		/// check matters because DataLayer can be null after the setter receives null, or a record
		/// of another type through IWorkLayer.DataLayer.
		/// </summary>
		void RectangleWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
			}
		}
		void RectangleWorkLayer_FilletRadiusChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.FilletRadius = this.FilletRadius;
			}
		}
		void RectangleWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.PrecisionOfAngle = this.PrecisionOfAngle;
			}
		}
		void RectangleWorkLayer_PrecisionChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.Precision = this.Precision;
			}
		}
		void RectangleWorkLayer_DataFormatChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.DataFormat = this.DataFormat;
			}
		}
		void RectangleWorkLayer_FillDataValidChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.FillDataValid = this.FillDataValid;
			}
		}
		/// <summary>
		/// Moves the NewObject_DataSourceChanged subscription from the outgoing TargetDataSource to
		/// the incoming one before the base method runs, so the layer only hears inner source
		/// changes from the source it currently holds.
		/// </summary>
		protected override void OnDataSourceChanged(Fennerel.ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource> e)
		{
			if (e.OldObject != null)
			{
				e.OldObject.DataSourceChanged -= new EventHandler<Fennerel.ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
			}
			if (e.NewObject != null)
			{
				e.NewObject.DataSourceChanged += new EventHandler<Fennerel.ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
			}
			base.OnDataSourceChanged(e);
		}
		/// <summary>
		/// Runs when the DataSource inside the current TargetDataSource is replaced; the record's
		/// six data source fields are rewritten from the TargetDataSource.
		/// </summary>
		void NewObject_DataSourceChanged(object sender, Fennerel.ObjectReplaceEventArgs<Fennerel.Data.DataSource> e)
		{
			UpdateDataLayerDataSource();
		}
		void RectangleWorkLayer_DataSourceChanged(object sender, EventArgs e)
		{
			UpdateDataLayerDataSource();
		}
		/// <summary>
		/// Unhooks from the current TargetDataSource before the base disposal, so that source's
		/// delegate list no longer points at this layer.
		/// </summary>
		public override void Dispose()
		{
			if (this.TargetDataSource != null)
			{
				this.TargetDataSource.DataSourceChanged -= new EventHandler<Fennerel.ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
			}
			base.Dispose();
		}
		/// <summary>
		/// Writes all six data source fields between one Merge-mode undo begin/end pair that uses
		/// the same resource text at both ends. With no source, every field is set to an empty
		/// string, so no value from a previous source stays behind; for example, clearing a source
		/// bound to a table makes TableName "".
		/// </summary>
		void UpdateDataLayerDataSource()
		{
			if (DataLayer == null)
			{
				return;
			}
			if (this.TargetDataSource != null)
			{
				DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Merge));
				DataLayer.DataSourceName = TargetDataSource.Name;
				DataLayer.BindingName = TargetDataSource.BindingName;
				DataLayer.ConnectionString = TargetDataSource.ConnectionString;
				DataLayer.DataSourceType = TargetDataSource.TypeName;
				DataLayer.TableName = TargetDataSource.TableName;
				DataLayer.SQLCode = TargetDataSource.SQLCode;
				DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Merge));
			}
			else
			{
				DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Merge));
				DataLayer.DataSourceName = "";
				DataLayer.BindingName = "";
				DataLayer.ConnectionString = "";
				DataLayer.DataSourceType = "";
				DataLayer.TableName = "";
				DataLayer.SQLCode = "";
				DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.DataElement_SetDataSource, UndoMode.Merge));
			}
		}
		/// <summary>
		/// The record stores the line type as the int value of the LineType enum, and
		/// NewObject_PropertyReplaced casts it back.
		/// </summary>
		void RectangleWorkLayer_LineTypeChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.LineType = (int)LineType;
			}
		}
		void RectangleWorkLayer_LineWidthChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.LineWidth = this.LineWidth;
			}
		}
		void RectangleWorkLayer_FillColorChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				// Colours are stored in the record as four ints in A, R, G, B order;
				// Color.FromArgb rebuilds them in the same order when going the other way.
				DataLayer.FillColor = new Fennerel.DataLayers.Color((int)FillColor.A, (int)FillColor.R, (int)FillColor.G, (int)FillColor.B);
			}
		}
		void RectangleWorkLayer_StrokeColorChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.StrokeColor = new Fennerel.DataLayers.Color((int)StrokeColor.A, (int)StrokeColor.R, (int)StrokeColor.G, (int)StrokeColor.B);
			}
		}

		/// <summary>
		/// The record holds no angle; a rotated rectangle is kept as an anchor point plus two side
		/// vectors. For that reason all three values are rewritten inside one Merge undo pair
		/// labelled with the set-angle text.
		/// </summary>
		void RectangleWorkLayer_AngleChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.RectangleWorkLayer_SetAngle, UndoMode.Merge));
				DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
				DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
				DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
				DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.RectangleWorkLayer_SetAngle, UndoMode.Merge));
			}
		}

		/// <summary>
		/// The horizontal and vertical alignment enums are stored as ints, next to their float
		/// blank margins; the TextAlignment case in NewObject_PropertyReplaced reverses this.
		/// </summary>
		void RectangleWorkLayer_TextFormatChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				Fennerel.DataLayers.Alignment format = new Fennerel.DataLayers.Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank,
					(int)this.TextFormat.Vertical, this.TextFormat.VerticalBlank);
				DataLayer.TextAlignment = format;
			}
		}

		void RectangleWorkLayer_IsLockedChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.IsLocked = this.IsLocked;
			}
		}


		void WorkRectangle_FontColorChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.FontColor = new Fennerel.DataLayers.Color((int)FontColor.A, (int)FontColor.R, (int)FontColor.G, (int)FontColor.B);
			}
		}
		#region 操作与数据层同步
		/// <summary>
		/// Closes the undo pair that OnOperateStart opened for the same command string, after the
		/// base handling has run. The seven command strings here must match the ones in
		/// OnOperateStart exactly; a command listed in only one of the two switches would give a
		/// begin without an end, or an end without a begin. Unknown commands get no undo grouping.
		/// </summary>
		protected override void OnOperateEnd(OperateEventArgs e)
		{
			base.OnOperateEnd(e);
			if (DataLayer != null)
			{
				switch (e.OperateInfo.Command)
				{
					case "Move":
						DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Move, UndoMode.Normal));
						break;
					case "Control":
						DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Control, UndoMode.Normal));
						break;
					case "Mirror":
						DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Mirror, UndoMode.Normal));
						break;
					case "MoveRotateOrigin":
						DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.Normal));
						break;
					case "Rotate":
						DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Rotate, UndoMode.Normal));
						break;
					case "Shear":
						DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Shear, UndoMode.Normal));
						break;
					case "Zoom":
						DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.ActiveVisual_Zoom, UndoMode.Normal));
						break;
					default:
						break;
				}
			}
		}
		/// <summary>
		/// After the base handling, copies the anchor and both side vectors into the record. Unlike
		/// the SizeChanged and LocationChanged handlers, it opens no undo pair of its own.
		/// </summary>
		protected override void NotifyOperateOver(OperateInfo e)
		{
			base.NotifyOperateOver(e);
			if (DataLayer != null)
			{
				DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
				DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
				DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
			}
		}
		/// <summary>
		/// The undo begin is issued before base.OnOperateStart, and OnOperateEnd issues the end
		/// after base.OnOperateEnd, so base work at both ends of an operation lies between the two
		/// calls.
		/// </summary>
		protected override void OnOperateStart(OperateEventArgs e)
		{
			if (DataLayer != null)
			{
				switch (e.OperateInfo.Command)
				{
					case "Move":
						DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Move, UndoMode.Normal));
						break;
					case "Control":
						DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Control, UndoMode.Normal));
						break;
					case "Mirror":
						DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Mirror, UndoMode.Normal));
						break;
					case "MoveRotateOrigin":
						DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_MoveRotateOrigin, UndoMode.Normal));
						break;
					case "Rotate":
						DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Rotate, UndoMode.Normal));
						break;
					case "Shear":
						DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Shear, UndoMode.Normal));
						break;
					case "Zoom":
						DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.ActiveVisual_Zoom, UndoMode.Normal));
						break;
					default:
						break;
				}
			}
			base.OnOperateStart(e);
		}

		/// <summary>
		/// The font is stored as its name, its size and the int value of its FontStyle flags.
		/// </summary>
		void WorkRectangle_FontChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.Font = new Fennerel.DataLayers.Font(Font.Name, Font.Size, (int)Font.Style);
			}
		}
		#endregion
		/// <summary>
		/// Same handler list and order as the located constructor, with BuildDataLayer run first
		/// for the same reason.
		/// </summary>
		public RectangleWorkLayer()
		{
			BuildDataLayer();
			this.TextChanged += new EventHandler(WordRectangle_TextChanged);
			this.FontChanged += new EventHandler(WorkRectangle_FontChanged);
			this.FontColorChanged += new EventHandler(WorkRectangle_FontColorChanged);
			this.IsSelectedChanged += new EventHandler(RectangleWorkLayer_IsSelectedChanged);
			this.IsBackgroundChanged += new EventHandler(RectangleWorkLayer_IsBackgroundChanged);
			this.IsLockedChanged += new EventHandler(RectangleWorkLayer_IsLockedChanged);
			this.TextFormatChanged += new EventHandler(RectangleWorkLayer_TextFormatChanged);
			this.OriginSizeChanged += new EventHandler(RectangleWorkLayer_OriginSizeChanged);
			this.AngleChanged += new EventHandler(RectangleWorkLayer_AngleChanged);
			this.StrokeColorChanged += new EventHandler(RectangleWorkLayer_StrokeColorChanged);
			this.FillColorChanged += new EventHandler(RectangleWorkLayer_FillColorChanged);
			this.LineWidthChanged += new EventHandler(RectangleWorkLayer_LineWidthChanged);
			this.LineTypeChanged += new EventHandler(RectangleWorkLayer_LineTypeChanged);
			this.LocationChanged += new EventHandler<LocationEventArgs>(RectangleWorkLayer_LocationChanged);
			this.SizeChanged += new EventHandler(RectangleWorkLayer_SizeChanged);
			this.DataSourceChanged += new EventHandler<Fennerel.ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(RectangleWorkLayer_DataSourceChanged);
			this.FillDataValidChanged += new EventHandler(RectangleWorkLayer_FillDataValidChanged);
			this.DataFormatChanged += new EventHandler(RectangleWorkLayer_DataFormatChanged);
			this.PrecisionChanged += new EventHandler(RectangleWorkLayer_PrecisionChanged);
			this.PrecisionOfAngleChanged += new EventHandler(RectangleWorkLayer_PrecisionOfAngleChanged);
			this.FilletRadiusChanged += new EventHandler(RectangleWorkLayer_FilletRadiusChanged);
			this.AutoAdjectFontSizeChanged += new EventHandler(RectangleWorkLayer_AutoAdjectFontSizeChanged);
		}
		/// <summary>
		/// Rebuilds the whole record from the shape just before the record serializes, so values
		/// that no change handler wrote (for example ones changed while DataLayer was null) still
		/// reach the saved data.
		/// </summary>
		void DataLayer_DataSerializing(object sender, EventArgs e)
		{
			BuildDataLayer();
		}
		#endregion
		/// <summary>
		/// A size change rewrites all three geometry values, because the record derives size from
		/// the side vectors, inside one Merge undo pair labelled with the set-size text.
		/// </summary>
		void RectangleWorkLayer_SizeChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.WorkLayer_SetSize, UndoMode.Merge));
				DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
				DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
				DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
				DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.WorkLayer_SetSize, UndoMode.Merge));
			}
		}

		/// <summary>
		/// Same geometry copy as the size handler but labelled with the set-location text; the
		/// LocationEventArgs contents are not read, since the current ContainRectangle is copied as
		/// a whole.
		/// </summary>
		void RectangleWorkLayer_LocationChanged(object sender, LocationEventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.HandUndoBegin(new OperateInfo(Properties.Resources.WorkLayer_SetLocation, UndoMode.Merge));
				DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
				DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
				DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
				DataLayer.HandUndoEnd(new OperateInfo(Properties.Resources.WorkLayer_SetLocation, UndoMode.Merge));
			}
		}

		/// <summary>
		/// OriginSize is copied as a new record Size built from its width and height.
		/// </summary>
		void RectangleWorkLayer_OriginSizeChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.OriginSize = new Fennerel.DataLayers.Size(OriginSize.Width, OriginSize.Height);
			}
		}

		void RectangleWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.IsBackground = this.IsBackground;
			}
		}

		void RectangleWorkLayer_IsSelectedChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.IsSelected = this.IsSelected;
			}
		}

		void WordRectangle_TextChanged(object sender, EventArgs e)
		{
			if (DataLayer != null)
			{
				DataLayer.Text = this.Text;
			}
		}

		#region IWorkLayer<RectangleDataLayer> 成员

		/// <summary>
		/// Hidden from property grids. The setter does nothing when given the reference it already
		/// holds. Otherwise it builds the old/new event args before the swap, moves the
		/// DataSerializing subscription, stores the value, and then lets OnDataLayerReplaced move
		/// the PropertyReplaced subscription.
		/// </summary>
		[Browsable(false)]
		public Fennerel.DataLayers.Lable.RectangleDataLayer DataLayer
		{
			get
			{
				return _DataLayer;
			}
			set
			{
				if (value != _DataLayer)
				{
					Fennerel.ObjectReplaceEventArgs<Fennerel.DataLayers.Lable.RectangleDataLayer> e = new Fennerel.ObjectReplaceEventArgs<Fennerel.DataLayers.Lable.RectangleDataLayer>(_DataLayer, value);
					if (_DataLayer != null)
					{
						_DataLayer.DataSerializing-=new EventHandler(DataLayer_DataSerializing);
					}
					_DataLayer = value;
					if (_DataLayer != null)
					{
						_DataLayer.DataSerializing += new EventHandler(DataLayer_DataSerializing);
					}
					OnDataLayerReplaced(e);
				}
			}
		}
		/// <summary>
		/// Raises DataLayerReplaced with the pair retyped to IDataLayer, then moves the
		/// PropertyReplaced subscription. Subscribers to DataLayerReplaced therefore run before the
		/// new record's property changes are heard.
		/// </summary>
		private void OnDataLayerReplaced(Fennerel.ObjectReplaceEventArgs<Fennerel.DataLayers.Lable.RectangleDataLayer> e)
		{
			if (DataLayerReplaced != null)
				DataLayerReplaced(this, new Fennerel.ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
			if (e.OldObject != null)
				e.OldObject.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
			if (e.NewObject != null)
				e.NewObject.PropertyReplaced += new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
		}

		/// <summary>
		/// Routes a changed record property back into the shape by its name string. The names here
		/// must match the ones the record raises; unknown names are ignored. Data source fields
		/// other than DataSourceName are applied only when a TargetDataSource already exists and
		/// never create one; for example, a TableName change with no source leaves the shape as it
		/// was.
		/// </summary>
		void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
		{
			if (_DataLayer == null)
			{
				return;
			}
			switch (e.PropertyName)
			{
				case "AutoAdjectFontSize":
					this.AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;
					break;
				case "FilletRadius":
					this.FilletRadius = DataLayer.FilletRadius;
					break;
				case "Precision":
					this.Precision = DataLayer.Precision;
					break;
				case "PrecisionOfAngle":
					this.PrecisionOfAngle = DataLayer.PrecisionOfAngle;
					break;
				case "TableName":
					if (this.TargetDataSource != null)
					{
						this.TargetDataSource.TableName = DataLayer.TableName;
						this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(),true, true, true));
					}
					break;
				case "ConnectionString":
					if (this.TargetDataSource != null)
					{
						this.TargetDataSource.ConnectionString = DataLayer.ConnectionString;
						this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(),true, true, true));
					}
					break;
				case "DataSourceType":
					if (this.TargetDataSource != null)
					{
						this.TargetDataSource.TypeName = DataLayer.DataSourceType;
						this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(),true, true, true));
					}
					break;
				// When the shape has no data source and the record names one, a new source is
				// built from all six record fields. When the name is empty, no source is created.
				// When a source already exists, only its name is updated; a name emptied under it unbinds.
				case "DataSourceName":
					// With a source present, an empty record name drops the source only if the
					// source's own name is non-empty. If both names are empty, the source stays
					// and the else branch below sets its name to "" again.
					if (this.TargetDataSource != null && string.IsNullOrEmpty(DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
						this.TargetDataSource = null;
					if (this.TargetDataSource == null)
					{
						if (!string.IsNullOrEmpty(DataLayer.DataSourceName))
						{
							// The new source is filled from the record's six fields before it is
							// attached to the shape.
							TargetDataSource ds = new TargetDataSource();
							ds.BindingName = DataLayer.BindingName;
							ds.TableName = DataLayer.TableName;
							ds.ConnectionString = DataLayer.ConnectionString;
							ds.TypeName = DataLayer.DataSourceType;
							ds.SQLCode = DataLayer.SQLCode;
							ds.Name = DataLayer.DataSourceName;
							this.TargetDataSource = ds;
						}
					}
					else
					{
						TargetDataSource.Name = DataLayer.DataSourceName;
						this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(),true, true, true));
					}
					break;
				case "BindingName":
					if (this.TargetDataSource != null)
					{
						this.TargetDataSource.BindingName = DataLayer.BindingName;
						this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(),true, true, true));
					}
					break;
				case "SQLCode":
					if (this.TargetDataSource != null)
					{
						this.TargetDataSource.SQLCode = DataLayer.SQLCode;
						this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(),true, true, true));
					}
					break;
				case "FillDataValid":
					this.FillDataValid = DataLayer.FillDataValid;
					break;
				case "DataFormat":
					this.DataFormat = DataLayer.DataFormat;
					break;
				case "LineWidth":
					this.LineWidth = (float)DataLayer.LineWidth;
					break;
				case "LineType":
					this.LineType = (LineType)DataLayer.LineType;
					break;
				case "StrokeColor":
					this.StrokeColor = System.Drawing.Color.FromArgb(DataLayer.StrokeColor.A, DataLayer.StrokeColor.R, DataLayer.StrokeColor.G, DataLayer.StrokeColor.B);
					break;
				case "FillColor":
					this.FillColor = System.Drawing.Color.FromArgb(DataLayer.FillColor.A, DataLayer.FillColor.R, DataLayer.FillColor.G, DataLayer.FillColor.B);
					break;
				case "Text":
					this.Text = DataLayer.Text;
					break;
				case "FontColor":
					this.FontColor = System.Drawing.Color.FromArgb(DataLayer.FontColor.A, DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B);
					break;
				case "Font":
					// The font is rebuilt from the stored family name, the double size narrowed to
					// float, and the int style cast to FontStyle.
					this.Font = new System.Drawing.Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (FontStyle)DataLayer.Font.Style);
					break;
				case "AnchorPoint":
					// Geometry fields of ContainRectangle are assigned directly, so a refresh of
					// the update region is requested here; the anchor and each side vector are
					// handled as separate record property changes.
					this.ContainRectangle.Origin.X = DataLayer.AnchorPoint.X;
					this.ContainRectangle.Origin.Y = DataLayer.AnchorPoint.Y;
					this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(),true, true, true));
					break;
				case "Side0":
					this.ContainRectangle.Side0.X = DataLayer.Side0.X;
					this.ContainRectangle.Side0.Y = DataLayer.Side0.Y;
					this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(),true, true, true));
					break;
				case "Side1":
					this.ContainRectangle.Side1.X = DataLayer.Side1.X;
					this.ContainRectangle.Side1.Y = DataLayer.Side1.Y;
					this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(),true, true, true));
					break;
				case "IsSelected":
					this.IsSelected = DataLayer.IsSelected;
					// Selection changes the drawn look, so the region is refreshed as well as the
					// flag being set.
					this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(),true, true, true));
					break;
				case "IsBackground":
					this.IsBackground = DataLayer.IsBackground;
					break;
				case "IsLocked":
					this.IsLocked = DataLayer.IsLocked;
					break;
				case "TextAlignment":
					// Rebuilds an AlignmentFormat from the stored ints and doubles; this reverses
					// the conversion in RectangleWorkLayer_TextFormatChanged.
					AlignmentFormat alignment = new AlignmentFormat();
					alignment.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
					alignment.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
					alignment.Vertical = (Fennerel.Forms.Drawing.VerticalAlignment)DataLayer.TextAlignment.Vertical;
					alignment.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
					this.TextFormat = alignment;
					break;
				case "OriginSize":
					this.OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Returns a new empty record; BuildDataLayer calls this only when no record is attached
		/// yet.
		/// </summary>
		public RectangleDataLayer NewDataLayer()
		{
			return new RectangleDataLayer();
		}



		/// <summary>
		/// Copies shape state into the record, creating the record first if needed. Because the
		/// assignment at this point goes through the DataLayer setter, the serializing and
		/// property-change hooks are attached too. Precision and PrecisionOfAngle are not written
		/// here, so the record keeps whatever their change handlers last stored.
		/// </summary>
		public void BuildDataLayer()
		{
			if (DataLayer == null)
			{
				DataLayer = NewDataLayer();
			}
			if (DataLayer == null)
			{
				return;
			}
			DataLayer.FillDataValid= FillDataValid;
			DataLayer.DataFormat = DataFormat;

			// The data source goes into six strings; without a source all six become empty, which
			// matches the cleared state written by UpdateDataLayerDataSource.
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
			DataLayer.LineWidth = this.LineWidth;
			DataLayer.LineType = (int)this.LineType;
			DataLayer.StrokeColor = new Fennerel.DataLayers.Color(this.StrokeColor.A, this.StrokeColor.R, this.StrokeColor.G, this.StrokeColor.B);
			DataLayer.FillColor = new Fennerel.DataLayers.Color(this.FillColor.A, this.FillColor.R, this.FillColor.G, this.FillColor.B);
			DataLayer.Text = this.Text;
			DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
			DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, (double)this.Font.Size, (int)this.Font.Style);
			DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
			DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
			DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
			DataLayer.IsSelected = this.IsSelected;
			DataLayer.OriginSize = new Fennerel.DataLayers.Size(OriginSize.Width, OriginSize.Height);
			DataLayer.TextAlignment = new Fennerel.DataLayers.Alignment((int)TextFormat.Horizontal, TextFormat.HorizontalBlank,
							(int)TextFormat.Vertical, TextFormat.VerticalBlank);
			DataLayer.IsLocked = this.IsLocked;
			DataLayer.IsBackground = this.IsBackground;
			DataLayer.FilletRadius = FilletRadius;
			DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
		}
		/// <summary>
		/// Reverses BuildDataLayer by filling the shape from the record, with IsConstructing raised
		/// for other code to check during the copy. An exception raised inside is shown in a
		/// message box and not rethrown.
		/// </summary>
		public void ConstructWorkLayer()
		{
			try
			{
				IsConstructing = true;
				if (DataLayer != null)
				{
					FillDataValid = DataLayer.FillDataValid;
					DataFormat = DataLayer.DataFormat;
					// Three specific stored source names are each replaced by a fixed stored name
					// before a data source is built from it, so records saved under those names
					// bind with the replacement; the first two share the same replacement.
					if (DataLayer.DataSourceName == "己卖出的定贝")
					{
						DataLayer.DataSourceName = "已卖出的宝贝";
					}

					if (DataLayer.DataSourceName == "己卖出的宝贝")
					{
						DataLayer.DataSourceName = "已卖出的宝贝";
					}
					if (DataLayer.DataSourceName == "己卖出宝贝明细")
					{
						DataLayer.DataSourceName = "已卖出宝贝明细";
					}
					// Same source construction as the DataSourceName case in
					// NewObject_PropertyReplaced, but when a source already exists, all six of its
					// fields are overwritten, not only its name.
					if (this.TargetDataSource == null)
					{
						if (!string.IsNullOrEmpty(DataLayer.DataSourceName))
						{
							TargetDataSource ds = new TargetDataSource();
							ds.BindingName = DataLayer.BindingName;
							ds.TableName = DataLayer.TableName;
							ds.ConnectionString = DataLayer.ConnectionString;
							ds.TypeName = DataLayer.DataSourceType;
							ds.SQLCode = DataLayer.SQLCode;
							ds.Name = DataLayer.DataSourceName;
							this.TargetDataSource = ds;
						}
					}
					else
					{
						{
							this.TargetDataSource.BindingName = DataLayer.BindingName;
							this.TargetDataSource.ConnectionString = DataLayer.ConnectionString;
							this.TargetDataSource.TypeName = DataLayer.DataSourceType;
							this.TargetDataSource.TableName = DataLayer.TableName;
							this.TargetDataSource.SQLCode = DataLayer.SQLCode;
							this.TargetDataSource.Name = DataLayer.DataSourceName;
						}
					}
					this.Text = DataLayer.Text;
					this.FillColor = System.Drawing.Color.FromArgb(DataLayer.FillColor.A, DataLayer.FillColor.R, DataLayer.FillColor.G, DataLayer.FillColor.B);
					this.StrokeColor = System.Drawing.Color.FromArgb(DataLayer.StrokeColor.A, DataLayer.StrokeColor.R, DataLayer.StrokeColor.G, DataLayer.StrokeColor.B);
					this.LineWidth = (float)DataLayer.LineWidth;
					this.LineType = (LineType)DataLayer.LineType;
					this.FontColor = System.Drawing.Color.FromArgb(DataLayer.FontColor.A, DataLayer.FontColor.R, DataLayer.FontColor.G, DataLayer.FontColor.B);
					this.Font = new System.Drawing.Font(DataLayer.Font.FamilyName, (float)DataLayer.Font.Size, (FontStyle)DataLayer.Font.Style);
					// Geometry is written straight into the ContainRectangle fields, the same way
					// as in NewObject_PropertyReplaced.
					this.ContainRectangle.Origin.X = DataLayer.AnchorPoint.X;
					this.ContainRectangle.Origin.Y = DataLayer.AnchorPoint.Y;
					this.ContainRectangle.Side0.X = DataLayer.Side0.X;
					this.ContainRectangle.Side0.Y = DataLayer.Side0.Y;
					this.ContainRectangle.Side1.X = DataLayer.Side1.X;
					this.ContainRectangle.Side1.Y = DataLayer.Side1.Y;
					this.IsSelected = DataLayer.IsSelected;
					this.LineWidth = (float)DataLayer.LineWidth;
					this.LineType = (LineType)DataLayer.LineType;
					this.IsLocked = DataLayer.IsLocked;
					AlignmentFormat alignment = new AlignmentFormat();
					alignment.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)DataLayer.TextAlignment.Horizontal;
					alignment.HorizontalBlank = (float)DataLayer.TextAlignment.HorizontalBlank;
					alignment.Vertical = (Fennerel.Forms.Drawing.VerticalAlignment)DataLayer.TextAlignment.Vertical;
					alignment.VerticalBlank = (float)DataLayer.TextAlignment.VerticalBlank;
					this.TextFormat = alignment;
					this.OriginSize = new LengthSize(DataLayer.OriginSize.Width, DataLayer.OriginSize.Height);
					this.IsBackground = DataLayer.IsBackground;
					// The precision values are read from the record here, even though
					// BuildDataLayer does not write them.
					this.PrecisionOfAngle = DataLayer.PrecisionOfAngle;
					this.Precision = DataLayer.Precision;
					FilletRadius = DataLayer.FilletRadius;
					AutoAdjectFontSize = DataLayer.AutoAdjectFontSize;
				}
				IsConstructing = false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		#endregion

		#region IWorkLayer 成员

		/// <summary>
		/// The setter uses an as-cast, so assigning a record of another type sets DataLayer to null
		/// and detaches the current record's hooks.
		/// </summary>
		IDataLayer IWorkLayer.DataLayer
		{
			get
			{
				return this.DataLayer;
			}
			set
			{
				this.DataLayer = value as Fennerel.DataLayers.Lable.RectangleDataLayer;
			}
		}

		/// <summary>
		/// Raised by OnDataLayerReplaced each time the DataLayer setter swaps in a different
		/// reference, including to or from null.
		/// </summary>
		public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

		/// <summary>
		/// Forwards to the typed NewDataLayer, so both interfaces create the same record type.
		/// </summary>
		IDataLayer IWorkLayer.NewDataLayer()
		{
			return NewDataLayer();
		}

		#endregion
		/// <summary>
		/// Hidden from property grids; the setter is private, and the only code that changes it is
		/// ConstructWorkLayer.
		/// </summary>
		[Browsable(false)]
		public bool IsConstructing
		{
			get
			{
				return _IsConstructing;
			}
			private set
			{
				_IsConstructing = value;
			}
		}

	}
}
