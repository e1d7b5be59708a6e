/*
 * Holds the editable state of one triangle layer: three points, stroke, fill and text styling,
 * selection and lock flags, and data-binding settings, each kept in a private field behind a
 * public property. Each public setter ignores an equal value; otherwise it builds a UnitUndo
 * carrying the old value and a private set_ callback, captures old and new values in
 * PropertyReplaceEventArgs, stores the value, raises OnPropertyReplaced, and only then passes the
 * undo entry on through OnBringUnitUndo. The set_ callbacks take an untyped object, apply it
 * without creating another undo entry, and return the value they replaced or null. Fields marked
 * OptionalField let binary deserialization accept streams that were written before those fields
 * existed.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using Fennerel.Undo;
namespace Fennerel.DataLayers.Lable
{
	/// <summary>
	/// 等腰三角形
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation( Exclude = true )]
	public sealed class IsocelesTriangleDataLayer : DataLayer
	{
		/// <summary>
		/// OptionalField with VersionAdded lets the formatter read an older stream that has no
		/// entry for this field. The field is then left at its type default, so SQLCode reads as
		/// null after such a load.
		/// </summary>
		[OptionalField( VersionAdded = 4 )]
		private string _SQLCode;
		private Size _OriginSize;
		private Alignment _TextAlignment;
		[OptionalField( VersionAdded = 2 )]
		private bool _IsLocked;
		private bool _IsSelected;
		private bool _IsBackground;
		private Color _FontColor;
		private bool _AutoAdjectFontSize;
		private Font _Font;
		private Color _StrokeColor;
		private Color _FillColor;
		private string _Text;
		/// <summary>
		/// Vertex, DotOne and DotTwo are stored and set independently. No member here recomputes
		/// one point when another moves, so whoever sets them must keep the three points consistent
		/// with the triangle shape.
		/// </summary>
		private Point _Vertex;
		private Point _DotOne;
		private Point _DotTwo;
		private double _LineWidth;
		private int _LineType;
		private string _DataSourceName;
		private string _BindingName;
		/// <summary>
		/// When an instance is restored by formatter-based deserialization, no constructor or field
		/// initializer runs. Loaded values therefore come only from the stream or the type default,
		/// not from this false or the null initializers below.
		/// </summary>
		private bool _FillDataValid = false;
		[OptionalField( VersionAdded = 2 )]
		private string _DataFormat = null;
		[OptionalField( VersionAdded = 2 )]
		private string _DataSourceType = null;
		[OptionalField( VersionAdded = 2 )]
		private string _ConnectionString = null;
		[OptionalField( VersionAdded = 2 )]
		private string _TableName = null;
		/// <summary>
		/// Precision and PrecisionOfAngle (version 2) and FilletRadius (version 3) read as 0.0 when
		/// an instance is restored from a stream written before they were added.
		/// </summary>
		[OptionalField( VersionAdded = 2 )]
		private double _Precision;
		[OptionalField( VersionAdded = 2 )]
		private double _PrecisionOfAngle;
		[OptionalField( VersionAdded = 3 )]
		private double _FilletRadius;

		public string SQLCode
		{
			get
			{
				return _SQLCode;
			}
			set
			{
				if( _SQLCode != value )
				{
					// The entry is created before the assignment, so it holds the previous
					// SQLCode. The callback wired on the next line can apply a value later without
					// recording a fresh undo entry.
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _SQLCode , -1 , Properties.Resources.Element_SQLCode );
					undo.SetValue = new SetValue( set_SQLCode );
					// The event args are built before the field changes so that the old value they
					// carry is the previous SQLCode. Built after the assignment, they would report
					// the new value as both old and new.
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "SQLCode" , _SQLCode , value );
					_SQLCode = value;
					// The field is already updated when both events fire. Property listeners hear
					// of the change before the undo entry is handed on through OnBringUnitUndo.
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		/// <summary>
		/// Undo/redo callback. It applies the given value without recording a new undo entry and
		/// returns the value it replaced, so the caller can swap it back. It returns null, and
		/// changes nothing, when the argument is not a string.
		/// </summary>
		private object set_SQLCode( object o )
		{
			// A null argument is accepted and clears SQLCode. Any other object that is not a
			// string falls through to return null and leaves the field unchanged.
			if( ( o == null || o is string ) )
			{
				string oldValue = _SQLCode;
				if( _SQLCode != ( (string)o ) )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "SQLCode" , _SQLCode , o );
					_SQLCode = (string)o;
					OnPropertyReplaced( replace );
				}
				// The previous value is returned even when nothing changed. For example, calling
				// with the current SQL text returns that same text and raises no event.
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// 原始外接矩形大小?图纸实际大小发生变化时，可保证位置计算的正确性.
		/// </summary>
		public Size OriginSize
		{
			get
			{
				return _OriginSize;
			}
			set
			{
				if( _OriginSize != value )
				{
					// Size equality compares Width and Height. Changing 100x50 to 100x60 records
					// an undo entry that holds 100x50, while assigning another 100x50 records
					// nothing.
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _OriginSize , -1 , Properties.Resources.IsocelesTriangleDataLayer_OriginSize );
					undo.SetValue = new SetValue( set_OriginSize );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "OriginSize" , _OriginSize , value );
					_OriginSize = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_OriginSize( object value )
		{
			// A boxed Size is required. Null, or any argument of another type, returns null and
			// leaves _OriginSize as it was.
			if( value is Size )
			{
				Size oldValue = _OriginSize;
				if( _OriginSize != (Size)value )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "OriginSize" , _OriginSize , value );
					_OriginSize = (Size)value;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// 文本的对齐方式.
		/// </summary>
		public Alignment TextAlignment
		{
			get
			{
				return _TextAlignment;
			}
			set
			{
				// An equal alignment makes no undo entry and raises no event. A different one
				// follows the same capture, store, notify, then publish order as every other
				// setter here.
				if( _TextAlignment != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _TextAlignment , -1 , Properties.Resources.IsocelesTriangleDataLayer_TextAlignment );
					undo.SetValue = new SetValue( set_TextAlignment );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "TextAlignment" , _TextAlignment , value );
					_TextAlignment = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_TextAlignment( object value )
		{
			if( value is Alignment )
			{
				Alignment oldValue = _TextAlignment;
				if( _TextAlignment != (Alignment)value )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "TextAlignment" , _TextAlignment , value );
					_TextAlignment = (Alignment)value;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// 是否被锁定,被锁定的Element不允许修改.
		/// </summary>
		public bool IsLocked
		{
			get
			{
				return _IsLocked;
			}
			set
			{
				if( _IsLocked != value )
				{
					// Toggling the lock records its own undo entry, just as a visual property
					// does. No setter in this class checks IsLocked before changing its field.
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _IsLocked , -1 , Properties.Resources.IsocelesTriangleDataLayer_IsLocked );
					undo.SetValue = new SetValue( set_IsLocked );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "IsLocked" , _IsLocked , value );
					_IsLocked = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		/// <summary>
		/// 设置指定的IsLocked属性值.
		/// </summary>
		/// <param name="value">指定的新IsLocked属性值.</param>
		/// <returns>原IsLocked属性值</returns>
		private object set_IsLocked( object value )
		{
			if( value is bool )
			{
				bool oldValue = _IsLocked;
				if( _IsLocked != (bool)value )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "IsLocked" , _IsLocked , value );
					_IsLocked = (bool)value;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// 是否被选中,被选中的Element可以接受删除或移动等动作.
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return _IsSelected;
			}
			set
			{
				if( _IsSelected != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _IsSelected , -1 , Properties.Resources.IsocelesTriangleDataLayer_IsSelected );
					undo.SetValue = new SetValue( set_IsSelected );
					// Of all the setters here, only IsSelected flags its undo entry as Accessary.
					// The others leave that flag as UnitUndo initialises it.
					undo.Accessary = true;
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "IsSelected" , _IsSelected , value );
					_IsSelected = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		/// <summary>
		/// 设置指定的IsSelected属性值.
		/// </summary>
		/// <param name="value">指定的新IsSelected属性值.</param>
		/// <returns>原IsSelected属性值.</returns>
		private object set_IsSelected( object value )
		{
			if( value is bool )
			{
				// The old flag is captured before the comparison, so it can be returned even when
				// the value passed in equals the current one.
				bool oldValue = _IsSelected;
				if( _IsSelected != (bool)value )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "IsSelected" , _IsSelected , value );
					_IsSelected = (bool)value;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// 是否为背景文本.
		/// </summary>
		public bool IsBackground
		{
			get
			{
				return _IsBackground;
			}
			set
			{
				if( _IsBackground != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _IsBackground , -1 , Properties.Resources.IsocelesTriangleDataLayer_IsBackground );
					undo.SetValue = new SetValue( set_IsBackground );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "IsBackground" , _IsBackground , value );
					_IsBackground = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		/// <summary>
		/// 设置指定的IsBackground属性值.
		/// </summary>
		/// <param name="o">指定的IsBackground属性值.</param>
		/// <returns>原IsBackground属性值.</returns>
		private object set_IsBackground( object o )
		{
			// A boxed bool is required. Null or any other type gives null and makes no change.
			if( ( o is bool ) )
			{
				bool oldValue = _IsBackground;
				if( _IsBackground != ( (bool)o ) )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "IsBackground" , _IsBackground , o );
					_IsBackground = (bool)o;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// 文本的颜?
		/// </summary>
		public Color FontColor
		{
			get
			{
				return _FontColor;
			}
			set
			{
				// Color equality compares the four ARGB channels.
				if( _FontColor != value )
				{
					// The entry stores the current Color value, so it can carry the earlier colour
					// after the field is overwritten.
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _FontColor , -1 , Properties.Resources.IsocelesTriangleDataLayer_FontColor );
					undo.SetValue = new SetValue( set_FontColor );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "FontColor" , _FontColor , value );
					_FontColor = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		/// <summary>
		/// 设置文本的颜色.
		/// </summary>
		/// <param name="value">文本的颜色.</param>
		/// <returns>旧的文本颜色.</returns>
		private object set_FontColor( object value )
		{
			if( value is Color )
			{
				Color oldValue = _FontColor;
				if( _FontColor != (Color)value )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "FontColor" , _FontColor , value );
					_FontColor = (Color)value;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// 是否自动调整字体.
		/// </summary>
		public bool AutoAdjectFontSize
		{
			get
			{
				return _AutoAdjectFontSize;
			}
			set
			{
				if( _AutoAdjectFontSize != value )
				{
					// The undo entry takes its description from the resource key named on this
					// line. The same description pattern applies to every other setter in this
					// class, each with its own key.
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _AutoAdjectFontSize , -1 , Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize );
					undo.SetValue = new SetValue( set_AutoAdjectFontSize );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "AutoAdjectFontSize" , _AutoAdjectFontSize , value );
					_AutoAdjectFontSize = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_AutoAdjectFontSize( object o )
		{
			if( o is bool )
			{
				bool oldValue = _AutoAdjectFontSize;
				if( _AutoAdjectFontSize != (bool)o )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "AutoAdjectFontSize" , _AutoAdjectFontSize , o );
					_AutoAdjectFontSize = (bool)o;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// 文本的字体.
		/// </summary>
		public Font Font
		{
			get
			{
				return _Font;
			}
			set
			{
				// Font is a class whose != compares values. Assigning a different Font instance
				// with identical settings counts as no change.
				if( _Font != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _Font , -1 , Properties.Resources.IsocelesTriangleDataLayer_Font );
					undo.SetValue = new SetValue( set_Font );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "Font" , _Font , value );
					_Font = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		/// <summary>
		/// 设置文本的字体.
		/// </summary>
		/// <param name="value">文本的字体.</param>
		/// <returns>原来的文本字体.</returns>
		private object set_Font( object value )
		{
			// Null is accepted and clears the font, because casting null to Font yields null
			// rather than throwing. An argument of any other type returns null without a change.
			if( value == null || value is Font )
			{
				Font oldValue = _Font;
				if( _Font != (Font)value )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "Font" , _Font , value );
					_Font = (Font)value;
					OnPropertyReplaced( replace );
				}
				// The previous Font instance is returned whether or not the assignment happened.
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// 线条颜色.
		/// </summary>
		public Color StrokeColor
		{
			get
			{
				return _StrokeColor;
			}
			set
			{
				if( _StrokeColor != value )
				{
					// The undo and the event both receive the previous colour before _StrokeColor
					// is overwritten. Because Color is a struct, later changes to the field do not
					// alter what they received.
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _StrokeColor , -1 , Properties.Resources.IsocelesTriangleDataLayer_SetStrokeColor );
					undo.SetValue = new SetValue( set_StrokeColor );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "StrokeColor" , _StrokeColor , value );
					_StrokeColor = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		/// <summary>
		/// 设置线条颜色.
		/// </summary>
		/// <param name="value">线条颜色.</param>
		/// <returns>旧的线条颜色.</returns>
		private object set_StrokeColor( object value )
		{
			if( value is Color )
			{
				Color oldValue = _StrokeColor;
				if( _StrokeColor != (Color)value )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "StrokeColor" , _StrokeColor , value );
					_StrokeColor = (Color)value;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// Element的填充颜色.
		/// </summary>
		public Color FillColor
		{
			get
			{
				return _FillColor;
			}
			set
			{
				if( _FillColor != value )
				{
					// This follows the same order as StrokeColor, but it targets the fill colour
					// field and records under its own description key.
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _FillColor , -1 , Properties.Resources.IsocelesTriangleDataLayer_SetFillColor );
					undo.SetValue = new SetValue( set_FillColor );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "FillColor" , _FillColor , value );
					_FillColor = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		/// <summary>
		/// 设置Element的填充颜色.
		/// </summary>
		/// <param name="value">填充颜色.</param>
		/// <returns>旧的填充颜色.</returns>
		private object set_FillColor( object value )
		{
			if( value is Color )
			{
				Color oldValue = _FillColor;
				if( _FillColor != (Color)value )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "FillColor" , _FillColor , value );
					_FillColor = (Color)value;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// 文本.
		/// </summary>
		public string Text
		{
			get
			{
				return _Text;
			}
			set
			{
				// String inequality in C# compares content, and null and an empty string count as
				// different. Switching between them therefore records an undo entry and raises the
				// event.
				if( _Text != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _Text , -1 , Properties.Resources.IsocelesTriangleDataLayer_SetText );
					undo.SetValue = new SetValue( set_Text );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "Text" , _Text , value );
					_Text = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		/// <summary>
		/// 设置一个Element的文本.
		/// </summary>
		/// <returns>旧的文本.</returns>
		private object set_Text( object o )
		{
			// The as-cast yields null both for a null argument and for a non-string argument. The
			// o == null test in the next line separates the two cases, so only a real null can
			// clear the text.
			string value = o as string;
			// This returns null both when nothing changed and when the replaced text was null.
			// Unlike set_SQLCode, it does not return the current value on a no-op call.
			if( ( o == null || value != null ) && _Text != value )
			{
				string oldValue = _Text;
				PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "Text" , _Text , value );
				_Text = value;
				OnPropertyReplaced( replace );
				return oldValue;
			}
			return null;
		}
		
		/// <summary>
		/// 构建一个默认的IsocelesTriangleDataLayer对象.
		/// </summary>
		public IsocelesTriangleDataLayer()
		{
			// Name is read from the resource table. ID is a fixed literal that stays the same
			// whatever the resources contain.
			Name = Properties.Resources.IsocelesTriangleDataLayer;
			ID = "IsocelesTriangle";
		}
		
		public Point Vertex
		{
			get
			{
				return _Vertex;
			}
			set
			{
				// Point equality compares X and Y. Moving from (10,20) to (10,25) records an undo
				// entry that holds (10,20).
				if( _Vertex != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _Vertex , -1 , Properties.Resources.IsocelesTriangleDataLayer_SetVertex );
					undo.SetValue = new SetValue( set_Vertex );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "Vertex" , _Vertex , value );
					_Vertex = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_Vertex( object o )
		{
			if( o is Point )
			{
				Point value = (Point)o;
				// The previous point is returned only when it differs. An equal point or an
				// argument that is not a Point both give null and raise no event.
				if( _Vertex != value )
				{
					Point oldValue = _Vertex;
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "Vertex" , _Vertex , value );
					_Vertex = value;
					OnPropertyReplaced( replace );
					return oldValue;
				}
			}
			return null;
		}

		public Point DotOne
		{
			get
			{
				return _DotOne;
			}
			set
			{
				if( _DotOne != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _DotOne , -1 , Properties.Resources.IsocelesTriangleDataLayer_SetDotOne );
					undo.SetValue = new SetValue( set_DotOne );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "DotOne" , _DotOne , value );
					_DotOne = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_DotOne( object o )
		{
			if( o is Point )
			{
				Point value = (Point)o;
				// Same contract as set_Vertex: an equal point or a non-Point argument returns
				// null, and otherwise the replaced DotOne is returned.
				if( _DotOne != value )
				{
					Point oldValue = _DotOne;
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "DotOne" , _DotOne , value );
					_DotOne = value;
					OnPropertyReplaced( replace );
					return oldValue;
				}
			}
			return null;
		}
		public Point DotTwo
		{
			get
			{
				return _DotTwo;
			}
			set
			{
				if( _DotTwo != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _DotTwo , -1 , Properties.Resources.IsocelesTriangleDataLayer_SetDotTwo );
					undo.SetValue = new SetValue( set_DotTwo );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "DotTwo" , _DotTwo , value );
					_DotTwo = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_DotTwo( object o )
		{
			if( o is Point )
			{
				Point value = (Point)o;
				// Same contract as set_Vertex, applied to the DotTwo field.
				if( _DotTwo != value )
				{
					Point oldValue = _DotTwo;
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "DotTwo" , _DotTwo , value );
					_DotTwo = value;
					OnPropertyReplaced( replace );
					return oldValue;
				}
			}
			return null;
		}
		/// <summary>
		/// 线宽?
		/// </summary>
		public double LineWidth
		{
			get
			{
				return _LineWidth;
			}
			set
			{
				// Assigning NaN while the width is already NaN still counts as a change, because
				// NaN compares unequal to itself. Each such assignment records another undo entry.
				if( _LineWidth != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _LineWidth , -1 , Properties.Resources.IsocelesTriangleDataLayer_SetLineWidth );
					undo.SetValue = new SetValue( set_LineWidth );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "LineWidth" , _LineWidth , value );
					_LineWidth = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_LineWidth( object o )
		{
			// Only an exact boxed double passes. A boxed int or float fails the is-double test, so
			// set_LineWidth((object)2) returns null and leaves the width unchanged.
			if( o is double )
			{
				double value = (double)o;
				if( _LineWidth != value )
				{
					// Worked example: with the width at 1.0, a call with 2.5 sets 2.5, raises the
					// event and returns 1.0. A second call with 2.5 returns null.
					double oldValue = _LineWidth;
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "LineWidth" , _LineWidth , value );
					_LineWidth = value;
					OnPropertyReplaced( replace );
					return oldValue;
				}
			}
			return null;
		}
		/// <summary>
		/// 线型.
		/// </summary>
		public int LineType
		{
			get
			{
				return _LineType;
			}
			set
			{
				// Any int is accepted; nothing here limits LineType to a set of values.
				if( _LineType != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _LineType , -1 , Properties.Resources.IsocelesTriangleDataLayer_SetLineType );
					undo.SetValue = new SetValue( set_LineType );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "LineType" , _LineType , value );
					_LineType = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_LineType( object o )
		{
			// The is-int test needs an exact boxed int. A boxed long or short is rejected even
			// when its value would fit.
			if( o is int )
			{
				int value = (int)o;
				if( _LineType != value )
				{
					int oldValue = _LineType;
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "LineType" , _LineType , value );
					_LineType = value;
					OnPropertyReplaced( replace );
					return oldValue;
				}
			}
			return null;
		}
		/// <summary>
		/// 数据源名称(Element数据元的数据源名称).
		/// </summary>
		public string DataSourceName
		{
			get
			{
				return _DataSourceName;
			}
			set
			{
				if( _DataSourceName != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _DataSourceName , -1 , Properties.Resources.ElementDataLayer_SetDataSourceName );
					undo.SetValue = new SetValue( set_DataSourceName );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "DataSourceName" , _DataSourceName , value );
					_DataSourceName = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		/// <summary>
		/// 设置数据源名称(Element数据元的数据源名称).
		/// </summary>
		/// <param name="o">Element数据元的数据源名称.</param>
		/// <returns>旧的数据源名称</returns>
		private object set_DataSourceName( object o )
		{
			// There is no type check here. A non-string argument becomes null through as, and if
			// the current name is non-null, that clears it.
			string value = o as string;
			// This returns null when nothing changed, and also when the name it replaced was null.
			if( _DataSourceName != value )
			{
				string oldValue = _DataSourceName;
				PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "DataSourceName" , _DataSourceName , value );
				_DataSourceName = value;
				OnPropertyReplaced( replace );
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// 绑定名称(绘图区的绑定名称).
		/// </summary>
		public string BindingName
		{
			get
			{
				return _BindingName;
			}
			set
			{
				if( _BindingName != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _BindingName , -1 , Properties.Resources.ElementDataLayer_SetBindingName );
					undo.SetValue = new SetValue( set_BindingName );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "BindingName" , _BindingName , value );
					_BindingName = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		/// <summary>
		/// 设置绑定名称(绘图区的绑定名称).
		/// </summary>
		/// <param name="o">绘图区的绑定名称.</param>
		/// <returns>旧的绘图区绑定名称.</returns>
		private object set_BindingName( object o )
		{
			// This has the same contract as set_DataSourceName: a non-string argument is treated
			// as null, and null comes back on no change.
			string value = o as string;
			if( _BindingName != value )
			{
				string oldValue = _BindingName;
				PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "BindingName" , _BindingName , value );
				_BindingName = value;
				OnPropertyReplaced( replace );
				return oldValue;
			}
			return null;
		}
		public bool FillDataValid
		{
			get
			{
				return _FillDataValid;
			}
			set
			{
				// The flag starts false for constructed instances. Flipping it is undoable and
				// raises the event like any other property.
				if( _FillDataValid != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _FillDataValid , -1 , Properties.Resources.ElementDataLayer_FillDataValid );
					undo.SetValue = new SetValue( set_FillDataValid );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "FillDataValid" , _FillDataValid , value );
					_FillDataValid = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_FillDataValid( object o )
		{
			if( ( o is bool ) )
			{
				// The old flag is captured before the comparison, so it is returned whether or not
				// a change happened.
				bool oldValue = _FillDataValid;
				if( _FillDataValid != ( (bool)o ) )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "FillDataValid" , _FillDataValid , o );
					_FillDataValid = (bool)o;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		
		/// <summary>
		/// 数据格式?如"0000"，数据源不同，设置此项才有意义(GUID格式的数据源标识不需要设置此项).
		/// </summary>
		public string DataFormat
		{
			get
			{
				return _DataFormat;
			}
			set
			{
				if( _DataFormat != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _DataFormat , -1 , Properties.Resources.DataElementDataLayer_DataFormat );
					undo.SetValue = new SetValue( set_DataFormat );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "DataFormat" , _DataFormat , value );
					_DataFormat = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		/// <summary>
		/// Only a string is applied.
		/// </summary>
		private object set_DataFormat( object o )
		{
			// Null is accepted and clears the format. A non-null argument that is not a string
			// returns null and changes nothing.
			if( ( o == null || o is string ) )
			{
				string oldValue = _DataFormat;
				if( _DataFormat != ( (string)o ) )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "DataFormat" , _DataFormat , o );
					_DataFormat = (string)o;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		/// <summary>
		/// 数据源类型.
		/// </summary>
		public string DataSourceType
		{
			get
			{
				return _DataSourceType;
			}
			set
			{
				if( _DataSourceType != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _DataSourceType , -1 , Properties.Resources.DataElementDataLayer_DataSourceType );
					undo.SetValue = new SetValue( set_DataSourceType );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "DataSourceType" , _DataSourceType , value );
					_DataSourceType = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_DataSourceType( object o )
		{
			// Same contract as set_DataFormat, applied to the DataSourceType field.
			if( ( o == null || o is string ) )
			{
				string oldValue = _DataSourceType;
				if( _DataSourceType != ( (string)o ) )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "DataSourceType" , _DataSourceType , o );
					_DataSourceType = (string)o;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}

		public string ConnectionString
		{
			get
			{
				return _ConnectionString;
			}
			set
			{
				if( _ConnectionString != value )
				{
					// The string is stored as given and also placed in the undo entry and the
					// event args, so any holder of either receives the full text.
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _ConnectionString , -1 , Properties.Resources.DataElementDataLayer_ConnectionString );
					undo.SetValue = new SetValue( set_ConnectionString );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "ConnectionString" , _ConnectionString , value );
					_ConnectionString = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_ConnectionString( object o )
		{
			if( ( o == null || o is string ) )
			{
				string oldValue = _ConnectionString;
				if( _ConnectionString != ( (string)o ) )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "ConnectionString" , _ConnectionString , o );
					_ConnectionString = (string)o;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		public string TableName
		{
			get
			{
				return _TableName;
			}
			set
			{
				if( _TableName != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _TableName , -1 , Properties.Resources.DataSource_TableName );
					undo.SetValue = new SetValue( set_TableName );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "TableName" , _TableName , value );
					_TableName = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_TableName( object o )
		{
			// Same null-or-string contract as the other data-source callbacks. The previous table
			// name is returned even when the value is unchanged.
			if( ( o == null || o is string ) )
			{
				string oldValue = _TableName;
				if( _TableName != ( (string)o ) )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "TableName" , _TableName , o );
					_TableName = (string)o;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		public double Precision
		{
			get
			{
				return _Precision;
			}
			set
			{
				// There is no range check, so zero or negative precision is stored and recorded
				// like any other value. The NaN comparison case described for LineWidth applies
				// here too.
				if( _Precision != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _Precision , -1 , Properties.Resources.Element_Precision );
					undo.SetValue = new SetValue( set_Precision );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "Precision" , _Precision , value );
					_Precision = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_Precision( object o )
		{
			// This requires an exact boxed double. It returns the old precision whether or not it
			// changed, unlike set_LineWidth, which returns null on no change.
			if( ( o is double ) )
			{
				double oldValue = _Precision;
				if( _Precision != ( (double)o ) )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "Precision" , _Precision , o );
					_Precision = (double)o;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		public double PrecisionOfAngle
		{
			get
			{
				return _PrecisionOfAngle;
			}
			set
			{
				if( _PrecisionOfAngle != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _PrecisionOfAngle , -1 , Properties.Resources.Element_PrecisionOfAngle );
					undo.SetValue = new SetValue( set_PrecisionOfAngle );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "PrecisionOfAngle" , _PrecisionOfAngle , value );
					_PrecisionOfAngle = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_PrecisionOfAngle( object o )
		{
			// Same contract as set_Precision: a boxed float or int is rejected with null, and
			// otherwise the previous angle precision is returned.
			if( ( o is double ) )
			{
				double oldValue = _PrecisionOfAngle;
				if( _PrecisionOfAngle != ( (double)o ) )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "PrecisionOfAngle" , _PrecisionOfAngle , o );
					_PrecisionOfAngle = (double)o;
					OnPropertyReplaced( replace );
				}
				return oldValue;
			}
			return null;
		}
		public double FilletRadius
		{
			get
			{
				return _FilletRadius;
			}
			set
			{
				// A negative or zero radius is accepted. No clamping happens before the undo entry
				// is created.
				if( _FilletRadius != value )
				{
					UnitUndo undo = new UnitUndo( UndoKind.Property , UndoKind.Property , _FilletRadius , -1 , Properties.Resources.Element_FilletRadius );
					undo.SetValue = new SetValue( set_FilletRadius );
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "FilletRadius" , _FilletRadius , value );
					_FilletRadius = value;
					OnPropertyReplaced( replace );
					OnBringUnitUndo( new UnitUndoEventArgs( undo ) );
				}
			}
		}
		private object set_FilletRadius( object o )
		{
			if( ( o is double ) )
			{
				double oldValue = _FilletRadius;
				if( _FilletRadius != ( (double)o ) )
				{
					PropertyReplaceEventArgs replace = new PropertyReplaceEventArgs( "FilletRadius" , _FilletRadius , o );
					_FilletRadius = (double)o;
					OnPropertyReplaced( replace );
				}
				// Worked example: with the radius at 0.0, a call with 3.0 sets 3.0, raises the
				// event and returns 0.0. A second call with 3.0 returns 3.0 and raises nothing.
				return oldValue;
			}
			return null;
		}
	}
}
