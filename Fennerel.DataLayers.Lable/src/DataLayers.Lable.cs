/*
 * Holds the editable state of one text element on a label: the text, its font, colors and
 * geometry, lock, selection and background flags, and the data binding and query settings that can
 * supply its content. Every public setter follows one path: if the value differs, it builds an
 * undo unit seeded with the old value and a private set_ callback, builds change args with old and
 * new values, stores the new value, raises OnPropertyReplaced, and then hands the unit on through
 * OnBringUnitUndo. The set_ callbacks are what undo and redo invoke later. They swap the field and
 * raise the same change notice, but create no new undo unit. The side frame collection is
 * registered as a child undo source both in the constructor and after deserialization.
 */
namespace Fennerel.DataLayers.Lable
{
	/// <summary>
	/// 文本信息图层。
	/// </summary>
	[System.Serializable]
	[System.Reflection.Obfuscation(Exclude=true)]
	public sealed class TextDataLayer : DataLayer
	{
		/// <summary>
		/// SideFrames exposes this collection through a getter only, so callers change its contents
		/// rather than replacing it. The instance created here is the one passed to AddChildUndo,
		/// and it is serialized with the layer.
		/// </summary>
		private DataLayerCollection<Line> _SideFrames = new DataLayerCollection<Line>(4);

		/// <summary>
		/// 发序列化后执行的操作。
		/// </summary>
		/// <param name="context"></param>
		[System.Runtime.Serialization.OnDeserialized]
		private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
		{
			// 恢复子撤销。
			AddChildUndo(SideFrames);
		} // End Sub OnDeserialized

		/// <summary>
		/// 创建新的文本信息图层。
		/// </summary>
		public TextDataLayer()
			: base()
		{
			// Name is read from localized resources while ID is a fixed literal, so the display
			// name can differ by culture but the identifier cannot.
			Name = Properties.Resources.TextDataLayer;
			ID = "Text";
			// OnDeserialized repeats this registration because deserialization does not run this
			// constructor. If one call is changed without the other, new layers and loaded layers
			// will behave differently for undo.
			AddChildUndo(SideFrames);
		} // End Constructor

		#region "属性"

