/*
 * Keeps a QR code visual and its QRCodeDataLayer in two-way sync. Each property-changed event of
 * the visual has a handler that copies the new value into the data layer, and several handlers
 * wrap the copy in a HandUndoBegin/HandUndoEnd pair so it is recorded as one undo step. In the
 * other direction, NewObject_PropertyReplaced copies a data-layer property back into the visual,
 * chosen by the property's name. BuildDataLayer pushes the whole visual state into the data layer
 * and runs again on each DataSerializing event, while ConstructWorkLayer rebuilds the visual from
 * a loaded data layer under the IsConstructing flag. Interactive operations such as move, rotate
 * and zoom open an undo group in OnOperateStart and close it in OnOperateEnd, and the bound
 * TargetDataSource is mirrored into six string fields of the data layer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

using Fennerel;
using Fennerel.Data;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.VectorGraphics;

using Fennerel.WorkLayers.Label;
using Fennerel.WorkLayers.Label.Properties;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// Is both the VisualQRCode that draws the code and the work layer that owns its
    /// QRCodeDataLayer. The non-generic IWorkLayer members are implemented explicitly near the end
    /// and forward to the typed ones.
    /// </summary>
    public class QRCodeWorkLayer : VisualQRCode, IWorkLayer<QRCodeDataLayer>, IWorkLayer
    {
        /// <summary>
        /// Backing field for DataLayer. Write it only through the DataLayer property, so the
        /// DataSerializing and PropertyReplaced subscriptions move with it.
        /// </summary>
        private QRCodeDataLayer _DataLayer;
        /// <summary>
        /// True only while ConstructWorkLayer runs. It is set inside that method's try block and
        /// cleared in its finally block, so an exception during construction cannot leave it set.
        /// </summary>
        private bool _IsConstructing;
        /// <summary>
        /// Creates the data layer from the initial visual state before any handler is attached, so
        /// this first full copy goes straight into the data layer without opening undo groups. The
        /// parameterless constructor repeats the same subscriptions, so a handler added here must
        /// be added there too.
        /// </summary>
        public QRCodeWorkLayer(System.Drawing.PointF location, bool bCreate): base(location, bCreate)
        {

            // BuildDataLayer assigns DataLayer through its setter, which also hooks
            // PropertyReplaced, so data-layer changes reach this visual from this point on.
            this.BuildDataLayer();

            // From here on, each visual property change is forwarded to the data layer by its
            // handler below.
            this.IsSelectedChanged += new EventHandler(QRCodeWorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(QRCodeWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(QRCodeWorkLayer_IsLockedChanged);
            this.OriginSizeChanged += new EventHandler(QRCodeWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(QRCodeWorkLayer_AngleChanged);
            // BackgroundColorChanged is handled by the method named FillColorChanged.
            this.BackgroundColorChanged += new EventHandler(QRCodeWorkLayer_FillColorChanged);
            this.ForegroundColorChanged += new EventHandler(QRCodeWorkLayer_ForegroundColorChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(QRCodeWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(QRCodeWorkLayer_SizeChanged);
            // TextChanged feeds the data layer's Code property, so Text is the QR content that
            // gets stored.
            this.TextChanged += new EventHandler(QRCodeWorkLayer_RawCodeChanged);
            this.CharacterEncodingChanged += new EventHandler(QRCodeWorkLayer_CharacterEncodingChanged);
            this.CompressHanziChanged += new EventHandler(QRCodeWorkLayer_CompressHanziChanged);
            this.ErrorCorrectChanged += new EventHandler(QRCodeWorkLayer_ErrorCorrectChanged);
            this.VersionChanged += new EventHandler(QRCodeWorkLayer_VersionChanged);
            this.IsFixedSizeChanged += new EventHandler(QRCodeWorkLayer_FixedSizeChanged);

            // Handles replacement of the whole TargetDataSource. Changes inside the current target
            // arrive through NewObject_DataSourceChanged, which OnDataSourceChanged hooks.
            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(QRCodeWorkLayer_DataSourceChanged);
            FillDataValidChanged += new EventHandler(QRCodeWorkLayer_FillDataValidChanged);

            BaseStringChanged += new EventHandler(QRCodeWorkLayer_BaseStringChanged);
            RuleStringChanged += new EventHandler(QRCodeWorkLayer_RuleStringChanged);

            PrecisionChanged += new EventHandler(QRCodeWorkLayer_PrecisionChanged);
            PrecisionOfAngleChanged += new EventHandler(QRCodeWorkLayer_PrecisionOfAngleChanged);

        }

        /// <summary>
        /// Copies the fixed-size flag into the data layer as one undo step, along with the inline
        /// code's fixed width and height when an inline code exists. Only this handler checks
        /// IsConstructing, so loading a layer through ConstructWorkLayer records no undo entry for
        /// it.
        /// </summary>
        void QRCodeWorkLayer_FixedSizeChanged(object sender, EventArgs e)
        {

            if (IsConstructing)
            {

                return;
            }

            if (this.DataLayer != null)
            {

                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.QRCodeWorkLayer_SetFixedSize, Undo.UndoMode.OnlyPointMySelfIsEnough));

                this.DataLayer.IsFixedSize = this.IsFixedSize;

                if (this.InlineQRCode != null)
                {

                    // Height is cast to double explicitly and Width widens from float implicitly,
                    // so both end up as doubles in the data-layer Size. When InlineQRCode is null
                    // the stored FixedSize is left unchanged.
                    this.DataLayer.FixedSize = new Fennerel.DataLayers.Size(this.InlineQRCode.FixedSize.Width, (double)this.InlineQRCode.FixedSize.Height);

                }
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.QRCodeWorkLayer_SetFixedSize, Undo.UndoMode.OnlyPointMySelfIsEnough));

            }

        }

        /// <summary>
        /// Plain one-way copy with no undo group; the "PrecisionOfAngle" case in
        /// NewObject_PropertyReplaced copies it back.
        /// </summary>
        void QRCodeWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.PrecisionOfAngle = this.PrecisionOfAngle;
            }
        }

        /// <summary>
        /// Plain one-way copy with no undo group, paired with the "Precision" case of the reverse
        /// handler.
        /// </summary>
        void QRCodeWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Precision = this.Precision;
            }
        }

        /// <summary>
        /// Version, CompressHanzi, ErrorCorrect, RuleString and BaseString all follow this same
        /// pattern: copy when a data layer exists, no undo group.
        /// </summary>
        void QRCodeWorkLayer_VersionChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Version = this.Version;
            }
        }

        void QRCodeWorkLayer_CompressHanziChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.CompressHanzi = this.CompressHanzi;
            }
        }

        /// <summary>
        /// The encoding is stored as its integer code page, for example 65001 for UTF-8.
        /// ConstructWorkLayer and NewObject_PropertyReplaced turn it back into an Encoding with
        /// Encoding.GetEncoding.
        /// </summary>
        void QRCodeWorkLayer_CharacterEncodingChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.CharacterEncoding = this.CharacterEncoding.CodePage;
            }
        }

        /// <summary>
        /// FillDataValid is copied both ways; BuildDataLayer also writes it before the data-source
        /// fields.
        /// </summary>
        void QRCodeWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FillDataValid = this.FillDataValid;
            }
        }

        /// <summary>
        /// Moves the subscription to the inner DataSourceChanged event from the old
        /// TargetDataSource to the new one before the base raises the change. This lets a swap of
        /// the DataSource inside the current target also refresh the data layer. Removing with a
        /// new delegate instance works because delegates compare by target and method.
        /// </summary>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<TargetDataSource> e)
        {
            if (e.OldObject != null)
            {
                e.OldObject.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }

            if (e.NewObject != null)
            {
                e.NewObject.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }

            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Called when the DataSource inside the current target is replaced; it re-copies all six
        /// fields rather than just the one that changed.
        /// </summary>
        void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            this.UpdateDataLayerDataSource();
        }

        void QRCodeWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            this.UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Detaches from the current TargetDataSource's inner event before the base dispose runs,
        /// so that target no longer holds this layer's handler.
        /// </summary>
        public override void Dispose()
        {

            if (this.TargetDataSource != null)
            {
                this.TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }

            base.Dispose();
        }

        /// <summary>
        /// Copies the six data-source fields from TargetDataSource into the data layer inside one
        /// undo group, so a single undo restores the previous binding. With no target, it blanks
        /// all six to empty strings in the same way. It does nothing when there is no data layer.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {

            if (this.DataLayer == null)
            {
                return;
            }

            if (this.TargetDataSource != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, Undo.UndoMode.OnlyPointMySelfIsEnough));
                // DataSourceName goes first. The reverse handler treats this field differently
                // from the other five: it decides whether a target is created, removed or renamed.
                this.DataLayer.DataSourceName = this.TargetDataSource.Name;

                this.DataLayer.BindingName = this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                this.DataLayer.TableName = this.TargetDataSource.TableName;
                this.DataLayer.SQLCode = this.TargetDataSource.SQLCode;
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, Undo.UndoMode.OnlyPointMySelfIsEnough));
            }
            else
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, Undo.UndoMode.OnlyPointMySelfIsEnough));
                // Empty strings rather than null are written; the reverse handler tests with
                // string.IsNullOrEmpty, so either reads as no data source.
                this.DataLayer.DataSourceName = "";
                this.DataLayer.BindingName = "";
                this.DataLayer.ConnectionString = "";
                this.DataLayer.DataSourceType = "";
                this.DataLayer.TableName = "";
                this.DataLayer.SQLCode = "";
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, Undo.UndoMode.OnlyPointMySelfIsEnough));
            }
        }

        /// <summary>
        /// Converts the System.Drawing background color channel by channel in A, R, G, B order. For
        /// example, opaque red (A 255, R 255, G 0, B 0) is stored as Color(255, 255, 0, 0), and the
        /// reverse handler rebuilds it with Color.FromArgb in the same order.
        /// </summary>
        void QRCodeWorkLayer_FillColorChanged(object sender, EventArgs e)
        {

            if (this.DataLayer != null)
            {
                this.DataLayer.BackgroundColor = new Fennerel.DataLayers.Color(
                    (int)this.BackgroundColor.A, 
                    (int)this.BackgroundColor.R,
                    (int)this.BackgroundColor.G, 
                    (int)this.BackgroundColor.B);
            }
        }

        /// <summary>
        /// OriginSize is copied by width and height into a data-layer Size, with no undo group.
        /// </summary>
        void QRCodeWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            }
        }

        /// <summary>
        /// IsLocked and IsBackground are mirrored one-to-one, without undo grouping.
        /// </summary>
        void QRCodeWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsLocked = this.IsLocked;
            }
        }

        /// <summary>
        /// Closes the undo group that OnOperateStart opened for the same command, after the base
        /// has finished the operation, so everything the operation changed falls inside the group.
        /// The command strings and resource texts here must match those in OnOperateStart case for
        /// case; a command not listed opens and closes nothing.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {

            base.OnOperateEnd(e);

            if (this.DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Move, Undo.UndoMode.AllPointAll2));
                        break;

                    case "Control":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Control, Undo.UndoMode.AllPointAll2));
                        break;

                    case "Mirror":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Mirror, Undo.UndoMode.AllPointAll2));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, Undo.UndoMode.AllPointAll2));
                        break;

                    case "Rotate":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Rotate, Undo.UndoMode.AllPointAll2));
                        break;

                    case "Shear":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Shear, Undo.UndoMode.AllPointAll2));
                        break;

                    case "Zoom":
                        DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Zoom, Undo.UndoMode.AllPointAll2));
                        break;
                }
            }
        }

        /// <summary>
        /// Copies the final geometry into the data layer after the base has run: origin, both side
        /// vectors and the zoom factor. The data layer keeps the rectangle as an anchor point plus
        /// two side vectors, the same three values that SizeChanged, LocationChanged and
        /// AngleChanged copy.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);

            if (this.DataLayer != null)
            {
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                this.DataLayer.ZoomFactor = this.ZoomFactor;
            }
        }

        /// <summary>
        /// Opens an undo group for each recognised interactive command before the base starts the
        /// operation, so the begin call precedes any change the operation makes. It uses
        /// UndoMode.AllPointAll2, while the single-property handlers use OnlyPointMySelfIsEnough.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {

            if (this.DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Move, Undo.UndoMode.AllPointAll2));
                        break;

                    case "Control":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Control, Undo.UndoMode.AllPointAll2));
                        break;

                    case "Mirror":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Mirror, Undo.UndoMode.AllPointAll2));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, Undo.UndoMode.AllPointAll2));
                        break;

                    case "Rotate":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Rotate, Undo.UndoMode.AllPointAll2));
                        break;

                    case "Shear":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Shear, Undo.UndoMode.AllPointAll2));
                        break;

                    case "Zoom":
                        DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Zoom, Undo.UndoMode.AllPointAll2));
                        break;
                }
            }

            base.OnOperateStart(e);
        }

        /// <summary>
        /// Parameterless constructor. It uses the base default constructor and then follows the
        /// same order as the location constructor: build the data layer first, subscribe
        /// afterwards.
        /// </summary>
        public QRCodeWorkLayer()
        {

            this.BuildDataLayer();

            this.IsSelectedChanged += new EventHandler(QRCodeWorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(QRCodeWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(QRCodeWorkLayer_IsLockedChanged);
            this.OriginSizeChanged += new EventHandler(QRCodeWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(QRCodeWorkLayer_AngleChanged);

            this.BackgroundColorChanged += new EventHandler(QRCodeWorkLayer_FillColorChanged);
            this.ForegroundColorChanged += new EventHandler(QRCodeWorkLayer_ForegroundColorChanged);

            this.LocationChanged += new EventHandler<LocationEventArgs>(QRCodeWorkLayer_LocationChanged);

            this.SizeChanged += new EventHandler(QRCodeWorkLayer_SizeChanged);

            this.TextChanged += new EventHandler(QRCodeWorkLayer_RawCodeChanged);
            this.CharacterEncodingChanged += new EventHandler(QRCodeWorkLayer_CharacterEncodingChanged);
            this.CompressHanziChanged += new EventHandler(QRCodeWorkLayer_CompressHanziChanged);
            this.ErrorCorrectChanged += new EventHandler(QRCodeWorkLayer_ErrorCorrectChanged);
            this.VersionChanged += new EventHandler(QRCodeWorkLayer_VersionChanged);
            this.IsFixedSizeChanged += new EventHandler(QRCodeWorkLayer_FixedSizeChanged);

            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(QRCodeWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(QRCodeWorkLayer_FillDataValidChanged);

            BaseStringChanged += new EventHandler(QRCodeWorkLayer_BaseStringChanged);
            RuleStringChanged += new EventHandler(QRCodeWorkLayer_RuleStringChanged);

            PrecisionChanged += new EventHandler(QRCodeWorkLayer_PrecisionChanged);
            PrecisionOfAngleChanged += new EventHandler(QRCodeWorkLayer_PrecisionOfAngleChanged);

        }

        /// <summary>
        /// Refreshes the whole data layer from the visual each time the data layer is about to
        /// serialize. Values with no forwarding handler here, such as InlineQRCode.FixedSize, are
        /// therefore still written out.
        /// </summary>
        void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            this.BuildDataLayer();
        }

        void QRCodeWorkLayer_ErrorCorrectChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.ErrorCorrect = this.ErrorCorrect;
            }
        }

        void QRCodeWorkLayer_RuleStringChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.RuleString = this.RuleString;
            }
        }

        void QRCodeWorkLayer_BaseStringChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.BaseString = this.BaseString;
            }
        }

        /// <summary>
        /// Text holds the code content. It is stored in the data layer as Code, and the "Code" case
        /// in NewObject_PropertyReplaced copies it back into Text.
        /// </summary>
        void QRCodeWorkLayer_RawCodeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Code = this.Text;
            }
        }

        /// <summary>
        /// Same A, R, G, B channel conversion as the background color handler.
        /// </summary>
        void QRCodeWorkLayer_ForegroundColorChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.ForegroundColor = new Fennerel.DataLayers.Color(
                    (int)this.ForegroundColor.A, 
                    (int)this.ForegroundColor.R,
                    (int)this.ForegroundColor.G, 
                    (int)this.ForegroundColor.B);
            }
        }

        /// <summary>
        /// Size changes rewrite the whole rectangle plus ZoomFactor as one undo step. The full
        /// rectangle is copied because the data layer keeps geometry only as an anchor point and
        /// two side vectors.
        /// </summary>
        void QRCodeWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.WorkLayer_SetSize, Undo.UndoMode.OnlyPointMySelfIsEnough));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                this.DataLayer.ZoomFactor = this.ZoomFactor;
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.WorkLayer_SetSize, Undo.UndoMode.OnlyPointMySelfIsEnough));
            }
        }

        /// <summary>
        /// Location and angle changes copy the same three rectangle values but leave ZoomFactor
        /// alone. Each uses its own undo text from Resources.
        /// </summary>
        void QRCodeWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Resources.WorkLayer_SetLocation, Undo.UndoMode.OnlyPointMySelfIsEnough));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Resources.WorkLayer_SetLocation, Undo.UndoMode.OnlyPointMySelfIsEnough));
            }
        }

        void QRCodeWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Resources.QRCodeWorkLayer_SetAngle, Undo.UndoMode.OnlyPointMySelfIsEnough));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Resources.QRCodeWorkLayer_SetAngle, Undo.UndoMode.OnlyPointMySelfIsEnough));
            }
        }

        /// <summary>
        /// IsBackground is mirrored without undo grouping.
        /// </summary>
        void QRCodeWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsBackground = this.IsBackground;
            }
        }

        /// <summary>
        /// IsSelected is mirrored into the data layer; its reverse case in
        /// NewObject_PropertyReplaced also triggers a redraw.
        /// </summary>
        void QRCodeWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsSelected = this.IsSelected;
            }
        }

        /// <summary>
        /// Setting a different layer moves both subscriptions from the old layer to the new one:
        /// DataSerializing here and PropertyReplaced in OnDataLayerReplaced. Assigning the same
        /// instance, or null when the field is already null, does nothing. Hidden from property
        /// grids by Browsable(false).
        /// </summary>
        [Browsable(false)]
        public QRCodeDataLayer DataLayer
        {

            get
            {
                return this._DataLayer;
            }

            set
            {

                if (value != _DataLayer)
                {

                    // The event args capture the old layer before the field is overwritten, so
                    // OnDataLayerReplaced can still unhook it.
                    ObjectReplaceEventArgs<QRCodeDataLayer> e = new ObjectReplaceEventArgs<QRCodeDataLayer>(_DataLayer, value);

                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing -= new EventHandler(DataLayer_DataSerializing);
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
        /// Raises DataLayerReplaced with both layers typed as IDataLayer, then moves the
        /// PropertyReplaced subscription. Subscribers to DataLayerReplaced therefore run before
        /// this visual starts listening to the new layer.
        /// </summary>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<QRCodeDataLayer> e)
        {

            if (this.DataLayerReplaced != null)
            {
                this.DataLayerReplaced(this, new ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
            }

            if (e.OldObject != null)
            {
                e.OldObject.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
            }

            if (e.NewObject != null)
            {
                e.NewObject.PropertyReplaced += new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
            }


        }

        /// <summary>
        /// Applies one data-layer property change back to the visual, chosen by the property's name
        /// string; unknown names fall to the default case and are ignored. The case labels must
        /// match the data layer's property names exactly. Each case reads the current value from
        /// DataLayer, not from the event args.
        /// </summary>
        void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {

            if (this._DataLayer == null)
            {
                return;
            }

            switch (e.PropertyName)
            {

                case "Precision":
                    this.Precision = this.DataLayer.Precision;
                    break;

                case "PrecisionOfAngle":
                    this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    break;

                // TableName, ConnectionString, DataSourceType, BindingName and SQLCode are written
                // only into an existing TargetDataSource, followed by a redraw. While there is no
                // target, these values stay in the data layer until a non-empty DataSourceName
                // creates one.
                case "TableName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                case "ConnectionString":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                case "DataSourceType":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                // There are three outcomes. With no target and a non-empty name, a new
                // TargetDataSource is built from all six stored fields; for example, name "Orders"
                // with table "T1" yields a target named Orders bound to T1. With a target whose
                // name is non-empty, an empty new name removes the target. In every other case the
                // target is renamed, including writing an empty name over an empty one.
                case "DataSourceName":
                    if (this.TargetDataSource == null)
                    {
                        if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {

                            // Fields stored after this point reach the new target only through
                            // their own cases above.
                            TargetDataSource _TargetDataSource = new TargetDataSource();
                            _TargetDataSource.BindingName = this.DataLayer.BindingName;
                            _TargetDataSource.TableName = this.DataLayer.TableName;
                            _TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                            _TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                            _TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                            _TargetDataSource.Name = this.DataLayer.DataSourceName;

                            this.TargetDataSource = _TargetDataSource;
                        }
                    }
                    else if (string.IsNullOrEmpty(this.DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                    {
                        this.TargetDataSource = null;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    else
                    {
                        this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                case "BindingName":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                case "SQLCode":
                    if (this.TargetDataSource != null)
                    {
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    }
                    break;

                case "FillDataValid":
                    this.FillDataValid = this.DataLayer.FillDataValid;
                    break;

                // Rebuilds the System.Drawing color from the stored channels with FromArgb(a, r,
                // g, b), which throws if any channel lies outside 0 to 255.
                case "BackgroundColor":
                    this.BackgroundColor = System.Drawing.Color.FromArgb(
                        (int)this.DataLayer.BackgroundColor.A, 
                        (int)this.DataLayer.BackgroundColor.R,
                        (int)this.DataLayer.BackgroundColor.G,
                        (int)this.DataLayer.BackgroundColor.B);
                    break;

                case "ForegroundColor":
                    this.ForegroundColor = System.Drawing.Color.FromArgb(
                        (int)this.DataLayer.ForegroundColor.A,
                        (int)this.DataLayer.ForegroundColor.R,
                        (int)this.DataLayer.ForegroundColor.G, 
                        (int)this.DataLayer.ForegroundColor.B);
                    break;

                case "Code":
                    this.Text = this.DataLayer.Code;
                    break;

                // Origin and side vectors are written straight into ContainRectangle's fields, and
                // each case then requests a redraw of GetVisualUpdateRegion.
                case "AnchorPoint":
                    this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                    this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                    this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;

                case "Side0":
                    this.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
                    this.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
                    this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;

                case "Side1":
                    this.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
                    this.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
                    this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;

                case "IsSelected":

                    this.IsSelected = this.DataLayer.IsSelected;
                    this.OnVisualUpdate(new Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;

                case "IsBackground":
                    this.IsBackground = this.DataLayer.IsBackground;
                    break;

                case "IsLocked":
                    this.IsLocked = this.DataLayer.IsLocked;
                    break;

                // Rebuilt as a Measurement.LengthSize from the stored width and height.
                case "OriginSize":
                    this.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    break;

                case "ZoomFactor":
                    this.ZoomFactor = this.DataLayer.ZoomFactor;
                    break;

                case "RuleString":
                    this.RuleString = this.DataLayer.RuleString;
                    break;

                case "BaseString":
                    this.BaseString = this.DataLayer.BaseString;
                    break;

                case "CompressHanzi":
                    this.CompressHanzi = this.DataLayer.CompressHanzi;
                    break;

                case "Version":
                    this.Version = this.DataLayer.Version;
                    break;

                case "ErrorCorrect":
                    this.ErrorCorrect = this.DataLayer.ErrorCorrect;
                    break;

                // Encoding.GetEncoding throws for a code page the platform does not support.
                // Nothing here catches that, whereas ConstructWorkLayer's try block does.
                case "CharacterEncoding":
                    this.CharacterEncoding = Encoding.GetEncoding(this.DataLayer.CharacterEncoding);
                    break;

                case "IsFixedSize":
                    this.IsFixedSize = this.DataLayer.IsFixedSize;
                    break;

                // The stored doubles are narrowed to float for SizeF, so a width of 12.3456789012
                // comes back as about 12.345679. Nothing happens when InlineQRCode is null.
                case "FixedSize":
                    if (this.InlineQRCode != null)
                    {
                        this.InlineQRCode.FixedSize = new SizeF((float)DataLayer.FixedSize.Width, (float)this.DataLayer.FixedSize.Height);
                    }
                    break;

                default:
                    break;


            }
        }

        #region IWorkLayer 成员

        /// <summary>
        /// Explicit non-generic access to the data layer. The setter uses 'as', so assigning an
        /// IDataLayer that is not a QRCodeDataLayer sets DataLayer to null and detaches the current
        /// one.
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return this.DataLayer;
            }
            set
            {
                this.DataLayer = value as QRCodeDataLayer;
            }
        }

        /// <summary>
        /// Raised from OnDataLayerReplaced, carrying the old and new layers as IDataLayer.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// Forwards to the typed NewDataLayer.
        /// </summary>
        IDataLayer IWorkLayer.NewDataLayer()
        {
            return NewDataLayer();
        }

        #endregion

        #region IWorkLayer<QRCodeDataLayer> 成员

        /// <summary>
        /// Returns a new, empty QRCodeDataLayer; nothing is attached to it until it is assigned to
        /// DataLayer.
        /// </summary>
        public QRCodeDataLayer NewDataLayer()
        {
            return new QRCodeDataLayer();
        }

        /// <summary>
        /// Pushes the complete visual state into the data layer, creating one first when none
        /// exists. No undo group is opened, so this is a full overwrite rather than an undoable
        /// edit. It runs from both constructors and on every DataSerializing event.
        /// </summary>
        public void BuildDataLayer()
        {
            if (this.DataLayer == null)
            {
                this.DataLayer = NewDataLayer();
            }

            if (this.DataLayer == null)
            {
                return;
            }

            this.DataLayer.FillDataValid = this.FillDataValid;

            // The data-source fields follow the same rule as UpdateDataLayerDataSource: copied
            // from the target when there is one, otherwise six empty strings.
            if (this.TargetDataSource != null)
            {

                this.DataLayer.DataSourceName = this.TargetDataSource.Name;

                this.DataLayer.BindingName = this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                this.DataLayer.TableName = this.TargetDataSource.TableName;
                this.DataLayer.SQLCode = this.TargetDataSource.SQLCode;
            }
            else
            {
                this.DataLayer.DataSourceName = "";
                this.DataLayer.BindingName = "";
                this.DataLayer.ConnectionString = "";
                this.DataLayer.DataSourceType = "";
                this.DataLayer.TableName = "";
                this.DataLayer.SQLCode = "";
            }



            // Both colors use the A, R, G, B channel order that the reverse conversion with
            // FromArgb expects.
            this.DataLayer.BackgroundColor = new Fennerel.DataLayers.Color((int)this.BackgroundColor.A, (int)this.BackgroundColor.R, (int)this.BackgroundColor.G, (int)this.BackgroundColor.B);
            this.DataLayer.ForegroundColor = new Fennerel.DataLayers.Color((int)this.ForegroundColor.A, (int)this.ForegroundColor.R, (int)this.ForegroundColor.G, (int)this.ForegroundColor.B);
            this.DataLayer.Code = this.Text;

            // Geometry is stored as the rectangle's origin and its two side vectors.
            this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
            this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
            this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
            this.DataLayer.IsSelected = this.IsSelected;

            this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            this.DataLayer.IsLocked = this.IsLocked;
            this.DataLayer.IsBackground = this.IsBackground;

            this.DataLayer.Code = this.Text;
            this.DataLayer.ErrorCorrect = this.ErrorCorrect;
            this.DataLayer.Version = this.Version;
            // CodePage stores the encoding as an integer, which ConstructWorkLayer later passes
            // back to Encoding.GetEncoding.
            this.DataLayer.CharacterEncoding = this.CharacterEncoding.CodePage;
            this.DataLayer.CompressHanzi = this.CompressHanzi;
            this.DataLayer.ZoomFactor = this.ZoomFactor;

            this.DataLayer.RuleString = this.RuleString;
            this.DataLayer.BaseString = this.BaseString;

            // IsFixedSize is written before FixedSize. FixedSize keeps its previous stored value
            // when InlineQRCode is null.
            this.DataLayer.IsFixedSize = this.IsFixedSize;

            if (this.InlineQRCode != null)
            {
                this.DataLayer.FixedSize = new Fennerel.DataLayers.Size(this.InlineQRCode.FixedSize.Width, (double)this.InlineQRCode.FixedSize.Height);
            }
        }

        /// <summary>
        /// Rebuilds the visual from a loaded data layer, the reverse of BuildDataLayer.
        /// IsConstructing stays true for the whole run, so the fixed-size handler records no undo
        /// step. Any exception stops the remaining assignments, is shown in a message box with only
        /// its message, and is not rethrown; the flag is still cleared in finally. With no data
        /// layer, the method only sets and clears the flag.
        /// </summary>
        public void ConstructWorkLayer()
        {
            
            try
            {
                this.IsConstructing = true;

                //由数据构造工作图层

                if (this.DataLayer != null)
                {

                    this.FillDataValid = this.DataLayer.FillDataValid;

                    // Each of three exact stored data-source names is replaced by a fixed
                    // replacement name before use. The rewrite goes back into the data layer
                    // itself and feeds the TargetDataSource built or updated below.
                    if (this.DataLayer.DataSourceName == "己卖出的定贝")
                    {
                        this.DataLayer.DataSourceName = "已卖出的宝贝";
                    }

                    if (this.DataLayer.DataSourceName == "己卖出的宝贝")
                    {
                        this.DataLayer.DataSourceName = "已卖出的宝贝";
                    }

                    if (this.DataLayer.DataSourceName == "己卖出宝贝明细")
                    {
                        this.DataLayer.DataSourceName = "已卖出宝贝明细";
                    }

                    // Without a target, one is created only when a name is stored. With a target,
                    // all six fields are overwritten, including an empty name, so the existing
                    // target is kept even if its name becomes empty.
                    if (this.TargetDataSource == null)
                    {
                        if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                            TargetDataSource _TargetDataSource = new TargetDataSource();
                            _TargetDataSource.BindingName = this.DataLayer.BindingName;
                            _TargetDataSource.TableName = this.DataLayer.TableName;
                            _TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                            _TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                            _TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                            _TargetDataSource.Name = this.DataLayer.DataSourceName;
                            this.TargetDataSource = _TargetDataSource;
                        }
                    }
                    else
                    {
                        this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                        this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                    }

                    //绘图

                    this.BackgroundColor = System.Drawing.Color.FromArgb(
                        (int)this.DataLayer.BackgroundColor.A, 
                        (int)this.DataLayer.BackgroundColor.R,
                        (int)this.DataLayer.BackgroundColor.G, 
                        (int)this.DataLayer.BackgroundColor.B);
                    // Colors are rebuilt with Color.FromArgb in A, R, G, B order, matching how
                    // BuildDataLayer stored them.
                    this.ForegroundColor = System.Drawing.Color.FromArgb(
                        (int)this.DataLayer.ForegroundColor.A,
                        (int)this.DataLayer.ForegroundColor.R,
                        (int)this.DataLayer.ForegroundColor.G, 
                        (int)this.DataLayer.ForegroundColor.B);
                    // The rectangle is restored field by field from the anchor point and side
                    // vectors; unlike the AnchorPoint case of NewObject_PropertyReplaced, no
                    // redraw is requested here.
                    this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                    this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                    this.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
                    this.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
                    this.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
                    this.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
                    this.IsSelected = this.DataLayer.IsSelected;

                    this.IsLocked = this.DataLayer.IsLocked;
                    this.IsBackground = this.DataLayer.IsBackground;

                    this.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);

                    this.Text = this.DataLayer.Code;
                    this.RuleString = this.DataLayer.RuleString;
                    this.BaseString = this.DataLayer.BaseString;
                    this.ErrorCorrect = this.DataLayer.ErrorCorrect;
                    this.Version = this.DataLayer.Version;
                    // An unsupported code page makes Encoding.GetEncoding throw. That lands in the
                    // catch below, and the assignments after it are skipped.
                    this.CharacterEncoding = Encoding.GetEncoding(this.DataLayer.CharacterEncoding);
                    this.CompressHanzi = this.DataLayer.CompressHanzi;

                    // Precision and PrecisionOfAngle are read here, but BuildDataLayer does not
                    // write them; the data layer receives them only through their change handlers.
                    this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    this.Precision = this.DataLayer.Precision;

                    this.ZoomFactor = this.DataLayer.ZoomFactor;

                    // IsFixedSize is restored before the fixed dimensions on InlineQRCode, in the
                    // same order BuildDataLayer writes them.
                    this.IsFixedSize = this.DataLayer.IsFixedSize;

                    if (this.InlineQRCode != null)
                    {
                        this.InlineQRCode.FixedSize = new SizeF((float)DataLayer.FixedSize.Width, (float)this.DataLayer.FixedSize.Height);
                    }

                }
            }
            catch (Exception e)
            {
                // Only the exception message is shown; the exception is not rethrown, so the
                // caller cannot tell that construction stopped early.
                MessageBox.Show(e.Message);
            }
            finally
            {
                this.IsConstructing = false;
            }

            
        }

        /// <summary>
        /// Read-only outside this class; only ConstructWorkLayer changes it. Hidden from property
        /// grids.
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            get
            {
                return this._IsConstructing;
            }
            private set
            {
                this._IsConstructing = value;
            }
        }

        #endregion


    }
}
