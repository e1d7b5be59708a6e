/*
 * Keeps a text-line drawing element and its stored TextLineDataLayer record in step, in both
 * directions. Change events on the view, subscribed in the constructors, copy each edited value
 * into DataLayer; edits that can alter the layout are wrapped in a HandUndoBegin/HandUndoEnd group
 * together with the new extents. In the other direction, PropertyReplaced and
 * SideFrames.IndexedReplaced, attached whenever DataLayer is replaced, push record changes such as
 * undo and redo back onto the view. BuildDataLayer copies the whole view into the record, and
 * ConstructWorkLayer loads the whole record into the view while IsConstructing holds off
 * write-backs. Interactive operations are bracketed by OnOperateStart and OnOperateEnd so that
 * each drag forms one undo step.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.VectorGraphics;
using Fennerel.Forms.Drawing;
using Fennerel.DataLayers;
using Fennerel.DataLayers.Lable;
using Fennerel.Measurement;
using Fennerel.Data;
using Fennerel.Undo;
using Fennerel.WorkLayers.Label.Properties;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using HorizontalAlignment = Fennerel.Forms.Drawing.HorizontalAlignment;
using VerticalAlignment = Fennerel.Forms.Drawing.VerticalAlignment;
using LineType = Fennerel.Forms.Drawing.LineType;
using Line = Fennerel.DataLayers.Line;
using Vector = Fennerel.DataLayers.Vector;

namespace Fennerel.WorkLayers.Label //Fennerel.WorkLayers.Label
{
	/// <summary>
	/// Implements both the typed and the untyped IWorkLayer. The untyped members near the end
	/// forward to the typed ones.
	/// </summary>
	public class TextLineWorkLayer : TextLine, IWorkLayer<TextLineDataLayer>, IWorkLayer
	{
		/// <summary>
		/// Backing field for DataLayer. Only the DataLayer setter assigns it, so every swap also
		/// moves the event subscriptions that go with it.
		/// </summary>
		private TextLineDataLayer _DataLayer;
		/// <summary>
		/// Backing field for IsConstructing. It starts false, and only ConstructWorkLayer switches
		/// it, through the private setter.
		/// </summary>
		private bool _IsConstructing;


		/// <summary>
		/// Both constructors build the record before subscribing. The property writes in
		/// BuildDataLayer therefore don't come back through these handlers.
		/// </summary>
		public TextLineWorkLayer(PointF location, bool bCreate)
			: base(location, bCreate)
		{
			// DataLayer is still null here, so BuildDataLayer creates the record through the
			// DataLayer setter. That attaches DataSerializing, PropertyReplaced and
			// IndexedReplaced before any value is copied.
			this.BuildDataLayer();
			

            // Each view event below is paired with one handler in this class. The parameterless
            // constructor subscribes the same set, so an event added here must also be added
            // there.
            this.TextChanged += new EventHandler(WordText_TextChanged);
            this.FontChanged += new EventHandler(WorkText_FontChanged);
            this.FontColorChanged += new EventHandler(WorkText_FontColorChanged);
            this.IsSelectedChanged += new EventHandler(TextLineWorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(TextLineWorkLayer_IsBackgroundChanged);
            this.DirectionVerticalChanged += new EventHandler(TextLineWorkLayer_DirectionVerticalChanged);
            this.FrameIsBackgroundChanged += new EventHandler(TextLineWorkLayer_FrameIsBackgroundChanged);
            this.SideFrameChanged += new EventHandler(TextLineWorkLayer_SideFrameChanged);
            this.IsLockedChanged += new EventHandler(TextLineWorkLayer_IsLockedChanged);
            this.TextFormatChanged += new EventHandler(TextLineWorkLayer_TextFormatChanged);
            this.OriginSizeChanged += new EventHandler(TextLineWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(TextLineWorkLayer_AngleChanged);
            this.BackgroundColorChanged += new EventHandler(TextLineWorkLayer_FillColorChanged);
			// LocationChanged is the only view event here with typed arguments, and its handler
			// ignores them and reads ContainRectangle instead.
			this.LocationChanged += new EventHandler<LocationEventArgs>(TextLineWorkLayer_LocationChanged);
			this.SizeChanged += new EventHandler(TextLineWorkLayer_SizeChanged);
            // A change in creation state copies the entire view into the record rather than a
            // single field.
            this.IsCreatingChanged += new EventHandler(TextLineWorkLayer_IsCreatingChanged);
            // This is one of two routes into UpdateDataLayerDataSource. It covers replacement of
            // the whole TargetDataSource; NewObject_DataSourceChanged covers the current target
            // swapping its inner source.
            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(TextLineWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(TextLineWorkLayer_FillDataValidChanged);
            this.DataFormatChanged += new EventHandler(TextLineWorkLayer_DataFormatChanged);
            this.PrecisionChanged += new EventHandler(TextLineWorkLayer_PrecisionChanged);
            this.PrecisionOfAngleChanged += new EventHandler(TextLineWorkLayer_PrecisionOfAngleChanged);
            this.ScalingFactorChanged += new EventHandler(TextLineWorkLayer_ScalingFactorChanged);
            this.PresentationChanged += new EventHandler(TextLineWorkLayer_PresentationChanged);
            this.WordSpacingChanged += new EventHandler(TextLineWorkLayer_WordSpacingChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(TextLineWorkLayer_AutoAdjectFontSizeChanged);
		}

        /// <summary>
        /// Copies the auto font-size flag straight across, with no comparison and no undo group.
        /// </summary>
        void TextLineWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                // Precision, precision of angle, colors, origin size, lock, frame, background and
                // selection flags are copied in this same direct form.
                this.DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
            }
        }

        void TextLineWorkLayer_WordSpacingChanged(object sender, EventArgs e)
        {
            // Only a real change opens an undo group. Side0 and Side1 are saved inside the same
            // group because changing the spacing resizes the contained rectangle, so one undo
            // restores both.
            if (this.DataLayer != null && this.DataLayer.WordSpacing != this.WordSpacing)
            {
                // CancelPrivousGroup is passed to both Begin and End. Every single-property group
                // in this class uses that mode, except the side-frame group and the interactive
                // operations.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataLayer_SetWordSpacing, UndoMode.CancelPrivousGroup));
                // The view keeps WordSpacing as float, and the cast widens it to double. The
                // comparison above also promotes the float, so a view value of 1.5f is stored as
                // 1.5, and the next check finds the two values equal.
                this.DataLayer.WordSpacing = (double)this.WordSpacing;
                // This pattern repeats in the text, font, format, direction, scaling and binding
                // handlers: the value and the new extents share one undo group.
                this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataLayer_SetWordSpacing, UndoMode.CancelPrivousGroup));
            }
        }

        /// <summary>
        /// Precision of angle is copied without a comparison. Its reverse path in
        /// NewObject_PropertyReplaced simply assigns the value back.
        /// </summary>
        void TextLineWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.PrecisionOfAngle = this.PrecisionOfAngle;
            }
        }

        /// <summary>
        /// Same direct copy as PrecisionOfAngle. No extents are stored, so a precision change
        /// records no new geometry here.
        /// </summary>
        void TextLineWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.Precision = this.Precision;
            }
        }

        /// <summary>
        /// The record is compared before writing, so assigning an unchanged DataFormat, for example
        /// while loading, opens no group.
        /// </summary>
        void TextLineWorkLayer_DataFormatChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null && this.DataLayer.DataFormat != this.DataFormat)
            {
                // The format and the resulting extents share one group, named by the DataFormat
                // resource.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElementDataLayer_DataFormat, UndoMode.CancelPrivousGroup));

                this.DataLayer.DataFormat = this.DataFormat;

                this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElementDataLayer_DataFormat, UndoMode.CancelPrivousGroup));
            }
        }

        /// <summary>
        /// This handler follows the same compare, then group, then extents form as DataFormat,
        /// under its own resource name.
        /// </summary>
        void TextLineWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null && this.DataLayer.FillDataValid != this.FillDataValid)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ElementDataLayer_FillDataValid, UndoMode.CancelPrivousGroup));

                this.DataLayer.FillDataValid = this.FillDataValid;

                this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ElementDataLayer_FillDataValid, UndoMode.CancelPrivousGroup));
            }
        }

        /// <summary>
        /// Moves the inner DataSourceChanged subscription from the old target source to the new
        /// one, so only the current source can update the record. Dispose removes the last
        /// subscription.
        /// </summary>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<TargetDataSource> e)
        {
            // Unsubscribing with a new delegate instance works because delegate removal matches by
            // target and method, not by instance.
            if (e.OldObject != null)
            {
                e.OldObject.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }

            if (e.NewObject != null)
            {
                // Only the incoming target is watched, so inner-source swaps on a target that has
                // been replaced no longer reach this element.
                e.NewObject.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }

            // The base call comes after the rewiring, so the new target is already subscribed by
            // the time the base handling runs.
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// The event arguments are not read. The record is refreshed from the current target's own
        /// fields instead.
        /// </summary>
        private void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<DataSource> e)
        {
            this.UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Reached when TargetDataSource itself is replaced. Replacement with null takes the
        /// clearing branch of UpdateDataLayerDataSource.
        /// </summary>
        void TextLineWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            this.UpdateDataLayerDataSource();
        }

        /// <summary>
        /// Detaches the inner-source subscription before the base disposal runs.
        /// </summary>
        public override void Dispose()
        {
            // Only the current target still holds the subscription, because OnDataSourceChanged
            // removed it from every earlier target.
            if (this.TargetDataSource != null)
            {
                this.TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<DataSource>>(NewObject_DataSourceChanged);
            }

            base.Dispose();
        }

        /// <summary>
        /// Copies the current binding into DataLayer as one undo step. When the element is unbound,
        /// the record is cleared, but only if it still holds any binding text, so that an unbound
        /// element does not add empty undo steps.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            // With no record there is nothing to mirror, so no group is opened.
            if (this.DataLayer == null)
            {
                return;
            }

            // For example, binding a target copies all six fields and then the current extents,
            // giving one step named by DataElement_SetDataSource.
            if (this.TargetDataSource != null)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.CancelPrivousGroup));

                // Name, BindingName, ConnectionString, TypeName, TableName and SQLCode map onto
                // six record fields. TypeName is stored under the name DataSourceType.
                this.DataLayer.DataSourceName = this.TargetDataSource.Name;
                this.DataLayer.BindingName = this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString = this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType = this.TargetDataSource.TypeName;
                this.DataLayer.TableName = this.TargetDataSource.TableName;
                this.DataLayer.SQLCode = this.TargetDataSource.SQLCode;

                // During construction, geometry is not written back, because ContainRectangle may
                // not have been loaded from the record yet.
                if (!this.IsConstructing)
                {
                    this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                    this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                }

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.CancelPrivousGroup));
            }
            else
            {
                // The check tests all six fields. A record already cleared to empty strings or to
                // nulls opens no group.
                if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName) || !string.IsNullOrEmpty(this.DataLayer.BindingName) || !string.IsNullOrEmpty(this.DataLayer.ConnectionString) || !string.IsNullOrEmpty(this.DataLayer.DataSourceType) || !string.IsNullOrEmpty(this.DataLayer.TableName) || !string.IsNullOrEmpty(this.DataLayer.SQLCode))
                {
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.CancelPrivousGroup));

                    // Empty strings are written here, not nulls, which matches what BuildDataLayer
                    // stores for an unbound element.
                    this.DataLayer.DataSourceName = "";
                    this.DataLayer.BindingName = "";
                    this.DataLayer.ConnectionString = "";
                    this.DataLayer.DataSourceType = "";
                    this.DataLayer.TableName = "";
                    this.DataLayer.SQLCode = "";

                    if (!this.IsConstructing)
                    {
                        this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                        this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                    }

                    this.DataLayer.HandUndoEnd(new OperateInfo(Resources.DataElement_SetDataSource, UndoMode.CancelPrivousGroup));
                }
            }
        }


        /// <summary>
        /// Re-copies the whole view into the record whenever creation state flips. No undo group is
        /// opened.
        /// </summary>
        void TextLineWorkLayer_IsCreatingChanged(object sender, EventArgs e)
        {
            this.BuildDataLayer();
        }


		/// <summary>
		/// The view's BackgroundColor is stored under the record's FillColor name.
		/// NewObject_PropertyReplaced maps FillColor back onto BackgroundColor.
		/// </summary>
		void TextLineWorkLayer_FillColorChanged(object sender, EventArgs e)
		{
			if (this.DataLayer != null)
			{
                // The record Color takes alpha first. Reading it back through Color.FromArgb in A,
                // R, G, B order therefore restores the same four channels.
                this.DataLayer.FillColor = new Fennerel.DataLayers.Color(this.BackgroundColor.A, this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
			}
		}

        /// <summary>
        /// Only Width and Height of the view's OriginSize are carried over. The reverse path
        /// rebuilds a LengthSize from those two numbers.
        /// </summary>
        void TextLineWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            }
        }

        void TextLineWorkLayer_TextFormatChanged(object sender, EventArgs e)
        {
            // The Alignment built from TextFormat is compared with the stored one. Horizontal and
            // Vertical are stored as ints, and the view's enums are rebuilt from those ints on
            // load.
            if (this.DataLayer != null && this.DataLayer.TextAlignment != new Fennerel.DataLayers.Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, this.TextFormat.VerticalBlank))
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.TextDataLayer_TextAlignment, UndoMode.CancelPrivousGroup));

                // The Alignment is built a second time, with the same four arguments as the
                // comparison above.
                Fennerel.DataLayers.Alignment value = new Fennerel.DataLayers.Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, this.TextFormat.VerticalBlank);
                this.DataLayer.TextAlignment = value;

                this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.TextDataLayer_TextAlignment, UndoMode.CancelPrivousGroup));
            }
        }

        /// <summary>
        /// Lock state is mirrored without a group. Its reverse path assigns IsLocked back from the
        /// record.
        /// </summary>
        void TextLineWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsLocked = this.IsLocked;
            }
        }

        /// <summary>
        /// FrameIsBackground is copied straight through. Its reverse path in
        /// NewObject_PropertyReplaced assigns it back unchanged.
        /// </summary>
        void TextLineWorkLayer_FrameIsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FrameIsBackground = this.FrameIsBackground;
            }
        }

        /// <summary>
        /// Switching text direction changes the extents, so the flag and both sides are recorded
        /// together.
        /// </summary>
        void TextLineWorkLayer_DirectionVerticalChanged(object sender, EventArgs e)
        {
            // Compared first, so reloading an unchanged direction records nothing.
            if (this.DataLayer != null && this.DataLayer.DirectionVertical != this.DirectionVertical)
            {
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.TextDataLayer_DirectionVertical, UndoMode.CancelPrivousGroup));
                this.DataLayer.DirectionVertical = this.DirectionVertical;

                this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.TextDataLayer_DirectionVertical, UndoMode.CancelPrivousGroup));
            }
        }

        /// <summary>
        /// Font color is copied without a group or a comparison, using the same A, R, G, B order as
        /// the fill color.
        /// </summary>
        void WorkText_FontColorChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            }
        }

        /// <summary>
        /// The group is closed after the base handling, so geometry written in NotifyOperateOver is
        /// included in it. The command names must match those in OnOperateStart.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            // Base handling runs first. Writes it makes through NotifyOperateOver land before
            // HandUndoEnd below.
            base.OnOperateEnd(e);

            if (this.DataLayer != null)
            {
                // Commands not listed close nothing, which matches OnOperateStart opening nothing
                // for them.
                switch (e.OperateInfo.Command)
                {
                    case ("Move"):
                        // Each command's End uses the same resource name and UndoMode.None as its
                        // Begin in OnOperateStart.
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Move, UndoMode.None));
                        break;
                    case ("Control"):
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Control, UndoMode.None));
                        break;
                    case ("Mirror"):
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Mirror, UndoMode.None));
                        break;
                    case ("MoveRotateOrigin"):
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, UndoMode.None));
                        break;
                    case ("Rotate"):
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Rotate, UndoMode.None));
                        break;
                    case ("Shear"):
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Shear, UndoMode.None));
                        break;
                    case ("Zoom"):
                        this.DataLayer.HandUndoEnd(new OperateInfo(Resources.ActiveVisual_Zoom, UndoMode.None));
                        break;
                }
            }
        }

        /// <summary>
        /// Saves the final anchor and extents once an operation finishes.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            // The base is notified first, so ContainRectangle holds the finished geometry when it
            // is read below.
            base.NotifyOperateOver(e);

            if (this.DataLayer != null)
            {
                // No group is opened here. During an interactive operation these writes join the
                // group opened in OnOperateStart.
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
            }
        }


		/// <summary>
		/// An interactive Move, Control, Mirror, MoveRotateOrigin, Rotate, Shear or Zoom opens one
		/// undo group here and closes it in OnOperateEnd. Every geometry write during the drag then
		/// lands in a single step. Other commands open no group.
		/// </summary>
		protected override void OnOperateStart(OperateEventArgs e)
		{
			// With no record no group is opened. OnOperateEnd tests the same condition before
			// closing one.
			if (this.DataLayer != null)
			{
				// Commands are matched as exact, case-sensitive strings.
				switch (e.OperateInfo.Command)
				{
					case ("Move"):
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Move, UndoMode.None));
						break;
					case ("Control"):
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Control, UndoMode.None));
						break;
					case ("Mirror"):
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Mirror, UndoMode.None));
						break;
					case ("MoveRotateOrigin"):
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_MoveRotateOrigin, UndoMode.None));
						break;
					case ("Rotate"):
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Rotate, UndoMode.None));
						break;
					case ("Shear"):
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Shear, UndoMode.None));
						break;
					case ("Zoom"):
                        this.DataLayer.HandUndoBegin(new OperateInfo(Resources.ActiveVisual_Zoom, UndoMode.None));
						break;
				}
			}

			// The group is opened before the base start handling, so anything written while the
			// operation starts also falls inside it.
			base.OnOperateStart(e);
		}

        /// <summary>
        /// Reached for every font assignment, including those in ConstructWorkLayer and the reverse
        /// path from the record.
        /// </summary>
        void WorkText_FontChanged(object sender, EventArgs e)
        {
            // Skipped while constructing, so the repeated font assignments in ConstructWorkLayer
            // don't record undo steps or overwrite stored geometry.
            if (this.DataLayer != null && this.DataLayer.Font != new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style) && !this.IsConstructing)
            {
                // The font and the extents it produces share one step, named by
                // TextDataLayer_Font.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.TextDataLayer_Font, UndoMode.CancelPrivousGroup));

                // Font is stored as family name, size and integer style, the same triple used in
                // the check above. Changing Regular to Bold changes only the style integer, yet it
                // still opens a step.
                this.DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);

                this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.TextDataLayer_Font, UndoMode.CancelPrivousGroup));
            }
        }

        /// <summary>
        /// Sets up like the located constructor, but the base is built with its default
        /// constructor.
        /// </summary>
        public TextLineWorkLayer()
		{
			// As in the other constructor, the record is created and filled before any handler is
			// attached.
			this.BuildDataLayer();

            this.TextChanged += new EventHandler(WordText_TextChanged);
            this.FontChanged += new EventHandler(WorkText_FontChanged);
            this.FontColorChanged += new EventHandler(WorkText_FontColorChanged);
            this.IsSelectedChanged += new EventHandler(TextLineWorkLayer_IsSelectedChanged);
            this.IsBackgroundChanged += new EventHandler(TextLineWorkLayer_IsBackgroundChanged);
            this.DirectionVerticalChanged += new EventHandler(TextLineWorkLayer_DirectionVerticalChanged);
            this.FrameIsBackgroundChanged += new EventHandler(TextLineWorkLayer_FrameIsBackgroundChanged);
            this.SideFrameChanged += new EventHandler(TextLineWorkLayer_SideFrameChanged);
            this.IsLockedChanged += new EventHandler(TextLineWorkLayer_IsLockedChanged);
            this.TextFormatChanged += new EventHandler(TextLineWorkLayer_TextFormatChanged);
            this.OriginSizeChanged += new EventHandler(TextLineWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(TextLineWorkLayer_AngleChanged);
            this.BackgroundColorChanged += new EventHandler(TextLineWorkLayer_FillColorChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(TextLineWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(TextLineWorkLayer_SizeChanged);
            this.IsCreatingChanged += new EventHandler(TextLineWorkLayer_IsCreatingChanged);
            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(TextLineWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(TextLineWorkLayer_FillDataValidChanged);
			this.DataFormatChanged += new EventHandler(TextLineWorkLayer_DataFormatChanged);
			this.PrecisionChanged += new EventHandler(TextLineWorkLayer_PrecisionChanged);
			this.PrecisionOfAngleChanged += new EventHandler(TextLineWorkLayer_PrecisionOfAngleChanged);
            this.ScalingFactorChanged += new EventHandler(TextLineWorkLayer_ScalingFactorChanged);
            this.PresentationChanged += new EventHandler(TextLineWorkLayer_PresentationChanged);
            this.WordSpacingChanged += new EventHandler(TextLineWorkLayer_WordSpacingChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(TextLineWorkLayer_AutoAdjectFontSizeChanged);
        }

        /// <summary>
        /// Just before the record serializes, the whole view is copied into it. Values that some
        /// handlers skip, such as those assigned while constructing, are saved all the same.
        /// </summary>
        void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            this.BuildDataLayer();
        }

		/// <summary>
		/// Presentation is the only direct-copy handler that also checks IsConstructing.
		/// </summary>
		void TextLineWorkLayer_PresentationChanged(object sender, EventArgs e)
		{
			// Not written back while constructing, because the value came from DataLayer in the
			// first place.
			if (this.DataLayer != null && !this.IsConstructing)
			{
				this.DataLayer.Presentation = this.Presentation;
			}
		}


		/// <summary>
		/// Scaling changes the extents, so the factor and both sides form one step when the value
		/// differs.
		/// </summary>
		void TextLineWorkLayer_ScalingFactorChanged(object sender, EventArgs e)
		{
			if (this.DataLayer != null)
			{
				// The view's float SizeF is turned into the record's Size before comparing, so
				// both sides compare as the same type.
				if (this.DataLayer.ScalingFactor != new Fennerel.DataLayers.Size(this.ScalingFactor.Width, this.ScalingFactor.Height))
				{
                    this.DataLayer.HandUndoBegin(new OperateInfo(Resources.Element_ScalingFactor, UndoMode.CancelPrivousGroup));
					this.DataLayer.ScalingFactor = new Fennerel.DataLayers.Size(this.ScalingFactor.Width, this.ScalingFactor.Height);

					this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
					this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                    this.DataLayer.HandUndoEnd(new OperateInfo(Resources.Element_ScalingFactor, UndoMode.CancelPrivousGroup));
				}
			}
		}

        /// <summary>
        /// Size, location and angle changes each store anchor and both sides together, because any
        /// of them can move the origin as well as the extents.
        /// </summary>
        private void TextLineWorkLayer_SizeChanged(object sender, EventArgs e)
        {
			// Written even when nothing has changed, because no comparison comes first. Each size
			// event therefore opens a group.
			if (this.DataLayer != null)
			{
                // Anchor and both sides are stored together, under WorkLayer_SetSize.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.WorkLayer_SetSize, UndoMode.CancelPrivousGroup));

				this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
				this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
				this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.WorkLayer_SetSize, UndoMode.CancelPrivousGroup));
			}
        }


		/// <summary>
		/// The LocationEventArgs are not read. The current ContainRectangle is what gets stored.
		/// </summary>
		private void TextLineWorkLayer_LocationChanged(object sender, LocationEventArgs e)
		{
			if (this.DataLayer != null)
			{
                // This follows the same three writes as SizeChanged, named by
                // WorkLayer_SetLocation.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.WorkLayer_SetLocation, UndoMode.CancelPrivousGroup));

				this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
				this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
				this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.WorkLayer_SetLocation, UndoMode.CancelPrivousGroup));
			}
		}

        /// <summary>
        /// Rotation can shift the origin as well as the sides, so all three are stored under
        /// TextWorkLayer_SetAngle.
        /// </summary>
        void TextLineWorkLayer_AngleChanged(object sender, EventArgs e)
        {
			if (this.DataLayer != null)
			{
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.TextWorkLayer_SetAngle, UndoMode.CancelPrivousGroup));

				this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
				this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
				this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.TextWorkLayer_SetAngle, UndoMode.CancelPrivousGroup));
			}
        }


        /// <summary>
        /// Writes all four sides as one undo step. This step is opened without CancelPrivousGroup,
        /// unlike most other edits here.
        /// </summary>
        void TextLineWorkLayer_SideFrameChanged(object sender, EventArgs e)
        {
			// No comparison is made, so every side-frame event opens a group, even when the four
			// lines are unchanged.
			if (this.DataLayer != null)
			{
                // OperateInfo is given only the resource name here, both on Begin and on End.
                this.DataLayer.HandUndoBegin(new OperateInfo(Resources.TextWorkLayer_SetSideFrame));
				// Each side starts from a new Line, so a null side writes a blank line to its index.
				Line line = new Line();
				// For example, with only a top side set, index 0 gets its color, width and type,
				// and indexes 1 to 3 each receive a new default Line.
				if (this.SideFrame.TopSide != null)
				{
					line.Color = new Fennerel.DataLayers.Color(this.SideFrame.TopSide.Color.A, this.SideFrame.TopSide.Color.R, this.SideFrame.TopSide.Color.G, this.SideFrame.TopSide.Color.B);
					line.Width = this.SideFrame.TopSide.Width;
					// LineType is stored as its integer value. SideFrames_IndexedReplaced casts it
					// back to LineType.
					line.Type = (int)this.SideFrame.TopSide.LineType;
				}

				// Each SideFrames write raises IndexedReplaced, which rebuilds the matching
				// SideFrame side from the stored value.
				this.DataLayer.SideFrames[0] = line;
				// A fresh Line for each index keeps the four stored entries separate.
				line = new Line();
				if (this.SideFrame.BottomSide != null)
				{
					line.Color = new Fennerel.DataLayers.Color(this.SideFrame.BottomSide.Color.A, this.SideFrame.BottomSide.Color.R, this.SideFrame.BottomSide.Color.G, this.SideFrame.BottomSide.Color.B);
					line.Width = this.SideFrame.BottomSide.Width;
					line.Type = (int)this.SideFrame.BottomSide.LineType;
				}

				// Index 1 holds the bottom side, following the 0 top, 1 bottom, 2 left, 3 right
				// order.
				this.DataLayer.SideFrames[1] = line;
				line = new Line();
				if (this.SideFrame.LeftSide != null)
				{
					line.Color = new Fennerel.DataLayers.Color(this.SideFrame.LeftSide.Color.A, this.SideFrame.LeftSide.Color.R, this.SideFrame.LeftSide.Color.G, this.SideFrame.LeftSide.Color.B);
					line.Width = this.SideFrame.LeftSide.Width;
					line.Type = (int)this.SideFrame.LeftSide.LineType;
				}

				// Index 2 holds the left side.
				this.DataLayer.SideFrames[2] = line;
				line = new Line();
				if (this.SideFrame.RightSide != null)
				{
					line.Color = new Fennerel.DataLayers.Color(this.SideFrame.RightSide.Color.A, this.SideFrame.RightSide.Color.R, this.SideFrame.RightSide.Color.G, this.SideFrame.RightSide.Color.B);
					line.Width = this.SideFrame.RightSide.Width;
					line.Type = (int)this.SideFrame.RightSide.LineType;
				}

				// Index 3 holds the right side, the last of the four writes inside the group.
				this.DataLayer.SideFrames[3] = line;

                this.DataLayer.HandUndoEnd(new OperateInfo(Resources.TextWorkLayer_SetSideFrame));
			}
        }

        /// <summary>
        /// Background state is copied directly. The reverse path assigns it back without a repaint.
        /// </summary>
        void TextLineWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsBackground = this.IsBackground;
            }
        }


        /// <summary>
        /// Selection is copied directly. The reverse path in NewObject_PropertyReplaced also
        /// repaints after applying it.
        /// </summary>
        void TextLineWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.IsSelected = this.IsSelected;
            }
        }


		void WordText_TextChanged(object sender, EventArgs e)
		{
			// Plain string inequality is used, so null and empty count as different here and a
			// switch between them records a step.
			if (this.DataLayer != null && this.DataLayer.Text != this.Text)
			{
				this.DataLayer.HandUndoBegin(new OperateInfo(Resources.TextDataLayer_SetText, UndoMode.CancelPrivousGroup));
				// Text and the resized extents are stored together, so one undo restores both the
				// wording and the box.
				this.DataLayer.Text = this.Text;

				this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
				this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);

				this.DataLayer.HandUndoEnd(new OperateInfo(Resources.TextDataLayer_SetText, UndoMode.CancelPrivousGroup));
			}
		}


		/// <summary>
		/// Hidden from the property grid, so the record is reached only in code.
		/// </summary>
		[Browsable(false)]
		public TextLineDataLayer DataLayer
		{
			get
			{
				return this._DataLayer;
			}

			// Replacing the record moves the DataSerializing subscription to the new record, so
			// only the current record triggers BuildDataLayer before it saves.
			set
			{
				// Assigning the same instance does nothing: no subscriptions move and
				// DataLayerReplaced is not raised.
				if (value != this._DataLayer)
				{
					// The arguments are built before the field changes, so OldObject is the
					// outgoing record.
					ObjectReplaceEventArgs<TextLineDataLayer> e =
						new ObjectReplaceEventArgs<TextLineDataLayer>(this._DataLayer, value);

					if (this._DataLayer != null)
                    {
						// The old record must stop triggering BuildDataLayer once it is no longer
						// this element's record.
						this._DataLayer.DataSerializing -= new EventHandler(this.DataLayer_DataSerializing);
                    }

					this._DataLayer = value;

                    if (this._DataLayer != null)
                    {
                        this._DataLayer.DataSerializing += new EventHandler(this.DataLayer_DataSerializing);
                    }

					// Raised last, after the field and DataSerializing subscription already point
					// at the new record.
					this.OnDataLayerReplaced(e);
				}
			}
		}


		/// <summary>
		/// Old and new records are passed typed as IDataLayer, and either one may be null.
		/// </summary>
		public event EventHandler<Fennerel.ObjectReplaceEventArgs<IDataLayer>> DataLayerReplaced;

		/// <summary>
		/// Outside listeners are notified before the property and side-frame subscriptions are
		/// moved. A handler that reads DataLayer during the event already sees the new record.
		/// </summary>
		private void OnDataLayerReplaced(ObjectReplaceEventArgs<TextLineDataLayer> e)
		{
			if (this.DataLayerReplaced != null)
			{
				// The typed arguments are rewrapped as IDataLayer arguments for outside listeners.
				this.DataLayerReplaced(this, new Fennerel.ObjectReplaceEventArgs<IDataLayer>(e.OldObject, e.NewObject));
			}

			if (e.OldObject != null)
			{
				// The old record must stop feeding values back into this element.
				e.OldObject.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(this.NewObject_PropertyReplaced);
				e.OldObject.SideFrames.IndexedReplaced -= new EventHandler<IndexeEventArgs<Line>>(this.SideFrames_IndexedReplaced);
			}

			if (e.NewObject != null)
			{
				// From here on, record edits and side-frame replacements on the new record flow
				// back into the view.
				e.NewObject.PropertyReplaced += new EventHandler<PropertyReplaceEventArgs>(this.NewObject_PropertyReplaced);
				e.NewObject.SideFrames.IndexedReplaced += new EventHandler<IndexeEventArgs<Line>>(this.SideFrames_IndexedReplaced);
			}
		}

		/// <summary>
		/// Mirrors one stored frame line back onto the visible frame and repaints. Indexes outside
		/// 0 to 3 are ignored.
		/// </summary>
		private void SideFrames_IndexedReplaced(object sender, IndexeEventArgs<Line> e)
		{
			// A new SideLine is built for each call, so the four sides never share an instance.
			SideLine sideLine = new SideLine();
			// Channels are read in A, R, G, B order, the same order in which they were stored.
			sideLine.Color = Color.FromArgb(e.NewValue.Color.A, e.NewValue.Color.R, e.NewValue.Color.G, e.NewValue.Color.B);
			sideLine.Width = (float)e.NewValue.Width;
			// Type holds the integer of LineType written by BuildDataLayer or the side-frame
			// handler.
			sideLine.LineType = (LineType)e.NewValue.Type;

			switch (e.Index)
			{
				case (0):
                    this.SideFrame.TopSide = sideLine;
                    // Each side repaints with the same full-region refresh arguments.
                    this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					break;
				case (1):
					this.SideFrame.BottomSide = sideLine;
					this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					break;
				case (2):
					this.SideFrame.LeftSide = sideLine;
					this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					break;
				case (3):
					this.SideFrame.RightSide = sideLine;
					this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					break;
			}
		}

		/// <summary>
		/// Applies a property changed on DataLayer (for example by undo or redo) back onto this
		/// element. Setting a property here raises its Changed handler. Most handlers compare first
		/// and do nothing when the values already match, which stops the change from echoing back
		/// as a new undo step.
		/// </summary>
		private void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
		{
			// The backing field is checked. It holds the same record the DataLayer property
			// returns.
			if (this._DataLayer == null)
			{
				return;
			}

			// Names are matched as literal strings. A property name not listed here leaves the
			// view unchanged.
			switch (e.PropertyName)
			{
				case ("Text"):
					// Setting Text raises TextChanged, but WordText_TextChanged then finds the two
					// texts equal and opens no group.
					this.Text = this.DataLayer.Text;
					break;
				// Origin and sides are assigned field by field, so no LocationChanged or
				// SizeChanged is raised and no new undo group is opened. A repaint is requested
				// explicitly instead.
				case ("AnchorPoint"):
					this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
					this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
					this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					break;
				case ("IsSelected"):
					// Assigning IsSelected raises its handler, which writes the same value back to
					// the record without a group.
					this.IsSelected = this.DataLayer.IsSelected;
					this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					break;
				case ("IsBackground"):
					this.IsBackground = this.DataLayer.IsBackground;
					break;
				case ("DirectionVertical"):
					// The direction handler compares first, so this assignment records no new
					// step.
					this.DirectionVertical = this.DataLayer.DirectionVertical;
					break;
				case ("Side0"):
					this.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
					this.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
					this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					break;
				case ("Side1"):
					this.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
					this.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
					this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					break;
				case ("FrameIsBackground"):
					this.FrameIsBackground = this.DataLayer.FrameIsBackground;
					break;
				case ("IsLocked"):
					this.IsLocked = this.DataLayer.IsLocked;
					break;
				case ("TextAlignment"):
					Fennerel.Forms.Drawing.AlignmentFormat textFormat = new Fennerel.Forms.Drawing.AlignmentFormat();
					// The stored integers are cast back to the view's alignment enums, the inverse
					// of the casts in TextLineWorkLayer_TextFormatChanged.
					textFormat.Horizontal = (HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
					textFormat.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
					textFormat.Vertical = (VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
					textFormat.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank;

					// A new AlignmentFormat is assigned as a whole. Its handler rebuilds an equal
					// Alignment and records nothing.
					this.TextFormat = textFormat;
					break;
                case ("OriginSize"):
                    // A LengthSize is rebuilt from the stored width and height.
                    this.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    break;
				// The binding fields change only an existing TargetDataSource; with no binding
				// they are ignored here. DataSourceName is the only field that can create a
				// binding.
				case ("ConnectionString"):
					if (this.TargetDataSource != null)
					{
						// Each binding-field case below copies one field onto the target,
						// recalculates the layout and repaints.
						this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;
						this.ReCalculateContainRectangle();
						this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					}
					break;
				case ("DataSourceType"):
					if (this.TargetDataSource != null)
					{
						this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;
						this.ReCalculateContainRectangle();
						this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					}
					break;
				// A new binding is built only from a non-empty name, and it picks up the other
				// binding fields as they stand on DataLayer at that moment.
				case ("DataSourceName"):
					// Clearing the stored name while the target still has a non-empty name drops
					// the binding. The null branch that follows then builds nothing, because the
					// name is empty.
					if (this.TargetDataSource != null && string.IsNullOrEmpty(this.DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
						this.TargetDataSource = null;
					if (this.TargetDataSource == null)
					{
						if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
						{
							// The other binding fields are filled before Name, in the same order
							// as ConstructWorkLayer.
							TargetDataSource newDataSource = new TargetDataSource();
							newDataSource.BindingName = this.DataLayer.BindingName;
							newDataSource.TableName = this.DataLayer.TableName;
							newDataSource.ConnectionString = this.DataLayer.ConnectionString;
							newDataSource.TypeName = this.DataLayer.DataSourceType;
							newDataSource.SQLCode = this.DataLayer.SQLCode;

							newDataSource.Name = this.DataLayer.DataSourceName;
							// Assigning TargetDataSource goes through OnDataSourceChanged, which
							// subscribes to the new target before the base handling runs.
							this.TargetDataSource = newDataSource;
						}
					}
					else
					{
						// With a binding still present, only its name is updated, and the target
						// object stays the same.
						this.TargetDataSource.Name = this.DataLayer.DataSourceName;
						// After a binding field changes, the layout is recalculated because the
						// displayed content may depend on the binding.
						this.ReCalculateContainRectangle();
						this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					}

					break;
				case ("BindingName"):
					if (this.TargetDataSource != null)
					{
						this.TargetDataSource.BindingName = this.DataLayer.BindingName;
						this.ReCalculateContainRectangle();
						this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					}

					break;
				case ("TableName"):
					if (this.TargetDataSource != null)
					{
						this.TargetDataSource.TableName = this.DataLayer.TableName;
						this.ReCalculateContainRectangle();
						this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					}
					break;
				case ("SQLCode"):
					if (this.TargetDataSource != null)
					{
						this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;
						this.ReCalculateContainRectangle();
						this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
					}
					break;
                case ("FillDataValid"):
                    // FillDataValid has a compare-first handler, so the value coming back from the
                    // record adds no step.
                    this.FillDataValid = this.DataLayer.FillDataValid;
                    break;
				case ("DataFormat"):
					this.DataFormat = this.DataLayer.DataFormat;
					break;
				case ("FillColor"):
					// Rebuilds a System.Drawing color from the stored channels and assigns it to
					// BackgroundColor, the view's name for FillColor.
					this.BackgroundColor = Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
					break;
				case ("FontColor"):
                    this.FontColor = Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
					break;
				case ("Font"):
					// Size is cast to float and Style to FontStyle to rebuild the font.
					// WorkText_FontChanged then sees the same triple and records nothing.
					this.Font = new Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (FontStyle)this.DataLayer.Font.Style);
					break;
				case ("Precision"):
					this.Precision = this.DataLayer.Precision;
					break;
				case ("PrecisionOfAngle"):
					this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
					break;
				case ("ScalingFactor"):
					// The stored doubles are narrowed to float for the view's SizeF.
					this.ScalingFactor = new SizeF((float)this.DataLayer.ScalingFactor.Width, (float)this.DataLayer.ScalingFactor.Height);
					break;
				case ("Presentation"):
					this.Presentation = this.DataLayer.Presentation;
					break;
				case ("WordSpacing"):
                    // The stored double is narrowed to float. The WordSpacing handler compares the
                    // two values and finds no change.
                    this.WordSpacing = (float)this.DataLayer.WordSpacing;
                    break;
                case ("AutoAdjectFontSize"):
                    // Auto font-size has a direct-copy handler, so this value is written back to
                    // the record unchanged.
                    this.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                    break;
			}

		}


		#region IWorkLayer<TextLineDataLayer> 成员

        /// <summary>
        /// Returns a new, empty record on each call. BuildDataLayer fills it after the DataLayer
        /// setter has attached it.
        /// </summary>
        public TextLineDataLayer NewDataLayer()
        {
            return new TextLineDataLayer();
        }

        /// <summary>
        /// Copies the whole on-screen state into DataLayer, creating the record first if there is
        /// none. It runs from the constructors, when creation state changes, and just before the
        /// record serializes, so a saved record always reflects the current view.
        /// </summary>
        public void BuildDataLayer()
		{
			if (this.DataLayer == null)
			{
                // Assignment goes through the property, not the field, so the record's events are
                // attached before any value is written.
                this.DataLayer = this.NewDataLayer();
			}

			// NewDataLayer may be overridden, so the record can still be null after creation.
			if (this.DataLayer == null)
			{
				return;
			}

			// Plain property writes follow, with no undo group around them, in a fixed order
			// ending with the side frames and the auto font-size flag.
			this.DataLayer.FillDataValid = this.FillDataValid;
            this.DataLayer.DataFormat = this.DataFormat;
            // Without a binding, every binding field is set to an empty string, not left null. The
            // NewObject_PropertyReplaced checks and the string.IsNullOrEmpty tests treat the two
            // alike.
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
            // The view's BackgroundColor is stored as FillColor, packed alpha first.
            this.DataLayer.FillColor = new Fennerel.DataLayers.Color(this.BackgroundColor.A, this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
			this.DataLayer.Text = this.Text;
            this.DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            // Font is reduced to family name, size and integer style. Anything else about the font
            // is not stored.
            this.DataLayer.Font = new Fennerel.DataLayers.Font(this.Font.Name, this.Font.Size, (int)this.Font.Style);
			// Anchor and both side vectors together fully describe ContainRectangle in the record.
			this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
			this.DataLayer.Side0 = new Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
			this.DataLayer.Side1 = new Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
            this.DataLayer.IsSelected = this.IsSelected;
            this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            // Alignments are stored as integers plus blank distances. ConstructWorkLayer casts
            // them back to the view's enums.
            this.DataLayer.TextAlignment = new Fennerel.DataLayers.Alignment((int)this.TextFormat.Horizontal, this.TextFormat.HorizontalBlank, (int)this.TextFormat.Vertical, this.TextFormat.VerticalBlank);
            this.DataLayer.IsLocked = this.IsLocked;
            this.DataLayer.DirectionVertical = this.DirectionVertical;
            this.DataLayer.FrameIsBackground = this.FrameIsBackground;
            this.DataLayer.IsBackground = this.IsBackground;
            this.DataLayer.ScalingFactor = new Fennerel.DataLayers.Size(this.ScalingFactor.Width, this.ScalingFactor.Height);
			this.DataLayer.Presentation = this.Presentation;
			// The float view value is widened to double for storage.
			this.DataLayer.WordSpacing = (double)this.WordSpacing;

			// Sizing the list to four fixes the index order: 0 top, 1 bottom, 2 left, 3 right.
			// ConstructWorkLayer and SideFrames_IndexedReplaced use the same order.
			this.DataLayer.SideFrames.Count = 4;
			// A single Line value is reused for all four sides. When a side is null, its index
			// keeps whatever value it already held.
			Line line = new Line();
			if (this.SideFrame.TopSide != null)
			{
				line.Color = new Fennerel.DataLayers.Color(this.SideFrame.TopSide.Color.A, this.SideFrame.TopSide.Color.R, this.SideFrame.TopSide.Color.G, this.SideFrame.TopSide.Color.B);
				line.Width = this.SideFrame.TopSide.Width;
				line.Type = (int)this.SideFrame.TopSide.LineType;
				// Each side written here is present in the view, so its stored color, width and
				// type reflect the current frame.
				this.DataLayer.SideFrames[0] = line;
			}

			if (this.SideFrame.BottomSide != null)
			{
				line.Color = new Fennerel.DataLayers.Color(this.SideFrame.BottomSide.Color.A, this.SideFrame.BottomSide.Color.R, this.SideFrame.BottomSide.Color.G, this.SideFrame.BottomSide.Color.B);
				line.Width = this.SideFrame.BottomSide.Width;
				line.Type = (int)this.SideFrame.BottomSide.LineType;
				this.DataLayer.SideFrames[1] = line;
			}

			if (this.SideFrame.LeftSide != null)
			{
				line.Color = new Fennerel.DataLayers.Color(this.SideFrame.LeftSide.Color.A, this.SideFrame.LeftSide.Color.R, this.SideFrame.LeftSide.Color.G, this.SideFrame.LeftSide.Color.B);
				line.Width = this.SideFrame.LeftSide.Width;
				line.Type = (int)this.SideFrame.LeftSide.LineType;
				this.DataLayer.SideFrames[2] = line;
			}

			if (this.SideFrame.RightSide != null)
			{
				line.Color = new Fennerel.DataLayers.Color(this.SideFrame.RightSide.Color.A, this.SideFrame.RightSide.Color.R, this.SideFrame.RightSide.Color.G, this.SideFrame.RightSide.Color.B);
				line.Width = this.SideFrame.RightSide.Width;
				line.Type = (int)this.SideFrame.RightSide.LineType;
				this.DataLayer.SideFrames[3] = line;
			}

            // Written last, after the side frames.
            this.DataLayer.AutoAdjectFontSize = this.AutoAdjectFontSize;
        }


		/// <summary>
		/// Loads every stored value from DataLayer into this element. IsConstructing is raised for
		/// the whole load, so the font, presentation and data-source handlers don't push values
		/// back into DataLayer or write geometry that hasn't been loaded yet. It is cleared only
		/// after the last assignment.
		/// </summary>
		public void ConstructWorkLayer()
		{
            try
            {
                this.IsConstructing = true;

                // Without a record the method only switches IsConstructing on and back off.
                if (this.DataLayer != null)
                {
                    // Spacing, presentation and the data settings load before the binding, text
                    // and font.
                    this.WordSpacing = (float)this.DataLayer.WordSpacing;
                    this.Presentation = this.DataLayer.Presentation;
                    this.DataFormat = this.DataLayer.DataFormat;
                    this.FillDataValid = this.DataLayer.FillDataValid;

                    // 更改己卖出的宝贝
                    if (this.DataLayer.DataSourceName == "己卖出的定贝")
                    {
                        // Three fixed stored names are rewritten to a replacement name before any
                        // binding is built. The record itself is changed, not just the value used
                        // locally.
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

                    // With no binding yet, one is created only when a name is stored; an empty
                    // name leaves the element unbound. Name is assigned last, after the other
                    // binding fields are filled.
                    if (this.TargetDataSource == null)
                    {
                        // An empty stored name leaves the element unbound, even if other binding
                        // fields hold text.
                        if (!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                            TargetDataSource newDataSource = new TargetDataSource();
                            newDataSource.BindingName = this.DataLayer.BindingName;
                            newDataSource.TableName = this.DataLayer.TableName;
                            newDataSource.ConnectionString = this.DataLayer.ConnectionString;
                            newDataSource.TypeName = this.DataLayer.DataSourceType;
                            newDataSource.SQLCode = this.DataLayer.SQLCode;

                            newDataSource.Name = this.DataLayer.DataSourceName;
                            // This assignment reaches UpdateDataLayerDataSource with
                            // IsConstructing true, so the binding fields are copied but the
                            // not-yet-loaded geometry is not.
                            this.TargetDataSource = newDataSource;
                        }
                    }
                    else
                    {
                        // An existing binding is overwritten field by field, with Name last, as in
                        // the create branch.
                        this.TargetDataSource.BindingName = this.DataLayer.BindingName;

                        this.TargetDataSource.ConnectionString = this.DataLayer.ConnectionString;

                        this.TargetDataSource.TypeName = this.DataLayer.DataSourceType;

                        this.TargetDataSource.TableName = this.DataLayer.TableName;
                        this.TargetDataSource.SQLCode = this.DataLayer.SQLCode;

                        this.TargetDataSource.Name = this.DataLayer.DataSourceName;
                    }

                    // Text equals the stored value, so TextChanged's comparison opens no group.
                    this.Text = this.DataLayer.Text;
                    // The fill color comes back as BackgroundColor, the inverse of
                    // BuildDataLayer's FillColor write.
                    this.BackgroundColor = Color.FromArgb(this.DataLayer.FillColor.A, this.DataLayer.FillColor.R, this.DataLayer.FillColor.G, this.DataLayer.FillColor.B);
                    this.FontColor = Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    // Font and FontColor are assigned again further down, after geometry and
                    // selection; the later values are the ones kept.
                    this.Font = new Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (FontStyle)this.DataLayer.Font.Style);
                    // Geometry is written straight into ContainRectangle fields, which raises no
                    // LocationChanged or SizeChanged, so no undo step is recorded while loading.
                    this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                    // Origin and both sides are copied component by component, as X and Y pairs.
                    this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                    this.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
                    this.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
                    this.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
                    this.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
                    // Selection is applied after the geometry.
                    this.IsSelected = this.DataLayer.IsSelected;
                    this.FontColor = Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    this.Font = new Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (FontStyle)this.DataLayer.Font.Style);
                    this.DirectionVertical = this.DataLayer.DirectionVertical;
                    this.IsLocked = this.DataLayer.IsLocked;
                    // TextFormat is rebuilt from the stored integers and blanks, the inverse of
                    // the Alignment that BuildDataLayer builds.
                    Fennerel.Forms.Drawing.AlignmentFormat alignmentFormat = new Fennerel.Forms.Drawing.AlignmentFormat();
                    alignmentFormat.Horizontal = (HorizontalAlignment)this.DataLayer.TextAlignment.Horizontal;
                    alignmentFormat.HorizontalBlank = (float)this.DataLayer.TextAlignment.HorizontalBlank;
                    alignmentFormat.Vertical = (VerticalAlignment)this.DataLayer.TextAlignment.Vertical;
                    alignmentFormat.VerticalBlank = (float)this.DataLayer.TextAlignment.VerticalBlank;
                    this.TextFormat = alignmentFormat;
                    this.IsBackground = this.DataLayer.IsBackground;
                    // OriginSize is rebuilt as a LengthSize from the stored width and height.
                    this.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    // The stored doubles are narrowed to float here.
                    this.ScalingFactor = new SizeF((float)this.DataLayer.ScalingFactor.Width, (float)this.DataLayer.ScalingFactor.Height);
                    // SideFrames is read at indexes 0 to 3, so a stored record must hold at least
                    // four entries. BuildDataLayer guarantees this by setting Count to 4. Each
                    // side gets its own SideLine instance.
                    Fennerel.Forms.Drawing.SideLine sideLine = new Fennerel.Forms.Drawing.SideLine();
                    // Index 0 is the top side, in the order BuildDataLayer fixes.
                    sideLine.Color = Color.FromArgb(this.DataLayer.SideFrames[0].Color.A, this.DataLayer.SideFrames[0].Color.R, this.DataLayer.SideFrames[0].Color.G, this.DataLayer.SideFrames[0].Color.B);
                    sideLine.Width = (float)this.DataLayer.SideFrames[0].Width;
                    sideLine.LineType = (LineType)this.DataLayer.SideFrames[0].Type;
                    this.SideFrame.TopSide = sideLine;

                    sideLine = new Fennerel.Forms.Drawing.SideLine();
                    sideLine.Color = Color.FromArgb(this.DataLayer.SideFrames[1].Color.A, this.DataLayer.SideFrames[1].Color.R, this.DataLayer.SideFrames[1].Color.G, this.DataLayer.SideFrames[1].Color.B);
                    sideLine.Width = (float)this.DataLayer.SideFrames[1].Width;
                    sideLine.LineType = (LineType)this.DataLayer.SideFrames[1].Type;
                    this.SideFrame.BottomSide = sideLine;

                    sideLine = new Fennerel.Forms.Drawing.SideLine();
                    sideLine.Color = Color.FromArgb(this.DataLayer.SideFrames[2].Color.A, this.DataLayer.SideFrames[2].Color.R, this.DataLayer.SideFrames[2].Color.G, this.DataLayer.SideFrames[2].Color.B);
                    sideLine.Width = (float)this.DataLayer.SideFrames[2].Width;
                    sideLine.LineType = (LineType)this.DataLayer.SideFrames[2].Type;
                    this.SideFrame.LeftSide = sideLine;

                    sideLine = new Fennerel.Forms.Drawing.SideLine();
                    sideLine.Color = Color.FromArgb(this.DataLayer.SideFrames[3].Color.A, this.DataLayer.SideFrames[3].Color.R, this.DataLayer.SideFrames[3].Color.G, this.DataLayer.SideFrames[3].Color.B);
                    sideLine.Width = (float)this.DataLayer.SideFrames[3].Width;
                    sideLine.LineType = (LineType)this.DataLayer.SideFrames[3].Type;
                    this.SideFrame.RightSide = sideLine;
                    // The remaining flags and precisions are applied after the frame, with the
                    // auto font-size flag last.
                    this.FrameIsBackground = this.DataLayer.FrameIsBackground;
                    this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    this.Precision = this.DataLayer.Precision;
                    this.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                }

                this.IsConstructing = false;
            }
            catch (Exception ex)
            {
                // Any exception during the load is shown by its message alone in a message box,
                // and the method then returns normally.
                MessageBox.Show(ex.Message);
            }
		}

		#endregion

        #region IWorkLayer 成员

        /// <summary>
        /// This is the untyped view of the same DataLayer property, for callers that know only
        /// IWorkLayer.
        /// </summary>
        IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return this.DataLayer;
            }
            // A record of another type becomes null here, which detaches the current record.
            set
            {
                this.DataLayer = value as TextLineDataLayer;
            }
        }

        /// <summary>
        /// Forwards to the typed NewDataLayer, so both interfaces create the same kind of record.
        /// </summary>
        IDataLayer IWorkLayer.NewDataLayer()
        {
            return this.NewDataLayer();
        }

        #endregion


        /// <summary>
        /// True only while ConstructWorkLayer is loading from the record. Several handlers check it
        /// so they don't write back half-loaded state.
        /// </summary>
        [Browsable(false)]
        public bool IsConstructing
        {
            get
            {
                return this._IsConstructing;
            }

            // The setter is private, so only ConstructWorkLayer in this class switches the flag.
            private set
            {
                this._IsConstructing = value;
            }
        }
    }
}
