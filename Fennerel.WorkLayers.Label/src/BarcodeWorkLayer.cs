/*
 * Keeps an on-screen barcode element and its serializable barcode data layer in step in both
 * directions. Most change events of the visual copy the changed value into the data layer;
 * geometry, data-source and fixed-size updates are wrapped in HandUndoBegin/HandUndoEnd pairs so
 * they record as single undo steps. PropertyReplaced notifications from the data layer are
 * switched on by property name and written back onto the visual. BuildDataLayer pushes the whole
 * visual state into the data layer at construction and before the data layer serializes, while
 * ConstructWorkLayer applies a loaded data layer to the visual. The data-source description is
 * mirrored between six string fields on the data layer and a TargetDataSource object, which is
 * created, updated or cleared as those fields change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using Fennerel.VectorGraphics;
using Fennerel.Undo;
using Fennerel.Forms.Drawing;
using Fennerel.Visual;
using Fennerel.Visual.Elements;
using Fennerel.Barcodes;
using Fennerel.DataLayers.Lable;
using System.Windows.Forms;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// Barcode visual that also acts as a work layer, owning one BarcodeDataLayer as its persistent
    /// counterpart. The visual side holds the live state used for drawing and editing, and the data
    /// layer holds the same values in plain types (ints for enums, component colors, doubles for
    /// sizes) so they can be stored and restored.
    /// </summary>
    public class BarcodeWorkLayer : VisualBarcode, IWorkLayer<BarcodeDataLayer>, IWorkLayer
    {
        /// <summary>
        /// Backing store for DataLayer; it is replaced only through the DataLayer setter, so the
        /// DataSerializing and PropertyReplaced subscriptions always move with it.
        /// </summary>
        private BarcodeDataLayer _DataLayer;

        /// <summary>
        /// True while ConstructWorkLayer is applying a loaded data layer to the visual. Within this
        /// class only the fixed-size handler reads it, so that restoring IsFixedSize does not open
        /// an undo group.
        /// </summary>
        private bool _IsConstructing;
        /// <summary>
        /// Raised whenever the DataLayer property is given a different object, with the old and new
        /// layers typed as IDataLayer for callers that work through the non-generic interface.
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<Fennerel.DataLayers.IDataLayer>> DataLayerReplaced;
        /// <summary>
        /// Builds the data layer first and only then attaches the change handlers, so the initial
        /// copy from the visual goes straight through BuildDataLayer rather than through any
        /// handler. This handler list matches the parameterless constructor's list one for one; a
        /// handler added to one constructor and not the other leaves that property unsynchronised
        /// for objects created that way.
        /// </summary>
        public BarcodeWorkLayer(System.Drawing.PointF location, bool bCreate)
            : base(location, bCreate)
        {
            BuildDataLayer();
            this.FontColorChanged += new EventHandler(WorkText_FontColorChanged);

            this.IsSelectedChanged += new EventHandler(BarcodeWorkLayer_IsSelectedChanged)

            ;
            this.IsBackgroundChanged += new EventHandler(BarcodeWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(BarcodeWorkLayer_IsLockedChanged);
            this.OriginSizeChanged += new EventHandler(BarcodeWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(BarcodeWorkLayer_AngleChanged);
            this.BackgroundColorChanged += new EventHandler(BarcodeWorkLayer_FillColorChanged);
            this.ForegroundColorChanged += new EventHandler(BarcodeWorkLayer_ForegroundColorChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(BarcodeWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(BarcodeWorkLayer_SizeChanged);
            this.FontChanged += new EventHandler(BarcodeWorkLayer_FontChanged);
            this.DrawCodeFlagChanged += new EventHandler(BarcodeWorkLayer_DrawCodeFlagChanged);
            this.TypeChanged += new EventHandler(BarcodeWorkLayer_TypeChanged);
            // The visual's Text is the barcode content, stored in the data layer under the name
            // Code.
            this.TextChanged += new EventHandler(BarcodeWorkLayer_RawCodeChanged);
            this.CodePositionChanged += new EventHandler(BarcodeWorkLayer_CodePositionChanged);
            this.CodeAlignmentChanged += new EventHandler(BarcodeWorkLayer_CodeAlignmentChanged);
            this.ShowStartStopCharChanged += new EventHandler(BarcodeWorkLayer_ShowStartStopCharChanged);

            // Any replacement of the target data source rewrites all six data-source fields of the
            // data layer in one undo step.
            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(BarcodeWorkLayer_DataSourceChanged);
            this.FillDataValidChanged += new EventHandler(BarcodeWorkLayer_FillDataValidChanged);

            this.WordSpacingChanged += new EventHandler(BarcodeWorkLayer_WordSpacingChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(BarcodeWorkLayer_AutoAdjectFontSizeChanged);
            this.BaseStringChanged += new EventHandler(BarcodeWorkLayer_BaseStringChanged);
            this.RuleStringChanged += new EventHandler(BarcodeWorkLayer_RuleStringChanged);

            this.PrecisionChanged += new EventHandler(BarcodeWorkLayer_PrecisionChanged); 
            this.PrecisionOfAngleChanged += new EventHandler(BarcodeWorkLayer_PrecisionOfAngleChanged);
            this.CharacterTemplateChanged+=new EventHandler(BarcodeWorkLayer_CharacterTemplateChanged);
            this.BarWidthChanged+=new EventHandler(BarcodeWorkLayer_BarWidthChanged);

            this.IsFixedSizeChanged += new EventHandler(BarcodeWorkLayer_FixedSizeChanged);
        }

        /// <summary>
        /// Records the fixed-size flag and the current fixed size as one undoable step. The size is
        /// read from InlineBarcode rather than from this visual, so when there is no inline barcode
        /// only the flag is stored and the data layer keeps its previous FixedSize.
        /// </summary>
        void BarcodeWorkLayer_FixedSizeChanged(object sender, EventArgs e)
        {
            // Skipped while ConstructWorkLayer runs, because the value being set then has just
            // come from the data layer and writing it back would only add a spurious undo entry.
            if (IsConstructing)
                return;
            
            if(this.DataLayer!=null)
            {
                this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.BarcodeWorkLayer_SetFixedSize, Fennerel.Undo.UndoMode.Normal));
                this.DataLayer.IsFixedSize = this.IsFixedSize;
                if(this.InlineBarcode!=null)
                {
                    this.DataLayer.FixedSize=new Fennerel.DataLayers.Size(this.InlineBarcode.FixedSize.Width,this.InlineBarcode.FixedSize.Height);
                }
                this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.BarcodeWorkLayer_SetFixedSize, Fennerel.Undo.UndoMode.Normal));
            }
        }

        /// <summary>
        /// Like the other single-value handlers below, this copies the value without an undo group
        /// and does nothing while no data layer is attached.
        /// </summary>
        void BarcodeWorkLayer_CharacterTemplateChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.CharacterTemplate=this.CharacterTemplate;
            }
        }    

        void BarcodeWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.PrecisionOfAngle=this.PrecisionOfAngle;
            }
        }
        void BarcodeWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.Precision=this.Precision;
            }
        }
        void  BarcodeWorkLayer_AutoAdjectFontSizeChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.AutoAdjectFontSize=this.AutoAdjectFontSize;
            }
        }

        void BarcodeWorkLayer_WordSpacingChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.WordSpacing=this.WordSpacing;
            }
        }                      

        /// <summary>
        /// Converts the drawing font into the data layer's font by family name, size and style; the
        /// FontStyle flags are stored as their integer value, so Bold plus Italic is stored as 3.
        /// </summary>
        void BarcodeWorkLayer_FontChanged(object sender,EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.Font=new  Fennerel.DataLayers.Font(this.Font.Name,this.Font.Size,(int )this.Font.Style );
            }
        }
   
        void BarcodeWorkLayer_FillDataValidChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.FillDataValid=this.FillDataValid;
            }
        }

        /// <summary>
        /// Moves this object's handler from the old TargetDataSource to the new one, so that
        /// replacing the inner DataSource of the current target also resynchronises the data layer,
        /// not just replacing the target itself. The subscription is moved before the base call
        /// runs.
        /// </summary>
        protected override void OnDataSourceChanged(ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource> e)
        {
            if((e.OldObject)!=null)
            {
                e.OldObject.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.DataSource>>(NewObject_DataSourceChanged);
            }
            if((e.NewObject)!=null)
            {
                e.NewObject.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.DataSource>>(NewObject_DataSourceChanged);
            }
            base.OnDataSourceChanged(e);
        }

        /// <summary>
        /// Fires when the current target swaps its inner DataSource; the data layer is refreshed
        /// from the target's fields in the same way as for a full target replacement.
        /// </summary>
        void NewObject_DataSourceChanged(object sender, ObjectReplaceEventArgs<Fennerel.Data.DataSource> e)
        {
            this.UpdateDataLayerDataSource();
        }

        void BarcodeWorkLayer_DataSourceChanged(object sender, EventArgs e)
        {
            this.UpdateDataLayerDataSource();
        }             

        /// <summary>
        /// Detaches from the current TargetDataSource so that target no longer holds a reference
        /// back to this object after disposal.
        /// </summary>
        public override void Dispose()
        {
            if(this.TargetDataSource!=null)
            {
                this.TargetDataSource.DataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.DataSource>>(NewObject_DataSourceChanged);
            }
            base.Dispose();
        }

        /// <summary>
        /// Copies the six data-source strings from TargetDataSource into the data layer as a single
        /// undo step. With no target, all six are set to empty strings, which the DataSourceName
        /// branch of NewObject_PropertyReplaced treats as "no data source". Returns without effect
        /// when no data layer is attached.
        /// </summary>
        private void UpdateDataLayerDataSource()
        {
            if(this.DataLayer==null)
                return;

            if(this.TargetDataSource!=null)
            {
                this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Fennerel.Undo.UndoMode.Normal));
                this.DataLayer.DataSourceName=this.TargetDataSource.Name;
                this.DataLayer.BindingName=this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString=this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType=this.TargetDataSource.TypeName;
                this.DataLayer.TableName=this.TargetDataSource.TableName;
                this.DataLayer.SQLCode= this.TargetDataSource.SQLCode;
                this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Fennerel.Undo.UndoMode.Normal));
            }
            else
            {
                this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Fennerel.Undo.UndoMode.Normal));
                this.DataLayer.DataSourceName=string.Empty;
                this.DataLayer.BindingName=string.Empty;
                this.DataLayer.ConnectionString=string.Empty;
                this.DataLayer.DataSourceType= string.Empty;
                this.DataLayer.TableName=string.Empty;
                this.DataLayer.SQLCode=string.Empty;  
                this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.DataElement_SetDataSource, Fennerel.Undo.UndoMode.Normal));
            }
        }  

        /// <summary>
        /// Splits the visual's background color into alpha, red, green and blue bytes for the data
        /// layer; for example a half-transparent red is stored as 128, 255, 0, 0.
        /// </summary>
        void BarcodeWorkLayer_FillColorChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.BackgroundColor=new Fennerel.DataLayers.Color(this.BackgroundColor.A, this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
            }
        }

     

        /// <summary>
        /// OriginSize is rebuilt from width and height into the data layer's own size type.
        /// </summary>
        void BarcodeWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.OriginSize=new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            }
        }       

        void BarcodeWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.IsLocked=this.IsLocked;
            }
        }   

        /// <summary>
        /// Font color is stored as ARGB components in the same way as the fill and foreground
        /// colors.
        /// </summary>
        void WorkText_FontColorChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.FontColor=new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B);
            }
        }

        /// <summary>
        /// Closes the undo group that OnOperateStart opened for the same interactive command. The
        /// base handler runs first, so whatever it changes at the end of the operation is still
        /// recorded in the group before it is closed.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);

            if(this.DataLayer!=null)
            {
                // The command names and resource labels here mirror OnOperateStart case for case;
                // any command added to one switch has to be added to the other, or HandUndoBegin
                // and HandUndoEnd calls will not pair up. Unlisted commands open and close
                // nothing.
                switch(e.OperateInfo.Command)                                                                                                                                    {
                    case "Move":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// After the base has handled the end of an operation, copies the visual's contain
        /// rectangle (origin and two side vectors) into the data layer so its stored geometry
        /// matches what was drawn.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);
            if(this.DataLayer!=null)
            {
                // Origin, Side0 and Side1 together describe the possibly rotated or sheared
                // rectangle, so all three are copied rather than only the one that moved.
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
            }
        }
    
        /// <summary>
        /// Opens an undo group before the base handler runs, so any data-layer changes made while
        /// an interactive move, rotate, shear, zoom, mirror, control or rotate-origin operation is
        /// under way fall inside that group. OnlyUndo mode is passed for all seven commands.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if(this.DataLayer!=null)
            {
                switch(e.OperateInfo.Command)                                                                                                                                    {
                    case "Move":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Move, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    case "Control":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Control, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    case "Mirror":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Mirror, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    case "MoveRotateOrigin":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    case "Rotate":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Rotate, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    case "Shear":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Shear, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    case "Zoom":
                        this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.ActiveVisual_Zoom, Fennerel.Undo.UndoMode.OnlyUndo));
                        break;
                    default:
                        break;
                }
            }
            base.OnOperateStart(e);
        }    

        /// <summary>
        /// Parameterless constructor with the same order as the located one: the data layer is
        /// created and filled first, then the same handler list is attached.
        /// </summary>
        public BarcodeWorkLayer()
        {
            BuildDataLayer();
            this.FontColorChanged += new EventHandler(WorkText_FontColorChanged);

            this.IsSelectedChanged += new EventHandler(BarcodeWorkLayer_IsSelectedChanged)

            ;
            this.IsBackgroundChanged += new EventHandler(BarcodeWorkLayer_IsBackgroundChanged);
            this.IsLockedChanged += new EventHandler(BarcodeWorkLayer_IsLockedChanged);
            this.OriginSizeChanged += new EventHandler(BarcodeWorkLayer_OriginSizeChanged);
            this.AngleChanged += new EventHandler(BarcodeWorkLayer_AngleChanged);
            this.BackgroundColorChanged += new EventHandler(BarcodeWorkLayer_FillColorChanged);
            this.ForegroundColorChanged += new EventHandler(BarcodeWorkLayer_ForegroundColorChanged);
            this.LocationChanged += new EventHandler<LocationEventArgs>(BarcodeWorkLayer_LocationChanged);
            this.SizeChanged += new EventHandler(BarcodeWorkLayer_SizeChanged);
            this.FontChanged += new EventHandler(BarcodeWorkLayer_FontChanged);
            this.DrawCodeFlagChanged += new EventHandler(BarcodeWorkLayer_DrawCodeFlagChanged);
            this.TypeChanged += new EventHandler(BarcodeWorkLayer_TypeChanged);
            this.TextChanged += new EventHandler(BarcodeWorkLayer_RawCodeChanged);
            this.CodePositionChanged += new EventHandler(BarcodeWorkLayer_CodePositionChanged);
            this.CodeAlignmentChanged += new EventHandler(BarcodeWorkLayer_CodeAlignmentChanged);
            this.ShowStartStopCharChanged += new EventHandler(BarcodeWorkLayer_ShowStartStopCharChanged);

            
            this.DataSourceChanged += new EventHandler<ObjectReplaceEventArgs<Fennerel.Data.TargetDataSource>>(BarcodeWorkLayer_DataSourceChanged);
            
            this.FillDataValidChanged += new EventHandler(BarcodeWorkLayer_FillDataValidChanged);

            this.WordSpacingChanged += new EventHandler(BarcodeWorkLayer_WordSpacingChanged);
            this.AutoAdjectFontSizeChanged += new EventHandler(BarcodeWorkLayer_AutoAdjectFontSizeChanged);
            this.BaseStringChanged += new EventHandler(BarcodeWorkLayer_BaseStringChanged);
            this.RuleStringChanged += new EventHandler(BarcodeWorkLayer_RuleStringChanged);

            this.PrecisionChanged += new EventHandler(BarcodeWorkLayer_PrecisionChanged); 
            this.PrecisionOfAngleChanged += new EventHandler(BarcodeWorkLayer_PrecisionOfAngleChanged);

            this.CharacterTemplateChanged+=new EventHandler(BarcodeWorkLayer_CharacterTemplateChanged);
            this.BarWidthChanged+=new EventHandler(BarcodeWorkLayer_BarWidthChanged);

            this.IsFixedSizeChanged += new EventHandler(BarcodeWorkLayer_FixedSizeChanged);
        }
               #region /************************序列化、序列化数据处理************************/

        #region 事件处理

        /// <summary>
        /// Before the data layer serializes, rebuilds every field from the visual so the stored
        /// data reflects the current element even if some change had not yet been copied.
        /// </summary>
        private void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            this.BuildDataLayer();
        }

        #endregion
        #endregion
        /// <summary>
        /// BarWidth is kept as float on the visual and widened to double on the data layer.
        /// </summary>
        void BarcodeWorkLayer_BarWidthChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.BarWidth=this.BarWidth;
            }
        }

        /// <summary>
        /// Alignment is stored as its integer enum value; NewObject_PropertyReplaced and
        /// ConstructWorkLayer cast it back, so the enum numbering must stay stable for stored data
        /// to round-trip.
        /// </summary>
        void BarcodeWorkLayer_CodeAlignmentChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.CodeAlignment=(int )this.CodeAlignment;
            }
        }

        void BarcodeWorkLayer_ShowStartStopCharChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.ShowStartStopChar=this.ShowStartStopChar;
            }
        }

        /// <summary>
        /// CodePosition is stored as an integer in the same way as the alignment.
        /// </summary>
        void BarcodeWorkLayer_CodePositionChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.CodePosition=(int )this.CodePosition;
            }
        }
        void BarcodeWorkLayer_RuleStringChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.RuleString=this.RuleString;
            }
        }        

        void BarcodeWorkLayer_BaseStringChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.BaseString=this.BaseString;
            }
        }        
       
        void BarcodeWorkLayer_RawCodeChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.Code=this.Text;
            }
        }

        /// <summary>
        /// Barcode type is stored as the integer value of BarcodeType and cast back on load.
        /// </summary>
        void BarcodeWorkLayer_TypeChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.Type=(int )this.Type;
            }
        }

        void BarcodeWorkLayer_DrawCodeFlagChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.DrawCodeFlag= this.DrawCodeFlag;
            }
        }

        void BarcodeWorkLayer_ForegroundColorChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.ForegroundColor=new Fennerel.DataLayers.Color(this.ForegroundColor.A,this.ForegroundColor.R, this.ForegroundColor.G, this.ForegroundColor.B);
            }
        }        

        /// <summary>
        /// A size change can alter the origin and both side vectors, so all three are written
        /// together inside one undo step labelled as a size change.
        /// </summary>
        void BarcodeWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, Fennerel.Undo.UndoMode.Normal));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetSize, Fennerel.Undo.UndoMode.Normal));
            }
        }

        /// <summary>
        /// Ignores the event arguments and rereads the whole contain rectangle, recording the new
        /// geometry as one undo step labelled as a location change.
        /// </summary>
        void BarcodeWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {

            
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, Fennerel.Undo.UndoMode.Normal));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.WorkLayer_SetLocation, Fennerel.Undo.UndoMode.Normal));
            }
        }

        /// <summary>
        /// Rotation changes the direction of both side vectors, so the full rectangle is stored
        /// again inside one undo step labelled as an angle change.
        /// </summary>
        void BarcodeWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            if (this.DataLayer != null)
            {
                this.DataLayer.HandUndoBegin(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.BarcodeWorkLayer_SetAngle, Fennerel.Undo.UndoMode.Normal));
                this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
                this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
                this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
                this.DataLayer.HandUndoEnd(new Fennerel.OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.BarcodeWorkLayer_SetAngle, Fennerel.Undo.UndoMode.Normal));
            }
        }

        void BarcodeWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.IsBackground=this.IsBackground;
            }
        }

        /// <summary>
        /// Selection state is mirrored into the data layer without an undo group.
        /// </summary>
        void BarcodeWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if(this.DataLayer!=null)
            {
                this.DataLayer.IsSelected=this.IsSelected;
            }
        }

        #region IWorkLayer<BarcodeDataLayer> 成员
        /// <summary>
        /// The data layer paired with this visual. Assigning a different object moves the
        /// DataSerializing and PropertyReplaced subscriptions from the old layer to the new one and
        /// raises DataLayerReplaced; assigning the same object does nothing. Hidden from the
        /// property grid.
        /// </summary>
        [Browsable(false)]
        public BarcodeDataLayer DataLayer
        {
            get
            {
                return this._DataLayer;
            }
            set
            {
                if (value != this._DataLayer)
                {
                    // The event arguments are built before the field changes so they still hold
                    // the outgoing layer as OldObject.
                    ObjectReplaceEventArgs<BarcodeDataLayer> e = new ObjectReplaceEventArgs<BarcodeDataLayer>(this._DataLayer, value);

                    if (this._DataLayer != null)
                    {
                        // Unhooking the old layer keeps a detached layer from triggering
                        // BuildDataLayer on this visual when it later serializes.
                        this._DataLayer.DataSerializing -= new EventHandler(this.DataLayer_DataSerializing);
                    }
                    this._DataLayer = value;
                    if (this._DataLayer != null)
                    {
                        this._DataLayer.DataSerializing += new EventHandler(this.DataLayer_DataSerializing);
                    }
                    this.OnDataLayerReplaced(e);
                }
            }
        }
        /// <summary>
        /// Raises DataLayerReplaced first and only then moves the PropertyReplaced subscription, so
        /// listeners of that event run before this object starts receiving changes from the new
        /// layer.
        /// </summary>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<BarcodeDataLayer> e)
        {
            if (this.DataLayerReplaced != null)
            {
                // Re-wraps the typed arguments so subscribers see the layers through the
                // IDataLayer interface.
                this.DataLayerReplaced(this, new ObjectReplaceEventArgs<Fennerel.DataLayers.IDataLayer>(e.OldObject, e.NewObject));
            }

            if ((e.OldObject) != null)
            {
                e.OldObject.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
            }
            if ((e.NewObject) != null)
            {

                e.NewObject.PropertyReplaced += new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
            }
        }

        /// <summary>
        /// Applies a single changed data-layer property back onto the visual, choosing the target
        /// by the property name in the event. Enum values come back from integers by cast, colors
        /// are rebuilt with Color.FromArgb, and geometry is written straight into ContainRectangle.
        /// Names not listed fall through to the default branch and change nothing.
        /// </summary>
        void NewObject_PropertyReplaced(object sender, PropertyReplaceEventArgs e)
        {
            // Uses the backing field so that a notification arriving after the layer has been
            // detached is ignored.
            if (this._DataLayer == null)
                return ;
                switch (e.PropertyName)
                {
                    case "Type":                        
                        // Assigning through this class's Type property, not the base one, so an
                        // empty RuleString is filled with the default rule for the new type.
                        this.Type=(BarcodeType)this.DataLayer.Type;
                        break;
                    case "BarWidth":                        
                        this.BarWidth=(float)this.DataLayer.BarWidth;
                        break;
                    case "CharacterTemplate":                        
                        this.CharacterTemplate=this.DataLayer.CharacterTemplate;
                        break;
                    case "CodeAlignment":                        
                        this.CodeAlignment=(Fennerel.Barcodes.Alignment)this.DataLayer.CodeAlignment;
                        break;
                    case "Precision":                        
                        this.Precision=this.DataLayer.Precision;
                        break;
                    case "PrecisionOfAngle":                        
                        this.PrecisionOfAngle=this.DataLayer.PrecisionOfAngle;
                        break;
                    // The data-source cases from TableName to SQLCode only update an existing
                    // target and request a full redraw; with no target they change nothing,
                    // because a new target is created only from the DataSourceName case.
                    case "TableName":
                        if(this.TargetDataSource!=null)
                        {
                            this.TargetDataSource.TableName=this.DataLayer.TableName;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    case "ConnectionString":
                        if(this.TargetDataSource!=null)
                        {
                            this.TargetDataSource.ConnectionString=this.DataLayer.ConnectionString;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    case "DataSourceType":
                        if(this.TargetDataSource!=null)
                        {
                            this.TargetDataSource.TypeName=this.DataLayer.DataSourceType;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    case "DataSourceName":
                        // When the data layer's name has been cleared while the target still has a
                        // name, the target is dropped. For example, a target named Orders with
                        // DataSourceName set to empty ends with TargetDataSource null and nothing
                        // else in this case runs.
                        if (this.TargetDataSource != null && string.IsNullOrEmpty(this.DataLayer.DataSourceName) && !string.IsNullOrEmpty(this.TargetDataSource.Name))
                            this.TargetDataSource = null;
                        // A surviving target is renamed in place and redrawn.
                        if(this.TargetDataSource!=null)
                        {
                            this.TargetDataSource.Name=this.DataLayer.DataSourceName;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));

                        }
                        else
                        {
                            // With no target and a non-empty name, a new TargetDataSource is built
                            // from all six data-layer fields, so the other five should already be
                            // set on the data layer before the name arrives.
                            if(!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                            {
                                Fennerel.Data.TargetDataSource tds=new Fennerel.Data.TargetDataSource();
                                tds.BindingName=this.DataLayer.BindingName;
                                tds.TableName=this.DataLayer.TableName;
                                tds.ConnectionString=this.DataLayer.ConnectionString;
                                tds.TypeName=this.DataLayer.DataSourceType;
                                tds.SQLCode=this.DataLayer.SQLCode;
                                tds.Name=this.DataLayer.DataSourceName;
                                this.TargetDataSource=tds;
                            }
                        }
                        break;
                    case "BindingName":
                        if(this.TargetDataSource!=null)
                        {
                            this.TargetDataSource.BindingName=this.DataLayer.BindingName;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }

                        break;
                    case "SQLCode":
                        if(this.TargetDataSource!=null)
                        {
                            this.TargetDataSource.SQLCode=this.DataLayer.SQLCode;
                            this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        }
                        break;
                    case "FillDataValid":                        
                        this.FillDataValid = this.DataLayer.FillDataValid;
                        break;
                    case "BackgroundColor":
                        this.BackgroundColor = Color.FromArgb(this.DataLayer.BackgroundColor.A, this.DataLayer.BackgroundColor.R, this.DataLayer.BackgroundColor.G, this.DataLayer.BackgroundColor.B);
                        break;
                    case "ForegroundColor":
                        this.ForegroundColor = Color.FromArgb(this.DataLayer.ForegroundColor.A, this.DataLayer.ForegroundColor.R, this.DataLayer.ForegroundColor.G, this.DataLayer.ForegroundColor.B);
                        break;
                    case "FontColor":
                        this.FontColor = Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                        break;
                    case "Code":
                        this.Text = this.DataLayer.Code;
                        break;
                    // Geometry components are written straight into ContainRectangle rather than
                    // through a property setter, so each case asks for a redraw of the update
                    // region explicitly.
                    case "AnchorPoint":
                        this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                        this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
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
                    // Selection is copied back and the element redrawn so the selection appearance
                    // follows the stored state.
                    case "IsSelected":
                        this.IsSelected = this.DataLayer.IsSelected;
                        this.OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                        break;
                    case "IsBackground":
                        this.IsBackground = this.DataLayer.IsBackground;
                        break;
                    case "IsLocked":
                        this.IsLocked = this.DataLayer.IsLocked;
                        break;
                    case "OriginSize":
                        // OriginSize is converted from the data layer's size type into a
                        // LengthSize for the visual.
                        this.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                        break;
                    // ZoomFactor changes are listed but deliberately left without effect on the
                    // visual.
                    case "ZoomFactor":
                        break;
                    case "Font":
                        // Font style comes back from its stored integer by casting to FontStyle,
                        // reversing the conversion in the font handler.
                        this.Font = new Font(this.DataLayer.Font.FamilyName, (float)this.DataLayer.Font.Size, (FontStyle)this.DataLayer.Font.Style);
                        break;
                    case "WordSpacing":
                        this.WordSpacing = (float)this.DataLayer.WordSpacing;
                        break;
                    case "AutoAdjectFontSize":
                        this.AutoAdjectFontSize = this.DataLayer.AutoAdjectFontSize;
                        break;
                    case "RuleString":
                        this.RuleString =this.DataLayer.RuleString;
                        break;
                    case "BaseString":
                        this.BaseString =this.DataLayer.BaseString;
                        break;
                    case "CodePosition":
                        this.CodePosition =(Fennerel.Barcodes.BarcodeCodePosition )this.DataLayer.CodePosition;
                        break;
                    case "ShowStartStopChar":
                        this.ShowStartStopChar =this.DataLayer.ShowStartStopChar;
                        break;
                    case "IsFixedSize":
                        this.IsFixedSize=this.DataLayer.IsFixedSize;
                        break;
                    // FixedSize is applied to the inline barcode only when one exists; otherwise
                    // the stored size is not applied to the visual here.
                    case "FixedSize":
                        if(this.InlineBarcode!=null)
                        {
                            this.InlineBarcode.FixedSize =new System.Drawing.SizeF ((float )this.DataLayer.FixedSize.Width,(float )this.DataLayer.FixedSize.Height);
                        }
                        break;
                    default:

                        break;
                }

        }           

        /// <summary>
        /// Creates an empty data layer; BuildDataLayer calls it when none is attached.
        /// </summary>
        public BarcodeDataLayer NewDataLayer()
        {
            return new BarcodeDataLayer();
        }

        /// <summary>
        /// Creates a data layer if none is attached and then copies every synchronised visual
        /// property into it, from data-source fields through colors, geometry, flags, enums and
        /// font. It is called from both constructors and from the DataSerializing handler, so any
        /// new synchronised property must be added here as well as to the handlers and to
        /// ConstructWorkLayer.
        /// </summary>
        public void BuildDataLayer()
        {
            if (this.DataLayer == null)
            {
                this.DataLayer = NewDataLayer();
            }
            // If no data layer could be created, nothing is copied.
            if (this.DataLayer == null)
            {
                return;
            }
            this.DataLayer.FillDataValid = this.FillDataValid;

            // With a target, the six data-source strings are copied from it; without one they are
            // set to empty strings, the same convention UpdateDataLayerDataSource uses.
            if(this.TargetDataSource!=null)
            {
                this.DataLayer.DataSourceName=this.TargetDataSource.Name;
                this.DataLayer.BindingName=this.TargetDataSource.BindingName;
                this.DataLayer.ConnectionString=this.TargetDataSource.ConnectionString;
                this.DataLayer.DataSourceType=this.TargetDataSource.TypeName;
                this.DataLayer.TableName=this.TargetDataSource.TableName;
                this.DataLayer.SQLCode= this.TargetDataSource.SQLCode;
            }
            else
            {
                this.DataLayer.DataSourceName=string.Empty;
                this.DataLayer.BindingName=string.Empty;
                this.DataLayer.ConnectionString=string.Empty;
                this.DataLayer.DataSourceType= string.Empty;
                this.DataLayer.TableName=string.Empty;
                this.DataLayer.SQLCode=string.Empty;    
            }
            this.DataLayer.BackgroundColor = new Fennerel.DataLayers.Color(this.BackgroundColor.A, this.BackgroundColor.R, this.BackgroundColor.G, this.BackgroundColor.B);
            this.DataLayer.ForegroundColor = new Fennerel.DataLayers.Color(this.ForegroundColor.A, this.ForegroundColor.R, this.ForegroundColor.G, this.ForegroundColor.B);
            this.DataLayer.Code = this.Text;
            this.DataLayer.FontColor = new Fennerel.DataLayers.Color(this.FontColor.A, this.FontColor.R, this.FontColor.G, this.FontColor.B); 
            // Geometry is stored as the rectangle's origin point and its two side vectors, the
            // same form the move, size and angle handlers write.
            this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(this.ContainRectangle.Origin.X, this.ContainRectangle.Origin.Y);
            this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side0.X, this.ContainRectangle.Side0.Y);
            this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(this.ContainRectangle.Side1.X, this.ContainRectangle.Side1.Y);
            this.DataLayer.IsSelected = this.IsSelected;
            this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            this.DataLayer.IsLocked = this.IsLocked;
            this.DataLayer.IsBackground = this.IsBackground;
            this.DataLayer.Type = (int)this.Type;
            this.DataLayer.Code = this.Text;
            this.DataLayer.DrawCodeFlag=this.DrawCodeFlag;
            this.DataLayer.CodePosition=(int )this.CodePosition;
            this.DataLayer.CodeAlignment=(int)this.CodeAlignment;
            this.DataLayer.ShowStartStopChar=this.ShowStartStopChar;
            this.DataLayer.WordSpacing=(double )this.WordSpacing;
            // Font style flags are stored as an integer, as in the font handler.
            this.DataLayer.Font=new Fennerel.DataLayers.Font(this.Font.Name,this.Font.Size, (int )this.Font.Style);
            this.DataLayer.AutoAdjectFontSize=this.AutoAdjectFontSize;
            this.DataLayer.RuleString=this.RuleString;
            this.DataLayer.BaseString=this.BaseString;
            this.DataLayer.CharacterTemplate =this.CharacterTemplate;
            this.DataLayer.BarWidth=(double )this.BarWidth;
            this.DataLayer.IsFixedSize=this.IsFixedSize;
            // FixedSize is taken from the inline barcode when present; without one the data layer
            // keeps whatever FixedSize it had.
            if(this.InlineBarcode!=null)
            {
                this.DataLayer.FixedSize=new Fennerel.DataLayers.Size(this.InlineBarcode.FixedSize.Width,this.InlineBarcode.FixedSize.Height);
            }
        }        



        /// <summary>
        /// Applies a loaded data layer to the visual, reversing BuildDataLayer: data-source fields
        /// go into a TargetDataSource, colors and enums are converted back, geometry is written
        /// into ContainRectangle and the inline barcode is resized. IsConstructing is held true
        /// while this runs. With no data layer attached it only toggles IsConstructing. Any
        /// exception is caught and shown to the user in a message box rather than passed to the
        /// caller.
        /// </summary>
        public void ConstructWorkLayer()
        {
            try
            {
                // Set before anything is assigned so the fixed-size handler skips its undo group
                // for the values restored below.
                this.IsConstructing=true;
                if (this.DataLayer != null)
                {
                    this.FillDataValid = this.DataLayer.FillDataValid;

                    // Three specific stored DataSourceName values are replaced with fixed names
                    // before the target is built; the first two map to the same replacement.
                    if(this.DataLayer.DataSourceName=="己卖出的定贝")
                        this.DataLayer.DataSourceName ="已卖出的宝贝";
                    if(this.DataLayer.DataSourceName=="己卖出的宝贝")
                        this.DataLayer.DataSourceName ="已卖出的宝贝";

                    if (this.DataLayer.DataSourceName == "己卖出宝贝明细") 
                        this.DataLayer.DataSourceName = "已卖出宝贝明细";

                    // With no target, one is created from the six data-layer fields only when the
                    // stored name is not empty; an empty name leaves the visual without a data
                    // source.
                    if(this.TargetDataSource==null)
                    {
                        if(!string.IsNullOrEmpty(this.DataLayer.DataSourceName))
                        {
                            Fennerel.Data.TargetDataSource tds=new Fennerel.Data.TargetDataSource();
                            tds.BindingName=this.DataLayer.BindingName;
                            tds.TableName=this.DataLayer.TableName;
                            tds.ConnectionString=this.DataLayer.ConnectionString;
                            tds.TypeName=this.DataLayer.DataSourceType;
                            tds.SQLCode=this.DataLayer.SQLCode;
                            tds.Name=this.DataLayer.DataSourceName;
                            this.TargetDataSource=tds;
                        }
                    }
                    else
                    {
                            // An existing target is overwritten with all six stored fields,
                            // including the name, even when the stored name is empty.
                            this.TargetDataSource.BindingName=this.DataLayer.BindingName;
                            this.TargetDataSource.ConnectionString=this.DataLayer.ConnectionString;
                            this.TargetDataSource.TypeName=this.DataLayer.DataSourceType;
                            this.TargetDataSource.TableName=this.DataLayer.TableName;
                            this.TargetDataSource.SQLCode=this.DataLayer.SQLCode;
                            this.TargetDataSource.Name=this.DataLayer.DataSourceName;
                        
                    }
                    // The stored font is applied only when it exists, has a family name and has a
                    // positive size; for example a stored size of 0 leaves the visual's current
                    // font unchanged.
                    if(this.DataLayer.Font != null)
                    {
                        if(!string.IsNullOrEmpty(this.DataLayer.Font.FamilyName ))
                        {
                            if(this.DataLayer.Font.Size >0.0)
                            {
                                this.Font=new Font(this.DataLayer.Font.FamilyName,(float)this.DataLayer.Font.Size,(FontStyle)this.DataLayer.Font.Style);

                            }
                        }
                    }
                   
                    this.BackgroundColor = Color.FromArgb(this.DataLayer.BackgroundColor.A, this.DataLayer.BackgroundColor.R, this.DataLayer.BackgroundColor.G, this.DataLayer.BackgroundColor.B);
                    this.ForegroundColor = Color.FromArgb(this.DataLayer.ForegroundColor.A, this.DataLayer.ForegroundColor.R, this.DataLayer.ForegroundColor.G, this.DataLayer.ForegroundColor.B);                    
                    this.FontColor = Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);                    
                    // Type is set before RuleString and BaseString, so the stored rule and base
                    // strings replace any default rule the Type setter fills in.
                    this.Type = (BarcodeType)this.DataLayer.Type;
                    this.Text = this.DataLayer.Code;
                    this.DrawCodeFlag =this.DataLayer.DrawCodeFlag;
                    this.WordSpacing=(float )this.DataLayer.WordSpacing ;
                    this.AutoAdjectFontSize=this.DataLayer.AutoAdjectFontSize;
                    this.RuleString=this.DataLayer.RuleString;
                    this.BaseString=this.DataLayer.BaseString ;

                    this.CodePosition = (BarcodeCodePosition)this.DataLayer.CodePosition;
                    this.CodeAlignment =(Alignment) this.DataLayer.CodeAlignment;
                    this.CharacterTemplate =this.DataLayer.CharacterTemplate;
                    this.ShowStartStopChar =this.DataLayer.ShowStartStopChar;

                    // Origin and both side vectors are restored component by component into the
                    // existing ContainRectangle.
                    this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                    this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                    this.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
                    this.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
                    this.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
                    this.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
                    // The inline barcode's width and height are taken from Size after the
                    // rectangle has been restored, so they follow the loaded geometry.
                    if (this.InlineBarcode != null)
                    {
                        this.InlineBarcode.Height = (float)this.Size.Height;
                        this.InlineBarcode.Width = (float)this.Size.Width;
                    }
                    this.IsSelected = this.DataLayer.IsSelected;
                    this.FontColor = Color.FromArgb(this.DataLayer.FontColor.A, this.DataLayer.FontColor.R, this.DataLayer.FontColor.G, this.DataLayer.FontColor.B);
                    this.IsLocked = this.DataLayer.IsLocked;
                    this.IsBackground = this.DataLayer.IsBackground;                    
                    // OriginSize is converted from the stored size type into a LengthSize.
                    this.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    this.PrecisionOfAngle=this.DataLayer.PrecisionOfAngle;
                    this.Precision=this.DataLayer.Precision;
                    this.BarWidth =(float)this.DataLayer.BarWidth;
                    this.IsFixedSize=this.DataLayer.IsFixedSize  ;
                    // FixedSize is pushed to the inline barcode after IsFixedSize, and only when
                    // an inline barcode exists.
                    if(this.InlineBarcode!=null)
                    {
                        this.InlineBarcode.FixedSize =new System.Drawing.SizeF ((float )this.DataLayer.FixedSize.Width,(float )this.DataLayer.FixedSize.Height);
                    }
                    
                }
                // Cleared at the end of the try block, so later fixed-size changes are again
                // recorded with undo.
                this.IsConstructing=false;
            }
            catch (System.Exception ex)
            {
                // The exception's message is shown in a message box and ConstructWorkLayer then
                // returns normally.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

        }


        #endregion

        #region IWorkLayer 成员

        /// <summary>
        /// Non-generic access to the same data layer for callers that only know IWorkLayer.
        /// </summary>
        Fennerel.DataLayers.IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return this.DataLayer;
            }
            set
            {
                // The `as` cast turns a data layer of any other type into null, which detaches the
                // current layer through the typed setter.
                this.DataLayer = value as BarcodeDataLayer;
            }
        }

        /// <summary>
        /// Returns the same fresh BarcodeDataLayer as the typed NewDataLayer.
        /// </summary>
        Fennerel.DataLayers.IDataLayer IWorkLayer.NewDataLayer()
        {
            return this.NewDataLayer();
        } 

        #endregion

        /// <summary>
        /// Read-only to callers outside the class; only ConstructWorkLayer sets it. Hidden from the
        /// property grid.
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

        #region IWorkLayer 成员


        /// <summary>
        /// Hides the base Type so that choosing a barcode type also supplies a default rule string.
        /// The display name, description and category come from culture-specific resources for the
        /// property grid.
        /// </summary>
        [Fennerel.Comment.DisplayNameByCulture("BarcodeWorkLayer_Type_DisplayName", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [Fennerel.Comment.DescriptionByCulture("BarcodeWorkLayer_Type_Description", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]
        [Fennerel.Comment.CategoryByCulture("Category_Operation", ClassName = "Fennerel.WorkLayers.Label.Properties.Resources, Fennerel.WorkLayers.Label")]   
        [System.Reflection.Obfuscation(Exclude=true)]
        public new BarcodeType Type
        {
            get
            {
                return base.Type;
            }
            set
            {
                // The base type is set first, so base behaviour runs before the rule string is
                // touched.
                base.Type=value;
                // Defaults are applied only when no rule string is set; a type change with an
                // existing rule leaves both RuleString and BaseString unchanged.
                if(string.IsNullOrEmpty(this.RuleString))
                {
                        // BaseString is cleared whenever a default rule is chosen, including for
                        // types that fall into the default branch.
                        this.BaseString="";
                        // For example, switching to Code39 with an empty RuleString sets
                        // RuleString to "C7N5+1" and BaseString to "".
                        switch(value)
                        {
                        case BarcodeType.Codabar:
                            this.RuleString="C6N5+1";
                            break;
                        case BarcodeType.Code11:
                            this.RuleString="C7N5+1";
                            break;
                        case BarcodeType.Code128A:
                            this.RuleString="N14+1";
                            break;
                        case BarcodeType.Code128B:
                        // Code128B and Code128C share one default rule string.
                        case (BarcodeType.Code128C):
                            this.RuleString="N14+1";
                            break;
                        case BarcodeType.Code128:
                            this.RuleString="N11+1";
                            break;
                        case BarcodeType.Code39Extended:
                            this.RuleString="C7N5+1";
                            break;
                        case BarcodeType.Code39:
                            this.RuleString="C7N5+1";
                            break;
                        case (BarcodeType.ITF14):
                            this.RuleString="N14+1";
                            break;
                        case BarcodeType.MSI:
                            this.RuleString="C1N6+1";
                            break;
                        case BarcodeType.PostNet:
                            this.RuleString="A11+1";
                            break;
                        // Types not listed get an empty rule, so RuleString stays empty and the
                        // next type change will try the defaults again.
                        default :
                                this.RuleString="";
                                break;
                        }
                

                }
            }
        }

            #endregion
    }
}
