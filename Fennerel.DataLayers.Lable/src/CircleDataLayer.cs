/*
 * Holds the settings of a circle layer, each behind a property that records undo: centre, radius,
 * line style, colours, font and text, and data-binding details. Every public setter follows the
 * same sequence. If the new value equals the field it returns at once. Otherwise it builds a
 * UnitUndo carrying the old value and a private set_ callback, builds PropertyReplaceEventArgs
 * with the old and new values, assigns the field, raises OnPropertyReplaced, and then passes the
 * unit on through OnBringUnitUndo. The set_ callbacks take an untyped object, check its type, and
 * write the field and raise OnPropertyReplaced without ever creating another undo unit. They
 * return the value held before the call, or null, and they differ in how they treat an equal
 * value, null or a mistyped argument.
 */
using System;
using Fennerel;
using Fennerel.Undo;
using System.Runtime.Serialization;

namespace Fennerel.DataLayers.Lable
{
	/// <summary>
	/// 圆形图层，在被添加于文档前，需要设置 Origin 等属性。
	/// </summary>
	[Serializable, System.Reflection.Obfuscation(Exclude = true)]
	public sealed class CircleDataLayer : DataLayer
	{
		#region ICommand Members

		/// <summary>
		/// Because _SQLCode is an OptionalField, a serialized stream that lacks it still
		/// deserializes, leaving the field null; the other OptionalField members below likewise
		/// come back as null, false or zero.
		/// </summary>
		[
		OptionalField(VersionAdded = 4)]
		string _SQLCode;

