/*
 * Keeps an auto-text element and its AutoTextDataLayer record in step, in both directions. When a
 * property on the element changes, a handler copies the new value into the data layer. Many of
 * these handlers wrap the write in a HandUndoBegin/HandUndoEnd pair and also refresh the anchor
 * point and side vectors. The data layer's PropertyReplaced and SideFrames.IndexedReplaced events
 * copy values back onto the element. BuildDataLayer pushes the whole element state out, and runs
 * again on every DataSerializing. ConstructWorkLayer pulls the whole state in while IsConstructing
 * is set. Interactive operations are bracketed by OnOperateStart and OnOperateEnd.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Fennerel;
using Fennerel.Forms.Drawing;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.WorkLayers;
using Fennerel.Measurement;
using Fennerel.WorkLayers.Label.Properties;
using Fennerel.Data;
using Fennerel.Undo;


namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// 表示一个自动文本工作图层。 
    /// </summary>
    public class AutoTextWorkLayer : AutoText, IWorkLayer<AutoTextDataLayer>, IWorkLayer
    {
        /// <summary>
        /// 初始化自动文本工作图层。 
        /// </summary>
        /// <param name="location">工作图层在已物理单位表示的图纸中的位置。 </param>
        /// <param name="bCreate">说明是来比当前类的一个指定是为准备新建立工作图层，还是正在重新构造工作图层。 </param>
        public AutoTextWorkLayer(PointF location, bool bCreate)
            : base(location, bCreate)
        {
            // The data layer is created and filled before any handler is attached. Its first full
            // copy therefore goes straight through BuildDataLayer, not through the undo brackets
            // the handlers open.
            this.BuildDataLayer();

            // Each subscription below forwards one element property into the data layer. The
            // parameterless constructor attaches the same set, so a handler added here must also
            // be added there.
            this.FontChanged +=new EventHandler(WorkText_FontChanged);
            this.FontColorChanged +=new EventHandler(WorkText_FontColorChanged);

            this.IsSelectedChanged +=new System.EventHandler(this.AutoTextWorkLayer_IsSelectedChanged);
            this.RuleStringChanged +=new EventHandler(this.AutoTextWorkLayer_RuleStringChanged);
            this.BaseStringChanged +=new EventHandler(this.AutoTextWorkLayer_BaseStringChanged);


            this.DirectionVerticalChanged +=new EventHandler(this.AutoTextWorkLayer_DirectionVerticalChanged);
            this.IsBackgroundChanged +=new EventHandler(this.AutoTextWorkLayer_IsBackgroundChanged);
            this.FrameIsBackgroundChanged +=new EventHandler(this.AutoTextWorkLayer_FrameIsBackgroundChanged);
            this.IsLockedChanged +=new EventHandler(this.AutoTextWorkLayer_IsLockedChanged);
            this.TextFormatChanged +=new EventHandler(this.AutoTextWorkLayer_TextFormatChanged);
            this.OriginSizeChanged +=new EventHandler(this.AutoTextWorkLayer_OriginSizeChanged);

            this.AngleChanged +=new EventHandler(this.AutoTextWorkLayer_AngleChanged);
            this.SideFrameChanged +=new EventHandler(this.AutoTextWorkLayer_SideFrameChanged);
            this.BackgroundColorChanged += new EventHandler(AutoTextWorkLayer_FillColorChanged);
            // LocationChanged carries LocationEventArgs, unlike the plain EventHandler
            // subscriptions around it. Its handler ignores those arguments and reads
            // ContainRectangle instead.
            this.LocationChanged +=new System.EventHandler<LocationEventArgs>(AutoTextWorkLayer_LocationChanged);
            this.SizeChanged +=new EventHandler(AutoTextWorkLayer_SizeChanged);
            this.PrecisionChanged += new EventHandler(AutoTextWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(AutoTextWorkLayer_PrecisionOfAngleChanged);

           ////设置默认自动文本
            this.RuleString = "C3N4+1";
            // This default base string and the rule string set just above are assigned after their
            // changed handlers are attached. Those handlers therefore copy both defaults into the
            // data layer built at the start of the constructor.
            this.BaseString = "ABC0001";

            // The DataSourceChanged arguments carry the old and new TargetDataSource. The handler
            // ignores them and re-reads the current TargetDataSource in full.
            this.DataSourceChanged +=new System.EventHandler<ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(AutoTextWorkLayer_DataSourceChanged);
            this.FillDataValidChanged +=new EventHandler(AutoTextWorkLayer_FillDataValidChanged);
            this.DataFormatChanged +=new EventHandler(AutoTextWorkLayer_DataFormatChanged);
            // Method-group syntax here subscribes the same way as the explicit new
            // EventHandler(...) form used on the neighbouring lines.
            this.ScalingFactorChanged += AutoTextWorkLayer_ScalingFactorChanged;
            this.PresentationChanged += new EventHandler(AutoTextWorkLayer_PresentationChanged);
            this.WordSpacingChanged += new EventHandler(AutoTextWorkLayer_WordSpacingChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(this.AutoTextWorkLayer_AutoAdjectFontSizeChanged);
        }

        /// <summary>
        /// Runs each time the current data layer raises DataSerializing. The DataLayer setter keeps
        /// this subscription on whichever instance is attached. The data layer is then refilled
        /// from the element's complete state, including values that no individual handler
        /// forwarded.
        /// </summary>
        void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            BuildDataLayer();
        }

        /// <summary>
        ///当自动调整字大小值更改时发生。 
        /// </summary>
        /// <param name="sender">事件源。 </param>
        /// <param name="e">一个 System.EventArgs 包含事件数据的对象。 </param>
        private void AutoTextWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            // The flag is copied on every change, with no equality check and no undo step.
            if (this.DataLayer != null)
            {
                this.DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
            }
        }

        void AutoTextWorkLayer_WordSpacingChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // When the data layer already holds this spacing, no undo step is opened. This is
                // the case when the change came from the data layer itself through
                // NewObject_PropertyReplaced.
                if (this.DataLayer.WordSpacing != this.WordSpacing)
                {

                    // Opens a Continuous undo step. Everything written before the matching
                    // HandUndoEnd below belongs to it, and the same label is passed to both calls.
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataLayer_SetWordSpacing, UndoMode.Continuous));


                    this.DataLayer.WordSpacing = this.WordSpacing;
                    // Both side vectors are re-sent inside the same undo step. The data layer thus
                    // receives the ContainRectangle as it stands after the spacing change,
                    // together with the spacing itself.
                    this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                    this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                    this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataLayer_SetWordSpacing, UndoMode.Continuous));
                }
            }
        }

        void AutoTextWorkLayer_PresentationChanged(object sender, EventArgs e)
        {
            // Unlike most handlers here, this one is skipped while ConstructWorkLayer runs.
            // Reading Presentation from the data layer during construction is therefore not
            // written straight back.
            if (this.DataLayer != null && !this.IsConstructing)
            {
                this.DataLayer.Presentation = this.Presentation;
            }
        }

        void AutoTextWorkLayer_ScalingFactorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The element's SizeF is rebuilt as a DataLayers.Size and compared with the stored
                // one; equal values open no undo step. For example, a factor of 1.5 by 2 becomes
                // Size(1.5, 2) on both sides of the comparison.
                if (this.DataLayer.ScalingFactor != new Fennerel.DataLayers.Size(this.ScalingFactor.Width, this.ScalingFactor.Height))
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.Element_ScalingFactor, UndoMode.Continuous));


                    this.DataLayer.ScalingFactor = new Fennerel.DataLayers.Size(this.ScalingFactor.Width, this.ScalingFactor.Height);
                    this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                    this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                    this.DataLayer.HandUndoEnd(new OperateInfo(Resources.Element_ScalingFactor, UndoMode.Continuous));
                }
            }
        }

        /// <summary>
        /// The two precision settings are copied without undo or comparison.
        /// NewObject_PropertyReplaced and ConstructWorkLayer carry them in the other direction.
        /// </summary>
        void AutoTextWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.PrecisionOfAngle = this.PrecisionOfAngle;
            }
        }

        void AutoTextWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Precision = this.Precision;
            }
        }

        void AutoTextWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Recording happens only when the stored format differs, so a value echoed back
                // from the data layer creates no undo step.
                if (this.DataLayer.DataFormat != this.DataFormat)
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElementDataLayer_DataFormat, UndoMode.Continuous));


                    this.DataLayer.DataFormat = this.DataFormat;

                    this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                    this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                    this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElementDataLayer_DataFormat, UndoMode.Continuous));
                }
            }
        }

        void AutoTextWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // TextFormat is flattened into a DataLayers.Alignment: both alignment enums are
                // cast to int and both blank values are kept. For example, a horizontal enum value
                // of 1 with a blank of 2 gives Alignment(1, 2, vertical, verticalBlank), and an
                // equal stored alignment skips recording.
                if (this.DataLayer.TextAlignment != new Fennerel.DataLayers.Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, this.TextFormat.VerticalBlank))
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.TextDataLayer_TextAlignment, UndoMode.Continuous));


                    // This is the same conversion used in the comparison above.
                    // NewObject_PropertyReplaced and ConstructWorkLayer cast the stored ints back
                    // to the two alignment enums.
                    Fennerel.DataLayers.Alignment ali = new Fennerel.DataLayers.Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, this.TextFormat.VerticalBlank);

                    this.DataLayer.TextAlignment = ali;

                    this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                    this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                    this.DataLayer.HandUndoEnd(new OperateInfo(Resources.TextDataLayer_TextAlignment, UndoMode.Continuous));
                }
            }
        }

        void AutoTextWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The lock state is mirrored without an undo step. The IsLocked case in
                // NewObject_PropertyReplaced copies it back.
                this.DataLayer.IsLocked = this.IsLocked;
            }
        }

        void AutoTextWorkLayer_FrameIsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Mirrored without undo. The data layer's FrameIsBackground is read back in
                // ConstructWorkLayer near the end.
                this.DataLayer.FrameIsBackground = this.FrameIsBackground;
            }
        }

        void AutoTextWorkLayer_RuleStringChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // RuleString is copied without an undo step or equality check. ConstructWorkLayer
                // writes it back together with BaseString.
                this.DataLayer.RuleString = this.RuleString;
            }
        }

        /// <summary>
        /// 返回用于构造新的指定类型的数据图层的实例。
        /// </summary>
        /// <returns>用于构造新的指定类型的数据图层的实例。 </returns>
        public AutoTextDataLayer NewDataLayer()
        {
            // Called by BuildDataLayer when no data layer is attached, and through the explicit
            // IWorkLayer.NewDataLayer below. Each call returns a new, not yet attached instance.
            return new AutoTextDataLayer();
        }

        void WorkText_FontColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The System.Drawing color is split into its alpha, red, green and blue bytes. The
                // reverse direction rebuilds it with Color.FromArgb in the same order.
                this.DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);

            }
        }

        /// <summary>
        /// 提供可视对象操作结束时的处理。 
        /// </summary>
        /// <param name="e">一个 Fennerel.OperateEventArgs 指示指令和状态的对象。 </param>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            // The base handling runs first and the undo step is closed afterwards. Anything the
            // base writes while finishing the operation therefore still falls inside the step
            // opened in OnOperateStart.
            base.OnOperateEnd(e);

            if (this.DataLayer != null)
            {
                // The seven command names and resource labels here mirror the switch in
                // OnOperateStart. Every HandUndoBegin there has its HandUndoEnd here only while
                // both switches list the same commands. Any other command string records nothing.
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        // All seven interactive operations use Invariable mode, whereas the
                        // property handlers in this class use Continuous.
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Move, UndoMode.Invariable));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Control, UndoMode.Invariable));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Mirror, UndoMode.Invariable));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, UndoMode.Invariable));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Rotate, UndoMode.Invariable));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Shear, UndoMode.Invariable));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Zoom, UndoMode.Invariable));
                        break;
                }
            }
        }

        /// <summary>
        /// 提供可视对象操作完成后的处理。 
        /// </summary>
        /// <param name="e">一个 Fennerel.OperateInfo 指示指令和状态的对象。 </param>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);

            if (this.DataLayer != null)
            {
                // Runs after every operation, whatever its command. It copies the anchor point and
                // both side vectors from ContainRectangle without opening an undo step of its own.
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
            }
        }

        /// <summary>
        /// 提供可视对象操作开始时的处理。 
        /// </summary>
        /// <param name="e">一个 Fennerel.OperateEventArgs 指示指令和状态的对象。 </param>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            // The undo step is opened before base.OnOperateStart. Changes the base makes while
            // starting the operation are therefore already inside it.
            if (this.DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Move, UndoMode.Invariable));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Control, UndoMode.Invariable));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Mirror, UndoMode.Invariable));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, UndoMode.Invariable));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Rotate, UndoMode.Invariable));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Shear, UndoMode.Invariable));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Zoom, UndoMode.Invariable));
                        break;
                }
            }

            base.OnOperateStart(e);
        }

        void WorkText_FontChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The System.Drawing.Font is reduced to name, size and style cast to int, then
                // compared with the stored font. An equal font opens no undo step.
                if (this.DataLayer.Font != new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style))
                {
                    // While ConstructWorkLayer runs, font changes are neither written back nor
                    // recorded. During construction the font is being read from the data layer
                    // itself.
                    if (!this.IsConstructing)
                    {
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.TextDataLayer_Font, UndoMode.Continuous));


                        this.DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);

                        // The side vectors follow the font inside the same undo step, so the
                        // rectangle as it stands after the font change is recorded together with
                        // it.
                        this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                        this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.TextDataLayer_Font, UndoMode.Continuous));
                    }
                }
            }
        }


        /// <summary>
        /// 初始化自动文本工作图层。
        /// </summary>
        public AutoTextWorkLayer()
            : base()
        {
            // The wiring order matches the location constructor: build the data layer, attach the
            // handlers, assign the defaults, then attach the data source handlers. Only the
            // position of the IsSelectedChanged subscription differs.
            this.BuildDataLayer();

            this.FontChanged += new EventHandler(WorkText_FontChanged);
            this.FontColorChanged += new EventHandler(WorkText_FontColorChanged);
            this.RuleStringChanged += new EventHandler(AutoTextWorkLayer_RuleStringChanged);
            this.BaseStringChanged += new EventHandler(AutoTextWorkLayer_BaseStringChanged);
            this.IsSelectedChanged += new EventHandler(AutoTextWorkLayer_IsSelectedChanged);


            this.DirectionVerticalChanged += new EventHandler(AutoTextWorkLayer_DirectionVerticalChanged);
            this.IsBackgroundChanged += new EventHandler(AutoTextWorkLayer_IsBackgroundChanged);
            this.FrameIsBackgroundChanged += new EventHandler(AutoTextWorkLayer_FrameIsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(AutoTextWorkLayer_IsLockedChanged);
            this.TextFormatChanged += new EventHandler(AutoTextWorkLayer_TextFormatChanged);
            this.OriginSizeChanged += new EventHandler(AutoTextWorkLayer_OriginSizeChanged);


            this.AngleChanged += new EventHandler(AutoTextWorkLayer_AngleChanged);
            this.SideFrameChanged += new EventHandler(AutoTextWorkLayer_SideFrameChanged);
            this.BackgroundColorChanged += new EventHandler(AutoTextWorkLayer_FillColorChanged);
            this.LocationChanged += new System.EventHandler<LocationEventArgs>(AutoTextWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(AutoTextWorkLayer_SizeChanged);
            this.PrecisionChanged += new EventHandler(AutoTextWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(AutoTextWorkLayer_PrecisionOfAngleChanged);

           ////设置默认自动文本
            this.RuleString = "C3N4+1";
            // As in the other constructor, these defaults reach the data layer through the
            // RuleStringChanged and BaseStringChanged handlers attached just above.
            this.BaseString = "ABC0001";

            this.DataSourceChanged += new System.EventHandler<ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(AutoTextWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(AutoTextWorkLayer_FillDataValidChanged);
            this.DataFormatChanged += new EventHandler(AutoTextWorkLayer_DataFormatChanged);
            this.ScalingFactorChanged += AutoTextWorkLayer_ScalingFactorChanged;
            this.PresentationChanged += new EventHandler(AutoTextWorkLayer_PresentationChanged);
            this.WordSpacingChanged += new EventHandler(AutoTextWorkLayer_WordSpacingChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(this.AutoTextWorkLayer_AutoAdjectFontSizeChanged);
        }

        void AutoTextWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The flag is recorded only when it differs from the stored value. The side
                // vectors are re-sent in the same step.
                if (this.DataLayer.FillDataValid != this.FillDataValid)
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ElementDataLayer_FillDataValid, UndoMode.Continuous));


                    this.DataLayer.FillDataValid = this.FillDataValid;

                    this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                    this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                    this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ElementDataLayer_FillDataValid, UndoMode.Continuous));
                }
            }
        }

        /// <summary>
        /// Moves the DataSourceChanged subscription from the old TargetDataSource to the new one
        /// before the base handling runs. A data source replaced inside the current target then
        /// also reaches UpdateDataLayerDataSource. When either side is null, that half is skipped.
        /// </summary>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource> e)
        {
            if (e.OldObject != null)
            {
                e.OldObject.DataSourceChanged-= new System.EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }

            if (e.NewObject != null)
            {
                e.NewObject.DataSourceChanged += new System.EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }
             base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Fires when the current target replaces its own DataSource. The arguments are ignored
        /// because UpdateDataLayerDataSource re-reads the whole target.
        /// </summary>
        private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            this.UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Handles the element's own DataSourceChanged event and, like the handler above,
        /// resynchronises every data source field.
        /// </summary>
        private void AutoTextWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            this.UpdateDataLayerDataSource();
        }

        public override void Dispose()
        {
            // Drops the subscription added in OnDataSourceChanged, so the current target no longer
            // calls back into this element. This happens before base.Dispose.
            if (this.TargetDataSource != null)
            {
                this.TargetDataSource.DataSourceChanged-= new System.EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }

         	base.Dispose();
        	
        }

        private void UpdateDataLayerDataSource()
        {
            // Without a data layer there is nothing to update, and no undo step is opened.
            if (this.DataLayer == null) return;

            // All six data source fields are written inside one Continuous undo step, so they are
            // undone together.
            if (this.TargetDataSource != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.Continuous));


                this.DataLayer.DataSourceName = this.TargetDataSource.Name;
                this.DataLayer.BindingName = this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                this.DataLayer.TableName = this.TargetDataSource.TableName;
                this.DataLayer.SQLCode = this.TargetDataSource.SQLCode;

                // During ConstructWorkLayer the side vectors are not re-sent, because
                // ContainRectangle is itself being loaded from the data layer at that time.
                if (!this.IsConstructing)
                {
                    this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                    this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                }

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.Continuous));
            }
            else
            {
                // With no target, every data source field is set to the empty string inside the
                // same kind of undo step. NewObject_PropertyReplaced and ConstructWorkLayer
                // rebuild a target only from a name that is neither null nor empty, so this state
                // yields no target.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.Continuous));


                this.DataLayer.DataSourceName = "";
                this.DataLayer.BindingName = "";
                this.DataLayer.ConnectionString = "";
                this.DataLayer.DataSourceType = "";
                this.DataLayer.TableName = "";
                this.DataLayer.SQLCode = "";

                if (!this.IsConstructing)
                {
                    this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                    this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                }

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.Continuous));
            }
        }

        /// <summary>
        /// Size, location and angle changes each record an undo step on every event, without
        /// comparing values first. Each rewrites the anchor point and both side vectors from
        /// ContainRectangle.
        /// </summary>
        void AutoTextWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.WorkLayer_SetSize, UndoMode.Continuous));


                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.WorkLayer_SetSize, UndoMode.Continuous));
            }

        }

        /// <summary>
        /// Same geometry copy as the size handler, under its own undo label. The LocationEventArgs
        /// are not used.
        /// </summary>
        void AutoTextWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.WorkLayer_SetLocation, UndoMode.Continuous));


                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.WorkLayer_SetLocation, UndoMode.Continuous));
            }
        }



        /// <summary>
        /// The element's BackgroundColor is stored as the data layer's FillColor. The FillColor
        /// case in NewObject_PropertyReplaced maps it back the other way.
        /// </summary>
        void AutoTextWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FillColor = new Fennerel.DataLayers.Color(this.BackgroundColor.A, this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
            }
        }

        void AutoTextWorkLayer_BaseStringChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.BaseString = this.BaseString;
            }
        }

        /// <summary>
        /// Rewrites all four data layer side frames whenever the element's SideFrame changes. Slot
        /// 0 is top, 1 bottom, 2 left and 3 right; SideFrames_IndexedReplaced, BuildDataLayer and
        /// ConstructWorkLayer use the same slots. This bracket uses the OperateInfo overload that
        /// takes no UndoMode.
        /// </summary>
        void AutoTextWorkLayer_SideFrameChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                 ///加入操作
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.AutoTextWorkLayer_SetSideFrame));


                Line line;
                line = new Line();
                line.Color = new Fennerel.DataLayers.Color(this.SideFrame.TopSide.Color.A,
                    this.SideFrame.TopSide.Color.R,
                    this.SideFrame.TopSide.Color.G,
                    this.SideFrame.TopSide.Color.B);
                line.Width = this.SideFrame.TopSide.Width;
                // LineType is stored as its int value. SideFrames_IndexedReplaced and
                // ConstructWorkLayer cast it back to LineType.
                line.Type = (int)this.SideFrame.TopSide.LineType;
                // Slot 0 holds the top side.
                this.DataLayer.SideFrames[0] = line;

                line.Color = new Fennerel.DataLayers.Color(this.SideFrame.BottomSide.Color.A,
                    this.SideFrame.BottomSide.Color.R,
                    this.SideFrame.BottomSide.Color.G,
                    this.SideFrame.BottomSide.Color.B);
                line.Width = this.SideFrame.BottomSide.Width;
                line.Type = (int)this.SideFrame.BottomSide.LineType;
                // Slot 1 holds the bottom side.
                this.DataLayer.SideFrames[1] = line;


                line.Color = new Fennerel.DataLayers.Color(this.SideFrame.LeftSide.Color.A,
                    this.SideFrame.LeftSide.Color.R,
                    this.SideFrame.LeftSide.Color.G,
                    this.SideFrame.LeftSide.Color.B);
                line.Width = this.SideFrame.LeftSide.Width;
                line.Type = (int)this.SideFrame.LeftSide.LineType;

                // Slot 2 holds the left side.
                this.DataLayer.SideFrames[2] = line;

                line.Color = new Fennerel.DataLayers.Color(this.SideFrame.RightSide.Color.A,
                    this.SideFrame.RightSide.Color.R,
                    this.SideFrame.RightSide.Color.G,
                    this.SideFrame.RightSide.Color.B);
                line.Width = this.SideFrame.RightSide.Width;
                line.Type = (int)this.SideFrame.RightSide.LineType;

                // Slot 3 holds the right side, the last one written before the undo step is
                // closed.
                this.DataLayer.SideFrames[3] = line;

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.AutoTextWorkLayer_SetSideFrame));
            }
        }

        void AutoTextWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Rotation is recorded as geometry only: the anchor point and side vectors are
                // copied, with no separate angle field written here.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.AutoTextWorkLayer_SetAngle, UndoMode.Continuous));


                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.AutoTextWorkLayer_SetAngle, UndoMode.Continuous));
            }
        }

        private void AutoTextWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // The LengthSize is converted to a DataLayers.Size by width and height. The
                // OriginSize case in NewObject_PropertyReplaced builds a LengthSize from the same
                // two values.
                this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            }
        }

        void AutoTextWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsBackground = this.IsBackground;
            }
        }

        void AutoTextWorkLayer_DirectionVerticalChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Recording happens only when the text direction actually differs from the stored
                // one. The sides are re-sent because the rectangle can change with the direction.
                if (this.DataLayer.DirectionVertical != this.DirectionVertical)
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.TextDataLayer_DirectionVertical, UndoMode.Continuous));


                    this.DataLayer.DirectionVertical = this.DirectionVertical;

                    this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                    this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                    this.DataLayer.HandUndoEnd(new OperateInfo(Resources.TextDataLayer_DirectionVertical, UndoMode.Continuous));
                }
            }
        }

        void AutoTextWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Selection is mirrored without undo. The IsSelected case in
                // NewObject_PropertyReplaced also repaints the element.
                this.DataLayer.IsSelected = this.IsSelected;
            }
        }


        /// <summary>
        /// Backing field for DataLayer. NewObject_PropertyReplaced tests this field directly, and
        /// the property returns the same value.
        /// </summary>
        AutoTextDataLayer _DataLayer;

        /// <summary>
        /// 返回或设置工作图层对应的数据层。 
        /// </summary>
        [Browsable(false)]
        public AutoTextDataLayer DataLayer
        {
            get { return _DataLayer; }
            set
            {
                // Assigning the instance already attached does nothing, so handlers are not
                // attached twice to the same data layer.
                if (value != _DataLayer)
                {
                    ObjectReplaceEventArgs<AutoTextDataLayer> e;
                    // The event arguments capture the old instance before the field is
                    // overwritten.
                    e = new ObjectReplaceEventArgs<AutoTextDataLayer>(_DataLayer, value);
                    // DataSerializing is moved from the old instance to the new one, so only the
                    // current data layer triggers BuildDataLayer.
                    if (_DataLayer != null) _DataLayer.DataSerializing -= DataLayer_DataSerializing;
                    _DataLayer = value;
                    if (_DataLayer != null) _DataLayer.DataSerializing += DataLayer_DataSerializing;
                    this.OnDataLayerReplaced(e);
                }
            }
        }

        /// <summary>
        /// 发生数据层替换时触发。 
        /// </summary>
        /// <param name="e">通过数据层替换事件参数类触发数据层替换事件。 </param>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<AutoTextDataLayer> e)
        {
            // Listeners of DataLayerReplaced are told first, with both instances widened to
            // IDataLayer. Then the PropertyReplaced and SideFrames.IndexedReplaced subscriptions
            // move from the old instance to the new one. A null on either side skips that half.
            if (this.DataLayerReplaced != null)
            {
                this.DataLayerReplaced(this, new ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
            }

            if (e.OldObject != null)
            {
                e.OldObject.PropertyReplaced -= new System.EventHandler<PropertyReplaceEventArgs>(this.NewObject_PropertyReplaced);
                e.OldObject.SideFrames.IndexedReplaced -= new System.EventHandler<IndexeEventArgs<Line>>(this.SideFrames_IndexedReplaced);
            }
            if (e.NewObject != null)
            {
                e.NewObject.PropertyReplaced += new System.EventHandler<PropertyReplaceEventArgs>(this.NewObject_PropertyReplaced);
                e.NewObject.SideFrames.IndexedReplaced += new System.EventHandler<IndexeEventArgs<Line>>(this.SideFrames_IndexedReplaced);
            }
        }

        /// <summary>
        /// Applies one replaced side frame from the data layer to the element. The stored Line is
        /// converted to a SideLine and assigned to the side matching its index, then the element's
        /// update region is refreshed. Indexes outside 0 to 3 are ignored.
        /// </summary>
        private void SideFrames_IndexedReplaced(object sender, IndexeEventArgs<Line> e)
        {
            SideLine line;
            line = new SideLine();
            // The four color bytes are rebuilt into a System.Drawing color in alpha, red, green,
            // blue order.
            line.Color = System.Drawing.Color.FromArgb(e.NewValue.Color.A, e.NewValue.Color.R, e.NewValue.Color.G, e.NewValue.Color.B);
            // The stored width is narrowed to float, and the stored int type is cast back to
            // LineType.
            line.Width = (float)e.NewValue.Width;
            line.LineType = (LineType)e.NewValue.Type;

            switch (e.Index)
            {
                // Slot 0 is the top side, as in AutoTextWorkLayer_SideFrameChanged and
                // BuildDataLayer.
                case 0:
                    this.SideFrame.TopSide = line;
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case 1:
                    this.SideFrame.BottomSide = line;
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case 2:
                    this.SideFrame.LeftSide = line;
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case 3:
                    this.SideFrame.RightSide = line;
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;
            }
        }

        /// <summary>
        /// Copies one data layer property back onto the element whenever the data layer reports a
        /// replaced property, selected by PropertyName. Names not listed here leave the element
        /// unchanged. If the element then raises its own changed event, the handlers with an
        /// equality check find the value already stored and open no undo step.
        /// </summary>
        private void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            if (this._DataLayer != null)
            {
                switch (e.PropertyName)
                {
                    case "AutoAdjectFontSize":
                        this.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                        break;
                    case "WordSpacing":
                        this.WordSpacing = (float)this.DataLayer.WordSpacing;
                        break;
                    case "Presentation":
                        this.Presentation = this.DataLayer.Presentation;
                        break;
                    case "ScalingFactor":
                        this.ScalingFactor = new SizeF((float)this.DataLayer.ScalingFactor.Width, (float)DataLayer.ScalingFactor.Height);
                        break;
                    case "Precision":
                        this.Precision = this.DataLayer.Precision;
                        break;

                    case "PrecisionOfAngle":
                        this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                        break;

                    // The data source cases update one field of the existing TargetDataSource and
                    // repaint. With no target attached they do nothing, except DataSourceName
                    // below, which can create or drop the target.
                    case "TableName":
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.TableName = this.DataLayer.TableName;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    case "ConnectionString":
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    case "DataSourceType":
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    case "DataSourceName":
                        // An emptied name clears a target that still has a name. Example:
                        // DataLayer.DataSourceName becomes "" while TargetDataSource.Name is
                        // "Orders", so TargetDataSource is set to null. The next check then finds
                        // it null, the name is empty, and no new target is built.
                        if (this.TargetDataSource != null && string.IsNullOrEmpty(this.DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                            this.TargetDataSource = null;
                        // With no target and a non-empty name, a new TargetDataSource is built
                        // from all six stored fields, as ConstructWorkLayer does. With a target
                        // present, only its Name is updated and the element is repainted.
                        if (this.TargetDataSource == null)
                        {
                            if (!String.IsNullOrEmpty(this.DataLayer.DataSourceName))
                            {
                                this.TargetDataSource = new Fennerel.Data.TargetDataSource()
                                {
                                    BindingName = this.DataLayer.BindingName,
                                    TableName = this.DataLayer.TableName,
                                    ConnectionString = this.DataLayer.ConnectionString,
                                    TypeName = this.DataLayer.DataSourceType,
                                    SQLCode = this.DataLayer.SQLCode,
                                    Name = this.DataLayer.DataSourceName
                                };
                            }
                        }
                        else
                        {
                            this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;

                    case "BindingName":
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.BindingName = this.DataLayer.BindingName;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    case "SQLCode":
                        if (this.TargetDataSource != null)
                        {
                            this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;

                    case "FillDataValid":
                        this.FillDataValid = this.DataLayer.FillDataValid;
                        break;
                    case "DataFormat":
                        this.DataFormat = this.DataLayer.DataFormat;
                        break;
                    case "FillColor":
                        // The stored FillColor becomes the element's BackgroundColor, the reverse
                        // of AutoTextWorkLayer_FillColorChanged.
                        this.BackgroundColor = System.Drawing.Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
                        break;
                    case "FontColor":
                        this.FontColor = System.Drawing.Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                        break;
                    case "Font":
                        // The stored font is rebuilt from its family name, size cast to float and
                        // style cast to FontStyle. If the element raises FontChanged,
                        // WorkText_FontChanged then finds an equal stored font and records
                        // nothing.
                        this.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (FontStyle)this.DataLayer.Font.Style);
                        break;
                    case "AnchorPoint":
                        // The anchor point is written into the rectangle's Origin fields directly,
                        // then the update region is refreshed explicitly. The Side0 and Side1
                        // cases follow the same pattern.
                        this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                        this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        break;
                    case "DirectionVertical":
                        this.DirectionVertical = this.DataLayer.DirectionVertical;
                        break;
                    case "Side0":
                        this.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
                        this.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        break;
                    case "Side1":
                        this.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
                        this.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        break;
                    // Selection changes are repainted immediately after being copied to the
                    // element.
                    case "IsSelected":
                        this.IsSelected = this.DataLayer.IsSelected;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        break;
                    case "IsBackground":
                        this.IsBackground = this.DataLayer.IsBackground;
                        break;
                    case "FrameIsBackground":
                        this.FrameIsBackground = this.DataLayer.FrameIsBackground;
                        break;
                    case "OriginSize":
                        // A LengthSize is built from the stored width and height, the reverse of
                        // AutoTextWorkLayer_OriginSizeChanged.
                        this.OriginSize = new LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                        break;
                    case "IsLocked":
                        this.IsLocked = this.DataLayer.IsLocked;
                        break;
                    case "TextAlignment":
                        // Rebuilds the AlignmentFormat from the stored Alignment. The ints are
                        // cast back to HorizontalAlignment and VerticalAlignment and the blanks to
                        // float, the reverse of AutoTextWorkLayer_TextFormatChanged.
                        AlignmentFormat ali = new AlignmentFormat();
                        ali.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
                        ali.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
                        ali.Vertical = (VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
                        ali.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank;
                        this.TextFormat = ali;
                        break;
                }
            }
        }

        /// <summary>
        /// 生成工作图层的数据层。
        /// </summary>
        public void BuildDataLayer()
        {
            // Creates the data layer on first use. The assignment goes through the DataLayer
            // setter, which attaches the DataSerializing, PropertyReplaced and
            // SideFrames.IndexedReplaced handlers.
            if (this.DataLayer == null) this.DataLayer = this.NewDataLayer();
            // If no instance could be obtained, nothing is copied.
            if (this.DataLayer == null) return;

            // Every assignment below writes straight to the data layer, with no undo bracket,
            // copying the element's whole state.
            this.DataLayer.FillDataValid = this.FillDataValid;
            this.DataLayer.DataFormat = this.DataFormat;

            // The data source fields are filled exactly as UpdateDataLayerDataSource fills them,
            // including the empty strings when there is no target.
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
            this.DataLayer.FillColor = new Fennerel.DataLayers.Color(this.BackgroundColor.A, this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
            this.DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            this.DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);
            // Geometry is stored as an anchor point plus two side vectors taken from
            // ContainRectangle. ConstructWorkLayer reads the same three values back.
            this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
            this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
            this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

            this.DataLayer.IsSelected = this.IsSelected;
            this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            this.DataLayer.TextAlignment = new Fennerel.DataLayers.Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, this.TextFormat.VerticalBlank);

            this.DataLayer.IsLocked = this.IsLocked;

            this.DataLayer.BaseString = this.BaseString;
            this.DataLayer.RuleString = this.RuleString;
            this.DataLayer.DirectionVertical = this.DirectionVertical;

            this.DataLayer.FrameIsBackground = this.FrameIsBackground;
            this.DataLayer.IsBackground = this.IsBackground;

            // The side frame list is sized to four before slots 0 to 3 are written.
            // ConstructWorkLayer later reads those four slots by index.
            this.DataLayer.SideFrames.Count = 4;
            Line line;
            line = new Line();
            // A side that is null on the element is skipped, and its slot keeps whatever the data
            // layer already held.
            if (this.SideFrame.TopSide != null)
            {
                line.Color = new Fennerel.DataLayers.Color(this.SideFrame.TopSide.Color.A,
                    this.SideFrame.TopSide.Color.R,
                    this.SideFrame.TopSide.Color.G,
                    this.SideFrame.TopSide.Color.B);
                line.Width = this.SideFrame.TopSide.Width;
                line.Type = (int)this.SideFrame.TopSide.LineType;
                this.DataLayer.SideFrames[0] = line;
            }

            if (this.SideFrame.BottomSide != null)
            {
                line.Color = new Fennerel.DataLayers.Color(this.SideFrame.BottomSide.Color.A,
                    this.SideFrame.BottomSide.Color.R,
                    this.SideFrame.BottomSide.Color.G,
                    this.SideFrame.BottomSide.Color.B);
                line.Width = this.SideFrame.BottomSide.Width;
                line.Type = (int)this.SideFrame.BottomSide.LineType;
                this.DataLayer.SideFrames[1] = line;
            }

            if (this.SideFrame.LeftSide != null)
            {
                line.Color = new Fennerel.DataLayers.Color(this.SideFrame.LeftSide.Color.A,
                    this.SideFrame.LeftSide.Color.R,
                    this.SideFrame.LeftSide.Color.G,
                    this.SideFrame.LeftSide.Color.B);
                line.Width = this.SideFrame.LeftSide.Width;
                line.Type = (int)this.SideFrame.LeftSide.LineType;
                this.DataLayer.SideFrames[2] = line;
            }

            if (this.SideFrame.RightSide != null)
            {
                line.Color = new Fennerel.DataLayers.Color(this.SideFrame.RightSide.Color.A,
                    this.SideFrame.RightSide.Color.R,
                    this.SideFrame.RightSide.Color.G,
                    this.SideFrame.RightSide.Color.B);
                line.Width = this.SideFrame.RightSide.Width;
                line.Type = (int)this.SideFrame.RightSide.LineType;

                this.DataLayer.SideFrames[3] = line;
            }

            // ScalingFactor is stored as a Size, and the float WordSpacing is widened to double.
            this.DataLayer.ScalingFactor = new Fennerel.DataLayers.Size(this.ScalingFactor.Width, this.ScalingFactor.Height);
            this.DataLayer.Presentation = this.Presentation;
            this.DataLayer.WordSpacing = (double)this.WordSpacing;

            this.DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
        }



        /// <summary>
        /// 构造工作图层。
        /// </summary>
        public void ConstructWorkLayer()
        {
            // Loads the element's whole state from the data layer, the reverse of BuildDataLayer.
            // IsConstructing stays true while this runs. The font and presentation handlers
            // therefore skip writing back, and UpdateDataLayerDataSource skips re-sending the
            // sides.
            try
            {
                this.IsConstructing = true;

                // With no data layer, only the flag is set and then cleared.
                if (this.DataLayer != null)
                {
                    this.WordSpacing = (float)this.DataLayer.WordSpacing;
                    this.Presentation = this.DataLayer.Presentation;

                    this.FillDataValid = this.DataLayer.FillDataValid;
                    this.DataFormat = this.DataLayer.DataFormat;

                    // Three specific stored data source names are replaced by fixed alternatives
                    // before any target is built. The target is then created or renamed under the
                    // replacement name; any other name passes through unchanged.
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

                    // A target is created only for a non-empty stored name, with all six fields
                    // taken from the data layer.
                    if (this.TargetDataSource == null)
                    {
                        if (!String.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                            this.TargetDataSource = new Fennerel.Data.TargetDataSource()
                            {
                                BindingName = this.DataLayer.BindingName,
                                TableName = this.DataLayer.TableName,
                                ConnectionString = this.DataLayer.ConnectionString,
                                TypeName = this.DataLayer.DataSourceType,
                                SQLCode = this.DataLayer.SQLCode,
                                Name = this.DataLayer.DataSourceName
                            };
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

                    this.BackgroundColor = System.Drawing.Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);

                    this.FontColor = System.Drawing.Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);


                    // The rectangle's fields are written one coordinate at a time, directly from
                    // the stored anchor point and side vectors.
                    this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                    this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                    this.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
                    this.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
                    this.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
                    this.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;

                    this.IsSelected = this.DataLayer.IsSelected;




                    // PauseCheckBaseString is true only while RuleString and BaseString are
                    // assigned from the data layer, and is cleared right after both are in place.
                    this.PauseCheckBaseString = true;
		            this.RuleString = this.DataLayer.RuleString;
                    this.BaseString = this.DataLayer.BaseString;
                    this.PauseCheckBaseString = false;

                    this.DirectionVertical = this.DataLayer.DirectionVertical;
                    this.FontColor = System.Drawing.Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    this.Font = new System.Drawing.Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (FontStyle)this.DataLayer.Font.Style);
                    this.IsLocked = this.DataLayer.IsLocked;

                    // The stored Alignment is turned back into an AlignmentFormat, as in the
                    // TextAlignment case of NewObject_PropertyReplaced.
                    AlignmentFormat ali = new AlignmentFormat();
                    ali.Horizontal = (Fennerel.Forms.Drawing.HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
                    ali.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
                    ali.Vertical = (VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
                    ali.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank;
                    this.TextFormat = ali;

                    this.IsBackground = this.DataLayer.IsBackground;
                    this.OriginSize = new LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    this.ScalingFactor = new SizeF((float)this.DataLayer.ScalingFactor.Width, (float)DataLayer.ScalingFactor.Height);

                    // Slots 0 to 3 are read by index, so the data layer has to hold at least four
                    // side frames. BuildDataLayer sets the count to four. Each slot gets a fresh
                    // SideLine.
                    SideLine side;
                    side = new SideLine();
                    side.Color = System.Drawing.Color.FromArgb(this.DataLayer.SideFrames[0].Color.A,
                        this.DataLayer.SideFrames[0].Color.R,
                        this.DataLayer.SideFrames[0].Color.G,
                        this.DataLayer.SideFrames[0].Color.B);
                    side.Width = (float)this.DataLayer.SideFrames[0].Width;
                    side.LineType = (LineType)this.DataLayer.SideFrames[0].Type;
                    this.SideFrame.TopSide = side;


                    side = new SideLine();
                    side.Color = System.Drawing.Color.FromArgb(this.DataLayer.SideFrames[1].Color.A,
                        this.DataLayer.SideFrames[1].Color.R,
                        this.DataLayer.SideFrames[1].Color.G,
                        this.DataLayer.SideFrames[1].Color.B);
                    side.Width = (float)this.DataLayer.SideFrames[1].Width;
                    side.LineType = (LineType)this.DataLayer.SideFrames[1].Type;
                    this.SideFrame.BottomSide = side;


                    side = new SideLine();
                    side.Color = System.Drawing.Color.FromArgb(this.DataLayer.SideFrames[2].Color.A,
                        this.DataLayer.SideFrames[2].Color.R,
                        this.DataLayer.SideFrames[2].Color.G,
                        this.DataLayer.SideFrames[2].Color.B);
                    side.Width = (float)this.DataLayer.SideFrames[2].Width;
                    side.LineType = (LineType)this.DataLayer.SideFrames[2].Type;
                    this.SideFrame.LeftSide = side;

                    // The right side is written through its own SideLine object, separate from the
                    // one assigned to the left side just above.
                    side = new SideLine();
                    side.Color = System.Drawing.Color.FromArgb(this.DataLayer.SideFrames[3].Color.A,
                        this.DataLayer.SideFrames[3].Color.R,
                        this.DataLayer.SideFrames[3].Color.G,
                        this.DataLayer.SideFrames[3].Color.B);
                    side.Width = (float)this.DataLayer.SideFrames[3].Width;
                    side.LineType = (LineType)this.DataLayer.SideFrames[3].Type;
                    this.SideFrame.RightSide = side;


                    // FrameIsBackground is read back after the side frames.
                    this.FrameIsBackground = this.DataLayer.FrameIsBackground;


                    // The precision values are read back here, near the end of construction.
                    this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    this.Precision = this.DataLayer.Precision;

                    this.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                }
                // Construction is marked finished, which turns the font and presentation handlers'
                // write-back on again.
                this.IsConstructing = false;
            }
            catch (Exception ex)
            {
                // Any exception is reported by showing its message in a message box and is not
                // rethrown to the caller.
                MessageBox.Show(ex.Message);
            }
        }




        #region IWorkLayer 成员
        /// <summary>
        /// Explicit IWorkLayer access. The setter casts with as, so assigning a data layer of
        /// another type stores null and detaches the current one.
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return this.DataLayer;
            }
            set
            {
                this.DataLayer = value as AutoTextDataLayer;
            }
        }

        /// <summary>
        /// Raised by OnDataLayerReplaced, with the old and new instances typed as IDataLayer.
        /// </summary>
        public event System.EventHandler<ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// Returns a new AutoTextDataLayer typed as IDataLayer.
        /// </summary>
        IDataLayer IWorkLayer.NewDataLayer()
        {
            return this.NewDataLayer();
        }

        /// <summary>
        /// True only while ConstructWorkLayer runs. Only that method sets it, through the private
        /// setter.
        /// </summary>
        bool _IsConstructing;

        [Browsable(false)]
        public bool IsConstructing
        {
            get { return _IsConstructing; }
            private set { _IsConstructing = value; }
        }
        #endregion

    }
}
