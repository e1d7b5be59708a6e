/*
 * Mirrors an ellipse label shape into an EllipseDataLayer. Each property-change event of the shape
 * is forwarded by a small handler that copies the new value into DataLayer, converting it to the
 * data layer's own point, size, color, font or alignment type where needed. Every handler does
 * nothing while DataLayer is null. Interactive operations such as move, rotate or zoom are
 * bracketed: OnOperateStart opens a data-layer undo group, OnOperateEnd closes it, and
 * NotifyOperateOver pushes the final geometry. Target data source fields are copied in one undo
 * group when either the target source object or its inner data source is replaced.
 */
using System;
using System.Drawing;
using Fennerel;
using Fennerel.Data;
using Fennerel.Measurement;
using Fennerel.Undo;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.Forms;
using Fennerel.Forms.Drawing;
using Lang = Fennerel.WorkLayers.Label.Properties.Resources;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;


namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 标注层。
    /// <para>
    /// 主要为数据源服务，功能还可以扩展。
    /// </para>
    /// </summary>
    public partial class EllipseWorkLayer
        : Ellipse,
        IWorkLayer<EllipseDataLayer>,
        IWorkLayer
    {
        private EllipseDataLayer _DataLayer;


        /// <summary>
        /// 初始化一个 <see cref="Fennerel.WorkLayers.Label.EllipseWorkLayer"/> 对象。
        /// </summary>
        /// <param name="location">标注层的位置。</param>
        /// <param name="bCreate">标注层是否己经建立，不需要用户输入。</param>
        public EllipseWorkLayer(PointF location, bool bCreate)
            : base(location, bCreate)
        {
            // The data layer is built before any handler is attached, so the handlers have a
            // target from the first change on. Changes made by the base constructor run before
            // these subscriptions exist, so they are not mirrored.
            BuildDataLayer();

            // Text, font and font color are forwarded one value at a time, without an undo group
            // of their own.
            TextChanged += new EventHandler(WorkEllipse_TextChanged);
            FontChanged += new EventHandler(WorkEllipse_FontChanged);
            FontColorChanged += new EventHandler(WorkEllipse_FontColorChanged);

            IsSelectedChanged += new EventHandler(EllipseWorkLayer_IsSelectedChanged);
            LongAxesRadiiChanged += new EventHandler(EllipseWorkLayer_RadiiChanged);
            ShortAxesRadiiChanged += new EventHandler(EllipseWorkLayer_ShortAxesRadiiChanged);
            OriginChanged += new EventHandler(EllipseWorkLayer_OriginChanged);
            AngleChanged += new EventHandler(EllipseWorkLayer_AngleChanged);
            IsBackgroundChanged += new EventHandler(EllipseWorkLayer_IsBackgroundChanged);
            IsLockedChanged += new EventHandler(EllipseWorkLayer_IsLockedChanged);
            TextFormatChanged += new EventHandler(EllipseWorkLayer_TextFormatChanged);
            OriginSizeChanged += new EventHandler(EllipseWorkLayer_OriginSizeChanged);
            StrokeColorChanged += new EventHandler(EllipseWorkLayer_StrokeColorChanged);
            FillColorChanged += new EventHandler(EllipseWorkLayer_FillColorChanged);
            LineWidthChanged += new EventHandler(EllipseWorkLayer_LineWidthChanged);
            LineTypeChanged += new EventHandler(EllipseWorkLayer_LineTypeChanged);
            // Location and size changes use a different handler signature from the others:
            // location carries LocationEventArgs, and the data source change carries the replaced
            // and new TargetDataSource.
            LocationChanged += new EventHandler<LocationEventArgs>(EllipseWorkLayer_LocationChanged);
            SizeChanged += new EventHandler(EllipseWorkLayer_SizeChanged);
            DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(EllipseWorkLayer_DataSourceChanged);
            FillDataValidChanged += new EventHandler(EllipseWorkLayer_FillDataValidChanged);
            DataFormatChanged += new EventHandler(EllipseWorkLayer_DataFormatChanged);
            PrecisionChanged += new EventHandler(EllipseWorkLayer_PrecisionChanged);
            PrecisionOfAngleChanged += new EventHandler(EllipseWorkLayer_PrecisionOfAngleChanged);
            AutoAdjectFontSizeChanged += new EventHandler(EllipseWorkLayer_AutoAdjectFontSizeChanged);
        }

        /// <summary>
        /// 初始化一个 <see cref="Fennerel.WorkLayers.Label.EllipseWorkLayer"/> 对象。
        /// </summary>
        public EllipseWorkLayer()
        {
            // This constructor attaches the same set of handlers as the one above, in the same
            // order. A handler added to only one of them would leave shapes built the other way
            // out of sync with their data layer.
            BuildDataLayer();

            TextChanged += new EventHandler(WorkEllipse_TextChanged);
            FontChanged += new EventHandler(WorkEllipse_FontChanged);
            FontColorChanged += new EventHandler(WorkEllipse_FontColorChanged);

            IsSelectedChanged += new EventHandler(EllipseWorkLayer_IsSelectedChanged);
            LongAxesRadiiChanged += new EventHandler(EllipseWorkLayer_RadiiChanged);
            ShortAxesRadiiChanged += new EventHandler(EllipseWorkLayer_ShortAxesRadiiChanged);
            OriginChanged += new EventHandler(EllipseWorkLayer_OriginChanged);
            AngleChanged += new EventHandler(EllipseWorkLayer_AngleChanged);
            IsBackgroundChanged += new EventHandler(EllipseWorkLayer_IsBackgroundChanged);
            IsLockedChanged += new EventHandler(EllipseWorkLayer_IsLockedChanged);
            TextFormatChanged += new EventHandler(EllipseWorkLayer_TextFormatChanged);
            OriginSizeChanged += new EventHandler(EllipseWorkLayer_OriginSizeChanged);
            StrokeColorChanged += new EventHandler(EllipseWorkLayer_StrokeColorChanged);
            FillColorChanged += new EventHandler(EllipseWorkLayer_FillColorChanged);
            LineWidthChanged += new EventHandler(EllipseWorkLayer_LineWidthChanged);
            LineTypeChanged += new EventHandler(EllipseWorkLayer_LineTypeChanged);
            LocationChanged += new EventHandler<LocationEventArgs>(EllipseWorkLayer_LocationChanged);
            SizeChanged += new EventHandler(EllipseWorkLayer_SizeChanged);
            DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(EllipseWorkLayer_DataSourceChanged);
            FillDataValidChanged += new EventHandler(EllipseWorkLayer_FillDataValidChanged);
            DataFormatChanged += new EventHandler(EllipseWorkLayer_DataFormatChanged);
            PrecisionChanged += new EventHandler(EllipseWorkLayer_PrecisionChanged);
            PrecisionOfAngleChanged += new EventHandler(EllipseWorkLayer_PrecisionOfAngleChanged);
            AutoAdjectFontSizeChanged += new EventHandler(EllipseWorkLayer_AutoAdjectFontSizeChanged);
        }

        /// <summary>
        /// Reads the base class value explicitly and copies it over. The angle precision,
        /// precision, data format and fill-valid handlers below follow the same pattern: guard
        /// against a missing data layer, then copy one value.
        /// </summary>
        private void EllipseWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.AutoAdjectFontSize = base.AutoAdjectFontSize;
            }
        }

        private void EllipseWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.PrecisionOfAngle = PrecisionOfAngle;
            }
        }

        private void EllipseWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Precision = Precision;
            }
        }

        private void EllipseWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.DataFormat = DataFormat;
            }
        }

        private void EllipseWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FillDataValid = FillDataValid;
            }
        }

        /// <summary>
        /// Keeps exactly one subscription on the current target source's inner DataSourceChanged
        /// event. The old source is unhooked and the new one hooked, so a replaced source can no
        /// longer push updates into this layer.
        /// </summary>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource> e)
        {
            if (e.OldObject != null)
            {
                //移除事件处理程序。
                e.OldObject.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }
            // Either side may be null. Setting a source for the first time only hooks, and
            // clearing it only unhooks.
            if (e.NewObject != null)
            {
                //添加事件处理程序。
                e.NewObject.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }

            // The handler swap is done before the base call, so the new source is already
            // subscribed when base processing runs.
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Fires when the inner data source of the current TargetDataSource is replaced without the
        /// target object itself changing. It refreshes the copied fields the same way a change of
        /// target does.
        /// </summary>
        private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            UpdateDataLayerDataSource();
        }

        private void EllipseWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Unhooks from the current target source before base disposal, while TargetDataSource can
        /// still be read. After this, inner source changes no longer reach this layer.
        /// </summary>
        public override void Dispose()
        {
            ///移除事件处理程序。
            if (TargetDataSource != null)
            {
                TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }

            base.Dispose();
        }


        /// <summary>
        /// Copies the six connection fields of TargetDataSource into the data layer. With no target
        /// source, it writes empty strings to all six instead.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            if (DataLayer == null)
                return;

            if (TargetDataSource != null)
            {
                // The six assignments share one undo group, so a single undo restores all of them
                // together instead of stepping through each field.
                DataLayer.HandUndoBegin(new OperateInfo(Lang.DataElement_SetDataSource, UndoMode.Normal));
                DataLayer.DataSourceName = TargetDataSource.Name;
                DataLayer.BindingName = TargetDataSource.BindingName;
                DataLayer.ConnectionString = TargetDataSource.ConnectionString;
                DataLayer.DataSourceType = TargetDataSource.TypeName;
                DataLayer.TableName = TargetDataSource.TableName;
                DataLayer.SQLCode = TargetDataSource.SQLCode;
                DataLayer.HandUndoEnd(new OperateInfo(Lang.DataElement_SetDataSource, UndoMode.Normal));
            }
            else
            {
                DataLayer.HandUndoBegin(new OperateInfo(Lang.DataElement_SetDataSource, UndoMode.Normal));
                DataLayer.DataSourceName = "";
                DataLayer.BindingName = "";
                DataLayer.ConnectionString = "";
                DataLayer.DataSourceType = "";
                DataLayer.TableName = "";
                DataLayer.SQLCode = "";
                DataLayer.HandUndoEnd(new OperateInfo(Lang.DataElement_SetDataSource, UndoMode.Normal));
            }
        }

        private void EllipseWorkLayer_LineTypeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The line type enum is stored as its integer value. Reordering the enum would
                // change what previously stored data layers mean.
                DataLayer.LineType = (int)LineType;
            }
        }

        private void EllipseWorkLayer_LineWidthChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.LineWidth = LineWidth;
            }
        }

        private void EllipseWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The color is rebuilt component by component in A, R, G, B order. The stroke and
                // font color handlers use the same order.
                DataLayer.FillColor = new DataLayers.Color(FillColor.A, FillColor.R, FillColor.G, FillColor.B);
            }
        }

        private void EllipseWorkLayer_StrokeColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.StrokeColor = new DataLayers.Color(StrokeColor.A, StrokeColor.R, StrokeColor.G, StrokeColor.B);
            }
        }

        private void EllipseWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // Flattens the text format into an Alignment built from the horizontal mode as
                // int, the horizontal blank, the vertical mode as int and the vertical blank. The
                // argument order must match the Alignment constructor.
                Alignment a = new Alignment(
                    (int)TextFormat.Horizontal,
                    TextFormat.HorizontalBlank,
                    (int)TextFormat.Vertical,
                    TextFormat.VerticalBlank);
                DataLayer.TextAlignment = a;
            }
        }

        private void EllipseWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsLocked = IsLocked;
            }
        }

        private void EllipseWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Angle = Angle;
            }
        }

        private void EllipseWorkLayer_ShortAxesRadiiChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.ShortAxesRadii = ShortAxesRadii;
            }
        }

        private void EllipseWorkLayer_OriginChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The origin is copied as a fresh data-layer point from its X and Y values.
                DataLayer.Origin = new DataLayers.Point(Origin.X, Origin.Y);
            }
        }

        private void EllipseWorkLayer_RadiiChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.LongAxesRadii = LongAxesRadii;
            }
        }

        private void WorkEllipse_FontColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FontColor = new DataLayers.Color(FontColor.A,
                    FontColor.R, FontColor.G, FontColor.B);
            }
        }

        /// <summary>
        /// The base end processing runs first, so any data-layer writes it triggers fall inside the
        /// undo group that OnOperateStart opened for the same command.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);
            if (DataLayer != null)
            {
                // The command strings and labels here must match those in OnOperateStart case for
                // case. Otherwise a group is opened without being closed, or closed without being
                // opened. Commands not listed get no undo group.
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoEnd(new OperateInfo(Lang.ActiveVisual_Move, UndoMode.LazyToSkip));
                        break;
                    case "Control":
                        DataLayer.HandUndoEnd(new OperateInfo(Lang.ActiveVisual_Control, UndoMode.LazyToSkip));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoEnd(new OperateInfo(Lang.ActiveVisual_Mirror, UndoMode.LazyToSkip));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoEnd(new OperateInfo(Lang.ActiveVisual_MoveRotateOrigin, UndoMode.LazyToSkip));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoEnd(new OperateInfo(Lang.ActiveVisual_Rotate, UndoMode.LazyToSkip));
                        break;
                    case "Shear":
                        DataLayer.HandUndoEnd(new OperateInfo(Lang.ActiveVisual_Shear, UndoMode.LazyToSkip));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoEnd(new OperateInfo(Lang.ActiveVisual_Zoom, UndoMode.LazyToSkip));
                        break;
                }
            }
        }

        /// <summary>
        /// After the base finishes an operation, the origin, both radii and the angle are copied in
        /// one pass. The data layer then holds the final geometry even if the individual change
        /// events did not all reach it during the drag.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);
            if (DataLayer != null)
            {
                DataLayer.Origin = new DataLayers.Point(Origin.X, Origin.Y);
                DataLayer.LongAxesRadii = LongAxesRadii;
                DataLayer.ShortAxesRadii = ShortAxesRadii;
                DataLayer.Angle = Angle;
            }
        }


        /// <summary>
        /// The undo group is opened before the base start processing, so every geometry write made
        /// during the operation is collected into it. For example, a "Rotate" opens a group
        /// labelled with the rotate text, and the matching "Rotate" case in OnOperateEnd closes it.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoBegin(new OperateInfo(Lang.ActiveVisual_Move, UndoMode.LazyToSkip));
                        break;
                    case "Control":
                        DataLayer.HandUndoBegin(new OperateInfo(Lang.ActiveVisual_Control, UndoMode.LazyToSkip));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoBegin(new OperateInfo(Lang.ActiveVisual_Mirror, UndoMode.LazyToSkip));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoBegin(new OperateInfo(Lang.ActiveVisual_MoveRotateOrigin, UndoMode.LazyToSkip));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoBegin(new OperateInfo(Lang.ActiveVisual_Rotate, UndoMode.LazyToSkip));
                        break;
                    case "Shear":
                        DataLayer.HandUndoBegin(new OperateInfo(Lang.ActiveVisual_Shear, UndoMode.LazyToSkip));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoBegin(new OperateInfo(Lang.ActiveVisual_Zoom, UndoMode.LazyToSkip));
                        break;
                }
            }
            // Unlike OnOperateEnd, the base call comes last here, so the group is already open
            // when the operation begins.
            base.OnOperateStart(e);
        }

        private void WorkEllipse_FontChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The font is stored as its name, its size and its style flags cast to int.
                DataLayer.Font = new DataLayers.Font(Font.Name, Font.Size, (int)Font.Style);
            }
        }

        /// <summary>
        /// A size change rewrites the origin and both radii together inside one undo group named
        /// for setting the size. A single undo then restores all three.
        /// </summary>
        private void EllipseWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Lang.WorkLayer_SetSize, UndoMode.Normal));
                DataLayer.Origin = new DataLayers.Point(Origin.X, Origin.Y);
                DataLayer.LongAxesRadii = LongAxesRadii;
                DataLayer.ShortAxesRadii = ShortAxesRadii;
                DataLayer.HandUndoEnd(new OperateInfo(Lang.WorkLayer_SetSize, UndoMode.Normal));
            }
        }

        /// <summary>
        /// A location change writes the same three geometry values as a size change, but under the
        /// set-location undo label. The LocationEventArgs contents are not used; the current Origin
        /// is read directly.
        /// </summary>
        private void EllipseWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Lang.WorkLayer_SetLocation, UndoMode.Normal));
                DataLayer.Origin = new DataLayers.Point(Origin.X, Origin.Y);
                DataLayer.LongAxesRadii = LongAxesRadii;
                DataLayer.ShortAxesRadii = ShortAxesRadii;
                DataLayer.HandUndoEnd(new OperateInfo(Lang.WorkLayer_SetLocation, UndoMode.Normal));
            }
        }

        private void EllipseWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                // The origin size is converted field by field into the data layer's size type,
                // from its width and height.
                DataLayer.OriginSize = new DataLayers.Size(OriginSize.Width, OriginSize.Height);
            }
        }

        private void EllipseWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsBackground = IsBackground;
            }
        }

        private void EllipseWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsSelected = IsSelected;
            }
        }

        /// <summary>
        /// The whole current text is copied on every change, not a difference.
        /// </summary>
        private void WorkEllipse_TextChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Text = Text;
            }
        }
    }
}