		public string SQLCode
		{
			get { return _SQLCode; }
			set
			{
				// String != compares contents, so assigning an equal but separate string, or null
				// over null, returns without an event or an undo unit.
				if (_SQLCode != value)
				{
					// The unit is built from the value still in the field; building it after the
					// assignment below would record the new value, and replaying it would change
					// nothing.
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _SQLCode, -1, Properties.Resources.Element_SQLCode);
					// SetValue is given set_SQLCode rather than this setter; set_SQLCode writes
					// the field and raises the event but never calls OnBringUnitUndo, so invoking
					// it cannot produce a second unit.
					unit.SetValue = set_SQLCode;

					// The event arguments are built before the assignment so that they capture the
					// old value alongside the new one.
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
					_SQLCode = value;
					OnPropertyReplaced(e);
					// OnPropertyReplaced runs before OnBringUnitUndo, so listeners already see the
					// new value by the time the unit is handed on.
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Undo/redo callback. It accepts a string or null, so undo can restore an unset value.
		/// When the value is equal it still returns the current value,
		/// without raising a notice.
		/// </summary>
		object set_SQLCode(object o)
		{
			// A mistyped argument, such as a boxed int, fails this test and falls through to
			// return null, leaving _SQLCode untouched.
			if (o == null || o is System.String)
			{
				// ret captures the value before any change: with _SQLCode "a" and o "b", the call
				// stores "b" and returns "a".
				string ret = _SQLCode;
				if (_SQLCode != (string)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
					_SQLCode = (string)o;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
		#endregion

		#region ICommand Members

		Size _OriginSize;

		/// <summary>
		/// OriginSize follows the same sequence as SQLCode, but its equality test depends on how
		/// Size defines !=.
		/// </summary>
		public Size OriginSize
		{
			get
			{
				return _OriginSize;
			}
			set
			{
				if (_OriginSize != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _OriginSize, -1, Properties.Resources.CircleDataLayer_OriginSize);
					unit.SetValue = set_OriginSize;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
					_OriginSize = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_OriginSize(object value)
		{
			// This callback returns the previous Size even when it equals the argument; only a
			// null or non-Size argument yields null, and in that case the field is left as it was.
			if (value is Size)
			{
				Size ret = _OriginSize;
				if (_OriginSize != (Size)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
					_OriginSize = (Size)value;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}

		#endregion

		#region ICommand Members

		Alignment _TextAlignment;

		public Alignment TextAlignment
		{
			get
			{
				return _TextAlignment;
			}
			set
			{
				if (_TextAlignment != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _TextAlignment, -1, Properties.Resources.CircleDataLayer_TextAlignment);
					unit.SetValue = set_TextAlignment;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
					_TextAlignment = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_TextAlignment(object value)
		{
			// A null argument or one of another type fails the is test, so the alignment stays put
			// and the caller receives null; a matching Alignment always returns the prior value,
			// changed or not.
			if (value is Alignment)
			{
				Alignment ret = _TextAlignment;
				if (_TextAlignment != (Alignment)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
					_TextAlignment = (Alignment)value;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}

		#endregion

		#region ICommand Members

		/// <summary>
		/// IsLocked has been optional since stream version 2, so layers read from older data come
		/// back unlocked (false).
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		bool _IsLocked;

		public bool IsLocked
		{
			get
			{
				return _IsLocked;
			}
			set
			{
				if (_IsLocked != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _IsLocked, -1, Properties.Resources.CircleDataLayer_IsLocked);
					unit.SetValue = set_IsLocked;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
					_IsLocked = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_IsLocked(object value)
		{
			// Only a boxed bool is accepted: true while _IsLocked is false stores true and returns
			// false, while true a second time returns true and raises no event.
			if (value is System.Boolean)
			{
				bool ret = _IsLocked;
				if (_IsLocked != (Boolean)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
					_IsLocked = (Boolean)value;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
		#endregion

		#region ICommand Members

		bool _IsSelected;

		public bool IsSelected
		{
			get
			{
				return _IsSelected;
			}
			set
			{
				if (_IsSelected != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _IsSelected, -1, Properties.Resources.CircleDataLayer_IsSelected);
					unit.SetValue = set_IsSelected;
					/*
					*    IsSelected 属性不参与撤销操作,因而将其标记为 Accessary.  
					*/
					unit.Accessary = true;

					// Apart from the Accessary flag, this setter fills its unit, event and
					// callback exactly as the other setters do.
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
					_IsSelected = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		#endregion

		#region ICommand Members

		bool _IsBackground;

		public bool IsBackground
		{
			get
			{
				return _IsBackground;
			}
			set
			{
				if (_IsBackground != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _IsBackground, -1, Properties.Resources.CircleDataLayer_IsBackground);
					unit.SetValue = set_IsBackground;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
					_IsBackground = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_IsBackground(object o)
		{
			// Same contract as set_IsLocked: any bool returns the previous flag, and anything
			// else, null included, returns null without touching _IsBackground.
			if (o is System.Boolean)
			{
				bool ret = _IsBackground;
				if (_IsBackground != (Boolean)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);
					_IsBackground = (Boolean)o;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
		#endregion

		/// <summary>
		/// Although it sits outside the IsSelected region, this is the callback the IsSelected
		/// setter assigns to SetValue; like the other bool callbacks, it returns the prior flag for
		/// any bool and null otherwise.
		/// </summary>
		object set_IsSelected(object value)
		{
			if (value is System.Boolean)
			{
				bool ret = _IsSelected;
				if (_IsSelected != (Boolean)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
					_IsSelected = (Boolean)value;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}

		#region ICommand Members

		Color _FontColor;

		public Color FontColor
		{
			get
			{
				return _FontColor;
			}
			set
			{
				// Whether two colours count as equal, and so whether any event or unit is
				// produced, depends on the != operator defined for Color.
				if (_FontColor != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _FontColor, -1, Properties.Resources.CircleDataLayer_FontColor);
					unit.SetValue = set_FontColor;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
					_FontColor = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_FontColor(object value)
		{
			// A matching Color returns the previous colour even when nothing changed; a null or
			// non-Color argument returns null.
			if (value is Color)
			{
				Color ret = _FontColor;
				if (_FontColor != (Color)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
					_FontColor = (Color)value;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}

		#endregion

		#region ICommand Members

		bool _AutoAdjectFontSize;

		public bool AutoAdjectFontSize
		{
			get
			{
				return _AutoAdjectFontSize;
			}
			set
			{
				// The old flag goes into the unit before the field is overwritten, as in every
				// setter here.
				if (_AutoAdjectFontSize != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _AutoAdjectFontSize, -1, Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize);
					unit.SetValue = set_AutoAdjectFontSize;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, value);
					_AutoAdjectFontSize = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_AutoAdjectFontSize(object o)
		{
			// Requires a boxed bool; for example, false while the field is true stores false and
			// returns true.
			if (o is System.Boolean)
			{
				bool ret = _AutoAdjectFontSize;
				if (_AutoAdjectFontSize != (Boolean)o) 
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, o);
					_AutoAdjectFontSize = (Boolean)o;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
		#endregion

		#region ICommand Members

		Font _Font;

		public Font Font
		{
			get
			{
				return _Font;
			}
			set
			{
				// Font is compared with !=; unless Font defines its own operator, this compares
				// references, so assigning a separate but identical Font object still raises an
				// event and records a unit.
				if (_Font != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _Font, -1, Properties.Resources.CircleDataLayer_Font);
					unit.SetValue = set_Font;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);
					_Font = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_Font(object value)
		{
			// A null argument fails the is Font test, so this callback never sets _Font to null;
			// it leaves the field unchanged and returns null.
			if (value is Font)
			{
				Font ret = _Font;
				if (_Font != (Font)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);
					_Font = (Font)value;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
		#endregion

		#region ICommand Members

		Color _StrokeColor;

		public Color StrokeColor
		{
			get
			{
				return _StrokeColor;
			}
			set
			{
				if (_StrokeColor != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _StrokeColor, -1, Properties.Resources.CircleDataLayer_SetStrokeColor);
					unit.SetValue = set_StrokeColor;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
					_StrokeColor = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_StrokeColor(object value)
		{
			if (value is Color)
			{
				// ret holds the colour from before the call and is returned even when the argument
				// equals it.
				Color ret = (Color)_StrokeColor;
				if (_StrokeColor != (Color)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
					_StrokeColor = (Color)value;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
		#endregion

		#region ICommand Members

		Color _FillColor;
		
		public Color FillColor
		{
			get
			{
				return _FillColor;
			}
			set
			{
				if (_FillColor != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _FillColor, -1, Properties.Resources.CircleDataLayer_SetFillColor);
					unit.SetValue = set_FillColor;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
					_FillColor = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_FillColor(object value)
		{
			if (value is Color)
			{
				// Same rule as set_StrokeColor: any Color returns the prior fill colour, and
				// anything else returns null.
				Color ret = (Color)_FillColor;
				if (_FillColor != (Color)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
					_FillColor = (Color)value;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
		#endregion

		#region ICommand Members

		string _Text;

		public string Text
		{
			get
			{
				return _Text;
			}
			set
			{
				// As with SQLCode, string contents are compared, so re-entering the same text
				// produces no event and no unit.
				if (_Text != value) 
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _Text, -1, Properties.Resources.CircleDataLayer_SetText);
					unit.SetValue = set_Text;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", _Text, value);
					_Text = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// A non-string argument is ignored, while null sets Text back to null. An equal value
		/// also returns null.
		/// </summary>
		object set_Text(object o)
		{
			// as string turns both null and a non-string into null, so the o == null test is what
			// tells them apart: for o = 5, t is null but o is not, and the condition fails.
			string t = o as string;
			if ((o == null || t != null) && _Text != t)
			{
				// ret is captured only inside the change branch, which is why an equal value
				// returns null here while set_SQLCode returns the current value.
				string ret = _Text;
				PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", _Text, t);
				_Text = t;
				OnPropertyReplaced(e);
				return ret;
			}
			return null;
		}

		#endregion

		#region 构造

		/// <summary>
		/// 构造一个新的 CircleDataLayer 对象
		/// </summary>
		public CircleDataLayer()
		{
			// Only Name and ID are assigned here; every field of this class keeps its default of
			// null, false or zero until a setter or deserialization sets it.
			this.Name = Properties.Resources.CircleDataLayer;
			this.ID = "Circle";
		}
		#endregion

		#region ICircle Members

		Point _Origin;

		/// <summary>
		/// 圆心
		/// </summary>
		public Point Origin
		{
			get
			{
				return _Origin;
			}
			set 
			{
				// The equality test depends on how Point defines !=; an equal point produces
				// neither an event nor a unit.
				if (_Origin != value) 
				{
					UnitUndo unit = new UnitUndo
						( UndoKind.CommandHost | UndoKind.CommandOnly,UndoKind.CommandLast, _Origin, -1,Properties.Resources.CircleDataLayer_SetOrigin);
					unit.SetValue = set_Origin;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Origin", _Origin, value);
					_Origin = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_Origin(object o)
		{
			// Returns the old Point only when it differs from the argument: with the origin at 0,0
			// and o at 3,4, the call stores 3,4 and returns 0,0, while an equal point or a
			// non-Point returns null.
			if (o is Point)
			{
				Point p = (Point)o;
				if (_Origin != p) 
				{
					Point ret = _Origin ;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Origin", _Origin, p);
					_Origin = p;
					OnPropertyReplaced(e);
					return ret;
				}
			}
            return null;
		}

		double _Radii;

		/// <summary>
		/// 半径
		/// </summary>
		public double Radii
		{
			get 
			{
				return _Radii;
			}
			set 
			{
				// Double comparison is exact, and NaN never equals itself, so assigning NaN over
				// NaN still raises an event and records a unit; any double, zero or negative
				// included, is stored.
				if (_Radii != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _Radii, -1, Properties.Resources.CircleDataLayer_SetRadii);
					unit.SetValue = set_Radii;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Radii", _Radii, value);
					_Radii = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_Radii(object o)
		{
			// o is double matches only a boxed double; a boxed int such as 5 fails and returns
			// null instead of being converted to 5.0.
			if (o is double)
			{
				double d = (double)o;
				if (_Radii != d)
				{
					double ret = _Radii;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Radii", _Radii, d);
					_Radii = d;
					OnPropertyReplaced(e);
					return ret;
				}
			}
			return null;
		}

		double _LineWidth;

		/// <summary>
		/// 线宽
		/// </summary>
		public double LineWidth
		{
			get 
			{
				return _LineWidth;
			}
			set
			{
				// Exact double comparison applies here too, so 0.1 + 0.2 and 0.3 count as
				// different widths.
				if (_LineWidth != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _LineWidth, -1, Properties.Resources.CircleDataLayer_SetLineWidth);
					unit.SetValue = set_LineWidth;
			
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineWidth", _LineWidth, value);
					_LineWidth = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_LineWidth(object o)
		{
			// With _LineWidth 1.0 and o 2.5, the field becomes 2.5 and 1.0 is returned; o 1.0
			// returns null because nothing changed.
			if (o is double)
			{
				double d = (double)o;
				if (_LineWidth != d)
				{
					double ret = _LineWidth;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineWidth", _LineWidth, d);
					_LineWidth = d;
					OnPropertyReplaced(e);
					return ret;
				}
			}
			return null;
		}
			
		int _LineType;

		/// <summary>
		/// 线型
		/// </summary>
		public int LineType
		{
			get 
			{
				return _LineType;
			}
			set
			{
				if (_LineType != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _LineType, -1, Properties.Resources.CircleDataLayer_SetLineType);
					unit.SetValue = set_LineType;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineType", _LineType, value);
					_LineType = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_LineType(object o)
		{
			// Requires exactly a boxed int; a boxed long or short fails the test and returns null
			// without changing the field.
			if (o is int)
			{
				int i = (int)o;
				if (_LineType != i) 
				{
					int ret = _LineType;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineType", _LineType, i);
					_LineType = i;
					OnPropertyReplaced(e);
					return ret;
				}
			}
            return null;
		}

		#endregion

		#region

		string _DataSourceName;

		public string DataSourceName
		{
			get
			{
				return _DataSourceName;
			}
			set
			{
				// The unit's caption comes from an ElementDataLayer resource entry, unlike the
				// CircleDataLayer entries used above.
				if (_DataSourceName != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _DataSourceName, -1, Properties.Resources.ElementDataLayer_SetDataSourceName);
					unit.SetValue = set_DataSourceName;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
					_DataSourceName = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_DataSourceName(object o)
		{
			// Unlike set_Text, any non-string argument becomes null through as string and is then
			// stored, so passing 5 while the field holds "x" clears it and returns "x".
			string t = o as string;
			if(_DataSourceName != t)
			{
				string ret = _DataSourceName;
				PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, t);
				_DataSourceName = t;
				OnPropertyReplaced(e);
				return ret;
			}

			return null;
		}
			
		#endregion

		#region

		string _BindingName;

		public string BindingName
		{
			get
			{
				return _BindingName;
			}
			set
			{
				if (_BindingName != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _BindingName, -1, Properties.Resources.ElementDataLayer_SetBindingName);
					unit.SetValue = set_BindingName;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
					_BindingName = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_BindingName(object o)
		{
			// Behaves like set_DataSourceName: a non-string clears the binding name, and an equal
			// value returns null.
			string t = o as string;
			if (_BindingName != t)
			{
				string ret = _BindingName;
				PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, t);
				_BindingName = t;
				OnPropertyReplaced(e);
				return ret;
			}
			return null;
		}
		#endregion

		#region

		bool _FillDataValid;

		public bool FillDataValid
		{
			get 
			{
				return _FillDataValid;
			}
			set 
			{
				if (_FillDataValid != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _FillDataValid, -1, Properties.Resources.ElementDataLayer_FillDataValid);
					unit.SetValue = set_FillDataValid;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
					_FillDataValid = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_FillDataValid(object o)
		{
			// A bool argument returns the previous flag whether or not it changed; anything else
			// returns null.
			if (o is System.Boolean)
			{
				bool ret = _FillDataValid;
				if (_FillDataValid != (Boolean)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);
					_FillDataValid = (Boolean)o;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
		#endregion

		#region 数据源设置
		
		/// <summary>
		/// Optional since stream version 2, so older data deserializes with DataFormat null.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		string _DataFormat;

		/// <summary>
		/// 取得或设置数据绑定格式
		/// </summary>
		public string DataFormat
		{
			get
			{
				return _DataFormat;
			}
			set
			{
				if (_DataFormat != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _DataFormat, -1, Properties.Resources.DataElementDataLayer_DataFormat);
					unit.SetValue = set_DataFormat;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, value);
					_DataFormat = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_DataFormat(object o)
		{
			// null passes this test and can clear the format; with _DataFormat "0.00" and o null,
			// the field becomes null and "0.00" is returned.
			if (o == null || o is System.String)
			{
				string ret = _DataFormat;
				if (_DataFormat != (String)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, o);
					_DataFormat = (String)o;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
		
		[OptionalField(VersionAdded = 2)]
		string _DataSourceType;

		/// <summary>
		/// 取得或设置数据源类型
		/// </summary>
		public string DataSourceType
		{
			get
			{
				return _DataSourceType;
			}
			set
			{
				if (_DataSourceType != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _DataSourceType, -1, Properties.Resources.DataElementDataLayer_DataSourceType);
					unit.SetValue = set_DataSourceType;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
					_DataSourceType = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_DataSourceType(object o)
		{
			// Same contract as set_DataFormat: null or a string returns the prior value even when
			// it is unchanged, and anything else returns null.
			if (o == null || o is System.String)
			{
				string ret = _DataSourceType;
				if (_DataSourceType != (String)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
					_DataSourceType = (String)o;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
		
		/// <summary>
		/// 取得或设置数据源连接字符串
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		string _ConnectionString;

		/// <summary>
		/// 取得或设置数据源连接字符串
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return _ConnectionString;
			}
			set
			{
				if (_ConnectionString != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _ConnectionString, -1, Properties.Resources.DataElementDataLayer_ConnectionString);
					unit.SetValue = set_ConnectionString;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
					_ConnectionString = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_ConnectionString(object o)
		{
			// The cast (string)o is reached only after the type test, so it cannot throw; null
			// clears the connection string.
			if (o == null || o is System.String)
			{
				string ret = _ConnectionString;
				if (_ConnectionString != (string)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
					_ConnectionString = (string)o;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}

		#endregion

		#region 数据源属性
		
		/// <summary>
		/// Optional since stream version 2, so TableName is null for layers read from older data.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		string _TableName;

		/// <summary>
		/// 取得或设置数据表名称
		/// </summary>
		public string TableName
		{
			get
			{
				return _TableName;
			}
			set
			{
				if (_TableName != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _TableName, -1, Properties.Resources.DataSource_TableName);
					unit.SetValue = set_TableName;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, value);
					_TableName = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Callback for TableName. Non-strings are ignored and return null.
		/// </summary>
		object set_TableName(object o)
		{
			if (o == null || o is System.String)
			{
				// For a string or null argument, the prior name is returned even when it is
				// unchanged: with "T1" stored and o "T1", the call returns "T1" and raises no
				// event.
				string ret = _TableName;
				if (_TableName != (string)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, o);
					_TableName = (string)o;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
		#endregion

		#region

		/// <summary>
		/// Optional since stream version 2, so older data deserializes with Precision 0.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		double _Precision;

		/// <summary>
		/// 取得或设置绘图精度
		/// </summary>
		public double Precision
		{
			get
			{
				return _Precision;
			}
			set
			{
				if (_Precision != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _Precision, -1, Properties.Resources.Element_Precision);
					unit.SetValue = set_Precision;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, value);
					_Precision = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_Precision(object o)
		{
			// Only a boxed double matches; a matching value returns the previous precision even
			// when unchanged, and a boxed int returns null.
			if (o is System.Double)
			{
				double ret = _Precision;
				if (_Precision != (double)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, o);
					_Precision = (double)o;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
	
		#endregion

		#region

		/// <summary>
		/// Like Precision, PrecisionOfAngle reads back as 0 from streams written before the field
		/// existed.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		double _PrecisionOfAngle;

		/// <summary>
		/// 取得或设置角度绘图精度
		/// </summary>
		public double PrecisionOfAngle
		{
			get
			{
				return _PrecisionOfAngle;
			}
			set
			{
				if (_PrecisionOfAngle != value)
				{
					UnitUndo unit = new UnitUndo
						(UndoKind.CommandHost | UndoKind.CommandOnly, UndoKind.CommandLast, _PrecisionOfAngle, -1, Properties.Resources.Element_PrecisionOfAngle);
					unit.SetValue = set_PrecisionOfAngle;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
					_PrecisionOfAngle = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		object set_PrecisionOfAngle(object o)
		{
			// Same rules as set_Precision: with 0.5 stored and o 1.0, the field becomes 1.0 and
			// 0.5 is returned.
			if (o is System.Double)
			{
				double ret = _PrecisionOfAngle;
				if (_PrecisionOfAngle != (double)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
					_PrecisionOfAngle = (double)o;
					OnPropertyReplaced(e);
				}
				return ret;
			}
			return null;
		}
		#endregion
	}
}
