/*
 * Holds the state of a picture layer: image, text, font, placement vectors and data-binding
 * settings, all kept as serializable fields on a DataLayer. Every public setter except StartPath
 * and ImageFilter works the same way. It skips equal values, builds an undo record that keeps the
 * old value and names a matching object-typed private setter, builds change arguments while the
 * field still holds the old value, assigns, then raises the property-replaced event and hands the
 * undo record on. Each private setter swaps a boxed value, raises the same event and returns the
 * value it displaced. Fields marked OptionalField may be absent from older serialized data and
 * then stay at their default of null, false or 0.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Fennerel.Undo;
using Fennerel.DataLayers.Lable.Properties;
using SD = System.Drawing;

namespace Fennerel.DataLayers.Lable
{
	/// <summary>
	/// 标签图片。
	/// </summary>
	[Serializable(), Obfuscation(Exclude=true) ]
	public sealed class PictureDataLayer : DataLayer
	{
		#region Fields
		/// <summary>
		/// SQL。
		/// </summary>
		[OptionalField(VersionAdded=4)]
		private string _SQLCode;
		/// <summary>
		/// 打开或保存文件的起始路径。
		/// </summary>
		private string _StartPath;
		/// <summary>
		/// 图片打开的过滤字符串。
		/// </summary>
		private string _ImageFilter;
		/// <summary>
		/// 是否按比例缩放。
		/// </summary>
		private bool _ProportionalZoom;
		/// <summary>
		/// 图片的原始大小。
		/// </summary>
		private Size _OriginSize;
		/// <summary>
		/// 文本的对齐方式。
		/// </summary>
		private Alignment _TextAlignment;
		/// <summary>
		/// 是否锁定。
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private bool _IsLocked;
		/// <summary>
		/// 是否选择。
		/// </summary>
		private bool _IsSelected;

		/// <summary>
		/// 是否是背景。
		/// 背景图片不能改变大小及位置。
		/// </summary>
		private bool _IsBackground;

		/// <summary>
		/// 字体颜色。
		/// </summary>
		private Color _FontColor;
		/// <summary>
		/// 自动调整字号。
		/// </summary>
		private bool _AutoAdjectFontSize;
		/// <summary>
		/// 字体。
		/// </summary>
		private Font _Font;
		/// <summary>
		/// 位图。
		/// </summary>
		private object _Image;
		/// <summary>
		/// 文本。
		/// </summary>
		private string _Text;
		/// <summary>
		/// 锚点。
		/// </summary>
		private Point _AnchorPoint;
		/// <summary>
		/// 边0边。
		/// </summary>
		private Vector _Side0;
		/// <summary>
		/// 边1边。
		/// </summary>
		private Vector _Side1;
		/// <summary>
		/// 数据源名称。
		/// </summary>
		private string _DataSourceName;

		/// <summary>
		/// 绑定的字段。
		/// </summary>
		private string _BindingName;
		/// <summary>
		/// 是否可以填补数据。
		/// </summary>
		private bool _FillDataValid;
		/// <summary>
		/// 数据格式。
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private string _DataFormat;
		/// <summary>
		/// 数据源类型。
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private string _DataSourceType;
		/// <summary>
		/// 数据连接字符串。
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private string _ConnectionString;
		/// <summary>
		/// 表名。
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private string _TableName;

		/// <summary>
		/// 精度。
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private double _Precision;
		/// <summary>
		/// 角度精度。
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private double _PrecisionOfAngle;

		/// <summary>
		/// 图片数据源类型。
		/// </summary>
		[OptionalField(VersionAdded=3)]
		private string _PictureDataSourceType;
		#endregion

		#region Properties
		/// <summary>
		/// 获取或设置SQL。
		/// </summary>
		public string SQLCode
		{
			get
			{
				// Null until assigned; data serialized before this field was added also leaves it
				// null.
				return _SQLCode;
			}
			set
			{
				// Strings compare by value here, so assigning "x" over "x" creates no undo record
				// and raises no event, and null over null is likewise a no-op.
				if(_SQLCode!=value)
				{
					// Created before the field changes so the record captures the old SQL as the
					// value to keep; every setter in this class passes the same two Modify kinds
					// and -1.
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_SQLCode,
						-1,
						Resources.Element_SQLCode);

					// The record is given the private setter, whose object-in, object-out shape
					// lets a stored value be written back and the replaced one handed out.
					undout.SetValue=new Fennerel.Undo.SetValue(set_SQLCode);

					// Built before the assignment so the arguments carry the old and the new
					// value; building them afterwards would report the new value as both.
					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("SQLCode",
						_SQLCode,value);

					_SQLCode=value;

					// Both notifications run after the assignment, so their handlers read the new
					// value; the change event is raised first, then the undo record is passed on.
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public string SQLCode

		#region private object set_SQLCode(object o)
		/// <summary>
		/// 设置“SQL”属性。
		/// </summary>
		/// <param name="o">值。</param>
		/// <returns>原来的值。</returns>
		private object set_SQLCode(object o)
		{
			// A non-string argument is ignored and yields null; the caller gets
			// no old value back in that case.
			if(o == null || o is string)
			{
				// Read before any change, so the caller gets the value the field had on entry;
				// when the field already equals the argument, that current value is returned and
				// no event is raised.
				object oldValue=_SQLCode;
				// Casting a null argument yields null, so passing null clears the SQL when it was
				// set.
				if(_SQLCode!=(string)o)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"SQLCode",
						_SQLCode,
						o);

					_SQLCode=(string)o;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_SQLCode(object o)
		#endregion

		/// <summary>
		/// 获取或设置打开或保存文件的起始路径。
		/// </summary>
		public string StartPath
		{
			get
			{
				return _StartPath;
			}
			// No undo record and no change event are produced here, so listeners are not told when
			// the start path changes.
			set
			{
				if(_StartPath!=value)
				{
					_StartPath=value;
				}
			}
		}//public string StartPath

		/// <summary>
		/// 图片打开的过滤字符串。
		/// </summary>
		public string ImageFilter
		{
			get
			{
				return _ImageFilter;
			}
			// Like StartPath, a plain assignment with no undo record and no change event.
			set
			{
				if(_ImageFilter!=value)
				{
					_ImageFilter=value;
				}
			}
		}//public string ImageFilter

		/// <summary>
		/// 获取或设置是否按比例缩放。
		/// </summary>
		public bool ProportionalZoom
		{
			get
			{
				return _ProportionalZoom;
			}
			set
			{
				if(_ProportionalZoom!=value)
				{
					// The old flag goes into the record boxed; set_ProportionalZoom, attached
					// below, accepts only a boxed bool.
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_ProportionalZoom,
						-1,
						Resources.PictureDataLayer_ProportionalZoom);

					undout.SetValue=new Fennerel.Undo.SetValue(set_ProportionalZoom);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("ProportionalZoom",
						_ProportionalZoom,value);

					_ProportionalZoom=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public bool ProportionalZoom

		#region private object set_ProportionalZoom(object o)
		/// <summary>
		/// 设置“按比例放大”属性。
		/// </summary>
		/// <param name="o">值。</param>
		/// <returns>原来的值。</returns>
		private object set_ProportionalZoom(object o)
		{
			// The type test rejects null and every non-bool value; those return null and leave the
			// flag as it was.
			if(o is bool)
			{
				object oldValue=_ProportionalZoom;
				if(_ProportionalZoom!=(bool)o)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"ProportionalZoom",
						_ProportionalZoom,
						o);

					_ProportionalZoom=(bool)o;

					OnPropertyReplaced(pro);
				}
				// Returned even when nothing changed: setting true over true returns a boxed true
				// and raises no event.
				return oldValue;
			}
			return null;
		}//private object set_ProportionalZoom(object o)
		#endregion

		/// <summary>
		/// 获取或设置图片的原始大小。
		/// </summary>
		public Size OriginSize
		{
			get
			{
				return _OriginSize;
			}
			set
			{
				// Compared through Size's != operator, so an equal size built afresh creates no
				// undo record.
				if(_OriginSize!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_OriginSize,
						-1,
						Resources.PictureDataLayer_OriginSize);

					undout.SetValue=new Fennerel.Undo.SetValue(set_OriginSize);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("OriginSize",
						_OriginSize,value);

					_OriginSize=value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public Size OriginSize
		
		#region private object set_OriginSize(object value)
		/// <summary>
		/// 设置“原始大小”属性。
		/// </summary>
		/// <param name="value">值。</param>
		/// <returns>原来的值。</returns>
		private object set_OriginSize(object value)
		{
			// Only a boxed Size passes; any other type, null included, gets null back with no
			// change.
			if(value is Size)
			{
				object oldValue=_OriginSize;
				if(_OriginSize!=(Size)value)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"OriginSize",
						_OriginSize,
						value);

					_OriginSize=(Size)value;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_OriginSize(object value)
		#endregion

		/// <summary>
		/// 获取或设置文本的对齐方式。
		/// </summary>
		public Alignment TextAlignment
		{
			get
			{
				return _TextAlignment;
			}
			set
			{
				if(_TextAlignment!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_TextAlignment,
						-1,
						Resources.PictureDataLayer_TextAlignment);
					undout.SetValue=new Fennerel.Undo.SetValue(set_TextAlignment);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("TextAlignment",
						_TextAlignment,value);

					_TextAlignment=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public Alignment TextAlignment

		#region private object set_TextAlignment(object value)
		/// <summary>
		/// 设置“文本的对齐方式”属性。
		/// </summary>
		/// <param name="value">值。</param>
		/// <returns>原来的值。</returns>
		private object set_TextAlignment(object value)
		{
			// A boxed value of any other type fails this test, returns null and leaves the
			// alignment unchanged.
			if(value is Alignment)
			{
				object oldValue=_TextAlignment;
				if(_TextAlignment!=(Alignment)value)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"TextAlignment",
						_TextAlignment,
						value);

					_TextAlignment=(Alignment)value;

					OnPropertyReplaced(pro);
				}
				// The alignment held before the call, returned whether or not it changed.
				return oldValue;
			}
			return null;
		}//private object set_TextAlignment(object value)
		#endregion

		/// <summary>
		/// 获取或设置是否锁定。
		/// </summary>
		public bool IsLocked
		{
			get
			{
				return _IsLocked;
			}
			set
			{
				if(_IsLocked!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_IsLocked,
						-1,
						Resources.PictureDataLayer_IsLocked);

					undout.SetValue=new Fennerel.Undo.SetValue(set_IsLocked);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("IsLocked",
						_IsLocked,value);

					_IsLocked=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public bool IsLocked

		#region private object set_IsLocked(object value)
		/// <summary>
		/// 设置“锁定”属性。
		/// </summary>
		/// <param name="value">值。</param>
		/// <returns>原来的值。</returns>
		private object set_IsLocked(object value)
		{
			// Same bool-only rule as set_ProportionalZoom; the result is the flag as it stood
			// before the call.
			if(value is bool)
			{
				object oldValue=_IsLocked;
				if(_IsLocked!=(bool)value)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"IsLocked",
						_IsLocked,
						value);

					_IsLocked=(bool)value;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_IsLocked(object value)
		#endregion

		/// <summary>
		/// 获取或设置是否选择。
		/// </summary>
		public bool IsSelected
		{
			get
			{
				return _IsSelected;
			}
			set
			{
				if(_IsSelected!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_IsSelected,
						-1,
						Resources.PictureDataLayer_IsSelected);

					undout.SetValue=new Fennerel.Undo.SetValue(set_IsSelected);

					// This is the only record in the class marked with Accessary set to true; none
					// of the other setters assign that member.
					undout.Accessary=true;

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("IsSelected",
						_IsSelected,value);

					_IsSelected=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public bool IsSelected

		#region private object set_IsSelected(object value)
		/// <summary>
		/// 设置“选择”属性。
		/// </summary>
		/// <param name="value">值。</param>
		/// <returns>原来的值。</returns>
		private object set_IsSelected(object value)
		{
			if(value is bool)
			{
				// Captured first so that selecting an already selected layer still returns a boxed
				// true, with no event.
				object oldValue=_IsSelected;
				if(_IsSelected!=(bool)value)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"IsSelected",
						_IsSelected,
						value);

					_IsSelected=(bool)value;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_IsSelected(object value)
		#endregion

		/// <summary>
		/// 是否是背景。
		/// </summary>
		public bool IsBackground
		{
			get
			{
				return _IsBackground;
			}
			set
			{
				if(_IsBackground!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_IsBackground,
						-1,
						Resources.PictureDataLayer_IsBackground);

					undout.SetValue=new Fennerel.Undo.SetValue(set_IsBackground);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("IsBackground",
						_IsBackground,value);

					_IsBackground=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public bool IsBackground

		#region private object set_IsBackground(object o)
		/// <summary>
		/// 设置“背景”属性。
		/// </summary>
		/// <param name="o">值。</param>
		/// <returns>原来的值。</returns>
		private object set_IsBackground(object o)
		{
			if(o is bool)
			{
				object oldValue=_IsBackground;
				// Compared before assigning, so setting false over false raises no event but still
				// returns a boxed false.
				if(_IsBackground!=(bool)o)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"IsBackground",
						_IsBackground,
						o);

					_IsBackground=(bool)o;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_IsBackground(object o)
		#endregion

		/// <summary>
		/// 获取或设置字体颜色。
		/// </summary>
		public Color FontColor
		{
			get
			{
				return _FontColor;
			}
			set
			{
				// Colors are compared with the Color equality operator, channel by channel.
				if(_FontColor!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_FontColor,
						-1,
						Resources.PictureDataLayer_FontColor);

					undout.SetValue=new Fennerel.Undo.SetValue(set_FontColor);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("FontColor",
						_FontColor,value);

					_FontColor=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public Color FontColor

		#region private object set_FontColor(object value)
		/// <summary>
		/// 设置“字体颜色”属性。
		/// </summary>
		/// <param name="value">值。</param>
		/// <returns>原来的值。</returns>
		private object set_FontColor(object value)
		{
			// Any argument that is not a Color, null included, gets null back and the color stays
			// as it was.
			if(value is Color)
			{
				object oldValue=_FontColor;
				if(_FontColor!=(Color)value)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"FontColor",
						_FontColor,
						value);

					_FontColor=(Color)value;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_FontColor(object value)
		#endregion

		/// <summary>
		/// 获取或设置自动调整数据的字号。
		/// </summary>
		public bool AutoAdjectFontSize
		{
			get
			{
				return _AutoAdjectFontSize;
			}
			set
			{
				if(_AutoAdjectFontSize!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_AutoAdjectFontSize,
						-1,
						Resources.BarcodeDataLayer_AutoAdjectFontSize);

					undout.SetValue=new Fennerel.Undo.SetValue(set_AutoAdjectFontSize);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("AutoAdjectFontSize",
						_AutoAdjectFontSize,value);

					_AutoAdjectFontSize=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public bool AutoAdjectFontSize

		#region private object set_AutoAdjectFontSize(object o)
		/// <summary>
		/// 设置“自动调整文本尺寸”属性。
		/// </summary>
		/// <param name="o">值。</param>
		/// <returns>原来的值。</returns>
		private object set_AutoAdjectFontSize(object o)
		{
			if(o is bool)
			{
				object oldValue=_AutoAdjectFontSize;
				// Same pattern as the other bool setters: only a real change raises the event,
				// while the old flag is always returned for a bool argument.
				if(_AutoAdjectFontSize!=(bool)o)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"AutoAdjectFontSize",
						_AutoAdjectFontSize,
						o);

					_AutoAdjectFontSize=(bool)o;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_AutoAdjectFontSize(object o)
		#endregion

		/// <summary>
		/// 获取或设置字体。
		/// </summary>
		public Font Font
		{
			get
			{
				return _Font;
			}
			set
			{
				// Font's equality operator compares family name, size and style: assigning a new
				// Font instance that describes the same font records nothing.
				if(_Font!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_Font,
						-1,
						Resources.PictureDataLayer_Font);

					undout.SetValue=new Fennerel.Undo.SetValue(set_Font);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("Font",
						_Font,value);

					_Font=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public Font Font

		#region private object set_Font(object value)
		/// <summary>
		/// 设置“字体”属性。
		/// </summary>
		/// <param name="value">值。</param>
		/// <returns>原来的值。</returns>
		private object set_Font(object value)
		{
			// A null argument fails this type test and returns null, so this path never clears the
			// font, although the public setter can assign null.
			if(value is Font)
			{
				// Captured before the compare, so an equal font still comes back as the old value.
				object oldValue=_Font;
				// Compared as in the public setter.
				if(_Font!=(Font)value)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"Font",
						_Font,
						value);

					_Font=(Font)value;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_Font(object value)
		#endregion

		/// <summary>
		/// Get or set the current image.
		/// </summary>
		public object Image
		{
			get
			{
				return _Image;
			}
			set
			{
				// The field is typed object, so != compares references: the same instance is a
				// no-op, while a different instance holding identical pixels still creates an undo
				// record.
				if(_Image!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_Image,
						-1,
						Resources.PictureDataLayer_Bitmap);

					// The record points at setImage, which, unlike the other private setters,
					// makes no type check and accepts any object, including null.
					undout.SetValue=new Fennerel.Undo.SetValue(setImage);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("Image",
						_Image,value);

					_Image=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public object Image
		#region private object setImage(object value)
		/// <summary>
		/// 设置“位图”属性。
		/// </summary>
		/// <param name="value">值。</param>
		/// <returns>原来的值。</returns>
		private object setImage(object value)
		{
			object oldValue=_Image;
			// Reference comparison again; the value held before the call is returned whether or
			// not it changed.
			if(_Image!=value)
			{
				PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
					"Image",
					_Image,
					value);

				_Image=value;

				OnPropertyReplaced(pro);
			}
			return oldValue;
		}//private object setImage(object value)
		#endregion

		/// <summary>
		/// 获取或设置文本。
		/// </summary>
		public string Text
		{
			get
			{
				return _Text;
			}
			set
			{
				// Value comparison of strings: replacing "A" with a separately built "A" does
				// nothing.
				if(_Text!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_Text,
						-1,
						Resources.PictureDataLayer_SetText);

					undout.SetValue=new Fennerel.Undo.SetValue(set_Text);


					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("Text",
						_Text,value);

					_Text=value;


					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public string Text

		#region private object set_Text(object o)
		/// <summary>
		/// 设置“文本”属性。
		/// </summary>
		/// <param name="o">新值。</param>
		/// <returns>旧值。</returns>
		private object set_Text(object o)
		{
			// A non-string argument leaves the text unchanged and returns null.
			string t=o as string;
			// Null passes the first test and clears the text; a string equal to the current one
			// fails the second test, so an unchanged value returns null here rather than the old
			// text.
			if((o == null || t!=null) && _Text!=t)
			{
				string oldValue=_Text;

				PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
					"Text",
					_Text,
					t);

				_Text=t;

				OnPropertyReplaced(pro);

				// Only a real change returns the previous text, which may itself be null.
				return oldValue;
			}
			return null;
		}//private object set_Text(object o)
		#endregion

		#endregion

		#region Constructs
		/// <summary>
		/// 初始化类<see cref="PictureDataLayer"/>的新实例。
		/// </summary>
		public PictureDataLayer()
		{
			// The display name comes from the assembly's resource strings.
			Name=Resources.PictureDataLayer;

			// A fixed identifier, the same for every instance, set after Name.
			ID="Picture";
		}//public PictureDataLayer()
		#endregion

		#region new Properties

		/// <summary>
		/// 获取或设置锚点。
		/// </summary>
		public Point AnchorPoint
		{
			get
			{
				return _AnchorPoint;
			}
			set
			{
				// Compared through Point's != operator; an equal point leaves the undo history
				// untouched.
				if(_AnchorPoint!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_AnchorPoint,
						-1,
						Resources.PictureDataLayer_SetAnchor);

					undout.SetValue=new Fennerel.Undo.SetValue(set_AnchorPoint);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("AnchorPoint",
						_AnchorPoint,value);

					_AnchorPoint=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public Point AnchorPoint

		#region private object set_AnchorPoint(object o)
		/// <summary>
		/// 设置“锚点”属性。
		/// </summary>
		/// <param name="o">新值。</param>
		/// <returns>原来的值。</returns>
		private object set_AnchorPoint(object o)
		{
			if(o is Point)
			{
				Point p=(Point)o;
				// With an equal point nothing happens and the method falls through to return null.
				if(_AnchorPoint!=p)
				{
					Point oldValue=_AnchorPoint;
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"AnchorPoint",
						_AnchorPoint,
						p);

					_AnchorPoint=p;

					OnPropertyReplaced(pro);

					return oldValue;
				}
			}
			// Unlike set_OriginSize, an unchanged point also returns null, so null here means
			// either a wrong type or no change.
			return null;
		}//private object set_AnchorPoint(object o)
		#endregion

		/// <summary>
		/// 获取或设置边0。
		/// </summary>
		public Vector Side0
		{
			get
			{
				return _Side0;
			}
			set
			{
				// An equal vector creates no undo record and raises no event.
				if(_Side0!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_Side0,
						-1,
						Resources.PictureDataLayer_SetSide0);

					undout.SetValue=new Fennerel.Undo.SetValue(set_Side0);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("Side0",
						_Side0,value);

					_Side0=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public Vector Side0

		#region private object set_Side0(object o)
		/// <summary>
		/// 设置“边0”属性。
		/// </summary>
		/// <param name="o">新值。</param>
		/// <returns>原来的值。</returns>
		private object set_Side0(object o)
		{
			if(o is Vector)
			{
				Vector v=(Vector)o;
				// An equal vector skips the swap and falls through to return null, as
				// set_AnchorPoint does.
				if(_Side0!=v)
				{
					Vector oldValue=_Side0;
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"Side0",
						_Side0,
						v);

					_Side0=v;

					OnPropertyReplaced(pro);

					// The vector before the swap, boxed; only a real change reaches this return.
					return oldValue;
				}
			}
			return null;
		}//private object set_Side0(object o)
		#endregion

		/// <summary>
		/// 获取或设置边1。
		/// </summary>
		public Vector Side1
		{
			get
			{
				return _Side1;
			}
			set
			{
				if(_Side1!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_Side1,
						-1,
						Resources.PictureDataLayer_SetSide1);

					undout.SetValue=new Fennerel.Undo.SetValue(set_Side1);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("Side1",
						_Side1,value);

					_Side1=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public Vector Side1

		#region private object set_Side1(object o)
		/// <summary>
		/// 设置“边1”属性。
		/// </summary>
		/// <param name="o">新值。</param>
		/// <returns>原来的值。</returns>
		private object set_Side1(object o)
		{
			if(o is Vector)
			{
				Vector v=(Vector)o;
				// Same rule as set_Side0: only a different boxed Vector changes the field and
				// returns the old one.
				if(_Side1!=v)
				{
					Vector oldValue=_Side1;
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"Side1",
						_Side1,
						v);

					_Side1=v;

					OnPropertyReplaced(pro);

					return oldValue;
				}
			}
			return null;
		}//private object set_Side1(object o)
		#endregion

		/// <summary>
		/// 获取或设置数据源名称。
		/// </summary>
		public string DataSourceName
		{
			get
			{
				return _DataSourceName;
			}
			set
			{
				if(_DataSourceName!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_DataSourceName,
						-1,
						Resources.ElementDataLayer_SetDataSourceName);

					undout.SetValue=new Fennerel.Undo.SetValue(set_DataSourceName);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("DataSourceName",
						_DataSourceName,value);

					_DataSourceName=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public string DataSourceName

		#region private object set_DataSourceName(object o)
		/// <summary>
		/// 设置“数据源名称”属性。
		/// </summary>
		/// <param name="o">新值。</param>
		/// <returns>原来的值。</returns>
		private object set_DataSourceName(object o)
		{
			// The as-cast turns any non-string into null, so passing a boxed 5 clears the name and
			// raises the event if a name was set; set_SQLCode instead ignores non-strings.
			string str=o as string;
			if(_DataSourceName!=str)
			{
				string oldValue=_DataSourceName;
				PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
					"DataSourceName",
					_DataSourceName,
					str);

				_DataSourceName=str;

				OnPropertyReplaced(pro);

				return oldValue;
			}
			// Reached when the name already matches, including null over null.
			return null;
		}//private object set_DataSourceName(object o)
		#endregion

		/// <summary>
		/// 获取或设置绑定的字段。
		/// </summary>
		public string BindingName
		{
			get
			{
				return _BindingName;
			}
			set
			{
				if(_BindingName!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_BindingName,
						-1,
						Resources.ElementDataLayer_SetBindingName);

					undout.SetValue=new Fennerel.Undo.SetValue(set_BindingName);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("BindingName",
						_BindingName,value);

					_BindingName=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public string BindingName

		#region private object set_BindingName(object o)
		/// <summary>
		/// 设置“绑定名称”属性。
		/// </summary>
		/// <param name="o">新值。</param>
		/// <returns>原来的值。</returns>
		private object set_BindingName(object o)
		{
			// Same conversion as set_DataSourceName: any non-string argument clears the binding
			// field if it held a value.
			string str=o as string;
			if(_BindingName!=str)
			{
				string oldValue=_BindingName;
				PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
					"BindingName",
					_BindingName,
					str);

				_BindingName=str;

				OnPropertyReplaced(pro);

				// Only a real change returns the previous binding name.
				return oldValue;
			}
			return null;
		}//private object set_BindingName(object o)
		#endregion

		/// <summary>
		/// 获取或设置是否可以填补数据。
		/// </summary>
		public bool FillDataValid
		{
			get
			{
				return _FillDataValid;
			}
			set
			{
				if(_FillDataValid!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_FillDataValid,
						-1,
						Resources.ElementDataLayer_FillDataValid);

					undout.SetValue=new Fennerel.Undo.SetValue(set_FillDataValid);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("FillDataValid",
						_FillDataValid,value);

					_FillDataValid=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public bool FillDataValid

		#region private object set_FillDataValid(object o)
		/// <summary>
		/// 设置“数据填补有效标志”属性。
		/// </summary>
		/// <param name="o">新值。</param>
		/// <returns>原来的值。</returns>
		private object set_FillDataValid(object o)
		{
			// Any value other than a boxed bool returns null and leaves the flag as it was.
			if(o is bool)
			{
				object oldValue=_FillDataValid;
				if(_FillDataValid!=(bool)o)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"FillDataValid",
						_FillDataValid,
						o);

					_FillDataValid=(bool)o;

					OnPropertyReplaced(pro);
				}
				// A boxed copy of the flag as it was on entry, returned whether or not it changed.
				return oldValue;
			}
			return null;
		}//private object set_FillDataValid(object o)
		#endregion
		/// <summary>
		/// 获取或设置数据格式。
		/// </summary>
		public string DataFormat
		{
			get
			{
				return _DataFormat;
			}
			set
			{
				if(_DataFormat!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_DataFormat,
						-1,
						Resources.DataElementDataLayer_DataFormat);

					undout.SetValue=new Fennerel.Undo.SetValue(set_DataFormat);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("DataFormat",
						_DataFormat,value);

					_DataFormat=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public string DataFormat

		#region private object set_DataFormat(object o)
		/// <summary>
		/// 设置“数据格式”属性。
		/// </summary>
		/// <param name="o">值。</param>
		/// <returns>原来的值。</returns>
		private object set_DataFormat(object o)
		{
			// Null is let through explicitly because a null reference fails the string type test;
			// without this, the format could not be cleared through this method.
			if(o == null || o is string)
			{
				object oldValue=_DataFormat;
				if(_DataFormat!=(string)o)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"DataFormat",
						_DataFormat,
						o);

					_DataFormat=(string)o;

					OnPropertyReplaced(pro);
				}
				// Returned for every null or string argument, changed or not.
				return oldValue;
			}
			return null;
		}//private object set_DataFormat(object o)
		#endregion

		/// <summary>
		/// 获取或设置数据源类型。
		/// </summary>
		public string DataSourceType
		{
			get
			{
				return _DataSourceType;
			}
			set
			{
				if(_DataSourceType!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_DataSourceType,
						-1,
						Resources.DataElementDataLayer_DataSourceType);

					undout.SetValue=new Fennerel.Undo.SetValue(set_DataSourceType);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("DataSourceType",
						_DataSourceType,value);

					_DataSourceType=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public string DataSourceType

		#region private object set_DataSourceType(object o)
		/// <summary>
		/// 设置“数据源类型”属性。
		/// </summary>
		/// <param name="o">值。</param>
		/// <returns>原来的值。</returns>
		private object set_DataSourceType(object o)
		{
			// A non-string argument is ignored and returns null.
			if(o == null || o is string)
			{
				object oldValue=_DataSourceType;
				// The cast also covers the null that the test above admits, so null over a set
				// type clears it.
				if(_DataSourceType!=(string)o)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"DataSourceType",
						_DataSourceType,
						o);

					_DataSourceType=(string)o;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_DataSourceType(object o)
		#endregion

		/// <summary>
		/// 获取或设置数据连接字符串。
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return _ConnectionString;
			}
			set
			{
				if(_ConnectionString!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_ConnectionString,
						-1,
						Resources.DataElementDataLayer_ConnectionString);

					undout.SetValue=new Fennerel.Undo.SetValue(set_ConnectionString);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("ConnectionString",
						_ConnectionString,value);

					_ConnectionString=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public string ConnectionString

		#region private object set_ConnectionString(object o)
		/// <summary>
		/// 设置“数据连接字符串”属性。
		/// </summary>
		/// <param name="o">值。</param>
		/// <returns>原来的值。</returns>
		private object set_ConnectionString(object o)
		{
			// Same admission rule as set_DataFormat: null or a string changes the value, anything
			// else returns null.
			if(o == null || o is string)
			{
				object oldValue=_ConnectionString;
				if(_ConnectionString!=(string)o)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"ConnectionString",
						_ConnectionString,
						o);

					_ConnectionString=(string)o;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_ConnectionString(object o)
		#endregion

		/// <summary>
		/// 获取或设置表名。
		/// </summary>
		public string TableName
		{
			get
			{
				return _TableName;
			}
			set
			{
				if(_TableName!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_TableName,
						-1,
						Resources.DataSource_TableName);

					undout.SetValue=new Fennerel.Undo.SetValue(set_TableName);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("TableName",
						_TableName,value);

					_TableName=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public string TableName

		#region private object set_TableName(object o)
		/// <summary>
		/// 设置“表名（A）”属性。
		/// </summary>
		/// <param name="o">值。</param>
		/// <returns>原来的值。</returns>
		private object set_TableName(object o)
		{
			// A non-string leaves the table name unchanged and returns null.
			if(o == null || o is string)
			{
				object oldValue=_TableName;
				// Value comparison: setting "T" over "T" raises no event but still returns "T".
				if(_TableName!=(string)o)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"TableName",
						_TableName,
						o);

					_TableName=(string)o;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_TableName(object o)
		#endregion

		/// <summary>
		/// 获取或设置精度。
		/// </summary>
		public double Precision
		{
			get
			{
				// 0 when never set, and also when read from data that lacks this field.
				return _Precision;
			}
			set
			{
				// Doubles compare exactly: 0.1+0.2 over 0.3 counts as a change, and NaN != NaN is
				// true, so assigning NaN when the field already holds NaN creates another undo
				// record each time.
				if(_Precision!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_Precision,
						-1,
						Resources.Element_Precision);

					undout.SetValue=new Fennerel.Undo.SetValue(set_Precision);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("Precision",
						_Precision,value);

					_Precision=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public double Precision

		#region private object set_Precision(object o)
		/// <summary>
		/// 设置“精度”属性。
		/// </summary>
		/// <param name="o">值。</param>
		/// <returns>原来的值。</returns>
		private object set_Precision(object o)
		{
			// Only a boxed double passes: a boxed int 1 or a float 1f fails, returns null and
			// changes nothing.
			if(o is double)
			{
				object oldValue=_Precision;
				if(_Precision!=(double)o)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"Precision",
						_Precision,
						o);

					_Precision=(double)o;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_Precision(object o)
		#endregion

		/// <summary>
		/// 获取或设置角度精度。
		/// </summary>
		public double PrecisionOfAngle
		{
			get
			{
				return _PrecisionOfAngle;
			}
			set
			{
				// Exact comparison as with Precision, so values that differ only in the last bit
				// still create an undo record.
				if(_PrecisionOfAngle!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_PrecisionOfAngle,
						-1,
						Resources.Element_PrecisionOfAngle);

					undout.SetValue=new Fennerel.Undo.SetValue(set_PrecisionOfAngle);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("PrecisionOfAngle",
						_PrecisionOfAngle,value);

					_PrecisionOfAngle=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public double PrecisionOfAngle

		#region private object set_PrecisionOfAngle(object o)
		/// <summary>
		/// 设置“角度精度”属性。
		/// </summary>
		/// <param name="o">值。</param>
		/// <returns>原来的值。</returns>
		private object set_PrecisionOfAngle(object o)
		{
			if(o is double)
			{
				object oldValue=_PrecisionOfAngle;
				// Same exact test as the public setter, so a value equal to the field returns the
				// old boxed double with no event.
				if(_PrecisionOfAngle!=(double)o)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"PrecisionOfAngle",
						_PrecisionOfAngle,
						o);

					_PrecisionOfAngle=(double)o;

					OnPropertyReplaced(pro);
				}
				return oldValue;
			}
			return null;
		}//private object set_PrecisionOfAngle(object o)
		#endregion

		/// <summary>
		/// 图片数据源类型。
		/// </summary>
		public string PictureDataSourceType
		{
			// Null until assigned, and after reading data that predates this field.
			get
			{
				return _PictureDataSourceType;
			}
			set
			{
				if(_PictureDataSourceType!=value)
				{
					UnitUndo undout=new UnitUndo(UndoKind.Modify,UndoKind.Modify,
						_PictureDataSourceType,
						-1,
						Resources.DataSource_PictureDataSourceType);

					undout.SetValue=new Fennerel.Undo.SetValue(set_PictureDataSourceType);

					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("PictureDataSourceType",
						_PictureDataSourceType,value);

					_PictureDataSourceType=value;

					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(undout));
				}
			}
		}//public string PictureDataSourceType

		#region private object set_PictureDataSourceType(object o)
		/// <summary>
		/// 设置“图片数据源类型”属性。
		/// </summary>
		/// <param name="o">值。</param>
		/// <returns>原来的值。</returns>
		private object set_PictureDataSourceType(object o)
		{
			// A non-string argument is ignored and returns null; this field keeps its
			// value in that case.
			if(o == null || o is string)
			{
				object oldValue=_PictureDataSourceType;
				if(_PictureDataSourceType!=(string)o)
				{
					PropertyReplaceEventArgs pro=new PropertyReplaceEventArgs(
						"PictureDataSourceType",
						_PictureDataSourceType,
						o);

					_PictureDataSourceType=(string)o;

					OnPropertyReplaced(pro);
				}
				// The type held before the call, returned for every null or string argument
				// whether or not it changed.
				return oldValue;
			}
			return null;
		}//private object set_PictureDataSourceType(object o)
		#endregion

		#endregion
	}//public sealed class PictureDataLayer : DataLayer
}//namespace Fennerel.DataLayers.Lable
