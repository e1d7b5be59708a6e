/*
 * Renders a small preview box whose four edges, two diagonals and two centre lines can each be
 * switched on, and lets a click near a line toggle it. Each line has a Valid flag that gates both
 * painting and hit-testing, plus a SideLine object that holds its style; when a line's SideLine is
 * null, the line is not drawn. Setting a SideLine raises its change event and requests a repaint.
 * OnMouseDown either clears the line under the cursor or creates it from CurSideLine, and those
 * setters drive the repaint. OnPaint lays out cells of resource text according to which centre
 * lines are enabled, then draws every valid, non-null line inside a frame inset 10% from each
 * side.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Fennerel.Forms.Properties;
using System.Reflection;
using Fennerel.Forms.Drawing;

namespace Fennerel.Forms
{
	/// <summary>
	/// 边框控件
	/// </summary>
	[Obfuscation(Exclude=true,ApplyToMembers=false)]
	internal class SideFrameControl : Control
	{
		/// <summary>
		/// Template style for lines added by clicking: OnMouseDown copies its LineType, Width and
		/// Color into a new SideLine. Setting it does not repaint, and while it is null a click can
		/// only remove a line, never add one.
		/// </summary>
		private SideLine _CurSideLine;

		/// <summary>
		/// 当前边线
		/// </summary>
		public SideLine CurSideLine
		{
			get 
			{
				return _CurSideLine; 
			}
			set 
			{ 
				_CurSideLine = value; 
			}
		}
		/*****************************左边*****************************************/
		private SideLine _LeftSide;

		/// <summary>
		/// 左边线
		/// </summary>
		public SideLine LeftSide
		{
			get 
			{
				return _LeftSide; 
			}
			set 
			{
				// Compares references, so reassigning the same instance neither raises
				// LeftSideChanged nor repaints. Changing the members of the assigned SideLine also
				// bypasses this setter and needs an explicit Invalidate to show. The other seven
				// SideLine properties follow the same pattern.
				if(_LeftSide != value)
				{
					_LeftSide = value;
					if(_LeftSide != null)
					{
						// Edge lines get Left alignment, the same alignment as the pens OnPaint
						// builds for them. Assigning null is allowed and makes OnPaint skip the
						// edge.
						_LeftSide.Alignment = PenAlignment.Left;
					}
					// The change event fires after the field is updated, so handlers read the new
					// value. Invalidate only queues a paint, which happens later.
					OnLeftSideChanged(EventArgs.Empty);
					Invalidate();
				}
			}
		}
		/****************************右边******************************************/
		private SideLine _RightSide;

		/// <summary>
		/// 右边线
		/// </summary>
		public SideLine RightSide
		{
			get 
			{
				return _RightSide; 
			}
			set 
			{
				if(_RightSide != value)
				{
					_RightSide = value;
					if(_RightSide != null)
					{
						_RightSide.Alignment = PenAlignment.Left;
					}
					OnRightSideChanged(EventArgs.Empty);
					Invalidate();
				}
			}
		}
		/*****************************上边*****************************************/
		private SideLine _TopSide;

		/// <summary>
		/// 上边线
		/// </summary>
		public SideLine TopSide
		{
			get 
			{
				return _TopSide; 
			}
			set 
			{
				if(_TopSide != value)
				{
					_TopSide = value;
					if(_TopSide != null)
					{
						_TopSide.Alignment = PenAlignment.Left;
					}
					OnTopSideChanged(EventArgs.Empty);
					Invalidate();
				}
			}
		}
		/****************************下边*******************************************/
		private SideLine _BottomSide;

		/// <summary>
		/// 下边线
		/// </summary>
		public SideLine BottomSide
		{
			get 
			{
				return _BottomSide; 
			}
			set 
			{
				if(_BottomSide != value)
				{
					_BottomSide = value;
					if(_BottomSide != null)
					{
						_BottomSide.Alignment = PenAlignment.Left;
					}
					OnBottomSideChanged(EventArgs.Empty);
					Invalidate();
				}
			}
		}
		/****************************左右横线*******************************************/
		private SideLine _LeftToRightLine;

		/// <summary>
		/// 左右横线
		/// </summary>
		public SideLine LeftToRightLine
		{
			get 
			{
				return _LeftToRightLine; 
			}
			set 
			{
				if(_LeftToRightLine != value)
				{
					_LeftToRightLine = value;
					if(_LeftToRightLine != null)
					{
						// Internal lines (the centre and diagonal lines) use Center alignment,
						// matching their pens in OnPaint. Unlike the edges, they are drawn without
						// any half-width offset.
						_LeftToRightLine.Alignment = PenAlignment.Center;
					}
					OnLeftToRightLineChanged(EventArgs.Empty);
					Invalidate();
				}
			}
		}
		/****************************上下竖线*******************************************/
		private SideLine _TopToBottomLine;

		/// <summary>
		/// 上下竖线
		/// </summary>
		public SideLine TopToBottomLine
		{
			get 
			{
				return _TopToBottomLine; 
			}
			set 
			{
				if(_TopToBottomLine != value)
				{
					_TopToBottomLine = value;
					if(_TopToBottomLine != null)
					{
						_TopToBottomLine.Alignment = PenAlignment.Center;
					}
					OnTopToBottomLineChanged(EventArgs.Empty);
					Invalidate();
				}
			}
		}
		/*****************************左上右下斜线*********************************/
		private SideLine _LeftTopToRightBottomLine;

		/// <summary>
		/// 左上右下斜线
		/// </summary>
		public SideLine LeftTopToRightBottomLine
		{
			get 
			{
				return _LeftTopToRightBottomLine; 
			}
			set 
			{
				if(_LeftTopToRightBottomLine != value)
				{
					_LeftTopToRightBottomLine = value;
					if(_LeftTopToRightBottomLine != null)
					{
						_LeftTopToRightBottomLine.Alignment = PenAlignment.Center;
					}
					OnLeftTopToRightBottomLineChanged(EventArgs.Empty);
					Invalidate();
				}
			}
		}
		/*****************************左下右上斜线*********************************/
		private bool _RightTopToLeftBottomLineValid;

		/// <summary>
		/// Gates both drawing and click toggling of the right-top-to-left-bottom diagonal. Like the
		/// other Valid flags it raises no event, only a repaint, and it starts out false.
		/// </summary>
		public bool RightTopToLeftBottomLineValid
		{
			get 
			{
				return _RightTopToLeftBottomLineValid; 
			}
			set 
			{
				if(_RightTopToLeftBottomLineValid != value)
				{
					_RightTopToLeftBottomLineValid = value; 
					Invalidate();
				}
			}
		}

		private SideLine _RightTopToLeftBottomLine;

		/// <summary>
		/// 左下右上斜线
		/// </summary>
		public SideLine RightTopToLeftBottomLine
		{
			get 
			{
				return _RightTopToLeftBottomLine; 
			}
			set 
			{
				if(_RightTopToLeftBottomLine != value)
				{
					_RightTopToLeftBottomLine = value;
					if(_RightTopToLeftBottomLine != null)
					{
						_RightTopToLeftBottomLine.Alignment = PenAlignment.Center;
					}
					OnRightTopToLeftBottomLineChanged(EventArgs.Empty);
					Invalidate();
				}
			}
		}

		private bool _LeftSideValid = false;

		/// <summary>
		/// Enables the left edge for painting and hit-testing independently of whether LeftSide is
		/// set. With the flag on and LeftSide null, nothing is drawn, but a click can create the
		/// line.
		/// </summary>
		public bool LeftSideValid
		{
			get { return _LeftSideValid; }
			set 
			{
				if (_LeftSideValid != value)
				{
					_LeftSideValid = value; 
					Invalidate();
				}
			}
		}

		private bool _RightSideValid = false;

		public bool RightSideValid
		{
			get { return _RightSideValid; }
			set 
			{
				if (_RightSideValid != value)
				{
					_RightSideValid = value; 
					Invalidate();
				}
			}
		}

		private bool _TopSideValid = false;

		public bool TopSideValid
		{
			get { return _TopSideValid; }
			set 
			{
				if (_TopSideValid != value)
				{
					_TopSideValid = value; 
					Invalidate();
				}
			}
		}

		private bool _BottomSideValid = false;

		public bool BottomSideValid
		{
			get { return _BottomSideValid; }
			set 
			{
				if (_BottomSideValid != value)
				{
					_BottomSideValid = value; 
					Invalidate();
				}
			}
		}

		private bool _LeftToRightLineValid = false;

		public bool LeftToRightLineValid
		{
			get { return _LeftToRightLineValid; }
			set 
			{
				if (_LeftToRightLineValid != value)
				{
					_LeftToRightLineValid = value; 
					Invalidate();
				}
			}
		}

		private bool _TopToBottomLineValid = false;

		public bool TopToBottomLineValid
		{
			get { return _TopToBottomLineValid; }
			set 
			{
				if (_TopToBottomLineValid != value)
				{
					_TopToBottomLineValid = value; 
					Invalidate();
				}
			}
		}

		private bool _LeftTopToRightBottomLineValid = false;

		public bool LeftTopToRightBottomLineValid
		{
			get { return _LeftTopToRightBottomLineValid; }
			set 
			{
				if (_LeftTopToRightBottomLineValid != value)
				{
					_LeftTopToRightBottomLineValid = value; 
					Invalidate();
				}
			}
		}


		/// <summary>
		/// Paints in three passes: the text cells, then a conversion of every drawn line's width to
		/// device units, then the lines themselves. Lines are drawn in a fixed order (edges,
		/// diagonals, vertical, horizontal), so later lines cover earlier ones where they cross.
		/// All positions are fractions of the current Width and Height, so the picture scales with
		/// the control.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			//画文字
			StringFormat strFormat = new StringFormat();
			strFormat.Alignment = StringAlignment.Center;
			strFormat.LineAlignment = StringAlignment.Center;
			// The text cells mirror the centre lines: both lines give four 30% cells, one line
			// gives two long cells, and none gives a single 80% cell. With Width 200, the two
			// columns span x 20–80 and 120–180, leaving the middle line at x 100 clear of text.
			if (TopToBottomLineValid && LeftToRightLineValid)
			{
				e.Graphics.DrawString(Resources.SideFrameControl_TextString, this.Font, Brushes.Black, new RectangleF(0.1f * Width, 0.1f * Height, 0.3f * Width, 0.3f * Height), strFormat);
				e.Graphics.DrawString(Resources.SideFrameControl_TextString, this.Font, Brushes.Black, new RectangleF(0.1f * Width, 0.6f * Height, 0.3f * Width, 0.3f * Height), strFormat);
				e.Graphics.DrawString(Resources.SideFrameControl_TextString, this.Font, Brushes.Black, new RectangleF(0.6f * Width, 0.1f * Height, 0.3f * Width, 0.3f * Height), strFormat);
				e.Graphics.DrawString(Resources.SideFrameControl_TextString, this.Font, Brushes.Black, new RectangleF(0.6f * Width, 0.6f * Height, 0.3f * Width, 0.3f * Height), strFormat);
			}
			else if (TopToBottomLineValid)
			{
				e.Graphics.DrawString(Resources.SideFrameControl_TextString, this.Font, Brushes.Black, new RectangleF(0.1f * Width, 0.1f * Height, 0.3f * Width, 0.8f * Height), strFormat);
				e.Graphics.DrawString(Resources.SideFrameControl_TextString, this.Font, Brushes.Black, new RectangleF(0.6f * Width, 0.1f * Height, 0.3f * Width, 0.8f * Height), strFormat);
			}
			else if (LeftToRightLineValid)
			{
				e.Graphics.DrawString(Resources.SideFrameControl_TextString, this.Font, Brushes.Black, new RectangleF(0.1f * Width, 0.1f * Height, 0.8f * Width, 0.3f * Height), strFormat);
				e.Graphics.DrawString(Resources.SideFrameControl_TextString, this.Font, Brushes.Black, new RectangleF(0.1f * Width, 0.6f * Height, 0.8f * Width, 0.3f * Height), strFormat);
			}
			else
			{
				e.Graphics.DrawString(Resources.SideFrameControl_TextString, this.Font, Brushes.Black, new RectangleF(0.1f * Width, 0.1f * Height, 0.8f * Width, 0.8f * Height), strFormat);
			}

			//将线宽由毫米转为设备单位
			GraphicsState gs = e.Graphics.Save();
			e.Graphics.PageUnit = GraphicsUnit.Millimeter;
			// The default of 1 is used only for a line that is not drawn. Each width is converted
			// only for a valid, non-null line.
			float iLeftSideWidth = 1;
			if (LeftSideValid && LeftSide != null)
			{
				iLeftSideWidth = LeftSide.Width;
				GraphicsTransform.WorldToDevice(e.Graphics, ref iLeftSideWidth);
			}
			float iRightSideWidth = 1;
			if (RightSideValid && RightSide != null)
			{
				iRightSideWidth = RightSide.Width;
				GraphicsTransform.WorldToDevice(e.Graphics, ref iRightSideWidth);
			}
			float iTopSideWidth = 1;
			if (TopSideValid && TopSide != null)
			{
				iTopSideWidth = TopSide.Width;
				GraphicsTransform.WorldToDevice(e.Graphics, ref iTopSideWidth);
			}
			float iBottomSideWidth = 1;
			if (BottomSideValid && BottomSide != null)
			{
				iBottomSideWidth = BottomSide.Width;
				GraphicsTransform.WorldToDevice(e.Graphics, ref iBottomSideWidth);
			}
			float iLeftTopToRightBottomLineWidth = 1;
			if (LeftTopToRightBottomLineValid && LeftTopToRightBottomLine != null)
			{
				iLeftTopToRightBottomLineWidth = LeftTopToRightBottomLine.Width;
				GraphicsTransform.WorldToDevice(e.Graphics, ref iLeftTopToRightBottomLineWidth);
			}
			float iRightTopToLeftBottomLineWidth = 1;
			if (RightTopToLeftBottomLineValid && RightTopToLeftBottomLine != null)
			{
				iRightTopToLeftBottomLineWidth = RightTopToLeftBottomLine.Width;
				GraphicsTransform.WorldToDevice(e.Graphics, ref iRightTopToLeftBottomLineWidth);
			}
			float iTopToBottomLineWidth = 1;
			if (TopToBottomLineValid && TopToBottomLine != null)
			{
				iTopToBottomLineWidth = TopToBottomLine.Width;
				GraphicsTransform.WorldToDevice(e.Graphics, ref iTopToBottomLineWidth);
			}
			float iLeftToRightLineWidth = 1;
			if (LeftToRightLineValid && LeftToRightLine != null)
			{
				iLeftToRightLineWidth = LeftToRightLine.Width;
				GraphicsTransform.WorldToDevice(e.Graphics, ref iLeftToRightLineWidth);
			}
			e.Graphics.Restore(gs);

			//画线起点(左上角)
			//(0.1f * Width + 与原点距离, 0.1f * Height)
			if (LeftSideValid && LeftSide != null)
			{
				// A new SideLine is built from the converted width, so the stored LeftSide keeps
				// its own Width value; only its LineType and Color are reused.
				SideLine sidelineleft = new SideLine(LeftSide.LineType, iLeftSideWidth,
					LeftSide.Color);
				sidelineleft.Alignment = PenAlignment.Left;    //对齐，有一定范围
				// A line whose SignsOfUse is false is shown as a light gray stroke of width 2
				// instead of its own style. Its position below is still offset by the converted
				// width.
				if (!LeftSide.SignsOfUse)
				{
					sidelineleft.Color = Color.LightGray;
					sidelineleft.Width = 2;
				}
				// Shifting x by half the line width moves the stroke inside the frame so its outer
				// edge stays on the 10% margin. For example, Width 200 and a converted width of 4
				// give x = 20 + 2 = 22.
				e.Graphics.DrawLine(sidelineleft.Pen,
					Width * 0.1f + iLeftSideWidth * 0.5f, Height * 0.1f,
					Width * 0.1f + iLeftSideWidth * 0.5f, Height * 0.9f);
			}

			//画线起点(右下角)
			//(0.9f * Width - 与原点距离, 0.9f * Height)
			if (RightSideValid && RightSide != null)
			{
				SideLine sidelineright = new SideLine(RightSide.LineType, iRightSideWidth,
					RightSide.Color);
				sidelineright.Alignment = PenAlignment.Left;    //对齐，有一定范围
				if (!RightSide.SignsOfUse)
				{
					sidelineright.Color = Color.LightGray;
					sidelineright.Width = 2;
				}
				// Mirrors the left edge, drawn from bottom to top at 90% of Width minus half the
				// line width. For example, Width 200 and a width of 4 give x = 180 − 2 = 178.
				e.Graphics.DrawLine(sidelineright.Pen,
					Width * 0.9f - iRightSideWidth * 0.5f, Height * 0.9f,
					Width * 0.9f - iRightSideWidth * 0.5f, Height * 0.1f);
			}

			//画线起点(右上角)
			//(0.9f * Width, 0.1f * Height + 与原点距离)
			if (TopSideValid && TopSide != null)
			{
				SideLine sidelinetop = new SideLine(TopSide.LineType, iTopSideWidth,
					TopSide.Color);
				sidelinetop.Alignment = PenAlignment.Left;    //对齐，有一定范围
				if (!TopSide.SignsOfUse)
				{
					sidelinetop.Color = Color.LightGray;
					sidelinetop.Width = 2;
				}
				// Offset downward by half the line width so the top edge stays inside the frame,
				// mirroring the bottom edge's upward offset.
				e.Graphics.DrawLine(sidelinetop.Pen,
					Width * 0.9f, Height * 0.1f + iTopSideWidth * 0.5f,
					Width * 0.1f, Height * 0.1f + iTopSideWidth * 0.5f);
			}

			//画线起点(左下角)
			//(0.1f * Width, 0.9f * Height - 与原点距离)
			if (BottomSideValid && BottomSide != null)
			{
				SideLine sidelinebottom = new SideLine(BottomSide.LineType, iBottomSideWidth,
					BottomSide.Color);
				sidelinebottom.Alignment = PenAlignment.Left;    //对齐，有一定范围
				if (!BottomSide.SignsOfUse)
				{
					sidelinebottom.Color = Color.LightGray;
					sidelinebottom.Width = 2;
				}
				e.Graphics.DrawLine(sidelinebottom.Pen,
					Width * 0.1f, Height * 0.9f - iBottomSideWidth * 0.5f,
					Width * 0.9f, Height * 0.9f - iBottomSideWidth * 0.5f);
			}

			//画线起点(左上角)
			if (LeftTopToRightBottomLineValid && LeftTopToRightBottomLine != null)
			{
				// Diagonals run corner to corner of the inset frame with no width offset, since
				// they cross its interior rather than bounding it.
				SideLine sidelineLeftTopToRightBottom = new SideLine(LeftTopToRightBottomLine.LineType, iLeftTopToRightBottomLineWidth,
					LeftTopToRightBottomLine.Color);
				sidelineLeftTopToRightBottom.Alignment = PenAlignment.Center;
				if (!LeftTopToRightBottomLine.SignsOfUse)
				{
					sidelineLeftTopToRightBottom.Color = Color.LightGray;
					sidelineLeftTopToRightBottom.Width = 2;
				}
				e.Graphics.DrawLine(sidelineLeftTopToRightBottom.Pen,
					Width * 0.1f, Height * 0.1f,
					Width * 0.9f, Height * 0.9f);
			}

			//画线起点(右上角)
			if (RightTopToLeftBottomLineValid && RightTopToLeftBottomLine != null)
			{
				SideLine sidelinergihttoplefttobottom = new SideLine(
					RightTopToLeftBottomLine.LineType,
					iRightTopToLeftBottomLineWidth,
					RightTopToLeftBottomLine.Color);
				sidelinergihttoplefttobottom.Alignment = PenAlignment.Center;
				if (!RightTopToLeftBottomLine.SignsOfUse)
				{
					sidelinergihttoplefttobottom.Color = Color.LightGray;
					sidelinergihttoplefttobottom.Width = 2;
				}
				e.Graphics.DrawLine(sidelinergihttoplefttobottom.Pen,
					Width * 0.9f, Height * 0.1f,
					Width * 0.1f, Height * 0.9f);
			}

			//画竖线起点(上边中点)
			if (TopToBottomLineValid && TopToBottomLine != null)
			{
				// The vertical centre line sits at half the Width and spans the frame's height
				// from 10% to 90%.
				SideLine sideline = new SideLine(TopToBottomLine.LineType, iTopToBottomLineWidth,
					TopToBottomLine.Color);
				sideline.Alignment = PenAlignment.Center;
				if (!TopToBottomLine.SignsOfUse)
				{
					sideline.Color = Color.LightGray;
					sideline.Width = 2;
				}
				e.Graphics.DrawLine(sideline.Pen,
					Width * 0.5f, Height * 0.1f,
					Width * 0.5f, Height * 0.9f);
			}

			//画横线起点(左边中点)
			if (LeftToRightLineValid && LeftToRightLine != null)
			{
				SideLine sideline = new SideLine(LeftToRightLine.LineType, iLeftToRightLineWidth,
					LeftToRightLine.Color);
				sideline.Alignment = PenAlignment.Center;
				if (!LeftToRightLine.SignsOfUse)
				{
					sideline.Color = Color.LightGray;
					sideline.Width = 2;
				}
				e.Graphics.DrawLine(sideline.Pen,
					Width * 0.1f, Height * 0.5f,
					Width * 0.9f, Height * 0.5f);
			}
		}

		/// <summary>
		/// Each event is raised by the matching SideLine setter, and only when a different instance
		/// (or null) is assigned. The Valid flags have no events.
		/// </summary>
		public event EventHandler BottomSideChanged;
		public event EventHandler TopSideChanged;
		public event EventHandler LeftSideChanged;
		public event EventHandler RightSideChanged;
		public event EventHandler LeftTopToRightBottomLineChanged;
		public event EventHandler RightTopToLeftBottomLineChanged;
		public event EventHandler TopToBottomLineChanged;
		public event EventHandler LeftToRightLineChanged;

		/// <summary>
		/// Event raisers are virtual, so a subclass can react to a change without subscribing. Each
		/// one checks for subscribers before invoking and is called only from its property setter.
		/// </summary>
		protected virtual void OnBottomSideChanged(EventArgs e)
		{
			if(BottomSideChanged != null)
			{
				BottomSideChanged(this,e);
			}
		}
		protected virtual void OnTopSideChanged(EventArgs e)
		{
			if(TopSideChanged != null)
			{
				TopSideChanged(this,e);
			}
		}
		protected virtual void OnLeftSideChanged(EventArgs e)
		{
			if(LeftSideChanged != null)
			{
				LeftSideChanged(this,e);
			}
		}
		protected virtual void OnRightSideChanged(EventArgs e)
		{
			if(RightSideChanged != null)
			{
				RightSideChanged(this,e);
			}
		}
		protected virtual void OnLeftTopToRightBottomLineChanged(EventArgs e)
		{
			if(LeftTopToRightBottomLineChanged != null)
			{
				LeftTopToRightBottomLineChanged(this,e);
			}
		}
		protected virtual void OnRightTopToLeftBottomLineChanged(EventArgs e)
		{
			if(RightTopToLeftBottomLineChanged != null)
			{
				RightTopToLeftBottomLineChanged(this,e);
			}
		}
		protected virtual void OnTopToBottomLineChanged(EventArgs e)
		{
			if(TopToBottomLineChanged != null)
			{
				TopToBottomLineChanged(this,e);
			}
		}
		protected virtual void OnLeftToRightLineChanged(EventArgs e)
		{
			if(LeftToRightLineChanged != null)
			{
				LeftToRightLineChanged(this,e);
			}
		}

		/// <summary>
		/// Each enabled line is tested on its own with a 10-pixel tolerance, so one click near a
		/// crossing or corner can toggle several lines at once. A hit clears a line that is set, or
		/// creates one from CurSideLine when the line is empty and CurSideLine exists. The property
		/// setters then raise the change events and repaint. base.OnMouseDown runs last, so
		/// MouseDown handlers see the updated lines.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			//左边线
			if (LeftSideValid)
			{
				// 获得左边的精确边界(左)
				double iWidthLeft = 0.1f * Width;

				// Only X is tested, so a click anywhere in the column within 10 pixels of x =
				// 0.1·Width counts, even above or below the frame. With Width 200, that is x from
				// 10 to 30.
				if (System.Math.Abs(e.X - iWidthLeft) <= 10)
				{
					if (LeftSide != null)
					{
						LeftSide = null;
					}
					else if (CurSideLine != null)
					{
						// The new line copies only LineType, Width and Color from CurSideLine. The
						// LeftSide setter then sets its alignment to Left.
						LeftSide = new SideLine(CurSideLine.LineType, CurSideLine.Width, CurSideLine.Color);
					}
				}
			}
			//右边线
			if (RightSideValid)
			{
				// 获得右边的精确边界
				double iWidthRight = 0.9f * Width;

				if (System.Math.Abs(e.X - iWidthRight) <= 10)
				{
					if (RightSide != null)
					{
						RightSide = null;
					}
					else if (CurSideLine != null)
					{
						RightSide = new SideLine(CurSideLine.LineType, CurSideLine.Width, CurSideLine.Color);
					}
				}
			}

			//上边线
			if (TopSideValid)
			{
				//获得上边的精确边界
				double iHeightTop = 0.1f * Height;

				// Only Y is tested here, so the whole row within 10 pixels of y = 0.1·Height
				// toggles the top edge; with Height 100, that is y from 0 to 20.
				if (System.Math.Abs(e.Y - iHeightTop) <= 10)
				{
					if (TopSide != null)
					{
						TopSide = null;
					}
					else if (CurSideLine != null)
					{
						TopSide = new SideLine(CurSideLine.LineType, CurSideLine.Width, CurSideLine.Color);
					}
				}
			}
			//下边线
			if (BottomSideValid)
			{
				// 获得下边的精确边界
				double iHeightBottom = 0.9f * Height;

				if (System.Math.Abs(e.Y - iHeightBottom) <= 10)
				{
					if (BottomSide != null)
					{
						BottomSide = null;
					}
					else if (CurSideLine != null)
					{
						BottomSide = new SideLine(CurSideLine.LineType, CurSideLine.Width, CurSideLine.Color);
					}
				}
			}

			//上下竖线
			if (TopToBottomLineValid)
			{
				//获得边界
				double iHeightMiddle = 0.5f * Width;

				// The vertical centre line is hit-tested by comparing X against half the Width; Y
				// is not checked.
				if (System.Math.Abs(e.X - iHeightMiddle) <= 10)
				{
					if (TopToBottomLine != null)
					{
						TopToBottomLine = null;
					}
					else if (CurSideLine != null)
					{
						TopToBottomLine = new SideLine(CurSideLine.LineType, CurSideLine.Width, CurSideLine.Color);
					}
				}
			}

			//左右横线
			if (LeftToRightLineValid)
			{
				// 获得中间横线的边界
				double iHeightMiddle = 0.5f * Height;

				if (System.Math.Abs(e.Y - iHeightMiddle) <= 10)
				{
					if (LeftToRightLine != null)
					{
						LeftToRightLine = null;
					}
					else if (CurSideLine != null)
					{
						LeftToRightLine = new SideLine(CurSideLine.LineType, CurSideLine.Width, CurSideLine.Color);
					}
				}
			}

			//左上角(0.1f * Width, 0.1f * Height)
			//右下角(0.9f * Width, 0.9f * Height)
			//左上角斜线
			if (LeftTopToRightBottomLineValid)
			{
				// Tests closeness to the line x = y in control pixels. For example, a click at
				// (50, 55) gives |50 − 55| = 5 and toggles the diagonal.
				if (System.Math.Abs(e.X - e.Y) <= 10)
				{
					if (LeftTopToRightBottomLine != null)
					{
						LeftTopToRightBottomLine = null;
					}
					else if (CurSideLine != null)
					{
						LeftTopToRightBottomLine = new SideLine(CurSideLine.LineType, CurSideLine.Width, CurSideLine.Color);
					}
				}
			}
			if (RightTopToLeftBottomLineValid)
			{
				//右上左下斜线
				if (System.Math.Abs(e.X + e.Y - Width) <= 10)
				{
					if (RightTopToLeftBottomLine != null)
					{
						RightTopToLeftBottomLine = null;
					}
					else if (CurSideLine != null)
					{
						RightTopToLeftBottomLine = new SideLine(CurSideLine.LineType, CurSideLine.Width, CurSideLine.Color);
					}
				}
			}
			base.OnMouseDown(e);
		}
	}
}
