/*
 * Holds the editable state of a triangle drawing element: a vertex and two base points, stroke and
 * fill colors, line settings, text styling, lock and selection flags, and data-binding settings.
 * Every public setter follows the same sequence. It compares with the field, builds an undo unit
 * from the old value, captures old and new values in event args, assigns, raises the replace
 * event, and then hands the unit to the base class. Each private callback type-checks a boxed
 * value, assigns it and raises the same event without building a new unit, so replaying undo or
 * redo records nothing further.
 */
namespace Fennerel.DataLayers.Lable {
	using System;
	using System.Reflection;
	using System.Runtime.Serialization;
	using Fennerel;
	using Fennerel.Undo;

	/// <summary>
	/// Formatter-based runtime serialization stores every instance field by name, so renaming or
	/// retyping a field changes what stored data can be read back.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true)]
	public sealed class EquilateralTriangleDataLayer: DataLayer {
		/// <summary>
		/// Because the field is optional, a stream written before it existed still loads, leaving
		/// the SQL code null instead of failing.
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		private string _SQLCode = null;
		public string SQLCode {
			get { return _SQLCode; }
			set {
				if (_SQLCode != value) {
					// The unit is built before the assignment below, so it captures the value to
					// restore; moving the assignment first would store the new value and make undo
					// change nothing.
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _SQLCode, -1, Properties.Resources.Element_SQLCode);
					unit.SetValue = set_SQLCode;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
					_SQLCode = value;
					// The event fires after the field is set, so handlers reading SQLCode see the
					// new value; the unit is published only after that.
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Called by the undo unit with the value to restore. It returns the value being replaced
		/// so the unit can swap it back on redo. It returns null, and changes nothing, when the
		/// argument is not a string.
		/// </summary>
		private object set_SQLCode(object o) {
			if (o == null || o is string) {
				string old = _SQLCode;
				// String inequality compares contents, so restoring an equal string raises no
				// event but still returns the current value.
				if (_SQLCode != o as string) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
					_SQLCode = (string)o;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}
		/// <summary>
		/// Unlike the fields marked optional, this one must be present in stored data for
		/// deserialization to succeed.
		/// </summary>
		private Size _OriginSize;
		public Size OriginSize {
			get { return _OriginSize; }
			set {
				if (_OriginSize != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _OriginSize, -1, Properties.Resources.EquilateralTriangleDataLayer_OriginSize);
					unit.SetValue = set_OriginSize;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
					_OriginSize = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// A null argument fails the type test, returns null and leaves the size alone; an equal
		/// size raises no event but returns the current size.
		/// </summary>
		private object set_OriginSize(object value) {
			if (value is Size) {
				Size old = _OriginSize;
				if (_OriginSize != (Size)value) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
					_OriginSize = (Size)value;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Also a required field for deserialization, like the origin size.
		/// </summary>
		private Alignment _TextAlignment;
		/// <summary>
		/// 文本对齐方式
		/// </summary>
		public Alignment TextAlignment {
			get { return _TextAlignment; }
			set {
				if (_TextAlignment != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _TextAlignment, -1, Properties.Resources.EquilateralTriangleDataLayer_TextAlignment);
					unit.SetValue = set_TextAlignment;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
					_TextAlignment = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// For example, with the field at alignment A, calling with B raises one event from A to B
		/// and returns A. Calling again with B raises nothing and returns B.
		/// </summary>
		private object set_TextAlignment(object value) {
			if (value is Alignment) {
				Alignment old = _TextAlignment;
				if (_TextAlignment != (Alignment)value) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
					_TextAlignment = (Alignment)value;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Optional since stream version 2, so elements read from older data come back with the
		/// flag false, that is, unlocked.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private bool _IsLocked;
		/// <summary>
		/// 图元是否锁定？   锁定后的图元禁止调整大小，禁止移动
		/// </summary>
		public bool IsLocked {
			get { return _IsLocked; }
			set {
				if (_IsLocked != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _IsLocked, -1, Properties.Resources.EquilateralTriangleDataLayer_IsLocked);
					unit.SetValue = set_IsLocked;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
					_IsLocked = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// Worked case: with _IsLocked false, passing boxed true raises one event and returns
		/// false. A second call with true returns true with no event, and a boxed non-bool returns
		/// null.
		/// </summary>
		private object set_IsLocked(object value) {
			if (value is bool) {
				bool old = _IsLocked;
				if (_IsLocked != (bool)value) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
					_IsLocked = (bool)value;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Required in stored data; its setter is the only one whose undo unit is flagged as an
		/// accessary.
		/// </summary>
		private bool _IsSelected;
		/// <summary>
		/// 图元是否被选中？
		/// </summary>
		public bool IsSelected {
			get { return _IsSelected; }
			set {
				if (_IsSelected != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _IsSelected, -1, Properties.Resources.EquilateralTriangleDataLayer_IsSelected);
					unit.SetValue = set_IsSelected;
					// Among all setters in this class, only this one sets Accessary on its unit;
					// every other unit keeps the constructor's setting.
					unit.Accessary = true;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
					_IsSelected = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		private object set_IsSelected(object value) {
			if (value is bool) {
				bool old = _IsSelected;
				if (_IsSelected != (bool)value) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
					_IsSelected = (bool)value;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Required in stored data, like the other unmarked fields.
		/// </summary>
		private bool _IsBackground;
		/// <summary>
		/// 是否是背景绘制
		/// </summary>
		public bool IsBackground {
			get { return _IsBackground; }
			set {
				if (_IsBackground != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _IsBackground, -1, Properties.Resources.EquilateralTriangleDataLayer_IsBackground);
					unit.SetValue = set_IsBackground;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
					_IsBackground = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// The event args carry the boxed argument itself as the new value rather than an unboxed
		/// copy.
		/// </summary>
		private object set_IsBackground(object o) {
			if (o is bool) {
				bool old = _IsBackground;
				if (_IsBackground != (bool)o) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);
					_IsBackground = (bool)o;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Required in stored data; its setter and callback mirror the stroke and fill colors.
		/// </summary>
		private Color _FontColor;
		/// <summary>
		/// 字体颜色
		/// </summary>
		public Color FontColor {
			get { return _FontColor; }
			set {
				// Color equality compares the four ARGB channels.
				if (_FontColor != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _FontColor, -1, Properties.Resources.EquilateralTriangleDataLayer_FontColor);
					unit.SetValue = set_FontColor;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
					_FontColor = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// A null or non-Color argument returns null and keeps the current color.
		/// </summary>
		private object set_FontColor(object value) {
			if (value is Color) {
				Color old = _FontColor;
				if (_FontColor != (Color)value) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
					_FontColor = (Color)value;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Required in stored data; toggled through the same undo pattern as the other flags.
		/// </summary>
		private bool _AutoAdjectFontSize;
		/// <summary>
		/// 是否自动调整字体大小?
		/// </summary>
		public bool AutoAdjectFontSize {
			get { return _AutoAdjectFontSize; }
			set {
				if (_AutoAdjectFontSize != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _AutoAdjectFontSize, -1, Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize);
					unit.SetValue = set_AutoAdjectFontSize;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, value);
					_AutoAdjectFontSize = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// The same check, compare and assign steps as set_IsLocked, returning the flag held before
		/// the call.
		/// </summary>
		private object set_AutoAdjectFontSize(object o) {
			if (o is bool) {
				bool old = _AutoAdjectFontSize;
				if (_AutoAdjectFontSize != (bool)o) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, o);
					_AutoAdjectFontSize = (bool)o;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// May hold null: the callback below accepts it, so undo can restore a missing font.
		/// </summary>
		private Font _Font;
		public Font Font {
			get { return _Font; }
			set {
				// Font's == and != operators compare values. Assigning a new Font with
				// identical settings records no undo step.
				if (_Font != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _Font, -1, Properties.Resources.EquilateralTriangleDataLayer_Font);
					unit.SetValue = set_Font;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Font", _Font, value);
					_Font = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// Unlike the color and size callbacks, null passes the type test, and the cast of null
		/// then yields a null Font without throwing.
		/// </summary>
		private object set_Font(object value) {
			if (value == null || value is Font) {
				Font old = _Font;
				if (_Font != (Font)value) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Font", _Font, value);
					_Font = (Font)value;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}


		/// <summary>
		/// Required in stored data; changed through StrokeColor with one undo unit per distinct
		/// value.
		/// </summary>
		private Color _StrokeColor;
		/// <summary>
		/// 边框颜色
		/// </summary>
		public Color StrokeColor {
			get { return _StrokeColor; }
			set {
				if (_StrokeColor != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _StrokeColor, -1, Properties.Resources.EquilateralTriangleDataLayer_SetStrokeColor);
					unit.SetValue = set_StrokeColor;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
					_StrokeColor = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Returns the previous stroke color when the argument is a Color, even if it equals the
		/// current one.
		/// </summary>
		private object set_StrokeColor(object value) {
			if (value is Color) {
				Color old = _StrokeColor;
				if (_StrokeColor != (Color)value) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
					_StrokeColor = (Color)value;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Required in stored data; changed through FillColor with one undo unit per distinct
		/// value.
		/// </summary>
		private Color _FillColor;
		/// <summary>
		/// 背景颜色
		/// </summary>
		public Color FillColor {
			get { return _FillColor; }
			set {
				if (_FillColor != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _FillColor, -1, Properties.Resources.EquilateralTriangleDataLayer_SetFillColor);
					unit.SetValue = set_FillColor;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
					_FillColor = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Same contract as set_StrokeColor, applied to the fill color.
		/// </summary>
		private object set_FillColor(object value) {
			if (value is Color) {
				Color old = _FillColor;
				if (_FillColor != (Color)value) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
					_FillColor = (Color)value;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Required in stored data; null is a valid value.
		/// </summary>
		private string _Text;
		/// <summary>
		/// 文本标签中的文本
		/// </summary>
		public string Text {
			get { return _Text; }
			set {
				if (_Text != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _Text, -1, Properties.Resources.EquilateralTriangleDataLayer_SetText);
					unit.SetValue = set_Text;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Text", _Text, value);
					_Text = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Unlike most other callbacks, a non-string argument is ignored and returns null.
		/// An unchanged value also returns null rather than the current text.
		/// </summary>
		private object set_Text(object o) {
			string s = o as string;
			// A null value can be restored through undo here, since the public setter
			// accepts null.
			if ((o == null || s != null) && _Text != s) {
				string old = _Text;
				PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Text", _Text, s);
				_Text = s;
				OnPropertyReplaced(args);
				return old;
			}
			return null;
		}

		/// <summary>
		/// Only Name and ID are assigned here; every other field keeps its default (null strings,
		/// false flags, zero numbers). Formatter deserialization does not run this constructor.
		/// </summary>
		public EquilateralTriangleDataLayer() {
			this.Name = Properties.Resources.EquilateralTriangleDataLayer;
			// Every instance built through this constructor receives the same ID string.
			this.ID = "EquilateralTriangle";
		}

		/// <summary>
		/// The three points are stored independently, and each setter records its own undo unit.
		/// Nothing in this class adjusts the other points when one moves, so moving all three takes
		/// three undo steps.
		/// </summary>
		private Point _Vertex;
		/// <summary>
		/// 顶点
		/// </summary>
		public Point Vertex {
			get { return _Vertex; }
			set {
				if (_Vertex != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _Vertex, -1, Properties.Resources.EquilateralTriangleDataLayer_SetVertex);
					unit.SetValue = set_Vertex;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Vertex", _Vertex, value);
					_Vertex = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// An unchanged point returns null rather than the current point, and the args carry the
		/// unboxed point. Example: with _Vertex at (0,0), passing (10,5) raises one event and
		/// returns (0,0); passing (10,5) again returns null.
		/// </summary>
		private object set_Vertex(object o) {
			if (o is Point) {
				Point pt = (Point)o;
				if (_Vertex != pt) {
					Point old = _Vertex;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Vertex", _Vertex, pt);
					_Vertex = pt;
					OnPropertyReplaced(args);
					return old;
				}
			}
			return null;
		}

		private Point _DotOne;
		/// <summary>
		/// 底座点
		/// </summary>
		public Point DotOne {
			get { return _DotOne; }
			set {
				if (_DotOne != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _DotOne, -1, Properties.Resources.EquilateralTriangleDataLayer_SetDotOne);
					unit.SetValue = set_DotOne;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DotOne", _DotOne, value);
					_DotOne = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// Same contract as set_Vertex: the old point is returned only when the value actually
		/// changes.
		/// </summary>
		private object set_DotOne(object o) {
			if (o is Point) {
				Point pt = (Point)o;
				if (_DotOne != pt) {
					Point old = _DotOne;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DotOne", _DotOne, pt);
					_DotOne = pt;
					OnPropertyReplaced(args);
					return old;
				}
			}
			return null;
		}

		private Point _DotTwo;
		/// <summary>
		/// 底座点
		/// </summary>
		public Point DotTwo {
			get { return _DotTwo; }
			set {
				if (_DotTwo != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _DotTwo, -1, Properties.Resources.EquilateralTriangleDataLayer_SetDotTwo);
					unit.SetValue = set_DotTwo;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DotTwo", _DotTwo, value);
					_DotTwo = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// Same contract as set_Vertex, applied to the second base point.
		/// </summary>
		private object set_DotTwo(object o) {
			if (o is Point) {
				Point pt = (Point)o;
				if (_DotTwo != pt) {
					Point old = _DotTwo;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DotTwo", _DotTwo, pt);
					_DotTwo = pt;
					OnPropertyReplaced(args);
					return old;
				}
			}
			return null;
		}

		/// <summary>
		/// Required in stored data; a width of 0 is the default for a new element.
		/// </summary>
		private double _LineWidth;
		/// <summary>
		/// 线宽
		/// </summary>
		public double LineWidth {
			get { return _LineWidth; }
			set {
				// Double inequality is true for NaN against NaN, so assigning NaN repeatedly
				// records a new undo unit each time.
				if (_LineWidth != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _LineWidth, -1, Properties.Resources.EquilateralTriangleDataLayer_SetLineWidth);
					unit.SetValue = set_LineWidth;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("LineWidth", _LineWidth, value);
					_LineWidth = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// The argument must be a boxed double. Example: a boxed int 2 fails the test and returns
		/// null with the width unchanged. The setter's unit always boxes the double field, so its
		/// restores pass.
		/// </summary>
		private object set_LineWidth(object o) {
			if (o is double) {
				double wt = (double)o;
				if (_LineWidth != wt) {
					double old = _LineWidth;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("LineWidth", _LineWidth, wt);
					_LineWidth = wt;
					OnPropertyReplaced(args);
					return old;
				}
			}
			return null;
		}

		/// <summary>
		/// Required in stored data; plain integer with no range check in this class.
		/// </summary>
		private int _LineType;
		/// <summary>
		/// 轨迹类型
		/// </summary>
		public int LineType {
			get { return _LineType; }
			set {
				if (_LineType != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _LineType, -1, Properties.Resources.EquilateralTriangleDataLayer_SetLineType);
					unit.SetValue = set_LineType;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("LineType", _LineType, value);
					_LineType = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// A boxed int is required, and an unchanged value returns null, as in set_LineWidth.
		/// </summary>
		private object set_LineType(object o) {
			if (o is int) {
				int type = (int)o;
				if (_LineType != type) {
					int old = _LineType;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("LineType", _LineType, type);
					_LineType = type;
					OnPropertyReplaced(args);
					return old;
				}
			}
			return null;
		}

		/// <summary>
		/// Required in stored data; null is allowed and is the default.
		/// </summary>
		private string _DataSourceName;
		/// <summary>
		/// 数据源名称
		/// </summary>
		public string DataSourceName {
			get { return _DataSourceName; }
			set {
				if (_DataSourceName != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _DataSourceName, -1, Properties.Resources.ElementDataLayer_SetDataSourceName);
					unit.SetValue = set_DataSourceName;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
					_DataSourceName = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// The `as` cast turns any non-string argument into null. Example: with the name "A",
		/// passing boxed 5 sets the field to null, raises one event and returns "A". An equal
		/// string returns null.
		/// </summary>
		private object set_DataSourceName(object o) {
			string s = o as string;
			if (_DataSourceName != s) {
				string old = _DataSourceName;
				PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, s);
				_DataSourceName = s;
				OnPropertyReplaced(args);
				return old;
			}
			return null;
		}

		/// <summary>
		/// Required in stored data; null is allowed and is the default.
		/// </summary>
		private string _BindingName;
		/// <summary>
		/// 绑定属性名称
		/// </summary>
		public string BindingName {
			get { return _BindingName; }
			set {
				if (_BindingName != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _BindingName, -1, Properties.Resources.ElementDataLayer_SetBindingName);
					unit.SetValue = set_BindingName;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
					_BindingName = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// Same handling as set_DataSourceName: non-string arguments become null and clear the
		/// binding name.
		/// </summary>
		private object set_BindingName(object o) {
			string s = o as string;
			if (_BindingName != s) {
				string old = _BindingName;
				PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BindingName", _BindingName, s);
				_BindingName = s;
				OnPropertyReplaced(args);
				return old;
			}
			return null;
		}

		/// <summary>
		/// Required in stored data; false for a new element.
		/// </summary>
		private bool _FillDataValid;
		/// <summary>
		/// 填充数据源是否有效?
		/// </summary>
		public bool FillDataValid {
			get { return _FillDataValid; }
			set {
				if (_FillDataValid != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _FillDataValid, -1, Properties.Resources.ElementDataLayer_FillDataValid);
					unit.SetValue = set_FillDataValid;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
					_FillDataValid = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// Returns the previous flag for any bool argument, and null for anything else.
		/// </summary>
		private object set_FillDataValid(object o) {
			if (o is bool) {
				bool old = _FillDataValid;
				if (_FillDataValid != (bool)o) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);
					_FillDataValid = (bool)o;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Optional since stream version 2, so older data loads with a null format.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private string _DataFormat;

		/// <summary>
		/// 数据格式字符串
		/// </summary>
		public string DataFormat {
			get { return _DataFormat; }
			set {
				if (_DataFormat != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _DataFormat, -1, Properties.Resources.DataElementDataLayer_DataFormat);
					unit.SetValue = set_DataFormat;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataFormat", _DataFormat, value);
					_DataFormat = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// The type test runs first, so the string cast below cannot throw; null is accepted and
		/// restores an empty format.
		/// </summary>
		private object set_DataFormat(object o) {
			if (o == null || o is string) {
				string old = _DataFormat;
				if (_DataFormat != (string)o) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataFormat", _DataFormat, o);
					_DataFormat = (string)o;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Optional since stream version 2; older data loads with a null source type.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private string _DataSourceType;

		/// <summary>
		/// 数据源类型
		/// </summary>
		public string DataSourceType {
			get { return _DataSourceType; }
			set {
				if (_DataSourceType != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _DataSourceType, -1, Properties.Resources.DataElementDataLayer_DataSourceType);
					unit.SetValue = set_DataSourceType;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
					_DataSourceType = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Non-string arguments return null and keep the current type, unlike set_DataSourceName,
		/// which clears its field.
		/// </summary>
		private object set_DataSourceType(object o) {
			if (o == null || o is string) {
				string old = _DataSourceType;
				if (_DataSourceType != (string)o) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
					_DataSourceType = (string)o;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Optional since stream version 2; older data loads with null here.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private string _ConnectionString;

		/// <summary>
		/// 连接字符串
		/// </summary>
		public string ConnectionString {
			get { return _ConnectionString; }
			set {
				if (_ConnectionString != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _ConnectionString, -1, Properties.Resources.DataElementDataLayer_ConnectionString);
					unit.SetValue = set_ConnectionString;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
					_ConnectionString = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// Rejects non-string arguments in the same way, keeping the current connection
		/// string.
		/// </summary>
		private object set_ConnectionString(object o) {
			if (o == null || o is string) {
				string old = _ConnectionString;
				if (_ConnectionString != (string)o) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
					_ConnectionString = (string)o;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Optional since stream version 2; older data loads with a null table name.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private string _TableName;
		/// <summary>
		/// 数据库中数据表名称
		/// </summary>
		public string TableName {
			get { return _TableName; }
			set {
				if (_TableName != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _TableName, -1, Properties.Resources.DataSource_TableName);
					unit.SetValue = set_TableName;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("TableName", _TableName, value);
					_TableName = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// Rejects non-string arguments in the same way, keeping the current table name.
		/// </summary>
		private object set_TableName(object o) {
			if (o == null || o is string) {
				string old = _TableName;
				if (_TableName != (string)o) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("TableName", _TableName, o);
					_TableName = (string)o;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Optional since stream version 2; older data loads with precision 0.0.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private double _Precision;

		/// <summary>
		/// 精度
		/// </summary>
		public double Precision {
			get { return _Precision; }
			set {
				if (_Precision != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, _Precision, -1, Properties.Resources.Element_Precision);
					unit.SetValue = set_Precision;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Precision", _Precision, value);
					_Precision = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Only a boxed double passes the test, so a boxed int or float returns null and leaves
		/// precision unchanged.
		/// </summary>
		private object set_Precision(object o) {
			if (o is double) {
				double old = _Precision;
				if (_Precision != (double)o) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Precision", _Precision, o);
					_Precision = (double)o;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Optional since stream version 2; older data loads with 0.0.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private double _PrecisionOfAngle;
		/// <summary>
		/// 角度精度
		/// </summary>
		public double PrecisionOfAngle {
			get { return _PrecisionOfAngle; }
			set {
				if (_PrecisionOfAngle != value) {
					// As in the other setters, the unit captures the angle precision before the
					// assignment a few lines below overwrites it.
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, 
						_PrecisionOfAngle, -1, Properties.Resources.Element_PrecisionOfAngle);
					unit.SetValue = set_PrecisionOfAngle;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
					_PrecisionOfAngle = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Same contract as set_Precision: a boxed double is required, and the old value is
		/// returned even when it is unchanged.
		/// </summary>
		private object set_PrecisionOfAngle(object o) {
			if (o is double) {
				double old = _PrecisionOfAngle;
				if (_PrecisionOfAngle != (double)o) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
					_PrecisionOfAngle = (double)o;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

		/// <summary>
		/// Optional since stream version 3, so data from versions 2 and earlier loads with a radius
		/// of 0.
		/// </summary>
		[OptionalField(VersionAdded = 3)]
		private double _FilletRadius;
		/// <summary>
		/// 底边边角圆弧半径
		/// </summary>
		public double FilletRadius {
			get { return _FilletRadius; }
			set {
				// Double inequality applies here too: 0.0 and -0.0 compare equal and record no
				// undo unit, while NaN always records one.
				if (_FilletRadius != value) {
					UnitUndo unit = new UnitUndo(UndoKind.CanRedo, UndoKind.CanRedo, 
						_FilletRadius, -1, Properties.Resources.Element_FilletRadius);
					unit.SetValue = set_FilletRadius;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FilletRadius", _FilletRadius, value);
					_FilletRadius = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		/// <summary>
		/// Returns the radius held before the call for any double argument, and null for other
		/// types.
		/// </summary>
		private object set_FilletRadius(object o) {
			if (o is double) {
				double old = _FilletRadius;
				if (_FilletRadius != (double)o) {
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FilletRadius", _FilletRadius, o);
					_FilletRadius = (double)o;
					OnPropertyReplaced(args);
				}
				return old;
			}
			return null;
		}

	}
}
