/*
 * Implements a rectangular detail band that holds child elements and, when printing,
 * print-previewing or rendering to an image, draws those children once per row of its bound data
 * source, stacked LineHeight apart. On screen it instead draws a design frame with a first-row
 * strip and the children once. Mouse and key events reaching the band first pass through
 * ReadjustGraphics, which scales, shifts and rotates the drawing surface into band coordinates.
 * They are then routed to the child chosen by FindElementOnPoint, or else used for rubber-band
 * selection or for dragging the line-height edge. AddElement, InsertElement and RemoveElement hook
 * and unhook the band on each child's events, which keeps the selection list, focal element,
 * editing element, repaint regions and tab order (SortedElements) in step. CurcentPostionPageCount
 * turns row counts and per-row print counts into a page estimate.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Fennerel.Data;
using Fennerel.Comment;
using Fennerel.Forms.Drawing;
using Fennerel.Measurement;
using Fennerel.Forms.Views;
using Fennerel.VectorGraphics;

namespace Fennerel.Visual.Elements
{
	public class DetailContainer : Fennerel.Visual.Elements.Shape, Fennerel.Forms.Drawing.IGraphicsReadjust, Fennerel.Data.IFillContainer
	{
        #region ¸½¼ÓÊôÐÔ/ÐÐ¸ß
        /// <summary>
        /// Backing field for DragElements; assign through the property so the event hooks on old
        /// and new drag elements are swapped.
        /// </summary>
        private System.Collections.ObjectModel.ReadOnlyCollection<Fennerel.Visual.ActiveElement> _DragElements;
        /// <summary>
        /// Always reports a single data item, however many rows the bound data source holds.
        /// </summary>
        [Browsable(false)]
        public override int DataCount
        {
            get
            {
                return 1;
            }
        }
        /// <summary>
        /// Overridable hook that forwards a key-up to one child.
        /// </summary>
        protected virtual void HandKeyUpToElement(Fennerel.Visual.ActiveElement child, Fennerel.Forms.Views.KeyEventArgs e)
        {
            child.OnKeyUp(e);
        }
        /// <summary>
        /// Overridable hook that forwards a key press to one child.
        /// </summary>
        protected virtual void HandKeyPressToElement(Fennerel.Visual.ActiveElement child, Fennerel.Forms.Views.KeyPressEventArgs e)
        {
            child.OnKeyPress(e);
        }
        /// <summary>
        /// Overridable hook that forwards a key-down to one child; OnKeyDown uses it both for the
        /// tab element and for each selected child.
        /// </summary>
        protected virtual void HandKeyDownToElement(Fennerel.Visual.ActiveElement child, Fennerel.Forms.Views.KeyEventArgs e)
        {
            child.OnKeyDown(e);
        }
        /// <summary>
        /// With Control alone or Shift alone held, toggles this child's selection and leaves the
        /// others selected. Any other modifier state, Control+Shift together included (the test is
        /// an equality), goes through SelectedElement, which makes the child the only selection
        /// unless it is already selected. The child receives the mouse-down in both cases.
        /// </summary>
        protected virtual void HandMouseDownToElement(Fennerel.Visual.ActiveElement child, Fennerel.Forms.Views.MouseEventArgs e)
        {
            if (System.Windows.Forms.Control.ModifierKeys == Keys.Control || System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
            {
                if (!child.IsSelected)
                {
                    child.IsSelected = true;
                }
                else
                {
                    child.IsSelected = false;
                }
            }
            else
            {
                this.SelectedElement = child;
            }
            child.OnMouseDown(e);
        }
        protected virtual void HandMouseUpToElement(Fennerel.Visual.ActiveElement child, Fennerel.Forms.Views.MouseEventArgs e)
        {
            child.OnMouseUp(e);
        }
        /// <summary>
        /// Marks the child focal before forwarding the move; for a hooked child that raises
        /// IsFocaledChanged, which Element_FocaledChanged turns into FocalElement.
        /// </summary>
        protected virtual void HandMouseMoveToElement(Fennerel.Visual.ActiveElement child, Fennerel.Forms.Views.MouseEventArgs e)
        {
            child.IsFocal = true;
            child.OnMouseMove(e);
        }
        protected virtual void HandMouseClickToElement(Fennerel.Visual.ActiveElement child, Fennerel.Forms.Views.MouseEventArgs e)
        {
            child.OnMouseClick(e);
        }
        protected virtual void HandMouseDoubleClickToElement(Fennerel.Visual.ActiveElement child, Fennerel.Forms.Views.MouseEventArgs e)
        {
            child.OnMouseDoubleClick(e);
        }
		/// <summary>
		/// Puts the drawing surface into band space before hit testing. When no child is hit, or
		/// the hit child reports CanBeDoubleChicked as false, the double click is handled by the
		/// base shape instead.
		/// </summary>
		protected internal override void OnMouseDoubleClick(Fennerel.Forms.Views.MouseEventArgs e)
		{
            this.ReadjustGraphics(e.DrawGraphics);
            Fennerel.Visual.ActiveElement child = this.FindElementOnPoint(e.GSPoint);
            if (child != null && child.CanBeDoubleChicked)
            {
                this.HandMouseDoubleClickToElement(child, e);
            }
            else
            {
                base.OnMouseDoubleClick(e);
            }
		}
        #region LineHeightÊôÐÔ
        [field: NonSerialized]
        public event EventHandler LineHeightChanged;
        /// <summary>
        /// After notifying listeners, asks for a repaint of the whole visual update region, because
        /// every printed row position and the design strip depend on LineHeight.
        /// </summary>
        protected virtual void OnLineHeightChanged(System.EventArgs e)
        {
            if (this.LineHeightChanged != null)
            {
                this.LineHeightChanged(this, e);
            }
            this.OnVisualUpdate(
                new RegionRefreshEventArgs(this, this.GetVisualUpdateRegion(),
                true, true, true));
        }
        #endregion
        #region AutoPagingÊôÐÔ
        [field: NonSerialized]
        public event EventHandler AutoPagingChanged;
        /// <summary>
        /// Only raises the event; there is no repaint, since AutoPaging affects only
        /// CurcentPostionPageCount.
        /// </summary>
        protected virtual void OnAutoPagingChanged(System.EventArgs e)
        {
            if (this.AutoPagingChanged != null)
            {
                this.AutoPagingChanged(this, e);
            }
        }
        #endregion
        #endregion

        #region ¹¹Ôìº¯Êý/³õÊ¼»¯
        /// <summary>
        /// Kept apart from _SelectedElements, which is the list SelectedElementsCollection returns.
        /// </summary>
        private Fennerel.Visual.ElementCollection _SelectedElementsList = new Fennerel.Visual.ElementCollection();
        /// <summary>
        /// Height of one repeated row in band length units, starting at 5. Printing advances
        /// OriginLocation.Y by this for each matching row, and OnZooming keeps the band at least
        /// this tall.
        /// </summary>
        private double _LineHeight = 5;
        private bool _AutoPaging = true;
        /// <summary>
        /// Children in z-order: later entries are drawn later and win in hit tests, because
        /// FindElementOnPoint scans from the end.
        /// </summary>
        private Fennerel.Visual.ElementCollection _Elements = new Fennerel.Visual.ElementCollection();
        /// <summary>
        /// Tab order rebuilt by SortElements after every add, insert, remove and finished
        /// operation.
        /// </summary>
        private System.Collections.ObjectModel.Collection<Fennerel.Visual.ActiveElement> _SortedElements = new System.Collections.ObjectModel.Collection<Fennerel.Visual.ActiveElement>();
        /// <summary>
        /// Current selection; its first entry is what SelectedElement returns.
        /// </summary>
        private Fennerel.Visual.ElementCollection _SelectedElements = new Fennerel.Visual.ElementCollection();
        private System.Drawing.GraphicsUnit _GraphicsUnit = System.Drawing.GraphicsUnit.Document;
        /// <summary>
        /// A scale of 1 by 1 makes ReadjustGraphics skip scaling.
        /// </summary>
        private System.Drawing.SizeF _ZoomScale = new System.Drawing.SizeF(1, 1);
		/// <summary>
		/// When b_create is true, the band starts as a 2 by 2 rectangle at location and SizeDot 3
		/// becomes the current operate item. Otherwise the band takes DefauteSize, 100 by 50. Both
		/// paths disable control points and rotation, so the band can only be moved and resized.
		/// </summary>
		public DetailContainer(PointF location, bool b_create)
			: base(location, b_create)
		{
            this.EditButtonViald = false;
            if (b_create)
            {
                this.Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(location, new SizeF(2, 2)));
                this.SizeRectangle.CurOperateItem = new ElementOperateItemArgs(ElementOperateItemName.SizeDot, 3);
            }
            else
            {
                this.Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(location, this.DefauteSize));
            }
            this.Transforms.ControlPointsViald = false;
            // Semi-transparent blue outline (alpha 100) for a band placed with a location, against
            // grey for the parameterless constructor.
            this.StrokeColor=System.Drawing.Color.FromArgb(100,0,0,255);
            this.FillColor = System.Drawing.Color.FromArgb(100, 198, 214, 239);
            // curCopy is static, so every construction replaces the one cursor shared by all bands
            // with a fresh one built from the resource bytes.
            curCopy = new Cursor(new System.IO.MemoryStream(Visual.Properties.Resources.Copy));
            this.Transforms.RotateViald = false;
		}
        /// <summary>
        /// Places the band at 0,0 with DefauteSize and no sizing operation in progress.
        /// </summary>
        public DetailContainer()
        {
            this.EditButtonViald = false;
            this.Graph = new Fennerel.VectorGraphics.Rectangle(new RectangleF(0, 0, this.DefauteSize.Width, this.DefauteSize.Height));
            this.Transforms.ControlPointsViald = false;
            this.StrokeColor = System.Drawing.Color.FromArgb(100, 128, 128, 128);
            this.FillColor = System.Drawing.Color.FromArgb(100, 198, 214, 239);
            curCopy = new Cursor(new System.IO.MemoryStream(Visual.Properties.Resources.Copy));
            this.Transforms.RotateViald = false;
        }
		#endregion

        #region Alignment
        /// <summary>
        /// Passes through to the base value and only hides the property from the property grid.
        /// </summary>
        [Browsable(false), System.Reflection.Obfuscation(Exclude = true)]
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
        /// <summary>
        /// Walks es twice, first for the smallest X and then to move every element to it, so es
        /// must enumerate the same items twice. Example: X values 10, 4 and 7 all become 4. An
        /// empty sequence leaves left at positive infinity, but then nothing is moved.
        /// </summary>
        public void LeftAlignmentElements(System.Collections.Generic.IEnumerable<ActiveElement> es)
        {
            double left = double.PositiveInfinity;
            foreach (ActiveElement child in es)
            {
                if (child.Location.X < left)
                {
                    left = child.Location.X;
                }
            }
            foreach (ActiveElement child in es)
            {
                child.Location = new LengthPoint(left, child.Location.Y);
            }
        }
        /// <summary>
        /// Aligns right edges to the largest X + Width. Example: (X 2, W 5) and (X 4, W 6) give
        /// right = 10, so the new X values are 5 and 4.
        /// </summary>
        public void RightAlignmentElements(System.Collections.Generic.IEnumerable<ActiveElement> es)
        {
            double right = double.NegativeInfinity;
            foreach (ActiveElement child in es)
            {
                if (child.Location.X + child.Size.Width > right)
                {
                    right = child.Location.X + child.Size.Width;
                }
            }
            foreach (ActiveElement child in es)
            {
                child.Location = new LengthPoint(right - child.Size.Width, child.Location.Y);
            }
        }
        /// <summary>
        /// Band rectangle in its own coordinates, starting at 0,0; the two center alignments use
        /// it, so they center children on the band and not on the children's own extent.
        /// </summary>
        public virtual RectangleF GetAlignmentRectangle()
        {
            return new RectangleF(0, 0, (float)this.Size.Width, (float)this.Size.Height);
        }
        /// <summary>
        /// Example: on a 100-wide band, an element 20 wide gets X = 50 - 10 = 40, whatever its
        /// earlier X.
        /// </summary>
        public void HorizontalCenterAlignmentElements(System.Collections.Generic.IEnumerable<ActiveElement> es)
        {
            RectangleF alignmentRectangle = this.GetAlignmentRectangle();
            double center = (alignmentRectangle.Left + alignmentRectangle.Right) * 0.5;
            foreach (ActiveElement child in es)
            {
                child.Location = new LengthPoint(center - child.Size.Width * 0.5, child.Location.Y);
            }
        }
        /// <summary>
        /// Same two-pass pattern as LeftAlignmentElements, using the smallest Y.
        /// </summary>
        public void TopAlignmentElements(System.Collections.Generic.IEnumerable<ActiveElement> es)
        {
            double top = double.PositiveInfinity;
            foreach (ActiveElement child in es)
            {
                if (child.Location.Y < top)
                {
                    top = child.Location.Y;
                }
            }
            foreach (ActiveElement child in es)
            {
                child.Location = new LengthPoint(child.Location.X, top);
            }
        }
        /// <summary>
        /// Aligns bottom edges to the largest Y + Height. Example: (Y 0, H 10) and (Y 3, H 4) give
        /// bottom = 10, so the new Y values are 0 and 6.
        /// </summary>
        public void BottomAlignmentElements(System.Collections.Generic.IEnumerable<ActiveElement> es)
        {
            double bottom = double.NegativeInfinity;
            foreach (ActiveElement child in es)
            {
                if (child.Location.Y + child.Size.Height > bottom)
                {
                    bottom = child.Location.Y + child.Size.Height;
                }
            }
            foreach (ActiveElement child in es)
            {
                child.Location = new LengthPoint(child.Location.X, bottom - child.Size.Height);
            }
        }
        /// <summary>
        /// Example: on a 50-high band, an element 10 high gets Y = 25 - 5 = 20.
        /// </summary>
        public void VerticalCenterAlignmentElements(System.Collections.Generic.IEnumerable<ActiveElement> es)
        {
            RectangleF alignmentRectangle = this.GetAlignmentRectangle();
            double center = (alignmentRectangle.Top + alignmentRectangle.Bottom) * 0.5;
            foreach (ActiveElement child in es)
            {
                child.Location = new LengthPoint(child.Location.X, center - child.Size.Height * 0.5);
            }
        }
        /// <summary>
        /// The first element's width is the template for all of them. After Reset and one MoveNext,
        /// a null Current makes the method return without changes.
        /// </summary>
        public void ElementsSameWidth(System.Collections.Generic.IEnumerable<ActiveElement> es)
        {
            System.Collections.Generic.IEnumerator<ActiveElement> enumerator = es.GetEnumerator();
            enumerator.Reset();
            enumerator.MoveNext();
            if (enumerator.Current == null)
            {
                return;
            }
            double width = enumerator.Current.Size.Width;
            foreach (ActiveElement child in es)
            {
                child.Size = new LengthSize(width, child.Size.Height);
            }
        }
        /// <summary>
        /// Same as ElementsSameWidth, but copies only the first element's height.
        /// </summary>
        public void ElementsSameHeight(System.Collections.Generic.IEnumerable<ActiveElement> es)
        {
            System.Collections.Generic.IEnumerator<ActiveElement> enumerator = es.GetEnumerator();
            enumerator.Reset();
            enumerator.MoveNext();
            if (enumerator.Current == null)
            {
                return;
            }
            double height = enumerator.Current.Size.Height;
            foreach (ActiveElement child in es)
            {
                child.Size = new LengthSize(child.Size.Width, height);
            }
        }
        /// <summary>
        /// Copies both the width and the height of the first element onto every element.
        /// </summary>
        public void ElementsSameWidthAndHeight(System.Collections.Generic.IEnumerable<ActiveElement> es)
        {
            System.Collections.Generic.IEnumerator<ActiveElement> enumerator = es.GetEnumerator();
            enumerator.Reset();
            enumerator.MoveNext();
            if (enumerator.Current == null)
            {
                return;
            }
            double width = enumerator.Current.Size.Width;
            double height = enumerator.Current.Size.Height;
            foreach (ActiveElement child in es)
            {
                child.Size = new LengthSize(width, height);
            }
        }
        #endregion

        #region »æÖÆ
        /// <summary>
        /// For print, print preview and image output, draws the children once per data row,
        /// stacking rows LineHeight apart from the band origin until rows run out or the band is
        /// full. On screen it draws the design frame and the children once. base.NormalDisplay runs
        /// last in both cases.
        /// </summary>
        protected override void NormalDisplay(Fennerel.Forms.Drawing.DrawGraphics ds)
		{
            if (ds.DrawTarget == DrawTarget.Print || ds.DrawTarget == DrawTarget.PrintPreview || ds.DrawTarget == DrawTarget.Image)
            {
                // Looks for a join between the container's main data source (left) and this band's
                // MainDataSource (right). A join listed in either direction is stored with the
                // container's side as left, and the first match wins. Without a match the item
                // keeps its default values, and the IsValid tests below decide whether rows are
                // filtered.
                Fennerel.Data.JoinItem leftToRightJoinItem = new JoinItem();
                if (this.Container != null 
                    && !string.IsNullOrEmpty(this.Container.MainDataSource)
                    && !string.IsNullOrEmpty(this.MainDataSource)
                    && this.Container.JoinItems != null && this.Container.JoinItems.Count >= 1)
                {
                    foreach (Fennerel.Data.JoinItem jIt in this.Container.JoinItems)
                    {
                        if (jIt.LeftName == this.Container.MainDataSource && jIt.RightName == this.MainDataSource)
                        {
                            leftToRightJoinItem.LeftName = jIt.LeftName;
                            leftToRightJoinItem.LeftItemName = jIt.LeftItemName;
                            leftToRightJoinItem.RightName = jIt.RightName;
                            leftToRightJoinItem.RightItemName = jIt.RightItemName;
                            break;
                        }
                        else if (jIt.RightName == this.Container.MainDataSource && jIt.LeftName == this.MainDataSource)
                        {
                            leftToRightJoinItem.LeftName = jIt.RightName;
                            leftToRightJoinItem.LeftItemName = jIt.RightItemName;
                            leftToRightJoinItem.RightName = jIt.LeftName;
                            leftToRightJoinItem.RightItemName = jIt.LeftItemName;
                            break;
                        }
                    }
                }
                //»æÖÆDetailÊý¾Ý
                Fennerel.Data.DataSource leftSource = Fennerel.Data.DataSourceContainer.MainContainer.DataSources[this.Container.MainDataSource];
                Fennerel.Data.DataSource rightSource = Fennerel.Data.DataSourceContainer.MainContainer.DataSources[this.MainDataSource];
                object keyValue = null;
                if (leftToRightJoinItem.IsValid && leftSource != null)
                {
                    keyValue = leftSource[leftToRightJoinItem.LeftItemName];
                }
                // Rows always start at the band's own origin on each paint.
                this.OriginLocation = ((Parallelogram)this.ContainRectangle).Origin;
                DrawGraphicsState dst;
                // A row is started only while its top still leaves room for a whole row inside the
                // band. Example: origin Y 0, height 50, LineHeight 5 gives rows at Y 0, 5, ... 45,
                // which is ten rows; a row at 50 would fail the test.
                while (rightSource != null && rightSource.Position <= rightSource.Count - 1 &&
                    this.OriginLocation.Y <= ((Parallelogram)this.ContainRectangle).Origin.Y + this.Size.Height - this.LineHeight)
                {
                    // With a valid join, a row is drawn only if the left key is non-null and
                    // equals the row's RightItemName value. The row position is published to the
                    // container first, and Save/Load keeps each row's transform from leaking into
                    // the next row or into the base drawing.
                    if (!leftToRightJoinItem.IsValid || 
                        (leftToRightJoinItem.IsValid && keyValue != null && object.Equals(keyValue, rightSource[rightSource.Position, leftToRightJoinItem.RightItemName])))
                    {
                        this.Container.SetDataPostion(rightSource, false);
                        dst = ds.Save();
                        this.ReadjustGraphics(ds);
                        this.DrawElements(ds);
                        if (ds.DrawTarget == DrawTarget.Display)
                        {
                            this.DrawDragElements(ds);
                        }
                        ds.Load(dst);
                    }

                    // Moves the source on to the next row. OriginLocation and DataIndex advance
                    // only when the row it leaves passed the join filter, so rows that fail the filter
                    // take no vertical space.
                    if (rightSource.Position <= rightSource.Count - 2)
                    {
                        // Position <= Count - 2 means another row follows. With Count 3, positions
                        // 0 and 1 step forward, and position 2 goes to the end-of-rows branch.
                        if (!leftToRightJoinItem.IsValid || (leftToRightJoinItem.IsValid && keyValue != null &&
                            object.Equals(keyValue, rightSource[rightSource.Position, leftToRightJoinItem.RightItemName])))
                        {
                            this.OriginLocation = new PointF(this.OriginLocation.X, (float)(this.OriginLocation.Y + this.LineHeight));
                            this.DataIndex++;
                        }
                        // The source steps forward even when the row was filtered out, so a single
                        // pass scans every row.
                        rightSource.InnerPosition = rightSource.Position + 1;
                    }
                    else
                    {
                        // Once the last row is reached, a join restores the container's position
                        // on the left source; without a join, the right source rewinds to 0 unless
                        // it is row-locked. DataIndex resets either way. When the loop stops
                        // because the band is full, the position and DataIndex stay at the next
                        // row to draw.
                        if (leftToRightJoinItem.IsValid == true)
                        {
                            this.Container.SetDataPostion(leftSource, false);
                        }
                        else if (rightSource.IsRowLocked == false)
                        {
                            rightSource.InnerPosition = 0;
                        }
                        this.DataIndex = 0;
                        break;
                    }
                }
            }
            else
            {
                // Design view: newDots moves the top edge LineHeight along Side0, so the fill
                // covers everything but the first-row strip. Outlining both polygons draws the
                // line that marks the row height.
                Fennerel.VectorGraphics.Rectangle rectangle = this.Graph as Fennerel.VectorGraphics.Rectangle;
                if (rectangle != null)
                {
                    PointF[] dots = new PointF[]
                    {
                        rectangle.Origin,
                        rectangle.DotTwo,
                        rectangle.DotThree,
                        rectangle.DotOne
                    };
                
                    Fennerel.VectorGraphics.Vector2D lineVector = rectangle.Side0.Copy();
                    // Side0 runs along the band's height: OnZooming measures height from the same
                    // vector, and OnMouseMove clamps LineHeight to its length.
                    lineVector.Length = this.LineHeight;
                    PointF[] newDots = new PointF[]
                    {
                        rectangle.Origin + lineVector,
                        rectangle.DotTwo + lineVector,
                        rectangle.DotThree,
                        rectangle.DotOne
                    };
                    ds.Graphics.FillPolygon(this.Fill, newDots);
                    ds.Graphics.DrawPolygon(this.Stroke, newDots);
                    ds.Graphics.DrawPolygon(this.Stroke, dots);

                    // On screen the children are drawn once, at the band origin and without data
                    // stepping.
                    this.OriginLocation = ((Parallelogram)this.ContainRectangle).Origin;
                    DrawGraphicsState dst = ds.Save();
                    this.ReadjustGraphics(ds);
                    this.DrawElements(ds);
                    if (ds.DrawTarget == DrawTarget.Display)
                    {
                        this.DrawDragElements(ds);
                    }
                    ds.Load(dst);
                }
            }
            base.NormalDisplay(ds);
        }
        /// <summary>
        /// Draws only drag elements whose Region meets the draw rectangle; null entries are
        /// skipped.
        /// </summary>
        protected virtual void DrawDragElements(Fennerel.Forms.Drawing.DrawGraphics ds)
        {
            if (this.DragElements != null)
            {
                foreach (Fennerel.Visual.ActiveElement e in this.DragElements)
                {
                    if (e != null)
                    {
                        if (!RectangleF.Intersect(ds.DrawRectangle, e.Region).IsEmpty)
                        {
                            e.Display(ds);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws children in collection order, so later ones cover earlier ones. The clip test uses
        /// DrawRectangle as ReadjustGraphics left it, which is in band coordinates like each
        /// e.Region.
        /// </summary>
        protected virtual void DrawElements(Fennerel.Forms.Drawing.DrawGraphics ds)
        {
            foreach (Fennerel.Visual.ActiveElement e in this.Elements)
            {
                if (!RectangleF.Intersect(ds.DrawRectangle, e.Region).IsEmpty)
                {
                    e.Display(ds);
                }
            }
        }
        /// <summary>
        /// Keeps OriginLocation on the band's rectangle origin so the children follow the band.
        /// </summary>
        protected override void OnMoved(Fennerel.Visual.ElementOperateArgs e)
        {
            this.OriginLocation = ((Parallelogram)this.ContainRectangle).Origin;
            
            base.OnMoved(e);
        }
        /// <summary>
        /// Also copies the band angle into GraphicsAngle so that ReadjustGraphics rotates the
        /// children with the band.
        /// </summary>
        protected override void OnRotated(ElementOperateArgs e)
        {
            this.OriginLocation = ((Parallelogram)this.ContainRectangle).Origin;
            this.GraphicsAngle = (float)this.Angle;
            base.OnRotated(e);
        }
		#endregion

        #region DetailContainerÊôÐÔ
        #region LineHeightÊôÐÔ
        /// <summary>
        /// The setter does not clamp; the line drag in OnMouseMove keeps values between 0 and the
        /// band height, and OnZooming keeps the band at least this tall.
        /// </summary>
        [CategoryByCulture("Category_Operation",ClassName="Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(System.ComponentModel.DoubleConverter))]
        [DisplayNameByCulture("DetailContainer_LineHeight_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("DetailContainer_LineHeight_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [System.Reflection.Obfuscation(Exclude = true)]
        public double LineHeight
        {
            get
            {
                return _LineHeight;
            }
            set
            {
                if (_LineHeight != value)
                {
                    _LineHeight = value;
                    this.OnLineHeightChanged(EventArgs.Empty);
                }
            }
        }
        #endregion

        #region AutoPagingÊôÐÔ
        /// <summary>
        /// When false, CurcentPostionPageCount reports one page.
        /// </summary>
        [CategoryByCulture("Category_Operation",ClassName="Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [TypeConverter(typeof(Fennerel.Math.Design.BooleanConverter))]
        [DisplayNameByCulture("DetailContainer_AutoPaging_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("DetailContainer_AutoPaging_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [System.Reflection.Obfuscation(Exclude = true)]
        public bool AutoPaging
        {
            get
            {
                return _AutoPaging;
            }
            set
            {
                if (_AutoPaging != value)
                {
                    _AutoPaging = value;
                    this.OnAutoPagingChanged(EventArgs.Empty);
                }
            }
        }
        #endregion

		/// <summary>
		/// Size used by the parameterless constructor and by the non-creating constructor.
		/// </summary>
		protected internal override SizeF DefauteSize
		{
			get 
			{
                return new SizeF(100, 50);
			}
		}
        /// <summary>
        /// True from a mouse-down on the line-height edge until the mouse-up. While set, Capture
        /// claims every point, so the drag keeps reaching this band even when the pointer leaves
        /// it.
        /// </summary>
        private bool bOperatingLineHeight = false;
        public override bool Capture(PointF point)
        {
            if (this.bOperatingLineHeight == true)
            {
                return true;
            }
            return base.Capture(point);
        }
        /// <summary>
        /// Buckets the angle into four 45-degree sectors centered on multiples of 45, modulo 180.
        /// Angle 0 gives (22.5 % 180) / 45 = 0.5, so 0, the top-bottom cursor. Angle 90 gives 112.5
        /// / 45 = 2.5, so 2, the left-right cursor. Angle 170 gives 192.5 % 180 = 12.5, so 0 again.
        /// </summary>
        private Cursor GetMoveLineCursor()
        {
            int tag = (int)(((this.Angle + 22.5) % 180) / 45);   
            Cursor cur = null;
            switch (tag)
			{
                case 0:
                    cur = ActiveElement.TBZoomCursor;
                    break;
                case 1:
                    cur = ActiveElement.RTLBZoomCursor;
                    break;
                case 2:
                    cur = ActiveElement.LRZoomCursor;
                    break;
                case 3:
                    cur = ActiveElement.LTRBZoomCursor;
                    break;
			}
            return cur;
        }
        /// <summary>
        /// Stops a zoom from making the band shorter than one row. The new height is rounded by
        /// DecimalTrim to Precision with half a Precision added, then compared to LineHeight.
        /// Example: height 50, LineHeight 5 and Multiple0 0.05 would give 2.5, so Multiple0 becomes
        /// 5 / 50 = 0.1. OriginLocation is then resynced for the children.
        /// </summary>
        protected override void OnZooming(ElementOperateArgs e)
        {
            if (e.Cancel == false)
            {
                double heigth = this.SizeRectangle.GetVector(0).Length;
                if (Fennerel.Math.ValueTransform.DecimalTrim(heigth * e.Multiple0 + Precision * 0.5, Precision) < this.LineHeight)
                {
                    e.Multiple0 = this.LineHeight / heigth;
                }
            }
            this.OriginLocation = ((Parallelogram)this.ContainRectangle).Origin;
            base.OnZooming(e);
        }
        #endregion

        #region ½ÓÊÜÊý¾Ý/IFillContainer³ÉÔ±
        /// <summary>
        /// Passes through to the base value and only hides it from the property grid.
        /// </summary>
        [Browsable(false), System.Reflection.Obfuscation(Exclude = true)]
		public new  Fennerel.Data.TargetDataSource TargetDataSource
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
        /// <summary>
        /// Passes through to the base value and only hides it from the property grid.
        /// </summary>
        [Browsable(false), System.Reflection.Obfuscation(Exclude = true)]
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
        /// Value held for IFillContainer callers; the setter only stores it.
        /// </summary>
        private object _CurrentColumnValue;
        [Browsable(false)]
        public object CurrentColumnValue
        {
            get
            {
                return _CurrentColumnValue;
            }
            set
            {
                if (_CurrentColumnValue != value)
                {
                    _CurrentColumnValue = value;
                }
            }
        }
        /// <summary>
        /// Estimates how many pages the band's rows need. The answer is 1 whenever there is no
        /// container, no MainDataSource, AutoPaging is off, or the source can't be found. Rows are
        /// weighted by GetDetailPrintDataSourcePrintCount and then converted to pages through
        /// LineHeight and the usable band height.
        /// </summary>
        [Browsable(false)]
        protected internal int CurcentPostionPageCount
        {
            get
            {
                if (this.Container == null)
                {
                    return 1;
                }
                if (string.IsNullOrEmpty(this.MainDataSource))
                {
                    return 1;
                }
                if (AutoPaging == false)
                {
                    return 1;
                }
                Fennerel.Data.DataSource currentDataSource = 
                    Fennerel.Data.DataSourceContainer.MainContainer.DataSources[this.MainDataSource];
                if (currentDataSource == null)
                {
                    return 1;
                }
                int rowCount = 0;
                // No container main source or no join items: every row of this band's source
                // counts.
                if (string.IsNullOrEmpty(this.Container.MainDataSource) ||
                    (this.Container.JoinItems == null) || (this.Container.JoinItems != null && this.Container.JoinItems.Count <= 0))
                {
                    //Ã»ÓÐ¼¯´æÔÚÊ¾Ê±,¼ÇÂ¼ÕÀÊ¾¼ÇÂ¼Êý
                    for (int i = 0; i <= currentDataSource.Count - 1; i++)
                    {
                        int printCount = this.GetDetailPrintDataSourcePrintCount(i);
                        //¿¼ºóÊÇ·ñ´æÔÚÑ¡Öü¼Îö¿Ñ½¤, ´æÔÚÊ±, ¼ÇÂ¼ÓÐÐ§¼ÇÂ¼Êý
                        if (this.Container.SelectedDataSourceNumbers != null &&
                            this.Container.SelectedDataSourceNumbers.Count >= 1 && currentDataSource != null)
                        {
                            // When the container has selected data rows, only rows it reports as
                            // selected are counted.
                            if (this.Container.SelectedDatasContainsDetaiData(currentDataSource, i))
                            {
                                rowCount = rowCount + printCount;
                            }
                        }
                        else
                        {
                            //¼ÇÂ¼ÕÀÊ¾¼ÇÂ¼Êý
                            rowCount = rowCount + printCount;
                        }
                    }
                }
                else
                {
                    // Same join search as NormalDisplay: the first join linking the two sources in
                    // either direction, stored with the container's side as left.
                    JoinItem leftToRightJoinItem = new JoinItem();
                    foreach (Fennerel.Data.JoinItem jIt in this.Container.JoinItems)
                    {
                        if (jIt.LeftName == this.Container.MainDataSource && jIt.RightName == this.MainDataSource)
                        {
                            leftToRightJoinItem.LeftName = jIt.LeftName;
                            leftToRightJoinItem.LeftItemName = jIt.LeftItemName;
                            leftToRightJoinItem.RightName = jIt.RightName;
                            leftToRightJoinItem.RightItemName = jIt.RightItemName;
                            break;
                        }
                        else if (jIt.RightName == this.Container.MainDataSource && jIt.LeftName == this.MainDataSource)
                        {
                            leftToRightJoinItem.LeftName = jIt.RightName;
                            leftToRightJoinItem.LeftItemName = jIt.RightItemName;
                            leftToRightJoinItem.RightName = jIt.LeftName;
                            leftToRightJoinItem.RightItemName = jIt.LeftItemName;
                            break;
                        }
                    }
                    if (leftToRightJoinItem == null)
                    {
                        return 1;
                    }
                    Fennerel.Data.DataSource leftDataSource = Fennerel.Data.DataSourceContainer.MainContainer.DataSources[this.Container.MainDataSource];
                    if (leftDataSource == null)
                    {
                        return 1;
                    }
                    //ÅÐ¶Ï¼¯´æÔÚÊ¾Ê±,¼ÇÂ¼ÕÀÊ¾¼ÇÂ¼Êý
                    if (leftToRightJoinItem.LeftName == this.Container.MainDataSource &&
                        leftToRightJoinItem.RightName == this.MainDataSource)
                    {
                        // Key from the left source's current row; only right rows whose
                        // RightItemName value equals it add their print count.
                        object keyValue = leftDataSource[leftToRightJoinItem.LeftItemName];
                        for (int i = 0; i <= currentDataSource.Count - 1; i++)
                        {
                            int printCount = this.GetDetailPrintDataSourcePrintCount(i);
                            if (keyValue != null && object.Equals(keyValue, currentDataSource[i, leftToRightJoinItem.RightItemName]))
                            {
                                rowCount = rowCount + printCount;
                            }
                        }
                    }
                }
                // When there are no rows, every print count is zero or negative, or the rows have
                // no height, the result is still one page.
                if (rowCount <= 0 || this.LineHeight <= 0)
                {
                    return 1;
                }
                else
                {
                    // Usable height is the whole number of rows that fit. Example: height 52 and
                    // LineHeight 5 give 10 rows, so 50. With 23 counted rows, 115 / 50 = 2.3
                    // rounds up to 3 pages.
                    double printHeigth =
                        ((int)(this.Size.Height / this.LineHeight)) * this.LineHeight;
                    return (int)System.Math.Ceiling(((rowCount * this.LineHeight) / printHeigth));
                }
            }
        }
        /// <summary>
        /// Each row counts once unless the container's PrintDataSource is complete and its Name
        /// matches MainDataSource, ignoring case. In that case the BindingName value of row i is
        /// parsed as a double and truncated: "3.7" gives 3 and "0" gives 0. A null or unparsable
        /// value keeps 1.
        /// </summary>
        private int GetDetailPrintDataSourcePrintCount(int i)
        {
            int printCount = 1;
            if (this.Container.PrintDataSource != null 
                && !string.IsNullOrEmpty(this.Container.PrintDataSource.Name) 
                && !string.IsNullOrEmpty(this.Container.PrintDataSource.BindingName) 
                && this.Container.PrintDataSource.DataSource != null)
            {
                if (string.Compare(this.Container.PrintDataSource.Name, this.MainDataSource, true) == 0)
                {
                    object tempPrintValue = this.Container.PrintDataSource.DataSource[i, this.Container.PrintDataSource.BindingName];
                    if (tempPrintValue != null)
                    {
                        string tempString = tempPrintValue.ToString();
                        double d;
                        if (!string.IsNullOrEmpty(tempString) && double.TryParse(tempString, out d))
                        {
                            printCount = (int)d;
                        }
                    }
                }
            }
            return printCount;
        }
        #endregion

        #region MainDataSourceÊôÐÔ¼°Ïà¹Ø³ÉÔ±
        /// <summary>
        /// Name of the data source whose rows this band repeats, looked up in
        /// DataSourceContainer.MainContainer by both drawing and page counting.
        /// </summary>
        [CategoryByCulture("Category_Data",ClassName="Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DisplayNameByCulture("DetailContainer_MainDataSource_DisplayName", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [DescriptionByCulture("DetailContainer_MainDataSource_Description", ClassName = "Fennerel.Visual.Properties.Resources, Fennerel.Visual")]
        [System.Reflection.Obfuscation(Exclude = true)]
        [TypeConverter(typeof(Fennerel.Data.DataSourceNameConverter))]
        public string MainDataSource
        {
            get
            {
                return this._MainDataSource;
            }
            set
            {
                if (this._MainDataSource != value)
                {
                    // The old and new names are captured before assigning, so handlers receive
                    // both.
                    ObjectReplaceEventArgs<string> oR = 
                        new ObjectReplaceEventArgs<string>(this._MainDataSource, value);
                    this._MainDataSource = value;
                    this.OnMainDataSourceChanged(oR);
                }
            }
        }
        private string _MainDataSource;
        protected virtual void OnMainDataSourceChanged(ObjectReplaceEventArgs<string> e)
        {
            if (this.MainDataSourceChanged != null)
            {
                this.MainDataSourceChanged(this, e);
            }
        }
        [field: NonSerialized]
        public event EventHandler<ObjectReplaceEventArgs<string>> MainDataSourceChanged;
        #endregion

        #region ÅÅÐÐÕÀÊ¾Ô¤ËØ¼¯ºÏ
        #region Elements
        /// <summary>
        /// Live child list. Changes made straight on it skip the hooks, selection bookkeeping and
        /// resorting that AddElement, InsertElement and RemoveElement perform.
        /// </summary>
        [Browsable(false)]
        public Fennerel.Visual.ElementCollection Elements
        {
            get
            {
                return _Elements;
            }
        }
        /// <summary>
        /// A null element is ignored. The element is added on top of the z-order, hooked and sorted
        /// by OnAddedElement, and then its region is repainted through OnElementChanged.
        /// </summary>
        public void AddElement(ActiveElement e)
        {
            if (e == null)
            {
                return;
            }
            this.Elements.Add(e);
            this.OnAddedElement(new AddObjectEventArgs<ActiveElement>(e));
            this.OnElementChanged(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(e, e.Region, true, true, true));
        }
        /// <summary>
        /// Same as AddElement, but places the element at index in the z-order.
        /// </summary>
        public void InsertElement(int index,ActiveElement e)
        {
            if (e == null)
            {
                return;
            }
            this.Elements.Insert(index,e);
            this.OnInsertedElement(new InsertObjectEventArgs<ActiveElement>(index,e));
            this.OnElementChanged(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(e, e.Region, true, true, true));
        }
        #endregion
        #region SortedElements
        [field: NonSerialized]
        public event EventHandler<AddObjectEventArgs<ActiveElement>> AddedElement;
        [field: NonSerialized]
        public event EventHandler<AddObjectEventArgs<ActiveElement>> RemovedElement;
        /// <summary>
        /// Gives the child the band's own Container rather than the band, and subscribes the band
        /// to the child's events. A child that is already selected joins the selection without a
        /// SelectedElementsChanged event. DataElements get this band as FillContainer. AddedElement
        /// is raised before the tab order is rebuilt.
        /// </summary>
        protected virtual void OnAddedElement(AddObjectEventArgs<ActiveElement> e)
        {
            e.Object.Container = this.Container;
            e.Object.VisualUpdate += new EventHandler<RegionRefreshEventArgs>(this.Element_Changed);
            e.Object.Moved += new EventHandler<Fennerel.Visual.ElementOperateArgs>(Object_Moved);
            e.Object.OperateEnd += new OperateEventHandler(this.Element_OperateOver);
            e.Object.IsFocaledChanged += new EventHandler(this.Element_FocaledChanged);
            e.Object.IsSelectedChanged += new EventHandler(this.Element_SelectedChanged);
            e.Object.IsInsideEditingChanged += new EventHandler(this.Element_IsEdittingChanged);
            e.Object.TabKeyDown += new Fennerel.Forms.Views.KeyEventHandle(this.Element_TabKeyDown);
            if (e.Object.IsSelected && this.SelectedElementsCollection.Contains(e.Object) == false)
            {
                this.SelectedElementsCollection.Add(e.Object);
            }
            Fennerel.Visual.Elements.DataElement dataElement = e.Object as Fennerel.Visual.Elements.DataElement;
            if (dataElement != null)
            {
                dataElement.FillContainer = this;
            }

            if (this.AddedElement != null)
            {
                this.AddedElement(this, e);
            }
            this.SortElements();
        }

        /// <summary>
        /// Deselecting the band deselects every child; each child's event then removes it from the
        /// selection list.
        /// </summary>
        protected override void OnIsSelectedChanged(EventArgs e)
        {
            if (!this.IsSelected)
            {
                foreach (ActiveElement child in this.Elements)
                {
                    child.IsSelected = false;
                }
            }
            base.OnIsSelectedChanged(e);
        }
        /// <summary>
        /// Unfocusing the band unfocuses every child, which in turn clears FocalElement.
        /// </summary>
        protected override void OnIsFocaledChanged(EventArgs e)
        {
            if (!this.IsFocal)
            {
                foreach (ActiveElement child in this.Elements)
                {
                    child.IsFocal = false;
                }
            }
            base.OnIsFocaledChanged(e);
        }
        [field: NonSerialized]
        public event EventHandler SelectedElementsChanged;
        protected virtual void OnSelectedElementsChanged(System.EventArgs e)
        {
            if (this.SelectedElementsChanged != null)
            {
                this.SelectedElementsChanged(this, e);
            }
        }
        /// <summary>
        /// Insertion sort by CompareTo into _SortedElements. An element goes before the first
        /// strictly greater one, so equal elements keep their Elements order. Example: keys 3, 1, 2
        /// give [3], then [1, 3], then [1, 2, 3].
        /// </summary>
        protected void SortElements()
        {
            _SortedElements.Clear();
            foreach (ActiveElement e in this.Elements)
            {
                if (_SortedElements.Count <= 0)
                {
                    _SortedElements.Add(e);
                }
                else
                {
                    for (int i = 0; i <= _SortedElements.Count - 1; i++)
                    {
                        if (_SortedElements[i].CompareTo(e) > 0)
                        {
                            _SortedElements.Insert(i, e);
                            break;
                        }
                        else if (i == _SortedElements.Count - 1)
                        {
                            _SortedElements.Add(e);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Child reached by the last Tab; OnKeyDown forwards later Tab presses to it.
        /// </summary>
        protected ActiveElement TabElement
        {
            get
            {
                return this._TabElement;
            }
            set
            {
                if (this._TabElement != value)
                {
                    this._TabElement = value;
                }
            }
        }
        [NonSerialized]
        private ActiveElement _TabElement;
        #endregion
        #region InsideEditingElement³ÉÔ±
        /// <summary>
        /// Moves to the next child in tab order and wraps around: with four children, index 3 goes
        /// to 0. A sender missing from SortedElements is ignored.
        /// </summary>
        private void Element_TabKeyDown(object sender, Fennerel.Forms.Views.KeyEventArgs e)
        {
            int tempIndex = this.SortedElements.IndexOf((ActiveElement)sender);
            if (tempIndex >= 0)
            {
                tempIndex = (tempIndex + 1) % this.SortedElements.Count;
                this.ActivateTabElement(this.SortedElements[tempIndex], e.DrawGraphics);
            }
        }
        /// <summary>
        /// Makes the child the tab target and, unless it is already selected, the only selection.
        /// </summary>
        protected virtual void ActivateTabElement(ActiveElement e, Fennerel.Forms.Drawing.DrawGraphics dg)
        {
            this.TabElement = e;
            this.SelectedElement = e;
        }
        /// <summary>
        /// The setter keeps the child only while it reports IsInsideEditing. Any child leaving
        /// editing therefore clears InsideEditingElement.
        /// </summary>
        private void Element_IsEdittingChanged(object sender, EventArgs e)
        {
            ActiveElement child = sender as ActiveElement;
            if (child != null)
            {
                this.InsideEditingElement = child;
            }
        }
        #endregion
        #region SelectedElement³ÉÔ±
        [Browsable(false)]
        public ActiveElement InsideEditingElement
        {
            get
            {
                return this._InsideEditingElement;
            }
            set
            {
                // Only a child that is actually editing is stored; null or a non-editing child
                // clears the value.
                if (value != null && value.IsInsideEditing == true)
                {
                    this._InsideEditingElement = value;
                }
                else
                {
                    this._InsideEditingElement = null;
                }
            }
        }
        private ActiveElement _InsideEditingElement;
        /// <summary>
        /// Each call wraps the live selection list, so the result follows later selection changes.
        /// </summary>
        [Browsable(false)]
        public System.Collections.ObjectModel.ReadOnlyCollection<ActiveElement> SelectedElements
        {
            get
            {
                return new ReadOnlyCollection<ActiveElement>(this.SelectedElementsCollection);
            }
        }
        /// <summary>
        /// The first child in selection order, or null when nothing is selected.
        /// </summary>
        [Browsable(false)]
        public ActiveElement SelectedElement
        {
            get
            {
                if (this.SelectedElementsCollection.Count >= 1)
                {
                    return this.SelectedElementsCollection[0];
                }
                return null;
            }
            protected set
            {
                // An already-selected value changes nothing, which keeps a multi-selection intact
                // when one of its members is clicked. Null clears the selection.
                if (value == null || (value != null && value.IsSelected == false))
                {
                    this.ClearSelectedElements();
                    if (value != null)
                    {
                        value.IsSelected = true;
                    }
                }
            }
        }
        /// <summary>
        /// Deselects from the end, because each deselect removes that child from the list through
        /// Element_SelectedChanged. The pause suppresses per-child events, so exactly one
        /// SelectedElementsChanged is raised. Clear then removes any entries left over.
        /// </summary>
        protected void ClearSelectedElements()
        {
            if (this.SelectedElementsCollection.Count <= 0)
            {
                return;
            }
            this.PauseRefreshSelectedElements = true;
            for (int i = this.SelectedElementsCollection.Count - 1; i >= 0; i--)
            {
                this.SelectedElementsCollection[i].IsSelected = false;
            }
            this.SelectedElementsCollection.Clear();
            this.PauseRefreshSelectedElements = false;
            this.OnSelectedElementsChanged(new EventArgs());
        }
        /// <summary>
        /// While true, Element_SelectedChanged updates the list but raises no
        /// SelectedElementsChanged; callers set it around batch changes and raise one event
        /// afterwards.
        /// </summary>
        [Browsable(false)]
        public bool PauseRefreshSelectedElements
        {
            get
            {
                return this._PauseRefreshSelectedElements;
            }
            set
            {
                if (_PauseRefreshSelectedElements != value)
                {
                    this._PauseRefreshSelectedElements = value;
                }
            }
        }
        private bool _PauseRefreshSelectedElements;
        #endregion
        #region ×Ó³ÉÔ±ÊÂ¼þ
        [field: NonSerialized]
        public event EventHandler<RegionRefreshEventArgs> ElementChanged;
        /// <summary>
        /// Children report regions in band coordinates, so the rectangle is shifted by
        /// OriginLocation before it goes up. Example: a region at (10, 5) with OriginLocation (100,
        /// 200) becomes (110, 205). The same args object is changed in place, so ElementChanged
        /// handlers see the shifted rectangle.
        /// </summary>
        protected virtual void OnElementChanged(Fennerel.Forms.Drawing.RegionRefreshEventArgs e)
        {
            RectangleF r = e.Rectangle;
            r.Offset(this.OriginLocation);
            e.Rectangle = r;
            this.OnVisualUpdate(e);
            if (this.ElementChanged != null)
            {
                this.ElementChanged(this, e);
            }
        }
        #endregion
        /// <summary>
        /// A new read-only view of the tab order on each access.
        /// </summary>
        [Browsable(false)]
        protected System.Collections.ObjectModel.ReadOnlyCollection<ActiveElement> SortedElements
        {
            get
            {
                return new ReadOnlyCollection<ActiveElement>(this._SortedElements);
            }
        }
        private void Element_Changed(object sender, Fennerel.Forms.Drawing.RegionRefreshEventArgs e)
        {
            this.OnElementChanged(e);
        }
        /// <summary>
        /// Mirrors a child's IsSelected into the selection list, never adding the same child twice.
        /// </summary>
        private void Element_SelectedChanged(object sender, EventArgs e)
        {
            ActiveElement child = sender as ActiveElement;
            if (child == null)
            {
                return;
            }
            if (child.IsSelected == true)
            {
                if(this.SelectedElementsCollection.Contains(child) == false)
                {
                    this.SelectedElementsCollection.Add(child);
                }
            }
            else
            {
                this.SelectedElementsCollection.Remove(child);
            }
            if (this.PauseRefreshSelectedElements == false)
            {
                this.OnSelectedElementsChanged(new EventArgs());
            }
        }
        /// <summary>
        /// A child that gains focus becomes FocalElement; a child that loses focus clears
        /// FocalElement, even if a different child was focal.
        /// </summary>
        private void Element_FocaledChanged(object sender, EventArgs e)
        {
            ActiveElement child = sender as ActiveElement;
            if(child != null && child.IsFocal == true)
            {
                this.FocalElement = child;
            }
            else
            {
                this.FocalElement = null;
            }
        }
        [Browsable(false)]
        public ActiveElement FocalElement
        {
            get
            {
                return this._FocalElement;
            }
            // Setting B while A is focal: A.IsFocal = false fires Element_FocaledChanged, which
            // sets this property to null while the field still holds A. Then the field takes B,
            // and B.IsFocal = true fires the handler again, which finds B already set and does
            // nothing.
            set
            {
                if (this._FocalElement != value)
                {
                    if (this._FocalElement != null)
                    {
                        this._FocalElement.IsFocal = false;
                    }
                    this._FocalElement = value;
                    if (this._FocalElement != null)
                    {
                        this._FocalElement.IsFocal = true;
                    }
                }
            }
        }
        private ActiveElement _FocalElement;
        /// <summary>
        /// When any child finishes an operation, every selected child is told about it.
        /// SelectedElementsChanged fires, with null args, if the sender is selected. The tab order
        /// is rebuilt because the operation may have moved the child.
        /// </summary>
        private void Element_OperateOver(object sender, OperateEventArgs e)
        {
            foreach (ActiveElement element in this.SelectedElementsCollection)
            {
                element.NotifyOperateOver(e.OperateInfo);
            }
            if (this.SelectedElementsCollection.Contains((ActiveElement)sender))
            {
                this.OnSelectedElementsChanged(null);
            }
            this.SortElements();
        }
        protected Fennerel.Visual.ElementCollection SelectedElementsCollection
        {
            get
            {
                return this._SelectedElements;
            }
        }
        /// <summary>
        /// Elements that aren't children are ignored, so nothing is unhooked twice.
        /// </summary>
        public void RemoveElement(ActiveElement e)
        {
            if (e == null)
            {
                return;
            }
            if (this.Elements.Contains(e) == true)
            {
                this.Elements.Remove(e);
                this.OnRemovedElement(new AddObjectEventArgs<ActiveElement>(e));
            }
        }
        /// <summary>
        /// Clears the child's focus and editing state, unsubscribes every handler added on add or
        /// insert, and drops it from the selection without an event. Its old region is then
        /// repainted, RemovedElement is raised, and the tab order is rebuilt.
        /// </summary>
        protected virtual void OnRemovedElement(AddObjectEventArgs<ActiveElement> e)
        {
            if (e.Object.IsFocal == true)
            {
                e.Object.IsFocal = false;
            }
            if (e.Object.IsFocal == true)
            {
                e.Object.IsSelected = false;
            }
            if (e.Object.IsInsideEditing == true)
            {
                e.Object.IsInsideEditing = false;
            }
            e.Object.VisualUpdate -= new EventHandler<RegionRefreshEventArgs>(this.Element_Changed);
            e.Object.Moved -= new EventHandler<ElementOperateArgs>(Object_Moved);
            e.Object.OperateEnd -= new OperateEventHandler(this.Element_OperateOver);
            e.Object.IsFocaledChanged -= new EventHandler(this.Element_FocaledChanged);
            e.Object.IsSelectedChanged -= new EventHandler(this.Element_SelectedChanged);
            e.Object.IsInsideEditingChanged -= new EventHandler(this.Element_IsEdittingChanged);
            e.Object.TabKeyDown -= new Fennerel.Forms.Views.KeyEventHandle(this.Element_TabKeyDown);
            if (this.SelectedElementsCollection.Contains(e.Object))
            {
                this.SelectedElementsCollection.Remove(e.Object);
            }
           
            this.OnElementChanged(new Fennerel.Forms.Drawing.RegionRefreshEventArgs(e.Object, e.Object.Region, true, true, true));
            if (this.RemovedElement != null)
            {
                this.RemovedElement(this, e);
            }
            this.SortElements();
        }
        #endregion

        #region Dispose³ÉÔ±
        /// <summary>
        /// Drag elements are only unhooked, not disposed; each child is disposed and then unhooked
        /// before the base shape is disposed.
        /// </summary>
        public override void Dispose()
        {
            if (this.DragElements != null)
            {
                foreach (ActiveElement e in this.DragElements)
                {
                    e.VisualUpdate -= new System.EventHandler<Fennerel.Forms.Drawing.RegionRefreshEventArgs>(this.Element_Changed);
                    e.Moving -= new System.EventHandler<Fennerel.Visual.ElementOperateArgs>(this.e_Moving);
                }
            }
            foreach (ActiveElement child in this.Elements)
            {
                child.Dispose();
                child.VisualUpdate -= new EventHandler<RegionRefreshEventArgs>(Element_Changed);
                child.Moved -= new EventHandler<ElementOperateArgs>(Object_Moved);
                child.OperateEnd -= new OperateEventHandler(Element_OperateOver);
                child.IsFocaledChanged -= new EventHandler(Element_FocaledChanged);
                child.IsSelectedChanged -= new EventHandler(Element_SelectedChanged);
                child.IsInsideEditingChanged -= new EventHandler(Element_IsEdittingChanged);
                child.TabKeyDown -= new Fennerel.Forms.Views.KeyEventHandle(this.Element_TabKeyDown);
            }
            base.Dispose();
        }
        #endregion

        #region ³ÉÔ±
        [field: NonSerialized]
        public event EventHandler<InsertObjectEventArgs<ActiveElement>> InsertedElement;
        /// <summary>
        /// Same wiring as OnAddedElement, but raises InsertedElement.
        /// </summary>
        protected virtual void OnInsertedElement(InsertObjectEventArgs<ActiveElement> e)
        {
            e.Object.Container = this.Container;
            e.Object.VisualUpdate += new EventHandler<RegionRefreshEventArgs>(this.Element_Changed);
            e.Object.Moved += new EventHandler<Fennerel.Visual.ElementOperateArgs>(Object_Moved);
            e.Object.OperateEnd += new OperateEventHandler(this.Element_OperateOver);
            e.Object.IsFocaledChanged += new EventHandler(this.Element_FocaledChanged);
            e.Object.IsSelectedChanged += new EventHandler(this.Element_SelectedChanged);
            e.Object.IsInsideEditingChanged += new EventHandler(this.Element_IsEdittingChanged);
            e.Object.TabKeyDown += new Fennerel.Forms.Views.KeyEventHandle(this.Element_TabKeyDown);
            if (e.Object.IsSelected && this.SelectedElementsCollection.Contains(e.Object) == false)
            {
                this.SelectedElementsCollection.Add(e.Object);
            }
            Fennerel.Visual.Elements.DataElement dataElement = e.Object as Fennerel.Visual.Elements.DataElement;
            if (dataElement != null)
            {
                dataElement.FillContainer = this;
            }

            if (this.InsertedElement != null)
            {
                this.InsertedElement(this, e);
            }
            this.SortElements();
        }
        /// <summary>
        /// Tests the moved child's center in container coordinates. Example: origin (100, 200),
        /// child at (10, 5), size 20 by 10 gives the center (120, 210). If the center is outside
        /// the band, the child's location is converted to container coordinates and the child moves
        /// from the band to the container, and the band becomes focal and selected.
        /// </summary>
        void Object_Moved(object sender, ElementOperateArgs e)
        {
            ActiveElement ae = sender as ActiveElement;
            if (ae != null)
            {
                if (!this.Contain(new PointF((float)(OriginLocation.X + ae.Location.X +  ae.Size.Width * 0.5),
                                              (float)(OriginLocation.Y + ae.Location.Y + ae.Size.Height * 0.5))))
                {
                    ae.Location = new LengthPoint(ae.Location.X + this.OriginLocation.X, ae.Location.Y + this.OriginLocation.Y);
                    this.RemoveElement(ae);
                    this.Container.AddElement(ae);
                    this.IsFocal = true;
                    this.IsSelected = true;
                }
            }
        }
		#endregion

        #region DetailContainerÖª×Ô¶¨Î»¼¯ºÏ
        #region OriginLocation/ZoomScale/GraphicsAngle/GraphicsUnit
        /// <summary>
        /// Passes through to the base value and only hides it from the property grid.
        /// </summary>
        [Browsable(false)]
        public new Fennerel.Measurement.LengthSize OriginSize
        {
            get
            {
                return base.OriginSize;
            }
            set
            {
                base.OriginSize = value;
            }
        }
        /// <summary>
        /// Translation from container space to band space, kept on the band's rectangle origin by
        /// move, rotate and zoom. While printing, it steps down one LineHeight per drawn row.
        /// </summary>
        [Browsable(false)]
        public virtual PointF OriginLocation
        {
            get
            {
                return this._OriginLocation;
            }
            set
            {
                if (this._OriginLocation != value)
                {
                    this._OriginLocation = value;
                    this.OnOriginLocationChanged(EventArgs.Empty);
                }
            }
        }
        private PointF _OriginLocation;
        /// <summary>
        /// Rotation ReadjustGraphics applies to the children; OnRotated copies the band angle into
        /// it.
        /// </summary>
        [Browsable(false)]
        public float GraphicsAngle
        {
            get
            {
                return this._GraphicsAngle;
            }
            set
            {
                if (this._GraphicsAngle != value)
                {
                    this._GraphicsAngle = value;
                    this.OnGraphicsAngleChanged(EventArgs.Empty);
                }
            }
        }
        private float _GraphicsAngle;
        [Browsable(false)]
        public System.Drawing.GraphicsUnit GraphicsUnit
        {
            get
            {
                return this._GraphicsUnit;
            }
            set
            {
                if (this._GraphicsUnit != value)
                {
                    this._GraphicsUnit = value;
                    this.OnGraphicsUnitChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Scaling ReadjustGraphics applies to the children.
        /// </summary>
        [Browsable(false)]
        public System.Drawing.SizeF ZoomScale
        {
            get
            {
                return this._ZoomScale;
            }
            set
            {
                if (this._ZoomScale != value)
                {
                    this._ZoomScale = value;
                    this.OnZoomScaleChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// The Check methods report the current transform values and can be overridden by derived
        /// bands.
        /// </summary>
        public virtual float CheckGraphicsAngle()
        {
            return this.GraphicsAngle;
        }
        public virtual System.Drawing.GraphicsUnit CheckGraphicsUnit()
        {
            return this.GraphicsUnit;
        }
        public virtual PointF CheckOriginLocation()
        {
            return this.OriginLocation;
        }
        public virtual System.Drawing.SizeF CheckZoomScale()
        {
            return this.ZoomScale;
        }
        #endregion
        #region ÊÂ¼þ/·½·¨
        [field: NonSerialized]
        public event EventHandler GraphicsAngleChanged;
        [field: NonSerialized]
        public event EventHandler GraphicsUnitChanged;
        [field: NonSerialized]
        public event EventHandler OriginLocationChanged;
        [field: NonSerialized]
        public event EventHandler ZoomScaleChanged;
        protected virtual void OnOriginLocationChanged(System.EventArgs e)
        {
            if (this.OriginLocationChanged != null)
            {
                this.OriginLocationChanged(this, e);
            }
        }
        protected virtual void OnGraphicsUnitChanged(System.EventArgs e)
        {
            if (this.GraphicsUnitChanged != null)
            {
                this.GraphicsUnitChanged(this, e);
            }
        }
        protected virtual void OnGraphicsAngleChanged(System.EventArgs e)
        {
            if (this.GraphicsAngleChanged != null)
            {
                this.GraphicsAngleChanged(this, e);
            }
        }
        protected virtual void OnZoomScaleChanged(System.EventArgs e)
        {
            if (this.ZoomScaleChanged != null)
            {
                this.ZoomScaleChanged(this, e);
            }
        }
        #endregion

        /// <summary>
        /// Applies scale, then translation, then rotation to ds. Scaling happens only when both
        /// factors differ from 1, so (2, 1) is not applied. A non-empty origin also clips
        /// DrawRectangle to the band and shifts it into band space, and then the result is false.
        /// Example: DrawRectangle (0, 0, 500, 500), Region (100, 200, 100, 50) and origin (100,
        /// 200) give (0, 0, 100, 50). The result is true when the origin is empty or the two
        /// rectangles don't meet.
        /// </summary>
        public virtual bool ReadjustGraphics(DrawGraphics ds)
        {
            bool rectangle_update = true;
            ds.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
		    ds.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            if (System.Math.Abs(this.ZoomScale.Width - 1) > Single.Epsilon)
            {
                if (System.Math.Abs(this.ZoomScale.Height - 1) > Single.Epsilon)
                {
                    ds.ScaleGraphics(this.ZoomScale);
                }
            }
            if (!this.OriginLocation.IsEmpty)
            {
                ds.MoveGraphicsOrigin(this.OriginLocation);
                RectangleF rectangle = RectangleF.Intersect(ds.DrawRectangle, this.Region);
                if (!rectangle.IsEmpty)
                {
                    rectangle.Offset(-this.OriginLocation.X, -this.OriginLocation.Y);
                    ds.DrawRectangle = rectangle;
                    rectangle_update = false;
                }
            }
            if (System.Math.Abs(this.GraphicsAngle) > Single.Epsilon)
            {
                ds.RotateGraphics((float)this.GraphicsAngle);
            }
            return rectangle_update;
        }
        #endregion

        #region ²úÉúÊôÐÔ±à¼­ÔªËØ
        /// <summary>
        /// The band itself when nothing is selected; otherwise an array copy of the selection.
        /// </summary>
        [Browsable(false)]
        public virtual object[] PropertyEditingObjects
        {
            get
            {
                if (this.SelectedElementsCollection.Count <= 0)
                {
                    return new object[] { this };
                }
                Fennerel.Visual.ActiveElement[] result = 
                    new Fennerel.Visual.ActiveElement[this.SelectedElementsCollection.Count];
                this.SelectedElementsCollection.CopyTo(result, 0);
                return result;
            }
        }
        #endregion

        #region ÄÚ²¿²Ù×÷
        /// <summary>
        /// A clickable, unlocked child under the pointer is selected, added to the selection under
        /// Control or Shift or made the only selection otherwise, and then receives the event.
        /// Otherwise the selection is cleared and the pointer is checked against the line-height
        /// edge, then the first-row strip, and only then is the event passed to the base shape.
        /// </summary>
        protected internal override void OnMouseDown(Fennerel.Forms.Views.MouseEventArgs e)
        {
            DrawGraphicsState dst = e.DrawGraphics.Save();
            this.ReadjustGraphics(e.DrawGraphics);
            Fennerel.Visual.ActiveElement child = this.FindElementOnPoint(e.GSPoint);
            if (child != null && child.CanBeChicked && child.IsLocked == false)
            {
                if (System.Windows.Forms.Control.ModifierKeys == Keys.Control || System.Windows.Forms.Control.ModifierKeys == Keys.Shift)
                {
                    child.IsSelected = true;
                }
                else
                {
                    this.SelectedElement = child;
                }
                child.OnMouseDown(e);
                e.DrawGraphics.Load(dst);
            }
            else
            {
                this.SelectedElement = null;
                e.DrawGraphics.Load(dst);
                Fennerel.VectorGraphics.Rectangle rectangle = this.Graph as Fennerel.VectorGraphics.Rectangle;
                if (rectangle != null)
                {
                    Fennerel.VectorGraphics.Vector2D lineVector = rectangle.Side0.Copy();
                    lineVector.Length = this.LineHeight;

                    Fennerel.VectorGraphics.Rectangle LineRectangle = new Fennerel.VectorGraphics.Rectangle(rectangle.Origin, lineVector, rectangle.Side1);
                    // Measures from the pointer to the line through Origin + lineVector along
                    // Side1. Within VisualBase.PelsWidth of it, a line-height drag starts with a
                    // SetLineHeight operation.
                    Fennerel.VectorGraphics.Vector2D tempDist = Fennerel.VectorGraphics.Measure2D.DotToDotVector(new Dot2D(e.GSPoint), rectangle.Origin + lineVector, rectangle.Side1);
                    if (tempDist != null && tempDist.Length <= VisualBase.PelsWidth)
                    {
                        e.Cursor = this.GetMoveLineCursor();
                        this.bOperatingLineHeight = true;
                        this.OnOperateStart(new OperateEventArgs(new OperateInfo("SetLineHeight")));
                        return;
                    }
                    else if(LineRectangle.Contain(new Dot2D(e.GSPoint.X,e.GSPoint.Y)))
                    {
                        e.Cursor = Cursors.Default;
                        this.PreDrawSelectFram(e);
                        return;
                    }
                }
                base.OnMouseDown(e);
            }
        }
        /// <summary>
        /// bPreDrawRectangle is set once a rubber band is armed, and bPostDrawRectangle once a
        /// frame has been drawn; OnMouseUp uses the second to skip forwarding the release to a
        /// child.
        /// </summary>
        private bool bPreDrawRectangle = false;
        private bool bPostDrawRectangle = false;
        /// <summary>
        /// Records the start in device coordinates (e.Location); EndDrawSelectFram converts the
        /// final rectangle to world space.
        /// </summary>
        private void PreDrawSelectFram(Fennerel.Forms.Views.MouseEventArgs e)
        {
            this.bPreDrawRectangle = true;
            this.bPostDrawRectangle = false;
            this.pointOld0 = e.Location;
            this.pointOld1 = new Point();
        }
        [NonSerialized]
        private System.Drawing.Point pointOld0;
        [NonSerialized]
        private System.Drawing.Point pointOld1;
        /// <summary>
        /// While the band itself is being operated on, the base shape handles the move. Otherwise a
        /// pressed button extends the rubber band. Without one, the focal child and the child under
        /// the pointer get the move, or else the line-height drag and cursor feedback run.
        /// </summary>
        protected internal override void OnMouseMove(Fennerel.Forms.Views.MouseEventArgs e)
        {
            if (this.CurOperating != null && this.CurOperating.OperatType != ElementOperateType.Null)
            {
                base.OnMouseMove(e);
                return;
            }
            DrawGraphicsState dst = e.DrawGraphics.Save();
            this.ReadjustGraphics(e.DrawGraphics);
            if (this.bPreDrawRectangle == true && e.Button != MouseButtons.None)
            {
                e.Cursor = Cursors.Default;
                this.DrawingSelectFram(e);
                e.DrawGraphics.Load(dst);
                return;
            }
            if (this.FocalElement != null)
            {
                this.FocalElement.OnMouseMove(e);
            }
            Fennerel.Visual.ActiveElement child = this.FindElementOnPoint(e.GSPoint);
            if (child != null)
            {
                this.FocalElement = child;
                child.OnMouseMove(e);
                e.DrawGraphics.Load(dst);
            }
            else
            {
                this.FocalElement = null;
                e.DrawGraphics.Load(dst);
                Fennerel.VectorGraphics.Rectangle rectangle = this.Graph as Fennerel.VectorGraphics.Rectangle;
                if (rectangle != null)
                {
                    Fennerel.VectorGraphics.Vector2D lineVector = rectangle.Side0.Copy();
                    lineVector.Length = this.LineHeight;

                    Fennerel.VectorGraphics.Dot2D gsPoint;
                    double dotVarlent;
                    double newLineHeight;
                    if (this.bOperatingLineHeight == true)
                    {
                        e.Cursor = this.GetMoveLineCursor();
                        gsPoint = (Dot2D)(rectangle.Origin + lineVector);
                        // Combines the pointer's offset from the current line with Side0's unit
                        // vector and adds the result to LineHeight, rounded to Precision. The
                        // result is clamped between 0 and the band height: on a band 50 high, 60
                        // becomes 50 and -3 becomes 0.
                        dotVarlent = new Dot2D(e.GSPoint) - gsPoint ^ rectangle.Side0 / rectangle.Side0.Length;
                        newLineHeight = Fennerel.Math.ValueTransform.DecimalTrim(this.LineHeight + dotVarlent + this.Precision * 0.5, this.Precision);
                        if (newLineHeight < 0)
                        {
                            this.LineHeight = 0;
                            return;
                        }
                        else if (newLineHeight > rectangle.Side0.Length)
                        {
                            this.LineHeight = rectangle.Side0.Length;
                            return;
                        }
                        this.LineHeight = newLineHeight;
                        return;
                    }

                    // When not dragging, only the cursor changes: the resize cursor near the line
                    // and the default cursor inside the first-row strip.
                    Fennerel.VectorGraphics.Rectangle LineRectangle = new Fennerel.VectorGraphics.Rectangle(rectangle.Origin, lineVector, rectangle.Side1);
                    Fennerel.VectorGraphics.Vector2D tempDist = Fennerel.VectorGraphics.Measure2D.DotToDotVector(new Dot2D(e.GSPoint), rectangle.Origin + lineVector, rectangle.Side1);
                    if (tempDist != null && tempDist.Length <= VisualBase.PelsWidth)
                    {
                        e.Cursor = this.GetMoveLineCursor();
                        return;
                    }
                    else if (LineRectangle.Contain(new Dot2D(e.GSPoint.X, e.GSPoint.Y)))
                    {
                        e.Cursor = Cursors.Default;
                        return;
                    }
                }
                base.OnMouseMove(e);
            }

        }
        /// <summary>
        /// Reversible frames toggle pixels, so drawing the old frame again erases it before the new
        /// one is drawn. On the first move pointOld1 is empty and nothing is erased. Only the left
        /// button draws.
        /// </summary>
        private void DrawingSelectFram(Fennerel.Forms.Views.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!this.pointOld0.IsEmpty && !this.pointOld1.IsEmpty)
                {
                    e.DrawGraphics.DrawReversibleFrame(
                        new System.Drawing.Rectangle(this.pointOld0.X, this.pointOld0.Y, this.pointOld1.X - this.pointOld0.X, this.pointOld1.Y - this.pointOld0.Y),
                        System.Drawing.Color.Yellow, FrameStyle.Dashed);
                }
                System.Drawing.Rectangle r = new System.Drawing.Rectangle(this.pointOld0.X, this.pointOld0.Y,
                    e.Location.X - this.pointOld0.X, e.Location.Y - this.pointOld0.Y);

                if (!this.pointOld0.IsEmpty && !e.Location.IsEmpty)
                {
                    e.DrawGraphics.DrawReversibleFrame(r, System.Drawing.Color.Yellow, FrameStyle.Dashed);
                }
                this.pointOld1 = e.Location;
                this.bPostDrawRectangle = true;

            }
        }
        /// <summary>
        /// A child gets the mouse-up only if no rubber band was drawn and it takes clicks or double
        /// clicks. The release then ends either the rubber band or a line-height drag, with
        /// SetLineHeight reported as ended.
        /// </summary>
        protected internal override void OnMouseUp(Fennerel.Forms.Views.MouseEventArgs e)
        {
            DrawGraphicsState dst = e.DrawGraphics.Save();
            this.ReadjustGraphics(e.DrawGraphics);
            if (this.bPostDrawRectangle == false)
            {
                Fennerel.Visual.ActiveElement child = this.FindElementOnPoint(e.GSPoint);
                if (child != null)
                {
                    if (child.CanBeChicked || child.CanBeDoubleChicked)
                    {
                        child.OnMouseUp(e);
                    }
                }
            }
            if (this.bPreDrawRectangle == true)
            {
                this.EndDrawSelectFram(e);
                e.DrawGraphics.Load(dst);
            }
            else
            {
                e.DrawGraphics.Load(dst);
                if (this.bOperatingLineHeight == true)
                {
                    this.bOperatingLineHeight = false;
                    this.OnOperateEnd(new OperateEventArgs(new OperateInfo("SetLineHeight")));
                }
                base.OnMouseUp(e);
            }
        }
        
        /// <summary>
        /// Erases the last frame and normalizes the rectangle. Example: a start at (50, 40) and an
        /// end at (20, 10) give (20, 10, 30, 30). The rectangle is mapped from device to world
        /// through the band transform. After ClearSelectedElements every hit child is unselected,
        /// so each ringable, unlocked child it meets ends up selected. A click with no drag leaves
        /// the selection alone.
        /// </summary>
        void EndDrawSelectFram(Fennerel.Forms.Views.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (!this.pointOld0.IsEmpty && !this.pointOld1.IsEmpty && this.pointOld0 != this.pointOld1)
                {
                    System.Drawing.Rectangle r = new System.Drawing.Rectangle(this.pointOld0.X, this.pointOld0.Y,
                        e.Location.X - this.pointOld0.X, e.Location.Y - this.pointOld0.Y);


                    e.DrawGraphics.DrawReversibleFrame(r, System.Drawing.Color.Yellow, FrameStyle.Dashed);
                    RectangleF rectangle =
                        new RectangleF((float)System.Math.Min(r.Left, r.Right), (float)System.Math.Min(r.Top, r.Bottom),
                        (float)System.Math.Abs(r.Width), (float)System.Math.Abs(r.Height));
                    this.ClearSelectedElements();
                    Fennerel.Forms.Drawing.GraphicsTransform.DeviceToWorld(e.DrawGraphics.Graphics, ref rectangle);
                    this.PauseRefreshSelectedElements = true;
                    foreach (Fennerel.Visual.ActiveElement child in this.Elements)
                    {
                        if (child.CanBeRinged && child.Intersect(rectangle) && child.IsLocked == false)
                        {
                            if (child.IsSelected == false)
                            {
                                child.IsSelected = true;
                            }
                            else
                            {
                                child.IsSelected = false;
                            }
                        }
                    }
                    this.PauseRefreshSelectedElements = false;
                    this.OnSelectedElementsChanged(new EventArgs());
                }
                this.bPreDrawRectangle = false;
                this.bPostDrawRectangle = false;
                this.pointOld0 = new Point();
                this.pointOld1 = new Point();
            }
        }
        /// <summary>
        /// The first Tab activates the first child in tab order, and later Tabs go to the tab
        /// element. When nothing is being edited, the first Control or Shift press only sets the
        /// copy cursor and returns. Back or Delete removes the selected unlocked children. Return
        /// opens the input box of a selected DataElement. Other keys go to every selected child, or
        /// to the base shape when none is selected.
        /// </summary>
        protected internal override void OnKeyDown(Fennerel.Forms.Views.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab && this.SortedElements.Count >= 1)
            {
                if (this.TabElement == null)
                {
                    this.ActivateTabElement(this.SortedElements[0], e.DrawGraphics);
                }
                else
                {
                    this.HandKeyDownToElement(this.TabElement, e);
                }
            }
            else
            {
                //ÉèÖÃ¸´ÖÆ¹â±ê
                if (this.InsideEditingElement == null)
                {
                    if (e.Modifiers == Keys.Control || e.Modifiers == Keys.Shift)
                    {
                        if (this.bSetCopyCursor == false)
                        {
                            e.Cursor = curCopy;
                            this.bSetCopyCursor = true;
                            return;
                        }
                    }
                }
                if (this.SelectedElementsCollection.Count >= 1)
                {
                    if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
                    {
                        Fennerel.Visual.ElementCollection tempElements = new Fennerel.Visual.ElementCollection();
                        foreach (Fennerel.Visual.ActiveElement child in SelectedElementsCollection)
                        {
                            if(!child.IsLocked)
                            {
                                tempElements.Add(child);
                            }
                        }
                        if (tempElements.Count >= 1)
                        {
                            this.RemoveElements(tempElements);
                            this.OnSelectedElementsChanged(EventArgs.Empty);
                        }
                        return;
                    }
                }
                if (e.KeyCode == Keys.Return && this.SelectedElement != null)
                {
                    Fennerel.Visual.Elements.DataElement dataE = this.SelectedElement as Fennerel.Visual.Elements.DataElement;
                    if (dataE != null)
                    {
                        dataE.ShowInputBox(e.DrawGraphics);
                    }
                }
                else
                {
                    if (this.SelectedElementsCollection.Count >= 1)
                    {
                        for (int i = 0; i <= this.SelectedElementsCollection.Count - 1; i++)
                        {
                            this.HandKeyDownToElement(this.SelectedElementsCollection[i], e);
                        }
                    }
                    else
                    {
                        base.OnKeyDown(e);
                    }
                }
            }
        }
        /// <summary>
        /// Removes from the end so that indexes stay valid.
        /// </summary>
        protected void RemoveElements(Fennerel.Visual.ElementCollection es)
        {
            for (int i = es.Count - 1; i >= 0; i--)
            {
                this.RemoveElement(es[i]);
            }
        }
        private bool bSetCopyCursor;
        /// <summary>
        /// Static, so all bands share the cursor built most recently.
        /// </summary>
        private static Cursor curCopy;
        /// <summary>
        /// True while the focal child is mid-operation, a child is being edited, or a rubber band
        /// is armed.
        /// </summary>
        internal bool IsOperatingElement
        {
            get
            {
                if (FocalElement != null)
                {
                    if (this.FocalElement.CurOperating.OperatType != ElementOperateType.Null)
                    {
                        return true;
                    }
                }
                if (this.InsideEditingElement != null)
                {
                    return true;
                }
                if (this.bPreDrawRectangle != false)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Priority order: a focal child in mid-operation wins wherever the pointer is. Next comes
        /// the editing child if it captures the point, then the topmost non-background child, then
        /// the topmost background child. A background child therefore never hides a foreground
        /// child lying beneath it.
        /// </summary>
        protected virtual Fennerel.Visual.ActiveElement FindElementOnPoint(PointF point)
        {
            if (this.FocalElement != null && this.FocalElement.CurOperating.OperatType != ElementOperateType.Null)
            {
                return this.FocalElement;
            }
            if (this.InsideEditingElement != null && this.InsideEditingElement.Capture(point))
            {
                return this.InsideEditingElement;
            }
            for (int i = this.Elements.Count - 1; i >= 0; i--)
            {
                if (this.Elements[i].IsBackground == false && this.Elements[i].Capture(point) == true)
                {
                    return this.Elements[i];
                }
            }
            for (int i = this.Elements.Count - 1; i >= 0; i--)
            {
                if (this.Elements[i].IsBackground == true && this.Elements[i].Capture(point) == true)
                {
                    return this.Elements[i];
                }
            }
            return null;
        }
        #endregion

        #region Í¨¹ý×Ô¶¨Î»ÔªËØ²úÉú·­¶¯ÔªËØ
        #region DragElements
        /// <summary>
        /// The setter unhooks the previous drag elements and repaints their regions, then hooks the
        /// new ones to the band's Container and marks them focal, so that moving one moves them all
        /// through e_Moving.
        /// </summary>
        [Browsable(false)]
        public System.Collections.ObjectModel.ReadOnlyCollection<ActiveElement> DragElements
        {
            get
            {
                return this._DragElements;
            }
            set
            {
                if (this._DragElements != value)
                {
                    if (this._DragElements != null)
                    {
                        foreach (ActiveElement e in this._DragElements)
                        {
                            e.VisualUpdate -= new System.EventHandler<RegionRefreshEventArgs>(this.Element_Changed);
                            e.Moving -= new System.EventHandler<Fennerel.Visual.ElementOperateArgs>(this.e_Moving);
                            this.OnElementChanged(new RegionRefreshEventArgs(e, e.Region, true, true, false));
                        }
                    }
                    this._DragElements = value;
                    if (this._DragElements != null)
                    {
                        foreach (ActiveElement e in this._DragElements)
                        {
                            e.Container = this.Container;
                            e.VisualUpdate += new System.EventHandler<RegionRefreshEventArgs>(this.Element_Changed);
                            e.Moving += new System.EventHandler<Fennerel.Visual.ElementOperateArgs>(this.e_Moving);
                            e.IsFocal = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Applies the move to every other unlocked drag element as a relative move. The mover
        /// itself (e.Former) is skipped, and AbsoluteOperate is cleared on the shared args.
        /// </summary>
        private void e_Moving(object sender, Fennerel.Visual.ElementOperateArgs e)
        {
            if (this.DragElements == null || this.DragElements.Count <= 0)
            {
                return;
            }
            foreach (ActiveElement child in this.DragElements)
            {
                if (child != e.Former && child.IsLocked == false)
                {
                    e.AbsoluteOperate = false;
                    child.Move(e);
                }
            }
        }
        #endregion
        #endregion

        #region Íâ²¿É¾³ýÏûÏ¢ÏìÓ¦²Ù×÷
        /// <summary>
        /// A delete is accepted when a child is focal or at least one child is selected.
        /// </summary>
        internal bool AcceptDeleteMessage
        {
            get
            {
                if (this.FocalElement == null)
                {
                    if (this.SelectedElements == null || (this.SelectedElements != null && this.SelectedElements.Count <= 0))
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// The focal child is removed if there is one. Otherwise the selected children are removed
        /// from the end, because each removal shrinks the live list that SelectedElements wraps.
        /// </summary>
        internal void HandDeleteElementsMessage()
        {
            if (this.FocalElement != null)
            {
                this.RemoveElement(FocalElement);
            }
            else if (this.SelectedElements != null && this.SelectedElements.Count >= 1)
            {
                for (int i = this.SelectedElements.Count - 1; i >= 0; i--)
                {
                    this.RemoveElement(this.SelectedElements[i]);
                }
            }
        }
        #endregion

        #region ×Ô¶¨Òå²»µÝ¹é¼üÖµ
        /// <summary>
        /// Always false for this band, whatever the base shape reports.
        /// </summary>
        [Browsable(false)]
        public override bool IsChainReaction
        {
            get
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Printing starts counting rows from 0.
        /// </summary>
        public virtual void PreparePrint(Fennerel.Forms.Drawing.PrintArgs e)
        {
            this.DataIndex = 0;
        }
        /// <summary>
        /// Leaves DataIndex at 0 once printing ends.
        /// </summary>
        public virtual void  PostPrint(Fennerel.Forms.Drawing.PrintArgs e)
        {
            this.DataIndex = 0;
        }
        #region DataSourceIndexÊôÐÔ
        /// <summary>
        /// Number of rows drawn so far in the current print pass, stepped by NormalDisplay and
        /// reset at the end of rows.
        /// </summary>
        private int _DataIndex = 0;
        [Browsable(false)]
        public int DataIndex
        {
            get
            {
                return this._DataIndex;
            }
            set
            {
                // Negative values are stored as 0, for example -3 becomes 0; the event fires only
                // when the clamped value changes.
                if (this._DataIndex != System.Math.Max(value, 0))
                {
                    this._DataIndex = System.Math.Max(value, 0);//ÊôÐÔÒ»¶¨Òª²»Ð¡ÓÚ0
                    if (this.DataIndexChanged != null)
                        this.DataIndexChanged(this, EventArgs.Empty);
                }
            }
        }
        public event EventHandler DataIndexChanged;
        #endregion

        /// <summary>
        /// This and the following members forward to Container and need a non-null Container.
        /// </summary>
        [Browsable(false)]
        public Fennerel.Data.DataSourceContainer DataSourceContainer
        {
            get
            {
                return Container.DataSourceContainer;
            }
        }
        [Browsable(false)]
        public Fennerel.DataLayers.DataLayerCollection<Fennerel.Data.JoinItem> JoinItems
        {
            get
            {
                return Container.JoinItems;
            }
        }
        /// <summary>
        /// Moves the container's current row for source; trigger is passed straight through.
        /// </summary>
        public void SetDataPostion(Fennerel.Data.DataSource source, bool trigger)
        {
            Container.SetDataPostion(source, trigger);
        }
    }
}
