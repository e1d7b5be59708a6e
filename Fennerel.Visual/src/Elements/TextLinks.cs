/*
 * Models a single row of text cells laid out side by side inside a rectangle graph, where the sum
 * of the cell widths sets the rectangle's Side1 length. Three border lists run parallel to Cells:
 * TopLines and BottomLines hold one line per cell, and VerticalLines holds one more, so entry i is
 * the left edge of cell i and entry i + 1 is its right edge. Handlers on the Cells collection keep
 * those lists in step and subscribe to each cell's events. Mouse handling runs through
 * CheckPointOn, which turns a point into a cell or a border. Mouse down records the hit, mouse
 * move drags a border or extends a cell range selection, and mouse up ends the operation. The
 * SideFrame property reads and writes the borders of the selected cells as a group, and
 * NormalDisplay paints fills, borders and text with separate rules for print or image, print
 * preview and design view.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Fennerel.VectorGraphics;
using Fennerel.Forms.Drawing;
using Fennerel.Forms.Views;
using Fennerel.Math.Design;
using Fennerel.Comment;
using Fennerel.Math;
using System.ComponentModel;
using Fennerel.Data;
using Fennerel.WorkLayers;
using System.Windows.Forms;
using VG = Fennerel.VectorGraphics;
using HorizontalAlignment = Fennerel.Forms.Drawing.HorizontalAlignment;
using MouseEventArgs = Fennerel.Forms.Views.MouseEventArgs;
using KeyEventArgs = Fennerel.Forms.Views.KeyEventArgs;

namespace Fennerel.Visual.Elements
{
    /// <summary>
    /// Ui中使用的格子元素，如表格等
    /// </summary>
    public class TextLinks:DataElement
    {
        /// <summary>
        /// The cell whose text is being edited in the input box; change it through InputCell so
        /// that cell selection and repainting follow.
        /// </summary>
        private TextLinksCell _InputCell = null;
        // 定义最小的格子宽度
        [NonSerialized]
        private static float _MiniCellWidth=1;

        /// <summary>
        /// 获取或者设置最小格子宽度
        /// </summary>
        public static float MiniCellWidth
        {
            // Values at or below float.Epsilon are dropped without error, so assigning 0 or a
            // negative width leaves the previous minimum (1 by default) in place.
            set
            {
                if (_MiniCellWidth != value && value > float.Epsilon)
                {
                    _MiniCellWidth = value;
                }
            }
            get { return _MiniCellWidth; }
        }

        /// <summary>
        /// 关闭输入窗口
        /// </summary>
        public override bool CloseInputBox()
        {
            // The base class closes the box first; its result is kept and returned unchanged after
            // the edited cell is released.
            bool c = base.CloseInputBox();
            // Assigning null leaves the last edited cell's IsSelected as it was, because the
            // setter deselects the old cell only when another cell replaces it; the assignment
            // still triggers a repaint.
            InputCell = null;

            return c;
        }

        /// <summary>
        /// Moving from one cell to another deselects the old cell and selects the new one; each
        /// change raises the cell's IsSelectedChanged, which Cell_SelectedChanged turns into
        /// SelectedCells membership, and the whole Region is then refreshed.
        /// </summary>
        protected TextLinksCell InputCell
        {
            set
            {
                if (_InputCell != value)
                {
                    if (_InputCell != null && value != null)
                    {
                        _InputCell.IsSelected = false;
                    }
                    _InputCell = value;
                    if (_InputCell != null)
                    {
                        _InputCell.IsSelected = true;
                    }
                    OnVisualUpdate(new RegionRefreshEventArgs(this, this.Region, true, true, true));
                }
            }
            get { return _InputCell; }
        }
        
        /// <summary>
        /// Disposes each cell in Cells.
        /// </summary>
        public override void Dispose()
        {
            foreach (var item in Cells)
            {
                item.Dispose();
            }
        }

        
        /// <summary>
        /// 文本的默认大小
        /// </summary>
        protected internal override SizeF DefauteSize
        {
            // A 20 by 6 rectangle; the parameterless constructor uses it, and so does the located
            // constructor when b_create is false.
            get { return new SizeF(20, 6); }
        }

        /// <summary>
        /// 获取或者设置单元格侧边
        /// </summary>
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("TextLinks_SideFrame_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("TextLinks_SideFrame_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude=true)]
        public SideFrame SideFrame
        {
            // Builds a summary frame from the target cells: the selected cells, or every cell when
            // none is selected. For each side, the first non-null line found becomes the frame's
            // value with SignsOfUse true. A later line that differs sets SignsOfUse false and
            // stops further checks for that side. A null line met before any value leaves the side
            // null. Example with four cells and cells 1 and 2 selected: the left side comes from
            // VerticalLines[1], the inner line from VerticalLines[2], and the right side from
            // VerticalLines[3].
            get
            {
                SideFrame frame = new SideFrame();
                // With nothing selected the frame describes the whole row; with no cells at all an
                // empty SideFrame is returned.
                WorkLayerCollection<TextLinksCell> curCells = SelectedCells;
                if (curCells.Count <= 0)
                {
                    curCells = Cells;
                }
                if (curCells.Count <= 0)
                {
                    return frame;
                }

                // Each flag stops the comparison for its side once a mismatch or a missing line is
                // found, so the first disagreement decides that side's result.
                bool leftSideDiffer = false, rightSideDiffer = false, topSideDiffer = false, bottomSideDiffer = false,
                    topToBottomLineDiffer = false;

                int cellsCount = Cells.Count;

                int selectedSellsCount = SelectedCells.Count;

                foreach (var item in curCells)
                {
                    // Cells are looked up by position because SelectedCells is kept in selection
                    // order rather than cell order; a cell not found in Cells gives -1 and is
                    // skipped.
                    int index = Cells.IndexOf(item);
                    if (index >= 0)
                    {
                        // A cell opens a run when it is the first cell, or when it is selected and
                        // its left neighbour is not; only then does its left vertical line count
                        // as the frame's left side.
                        if (index == 0 || (Cells[index].IsSelected && index >= 1 &&
                            !Cells[index - 1].IsSelected))
                        {
                            if (!leftSideDiffer)
                            {
                                // The same three-way test is used for every side. A null line with
                                // no value yet marks the side as differing. A line with no value
                                // yet becomes the value. A line unequal to the value, as
                                // SideLine.Equals decides, clears SignsOfUse and marks the side as
                                // differing.
                                if (frame.LeftSide == null && VerticalLines[index] == null)
                                {
                                    leftSideDiffer = true;
                                }
                                else if (frame.LeftSide == null && VerticalLines[index] != null)
                                {
                                    frame.LeftSide = VerticalLines[index];
                                    frame.LeftSide.SignsOfUse = true;
                                }
                                else if (frame.LeftSide != null && !frame.LeftSide.Equals(VerticalLines[index]))
                                {
                                    frame.LeftSide.SignsOfUse = false;
                                    leftSideDiffer = true;
                                }
                            }
                        }
                        // The && operators bind before ||, so this reads as two cases: the cell
                        // and its left neighbour are both selected, or nothing is selected and the
                        // cell is not the first. In either case VerticalLines[index] is an inner
                        // divider, not an outer edge.
                        if (index >= 1 && Cells[index - 1].IsSelected && Cells[index].IsSelected ||
                                selectedSellsCount <= 0 && index >= 1 && index <= cellsCount - 1)
                        {
                            if (!topToBottomLineDiffer)
                            {
                                if (frame.TopToBottomLine == null && VerticalLines[index] == null)
                                {
                                    topToBottomLineDiffer = true;
                                }
                                else if (frame.TopToBottomLine == null && VerticalLines[index] != null)
                                {
                                    frame.TopToBottomLine = VerticalLines[index];
                                    frame.TopToBottomLine.SignsOfUse = true;
                                }
                                else if (frame.TopToBottomLine != null && !frame.TopToBottomLine.Equals(VerticalLines[index]))
                                {
                                    frame.TopToBottomLine.SignsOfUse = false;
                                    topToBottomLineDiffer = true;
                                }
                            }
                        }
                        // A cell closes a run when it is the last cell, or when it is selected and
                        // its right neighbour is not. Its right edge is VerticalLines[index + 1],
                        // which always exists because VerticalLines is one longer than Cells.
                        if (index == cellsCount - 1 || (Cells[index].IsSelected && index <= cellsCount - 2 &&
                            !Cells[index + 1].IsSelected))
                        {
                            if (!rightSideDiffer)
                            {
                                if (frame.RightSide == null && VerticalLines[index + 1] == null)
                                {
                                    rightSideDiffer = true;
                                }
                                else if (frame.RightSide == null && VerticalLines[index + 1] != null)
                                {
                                    frame.RightSide = VerticalLines[index + 1];
                                    frame.RightSide.SignsOfUse = true;
                                }
                                else if (frame.RightSide != null && !frame.RightSide.Equals(VerticalLines[index + 1]))
                                {
                                    frame.RightSide.SignsOfUse = false;
                                    rightSideDiffer = true;
                                }
                            }
                        }
                        // The top and bottom lines are compared for every target cell, so they
                        // agree only if all target cells share equal lines.
                        if (!topSideDiffer)
                        {
                            if (frame.TopSide == null && TopLines[index] == null)
                            {
                                topSideDiffer = true;
                            }
                            else if (frame.TopSide == null && TopLines[index] != null)
                            {
                                frame.TopSide = TopLines[index];
                                frame.TopSide.SignsOfUse = true;
                            }
                            else if (frame.TopSide != null && !frame.TopSide.Equals(TopLines[index]))
                            {
                                frame.TopSide.SignsOfUse = false;
                                topSideDiffer = true;
                            }
                        }
                        if (!bottomSideDiffer)
                        {
                            if (frame.BottomSide == null && BottomLines[index] == null)
                            {
                                bottomSideDiffer = true;
                            }
                            if (frame.BottomSide == null && BottomLines[index] != null)
                            {
                                frame.BottomSide = BottomLines[index];
                                frame.BottomSide.SignsOfUse = true;
                            }
                            else if (frame.BottomSide != null && !frame.BottomSide.Equals(BottomLines[index]))
                            {
                                frame.BottomSide.SignsOfUse = false;
                                bottomSideDiffer = true;
                            }
                        }
                    }
                }
                // The element keeps no line between rows, so the left-to-right line is reported as
                // invalid, while the other five sides are marked valid whatever the comparison
                // found.
                frame.LeftToRightLineValid = false;
                frame.LeftSideValid = true;
                frame.RightSideValid = true;
                frame.TopSideValid = true;
                frame.BottomSideValid = true;
                frame.TopToBottomLineValid = true;

                return frame;
            }
            // Writes the frame back with the same target cells and the same run rules as the
            // getter, so each vertical line is given at most one role. Only sides whose Valid flag
            // is set are written, and a null side clears that line. The changes are grouped as one
            // "SetSideFrame" operation, and a single region refresh follows them.
            set
            {
                // The operation start is raised before the empty check below, so a row with no
                // cells still sees OnOperateStart.
                OnOperateStart(new Fennerel.OperateEventArgs(new OperateInfo("SetSideFrame")));
                WorkLayerCollection<TextLinksCell> curCells = SelectedCells;
                if (curCells.Count <= 0)
                {
                    curCells = Cells;
                }
                if (curCells.Count <= 0)
                {
                    return;
                }

                int cellsCount = Cells.Count;

                int selectedSellsCount = SelectedCells.Count;
                // The loop runs with NotUpdataFlag raised; the single OnVisualUpdate after the
                // loop covers all of the changes.
                NotUpdataFlag = true;
                foreach (var item in curCells)
                {
                    int index = Cells.IndexOf(item);
                    if (index >= 0)
                    {
                        if (index == 0 || (Cells[index].IsSelected && index >= 1 &&
                            !Cells[index - 1].IsSelected))
                        {
                            // The left edge is written only for a cell that opens a run, as in the
                            // getter, so a divider inside a selected run is never set from
                            // LeftSide.
                            if (value.LeftSideValid)
                            {
                                VerticalLines[index] = value.LeftSide;

                                if (VerticalLines[index] != null)
                                {
                                    // Each written line takes the element's FrameIsBackground, so
                                    // border lines follow the element's background setting.
                                    VerticalLines[index].IsBackground = this.FrameIsBackground;
                                }
                            }
                        }
                        if (index >= 1 && Cells[index - 1].IsSelected && Cells[index].IsSelected ||
                                selectedSellsCount <= 0 && index >= 1 && index <= cellsCount - 1)
                        {
                            if (value.TopToBottomLineValid)
                            {
                                VerticalLines[index] = value.TopToBottomLine;
                                if (VerticalLines[index] != null)
                                {
                                    VerticalLines[index].IsBackground = this.FrameIsBackground;
                                }
                            }
                        }
                        if (index == cellsCount - 1 || (Cells[index].IsSelected && index <= cellsCount - 2 &&
                            !Cells[index + 1].IsSelected))
                        {
                            if (value.RightSideValid)
                            {
                                VerticalLines[index + 1] = value.RightSide;
                                if (VerticalLines[index + 1] != null)
                                {
                                    VerticalLines[index + 1].IsBackground = this.FrameIsBackground;
                                }
                            }
                        }
                        if (value.TopSideValid)
                        {
                            TopLines[index] = value.TopSide;
                            if (TopLines[index] != null)
                            {
                                TopLines[index].IsBackground = this.FrameIsBackground;
                            }
                        }
                        if (value.BottomSideValid)
                        {
                            BottomLines[index] = value.BottomSide;
                            if (BottomLines[index] != null)
                            {
                                BottomLines[index].IsBackground = this.FrameIsBackground;
                            }
                        }
                    }
                }
                // The flag is cleared before the refresh so the repaint is not held back.
                NotUpdataFlag = false;

                OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                OnOperateEnd(new Fennerel.OperateEventArgs(new OperateInfo("SetSideFrame")));
            }
        }
        /// <summary>
        /// 正常显示元素
        /// </summary>
        protected override void NormalDisplay(DrawGraphics ds)
        {
            // With no cells there is nothing to lay out, and both drawing passes would index into
            // empty lists.
            if (Cells.Count <= 0)
            {
                return;
            }

            // Frames go first because they fill the cell backgrounds, and the text must be painted
            // over those fills.
            DrawCellFrame(ds);

            DrawCellText(ds);
        }

        private void DrawCellText(DrawGraphics ds)
        {
            // The graphics origin is moved to the size rectangle's location and rotated by Angle,
            // so each cell can be laid out in local axes starting at x = 0; the saved state is
            // restored at the end.
            DrawGraphicsState ps = ds.Save();
            ds.MoveGraphicsOrigin(SizeRectangle.ParallelRectangle.Location);

            ds.RotateGraphics((float)this.Angle);

            // Running x offset of the current cell. With widths 30, 30 and 30 the cells start at
            // 0, 30 and 60, and each is as tall as InsideRectangle.Side0.
            float left = 0;

            foreach (TextLinksCell item in Cells)
            {
                RectangleF rectF = new RectangleF(left, 0, item.Width,
                    (float)InsideRectangle.Side0.Length);

                // Left and top alignment move the text box in by the blank and shrink it, right
                // and bottom alignment only shrink it, and center uses no blank. Example: width 30
                // with HorizontalBlank 2 and left alignment gives a box at x + 2 that is 28 wide.
                StringFormat sf = new StringFormat();
                switch (item.Format.Horizontal)
                {
                    case HorizontalAlignment.Center:
                        sf.Alignment = StringAlignment.Center;
                        break;
                    case HorizontalAlignment.Left:
                        sf.Alignment = StringAlignment.Near;
                        // The blank is taken off the near side by shifting the left edge and
                        // reducing the width by the same amount.
                        rectF=new RectangleF(rectF.Left+item.Format.HorizontalBlank, rectF.Top, rectF.Width- item.Format.HorizontalBlank, rectF.Height);
                        break;
                    case HorizontalAlignment.Right:
                        rectF = new RectangleF(rectF.Left, rectF.Top, rectF.Width - item.Format.HorizontalBlank, rectF.Height);
                        sf.Alignment = StringAlignment.Far;
                        break;
                    default:
                        sf.Alignment = StringAlignment.Center;
                        break;
                }
                // Vertical alignment narrows the box that horizontal alignment already adjusted,
                // so both blanks apply together.
                switch (item.Format.Vertical)
                {
                    case VerticalAlignment.Center:
                        sf.LineAlignment = StringAlignment.Center;
                        break;
                    case VerticalAlignment.Top:
                        rectF = new RectangleF(rectF.Left, rectF.Top + item.Format.VerticalBlank, rectF.Width, rectF.Height- item.Format.VerticalBlank);
                        sf.LineAlignment = StringAlignment.Near;
                        break;
                    case VerticalAlignment.Bottom:
                        rectF = new RectangleF(rectF.Left, rectF.Top, rectF.Width, rectF.Height-item.Format.VerticalBlank);
                        sf.LineAlignment = StringAlignment.Far;
                        break;
                    default:
                        sf.LineAlignment = StringAlignment.Center;
                        break;
                }
                // On the printer and in images, background cells are skipped when
                // BackgroundNotPrint is set; print preview always draws them; any other target
                // is design view, which shows the cell's ToString text in a virtual color.
                if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.Image)
                {
                    if (item != null && (!item.IsBackground || !BackgroundNotPrint))
                    {
                        GraphicsTransform.DrawString(ds.Graphics, item.DisplayText, item.Font, new System.Drawing.SolidBrush(item.FontColor), rectF, sf);
                    }
                }
                else if (ds.DrawTarget == DrawTarget.PrintPreview)
                {
                    if (item != null)
                    {
                        GraphicsTransform.DrawString(ds.Graphics, item.DisplayText, item.Font, new System.Drawing.SolidBrush(item.FontColor), rectF, sf);
                    }
                }
                else
                {
                    GraphicsTransform.DrawString(ds.Graphics, item.ToString(), item.Font, new System.Drawing.SolidBrush(item.ToVirtualColor(item.FontColor)), rectF, sf);
                }


                // The offset advances even for a cell whose text was skipped, so later cells keep
                // their positions.
                left += item.Width;
            }

            // Restores the origin and rotation saved at the start so they do not carry into later
            // drawing.
            ds.Load(ps);
        }

        /// <summary>
        /// For each cell this draws the background fill, then the left edge (first cell only), the
        /// right edge, the bottom edge and the top edge. Each step has three branches: print or
        /// image honours BackgroundNotPrint, print preview draws everything, and design view draws
        /// light grey dotted placeholders for missing or invisible lines.
        /// </summary>
        private void DrawCellFrame(DrawGraphics ds)
        {
            for (int i = 0; i <= Cells.Count - 1; i++)
        {
            // The cell's parallelogram in element space, found from the cell widths; see
            // GetCellSpaceRectangle.
            VG.Rectangle rect = GetCellSpaceRectangle(i);

            // The drawing below treats Origin–DotOne as the left edge, DotTwo–DotThree as the
            // right edge, DotOne–DotThree as the bottom edge and Origin–DotTwo as the top edge.
            PointF[] points = new PointF[]{
                rect.Origin,rect.DotOne,rect.DotThree,rect.DotTwo,rect.Origin
            };

            // 填充格子背景颜色
            if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.Image)
            {
                if (i <= Cells.Count - 1 && this[i] != null && (!BackgroundNotPrint || !this[i].IsBackground))
                {
                    ds.Graphics.FillPolygon(new SolidBrush(this[i].BackgroundColor), points);
                }
            }
            else if (ds.DrawTarget == DrawTarget.PrintPreview)
            {
                if (i <= Cells.Count - 1 && this[i] != null)
                {
                    ds.Graphics.FillPolygon(new SolidBrush(this[i].BackgroundColor), points);
                }
            }
            else
            {
                // In design view a cell is shown highlighted only while both it and the element
                // are selected; otherwise its background appears in the virtual color.
                if (this[i].IsSelected && IsSelected)
                {
                    ds.Graphics.FillPolygon(Brushes.RoyalBlue, points);
                }
                else
                {
                    ds.Graphics.FillPolygon(new SolidBrush(this.ToVirtualColor(this[i].BackgroundColor)), points);
                }
            }

            // 绘制左边线
            if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.Image)
            {
                if (i == 0 && VerticalLines[0] != null)
                {
                    if (!VerticalLines[0].IsBackground || !BackgroundNotPrint)
                    {
                        ds.Graphics.DrawLine(VerticalLines[0].Pen, points[0], points[1]);
                    }
                }
            }
            else if (ds.DrawTarget == DrawTarget.PrintPreview)
            {
                if (i == 0 && VerticalLines[0] != null)
                {
                    ds.Graphics.DrawLine(VerticalLines[0].Pen, points[0], points[1]);
                }
            }
            else
            {
                // Only the first cell draws VerticalLines[0]; every other left edge is drawn as
                // the previous cell's right edge.
                if (VerticalLines.Count >= 1 && i == 0)
                {
                    // A missing line, an empty color or a zero width is drawn as a thin dotted
                    // grey line, so the cell outline stays visible while designing.
                    if (VerticalLines[0] == null || (VerticalLines[0] != null && (VerticalLines[0].Color == Color.Empty ||
                        VerticalLines[0].Width == 0)))
                    {
                        Pen pen = new System.Drawing.Pen(System.Drawing.Color.LightGray, (float)0.1);
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        ds.Graphics.DrawLine(pen, points[0], points[1]);
                    }
                    else
                    {
                        ds.Graphics.DrawLine(VerticalLines[0].VirtualPen, points[0], points[1]);
                    }
                }
            }


            // 绘制右边线
            Vector2D vector = rect.DotTwo - rect.DotThree;
            // The right edge is stretched past both corners by half of the widest top line and
            // half of the widest bottom line of this cell and the next, so it covers the corner
            // where they meet. Example: top widths 2 and 4 stretch it by 2 beyond DotTwo.
            Dot2D point2 = rect.DotTwo;
            Dot2D point3 = rect.DotThree;

            // max collects the larger of the two neighbouring top widths, and is reset below for
            // the bottom widths; when both are null or zero the corner is not moved.
            double max = 0.0;
            if (TopLines[i] != null)
            {
                max = TopLines[i].Width;
            }
            if (i + 1 <= TopLines.Count - 1 && TopLines[i + 1] != null && (double)TopLines[i + 1].Width > max)
            {
                max = TopLines[i + 1].Width;
            }
            // vector points from DotThree toward DotTwo, so adding it to DotTwo moves outward past
            // the top corner, and subtracting it from DotThree below moves past the bottom corner.
            if (max > 0)
            {
                vector.Length = max * 0.5;
                point2 = rect.DotTwo + vector;
            }


            // The same vector is reused for the bottom extension after its length is set again.
            max = 0.0;
            if (BottomLines[i] != null)
            {
                max = BottomLines[i].Width;
            }
            if (i + 1 <= BottomLines.Count - 1 && BottomLines[i + 1] != null && (double)BottomLines[i + 1].Width > max)
            {
                max = BottomLines[i + 1].Width;
            }
            if (max > 0)
            {
                vector.Length = max * 0.5;
                point3 = rect.DotThree - vector;
            }
            // For the last cell, VerticalLines[i + 1] is the row's outer right edge; for the other
            // cells it is the divider shared with the next cell.
            if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.Image)
            {
                if (i + 1 <= VerticalLines.Count - 1 && VerticalLines[i + 1] != null)
                {
                    if (!VerticalLines[i + 1].IsBackground || !BackgroundNotPrint)
                    {
                        ds.Graphics.DrawLine(VerticalLines[i + 1].Pen, point2, point3);
                    }
                }
            }
            else if (ds.DrawTarget == DrawTarget.PrintPreview)
            {
                if (i + 1 <= VerticalLines.Count - 1 && VerticalLines[i + 1] != null)
                {

                    ds.Graphics.DrawLine(VerticalLines[i + 1].Pen, point2, point3);

                }
            }
            else
            {
                // The dotted placeholder uses the unextended corners points[3] and points[2],
                // while a real line uses the extended points.
                if (i+1<=VerticalLines.Count-1)
                {
                    if (VerticalLines[i + 1] == null || (VerticalLines[i + 1] != null && (VerticalLines[i + 1].Color == Color.Empty ||
                        VerticalLines[i + 1].Width == 0)))
                    {
                        Pen pen = new System.Drawing.Pen(System.Drawing.Color.LightGray, (float)0.1);
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        ds.Graphics.DrawLine(pen, points[3], points[2]);
                    }
                    else
                    {
                        ds.Graphics.DrawLine(VerticalLines[i + 1].VirtualPen, point2, point3);
                    }
                }

            }

            // 绘制底边
            vector = rect.DotOne - rect.DotThree;
            // vector points from DotThree toward DotOne, so DotOne + vector reaches past the left
            // end and DotThree - vector past the right end.
            point2 = rect.DotOne;
            point3 = rect.DotThree;
            // Only the first cell's bottom edge is stretched by half the outer left line's width.
            if (i == 0 && VerticalLines[0] != null)
            {
                vector.Length = VerticalLines[0].Width * 0.5f;
                point2 = rect.DotOne + vector;
            }
            // With VerticalLines one longer than Cells, Count - 2 is the last cell's index (three
            // cells give four lines, last cell i = 2), so only that cell's bottom edge is
            // stretched by half the outer right line.
            if (i == VerticalLines.Count - 2 && VerticalLines[VerticalLines.Count - 1] != null)
            {
                vector.Length = VerticalLines[VerticalLines.Count - 1].Width * 0.5f;
                point3 = rect.DotThree - vector;
            }
            if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.Image)
            {
                if (i <= BottomLines.Count - 1 && BottomLines[i] != null)
                {
                    if (!BottomLines[i].IsBackground || !BackgroundNotPrint)
                    {
                        ds.Graphics.DrawLine(BottomLines[i].Pen, point2, point3);
                    }
                }
            }
            else if (ds.DrawTarget == DrawTarget.PrintPreview)
            {
                if (i <= BottomLines.Count - 1 && BottomLines[i] != null)
                {
                    ds.Graphics.DrawLine(BottomLines[i].Pen, point2, point3);
                }
            }
            else
            {
                if (i<= BottomLines.Count - 1)
                {
                    if (BottomLines[i] == null || (BottomLines[i] != null && (BottomLines[i].Color == Color.Empty ||
                        BottomLines[i].Width == 0)))
                    {
                        Pen pen = new System.Drawing.Pen(System.Drawing.Color.LightGray, (float)0.1);
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        ds.Graphics.DrawLine(pen, point2, point3);
                    }
                    else
                    {
                        ds.Graphics.DrawLine(BottomLines[i].VirtualPen, point2, point3);
                    }
                }
            }

            // 绘制顶边线
            vector = rect.Origin - rect.DotTwo;
            // The top edge uses the same end extensions as the bottom edge, measured from Origin
            // toward DotTwo.
            point2 = rect.Origin;
            point3 = rect.DotTwo;
            if (i == 0 && VerticalLines[0] != null)
            {
                vector.Length = VerticalLines[0].Width * 0.5f;
                point2 = rect.Origin + vector;
            }
            // As with the bottom edge, this condition picks the last cell and stretches the top
            // edge's right end.
            if (i == VerticalLines.Count - 2 && VerticalLines[VerticalLines.Count - 1] != null)
            {
                vector.Length = VerticalLines[VerticalLines.Count - 1].Width * 0.5f;
                point3 = rect.DotTwo - vector;
            }
            if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.Image)
            {
                if (i <= TopLines.Count - 1 && TopLines[i] != null)
                {
                    if (!TopLines[i].IsBackground || !BackgroundNotPrint)
                    {
                        ds.Graphics.DrawLine(TopLines[i].Pen, point2, point3);
                    }
                }
            }
            else if (ds.DrawTarget == DrawTarget.PrintPreview)
            {
                if (i <= TopLines.Count - 1 && TopLines[i] != null)
                {
                    ds.Graphics.DrawLine(TopLines[i].Pen, point2, point3);
                }
            }
            else
            {
                if (i<= TopLines.Count - 1)
                {
                    if (TopLines[i] == null || (TopLines[i] != null && (TopLines[i].Color == Color.Empty ||
                        TopLines[i].Width == 0)))
                    {
                        Pen pen = new System.Drawing.Pen(System.Drawing.Color.LightGray, (float)0.1);
                        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                        ds.Graphics.DrawLine(pen, point2, point3);
                        // The top edge is the last step of the loop body, so continue only skips
                        // the VirtualPen line below after a placeholder has been drawn.
                        continue;
                    }
                }
                if (i <= TopLines.Count - 1)
                {
                    ds.Graphics.DrawLine(TopLines[i].VirtualPen, point2, point3);
                }

            }
        }

        }

        #region ICell 成员

        /// <summary>
        /// Raises CellValueChanged to any subscribers.
        /// </summary>
        protected virtual void OnCellValueChanged(System.EventArgs e)
        {
            if (CellValueChanged != null)
            {
                CellValueChanged(this, e);
            }
        }

        public event System.EventHandler CellValueChanged;
        #endregion

        #region UI属性
        /// <summary>
        /// 获取或者设置单元格集合
        /// </summary>
        [CategoryByCulture("Category_Cell", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("TextLinks_Cells_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("TextLinks_Cells_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [Obfuscation(Exclude=true)]
        public WorkLayerCollection<TextLinksCell> Cells
        {
            get
            {
                // The collection is marked read-only in both constructors after its event handlers
                // are attached.
                return _Cells;
            }
        }
        #endregion

        #region 外观，继承属性
        /// <summary>
        /// 站点内的背景颜色
        /// </summary>
        [Browsable(false)]
        [Obfuscation(Exclude=true)]
        public new Color BackgroundColor
        {
            // BackgroundColor is hidden from the property grid and its setter discards the value,
            // so the element always reports the base color.
            get
            {
                return base.BackgroundColor;
            }
            set
            {
            }
        }

        /// <summary>
        /// 站点内的前景颜色
        /// </summary>
        [Browsable(false)]
        [Obfuscation(Exclude=true)]
        public new Color ForegroundColor
        {
            get
            {
                return base.ForegroundColor;
            }
            set
            {
            }
        }

        [Browsable(false)]
        [Obfuscation(Exclude=true)]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
            }
        }

        /// <summary>
        /// Every cell is given the element's font before the base notification runs, replacing any
        /// font set on a single cell.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            foreach (TextLinksCell item in Cells)
            {
                item.Font = Font;
            }

            base.OnFontChanged(e);
        }

        /// <summary>
        /// As with the font, every cell's font color is replaced with the element's color.
        /// </summary>
        protected override void OnFontColorChanged(EventArgs e)
        {
            foreach (TextLinksCell item in Cells)
            {
                item.FontColor = FontColor;
            }

            base.OnFontColorChanged(e);
        }

        /// <summary>
        /// Every cell receives the element's TextFormat, which also replaces each cell's alignment
        /// and blanks.
        /// </summary>
        protected override void OnTextFormatChanged(EventArgs e)
        {
            foreach (TextLinksCell item in Cells)
            {
                item.Format = TextFormat;
            }

            base.OnTextFormatChanged(e);
        }



        #endregion

        #region 格子属性

        [NonSerialized]
        private static float _InitCellWidth = 30;


        /// <summary>
        /// 获取或者设置默认单元格宽度
        /// </summary>
        public static float InitCellWidth
        {
            set
            {
                // Values at or below float.Epsilon are ignored, so the default width of 30 stays.
                if (_InitCellWidth != value && value > float.Epsilon)
                {
                    _InitCellWidth = value;
                }
            }
            get { return _InitCellWidth; }
        }

        /// <summary>
        /// 获取宽度
        /// </summary>
        protected float Width
        {
            // The row's current length along Side1; after ReCalculateContainRectangle this equals
            // the sum of the cell widths, and it is 0 when there is no graph.
            get
            {
                if (InsideRectangle != null)
                {
                    return (float)InsideRectangle.Side1.Length;
                }
                return 0;
            }
        }

        [NonSerialized]
        private static int _DefaultCellCount = 3;

        /// <summary>
        /// 获取或者设置格子数量
        /// </summary>
        public static int DefaultCellCount
        {
            set
            {
                // Counts below 1 are ignored, so the default stays at least 1.
                if (_DefaultCellCount != value && value >= 1)
                {
                    _DefaultCellCount = value;
                }
            }
            get
            {
                return _DefaultCellCount;
            }
        }

        #endregion

        /// <summary>
        /// Filled by Cell_SelectedChanged, so cells appear in the order they were selected, not in
        /// Cells order.
        /// </summary>
        private WorkLayerCollection<TextLinksCell> _SelectedSells = new WorkLayerCollection<TextLinksCell>();
        [Obfuscation(Exclude=true)]
        private WorkLayerCollection<TextLinksCell> _Cells = new WorkLayerCollection<TextLinksCell>();
        /// <summary>
        /// TopLines and BottomLines each hold exactly one entry per cell, kept in step by
        /// Cells_Added, Cells_Inserted and Cells_Removed; entries may be null.
        /// </summary>
        private WorkLayerCollection<SideLine> _TopLines = new WorkLayerCollection<SideLine>();
        private WorkLayerCollection<SideLine> _BottomLines = new WorkLayerCollection<SideLine>();
        /// <summary>
        /// Entry 0 is the row's outer left edge and entry Cells.Count is the outer right edge, so
        /// three cells use four vertical lines.
        /// </summary>
        private WorkLayerCollection<SideLine> _VerticalLines = new WorkLayerCollection<SideLine>();//为了便于操作此处索引和_Cells的索引相差1
        private bool _FrameIsBackground;

        /// <summary>
        /// 矩形矩形区域内部
        /// </summary>
        private VG.Rectangle InsideRectangle
        {
            get
            {
                // A direct cast, so any graph other than a VG.Rectangle throws here, and a null
                // Graph yields null.
                return (VG.Rectangle)Graph;
            }
        }


        public TextLinksCell this[int position]
        {
            get
            {
                return Cells[position];
            }
        }

        /// <summary>
        /// Returns the point where cell index starts: Origin moved along Side1 by the fraction that
        /// the widths of the earlier cells make of Side1's length. Example: widths 10, 20 and 30
        /// with Side1 length 60 give index 2 at 30/60, halfway along. Index 0 gives Origin, and the
        /// result is null without a graph.
        /// </summary>
        protected Dot2D GetScaleDots(int index)
        {
            Dot2D result = null;
            float all = 0.0f;
            float current = 0.0f;
            if (InsideRectangle != null)
            {
                all = (float)InsideRectangle.Side1.Length;
                // Sums the widths of cells 0 through index - 1, so index may equal Cells.Count to
                // get the right end when the widths fill Side1.
                for (int i = 0; i <= index - 1; i++)
                {
                    current += this[i].Width;
                }
                result = InsideRectangle.Origin + InsideRectangle.Side1 * current / all;
            }
            return result;
        }

        /// <summary>
        /// 包含边线宽度的显示区域
        /// </summary>
        public override RectangleF Region
        {
            get
            {
                // The returned region includes room for the border strokes, so refreshes cover
                // lines that extend beyond the graph.
                float topWidth = 0.0f;
                float bottomWidth = 0.0f;
                float leftWidth = 0.0f;
                float rightWidth = 0.0f;
                foreach (var item in TopLines)
                {
                    if (item != null)
                    {
                        topWidth += item.Width;
                    }
                }
                foreach (var item in BottomLines)
                {
                    if (item != null)
                    {
                        bottomWidth += item.Width;
                    }
                }
                if (VerticalLines.Count >= 1 && VerticalLines[0] != null)
                {
                    leftWidth = VerticalLines[0].Width;
                }
                if (VerticalLines.Count >= 2 && VerticalLines[VerticalLines.Count - 1] != null)
                {
                    rightWidth = VerticalLines[VerticalLines.Count - 1].Width;
                }
                // Inflates each side horizontally by the wider outer vertical line, and vertically
                // by the larger of the summed top widths and the summed bottom widths. Example:
                // three top lines of width 1 add 3 above and below.
                return RectangleF.Inflate(base.Region, System.Math.Max(leftWidth, rightWidth), System.Math.Max(topWidth, bottomWidth));
            }
        }

        /// <summary>
        /// 计算格子的外接矩形
        /// </summary>
        public RectangleF CalculateCellRectangle(int position)
        {
            // Returns RectangleF.Empty when there is no graph; otherwise the result is the
            // axis-aligned bounding box of the cell's four corners, which is larger than the cell
            // when the element is rotated.
            if (InsideRectangle != null)
            {
                VG.Rectangle cellRect = GetCellSpaceRectangle(position);
                if (cellRect != null)
                {
                    PointF origin = (PointF)cellRect.Origin;
                    PointF dotOne = (PointF)cellRect.DotOne;
                    PointF dotTwo = (PointF)cellRect.DotTwo;
                    PointF dotThree = (PointF)cellRect.DotThree;
                    // Taking the minimum and maximum over all four corners gives the right box
                    // whatever the rotation and corner order.
                    float left = System.Math.Min(origin.X, System.Math.Min(dotOne.X, System.Math.Min(dotTwo.X, dotThree.X)));
                    float top = System.Math.Min(origin.Y, System.Math.Min(dotOne.Y, System.Math.Min(dotTwo.Y, dotThree.Y)));
                    float right = System.Math.Max(origin.X, System.Math.Max(dotOne.X, System.Math.Max(dotTwo.X, dotThree.X)));
                    float bottom = System.Math.Max(origin.Y, System.Math.Max(dotOne.Y, System.Math.Max(dotTwo.Y, dotThree.Y)));
                    return new RectangleF(left, top, right - left, bottom - top);
                }
            }
            return RectangleF.Empty;
        }

        /// <summary>
        /// 获取格子的空间矩形
        /// </summary>
        protected VG.Rectangle GetCellSpaceRectangle(int position)
        {
            // Cell position starts at GetScaleDots(position) and has the full row height Side0.
            VG.Rectangle result = null;
            Dot2D start = GetScaleDots(position);
            // The last cell always reaches InsideRectangle.DotTwo, so it absorbs any gap between
            // the summed widths and Side1's length instead of leaving space or overlapping.
            if (position == Cells.Count - 1)
            {
                result = new VG.Rectangle(start, InsideRectangle.Side0, InsideRectangle.DotTwo - start);
            }
            else
            {
                // Side1 divided by its own length is a unit direction, so scaling it by the cell
                // width gives a side exactly Width long along the row.
                result = new VG.Rectangle(start, InsideRectangle.Side0, InsideRectangle.Side1 * (double)this[position].Width / InsideRectangle.Side1.Length);
            }
            return result;
        }

        [NonSerialized]
        private CheckPointArgs _CurOperateItem = null;

        /// <summary>
        /// The border or cell hit by the last mouse down; reading it when unset creates a
        /// CellItem.Null item with a null Position.
        /// </summary>
        protected CheckPointArgs CurTextLinksOperateItem
        {
            get
            {
                if (_CurOperateItem == null)
                {
                    // The item is created lazily, so after InsideMouseUp clears it the next read
                    // gets a fresh Null item.
                    _CurOperateItem = new CheckPointArgs(CellItem.Null, null);
                }
                return _CurOperateItem;
            }
            private set
            {
                _CurOperateItem = value;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TextLinks()
        {
            // The default element has no edit button or transform control points, and starts as a
            // DefauteSize rectangle at the origin; the handlers that follow keep the line lists in
            // step with Cells.
            EditButtonViald = false;
            Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF((Point)(new Point(0, 0)), DefauteSize));
            this.Transforms.ControlPointsViald = false;
            IsActived = true;

            Cells.Added += new EventHandler<AddObjectEventArgs<TextLinksCell>>(Cells_Added);
            Cells.Inserted += new EventHandler<InsertObjectEventArgs<TextLinksCell>>(Cells_Inserted);
            Cells.Removed += new EventHandler<InsertObjectEventArgs<TextLinksCell>>(Cells_Removed);
            TopLines.IndexedReplaced += new EventHandler<IndexeEventArgs<SideLine>>(TopLines_IndexedReplaced);
            BottomLines.IndexedReplaced += new EventHandler<IndexeEventArgs<SideLine>>(BottomLines_IndexedReplaced);
            VerticalLines.IndexedReplaced += new EventHandler<IndexeEventArgs<SideLine>>(VerticalLines_IndexedReplaced);
            Cells.AddedChild += new EventHandler<AddObjectEventArgs<TextLinksCell>>(Cells_AddedChild);
            Cells.InsertedChild += new EventHandler<InsertObjectEventArgs<TextLinksCell>>(Cells_InsertedChild);
            Cells.RemovedChild += new EventHandler<InsertObjectEventArgs<TextLinksCell>>(Cells_RemovedChild);
            Cells.IsReadOnly = true;

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TextLinks(PointF location, bool b_create)
            : base(location, b_create)
        {
            EditButtonViald = false;
            // An element created interactively starts as a 2 by 2 rectangle, with the size
            // rectangle's current operation preset to a SizeDot item; otherwise it takes
            // DefauteSize at the given location.
            if (b_create)
            {
                Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(location, new SizeF(2,2)));
                SizeRectangle.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 3);
            }
            else
            {
                Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(location, DefauteSize));
            }
            this.Transforms.ControlPointsViald = false;
            IsActived = true;

            // The same subscriptions as the parameterless constructor; both must be kept in step
            // when handlers are added or removed.
            Cells.Added += new EventHandler<AddObjectEventArgs<TextLinksCell>>(Cells_Added);
            Cells.Inserted += new EventHandler<InsertObjectEventArgs<TextLinksCell>>(Cells_Inserted);
            Cells.Removed += new EventHandler<InsertObjectEventArgs<TextLinksCell>>(Cells_Removed);
            TopLines.IndexedReplaced += new EventHandler<IndexeEventArgs<SideLine>>(TopLines_IndexedReplaced);
            BottomLines.IndexedReplaced += new EventHandler<IndexeEventArgs<SideLine>>(BottomLines_IndexedReplaced);
            VerticalLines.IndexedReplaced += new EventHandler<IndexeEventArgs<SideLine>>(VerticalLines_IndexedReplaced);
            Cells.AddedChild += new EventHandler<AddObjectEventArgs<TextLinksCell>>(Cells_AddedChild);
            Cells.InsertedChild += new EventHandler<InsertObjectEventArgs<TextLinksCell>>(Cells_InsertedChild);
            Cells.RemovedChild += new EventHandler<InsertObjectEventArgs<TextLinksCell>>(Cells_RemovedChild);
            Cells.IsReadOnly = true;

        }

        /// <summary>
        /// Hidden from the property grid; it reads and writes the base value unchanged.
        /// </summary>
        [Browsable(false)]
        [Obfuscation(Exclude=true)]
        public new bool AutoAdjectFontSize
        {
            get
            {
                return base.AutoAdjectFontSize;
            }
            set
            {
                base.AutoAdjectFontSize = value;
            }
        }


        void Cells_RemovedChild(object sender, InsertObjectEventArgs<TextLinksCell> e)
        {
            // The input box is closed first so it does not stay on a cell that is gone, and the
            // width is recalculated before the refresh region is taken.
            CloseInputBox();
            ReCalculateContainRectangle();

            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));

            // IsSelected is cleared while Cell_SelectedChanged is still attached, so the removed
            // cell also leaves SelectedCells before its handlers are detached.
            if (e.Object != null)
            {
                e.Object.IsSelected = false;
                e.Object.TargetDataSourceChanged -= new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(Object_DataSourceChanged);
                e.Object.FillDataValidChanged -= new EventHandler(Object_FillDataValidChanged);
                e.Object.IsSelectedChanged -= new EventHandler(Cell_SelectedChanged);
                e.Object.VisualUpdate -= new EventHandler(Cell_Changed);
                e.Object.WidthChanged -= Object_WidthChanged;
            }
        }

        void Cells_InsertedChild(object sender, InsertObjectEventArgs<TextLinksCell> e)
        {
            CloseInputBox();
            ReCalculateContainRectangle();

            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));

            if (e.Object != null)
            {
                // Attaches the element to the new cell's selection, repaint, data source,
                // fill-data and width events, then sets the cell's FillContainer to the element's
                // container and its Container to this element.
                e.Object.IsSelectedChanged += new EventHandler(Cell_SelectedChanged);
                e.Object.VisualUpdate += new EventHandler(Cell_Changed);
                e.Object.TargetDataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(Object_DataSourceChanged);
                e.Object.FillDataValidChanged += new EventHandler(Object_FillDataValidChanged);
                e.Object.FillContainer = Container;
                e.Object.Container = this;
                e.Object.WidthChanged += Object_WidthChanged;
            }
        }

        /// <summary>
        /// FillDataValid is true when any cell has fill data; with no cells, or none set, it is
        /// false.
        /// </summary>
        void Object_FillDataValidChanged(object sender, EventArgs e)
        {
            bool result = false;
            foreach (var item in Cells)
            {
                if (item.FillDataValid)
                {
                    result = true;
                    break;
                }
            }
            FillDataValid = result;
        }



        void Cells_AddedChild(object sender, AddObjectEventArgs<TextLinksCell> e)
        {
            CloseInputBox();
            ReCalculateContainRectangle();

            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));

            if (e.Object != null)
            {
                // Like Cells_InsertedChild, this subscribes FillDataValidChanged, so cells added
                // this way also update the element's FillDataValid.
                e.Object.FillDataValidChanged += new EventHandler(Object_FillDataValidChanged);
                e.Object.IsSelectedChanged += new EventHandler(Cell_SelectedChanged);
                e.Object.VisualUpdate += new EventHandler(Cell_Changed);
                e.Object.TargetDataSourceChanged += new EventHandler<ObjectReplaceEventArgs<TargetDataSource>>(Object_DataSourceChanged);
                e.Object.FillContainer = Container;
                e.Object.Container = this;
                e.Object.WidthChanged += Object_WidthChanged;
            }
        }

        /// <summary>
        /// A width change lengthens or shortens Side1 to the new sum before the refresh, so
        /// GetScaleDots and the drawing use the new layout.
        /// </summary>
        void Object_WidthChanged(object sender, EventArgs e)
        {
            ReCalculateContainRectangle();

            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }

        /// <summary>
        /// Vertical line changes also recalculate the row length before refreshing; top and bottom
        /// line changes below only refresh.
        /// </summary>
        void VerticalLines_IndexedReplaced(object sender, IndexeEventArgs<SideLine> e)
        {
            ReCalculateContainRectangle();
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }

        void BottomLines_IndexedReplaced(object sender, IndexeEventArgs<SideLine> e)
        {
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }

        void TopLines_IndexedReplaced(object sender, IndexeEventArgs<SideLine> e)
        {
            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
        }

        void Cells_Removed(object sender, InsertObjectEventArgs<TextLinksCell> e)
        {
            // Top and bottom lines are removed at the cell's own index, keeping one entry per
            // remaining cell.
            TopLines.RemoveAt(e.Index);
            BottomLines.RemoveAt(e.Index);
            // Normally the line on the removed cell's right (index + 1) goes, so its left line
            // stays as the boundary. Example: with lines v0 to v3 for three cells, removing cell 0
            // drops v1 and keeps v0 as the outer left edge. The first branch runs only when the
            // index is at or past the last vertical entry.
            if (e.Index >= VerticalLines.Count - 1)
            {
                VerticalLines.RemoveAt(e.Index);
            }
            else
            {
                VerticalLines.RemoveAt(e.Index + 1);
            }
        }

        /// <summary>
        /// A cell inserted at e.Index takes its top and bottom lines from the cell before it, or
        /// from cell 0 when it goes to the front, and its new right edge copies
        /// VerticalLines[e.Index]. Example: lines v0, v1, v2 with an insert at 1 become v0, v1, v1,
        /// v2.
        /// </summary>
        void Cells_Inserted(object sender, InsertObjectEventArgs<TextLinksCell> e)
        {
            SideLine top = null, bottom = null, left = null;
            // When the list is empty a new SideLine is used instead, so the first cell still gets
            // a top line.
            if (TopLines.Count <= 0)// 初始化边线
            {
                top = new SideLine();
            }
            else if (e.Index == 0)
            {
                top = TopLines[0];
            }
            else
            {
                top = TopLines[e.Index - 1];
            }
            if (BottomLines.Count <= 0)
            {
                bottom = new SideLine();
            }
            else if (e.Index == 0)
            {
                bottom = BottomLines[0];
            }
            else
            {
                bottom = BottomLines[e.Index - 1];
            }
            // With no vertical lines yet, one line is added here and the insert below adds a
            // second, so the first cell gets both a left and a right edge.
            if (VerticalLines.Count <= 0)
            {
                left = new SideLine();
                VerticalLines.Add(left);
            }
            else if (e.Index == 0)
            {
                left = VerticalLines[0];
            }
            else
            {
                left = VerticalLines[e.Index];
            }
            // The inserts run after the lines are picked, so the reads above see the lists before
            // the new cell is counted.
            TopLines.Insert(e.Index, top);
            BottomLines.Insert(e.Index, bottom);
            VerticalLines.Insert(e.Index + 1, left);
        }

        void Cells_Added(object sender, AddObjectEventArgs<TextLinksCell> e)
        {
            // Adding a cell at the end copies the current last top line; the Count check adds at
            // most one entry per event and only while TopLines is shorter than Cells.
            if (TopLines.Count < Cells.Count)// 初始化边线
            {
                SideLine top;
                if (TopLines.Count <= 0)// 初始化顶边线
                {
                    top = new SideLine();
                }
                else
                {
                    top = TopLines[TopLines.Count - 1];
                }
                // 添加该顶边线
                TopLines.Add(top);
            }
            if (BottomLines.Count < Cells.Count)
            {
                SideLine bottom;
                if (BottomLines.Count <= 0)
                {
                    bottom = new SideLine();
                }
                else
                {
                    bottom = BottomLines[BottomLines.Count - 1];
                }
                BottomLines.Add(bottom);
            }
            // VerticalLines must reach Cells.Count + 1. For the first cell two new entries are
            // added (one here and one below); after that, the last line is repeated as the new
            // right edge.
            if (VerticalLines.Count < Cells.Count + 1)
            {
                SideLine left;
                if (VerticalLines.Count <= 0)
                {
                    left = new SideLine();
                    VerticalLines.Add(left);
                }
                else
                {
                    left = VerticalLines[VerticalLines.Count - 1];
                }
                VerticalLines.Add(left);
            }
        }

        /// <summary>
        /// A cell's data-source change is passed to the element's own OnDataSourceChanged with the
        /// same event arguments.
        /// </summary>
        void Object_DataSourceChanged(object sender, ObjectReplaceEventArgs<TargetDataSource> e)
        {
            base.OnDataSourceChanged(e);
        }


        [Browsable(false)]
        public override int DataCount
        {
            get
            {
                // The element reports the largest DataCount among its cells; for example counts 2,
                // 5 and 3 give 5, and no cells give 0.
                int result = 0;
                foreach (Cell item in Cells)
                {
                    if (item.DataCount > result)
                    {
                        result = item.DataCount;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// The IsGrayChanged subscription moves from the old container to the new one, so only the
        /// current container drives the border background update.
        /// </summary>
        protected override void OnContainerChanged(ObjectReplaceEventArgs<VisualContainer> e)
        {
            base.OnContainerChanged(e);
            if (e.OldObject != null)
            {
                e.OldObject.IsGrayChanged -= new EventHandler(NewObject_IsGrayChanged);
            }
            if (e.NewObject != null)
            {
                e.NewObject.IsGrayChanged += new EventHandler(NewObject_IsGrayChanged);
            }

            // Each cell's FillContainer follows the element's new container, matching what the
            // child-add handlers set.
            foreach (var item in this.Cells)
            {
                item.FillContainer = this.Container;
            }
        }


        /// <summary>
        /// Hidden from the property grid; it reads and writes the base value unchanged.
        /// </summary>
        [Browsable(false)]
        [Obfuscation(Exclude=true)]
        public new TargetDataSource TargetDataSource
        {
            get
            {
                return base.TargetDataSource;
            }
            set
            {
                base.TargetDataSource = value;
            }
        }

        [Browsable(false)]
        [Obfuscation(Exclude=true)]
        public new bool FillDataValid
        {
            get
            {
                return base.FillDataValid;
            }
            set
            {
                base.FillDataValid = value;
            }
        }

        /// <summary>
        /// The input box opens only when the click lands inside a cell whose index matches the one
        /// recorded at mouse down, so a press and release over different cells does not start
        /// editing.
        /// </summary>
        protected override void InsideMouseClick(MouseEventArgs e)
        {
            CheckPointArgs clickItem = CheckPointOn(e.GSPoint);
            if (clickItem.ElementItem == CellItem.Cell && CurTextLinksOperateItem.Position.X == clickItem.Position.X)
            {
                ShowInputBox(e.DrawGraphics, e.GSPoint);
            }
            base.InsideMouseClick(e);
        }

        protected override void OnTabKeyDown(KeyEventArgs e)
        {
            // Tab moves editing to the next cell while one remains; on the last cell it falls
            // through to the base handling.
            if (Cells.IndexOf(InputCell) + 1 <= Cells.Count - 1)
            {
                ShowInputBox(e.DrawGraphics);
            }
            else
            {
                base.OnTabKeyDown(e);
            }
        }

        /// <summary>
        /// Opens the box on the cell after the one being edited, or on cell 0 when no box is
        /// showing. Example: editing cell 1 of 3 moves to cell 2, while editing cell 2 closes the
        /// box, opens nothing and returns false.
        /// </summary>
        public override bool ShowInputBox(DrawGraphics dg)
        {
            bool result = false;
            int index = 0;
            // The next index is read before CloseInputBox because closing sets InputCell to null.
            if (InputBoxDisplaying)
            {
                index = Cells.IndexOf(InputCell) + 1;
                CloseInputBox();
            }
            // The text comes from the cell's DataValue when it has fill data, and from its plain
            // Text otherwise.
            if (index <= Cells.Count - 1)
            {
                RectangleF cellRect = CalculateCellRectangle(index);
                // This overload checks the cell's own flag, as the point overload does.
                if (this[index].FillDataValid)
                {
                    result = ShowInputBox(dg, this[index].DataValue.ToString(), this[index].Font, this[index].Format.Horizontal, cellRect);
                }
                else
                {
                    result = ShowInputBox(dg, this[index].Text, this[index].Font, this[index].Format.Horizontal, cellRect);
                }
                

                // InputCell is set after the box opens, which selects the cell and repaints the
                // element.
                InputCell = this[index];
            }
            return result;
        }

        /// <summary>
        /// Opens the box on the cell under point, using CheckPointOn's X index whatever item was
        /// hit. A point near cell i's right border reports index i + 1, and the row's outer right
        /// border gives Cells.Count, which the range check rejects.
        /// </summary>
        public override bool ShowInputBox(DrawGraphics dg, PointF point)
        {
            if (InputBoxDisplaying)
            {
                CloseInputBox();
            }
            bool result = false;
            // X is -1 when the point hits nothing, which the check below also rejects.
            int index = CheckPointOn(point).Position.X;
            if (index >= 0 && index <= Cells.Count - 1)
            {
                RectangleF cellRect = CalculateCellRectangle(index);
                if (this[index].FillDataValid)
                {
                    result = ShowInputBox(dg, this[index].DataValue.ToString(), this[index].Font, this[index].Format.Horizontal, cellRect);
                }
                else
                {
                    result = ShowInputBox(dg, this[index].Text, this[index].Font, this[index].Format.Horizontal, cellRect);
                }
                InputCell = this[index];
            }
            return result;
        }

        [Browsable(false)]
        protected override string DisplayText
        {
            // While a cell is being edited, the element's display text is that cell's text, so
            // edits in the input box go to the cell rather than the element.
            get
            {
                if (InputCell != null)
                {
                    return InputCell.Text;
                }
                else
                {
                    return base.DisplayText;
                }
            }
            set
            {
                if (InputCell != null)
                {
                    InputCell.DisplayText = value;
                }
                else
                {
                    base.DisplayText = value;
                }
            }
        }

        /// <summary>
        /// Keeps SelectedCells matching each cell's IsSelected. The Contains check stops a cell
        /// from being added twice, and a deselected cell is removed.
        /// </summary>
        void Cell_SelectedChanged(object sender, System.EventArgs e)
        {
            TextLinksCell cell = sender as TextLinksCell;
            if (cell == null)
            {
                return;
            }
            if (cell.IsSelected)
            {
                if (!SelectedCells.Contains(cell))
                {
                    SelectedCells.Add(cell);
                }
            }
            else
            {
                SelectedCells.Remove(cell);
            }
        }

        /// <summary>
        /// Any repaint request from a cell refreshes the whole element region, since cell borders
        /// and text are drawn by the element.
        /// </summary>
        void Cell_Changed(object sender, System.EventArgs e)
        {
            OnVisualUpdate(new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(), true, true, true));
        }

        [Obfuscation(Exclude=true)]
        [TypeConverterAttribute(typeof(Fennerel.Math.Design.BooleanConverter))]
        [CategoryByCulture("Category_Appearance", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("TextLinks_FrameIsBackground_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("TextLinks_FrameIsBackground_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        public bool FrameIsBackground
        {
            get
            {
                return _FrameIsBackground;
            }
            // Assigning the same value does nothing; a real change pushes the flag to every border
            // line through OnFrameIsBackgroundChanged.
            set
            {
                if (_FrameIsBackground != value)
                {
                    _FrameIsBackground = value;
                    OnFrameIsBackgroundChanged(System.EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// When AutoBackground is on and the container is gray, every non-null border line takes
        /// FrameIsBackground; in every other case all lines are set to not background.
        /// </summary>
        void NewObject_IsGrayChanged(object sender, EventArgs e)
        {
            if (AutoBackground && Container != null && Container.IsGray)
            {
                foreach (var item in TopLines)
                {
                    if (item != null)
                    {
                        item.IsBackground = FrameIsBackground;
                    }
                }
                foreach (var item in BottomLines)
                {
                    if (item != null)
                    {
                        item.IsBackground = FrameIsBackground;
                    }
                }
                foreach (var item in VerticalLines)
                {
                    if (item != null)
                    {
                        item.IsBackground = FrameIsBackground;
                    }
                }
            }
            else
            {
                foreach (var item in TopLines)
                {

                    if (item != null)
                    {
                        item.IsBackground = false;
                    }
                }
                foreach (var item in BottomLines)
                {
                    if (item != null)
                    {
                        item.IsBackground = false;
                    }
                }
                foreach (var item in VerticalLines)
                {
                    if (item != null)
                    {
                        item.IsBackground = false;
                    }
                }
            }
        }

        /// <summary>
        /// Sets IsBackground on each non-null top, bottom and vertical line with updates held back,
        /// then refreshes once, and only then raises FrameIsBackgroundChanged so subscribers see
        /// the lines already changed.
        /// </summary>
        protected virtual void OnFrameIsBackgroundChanged(System.EventArgs e)
        {
            NotUpdataFlag = true;
            foreach (var item in TopLines)
            {
                if (item != null)
                {
                    item.IsBackground = FrameIsBackground;
                }
            }
            foreach (var item in BottomLines)
            {
                if (item != null)
                {
                    item.IsBackground = FrameIsBackground;
                }
            }
            foreach (var item in VerticalLines)
            {
                if (item != null)
                {
                    item.IsBackground = FrameIsBackground;
                }
            }
            NotUpdataFlag = false;

            OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));

            if (FrameIsBackgroundChanged != null)
            {
                FrameIsBackgroundChanged(this, e);
            }
        }

        /// <summary>
        /// Hidden from the property grid; it reads and writes the base value unchanged.
        /// </summary>
        [Browsable(false)]
        public new bool IsBackground
        {
            get
            {
                return base.IsBackground;
            }
            set
            {
                base.IsBackground = value;
            }
        }

        public event EventHandler FrameIsBackgroundChanged;
        /// <summary>
        /// 获取顶边
        /// </summary>
        protected WorkLayerCollection<SideLine> TopLines
        {
            get
            {
                return _TopLines;
            }
        }
        /// <summary>
        /// 获取底边
        /// </summary>
        protected WorkLayerCollection<SideLine> BottomLines
        {
            get
            {
                return _BottomLines;
            }
        }
        /// <summary>
        /// 获取边线
        /// </summary>
        protected WorkLayerCollection<SideLine> VerticalLines
        {
            get
            {
                return _VerticalLines;
            }
        }

        /// <summary>
        /// 获取选中的单元格集合
        /// </summary>
        [Browsable(false)]
        public WorkLayerCollection<TextLinksCell> SelectedCells
        {
            // The collection Cell_SelectedChanged maintains; SideFrame and the mouse handlers
            // clear it by setting each cell's IsSelected rather than by editing the list.
            get
            {
                return _SelectedSells;
            }
        }

        /// <summary>
        /// Returns the first border or cell hit by point, testing cells from left to right. The
        /// default is CellItem.Null with X = -1. A border within four PelsWidth returns right away;
        /// otherwise a point inside a cell gives CellItem.Cell with X set to that cell's index.
        /// </summary>
        public CheckPointArgs CheckPointOn(PointF point)
        {
            CheckPointArgs result = new CheckPointArgs(CellItem.Null, new Position(-1, 0));
            if (InsideRectangle != null)
            {
                // Each cell's border is tested before its interior, and earlier cells first, so a
                // point near a shared divider is reported by the left-hand cell.
                for (int i = 0; i <= Cells.Count - 1; i++)
                {
                    // 获取准确的空间格子
                    VG.Rectangle cellSpaceRect = GetCellSpaceRectangle(i);
                    Distance dis = Measure2D.DotToBorderParallelogram(new Dot2D(point), cellSpaceRect);
                    if (dis.Length <= VisualBase.PelsWidth * 4)
                    {
                        // Sides 0 and 2 map to vertical lines at X = i and X = i + 1, matching the
                        // VerticalLines numbering. Sides 1 and 3 map to horizontal lines, with Y =
                        // 0 and Y = 1 telling the two edges apart for InsideMouseMove.
                        switch (dis.SecondSideNumber)
                        {
                            case 0:
                                result.ElementItem = CellItem.VerticalLine;
                                result.Position.X = i;
                                result.Position.Y = 0; 
                                break;
                            case 1:
                                result.ElementItem = CellItem.HorizontalLine;
                                result.Position.X = i;
                                result.Position.Y = 0; 
                                break;
                            case 2:
                                result.ElementItem = CellItem.VerticalLine;
                                result.Position.X = i + 1;
                                result.Position.Y = 0; 
                                break;
                            case 3:
                                result.ElementItem = CellItem.HorizontalLine;
                                result.Position.X = i;
                                result.Position.Y = 1; 
                                break;
                        }
                        return result;
                    }
                    else
                    {
                        // A point inside a cell ends the search without checking later cells.
                        if (cellSpaceRect.Contain(new Dot2D(point)))
                        {
                            result.ElementItem = CellItem.Cell;
                            result.Position.X = i;
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Deselecting the element deselects every cell. The loop runs backwards because each
        /// deselection removes the cell from SelectedCells through Cell_SelectedChanged, and the
        /// input box is then closed.
        /// </summary>
        protected override void OnIsSelectedChanged(EventArgs e)
        {
            if (!IsSelected)
            {
                // Iterating from the end keeps the remaining indexes valid while the list shrinks.
                for (int i = SelectedCells.Count - 1; i >= 0; i--)
                {
                    SelectedCells[i].IsSelected = false;
                }
                CloseInputBox();
            }
            base.OnIsSelectedChanged(e);
        }

        /// <summary>
        /// While a border is being dragged the element claims the point regardless of the base
        /// test, so the drag keeps receiving mouse input.
        /// </summary>
        public override bool Capture(PointF point)
        {
            if (CurTextLinksOperateItem.ElementItem == CellItem.HorizontalLine ||
                CurTextLinksOperateItem.ElementItem == CellItem.VerticalLine)
            {
                return true;
            }

            return base.Capture(point);
        }

        /// <summary>
        /// The cell index seen at the last step of a range selection drag; InsideMouseMove rebuilds
        /// the selection only when the index changes.
        /// </summary>
        [NonSerialized]
        private Position previousPostion;

        /// <summary>
        /// Records the hit item for the rest of the drag. A press in a cell clears any existing
        /// selection, while a press on a border sets the resize cursor and opens a named operation
        /// that InsideMouseUp closes.
        /// </summary>
        protected override void InsideMouseDown(MouseEventArgs e)
        {
            // Cleared first so that a press that hits no border leaves no operation for
            // InsideMouseUp to close.
            currentOperate = "";
            CurTextLinksOperateItem = CheckPointOn(e.GSPoint);

            switch (CurTextLinksOperateItem.ElementItem)
            {
                case CellItem.Cell:
                    // The backward loop clears the selection; previousPostion is updated only when
                    // a selection existed.
                    if (SelectedCells.Count >= 1)
                    {
                        for (int i = SelectedCells.Count - 1; i >= 0; i--)
                        {
                            SelectedCells[i].IsSelected = false;
                        }

                        previousPostion = CurTextLinksOperateItem.Position;
                    }
                    break;
                // Horizontal borders change the row's height, vertical borders change cell widths;
                // each starts its own operation name.
                case CellItem.HorizontalLine:
                    e.Cursor = GetMoveLineCursor(true);
                    currentOperate = "MoveCellHeight";
                    OnOperateStart(new Fennerel.OperateEventArgs(new OperateInfo(currentOperate)));
                    break;
                case CellItem.VerticalLine:
                    e.Cursor = GetMoveLineCursor(false);
                    currentOperate = "MoveCellWidth";
                    OnOperateStart(new Fennerel.OperateEventArgs(new OperateInfo(currentOperate)));
                    break;
            }

            base.InsideMouseDown(e);
        }

        /// <summary>
        /// Picks a resize cursor for the element's rotation. (Angle + 22.5) % 180 / 45, truncated,
        /// sorts the angle into four 45-degree bands centred on 0, 45, 90 and 135. Example: Angle
        /// 30 gives 52.5 / 45 = 1, so a vertical line uses LTRBZoomCursor.
        /// </summary>
        private Cursor GetMoveLineCursor(bool b_hor)
        {
            // Horizontal and vertical lines use the same bands with the cursors rotated by 90
            // degrees, so at Angle 0 a horizontal line gets the top-bottom cursor.
            int i_step = (int)(((Angle + 22.5) % 180) / 45);
            Cursor moveCursor = null;
            if (!b_hor)
            {
                switch (i_step)
                {
                    case 0:// 竖线移动
                        moveCursor = LRZoomCursor;
                        break;
                    case 1:
                        moveCursor = LTRBZoomCursor;
                        break;
                    case 2:
                        moveCursor = TBZoomCursor;
                        break;
                    case 3:
                        moveCursor = RTLBZoomCursor;
                        break;
                }
            }
            else
            {
                switch (i_step)
                {
                    case 0:// 横线移动
                        moveCursor = TBZoomCursor;
                        break;
                    case 1:
                        moveCursor = RTLBZoomCursor;
                        break;
                    case 2:
                        moveCursor = LRZoomCursor;
                        break;
                    case 3:
                        moveCursor = LTRBZoomCursor;
                        break;
                }
            }
            return moveCursor;
        }

        /// <summary>
        /// Continues the operation recorded at mouse down. A vertical border resizes cells, a
        /// horizontal border changes the row height, a cell press extends a range selection, and
        /// with nothing pressed it only updates the hover cursor.
        /// </summary>
        protected override void InsideMouseMove(MouseEventArgs e)
        {
            CheckPointArgs arg;
            switch (CurTextLinksOperateItem.ElementItem)
            {
                // MoveVerticalCellLine changes cell widths, and ReCalculateContainRectangle must
                // follow so Side1 matches their sum before the layout is read again.
                case CellItem.VerticalLine:
                    e.Cursor = GetMoveLineCursor(false);
                    MoveVerticalCellLine(e);
                    ReCalculateContainRectangle();
                    OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    break;
                case CellItem.HorizontalLine:
                    e.Cursor = GetMoveLineCursor(true);
                    // Y = 0 is the edge through Origin. The new height is rounded through
                    // ValueTransform.DecimalTrim after half of Precision is added, and vector0 is
                    // scaled to the change in height.
                    if (CurTextLinksOperateItem.Position.Y == 0)
                    {
                        Vector2D vector0 = Measure2D.DotToDotVector(new Dot2D(e.GSPoint), InsideRectangle.Origin, InsideRectangle.Side1);

                        double newLen0 = (InsideRectangle.Side0 - vector0).Length + Precision * 0.5;
                        newLen0 = ValueTransform.DecimalTrim(newLen0, Precision);

                        vector0.Length = System.Math.Abs(newLen0 - InsideRectangle.Side0.Length);

                        // Moving Origin by vector0 and shrinking Side0 by the same vector keeps
                        // the opposite edge fixed while this edge follows the pointer.
                        InsideRectangle.Origin = InsideRectangle.Origin + vector0;
                        InsideRectangle.Side0 = InsideRectangle.Side0 - vector0;
                    }
                    else if (CurTextLinksOperateItem.Position.Y == 1)
                    {
                        // Y = 1 is the edge at Origin + Side0; only Side0 changes, so Origin and
                        // the other edge stay put.
                        Vector2D vector1 = Measure2D.DotToDotVector(new Dot2D(e.GSPoint), InsideRectangle.Origin + InsideRectangle.Side0, InsideRectangle.Side1);

                        double newLen1 = (InsideRectangle.Side0 + vector1).Length + Precision * 0.5;
                        newLen1 = ValueTransform.DecimalTrim(newLen1, Precision);

                        vector1.Length = System.Math.Abs(newLen1 - InsideRectangle.Side0.Length);  
                        InsideRectangle.Side0 = InsideRectangle.Side0 + vector1;
                    }
                    OnVisualUpdate(new RegionRefreshEventArgs(this, GetVisualUpdateRegion(), true, true, true));
                    break;
                // Selects every cell between the pressed cell and the one under the pointer,
                // inclusive, rebuilding the range whenever the hovered index changes. Example:
                // pressing cell 1 and moving to cell 3 selects 1, 2 and 3; moving back to 2 leaves
                // 1 and 2.
                case CellItem.Cell:
                    arg = CheckPointOn(e.GSPoint);

                    if (previousPostion != null && previousPostion.X != arg.Position.X)
                    {
                        for (int i = SelectedCells.Count - 1; i >= 0; i--)
                        {
                            SelectedCells[i].IsSelected = false;
                        }
                        // A pointer outside the cells gives -1, and the bounds check inside the
                        // loop skips indexes outside Cells.
                        for (int i = System.Math.Min(CurTextLinksOperateItem.Position.X, arg.Position.X); i <=
                            System.Math.Max(CurTextLinksOperateItem.Position.X, arg.Position.X); i++)
                        {
                            if (i >= 0 && i <= Cells.Count - 1)
                            {
                                Cells[i].IsSelected = true;
                            }
                        }
                    }

                    previousPostion = arg.Position;
                    break;
                // With no operation under way, the cursor still changes when the pointer hovers
                // over a border, showing it can be dragged.
                case CellItem.Null:
                    arg = CheckPointOn(e.GSPoint);
                    switch (arg.ElementItem)
                    {
                        case CellItem.HorizontalLine:
                            e.Cursor = GetMoveLineCursor(true);
                            break;
                        case CellItem.VerticalLine:
                            e.Cursor = GetMoveLineCursor(false);
                            break;
                    }
                    break;
            }

            base.InsideMouseMove(e);
        }

        /// <summary>
        /// Position X 0 is the outer left edge, X equal to Cells.Count is the outer right edge, and
        /// any other X is a divider between cells X - 1 and X.
        /// </summary>
        private void MoveVerticalCellLine(MouseEventArgs e)
        {
            if (CurTextLinksOperateItem.Position.X == 0)
            {
                Vector2D vector0 = Measure2D.DotToDotVector(new Dot2D(e.GSPoint), InsideRectangle.Origin, InsideRectangle.Side0);
                MoveLeftLine(vector0);
            }
            else if (CurTextLinksOperateItem.Position.X == Cells.Count)
            {
                Vector2D vector1 = Measure2D.DotToDotVector(new Dot2D(e.GSPoint), InsideRectangle.DotTwo, InsideRectangle.Side0);
                MoveRightLine(vector1);
            }
            else
            {
                MoveDellLine(e.GSPoint);
            }
        }

        /// <summary>
        /// Moves the divider between cells X - 1 and X; one cell grows by the drag length and the
        /// other shrinks by the same amount, so the total stays the same apart from rounding. The
        /// sign of vector1 ^ Side1 picks which cell grows.
        /// </summary>
        private void MoveDellLine(PointF point)
        {
            Vector2D vector1 = Measure2D.DotToDotVector(new Dot2D(point), GetScaleDots(CurTextLinksOperateItem.Position.X), InsideRectangle.Side0);
            // Here the left cell grows and the right cell shrinks. Example with widths 30 and 30
            // and a minimum of 1: a drag of 5 gives 35 and 25, while a drag of 40 gives the right
            // cell 1 and the left cell 59.
            if ((vector1 ^ InsideRectangle.Side1) >= 0)
            {
                if (CurTextLinksOperateItem.Position.X <= Cells.Count - 1)
                {
                    double newLen1 = this[CurTextLinksOperateItem.Position.X - 1].Width + vector1.Length;
                    double newLen2 = this[CurTextLinksOperateItem.Position.X].Width - vector1.Length;
                    newLen1 = ValueTransform.DecimalTrim(newLen1 + Precision * 0.5, Precision);
                    newLen2 = ValueTransform.DecimalTrim(newLen2 + Precision * 0.5, Precision);
                    // If the shrinking cell would drop below MiniCellWidth, it is clamped to the
                    // minimum and its surplus goes to the neighbour; a cell already at or below
                    // the minimum stays unchanged.
                    if (newLen2 >= MiniCellWidth)
                    {
                        this[CurTextLinksOperateItem.Position.X - 1].Width = (float)newLen1;
                        this[CurTextLinksOperateItem.Position.X].Width = (float)newLen2;
                    }
                    else if (this[CurTextLinksOperateItem.Position.X].Width > MiniCellWidth)
                    {
                        this[CurTextLinksOperateItem.Position.X - 1].Width +=
                            (this[CurTextLinksOperateItem.Position.X].Width - MiniCellWidth);
                        this[CurTextLinksOperateItem.Position.X].Width = MiniCellWidth;
                    }
                }
            }
            else
            {
                // The mirror case: the right cell grows, and the left cell shrinks down to
                // MiniCellWidth.
                if (CurTextLinksOperateItem.Position.X <= Cells.Count - 1)
                {
                    double newLen1 = this[CurTextLinksOperateItem.Position.X - 1].Width - vector1.Length;
                    double newLen2 = this[CurTextLinksOperateItem.Position.X].Width + vector1.Length;
                    newLen1 = ValueTransform.DecimalTrim(newLen1 + Precision * 0.5, Precision);
                    newLen2 = ValueTransform.DecimalTrim(newLen2 + Precision * 0.5, Precision);
                    if (newLen1 >= MiniCellWidth)
                    {
                        this[CurTextLinksOperateItem.Position.X - 1].Width = (float)newLen1;
                        this[CurTextLinksOperateItem.Position.X].Width = (float)newLen2;
                    }
                    else if (this[CurTextLinksOperateItem.Position.X - 1].Width > MiniCellWidth)
                    {
                        this[CurTextLinksOperateItem.Position.X].Width +=
                            (this[CurTextLinksOperateItem.Position.X - 1].Width - MiniCellWidth);
                        this[CurTextLinksOperateItem.Position.X - 1].Width = MiniCellWidth;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the outer right edge by changing only the last cell's width; Origin stays, so the
        /// other cells keep their places.
        /// </summary>
        private void MoveRightLine(Vector2D vector)
        {
            // tempLen is the last cell's actual span from its start to DotTwo, which the shrink
            // limit is measured against.
            Vector2D tempLen = InsideRectangle.DotTwo - GetScaleDots(Cells.Count - 1);
            if ((vector ^ InsideRectangle.Side1) < 0)
            {
                double newLen = this[Cells.Count - 1].Width - vector.Length;
                newLen = ValueTransform.DecimalTrim(newLen + Precision * 0.5, Precision);
                // A drag that would leave the span at or below MiniCellWidth sets the width to the
                // minimum instead, and does nothing if the span is already that small.
                if (tempLen.Length - vector.Length > MiniCellWidth)
                {
                    this[Cells.Count - 1].Width = (float)newLen;
                }
                else if (tempLen.Length > MiniCellWidth)
                {
                    this[Cells.Count - 1].Width = MiniCellWidth;
                }
            }
            else
            {
                // Widening has no upper limit; the width grows by the whole drag length.
                double newLen = this[Cells.Count - 1].Width + vector.Length;
                newLen = ValueTransform.DecimalTrim(newLen + Precision * 0.5, Precision);
                this[Cells.Count - 1].Width = (float)newLen;
            }
        }

        /// <summary>
        /// Moves the outer left edge. The first cell's width changes and Origin shifts by exactly
        /// the same amount, so the right side of the row stays fixed.
        /// </summary>
        private void MoveLeftLine(Vector2D vector)
        {
            if (Cells.Count >= 1)
            {
                if ((vector ^ InsideRectangle.Side1) >= 0)
                {
                    double newLen = this[0].Width - vector.Length;
                    newLen = ValueTransform.DecimalTrim(newLen + Precision * 0.5, Precision);
                    // vector is rescaled to the rounded width change, so the Origin shift matches
                    // the new width exactly instead of the raw drag length.
                    vector.Length = this[0].Width - newLen;
                    // When the width would fall to MiniCellWidth or below, it is clamped to the
                    // minimum and Origin shifts only by the width actually removed.
                    if (newLen > MiniCellWidth)
                    {
                        this[0].Width = (float)newLen;
                        InsideRectangle.Origin = InsideRectangle.Origin + vector;
                    }
                    else if (this[0].Width > MiniCellWidth)
                    {
                        vector.Length = (this[0].Width - MiniCellWidth);
                        this[0].Width = MiniCellWidth;
                        InsideRectangle.Origin = InsideRectangle.Origin + vector;
                    }
                }
                else
                {
                    // Dragging outward widens the first cell and moves Origin outward by the same
                    // rounded amount.
                    double newLen = this[0].Width + vector.Length;
                    newLen = ValueTransform.DecimalTrim(newLen + Precision * 0.5, Precision);
                    vector.Length = newLen - this[0].Width;
                    this[0].Width = (float)newLen;
                    InsideRectangle.Origin = InsideRectangle.Origin + vector;
                }
            }
        }

        /// <summary>
        /// The base handling runs first, then any operation opened at mouse down is closed with the
        /// same name.
        /// </summary>
        protected override void InsideMouseUp(MouseEventArgs e)
        {
            base.InsideMouseUp(e);
            if (!string.IsNullOrEmpty(currentOperate))
            {
                OnOperateEnd(new Fennerel.OperateEventArgs(new OperateInfo(currentOperate)));
                currentOperate = "";
            }
            // Clearing the hit item ends the drag, so Capture and InsideMouseMove fall back to
            // their idle behaviour until the next mouse down.
            CurTextLinksOperateItem = null;
        }

        /// <summary>
        /// Name of the operation opened by InsideMouseDown; it is empty when no border drag is in
        /// progress.
        /// </summary>
        private string currentOperate = "";

        /// <summary>
        /// Adds nothing to the base zoom handling.
        /// </summary>
        protected override void OnZoomed(ElementOperateArgs e)
        {
            base.OnZoomed(e);
        }

        /// <summary>
        /// Sets Side1's length to the sum of the cell widths, for example 30 + 30 + 30 = 90; a
        /// graph that is not a VG.Rectangle is left as it is.
        /// </summary>
        protected override void ReCalculateContainRectangle()
        {
            VG.Rectangle rect = Graph as VG.Rectangle;
            if (rect != null)
            {
                float length = 0.0f;
                foreach (TextLinksCell item in Cells)
                {
                    length += item.Width;
                }
                // Only the length changes, so Side1 keeps its direction and Origin stays where it
                // was.
                rect.Side1.Length = length;
            }
        }
    }
}
