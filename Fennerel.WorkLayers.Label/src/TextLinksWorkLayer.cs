/*
 * Keeps a visual text-links table, made of cells plus top, bottom and vertical side lines, in step
 * with a TextLinksDataLayer in both directions. Visual-side collection and property events copy
 * each change into the data layer. Data-side collection and PropertyReplaced events copy changes
 * back; OnDataLayerReplaced attaches them whenever DataLayer is set. Echo loops are stopped by
 * guards: line handlers act only when their target list is shorter (add, insert) or longer
 * (remove) than the source, and cell handlers only when the target lacks, or still holds, the
 * cell's data layer. BuildDataLayer pushes a full copy to the data layer, and ConstructWorkLayer
 * pulls one back. Undo steps are opened and closed around cell changes, geometry changes and
 * interactive operations.
 */
using System;
using System.Collections.Generic;
using Fennerel;
using Fennerel.DataLayers.Lable;
using Fennerel.Forms.Drawing;
using Fennerel.VectorGraphics;
using Fennerel.Visual;
using Fennerel.Visual.Elements;

namespace Fennerel.WorkLayers.Label
{
    /// <summary>
    /// Marked Serializable, so the instance fields declared here are part of the serialized object
    /// state, including the data-layer reference and the construction flag.
    /// </summary>
    [Serializable]
    public class TextLinksWorkLayer : TextLinks, IWorkLayer<TextLinksDataLayer>, IWorkLayer
    {
        /// <summary>
        /// Builds the default two-cell table at the given location; b_create is only passed on to
        /// the base constructor. The body matches the parameterless constructor step for step, so a
        /// change to the default shape or to the handler list has to be made in both.
        /// </summary>
        public TextLinksWorkLayer(System.Drawing.PointF location, bool b_create)
            : base(location, b_create)
        {
            // The data layer is created before the default cells exist. BuildDataLayer runs again
            // once the defaults are set, so its cell and line lists match them, and again on
            // DataSerializing, and that run copies the current cells and lines in.
            BuildDataLayer();

            // Both defaults are CellWorkLayer instances, so each carries its own cell data layer
            // that BuildDataLayer can put into the table's data layer; a plain TextLinksCell would
            // be skipped there.
            Cells.Add(new CellWorkLayer(20));
            Cells.Add(new CellWorkLayer(20));
            var format1 = new AlignmentFormat { Horizontal = HorizontalAlignment.Center, Vertical = VerticalAlignment.Center };
            var format2 = new AlignmentFormat() { Horizontal = HorizontalAlignment.Left, Vertical = VerticalAlignment.Center };
            // Default widths: cell 0 is 13 wide with text centred both ways, and cell 1 is 30 wide
            // with text left-aligned and vertically centred.
            Cells[0].Width = 13;
            Cells[0].Format = format1;
            Cells[1].Width = 30;
            Cells[1].Format = format2;
            // Empties the seven side-line slots the two-cell table has at this point: two top, two
            // bottom and three vertical. These writes reach the data layer only through the
            // BuildDataLayer call below, because the IndexedReplaced handlers are not attached
            // yet.
            TopLines[0] = null;
            TopLines[1] = null;
            BottomLines[0] = null;
            BottomLines[1] = null;
            VerticalLines[0] = null;
            VerticalLines[1] = null;
            VerticalLines[2] = null;
            BuildDataLayer();

            // Handlers are attached only after the defaults are set, so building the default shape
            // opens no undo steps; the call above copies the defaults to the data layer.
            IsSelectedChanged += new EventHandler(TextLinksWorkLayer_IsSelectedChanged);
            // Each cell change is watched twice. The -ing events open an undo step and the -ed
            // events copy the change into the data layer and close that step, so an add, insert or
            // remove that passes the Contains tests is bracketed by a matching HandUndoBegin and
            // HandUndoEnd.
            Cells.Added += new EventHandler<AddObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell>>(Cells_Added);
            Cells.Inserted += new EventHandler<InsertObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell>>(Cells_Inserted);
            Cells.Removed += new EventHandler<InsertObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell>>(Cells_Removed);
            Cells.Adding += new EventHandler<AddObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell>>(Cells_Adding);
            Cells.Inserting += new EventHandler<InsertObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell>>(Cells_Inserting);
            Cells.Removing += new EventHandler<InsertObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell>>(Cells_Removing);

            // Side lines have only the -ed events hooked, so line changes are copied to the data
            // layer without an undo bracket of their own.
            TopLines.Added += new EventHandler<AddObjectEventArgs<SideLine>>(TopLines_Added);
            TopLines.Inserted += new EventHandler<InsertObjectEventArgs<SideLine>>(TopLines_Inserted);
            TopLines.Removed += new EventHandler<InsertObjectEventArgs<SideLine>>(TopLines_Removed);

            BottomLines.Added += new EventHandler<AddObjectEventArgs<SideLine>>(BottomLines_Added);
            BottomLines.Inserted += new EventHandler<InsertObjectEventArgs<SideLine>>(BottomLines_Inserted);
            BottomLines.Removed += new EventHandler<InsertObjectEventArgs<SideLine>>(BottomLines_Removed);

            VerticalLines.Added += new EventHandler<AddObjectEventArgs<SideLine>>(VerticalLines_Added);
            VerticalLines.Inserted += new EventHandler<InsertObjectEventArgs<SideLine>>(VerticalLines_Inserted);
            VerticalLines.Removed += new EventHandler<InsertObjectEventArgs<SideLine>>(VerticalLines_Removed);

            // Slot replacements are hooked separately from add, insert and remove, and each has
            // its own handler to reach the data layer.
            TopLines.IndexedReplaced += new EventHandler<IndexeEventArgs<SideLine>>(TopLines_IndexedReplaced);
            BottomLines.IndexedReplaced += new EventHandler<IndexeEventArgs<SideLine>>(BottomLines_IndexedReplaced);
            VerticalLines.IndexedReplaced += new EventHandler<IndexeEventArgs<SideLine>>(VerticalLines_IndexedReplaced);

            // Scalar and geometry properties are mirrored into the data layer by these handlers.
            // Only the angle, location and size handlers also open and close an undo step.
            IsBackgroundChanged += new EventHandler(TextLinksWorkLayer_IsBackgroundChanged);
            IsLockedChanged += new EventHandler(TextLinksWorkLayer_IsLockedChanged);
            OriginSizeChanged += new EventHandler(TextLinksWorkLayer_OriginSizeChanged);
            AngleChanged += new EventHandler(TextLinksWorkLayer_AngleChanged);
            FrameIsBackgroundChanged += new EventHandler(TextLinksWorkLayer_FrameIsBackgroundChanged);
            LocationChanged += new EventHandler<LocationEventArgs>(TextLinksWorkLayer_LocationChanged);
            SizeChanged += new EventHandler(TextLinksWorkLayer_SizeChanged);
            PrecisionChanged += new EventHandler(TextLinksWorkLayer_PrecisionChanged);
            PrecisionOfAngleChanged += new EventHandler(TextLinksWorkLayer_PrecisionOfAngleChanged);
        }
        /// <summary>
        /// Runs a full BuildDataLayer just before the data layer is serialized. Whatever the visual
        /// table holds at that moment is what gets written, including state that no event handler
        /// copied, such as cells that are not CellWorkLayer being dropped. The DataLayer setter
        /// hooks and unhooks this handler.
        /// </summary>
        void DataLayer_DataSerializing(object sender, EventArgs e)
        {
            BuildDataLayer();
        }
        /// <summary>
        /// Copies the angle precision to the data layer and does nothing while no data layer is
        /// attached. Unlike the geometry handlers, it opens no undo step.
        /// </summary>
        void TextLinksWorkLayer_PrecisionOfAngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.PrecisionOfAngle = PrecisionOfAngle;
            }
        }

        /// <summary>
        /// Same pattern for the length precision: a plain copy with no undo bracket.
        /// </summary>
        void TextLinksWorkLayer_PrecisionChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.Precision = Precision;
            }
        }
        /// <summary>
        /// A rotation changes the whole containing rectangle, so the origin, Side0 and Side1 are
        /// all copied. The three assignments sit between HandUndoBegin and HandUndoEnd with the
        /// same resource label and CloseGroup mode, so the data layer receives them as one
        /// bracketed change.
        /// </summary>
        void TextLinksWorkLayer_AngleChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.TextLinksWorkLayer_SetAngle, Undo.UndoMode.CloseGroup));
                DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Fennerel.WorkLayers.Label.Properties.Resources.TextLinksWorkLayer_SetAngle, Undo.UndoMode.CloseGroup));
            }
        }
        /// <summary>
        /// Mirrors the lock flag with no undo bracket; NewObject_PropertyReplaced carries it the
        /// other way.
        /// </summary>
        void TextLinksWorkLayer_IsLockedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsLocked = IsLocked;
            }
        }

        /// <summary>
        /// Copies a replaced vertical-line slot to the same index of the data layer. A null new
        /// value still writes a fresh default Line, so the data list keeps one entry per visual
        /// slot even where there is no line. The ARGB channels and the LineType enum are stored as
        /// ints.
        /// </summary>
        void VerticalLines_IndexedReplaced(object sender, IndexeEventArgs<SideLine> e)
        {
            var newLine = e.NewValue;
            if (DataLayer != null)
            {
                Fennerel.DataLayers.Line line = new Fennerel.DataLayers.Line();
                if (newLine != null)
                {
                    line.Color = new Fennerel.DataLayers.Color((int)newLine.Color.A, (int)newLine.Color.R, (int)newLine.Color.G, (int)newLine.Color.B);
                    line.Width = newLine.Width;
                    line.Type = (int)newLine.LineType;
                }
                DataLayer.VerticalLines[e.Index] = line;
            }
        }

        /// <summary>
        /// Same conversion for a replaced bottom-line slot, written to the same index of
        /// DataLayer.BottomLines.
        /// </summary>
        void BottomLines_IndexedReplaced(object sender, IndexeEventArgs<SideLine> e)
        {
            var newLine = e.NewValue;
            if (DataLayer != null)
            {
                Fennerel.DataLayers.Line line = new Fennerel.DataLayers.Line();
                if (newLine != null)
                {
                    line.Color = new Fennerel.DataLayers.Color((int)newLine.Color.A, (int)newLine.Color.R, (int)newLine.Color.G, (int)newLine.Color.B);
                    line.Width = newLine.Width;
                    line.Type = (int)newLine.LineType;
                }
                DataLayer.BottomLines[e.Index] = line;
            }
        }

        /// <summary>
        /// Same conversion for a replaced top-line slot, written to the same index of
        /// DataLayer.TopLines.
        /// </summary>
        void TopLines_IndexedReplaced(object sender, IndexeEventArgs<SideLine> e)
        {
            var newLine = e.NewValue;
            if (DataLayer != null)
            {
                Fennerel.DataLayers.Line line = new Fennerel.DataLayers.Line();
                if (newLine != null)
                {
                    line.Color = new Fennerel.DataLayers.Color((int)newLine.Color.A, (int)newLine.Color.R, (int)newLine.Color.G, (int)newLine.Color.B);
                    line.Width = newLine.Width;
                    line.Type = (int)newLine.LineType;
                }
                DataLayer.TopLines[e.Index] = line;
            }
        }
        /// <summary>
        /// While the table is still being drawn out (IsCreating), the number of cells follows the
        /// dragged width before the base zoom runs. Afterwards each cell width is scaled by the
        /// same factor s1, so the cells stretch with the table.
        /// </summary>
        protected override void Zoom(Dot2D dot_q, double s0, Vector2D vector0, double s1, Vector2D vector1)
        {
            if (IsCreating)
            {
                // The target count is floor(Width / InitCellWidth) + 1, and count holds how many
                // cells are missing. Example: a Width 3.5 times InitCellWidth with 2 cells gives 3
                // - 2 + 1 = 2 cells to add, 4 in all. A Width below InitCellWidth with 4 cells
                // gives 0 - 4 + 1 = -3, so three are removed and 1 is left.
                var count = (int)(Width / TextLinks.InitCellWidth) - Cells.Count + 1;
                for (; count >= 1; count--)
                {
                    // A new TextLinksCell is never a CellWorkLayer, so Cells_Adding sets e.Object
                    // to a new CellWorkLayer of width 20 in its place.
                    Cells.Add(new TextLinksCell(20));
                }
                // When the first loop ran it leaves count at 0, so this loop runs only when count
                // started negative. It removes surplus cells from the end.
                for (; count <= -1; count++)
                {
                    Cells.RemoveAt(Cells.Count - 1);
                }
            }
                
            // The base zoom runs after the cell count is adjusted, so it works on the final set of
            // cells.
            base.Zoom(dot_q, s0, vector0, s1, vector1);
            // With a non-null vector1, each cell width is multiplied by s1 and made positive.
            // Example: a 30-wide cell with s1 = -1.5 becomes 45, so a negative scale still leaves
            // positive widths.
            if (vector1 != null)
            {
                foreach (var item in Cells)
                {
                    item.Width = (float)System.Math.Abs(item.Width * s1);
                }
            }
        }

        /// <summary>
        /// Closes the undo step that OnOperateStart opened for the same command. The base call
        /// comes first, so whatever it does to finish the operation happens before HandUndoEnd.
        /// </summary>
        protected override void OnOperateEnd(OperateEventArgs e)
        {
            base.OnOperateEnd(e);
            if (DataLayer != null)
            {
                // The ten command names here must match the list in OnOperateStart one for one. A
                // command in only one list would leave a step open, or close one that was never
                // opened. Unlisted commands get no undo bracket at all.
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.ActiveVisual_Move, Undo.UndoMode.Normal));
                        break;
                    case "Control":
                        DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.ActiveVisual_Control, Undo.UndoMode.Normal));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.ActiveVisual_Mirror, Undo.UndoMode.Normal));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, Undo.UndoMode.Normal));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.ActiveVisual_Rotate, Undo.UndoMode.Normal));
                        break;
                    case "Shear":
                        DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.ActiveVisual_Shear, Undo.UndoMode.Normal));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.ActiveVisual_Zoom, Undo.UndoMode.Normal));
                        break;
                    case "MoveCellHeight":
                        DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.TextLinksWorkLayer_SetHeight, Undo.UndoMode.Normal));
                        break;
                    case "MoveCellWidth":
                        DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.TextLinksWorkLayer_SetCellWidth, Undo.UndoMode.Normal));
                        break;
                    // SetSideFrame uses the one-argument OperateInfo constructor, so its undo mode
                    // is whatever that constructor sets rather than the explicit Normal the other
                    // commands pass.
                    case "SetSideFrame":
                        DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.TextLinksWorkLayer_SetSideFrame));
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// After the base reports an operation as over, the final rectangle (origin and both sides)
        /// is copied into the data layer so the data geometry matches what the user sees. These
        /// writes have no undo bracket of their own.
        /// </summary>
        protected override void NotifyOperateOver(OperateInfo e)
        {
            base.NotifyOperateOver(e);
            if (DataLayer != null)
            {
                DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
            }
        }

        /// <summary>
        /// Opens a named undo step on the data layer before the base starts the operation. The
        /// label is chosen from the command name and matches the one OnOperateEnd closes with.
        /// </summary>
        protected override void OnOperateStart(OperateEventArgs e)
        {
            if (DataLayer != null)
            {
                switch (e.OperateInfo.Command)
                {
                    case "Move":
                        DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.ActiveVisual_Move, Undo.UndoMode.Normal));
                        break;
                    case "Control":
                        DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.ActiveVisual_Control, Undo.UndoMode.Normal));
                        break;
                    case "Mirror":
                        DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.ActiveVisual_Mirror, Undo.UndoMode.Normal));
                        break;
                    case "MoveRotateOrigin":
                        DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.ActiveVisual_MoveRotateOrigin, Undo.UndoMode.Normal));
                        break;
                    case "Rotate":
                        DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.ActiveVisual_Rotate, Undo.UndoMode.Normal));
                        break;
                    case "Shear":
                        DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.ActiveVisual_Shear, Undo.UndoMode.Normal));
                        break;
                    case "Zoom":
                        DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.ActiveVisual_Zoom, Undo.UndoMode.Normal));
                        break;
                    case "MoveCellHeight":
                        DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.TextLinksWorkLayer_SetHeight, Undo.UndoMode.Normal));
                        break;
                    case "MoveCellWidth":
                        DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.TextLinksWorkLayer_SetCellWidth, Undo.UndoMode.Normal));
                        break;
                    case "SetSideFrame":
                        DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.TextLinksWorkLayer_SetSideFrame));
                        break;
                    default:
                        break;
                }
            }
            // Called last, after the step is open. With no data layer attached, the operation
            // still runs but nothing is bracketed.
            base.OnOperateStart(e);
        }

        /// <summary>
        /// Same default setup as the location constructor, without a location; the two bodies must
        /// be kept alike.
        /// </summary>
        public TextLinksWorkLayer()
        {
            BuildDataLayer();

            Cells.Add(new CellWorkLayer(20));
            Cells.Add(new CellWorkLayer(20));
            var format1 = new AlignmentFormat { Horizontal = HorizontalAlignment.Center, Vertical = VerticalAlignment.Center };
            var format2 = new AlignmentFormat() { Horizontal = HorizontalAlignment.Left, Vertical = VerticalAlignment.Center };
            Cells[0].Width = 13;
            Cells[0].Format = format1;
            Cells[1].Width = 30;
            Cells[1].Format = format2;
            TopLines[0] = null;
            TopLines[1] = null;
            BottomLines[0] = null;
            BottomLines[1] = null;
            VerticalLines[0] = null;
            VerticalLines[1] = null;
            VerticalLines[2] = null;
            BuildDataLayer();

            // As in the other constructor, the handlers are attached after the defaults so that
            // the setup is not recorded; the call above copies it to the data layer.
            IsSelectedChanged += new EventHandler(TextLinksWorkLayer_IsSelectedChanged);
            Cells.Added += new EventHandler<AddObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell>>(Cells_Added);
            Cells.Inserted += new EventHandler<InsertObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell>>(Cells_Inserted);
            Cells.Removed += new EventHandler<InsertObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell>>(Cells_Removed);
            Cells.Adding += new EventHandler<AddObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell>>(Cells_Adding);
            Cells.Inserting += new EventHandler<InsertObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell>>(Cells_Inserting);
            Cells.Removing += new EventHandler<InsertObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell>>(Cells_Removing);

            TopLines.Added += new EventHandler<AddObjectEventArgs<SideLine>>(TopLines_Added);
            TopLines.Inserted += new EventHandler<InsertObjectEventArgs<SideLine>>(TopLines_Inserted);
            TopLines.Removed += new EventHandler<InsertObjectEventArgs<SideLine>>(TopLines_Removed);

            BottomLines.Added += new EventHandler<AddObjectEventArgs<SideLine>>(BottomLines_Added);
            BottomLines.Inserted += new EventHandler<InsertObjectEventArgs<SideLine>>(BottomLines_Inserted);
            BottomLines.Removed += new EventHandler<InsertObjectEventArgs<SideLine>>(BottomLines_Removed);

            VerticalLines.Added += new EventHandler<AddObjectEventArgs<SideLine>>(VerticalLines_Added);
            VerticalLines.Inserted += new EventHandler<InsertObjectEventArgs<SideLine>>(VerticalLines_Inserted);
            VerticalLines.Removed += new EventHandler<InsertObjectEventArgs<SideLine>>(VerticalLines_Removed);

            TopLines.IndexedReplaced += new EventHandler<IndexeEventArgs<SideLine>>(TopLines_IndexedReplaced);
            BottomLines.IndexedReplaced += new EventHandler<IndexeEventArgs<SideLine>>(BottomLines_IndexedReplaced);
            VerticalLines.IndexedReplaced += new EventHandler<IndexeEventArgs<SideLine>>(VerticalLines_IndexedReplaced);

            IsBackgroundChanged += new EventHandler(TextLinksWorkLayer_IsBackgroundChanged);
            IsLockedChanged += new EventHandler(TextLinksWorkLayer_IsLockedChanged);
            OriginSizeChanged += new EventHandler(TextLinksWorkLayer_OriginSizeChanged);
            AngleChanged += new EventHandler(TextLinksWorkLayer_AngleChanged);
            FrameIsBackgroundChanged += new EventHandler(TextLinksWorkLayer_FrameIsBackgroundChanged);
            LocationChanged += new EventHandler<LocationEventArgs>(TextLinksWorkLayer_LocationChanged);
            SizeChanged += new EventHandler(TextLinksWorkLayer_SizeChanged);
            PrecisionChanged += new EventHandler(TextLinksWorkLayer_PrecisionChanged);
            PrecisionOfAngleChanged += new EventHandler(TextLinksWorkLayer_PrecisionOfAngleChanged);
        }

        /// <summary>
        /// Opens the remove-cell undo step only for a CellWorkLayer whose data layer is in the
        /// table's data cell list. Cells_Removed closes the step under the same test, and the test
        /// still holds there because the data cell is removed only in that handler.
        /// </summary>
        void Cells_Removing(object sender, InsertObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell> e)
        {
            CellWorkLayer oCell = e.Object as CellWorkLayer;
            if (DataLayer != null && oCell != null && DataLayer.Cells.Contains(oCell.DataLayer))
            {
                DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.TextLinksDataLayer_RemoveCell, Undo.UndoMode.Normal));
            }
        }

        /// <summary>
        /// Runs before a cell is inserted. A cell that is null or not a CellWorkLayer is replaced
        /// through e.Object with a new CellWorkLayer of width 20, so each inserted cell has a data
        /// layer to share.
        /// </summary>
        void Cells_Inserting(object sender, InsertObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell> e)
        {
            var oCell = e.Object as CellWorkLayer;
            if (oCell == null)
            {
                oCell = new CellWorkLayer(20);
                e.Object = oCell;
            }
            // The step is opened only for a cell whose data layer is not yet in the data cell
            // list, and Cells_Inserted closes it on the same condition. A cell whose data layer is
            // already listed opens no step, for example one built in the CellDataLayer handlers.
            if (DataLayer != null && oCell != null && !DataLayer.Cells.Contains(oCell.DataLayer))
            {
                DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.TextLinksDataLayer_IntertCell, Undo.UndoMode.Normal));
            }
        }

        /// <summary>
        /// A size change copies the whole rectangle to the data layer inside one CloseGroup bracket
        /// labelled WorkLayer_SetSize.
        /// </summary>
        private void TextLinksWorkLayer_SizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.WorkLayer_SetSize, Undo.UndoMode.CloseGroup));
                DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.WorkLayer_SetSize, Undo.UndoMode.CloseGroup));
            }
        }

        /// <summary>
        /// Same bracket for a location change, labelled WorkLayer_SetLocation. e is not read,
        /// because the final rectangle is taken from ContainRectangle.
        /// </summary>
        private void TextLinksWorkLayer_LocationChanged(object sender, LocationEventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.WorkLayer_SetLocation, Undo.UndoMode.CloseGroup));
                DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.WorkLayer_SetLocation, Undo.UndoMode.CloseGroup));
            }
        }

        /// <summary>
        /// Mirrors the frame background flag with no undo bracket.
        /// </summary>
        void TextLinksWorkLayer_FrameIsBackgroundChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.FrameIsBackground = FrameIsBackground;
            }
        }

        /// <summary>
        /// Converts OriginSize into a data-layer Size with the same width and height.
        /// </summary>
        void TextLinksWorkLayer_OriginSizeChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.OriginSize = new Fennerel.DataLayers.Size(OriginSize.Width, OriginSize.Height);
            }
        }

        /// <summary>
        /// Mirrors the background flag with no undo bracket.
        /// </summary>
        void TextLinksWorkLayer_IsBackgroundChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsBackground = IsBackground;
            }
        }

        /// <summary>
        /// Append form of Cells_Inserting. Cells that are not CellWorkLayer are swapped for a new
        /// CellWorkLayer(20), and the add-cell step opens only when its data layer is not yet
        /// listed; Cells_Added closes it on the same test.
        /// </summary>
        void Cells_Adding(object sender, AddObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell> e)
        {
            var oCell = e.Object as CellWorkLayer;
            if (oCell == null)
            {
                oCell = new CellWorkLayer(20);
                e.Object = oCell;
            }
            if (DataLayer != null && oCell != null && !DataLayer.Cells.Contains(oCell.DataLayer))
            {
                DataLayer.HandUndoBegin(new OperateInfo(Label.Properties.Resources.TextLinksDataLayer_AddCell, Undo.UndoMode.Normal));
            }
        }

        /// <summary>
        /// Removes the matching data line only when the data list is longer than the visual list,
        /// which is the case when the removal started on the visual side. Example: both hold 3, and
        /// removing visual index 1 leaves 2 against 3, so data index 1 goes too. If the data side
        /// removed first and this event follows, the counts are equal and nothing happens.
        /// </summary>
        void VerticalLines_Removed(object sender, InsertObjectEventArgs<SideLine> e)
        {
            if (DataLayer.VerticalLines.Count > VerticalLines.Count)
            {
                DataLayer.VerticalLines.RemoveAt(e.Index);
            }
        }

        /// <summary>
        /// Inserts a converted Line only while the data list is shorter than the visual one, so an
        /// insert that started on the data side is not copied back. A null SideLine becomes a
        /// default Line, which keeps the indexes aligned.
        /// </summary>
        void VerticalLines_Inserted(object sender, InsertObjectEventArgs<SideLine> e)
        {
            if (DataLayer.VerticalLines.Count < VerticalLines.Count)
            {
                Fennerel.DataLayers.Line line = new Fennerel.DataLayers.Line();
                if (e.Object != null)
                {
                    line.Color = new Fennerel.DataLayers.Color((int)e.Object.Color.A, (int)e.Object.Color.R, (int)e.Object.Color.G, (int)e.Object.Color.B);
                    line.Width = e.Object.Width;
                    line.Type = (int)e.Object.LineType;
                }
                DataLayer.VerticalLines.Insert(e.Index, line);
            }
        }

        /// <summary>
        /// Append form of the same rule: a Line is added only while the data list is still shorter.
        /// </summary>
        void VerticalLines_Added(object sender, AddObjectEventArgs<SideLine> e)
        {
            if (DataLayer.VerticalLines.Count < VerticalLines.Count)
            {
                Fennerel.DataLayers.Line line = new Fennerel.DataLayers.Line();
                if (e.Object != null)
                {
                    line.Color = new Fennerel.DataLayers.Color((int)e.Object.Color.A, (int)e.Object.Color.R, (int)e.Object.Color.G, (int)e.Object.Color.B);
                    line.Width = e.Object.Width;
                    line.Type = (int)e.Object.LineType;
                }
                DataLayer.VerticalLines.Add(line);
            }
        }

        /// <summary>
        /// Bottom-line form of VerticalLines_Removed, with the same count test.
        /// </summary>
        void BottomLines_Removed(object sender, InsertObjectEventArgs<SideLine> e)
        {
            if (DataLayer.BottomLines.Count > BottomLines.Count)
            {
                DataLayer.BottomLines.RemoveAt(e.Index);
            }
        }

        /// <summary>
        /// Bottom-line insert with the same shorter-list guard and null-to-default conversion.
        /// </summary>
        void BottomLines_Inserted(object sender, InsertObjectEventArgs<SideLine> e)
        {
            if (DataLayer.BottomLines.Count < BottomLines.Count)
            {
                Fennerel.DataLayers.Line line = new Fennerel.DataLayers.Line();
                if (e.Object != null)
                {
                    line.Color = new Fennerel.DataLayers.Color((int)e.Object.Color.A, (int)e.Object.Color.R, (int)e.Object.Color.G, (int)e.Object.Color.B);
                    line.Width = e.Object.Width;
                    line.Type = (int)e.Object.LineType;
                }
                DataLayer.BottomLines.Insert(e.Index, line);
            }
        }

        /// <summary>
        /// Bottom-line append with the same guard.
        /// </summary>
        void BottomLines_Added(object sender, AddObjectEventArgs<SideLine> e)
        {
            if (DataLayer.BottomLines.Count < BottomLines.Count)
            {
                Fennerel.DataLayers.Line line = new Fennerel.DataLayers.Line();
                if (e.Object != null)
                {
                    line.Color = new Fennerel.DataLayers.Color((int)e.Object.Color.A, (int)e.Object.Color.R, (int)e.Object.Color.G, (int)e.Object.Color.B);
                    line.Width = e.Object.Width;
                    line.Type = (int)e.Object.LineType;
                }
                DataLayer.BottomLines.Add(line);
            }
        }

        /// <summary>
        /// Top-line removal with the same longer-list guard.
        /// </summary>
        void TopLines_Removed(object sender, InsertObjectEventArgs<SideLine> e)
        {
            if (DataLayer.TopLines.Count > TopLines.Count)
            {
                DataLayer.TopLines.RemoveAt(e.Index);
            }
        }

        /// <summary>
        /// Top-line insert with the same guard and conversion.
        /// </summary>
        void TopLines_Inserted(object sender, InsertObjectEventArgs<SideLine> e)
        {
            if (DataLayer.TopLines.Count < TopLines.Count)
            {
                Fennerel.DataLayers.Line line = new Fennerel.DataLayers.Line();
                if (e.Object != null)
                {
                    line.Color = new Fennerel.DataLayers.Color((int)e.Object.Color.A, (int)e.Object.Color.R, (int)e.Object.Color.G, (int)e.Object.Color.B);
                    line.Width = e.Object.Width;
                    line.Type = (int)e.Object.LineType;
                }
                DataLayer.TopLines.Insert(e.Index, line);
            }
        }

        /// <summary>
        /// Top-line append with the same guard.
        /// </summary>
        void TopLines_Added(object sender, AddObjectEventArgs<SideLine> e)
        {
            if (DataLayer.TopLines.Count < TopLines.Count)
            {
                Fennerel.DataLayers.Line line = new Fennerel.DataLayers.Line();
                if (e.Object != null)
                {
                    line.Color = new Fennerel.DataLayers.Color((int)e.Object.Color.A, (int)e.Object.Color.R, (int)e.Object.Color.G, (int)e.Object.Color.B);
                    line.Width = e.Object.Width;
                    line.Type = (int)e.Object.LineType;
                }
                DataLayer.TopLines.Add(line);
            }
        }

        /// <summary>
        /// Completes a visual insert. The cell's own data layer is refreshed from its current state
        /// and inserted at the same index. The table rectangle is then recomputed and copied over,
        /// and HandUndoEnd closes the step opened in Cells_Inserting.
        /// </summary>
        void Cells_Inserted(object sender, InsertObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell> e)
        {
            CellWorkLayer oCell = e.Object as CellWorkLayer;
            if (DataLayer != null && oCell != null && !DataLayer.Cells.Contains(oCell.DataLayer))
            {
                oCell.BuildDataLayer();
                DataLayer.Cells.Insert(e.Index, oCell.DataLayer);
                // The rectangle is recalculated before it is copied, so the data geometry reflects
                // the table with the new cell in it.
                this.ReCalculateContainRectangle();
                DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.TextLinksDataLayer_IntertCell, Undo.UndoMode.Normal));
            }
        }

        /// <summary>
        /// Completes a visual removal. BuildDataLayer refreshes the removed cell's data before
        /// Remove takes it out of the list by reference. The rectangle is then recomputed and
        /// copied, and the step that Cells_Removing opened is closed.
        /// </summary>
        void Cells_Removed(object sender, InsertObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell> e)
        {
            CellWorkLayer oCellWorkLayer = e.Object as CellWorkLayer;
            if (DataLayer != null && oCellWorkLayer != null && DataLayer.Cells.Contains(oCellWorkLayer.DataLayer))
            {
                oCellWorkLayer.BuildDataLayer();
                DataLayer.Cells.Remove(oCellWorkLayer.DataLayer);
                this.ReCalculateContainRectangle();
                DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
                DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.TextLinksDataLayer_RemoveCell, Undo.UndoMode.Normal));
            }
        }

        /// <summary>
        /// Append form of Cells_Inserted: the cell's data layer goes to the end of the data list,
        /// the rectangle is refreshed and the add-cell step is closed.
        /// </summary>
        void Cells_Added(object sender, AddObjectEventArgs<Fennerel.Visual.Elements.TextLinksCell> e)
        {
            CellWorkLayer oCell = e.Object as CellWorkLayer;

            if (DataLayer != null && oCell != null && !DataLayer.Cells.Contains(oCell.DataLayer))
            {
                oCell.BuildDataLayer();
                DataLayer.Cells.Add(oCell.DataLayer);
                this.ReCalculateContainRectangle();
                DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
                DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
                DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);

                DataLayer.HandUndoEnd(new OperateInfo(Label.Properties.Resources.TextLinksDataLayer_AddCell, Undo.UndoMode.Normal));
            }
        }

        /// <summary>
        /// Mirrors selection to the data layer; NewObject_PropertyReplaced copies it back the other
        /// way.
        /// </summary>
        void TextLinksWorkLayer_IsSelectedChanged(object sender, EventArgs e)
        {
            if (DataLayer != null)
            {
                DataLayer.IsSelected = IsSelected;
            }
        }

        #region IWorkLayer<TextLinksDataLayer> 成员

        /// <summary>
        /// Backing field for the attached data layer. Most handlers test it for null, because a
        /// work layer can exist without one.
        /// </summary>
        private TextLinksDataLayer _DataLayer;
        [System.ComponentModel.Browsable(false)]
        public Fennerel.DataLayers.Lable.TextLinksDataLayer DataLayer
        {
            get { return _DataLayer; }
            set
            {
                // Assigning the instance already held does nothing, so the handlers are not
                // attached twice through this setter.
                if (value != this._DataLayer)
                {
                    // The event args are built before the field changes, so they capture both the
                    // outgoing and the incoming layer.
                    ObjectReplaceEventArgs<TextLinksDataLayer> e = new ObjectReplaceEventArgs<TextLinksDataLayer>(_DataLayer, value);
                    if (_DataLayer != null)
                    {
                        // The serialization hook is detached from the outgoing layer first, so
                        // that layer no longer rebuilds from this table when it is serialized.
                        _DataLayer.DataSerializing -= DataLayer_DataSerializing;
                    }
                    _DataLayer = value;
                    if (_DataLayer != null)
                    {
                        _DataLayer.DataSerializing += DataLayer_DataSerializing;
                    }
                    // Runs after the field holds the new value, so DataLayerReplaced subscribers
                    // already see it through DataLayer.
                    this.OnDataLayerReplaced(e);
                }
            }

        }

        /// <summary>
        /// Announces the swap, then moves this table's data-side handlers from the old layer to the
        /// new one. The handler names overload the visual-side ones, and the delegate type in each
        /// new expression picks the CellDataLayer or Line overload.
        /// </summary>
        private void OnDataLayerReplaced(ObjectReplaceEventArgs<TextLinksDataLayer> e)
        {
            if (DataLayerReplaced != null)
            {
                // Re-wraps the args in the IDataLayer type that the public event uses. Subscribers
                // run before the new layer's handlers are attached.
                DataLayerReplaced(this, new ObjectReplaceEventArgs<Fennerel.DataLayers.IDataLayer>(e.OldObject, e.NewObject));
            }
            // Each handler attached in the block below is detached here, so after any number of
            // swaps only the current layer drives this table.
            if (e.OldObject != null)
            {
                e.OldObject.PropertyReplaced -= new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
                e.OldObject.Cells.Added -= new EventHandler<AddObjectEventArgs<CellDataLayer>>(Cells_Added);
                e.OldObject.Cells.Removed -= new EventHandler<InsertObjectEventArgs<CellDataLayer>>(Cells_Removed);
                e.OldObject.Cells.Inserted -= new EventHandler<InsertObjectEventArgs<CellDataLayer>>(Cells_Inserted);

                e.OldObject.TopLines.Added -= new EventHandler<AddObjectEventArgs<Fennerel.DataLayers.Line>>(TopLines_Added);
                e.OldObject.TopLines.Inserted -= new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.Line>>(TopLines_Inserted);
                e.OldObject.TopLines.Removed -= new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.Line>>(TopLines_Removed);

                e.OldObject.BottomLines.Added -= new EventHandler<AddObjectEventArgs<Fennerel.DataLayers.Line>>(BottomLines_Added);
                e.OldObject.BottomLines.Inserted -= new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.Line>>(BottomLines_Inserted);
                e.OldObject.BottomLines.Removed -= new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.Line>>(BottomLines_Removed);

                e.OldObject.VerticalLines.Added -= new EventHandler<AddObjectEventArgs<Fennerel.DataLayers.Line>>(VerticalLines_Added);
                e.OldObject.VerticalLines.Inserted -= new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.Line>>(VerticalLines_Inserted);
                e.OldObject.VerticalLines.Removed -= new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.Line>>(VerticalLines_Removed);

                e.OldObject.TopLines.IndexedReplaced -= new EventHandler<IndexeEventArgs<Fennerel.DataLayers.Line>>(TopLines_IndexedReplaced2);
                e.OldObject.BottomLines.IndexedReplaced -= new EventHandler<IndexeEventArgs<Fennerel.DataLayers.Line>>(BottomLines_IndexedReplaced2);
                e.OldObject.VerticalLines.IndexedReplaced -= new EventHandler<IndexeEventArgs<Fennerel.DataLayers.Line>>(VerticalLines_IndexedReplaced2);


            }
            // These handlers carry changes made on the data layer back into the visual table.
            if (e.NewObject != null)
            {
                e.NewObject.PropertyReplaced += new EventHandler<PropertyReplaceEventArgs>(NewObject_PropertyReplaced);
                e.NewObject.Cells.Added += new EventHandler<AddObjectEventArgs<CellDataLayer>>(Cells_Added);
                e.NewObject.Cells.Removed += new EventHandler<InsertObjectEventArgs<CellDataLayer>>(Cells_Removed);
                e.NewObject.Cells.Inserted += new EventHandler<InsertObjectEventArgs<CellDataLayer>>(Cells_Inserted);

                e.NewObject.TopLines.Added += new EventHandler<AddObjectEventArgs<Fennerel.DataLayers.Line>>(TopLines_Added);
                e.NewObject.TopLines.Inserted += new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.Line>>(TopLines_Inserted);
                e.NewObject.TopLines.Removed += new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.Line>>(TopLines_Removed);

                e.NewObject.BottomLines.Added += new EventHandler<AddObjectEventArgs<Fennerel.DataLayers.Line>>(BottomLines_Added);
                e.NewObject.BottomLines.Inserted += new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.Line>>(BottomLines_Inserted);
                e.NewObject.BottomLines.Removed += new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.Line>>(BottomLines_Removed);

                e.NewObject.VerticalLines.Added += new EventHandler<AddObjectEventArgs<Fennerel.DataLayers.Line>>(VerticalLines_Added);
                e.NewObject.VerticalLines.Inserted += new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.Line>>(VerticalLines_Inserted);
                e.NewObject.VerticalLines.Removed += new EventHandler<InsertObjectEventArgs<Fennerel.DataLayers.Line>>(VerticalLines_Removed);

                e.NewObject.TopLines.IndexedReplaced += new EventHandler<IndexeEventArgs<Fennerel.DataLayers.Line>>(TopLines_IndexedReplaced2);
                e.NewObject.BottomLines.IndexedReplaced += new EventHandler<IndexeEventArgs<Fennerel.DataLayers.Line>>(BottomLines_IndexedReplaced2);
                e.NewObject.VerticalLines.IndexedReplaced += new EventHandler<IndexeEventArgs<Fennerel.DataLayers.Line>>(VerticalLines_IndexedReplaced2);
            }
        }

        /// <summary>
        /// Data-side insert. If no visual cell wraps this data cell yet, a CellWorkLayer is built
        /// around it, filled by ConstructWorkLayer and inserted at the same index with InsertChild.
        /// The ContainDataLayer test stops an insert that started on the visual side from being
        /// mirrored back.
        /// </summary>
        void Cells_Inserted(object sender, InsertObjectEventArgs<CellDataLayer> e)
        {
            CellDataLayer oCellDataLayer = e.Object;
            if (!this.Cells.ContainDataLayer(e.Object) && oCellDataLayer != null)
            {
                CellWorkLayer oCellWorkLayer = new CellWorkLayer();
                oCellWorkLayer.DataLayer = oCellDataLayer;
                oCellWorkLayer.ConstructWorkLayer();
                this.Cells.InsertChild(e.Index, oCellWorkLayer);
            }
        }

        /// <summary>
        /// Data-side slot replacement. A new SideLine is built from the data line's ARGB values,
        /// Type and Width, and written into the same vertical slot.
        /// </summary>
        void VerticalLines_IndexedReplaced2(object sender, IndexeEventArgs<Fennerel.DataLayers.Line> e)
        {
            SideLine oSideLine = new SideLine();
            oSideLine.Color = System.Drawing.Color.FromArgb(e.NewValue.Color.A, e.NewValue.Color.R, e.NewValue.Color.G, e.NewValue.Color.B);
            oSideLine.LineType = (LineType)e.NewValue.Type;
            oSideLine.Width = (float)e.NewValue.Width;
            this.VerticalLines[e.Index] = oSideLine;
        }

        /// <summary>
        /// Same conversion into the bottom-line slot of the same index.
        /// </summary>
        void BottomLines_IndexedReplaced2(object sender, IndexeEventArgs<Fennerel.DataLayers.Line> e)
        {
            SideLine oSideLine = new SideLine();
            oSideLine.Color = System.Drawing.Color.FromArgb(e.NewValue.Color.A, e.NewValue.Color.R, e.NewValue.Color.G, e.NewValue.Color.B);
            oSideLine.LineType = (LineType)e.NewValue.Type;
            oSideLine.Width = (float)e.NewValue.Width;
            this.BottomLines[e.Index] = oSideLine;
        }

        /// <summary>
        /// Same conversion into the top-line slot of the same index.
        /// </summary>
        void TopLines_IndexedReplaced2(object sender, IndexeEventArgs<Fennerel.DataLayers.Line> e)
        {
            SideLine oSideLine = new SideLine();
            oSideLine.Color = System.Drawing.Color.FromArgb(e.NewValue.Color.A, e.NewValue.Color.R, e.NewValue.Color.G, e.NewValue.Color.B);
            oSideLine.LineType = (LineType)e.NewValue.Type;
            oSideLine.Width = (float)e.NewValue.Width;
            this.TopLines[e.Index] = oSideLine;
        }

        /// <summary>
        /// Data-side removal. The visual line is removed only while the visual list is longer, so a
        /// removal that started visually, which has already shortened that list, is not repeated.
        /// </summary>
        void VerticalLines_Removed(object sender, InsertObjectEventArgs<Fennerel.DataLayers.Line> e)
        {
            if (this.VerticalLines.Count > this.DataLayer.VerticalLines.Count)
            {
                this.VerticalLines.RemoveChildAt(e.Index);
            }
        }

        /// <summary>
        /// Data-side insert. A SideLine is built only while the visual list is shorter than the
        /// data list, and it goes in at the same index.
        /// </summary>
        void VerticalLines_Inserted(object sender, InsertObjectEventArgs<Fennerel.DataLayers.Line> e)
        {
            if (this.VerticalLines.Count < this.DataLayer.VerticalLines.Count)
            {
                SideLine oSideLine = new SideLine();
                oSideLine.Color = System.Drawing.Color.FromArgb(e.Object.Color.A, e.Object.Color.R, e.Object.Color.G, e.Object.Color.B);
                oSideLine.Width = (float)e.Object.Width;
                oSideLine.LineType = (LineType)e.Object.Type;
                this.VerticalLines.InsertChild(e.Index, oSideLine);
            }
        }

        /// <summary>
        /// Data-side append with the same shorter-list guard; the SideLine goes to the end of the
        /// visual list.
        /// </summary>
        void VerticalLines_Added(object sender, AddObjectEventArgs<Fennerel.DataLayers.Line> e)
        {
            if (this.VerticalLines.Count < this.DataLayer.VerticalLines.Count)
            {
                SideLine oSideLine = new SideLine();
                oSideLine.Color = System.Drawing.Color.FromArgb(e.Object.Color.A, e.Object.Color.R, e.Object.Color.G, e.Object.Color.B);
                oSideLine.Width = (float)e.Object.Width;
                oSideLine.LineType = (LineType)e.Object.Type;
                this.VerticalLines.AddChild(oSideLine);
            }
        }

        /// <summary>
        /// Bottom-line form of the data-side removal, with the same guard.
        /// </summary>
        void BottomLines_Removed(object sender, InsertObjectEventArgs<Fennerel.DataLayers.Line> e)
        {
            if (this.BottomLines.Count > this.DataLayer.BottomLines.Count)
            {
                this.BottomLines.RemoveChildAt(e.Index);
            }
        }

        /// <summary>
        /// Bottom-line form of the data-side insert.
        /// </summary>
        void BottomLines_Inserted(object sender, InsertObjectEventArgs<Fennerel.DataLayers.Line> e)
        {
            if (this.BottomLines.Count < this.DataLayer.BottomLines.Count)
            {
                SideLine oSideLine = new SideLine();
                oSideLine.Color = System.Drawing.Color.FromArgb(e.Object.Color.A, e.Object.Color.R, e.Object.Color.G, e.Object.Color.B);
                oSideLine.Width = (float)e.Object.Width;
                oSideLine.LineType = (LineType)e.Object.Type;
                this.BottomLines.InsertChild(e.Index, oSideLine);
            }
        }

        /// <summary>
        /// Bottom-line form of the data-side append.
        /// </summary>
        void BottomLines_Added(object sender, AddObjectEventArgs<Fennerel.DataLayers.Line> e)
        {
            if (this.BottomLines.Count < this.DataLayer.BottomLines.Count)
            {
                SideLine oSideLine = new SideLine();
                oSideLine.Color = System.Drawing.Color.FromArgb(e.Object.Color.A, e.Object.Color.R, e.Object.Color.G, e.Object.Color.B);
                oSideLine.Width = (float)e.Object.Width;
                oSideLine.LineType = (LineType)e.Object.Type;
                this.BottomLines.AddChild(oSideLine);
            }
        }

        /// <summary>
        /// Top-line form of the data-side removal.
        /// </summary>
        void TopLines_Removed(object sender, InsertObjectEventArgs<Fennerel.DataLayers.Line> e)
        {
            if (this.TopLines.Count > this.DataLayer.TopLines.Count)
            {
                this.TopLines.RemoveChildAt(e.Index);
            }
        }

        /// <summary>
        /// Top-line form of the data-side insert.
        /// </summary>
        void TopLines_Inserted(object sender, InsertObjectEventArgs<Fennerel.DataLayers.Line> e)
        {
            if (this.TopLines.Count < this.DataLayer.TopLines.Count)
            {
                SideLine oSideLine = new SideLine();
                oSideLine.Color = System.Drawing.Color.FromArgb(e.Object.Color.A, e.Object.Color.R, e.Object.Color.G, e.Object.Color.B);
                oSideLine.Width = (float)e.Object.Width;
                oSideLine.LineType = (LineType)e.Object.Type;
                this.TopLines.InsertChild(e.Index, oSideLine);
            }
        }

        /// <summary>
        /// Top-line form of the data-side append.
        /// </summary>
        void TopLines_Added(object sender, AddObjectEventArgs<Fennerel.DataLayers.Line> e)
        {
            if (this.TopLines.Count < this.DataLayer.TopLines.Count)
            {
                SideLine oSideLine = new SideLine();
                oSideLine.Color = System.Drawing.Color.FromArgb(e.Object.Color.A, e.Object.Color.R, e.Object.Color.G, e.Object.Color.B);
                oSideLine.Width = (float)e.Object.Width;
                oSideLine.LineType = (LineType)e.Object.Type;
                this.TopLines.AddChild(oSideLine);
            }
        }

        /// <summary>
        /// Data-side cell removal. The visual cells are walked from the end, and each one whose
        /// data layer is the removed object is removed. Going backwards means a removal does not
        /// shift indexes still to be checked, and duplicates are removed too. A cell already
        /// removed on the visual side is simply not found.
        /// </summary>
        void Cells_Removed(object sender, InsertObjectEventArgs<CellDataLayer> e)
        {
            for (int i = Cells.Count - 1; i >= 0; i--)
            {
                IWorkLayer iWorkLayer = Cells[i] as IWorkLayer;
                if (iWorkLayer != null)
                {
                    if (iWorkLayer.DataLayer == e.Object)
                    {
                        Cells.RemoveChildAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Append form of the data-side insert; the new CellWorkLayer goes to the end of the visual
        /// cells.
        /// </summary>
        void Cells_Added(object sender, AddObjectEventArgs<CellDataLayer> e)
        {
            CellDataLayer oCellDataLayer = e.Object;
            if (!this.Cells.ContainDataLayer(e.Object) && oCellDataLayer != null)
            {
                CellWorkLayer oCellWorkLayer = new CellWorkLayer();
                oCellWorkLayer.DataLayer = oCellDataLayer;
                oCellWorkLayer.ConstructWorkLayer();
                this.Cells.AddChild(oCellWorkLayer);
            }
        }

        /// <summary>
        /// Pulls one changed data-layer property into the table by name, and ignores names it does
        /// not list or the case where no layer is attached. Geometry values are written into
        /// ContainRectangle's fields in place and followed by a repaint request for the table's
        /// update region.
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
                    // Assigning through the property may raise PrecisionChanged, whose handler
                    // writes the same value back to the data layer.
                    this.Precision = this._DataLayer.Precision;
                    break;
                case "PrecisionOfAngle":
                    this.PrecisionOfAngle = this._DataLayer.PrecisionOfAngle;
                    break;
                case "AnchorPoint":
                    // The origin is written field by field into ContainRectangle, so the repaint
                    // below is requested explicitly.
                    this.ContainRectangle.Origin.X = this._DataLayer.AnchorPoint.X;
                    this.ContainRectangle.Origin.Y = this._DataLayer.AnchorPoint.Y;
                    this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case "Side0":
                    this.ContainRectangle.Side0.X = this._DataLayer.Side0.X;
                    this.ContainRectangle.Side0.Y = this._DataLayer.Side0.Y;
                    this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case "Side1":
                    this.ContainRectangle.Side1.X = this._DataLayer.Side1.X;
                    this.ContainRectangle.Side1.Y = this._DataLayer.Side1.Y;
                    this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;
                // Selection also triggers a repaint, because it changes how the table is drawn.
                case "IsSelected":
                    this.IsSelected = this._DataLayer.IsSelected;
                    this.OnVisualUpdate(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
                    break;
                case "IsBackground":
                    this.IsBackground = this._DataLayer.IsBackground;
                    break;
                case "IsLocked":
                    this.IsLocked = this._DataLayer.IsLocked;
                    break;
                case "OriginSize":
                    // OriginSize is rebuilt as a LengthSize from the data layer's width and
                    // height.
                    this.OriginSize = new Fennerel.Measurement.LengthSize(this._DataLayer.OriginSize.Width, this._DataLayer.OriginSize.Height);
                    break;
                case "FrameIsBackground":
                    this.FrameIsBackground = this._DataLayer.FrameIsBackground;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 触发当数据层更替时;
        /// </summary>
        public event EventHandler<ObjectReplaceEventArgs<Fennerel.DataLayers.IDataLayer>> DataLayerReplaced;

        /// <summary>
        /// Returns a fresh, empty data layer; BuildDataLayer uses it when none is attached.
        /// </summary>
        public TextLinksDataLayer NewDataLayer()
        {
            return new TextLinksDataLayer();
        }

        /// <summary>
        /// Pushes the whole visual state into the data layer, creating one first if needed.
        /// Geometry, flags and OriginSize are overwritten, and the cell list and all three line
        /// lists are cleared and refilled in visual order. Precision and PrecisionOfAngle are not
        /// written here.
        /// </summary>
        public void BuildDataLayer()
        {
            if (this.DataLayer == null)
            {
                // Going through the DataLayer setter attaches the serialization hook and the
                // data-side handlers to the new layer.
                this.DataLayer = NewDataLayer();
            }
            if (this.DataLayer == null)
            {
                return;
            }
            this.DataLayer.AnchorPoint = new Fennerel.DataLayers.Point(ContainRectangle.Origin.X, ContainRectangle.Origin.Y);
            this.DataLayer.Side0 = new Fennerel.DataLayers.Vector(ContainRectangle.Side0.X, ContainRectangle.Side0.Y);
            this.DataLayer.Side1 = new Fennerel.DataLayers.Vector(ContainRectangle.Side1.X, ContainRectangle.Side1.Y);
            this.DataLayer.IsSelected = this.IsSelected;
            // Cells are shared rather than copied: the data list receives each CellWorkLayer's own
            // data layer object. Cells that are not CellWorkLayer are skipped, so the data list
            // can end up shorter than Cells.
            this.DataLayer.Cells.Clear();
            foreach (Fennerel.Visual.Elements.TextLinksCell oItem in this.Cells)
            {
                CellWorkLayer oCellWorkLayer = oItem as CellWorkLayer;
                if (oCellWorkLayer != null)
                {
                    this.DataLayer.Cells.Add(oCellWorkLayer.DataLayer);
                }
            }
            // Lines are copied into new Line objects. If Add raises the data-side Added event, its
            // guard finds the data list no longer than the visual one and adds nothing back.
            // Example: with 2 visual top lines, the data list is cleared to 0 and the first Add
            // makes it 1; 2 < 1 is false, so nothing is added back.
            this.DataLayer.TopLines.Clear();
            foreach (SideLine oItem in this.TopLines)
            {
                Fennerel.DataLayers.Line oNewLine = new Fennerel.DataLayers.Line();
                // A null slot becomes a Line with default values, which keeps one data line per
                // visual slot.
                if (oItem != null)
                {
                    oNewLine.Color = new Fennerel.DataLayers.Color(oItem.Color.A, oItem.Color.R, oItem.Color.G, oItem.Color.B);
                    oNewLine.Width = oItem.Width;
                    oNewLine.Type = (int)oItem.LineType;
                }
                this.DataLayer.TopLines.Add(oNewLine);
            }
            this.DataLayer.BottomLines.Clear();
            foreach (SideLine oItem in this.BottomLines)
            {
                Fennerel.DataLayers.Line oNewLine = new Fennerel.DataLayers.Line();
                if (oItem != null)
                {
                    oNewLine.Color = new Fennerel.DataLayers.Color(oItem.Color.A, oItem.Color.R, oItem.Color.G, oItem.Color.B);
                    oNewLine.Width = oItem.Width;
                    oNewLine.Type = (int)oItem.LineType;
                }
                this.DataLayer.BottomLines.Add(oNewLine);
            }
            this.DataLayer.VerticalLines.Clear();
            foreach (SideLine oItem in this.VerticalLines)
            {
                Fennerel.DataLayers.Line oNewLine = new Fennerel.DataLayers.Line();
                if (oItem != null)
                {
                    oNewLine.Color = new Fennerel.DataLayers.Color(oItem.Color.A, oItem.Color.R, oItem.Color.G, oItem.Color.B);
                    oNewLine.Width = oItem.Width;
                    oNewLine.Type = (int)oItem.LineType;
                }
                this.DataLayer.VerticalLines.Add(oNewLine);
            }
            // The scalar properties are copied last, after the collections.
            this.DataLayer.OriginSize = new Fennerel.DataLayers.Size(this.OriginSize.Width, this.OriginSize.Height);
            this.DataLayer.IsLocked = this.IsLocked;
            this.DataLayer.IsBackground = this.IsBackground;
            this.DataLayer.FrameIsBackground = this.FrameIsBackground;
        }

        /// <summary>
        /// Rebuilds the visual table from the attached data layer, the reverse of BuildDataLayer;
        /// with no data layer, only the flag is toggled. IsConstructing is set at the start of the
        /// copy and cleared after it. An exception is shown in a message box instead of being
        /// passed to the caller.
        /// </summary>
        public void ConstructWorkLayer()
        {
            try
            {
                this.IsConstructing = true;
                if (this.DataLayer != null)
                {
                    this.ContainRectangle.Origin.X = this.DataLayer.AnchorPoint.X;
                    this.ContainRectangle.Origin.Y = this.DataLayer.AnchorPoint.Y;
                    this.ContainRectangle.Side0.X = this.DataLayer.Side0.X;
                    this.ContainRectangle.Side0.Y = this.DataLayer.Side0.Y;
                    this.ContainRectangle.Side1.X = this.DataLayer.Side1.X;
                    this.ContainRectangle.Side1.Y = this.DataLayer.Side1.Y;
                    this.IsSelected = this.DataLayer.IsSelected;
                    // Each collection is replaced only when the data list has at least one entry.
                    // An empty data list leaves the current visual cells or lines in place, such
                    // as the two default cells.
                    if (this.DataLayer.Cells.Count >= 1)
                    {
                        this.Cells.Clear();
                        foreach (CellDataLayer oItem in this.DataLayer.Cells)
                        {
                            // Each data cell is wrapped in a new CellWorkLayer that shares the
                            // data object and builds its own visual state from it before AddChild
                            // appends it.
                            CellWorkLayer oCell = new CellWorkLayer();
                            oCell.DataLayer = oItem;
                            oCell.ConstructWorkLayer();
                            this.Cells.AddChild(oCell);
                        }
                    }
                    if (this.DataLayer.TopLines.Count >= 1)
                    {
                        this.TopLines.Clear();
                        foreach (Fennerel.DataLayers.Line oItem in this.DataLayer.TopLines)
                        {
                            SideLine oNewLine = new SideLine();
                            // The stored ints go back to a System.Drawing color, a float width and
                            // the LineType enum.
                            oNewLine.Color = System.Drawing.Color.FromArgb(oItem.Color.A, oItem.Color.R, oItem.Color.G, oItem.Color.B);
                            oNewLine.Width = (float)oItem.Width;
                            oNewLine.LineType = (LineType)oItem.Type;
                            this.TopLines.AddChild(oNewLine);
                        }
                    }
                    if (this.DataLayer.BottomLines.Count >= 1)
                    {
                        this.BottomLines.Clear();
                        foreach (Fennerel.DataLayers.Line oItem in this.DataLayer.BottomLines)
                        {
                            SideLine oNewLine = new SideLine();
                            oNewLine.Color = System.Drawing.Color.FromArgb(oItem.Color.A, oItem.Color.R, oItem.Color.G, oItem.Color.B);
                            oNewLine.Width = (float)oItem.Width;
                            oNewLine.LineType = (LineType)oItem.Type;
                            this.BottomLines.AddChild(oNewLine);
                        }
                    }
                    if (this.DataLayer.VerticalLines.Count >= 1)
                    {
                        this.VerticalLines.Clear();
                        foreach (Fennerel.DataLayers.Line oItem in this.DataLayer.VerticalLines)
                        {
                            SideLine oNewLine = new SideLine();
                            oNewLine.Color = System.Drawing.Color.FromArgb(oItem.Color.A, oItem.Color.R, oItem.Color.G, oItem.Color.B);
                            oNewLine.Width = (float)oItem.Width;
                            oNewLine.LineType = (LineType)oItem.Type;
                            this.VerticalLines.AddChild(oNewLine);
                        }
                    }
                    // The scalar properties are restored after the cells and lines. Precision and
                    // PrecisionOfAngle are read here even though BuildDataLayer does not write
                    // them.
                    this.IsLocked = this.DataLayer.IsLocked;
                    this.OriginSize = new Fennerel.Measurement.LengthSize(this.DataLayer.OriginSize.Width, this.DataLayer.OriginSize.Height);
                    this.IsBackground = this.DataLayer.IsBackground;
                    this.FrameIsBackground = this.DataLayer.FrameIsBackground;
                    this.PrecisionOfAngle = this.DataLayer.PrecisionOfAngle;
                    this.Precision = this.DataLayer.Precision;
                }
                this.IsConstructing = false;
            }
            catch (Exception e)
            {
                // Only the exception message is shown, and the method then returns normally.
                System.Windows.Forms.MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Untyped access for IWorkLayer callers, delegating to the typed DataLayer property.
        /// </summary>
        Fennerel.DataLayers.IDataLayer IWorkLayer.DataLayer
        {
            get
            {
                return DataLayer;
            }
            set
            {
                // A value that is not a TextLinksDataLayer becomes null through as, which detaches
                // the current data layer.
                this.DataLayer = value as TextLinksDataLayer;
            }
        }

        #endregion

        #region IWorkLayer 成员

        /// <summary>
        /// Untyped form of NewDataLayer for IWorkLayer callers.
        /// </summary>
        Fennerel.DataLayers.IDataLayer IWorkLayer.NewDataLayer()
        {
            return NewDataLayer();
        }

        #endregion

        /// <summary>
        /// Backing field for IsConstructing. The setter is private, and ConstructWorkLayer is the
        /// only place in the class that changes it.
        /// </summary>
        private bool _IsConstructing;
        /// <summary>
        /// 获取一个值，表示工作层是否正在构造，是则返回 true，否则返回 false；
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public bool IsConstructing
        {
            get { return _IsConstructing; }
            private set { _IsConstructing = value; }
        }
        /// <summary>
        /// Sets the side frame on the base directly, with no undo step opened here, unlike the
        /// SetSideFrame operation bracketed in OnOperateStart and OnOperateEnd.
        /// </summary>
        public void HandSideFrame(SideFrame frame)
        {
            base.SideFrame = frame;
        }
        /// <summary>
        /// 获取或设置一个值，表示是否为背景不打印，如果为 true 则不打印为背景；
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.Reflection.Obfuscation(Exclude = true)]
        public bool BackgroundNotPrint
        {
            // The getter and setter only pass through to the base member of the same name; the
            // Browsable attribute keeps the property out of property browsers.
            get
            {
                return base.BackgroundNotPrint;
            }
            set
            {
                base.BackgroundNotPrint = value;
            }
        }
    }
}
