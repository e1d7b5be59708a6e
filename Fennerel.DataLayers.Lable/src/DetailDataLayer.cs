/*
 * Holds the state of a serializable detail container layer: an origin size, anchor point and two
 * side vectors, display flags, stroke and fill colors, a main data source name, a line height and
 * a collection of child layers. Every public setter follows one path. When the new value differs,
 * it builds a UnitUndo that carries the old value and points SetValue at a private set_ callback,
 * builds the change event args, stores the value, raises OnPropertyReplaced, and then raises
 * OnBringUnitUndo. The private callbacks repeat the type check, store and event but never raise an
 * undo entry. Two serialization hooks set defaults before reading and rebuild the child collection
 * afterwards.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Fennerel.Undo;
using Fennerel.DataLayers.Lable.Properties;

namespace Fennerel.DataLayers.Lable
{
	[Serializable]
	[Obfuscation(Exclude = true)]
	public sealed class DetailDataLayer : DataLayer
	{
		private Size _OriginSize;

		private bool _IsBackground;

		/// <summary>
		/// Marked optional with version 2 so that streams written without this field still load,
		/// and such streams keep the true value set in OnDeserializing.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private bool _AutoPaging;

		private bool _IsLocked;

		private bool _IsSelected;

		private Point _AnchorPoint;

		private Vector _Side0;

		private Vector _Side1;

		private Color _StrokeColor;

		private Color _FillColor;

		private string _MainDataSource;

		private double _LineHeight;

		/// <summary>
		/// Runs after all fields are read. Deserialization skips the constructor and field
		/// initializers, so _Elements is null unless the stream carried it, and the child undo
		/// registration done in the constructor has to be repeated here.
		/// </summary>
		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if (_Elements == null)
				_Elements = new DataLayerCollection<IDataLayer>();
			AddChildUndo(Elements);
		}

		/// <summary>
		/// Runs before any field is read, so these values act only as defaults that the stream's
		/// values overwrite. The fill default has all four components at 255.
		/// </summary>
		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			_FillColor = new Color(255, 255, 255, 255);
			_AutoPaging = true;
		}

		/// <summary>
		/// Setting an equal size does nothing: it raises no event and records no undo entry. The
		/// event args are built before the field is overwritten so they carry both sizes. The undo
		/// event is raised after OnPropertyReplaced, so handlers of the change already see the new
		/// value.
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
					// undo redo
					UnitUndo unitUndo = new UnitUndo(UndoKind.Property, UndoKind.Property, _OriginSize, -1, Resources.RectangleDataLayer_OriginSize);
					// When replayed, the undo entry calls set_OriginSize, which changes the field
					// without raising another undo entry.
					unitUndo.SetValue = this.set_OriginSize;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);

					// 更新值
					_OriginSize = value;

					// 触发事件
					OnPropertyReplaced(e);

					// 触发undo事件
					OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
				}
			}
		}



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
					// undo Redo
					UnitUndo unitUndo = new UnitUndo(UndoKind.Property, UndoKind.Property, _IsBackground, -1, Resources.RectangleDataLayer_IsBackground);
					unitUndo.SetValue = set_IsBackground;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);

					// 更新值
					_IsBackground = value;

					// 触发事件
					OnPropertyReplaced(e);

					// 触发undo事件
					OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
				}
			}
		}

		/// <summary>
		/// Undo callback. A non-bool argument is ignored and yields null. A bool returns the value
		/// held before the call, even when it equals the argument, in which case no event fires.
		/// </summary>
		private object set_IsBackground(object o)
		{
			if (o is bool)
			{
				bool oldValue = _IsBackground;

				if (_IsBackground != (bool)o)
				{
					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);

					// 更新值
					_IsBackground = (bool)o;

					// 触发事件
					OnPropertyReplaced(e);
				}

				return oldValue;
			}
			return null;
		}

		/// <summary>
		/// A newly constructed instance starts false, while a loaded stream lacking this field
		/// yields true from OnDeserializing.
		/// </summary>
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
					// undo Redo
					UnitUndo unitUndo = new UnitUndo(UndoKind.Property, UndoKind.Property, _AutoPaging, -1, Resources.RectangleDataLayer_AutoPaging);
					unitUndo.SetValue = set_AutoPaging;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoPaging", _AutoPaging, value);

					// 更新值
					_AutoPaging = value;

					// 触发事件
					OnPropertyReplaced(e);

					// 触发undo事件
					OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
				}
			}
		}

		/// <summary>
		/// Same contract as set_IsBackground: it returns the prior flag for any bool, null for
		/// anything else, and raises the event only on a real change.
		/// </summary>
		private object set_AutoPaging(object o)
		{
			if (o is bool)
			{
				bool oldValue = _AutoPaging;

				if (_AutoPaging != (bool)o)
				{
					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoPaging", _AutoPaging, o);

					// 更新值
					_AutoPaging = (bool)o;

					// 触发事件
					OnPropertyReplaced(e);
				}

				return oldValue;
			}
			return null;
		}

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
					//undo redo
					UnitUndo unitUndo = new UnitUndo(UndoKind.Property, UndoKind.Property, _IsLocked, -1, Resources.RectangleDataLayer_IsLocked);
					unitUndo.SetValue = set_IsLocked;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);

					// 更新值
					_IsLocked = value;

					// 触发事件
					OnPropertyReplaced(e);

					// 触发undo事件
					OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
				}
			}
		}

		/// <summary>
		/// Passes the boxed argument itself as the new value in the event args. It returns the
		/// prior flag for a bool and null otherwise.
		/// </summary>
		private object set_IsLocked(object value)
		{
			if (value is bool)
			{
				bool oldvalue = _IsLocked;

				if (_IsLocked != (bool)value)
				{
					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);

					// 更新值
					_IsLocked = (bool)value;

					// 触发事件
					OnPropertyReplaced(e);
				}

				return oldvalue;
			}
			return null;
		}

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
					// undo redo
					UnitUndo unitUndo = new UnitUndo(UndoKind.Property, UndoKind.Property, _IsSelected, -1, Resources.RectangleDataLayer_IsSelected);
					unitUndo.SetValue = set_IsSelected;
					// Among the properties here, only the selection entry sets Accessary.
					unitUndo.Accessary = true;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);

					// 更新值
					_IsSelected = value;

					// 触发事件
					OnPropertyReplaced(e);

					// 触发undo事件
					OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
				}
			}
		}

		/// <summary>
		/// Returns the prior selection flag for any bool and null for other types, and raises the
		/// event only when the flag actually flips.
		/// </summary>
		private object set_IsSelected(object value)
		{
			if (value is bool)
			{
				bool oldValue = _IsSelected;
				if (_IsSelected != (bool)value)
				{
					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);

					// 更新值
					_IsSelected = (bool)value;

					// 触发事件
					OnPropertyReplaced(e);
				}
				return oldValue;
			}
			return null;
		}

		/// <summary>
		/// Returns the size held before the call for any Size argument, whether or not it changed,
		/// and null for other types.
		/// </summary>
		private object set_OriginSize(object value)
		{
			if (value is Size)
			{
				Size oldValue = _OriginSize;
				if (_OriginSize != (Size)value)
				{
					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);

					// 更新值
					_OriginSize = (Size)value;

					// 触发事件
					OnPropertyReplaced(e);
				}
				return oldValue;
			}
			return null;
		}

		/// <summary>
		/// Uses the same compare, undo, store, event order as OriginSize, and replays through
		/// set_AnchorPoint.
		/// </summary>
		public Point AnchorPoint
		{
			get
			{
				return _AnchorPoint;
			}
			set
			{
				if (_AnchorPoint != value)
				{
					//undo redo
					UnitUndo unitUndo = new UnitUndo(UndoKind.Property, UndoKind.Property, _AnchorPoint, -1, Resources.RectangleDataLayer_SetAnchor);
					unitUndo.SetValue = set_AnchorPoint;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, value);

					// 更新值
					_AnchorPoint = value;

					// 触发事件 
					OnPropertyReplaced(e);

					// 触发undo事件
					OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
				}
			}
		}

		/// <summary>
		/// Returns the previous point only when the argument is a Point that differs from the
		/// current one. An equal Point yields null and raises nothing, just as a non-Point does.
		/// For example, with the anchor at A, passing B stores B and returns A, while passing A
		/// again returns null.
		/// </summary>
		private object set_AnchorPoint(object o)
		{
			if (o is Point)
			{
				Point v = (Point)o;
				if (_AnchorPoint != v)
				{
					Point old = _AnchorPoint;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, v);

					// 更新值
					_AnchorPoint = v;

					// 触发事件 
					OnPropertyReplaced(e);

					return old;
				}
			}
			return null;
		}

		public Vector Side0
		{
			get
			{
				return _Side0;
			}
			set
			{
				if (_Side0 != value)
				{
					//undo redo
					UnitUndo unitUndo = new UnitUndo(UndoKind.Property, UndoKind.Property, _Side0, -1, Resources.RectangleDataLayer_SetSide0);
					unitUndo.SetValue = set_Side0;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", _Side0, value);

					// 更新值
					_Side0 = value;

					// 触发事件 
					OnPropertyReplaced(e);

					// 触发undo事件
					OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
				}
			}
		}

		/// <summary>
		/// Same contract as set_AnchorPoint: the old vector comes back only on a real change, and
		/// null comes back otherwise.
		/// </summary>
		private object set_Side0(object o)
		{
			if (o is Vector)
			{
				Vector v = (Vector)o;
				if (_Side0 != v)
				{
					Vector old = _Side0;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", _Side0, v);

					// 更新值
					_Side0 = v;

					// 触发事件 
					OnPropertyReplaced(e);

					return old;
				}
			}
			return null;
		}

		public Vector Side1
		{
			get
			{
				return _Side1;
			}
			set
			{
				// Compares with the Vector type's != operator, so an equal vector records nothing.
				if (_Side1 != value)
				{
					//undo redo
					UnitUndo unitUndo = new UnitUndo(UndoKind.Property, UndoKind.Property, _Side1, -1, Resources.RectangleDataLayer_SetSide1);
					unitUndo.SetValue = set_Side1;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", _Side1, value);

					// 更新值
					_Side1 = value;

					// 触发事件
					OnPropertyReplaced(e);

					// 触发undo事件
					OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
				}
			}
		}

		/// <summary>
		/// Same contract as set_Side0, applied to the second side vector.
		/// </summary>
		private object set_Side1(object o)
		{
			if (o is Vector)
			{
				Vector v = (Vector)o;
				if (_Side1 != v)
				{
					Vector old = _Side1;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", _Side1, v);

					// 更新值
					_Side1 = v;

					// 触发事件
					OnPropertyReplaced(e);

					return old;
				}
			}
			return null;
		}

		/// <summary>
		/// Created by this initializer for new instances and by OnDeserialized after loading. The
		/// property exposes no setter, so the collection registered with AddChildUndo is replaced
		/// only by OnDeserialized when it is null.
		/// </summary>
		private DataLayerCollection<IDataLayer> _Elements = new DataLayerCollection<IDataLayer>();
		public DataLayerCollection<IDataLayer> Elements
		{
			get { return _Elements; }
		}

		/// <summary>
		/// 默认构造函数。
		/// </summary>
		public DetailDataLayer()
		{
			// Registers the child collection with the undo machinery. The same call appears in
			// OnDeserialized because loading bypasses this constructor.
			AddChildUndo(Elements);
			ID = "DetailContainer";
			Name = Resources.DetailDataLayer;
		}

		/// <summary>
		/// Equality uses the Color type's != operator, so an equal color raises neither the event
		/// nor an undo entry.
		/// </summary>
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
					// undo redo
					UnitUndo unitUndo = new UnitUndo(UndoKind.Property, UndoKind.Property, _StrokeColor, -1, Resources.CircleDataLayer_SetStrokeColor);
					unitUndo.SetValue = set_StrokeColor;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);

					// 更新值
					_StrokeColor = value;

					//交给上一层去处理
					OnPropertyReplaced(e);

					// 触发undo事件
					OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
				}
			}
		}

		/// <summary>
		/// Returns the prior stroke color for any Color argument and null for other types.
		/// </summary>
		private object set_StrokeColor(object value)
		{
			if (value is Color)
			{
				Color oldValue = _StrokeColor;

				if (_StrokeColor != (Color)value)
				{
					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);

					// 更新值
					_StrokeColor = (Color)value;

					//交给上一层去处理
					OnPropertyReplaced(e);
				}

				return oldValue;
			}
			return null;
		}

		/// <summary>
		/// A newly constructed instance keeps the default Color here, and only deserialization
		/// applies the all-255 default.
		/// </summary>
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
					// undo redo
					UnitUndo unitUndo = new UnitUndo(UndoKind.Property, UndoKind.Property, _FillColor, -1, Resources.CircleDataLayer_SetFillColor);
					unitUndo.SetValue = set_FillColor;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", _FillColor, value);

					// 更新值
					_FillColor = value;

					//交给上一层去处理
					OnPropertyReplaced(e);

					// 触发undo事件
					OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
				}
			}
		}

		/// <summary>
		/// Returns the prior fill color for any Color argument and raises the event only when it
		/// differs.
		/// </summary>
		private object set_FillColor(object value)
		{
			if (value is Color)
			{
				Color oldValue = _FillColor;

				if (_FillColor != (Color)value)
				{
					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", _FillColor, value);

					// 更新值
					_FillColor = (Color)value;

					//交给上一层去处理
					OnPropertyReplaced(e);
				}

				return oldValue;
			}
			return null;
		}

		/// <summary>
		/// Compares strings by value, so null and the empty string count as different, and
		/// switching between them records an undo entry.
		/// </summary>
		public string MainDataSource
		{
			get
			{
				return _MainDataSource;
			}
			set
			{
				if (_MainDataSource != value)
				{
					// undo Redo
					UnitUndo unitUndo = new UnitUndo(UndoKind.Property, UndoKind.Property, _MainDataSource, -1, Resources.LableDataLayer_SetMainDataSource);
					unitUndo.SetValue = set_MainDataSource;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("MainDataSource", _MainDataSource, value);

					// 更新值
					_MainDataSource = value;

					//交给上一层去处理
					OnPropertyReplaced(e);

					// 触发undo事件
					OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
				}
			}
		}

		/// <summary>
		/// Undo callback for MainDataSource. A null argument is applied like a string. Any other
		/// non-string argument is ignored and the method returns null.
		/// </summary>
		private object set_MainDataSource(object value)
		{
			// The explicit null test is needed because the is string check is false for null, so
			// without it an undo back to a null source would be ignored.
			if (value == null || value is string)
			{
				string oldValue = _MainDataSource;
				if (_MainDataSource != (string)value)
				{
					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("MainDataSource", _MainDataSource, value);

					// 更新值
					_MainDataSource = (string)value;

					//交给上一层去处理
					OnPropertyReplaced(e);
				}

				return oldValue;
			}
			return null;
		}

		/// <summary>
		/// Uses double inequality, and NaN is unequal to every value, so each NaN assignment raises
		/// the event and records another undo entry.
		/// </summary>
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
					// undo redo
					UnitUndo unitUndo = new UnitUndo(UndoKind.Property, UndoKind.Property, _LineHeight, -1, Resources.DetaiDataLayer_SetLineHeight);
					unitUndo.SetValue = set_LineHeight;

					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineHeight", _LineHeight, value);

					// 更新值
					_LineHeight = value;

					//交给上一层去处理
					OnPropertyReplaced(e);

					// 触发undo事件
					OnBringUnitUndo(new UnitUndoEventArgs(unitUndo));
				}
			}
		}

		/// <summary>
		/// Accepts only a boxed double. A boxed int or float fails the is test and returns null
		/// without changing the height.
		/// </summary>
		private object set_LineHeight(object value)
		{
			if (value is double)
			{
				double oldValue = _LineHeight;

				if (_LineHeight != (double)value)
				{
					// 暂存旧值
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineHeight", _LineHeight, value);

					// 更新值
					_LineHeight = (double)value;

					//交给上一层去处理
					OnPropertyReplaced(e);
				}
				return oldValue;
			}
			return null;
		}
	}

}