		/// <summary>
		/// OptionalField lets streams written without this field still deserialize. In that case
		/// _SQLCode is left null.
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 4)]
		private string _SQLCode;
		/// <summary>
		/// 文本待执行的 SQL 代码。
		/// </summary>
		public string SQLCode
		{
			get { return _SQLCode; }
			set
			{
				// String != compares contents, so assigning an equal string returns here with no
				// event and no undo unit. Repeated identical assignments therefore leave the undo
				// history untouched.
				if (_SQLCode != value)
				{
					// The unit is seeded with the value from before the change. Undo hands that
					// value back to set_SQLCode, and set_SQLCode returns the newer value for redo.
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty, _SQLCode, -1, Properties.Resources.Element_SQLCode);
					 u.SetValue = new Fennerel.Undo.SetValue(set_SQLCode);
					// The args are built before the field is written so that they carry the old
					// value. Moving this line below the assignment would report the new value as
					// both old and new.
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
					_SQLCode = value;
					// Listeners are notified while the new value is already in place, and only
					// afterwards is the undo unit published. A listener therefore never sees a
					// unit that is recorded before the change.
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		}

		/// <summary>
		/// This is the undo/redo callback. It returns the value it replaced so the caller can hold
		/// it for the opposite step. A value of the wrong type changes nothing and
		/// returns null.
		/// </summary>
		private object set_SQLCode(object o)
		{
			// A null argument passes this test, so undo can bring back an SQL code that was null.
			// Casting null to string yields null.
			if (o == null || o is string)
			{
				string temp = _SQLCode;
				if (_SQLCode != (string)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
					_SQLCode = (string)o;
					OnPropertyReplaced(e);
				}
				// The old value is returned even when it equals the incoming one, so the caller
				// always gets a value back for any string or null.
				return temp;
			}
			return null;
		}


		private Alignment _TextAlignment;
		/// <summary>
		/// 文本的对齐方式。
		/// </summary>
		public Alignment TextAlignment
		{
			get { return _TextAlignment; }
			set
			{
				if (_TextAlignment != value)
				{
					// Same sequence as SQLCode, with the Alignment value boxed into the unit as
					// the old value.
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _TextAlignment, -1, Properties.Resources.TextDataLayer_TextAlignment);
					 u.SetValue = new Fennerel.Undo.SetValue(set_TextAlignment);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment",  _TextAlignment, value);
					_TextAlignment = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_TextAlignment(object value)
		{
			// null is never an Alignment for the is test, so a null argument leaves the field
			// unchanged and returns null.
			if (value is Alignment)
			{
				Alignment temp = _TextAlignment;
				if (_TextAlignment != (Alignment)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment",  _TextAlignment, value);
					_TextAlignment = (Alignment)value;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}
	
		/// <summary>
		/// Streams written before this field was added leave it at false, because deserialization
		/// skips the field initializer.
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
		private bool _IsLocked = false;
		/// <summary>
		/// 图形是否锁定。
		/// </summary>
		public bool IsLocked
		{
			get { return _IsLocked; }
			set
			{
				if (_IsLocked != value)
				{
					// The boxed old flag is what undo later passes to set_IsLocked.
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _IsLocked, -1, Properties.Resources.TextDataLayer_IsLocked);
					 u.SetValue = new Fennerel.Undo.SetValue(set_IsLocked);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked",  _IsLocked, value);
					_IsLocked = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_IsLocked(object value)
		{
			if (value is bool)
			{
				// Example: the setter changed false to true and stored false in the unit. Undo
				// calls this with false, the field becomes false, and true is returned to be held
				// for redo.
				bool temp = _IsLocked;
				if (_IsLocked != (bool)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
					_IsLocked = (bool)value;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		private bool _IsSelected = false;
      /// <summary>
      /// 图形是否被选中。
      /// </summary>
		public bool IsSelected
		{
			get { return _IsSelected; }
			set
			{
				if (_IsSelected != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _IsSelected, -1, Properties.Resources.TextDataLayer_IsSelected);
					 u.SetValue = new Fennerel.Undo.SetValue(set_IsSelected);
					// IsSelected is the only property in this class whose undo unit sets
					// Accessary. Every other setter leaves that member at its default.
					u.Accessary = true;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected",  _IsSelected, value);
					_IsSelected = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_IsSelected(object value)
		{
			if (value is bool)
			{
				bool temp = _IsSelected;
				if (_IsSelected != (bool)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
					_IsSelected = (bool)value;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// There is no OptionalField here, unlike _IsLocked, so this field is expected in every
		/// stream the layer is read from.
		/// </summary>
		private bool _DirectionVertical = false;
		/// <summary>
		/// 文本方向是否垂直 ( true: 从上往下 false: 从左往右 )。
		/// </summary>
		public bool DirectionVertical
		{
			get { return _DirectionVertical; }
			set
			{
				if (_DirectionVertical != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _DirectionVertical, -1, Properties.Resources.TextDataLayer_DirectionVertical);
					 u.SetValue = new Fennerel.Undo.SetValue(set_DirectionVertical);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DirectionVertical",  _DirectionVertical, value);
					_DirectionVertical = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_DirectionVertical(object o)
		{
			// A boxed bool is required, and null or any other type falls through to return null
			// with the field untouched.
			if (o is bool)
			{
				bool temp = _DirectionVertical;
				if (_DirectionVertical != (bool)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DirectionVertical",  _DirectionVertical, o);
					_DirectionVertical = (bool)o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// This flag is independent of FrameIsBackground; no code in this class sets one from the
		/// other.
		/// </summary>
		private bool _IsBackground = false;
		/// <summary>
		/// 是否为背景。
		/// </summary>
		public bool IsBackground
		{
			get { return _IsBackground; }
			set
			{
				if (_IsBackground != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _IsBackground, -1, Properties.Resources.TextDataLayer_IsBackground);
					 u.SetValue = new Fennerel.Undo.SetValue(set_IsBackground);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground",  _IsBackground, value);
					_IsBackground = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Property

		private object set_IsBackground(object o)
		{
			if (o is bool)
			{
				// The displaced flag is returned whether or not it changed. For example, passing
				// true while the field is already true raises no event but still returns true.
				bool temp = _IsBackground;
				if (_IsBackground != (bool)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground",  _IsBackground, o);
					_IsBackground = (bool)o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		private bool _FrameIsBackground = false;
		/// <summary>
		/// 文本框是否为背景。
		/// </summary>
		public bool FrameIsBackground
		{
			get { return _FrameIsBackground; }
			set
			{
				// Changing only the frame flag records its own undo unit, so undoing it leaves
				// IsBackground as it is.
				if (_FrameIsBackground != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _FrameIsBackground, -1, Properties.Resources.TextDataLayer_FrameIsBackground);
					 u.SetValue = new Fennerel.Undo.SetValue(set_FrameIsBackground);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FrameIsBackground",  _FrameIsBackground, value);
					_FrameIsBackground = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Property

		private object set_FrameIsBackground(object o)
		{
			if (o is bool)
			{
				bool temp = _FrameIsBackground;
				// The comparison guards only the event, so an equal value is returned unchanged
				// without notifying listeners.
				if (_FrameIsBackground != (bool)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FrameIsBackground",  _FrameIsBackground, o);
					_FrameIsBackground = (bool)o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}
		
		/// <summary>
		/// 文本框的边框。
		/// </summary>
		public DataLayerCollection<Line> SideFrames
		{ get { return _SideFrames; } }
	
		private Color _FontColor;
		/// <summary>
		/// 文本的颜色。
		/// </summary>
		public Color FontColor
		{
			get { return _FontColor; }
			set
			{
				// What counts as a change depends on Color's own inequality operator. Equal colors
				// neither notify nor record undo.
				if (_FontColor != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _FontColor, -1, Properties.Resources.TextDataLayer_FontColor);
					 u.SetValue = new Fennerel.Undo.SetValue(set_FontColor);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
					_FontColor = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_FontColor(object value)
		{
			if (value is Color)
			{
				// The prior color is captured before the comparison so that it can be returned in
				// both the changed and the unchanged case.
				Color temp = _FontColor;
				if (_FontColor != (Color)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
					_FontColor = (Color)value;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// OriginSize has no initializer, so a new layer starts with Size's default value until it
		/// is assigned.
		/// </summary>
		private Size _OriginSize;
		/// <summary>
		/// 原始尺寸。
		/// </summary>
		public Size OriginSize
		{
			get { return _OriginSize; }
			set
			{
				if (_OriginSize != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _OriginSize, -1, Properties.Resources.TextDataLayer_OriginSize);
					 u.SetValue = new Fennerel.Undo.SetValue(set_OriginSize);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize",  _OriginSize, value);
					_OriginSize = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_OriginSize(object value)
		{
			if (value is Size)
			{
				Size temp = _OriginSize;
				// A null argument fails the Size type test above, so only a real size can be
				// restored through this callback.
				if (_OriginSize != (Size)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize",  _OriginSize, value);
					_OriginSize = (Size)value;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		private bool _AutoAdjectFontSize;
		/// <summary>
		/// 是否自动调整字体尺寸。
		/// </summary>
		public bool AutoAdjectFontSize
		{
			get { return _AutoAdjectFontSize; }
			set
			{
				// Same flow as the other bool properties. The label passed to the unit comes from
				// the resource named in the call.
				if (_AutoAdjectFontSize != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _AutoAdjectFontSize, -1, Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize);
					 u.SetValue = new Fennerel.Undo.SetValue(set_AutoAdjectFontSize);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, value);
					_AutoAdjectFontSize = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Property

		private object set_AutoAdjectFontSize(object o)
		{
			if (o is bool)
			{
				// Example: if the setter switched the flag off, undo passes true, the flag turns
				// back on, and false is returned for redo.
				bool temp = _AutoAdjectFontSize;
				if (_AutoAdjectFontSize != (bool)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize",  _AutoAdjectFontSize, o);
					_AutoAdjectFontSize = (bool)o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}
		
		private Font _Font;
		/// <summary>
		/// 字体信息(不含颜色)。
		/// </summary>
		public Font Font
		{
			get { return _Font; }
			set
			{
				// With Font, != follows whatever equality that type defines. If it compares
				// references, assigning a different but equivalent Font object still records an
				// undo unit.
				if (_Font != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _Font, -1, Properties.Resources.TextDataLayer_Font);
					 u.SetValue = new Fennerel.Undo.SetValue(set_Font);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font",  _Font, value);
					_Font = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub	
	
		private object set_Font(object value)
		{
			// The is test rejects null, so this callback cannot set the font to null even though
			// the public setter accepts a null font.
			if (value is Font)
			{
				Font temp = _Font;
				if (_Font != (Font)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);
					_Font = (Font)value;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}
	
		private Color _FillColor;
		/// <summary>
		/// 填充色。
		/// </summary>
		public Color FillColor
		{
			get { return _FillColor; }
			set
			{
				if (_FillColor != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _FillColor, -1, Properties.Resources.TextDataLayer_SetFillColor);
					 u.SetValue = new Fennerel.Undo.SetValue(set_FillColor);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
					_FillColor = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_FillColor(object value)
		{
			if (value is Color)
			{
				Color temp = _FillColor;
				if (_FillColor != (Color)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
					_FillColor = (Color)value;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		private string _Text;
		/// <summary>
		/// 获取或设置文本。
		/// </summary>
		public string Text
		{
			get { return _Text; }
			set
			{
				// Assigning null to a non-null text counts as a change and is recorded like any
				// other edit.
				if (_Text != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _Text, -1, Properties.Resources.TextDataLayer_SetText);
					 u.SetValue = new Fennerel.Undo.SetValue(set_Text);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text",  _Text, value);
					_Text = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		/// <summary>
		/// Like the public setter, this callback accepts null. It also returns null when the
		/// incoming text equals the current text, so the old value is returned only when a swap
		/// happened.
		/// </summary>
		private object set_Text(object o)
		{
			// The as operator turns any non-string argument into null, so a value of the wrong
			// type clears the text instead of being rejected.
			string s = o as string;
			if (_Text != s)
			{
				string temp = _Text;
				PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text",  _Text, s);
				_Text = s;
				OnPropertyReplaced(e);
				return temp;
			}
			return null;
		}
		
		private Point _AnchorPoint;
		/// <summary>
		/// 锚点。
		/// </summary>
		public Point AnchorPoint
		{
			get { return _AnchorPoint; }
			set
			{
				if (_AnchorPoint != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _AnchorPoint, -1, Properties.Resources.TextDataLayer_SetAnchor);
					 u.SetValue = new Fennerel.Undo.SetValue(set_AnchorPoint);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint",  _AnchorPoint, value);
					_AnchorPoint = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_AnchorPoint(object o)
		{
			if (o is Point)
			{
				// The point is unboxed once and reused for the comparison, the event args and the
				// assignment.
				Point p = (Point)o;
				// This returns null both for a non-Point argument and for a point equal to the
				// current one. The old point comes back only after a real swap.
				if (_AnchorPoint != p)
				{
					Point temp = _AnchorPoint;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, p);
					_AnchorPoint = p;
					OnPropertyReplaced(e);
					return temp;
				}
			}
			return null;
		}

		private Vector _Side0;
		/// <summary>
		/// 待显示字符串的边 0。
		/// </summary>
		public Vector Side0
		{
			get { return _Side0; }
			set
			{
				// Side0, Side1 and AnchorPoint are stored separately. Setting one never adjusts
				// the others, so callers that move the element must update each one themselves.
				if (_Side0 != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _Side0, -1, Properties.Resources.TextDataLayer_SetSide0);
					 u.SetValue = new Fennerel.Undo.SetValue(set_Side0);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0",  _Side0, value);
					_Side0 = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_Side0(object o)
		{
			if (o is Vector)
			{
				Vector v = (Vector)o;
				// As with AnchorPoint, an unchanged vector produces no event and a null result,
				// not the current value.
				if (_Side0 != v)
				{
					Vector temp = _Side0;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0",  _Side0, v);
					_Side0 = v;
					OnPropertyReplaced(e);
					return temp;
				}
			}
			return null;
		}

		private Vector _Side1;
		/// <summary>
		/// 待显示字符串的边 1。
		/// </summary>
		public Vector Side1
		{
			get { return _Side1; }
			set
			{
				// Same guard as Side0. Equal vectors neither notify nor add an undo unit.
				if (_Side1 != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _Side1, -1, Properties.Resources.TextDataLayer_SetSide1);
					 u.SetValue = new Fennerel.Undo.SetValue(set_Side1);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1",  _Side1, value);
					_Side1 = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_Side1(object o)
		{
			if (o is Vector)
			{
				Vector v = (Vector)o;
				// The unboxed copy v is what gets stored and reported, so the field and the event
				// args always agree.
				if (_Side1 != v)
				{
					Vector temp = _Side1;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1",  _Side1, v);
					_Side1 = v;
					OnPropertyReplaced(e);
					return temp;
				}
			}
			return null;
		}

		private string _DataSourceName;
		/// <summary>
		/// 数据源名称。
		/// </summary>
		public string DataSourceName
		{
			get { return _DataSourceName; }
			set
			{
				// Plain string equality decides whether a change is recorded, and null and the
				// empty string count as different values.
				if (_DataSourceName != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _DataSourceName, -1, Properties.Resources.ElementDataLayer_SetDataSourceName);
					 u.SetValue = new Fennerel.Undo.SetValue(set_DataSourceName);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName",  _DataSourceName, value);
					_DataSourceName = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_DataSourceName(object o)
		{
			// As in set_Text, a non-string argument becomes null through as and clears the name. A
			// null result means either that nothing changed or that the previous name was null.
			string s = o as string;
			if (_DataSourceName != s)
			{
				string temp = _DataSourceName;
				PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName",  _DataSourceName, s);
				_DataSourceName = s;
				OnPropertyReplaced(e);
				return temp;
			}
			return null;
		}

		private string _BindingName;
		/// <summary>
		/// 要显示的列名称。
		/// </summary>
		public string BindingName
		{
			get { return _BindingName; }
			set
			{
				// Like DataSourceName, this binding name is stored only and is not checked here
				// against any source.
				if (_BindingName != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _BindingName, -1, Properties.Resources.ElementDataLayer_SetBindingName);
					 u.SetValue = new Fennerel.Undo.SetValue(set_BindingName);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName",  _BindingName, value);
					_BindingName = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_BindingName(object o)
		{
			// An equal name yields null, and a differing one returns the displaced name for the
			// opposite step.
			string s = o as string;
			if (_BindingName != s)
			{
				string temp = _BindingName;
				PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName",  _BindingName, s);
				_BindingName = s;
				OnPropertyReplaced(e);
				return temp;
			}
			return null;
		}

		private bool _FillDataValid;
		/// <summary>
		/// 是否使用值填充映射关系。
		/// </summary>
		public bool FillDataValid
		{
			get { return _FillDataValid; }
			set
			{
				if (_FillDataValid != value)
				{
					// The flag is recorded with its own undo unit, separate from the binding names
					// it is meant to go with.
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _FillDataValid, -1, Properties.Resources.ElementDataLayer_FillDataValid);
					 u.SetValue = new Fennerel.Undo.SetValue(set_FillDataValid);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid",  _FillDataValid, value);
					_FillDataValid = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_FillDataValid(object o)
		{
			if (o is bool)
			{
				// The prior flag is read before the comparison, so it is the value returned even
				// when nothing changes.
				bool temp = _FillDataValid;
				if (_FillDataValid != (bool)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid",  _FillDataValid, o);
					_FillDataValid = (bool)o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// Streams written without this field leave it null after loading.
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
		private string _DataFormat;
		/// <summary>
		/// 显示数据的格式。
		/// </summary>
		public string DataFormat
		{
			get { return _DataFormat; }
			set
			{
				if (_DataFormat != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _DataFormat, -1, Properties.Resources.DataElementDataLayer_DataFormat);
					 u.SetValue = new Fennerel.Undo.SetValue(set_DataFormat);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, value);
					_DataFormat = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_DataFormat(object o)
		{
			// null passes the test, so a format can be undone back to null. The cast then yields
			// null for both branches.
			if (o == null || o is string)
			{
				string temp = _DataFormat;
				if (_DataFormat != (string)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, o);
					_DataFormat = (string)o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// Streams written without this field leave it null, and set_DataSourceType accepts that
		/// null on undo.
		/// </summary>
		[System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
		private string _DataSourceType;
		/// <summary>
		/// 数据源种类。
		/// </summary>
		public string DataSourceType
		{
			get { return _DataSourceType; }
			set
			{
				if (_DataSourceType != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _DataSourceType, -1, Properties.Resources.DataElementDataLayer_DataSourceType);
					 u.SetValue = new Fennerel.Undo.SetValue(set_DataSourceType);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
					_DataSourceType = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub	
	
		/// <summary>
		/// Rejects non-string input. It returns the prior source type even when the value
		/// is unchanged.
		/// </summary>
		private object set_DataSourceType(object o)
		{
			if (o == null || o is string)
			{
				string temp = _DataSourceType;
				if (_DataSourceType != (string)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
					_DataSourceType = (string)o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		[System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
		private string _ConnectionString;
		/// <summary>
		/// 连接字符串。
		/// </summary>
		public string ConnectionString
		{
			get { return _ConnectionString; }
			set
			{
				// The old string is stored in the undo unit, so earlier connection strings stay
				// reachable in the undo history until it is cleared.
				if (_ConnectionString != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _ConnectionString, -1, Properties.Resources.DataElementDataLayer_ConnectionString);
					 u.SetValue = new Fennerel.Undo.SetValue(set_ConnectionString);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
					_ConnectionString = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub	
	
		/// <summary>
		/// Rejects non-string input. It returns the prior connection string even when the
		/// value is unchanged.
		/// </summary>
		private object set_ConnectionString(object o)
		{
			if (o == null || o is string)
			{
				string temp = _ConnectionString;
				// The comparison only decides whether listeners hear about the change. The prior
				// value is returned either way.
				if (_ConnectionString != (string)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
					_ConnectionString = (string)o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		[System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
		private string _TableName;
		/// <summary>
		/// 表名。
		/// </summary>
		public string TableName
		{
			get { return _TableName; }
			set
			{
				// Equal table names return early. Setting TableName alone does not touch
				// DataSourceName or ConnectionString.
				if (_TableName != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _TableName, -1, Properties.Resources.DataSource_TableName);
					 u.SetValue = new Fennerel.Undo.SetValue(set_TableName);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, value);
					_TableName = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		/// <summary>
		/// Rejects non-string input. It returns the prior table name even when the value
		/// is unchanged.
		/// </summary>
		private object set_TableName(object o)
		{
			if (o == null || o is string)
			{
				string temp = _TableName;
				// Because null is accepted, a table name that was never set can be restored to
				// null by undo.
				if (_TableName != (string)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, o);
					_TableName = (string)o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}
		
		[System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
		private double _Precision;
		/// <summary>
		/// 长度取整精度。
		/// </summary>
		public double Precision
		{
			get { return _Precision; }
			set
			{
				// A NaN value compares unequal to itself, so assigning NaN passes this test every
				// time and records an undo unit on each assignment.
				if (_Precision != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _Precision, -1, Properties.Resources.Element_Precision);
					 u.SetValue = new Fennerel.Undo.SetValue(set_Precision);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, value);
					_Precision = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub

		private object set_Precision(object o)
		{
			// A value boxed as any other numeric type, such as an int, fails this test and returns
			// null. Undo therefore only works with the double that the setter boxed into the unit.
			if (o is double)
			{
				double temp = _Precision;
				if (_Precision != (double)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, o);
					_Precision = (double)o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		[System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
		private double _PrecisionOfAngle;
		/// <summary>
		/// 角度取整精度。
		/// </summary>
		public double PrecisionOfAngle
		{
			get { return _PrecisionOfAngle; }
			set
			{
				// Kept apart from Precision: each value has its own field, event name and undo
				// unit.
				if (_PrecisionOfAngle != value)
				{
					Fennerel.Undo.UnitUndo u = new Fennerel.Undo.UnitUndo(Undo.UndoKind.ReplaceProperty, Undo.UndoKind.ReplaceProperty,  _PrecisionOfAngle, -1, Properties.Resources.Element_PrecisionOfAngle);
					 u.SetValue = new Fennerel.Undo.SetValue(set_PrecisionOfAngle);
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
					_PrecisionOfAngle = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new Undo.UnitUndoEventArgs(u));
				}
			}
		} // End Sub	
	
		private object set_PrecisionOfAngle(object o)
		{
			// Example: the setter changed 0.5 to 1.0 and boxed 0.5 into the unit. Undo passes 0.5,
			// the field returns to 0.5, and 1.0 is handed back for redo.
			if (o is double)
			{
				double temp = _PrecisionOfAngle;
				if (_PrecisionOfAngle != (double)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
					_PrecisionOfAngle = (double)o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		#endregion // "属性"
	} // End Class TextDataLayer

} // End Namespace Fennerel.DataLayers.Lable
