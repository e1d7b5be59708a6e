/*
 * Holds the editable settings of one label element: its text and rule, code value, geometry
 * (anchor point, two side vectors, sizes), colours, flags, symbol settings, data-binding details
 * and numeric precisions. Every public setter follows one pattern: it ignores an unchanged value,
 * creates a UnitUndo carrying the old value and a SetValue callback, builds
 * PropertyReplaceEventArgs from old and new, stores the new value, raises OnPropertyReplaced, and
 * finally passes the undo record to OnBringUnitUndo. The callbacks drive undo and redo. A callback
 * writes a boxed value straight into the field, raises the same notification without creating
 * another undo record, and usually returns the value it displaced so the step can be reversed.
 * Fields are serialized as they are, and those marked OptionalField may be missing from older
 * streams.
 */
using System;
using Fennerel.DataLayers;
using Fennerel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Reflection;

namespace Fennerel.DataLayers.Lable
{
	/// <summary>
	/// 바코드(BarCode) 개체(Element)입니다.
	/// </summary>
	[ObfuscationAttribute(Exclude = true)]
	[Serializable]
	public sealed class DataMatrixDataLayer : DataLayer
	{
		/// <summary>
		/// VersionAdded = 5 lets streams written before this field existed still deserialize. Field
		/// initializers do not run during deserialization, so such an object gets the type default,
		/// which is 0 by 0, the same value the initializer gives.
		/// </summary>
		[OptionalField(VersionAdded = 5)]
		private Size _FixedSize = new Size();
		/// <summary>
		/// Objects from older streams get false here, the same as a newly constructed one.
		/// </summary>
		[OptionalField(VersionAdded = 5)]
		private bool _IsFixedSize = false;

		/// <summary>
		/// Objects from streams older than version 4 get null, the same as the initializer, so
		/// readers of SQLCode must accept null.
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		private string _SQLCode = null;

		private string _RuleString;		// 규격
		private string _BaseString;		// 문자열

		/// <summary>
		/// Streams older than version 2 yield false, so such objects load unlocked.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private bool _IsLocked;			// 잠김
		private bool _IsSelected;		// 선택
		private bool _IsBackground;		// 배경
		private Size _OriginSize;			//원래 크기.
		private Color _BackgroundColor;	// 배경색
		private Color _ForegroundColor;	// 전경색
		private string _Code;			//코드값.

		/// <summary>
		/// 기준점의 위치.
		/// </summary>
		private Point _AnchorPoint;
		/// <summary>
		/// 0번째 변의 벡터.
		/// </summary>
		private Vector _Side0;
		/// <summary>
		/// 1번째 변의 벡터.
		/// </summary>
		private Vector _Side1;
		/// <summary>
		/// Holds a float, and its undo callback accepts only a boxed float (see set_ModuleSize).
		/// </summary>
		private float _ModuleSize;
		private string  _DataSourceName;	// 외부 정보의 이름. Database ID (인쇄시에 사용)
		private string _BindingName;		// 사용된 필드의 이름.(인쇄시에 사용)
		/// <summary>
		/// 데이터의 확인 여부.
		/// </summary>
		private bool _FillDataValid;

		/// <summary>
		/// These three ints are stored as given: the setters apply no range or validity check, so
		/// any int value is accepted and recorded.
		/// </summary>
		private int _CharacterEncoding;	// 문자 생성 코드.
		private int _SymbolType;		// 기호의 종류.
		private int _SymbolSize;		// 기호의 크기.
		/// <summary>
		/// Each version-2 optional field gets its type default when loaded from an older stream:
		/// null for the three strings, 0.0 for the two doubles.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private string _DataSourceType = null;	// 데이터 소스 종류.
		[OptionalField(VersionAdded = 2)]
		private string _ConnectionString = null;
		[OptionalField(VersionAdded = 2)]
		private string _TableName = null;
		[OptionalField(VersionAdded = 2)]
		private double _Precision;
		[OptionalField(VersionAdded = 2)]
		private double _PrecisionOfAngle;


		public Size FixedSize
		{
			get { return _FixedSize; }
			set
			{
				// Size compares Width and Height, so assigning an equal size returns here without
				// an event and without an undo record.
				if(_FixedSize != value)
				{
					// The undo record is seeded with the old size, so the first undo restores it.
					// The two NonRecord kinds and the -1 argument are the same in every setter of
					// this class, and the label text comes from the resources.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _FixedSize, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_FixedSize);
					// Undo/redo callback. For example, after the size changes from 0×0 to 100×50,
					// undo passes 0×0. The field becomes 0×0 again and 100×50 is returned, so
					// calling the callback with that value redoes the change. A non-Size argument
					// changes nothing and returns null.
					undo.SetValue= new Fennerel.Undo.SetValue(delegate(object o)
					{
						if(o is Size)
						{
							Size res = this._FixedSize;
							// An equal size raises no event, but res is still returned, so the
							// caller always gets the current value back for a valid Size.
							if(this._FixedSize != (Size)o)
							{
								Fennerel.PropertyReplaceEventArgs rep = new PropertyReplaceEventArgs("FixedSize", _FixedSize, o);
								this._FixedSize = (Size)o;
								this.OnPropertyReplaced(rep);
							}
							return res;
						}
						return null;
					});
					// The args are built before the assignment so that they capture the old size.
					// The notification fires only after the field holds the new size, so a
					// listener that reads FixedSize sees the new value.
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FixedSize", _FixedSize, value);
					_FixedSize = value;
					this.OnPropertyReplaced(args);
					// The undo record is handed on last, after the change has already been applied
					// and announced. This step alone does not apply anything.
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}

		}


		public bool IsFixedSize
		{
			get { return _IsFixedSize; }
			set
			{
				if(_IsFixedSize != value)
				{
					// Same sequence as FixedSize, with a bool.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _IsFixedSize, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_IsFixedSize);
					// Only a boxed bool is accepted. A string such as "true" or a boxed int 1
					// makes the callback return null and leave the flag untouched.
					undo.SetValue= new Fennerel.Undo.SetValue(delegate(object o)
					{
						if(o is bool)
						{
							bool res = this._IsFixedSize;
							if(this._IsFixedSize != (bool)o)
							{
								Fennerel.PropertyReplaceEventArgs rep = new PropertyReplaceEventArgs("IsFixedSize", _IsFixedSize, o);
								this._IsFixedSize = (bool)o;
								this.OnPropertyReplaced(rep);
							}
							return res;
						}
						return null;
					});
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsFixedSize", _IsFixedSize, value);
					_IsFixedSize = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		#region SQL Code
		/// <summary>
		/// SQL 스크립트를 구하거나 설정한다.
		/// </summary>
		public string SQLCode
		{
			get { return _SQLCode; }
			set
			{
				// String inequality compares content, so two separate strings with the same text
				// count as equal. Null and an empty string count as different, so switching
				// between them raises an event and records an undo step.
				if(_SQLCode != value)
				{
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _SQLCode, -1, Fennerel.DataLayers.Lable.Properties.Resources.Element_SQLCode);
					// This setter uses the named method set_SQLCode as its callback, where the
					// Size and bool setters use an inline delegate.
					undo.SetValue= new Fennerel.Undo.SetValue(set_SQLCode);
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
					_SQLCode = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// Undo callback for SQLCode. It accepts only a string, so a non-string value is ignored and null
		/// is returned. Otherwise it returns the previous text, even when the text did not change.
		/// </summary>
		private object set_SQLCode(object o)
		{
			// The o == null clause is needed because `o is string` is false for null. Without it,
			// an undo back to "no script" would be rejected.
			if(o == null || o is string)
			{
				string str = this._SQLCode;
				if(this._SQLCode != (string)o)
				{
					Fennerel.PropertyReplaceEventArgs args = new Fennerel.PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
					this._SQLCode = (string)o;
					this.OnPropertyReplaced(args);
				}
				// The previous text is returned even when nothing changed, so a redo step always
				// has a value to reapply.
				return str;
			}
			return null;
		}
		#endregion


		#region Initializer
		/// <summary>
		/// 역직렬화할 때 이전 버전에서 생성된 변수 및 필드들에 대한 초기화를 시행한다.
		/// </summary>
		/// <param name="context">문맥</param>
		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
		}

		#endregion



		/// <summary>
		/// 코드의 규칙을 구하거나 설정한다.
		/// </summary>
		public string RuleString
		{
			get { return _RuleString; }
			set
			{
				if(_RuleString != value)
				{
					// The undo record starts with the previous rule text, which may be null.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _RuleString, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_SetRuleString);
					undo.SetValue = new Fennerel.Undo.SetValue(set_RuleString);
					// The args capture the old text before the assignment, and listeners are told
					// only after _RuleString holds the new one.
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("RuleString", _RuleString, value);
					_RuleString = value;


					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// Undo callback. It returns null, changing nothing, when the value is not a
		/// string, or equals the current text. Otherwise it stores the text and returns the
		/// previous one for redo.
		/// </summary>
		private object set_RuleString(object o)
		{
			string str = o as string;
			// Worked cases with the current text "A": argument "A" returns null; a boxed int 5
			// gives str null, fails the o == null test and returns null; argument null passes,
			// stores null, raises the event and returns "A".
			if((o == null || str != null)&&(this._RuleString != str))
			{
				string res = this._RuleString;
				PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("RuleString", this._RuleString, str);
				// The field stores str rather than o, and the two are equal here because the guard
				// admitted only null or a string.
				this._RuleString = str;


				this.OnPropertyReplaced(args);
				return res;
			}
			return null;
		}




		/// <summary>
		/// 문자열를 구하거나 설정한다.
		/// </summary>
		public string BaseString
		{
			get { return _BaseString; }
			set
			{
				if(_BaseString != value)
				{
					// The undo record captures the old text before the field is overwritten below.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _BaseString, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_SetBaseString);
					undo.SetValue = new Fennerel.Undo.SetValue(set_BaseString);
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BaseString", _BaseString, value);
					_BaseString = value;


					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}


		/// <summary>
		/// Same contract as set_RuleString. An identical value is ignored and returns null.
		/// </summary>
		private object set_BaseString(object o)
		{
			string str = o as string;
			// Worked case with the current text null: argument "X" stores "X" and returns null.
			// That return value is indistinguishable from the no-change result, so callers cannot
			// tell from the return value alone whether anything happened.
			if((o == null || str != null)&&(this._BaseString != str))
			{
				string res = this._BaseString;
				PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BaseString", this._BaseString, str);
				this._BaseString = str;


				this.OnPropertyReplaced(args);
				return res;
			}
			return null;
		}





		/// <summary>
		/// 개체의 크기와 방향을 고정할 것인지를 구하거나 설정한다.
		/// </summary>
		public bool IsLocked
		{
			get { return _IsLocked; }
			set
			{
				if(_IsLocked != value)
				{
					// Same sequence as IsFixedSize. The undo label comes from the IsLocked
					// resource string.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _IsLocked, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_IsLocked);
					undo.SetValue= new Fennerel.Undo.SetValue(delegate(object o)
					{
						// A non-bool argument returns null, and an unchanged bool still returns
						// the current value.
						if(o is bool)
						{
							bool res = this._IsLocked;
							if(this._IsLocked != (bool)o)
							{
								Fennerel.PropertyReplaceEventArgs rep = new PropertyReplaceEventArgs("IsLocked", _IsLocked, o);
								this._IsLocked = (bool)o;
								this.OnPropertyReplaced(rep);
							}
							return res;
						}
						return null;
					});
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
					_IsLocked = value;

					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// 개체의 선택 여부를 구하거나 설정한다.
		/// </summary>
		public bool IsSelected
		{
			get { return _IsSelected; }
			set
			{
				if(_IsSelected != value)
				{
					// The selection change is recorded with the same undo machinery as the content
					// properties.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _IsSelected, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_IsSelected);
					undo.SetValue= new Fennerel.Undo.SetValue(delegate(object o)
					{
						if(o is bool)
						{
							bool res = this._IsSelected;
							if(this._IsSelected != (bool)o)
							{
								Fennerel.PropertyReplaceEventArgs rep = new PropertyReplaceEventArgs("IsSelected", _IsSelected, o);
								this._IsSelected = (bool)o;
								this.OnPropertyReplaced(rep);
							}
							return res;
						}
						return null;
					});
					// IsSelected is the only property in this class that sets Accessary on its
					// undo record. Every other setter leaves that member as UnitUndo initialises
					// it.
					undo.Accessary = true;
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
					_IsSelected = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}



		/// <summary>
		/// 배경에 그려지는 개체인지를 구하거나 설정한다.
		/// </summary>
		public bool IsBackground
		{
			get { return _IsBackground; }
			set
			{
				if(_IsBackground != value)
				{
					// Same bool pattern, with the undo label taken from the IsBackground resource
					// string.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _IsBackground, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_IsBackground);
					undo.SetValue = new Fennerel.Undo.SetValue(delegate(object o)
					{
						if(o is bool)
						{
							bool res = this._IsBackground;
							if(this._IsBackground != (bool)o)
							{
								Fennerel.PropertyReplaceEventArgs rep = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);
								this._IsBackground = (bool)o;
								this.OnPropertyReplaced(rep);
							}
							return res;
						}
						return null;
					});
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
					_IsBackground = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// 크기를 얻거나 설정한다.
		/// </summary>
		public Size OriginSize
		{
			get { return _OriginSize; }
			set
			{
				// As with FixedSize, an equal width and height makes the assignment a no-op.
				if(_OriginSize != value)
				{
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _OriginSize, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_OriginSize);
					undo.SetValue = new Fennerel.Undo.SetValue(delegate(object o)
					{
						// Only a boxed Size is accepted. A Point with the same numbers is a
						// different type and is rejected with null.
						if(o is Size)
						{
							Size res = this._OriginSize;
							if(this._OriginSize != (Size)o)
							{
								Fennerel.PropertyReplaceEventArgs rep = new PropertyReplaceEventArgs("OriginSize", _OriginSize, o);
								this._OriginSize = (Size)o;
								this.OnPropertyReplaced(rep);
							}
							return res;
						}
						return null;
					});
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
					_OriginSize = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// 배경색을 얻거나 설정한다.
		/// </summary>
		public Color BackgroundColor
		{
			get { return _BackgroundColor; }
			set
			{
				// Color equality compares the colour value and also whether the colour is named.
				// Color.Red and Color.FromArgb(255, 255, 0, 0) therefore count as different, and
				// replacing one with the other records an undo step.
				if(_BackgroundColor != value)
				{
					// BackgroundColor and ForegroundColor pass the same resource string, so both
					// show the same undo label.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _BackgroundColor, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_SetFillColor);
					undo.SetValue = new Fennerel.Undo.SetValue(delegate(object o)
					{
						if(o is Color)
						{
							Color res = this._BackgroundColor;
							if(this._BackgroundColor != (Color)o)
							{
								Fennerel.PropertyReplaceEventArgs rep = new PropertyReplaceEventArgs("BackgroundColor", _BackgroundColor, o);
								this._BackgroundColor = (Color)o;
								this.OnPropertyReplaced(rep);
							}
							return res;
						}
						return null;
					});
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BackgroundColor", _BackgroundColor, value);
					_BackgroundColor = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}



		/// <summary>
		/// 전경색을 얻거나 설정한다.
		/// </summary>
		public Color ForegroundColor
		{
			get { return _ForegroundColor; }
			set
			{
				if(_ForegroundColor != value)
				{
					// The undo record keeps the old foreground colour, including its named or
					// unnamed state.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _ForegroundColor, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_SetFillColor);
					// Only a boxed Color is accepted. An int ARGB value is rejected and null is
					// returned.
					undo.SetValue = new Fennerel.Undo.SetValue(delegate(object o)
					{
						if(o is Color)
						{
							Color res = this._ForegroundColor;
							if(this._ForegroundColor != (Color)o)
							{
								Fennerel.PropertyReplaceEventArgs rep = new PropertyReplaceEventArgs("ForegroundColor", _ForegroundColor, o);
								this._ForegroundColor = (Color)o;
								this.OnPropertyReplaced(rep);
							}
							return res;
						}
						return null;
					});
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ForegroundColor", _ForegroundColor, value);
					_ForegroundColor = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}


		/// <summary>
		/// 코드값을 얻거나 설정한다.
		/// </summary>
		public string Code
		{
			get { return _Code; }
			set
			{
				if(_Code != value)
				{
					// The undo record holds the previous code value. The callback is set_Code,
					// which skips identical values.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _Code, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_SetCode);
					undo.SetValue = new Fennerel.Undo.SetValue(set_Code);
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Code", _Code, value);
					_Code = value;


					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}


		/// <summary>
		/// An identical code is ignored and null is returned. Otherwise the previous code is
		/// returned so the change can be reapplied.
		/// </summary>
		private object set_Code(object o)
		{
			string str = o as string;
			// Same rule as set_RuleString. With the current code "123", argument "123" returns
			// null, while argument null clears the code and returns "123".
			if((o == null || str != null)&&(this._Code != str))
			{
				string res = this._Code;
				PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Code", this._Code, str);
				this._Code = str;


				this.OnPropertyReplaced(args);
				return res;
			}
			return null;
		}


		/// <summary>
		/// 기준점의 위치를 얻거나 지정한다.
		/// </summary>
		public Point AnchorPoint
		{
			get { return _AnchorPoint; }
			set
			{
				if(_AnchorPoint != value)
				{
					// The undo record holds the old anchor point, and set_AnchorPoint later
					// restores it.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _AnchorPoint, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_SetAnchor);
					undo.SetValue = new Fennerel.Undo.SetValue(set_AnchorPoint);
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, value);
					_AnchorPoint = value;


					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}


		/// <summary>
		/// Undo/redo callback for the anchor point. It returns null both for a non-Point argument
		/// and for a point equal to the current one. Example: with the anchor at (10,20), passing
		/// (10,20) returns null, while passing (0,0) moves it and returns (10,20).
		/// </summary>
		private object set_AnchorPoint(object o)
		{
			if(o is Point)
			{
				Point p = (Point)o;
				if((this._AnchorPoint != p))
				{
					// The old point is saved before the field is overwritten so it can be returned
					// for the reverse step.
					Point o_p = this._AnchorPoint;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, p);
					this._AnchorPoint = p;


					this.OnPropertyReplaced(args);
					return o_p;
				}
			}
			return null;
		}


		/// <summary>
		/// 0번째 변의 벡터를 얻거나 지정한다.
		/// </summary>
		public Vector Side0
		{
			get { return _Side0; }
			set
			{
				if(_Side0 != value)
				{
					// The undo record stores the old first side vector before it is replaced.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _Side0, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_SetSide0);
					undo.SetValue= new Fennerel.Undo.SetValue(set_Side0);
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Side0", _Side0, value);
					_Side0 = value;


					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}


		/// <summary>
		/// Mirrors set_AnchorPoint for the first side vector. Only a boxed Vector is accepted, and
		/// an unchanged vector returns null.
		/// </summary>
		private object set_Side0(object o)
		{
			if(o is Vector)
			{
				Vector v = (Vector)o;
				if((this._Side0 != v))
				{
					// The displaced vector is kept so it can be returned for the reverse step.
					Vector vec = this._Side0;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Side0", _Side0, v);
					this._Side0 = v;


					this.OnPropertyReplaced(args);
					return vec;
				}
			}
			return null;
		}

		/// <summary>
		/// 1번째 변의 벡터를 얻거나 지정한다.
		/// </summary>
		public Vector Side1
		{
			get { return _Side1; }
			set
			{
				if(_Side1 != value)
				{
					// Same sequence as Side0, applied to the second side vector.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _Side1, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_SetSide1);
					undo.SetValue = new Fennerel.Undo.SetValue(set_Side1);
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Side1", _Side1, value);
					_Side1 = value;


					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// Mirrors set_Side0 for the second side vector. A non-Vector argument or an equal vector
		/// returns null.
		/// </summary>
		private object set_Side1(object o)
		{
			if(o is Vector)
			{
				Vector v = (Vector)o;
				if((this._Side1 != v))
				{
					Vector vec = this._Side1;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Side1", _Side1, v);
					this._Side1 = v;


					this.OnPropertyReplaced(args);
					return vec;
				}
			}
			return null;
		}

		/// <summary>
		/// 모듈의 크기를 구하거나 설정한다.
		/// </summary>
		public float ModuleSize
		{
			get { return _ModuleSize; }
			set
			{
				// The float comparison is exact, so 2.0f and 2.0000002f count as different, and
				// each such change records an undo step.
				if(_ModuleSize != value)
				{
					// _ModuleSize is boxed here as a float. That matters because the callback
					// checks the exact boxed type.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _ModuleSize, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_SetModuleSize);
					undo.SetValue = new Fennerel.Undo.SetValue(set_ModuleSize);
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ModuleSize", _ModuleSize, value);
					_ModuleSize = value;


					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// Only a boxed float matches. A boxed double such as 2.0 fails `o is float` and returns
		/// null without a change, so the undo record must carry the float captured by the setter.
		/// </summary>
		private object set_ModuleSize(object o)
		{
			if(o is float)
			{
				float m = (float)o;
				if((this._ModuleSize != m))
				{
					float mo_z = this._ModuleSize;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ModuleSize", _ModuleSize, m);
					this._ModuleSize = m;


					this.OnPropertyReplaced(args);
					return mo_z;
				}
			}
			return null;
		}

		/// <summary>
		/// 초기화한다.
		/// </summary>
		public DataMatrixDataLayer()
		{
			// Only Name and ID are set. Every other field keeps its default: null strings, 0 by 0
			// sizes, Color.Empty colours, a zero module size and false flags.
			base.Name = Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer;
			// The ID is the fixed text "DataMatrix", whatever the localized Name turns out to be.
			base.ID = "DataMatrix";
		}




		/// <summary>
		/// 데이터 소스 이름.
		/// </summary>
		public string DataSourceName
		{
			get { return _DataSourceName; }
			set
			{
				if(_DataSourceName != value)
				{
					// The undo label for the data source name comes from a shared element resource
					// rather than one specific to this class.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _DataSourceName, -1, Fennerel.DataLayers.Lable.Properties.Resources.ElementDataLayer_SetDataSourceName);
					undo.SetValue= new Fennerel.Undo.SetValue(set_DataSourceName);
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
					_DataSourceName = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// This callback has no type check. The `as` cast turns any non-string into null, so an int
		/// argument clears the name and returns the previous one. An unchanged name returns null.
		/// </summary>
		private object set_DataSourceName(object o)
		{
			string str = o as string;
			// String comparison by content means a copy of the same name is treated as no change.
			if(this._DataSourceName != str)
			{
				string res = this._DataSourceName;
				PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, str);
				_DataSourceName = str;
				this.OnPropertyReplaced(args);
				return res;
			}
			return null;
		}





		/// <summary>
		/// 바인딩된 필드의 이름.
		/// </summary>
		public string BindingName
		{
			get { return _BindingName; }
			set
			{
				if(_BindingName != value)
				{
					// The undo record keeps the previous field name, which may be null.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _BindingName, -1, Fennerel.DataLayers.Lable.Properties.Resources.ElementDataLayer_SetBindingName);
					undo.SetValue= new Fennerel.Undo.SetValue(set_BindingName);
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
					_BindingName = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}


		/// <summary>
		/// Same behaviour as set_DataSourceName. Any non-string argument clears the binding name,
		/// and an unchanged name returns null.
		/// </summary>
		private object set_BindingName(object o)
		{
			string str = o as string;
			if(this._BindingName != str)
			{
				string res = this._BindingName;
				PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BindingName", _BindingName, str);
				_BindingName = str;
				this.OnPropertyReplaced(args);
				return res;
			}
			return null;
		}


		/// <summary>
		/// 데이터의 확인 여부.
		/// </summary>
		public bool FillDataValid
		{
			get { return _FillDataValid; }
			set
			{
				if(_FillDataValid != value)
				{
					// The undo record holds the old bool, and set_FillDataValid later restores it.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _FillDataValid, -1, Fennerel.DataLayers.Lable.Properties.Resources.ElementDataLayer_FillDataValid);
					undo.SetValue= new Fennerel.Undo.SetValue(set_FillDataValid);
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
					_FillDataValid = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// Only a boxed bool is accepted. Unlike set_Code, the previous value is returned even when
		/// nothing changed.
		/// </summary>
		private object set_FillDataValid(object o)
		{
			if(o is bool)
			{
				bool b = this._FillDataValid;
				if(this._FillDataValid != (bool)o)
				{
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);
					this._FillDataValid = (bool)o;
					this.OnPropertyReplaced(args);
				}
				return b;
			}
			return null;
		}

		/// <summary>
		/// 문자열의 인코딩 방식.
		/// </summary>
		public int CharacterEncoding
		{
			get { return _CharacterEncoding; }
			set
			{
				if(_CharacterEncoding != value)
				{
					// The old encoding number is boxed as an int into the undo record, which
					// matches the check in set_CharacterEncoding.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _CharacterEncoding, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_CharacterEncoding);
					undo.SetValue= new Fennerel.Undo.SetValue(set_CharacterEncoding);
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("CharacterEncoding", _CharacterEncoding, value);
					_CharacterEncoding = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// Only a boxed int is accepted. A boxed long or short with the same number is rejected and
		/// null is returned.
		/// </summary>
		private object set_CharacterEncoding(object o)
		{
			if(o is int)
			{
				int c = this._CharacterEncoding;
				// An equal value skips the event but still returns c.
				if(this._CharacterEncoding != (int)o)
				{
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("CharacterEncoding", _CharacterEncoding, o);
					this._CharacterEncoding = (int)o;
					this.OnPropertyReplaced(args);
				}
				return c;
			}
			return null;
		}

		/// <summary>
		/// 코드의 종류.
		/// </summary>
		public int SymbolType
		{
			get { return _SymbolType; }
			set
			{
				if(_SymbolType != value)
				{
					// The setter stores any int unchecked, and the undo record keeps the previous
					// one.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _SymbolType, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_SymbolType);
					undo.SetValue= new Fennerel.Undo.SetValue(set_SymbolType);
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("SymbolType", _SymbolType, value);
					_SymbolType = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// Same contract as set_CharacterEncoding: a boxed int is applied and the old value
		/// returned, and anything else returns null.
		/// </summary>
		private object set_SymbolType(object o)
		{
			if(o is int)
			{
				int c = this._SymbolType;
				if(this._SymbolType != (int)o)
				{
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("SymbolType", _SymbolType, o);
					this._SymbolType = (int)o;
					this.OnPropertyReplaced(args);
				}
				return c;
			}
			return null;
		}

		/// <summary>
		/// 기호의 크기.
		/// </summary>
		public int SymbolSize
		{
			get { return _SymbolSize; }
			set
			{
				if(_SymbolSize != value)
				{
					// The undo record stores the previous symbol size as a boxed int.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _SymbolSize, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataMatrixDataLayer_SymbolSize);
					undo.SetValue= new Fennerel.Undo.SetValue(set_SymbolSize);
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Version", _SymbolSize, value);
					_SymbolSize = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// A boxed int is applied and the previous size returned, even when equal. Any other type
		/// returns null.
		/// </summary>
		private object set_SymbolSize(object o)
		{
			if(o is int)
			{
				int b = this._SymbolSize;
				if(this._SymbolSize != (int)o)
				{
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("SymbolSize", _SymbolSize, o);
					this._SymbolSize = (int)o;
					this.OnPropertyReplaced(args);
				}
				return b;
			}
			return null;
		}

		/// <summary>
		/// 데이터 소스 타입.
		/// </summary>
		public string DataSourceType
		{
			get { return _DataSourceType; }
			set
			{
				if(_DataSourceType != value)
				{
					// The undo record keeps the previous source type, which is null on objects
					// loaded from pre-version-2 streams.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _DataSourceType, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataElementDataLayer_DataSourceType);
					undo.SetValue = new Fennerel.Undo.SetValue(set_DataSourceType);
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
					_DataSourceType = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// Accepts only a string.
		/// </summary>
		private object set_DataSourceType(object o)
		{
			// Null is let through explicitly, so an undo can return the source type to null.
			if(o == null || o is string)
			{
				string b = this._DataSourceType;
				if(this._DataSourceType != (string)o)
				{
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
					this._DataSourceType = (string)o;
					this.OnPropertyReplaced(args);
				}
				return b;
			}
			return null;
		}
		/// <summary>
		/// 연결 문자열.
		/// </summary>
		public string ConnectionString
		{
			get { return _ConnectionString; }
			set
			{
				if(_ConnectionString != value)
				{
					// The old connection string is captured in the undo record and in the event
					// args, and both are kept in memory with this element.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _ConnectionString, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataElementDataLayer_ConnectionString);
					undo.SetValue = new Fennerel.Undo.SetValue(set_ConnectionString);
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
					_ConnectionString = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// Accepts only a string. The previous text is returned whether or not
		/// it changed.
		/// </summary>
		private object set_ConnectionString(object o)
		{
			// Null passes the check, so undoing back to an unset connection string works.
			if(o == null || o is string)
			{
				string b = this._ConnectionString;
				if(this._ConnectionString != (string)o)
				{
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
					this._ConnectionString = (string)o;
					this.OnPropertyReplaced(args);
				}
				return b;
			}
			return null;
		}
		/// <summary>
		/// 테이블명.
		/// </summary>
		public string TableName
		{
			get { return _TableName; }
			set
			{
				if(_TableName != value)
				{
					// The undo record stores the old table name, which may be null.
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _TableName, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataSource_TableName);
					undo.SetValue = new Fennerel.Undo.SetValue(set_TableName);
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("TableName", _TableName, value);
					_TableName = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		/// <summary>
		/// Accepts only a string. The previous name is returned whether or not
		/// it changed.
		/// </summary>
		private object set_TableName(object o)
		{
			// A non-string argument returns null without a change, and an unchanged name still
			// returns the current name.
			if(o == null || o is string)
			{
				string b = this._TableName;
				if(this._TableName != (string)o)
				{
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("TableName", _TableName, o);
					this._TableName = (string)o;
					this.OnPropertyReplaced(args);
				}
				return b;
			}
			return null;
		}
		/// <summary>
		/// 정밀도.
		/// </summary>
		public double Precision
		{
			get { return _Precision; }
			set
			{
				// The double comparison is exact. NaN is never equal to itself, so assigning NaN
				// when the value is already NaN still raises an event and records a new undo step
				// each time.
				if(_Precision != value)
				{
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _Precision, -1, Fennerel.DataLayers.Lable.Properties.Resources.Element_Precision);
					undo.SetValue = new Fennerel.Undo.SetValue(set_Precision);
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Precision", _Precision, value);
					_Precision = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		private object set_Precision(object o)
		{
			// Only a boxed double is accepted. A boxed int 1 or a float 1.0f is rejected and null
			// is returned.
			if(o is double)
			{
				double c = this._Precision;
				if(this._Precision != (double)o)
				{
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Precision", _Precision, o);
					this._Precision = (double)o;
					this.OnPropertyReplaced(args);
				}
				return c;
			}
			return null;
		}

		/// <summary>
		/// 회전각의 정밀도.
		/// </summary>
		public double PrecisionOfAngle
		{
			get { return _PrecisionOfAngle; }
			set
			{
				// Same exact-comparison rule as Precision, including the NaN case.
				if(_PrecisionOfAngle != value)
				{
					Fennerel.Undo.UnitUndo undo = new Fennerel.Undo.UnitUndo(Fennerel.Undo.UndoKind.NonRecord, Fennerel.Undo.UndoKind.NonRecord, _PrecisionOfAngle, -1, Fennerel.DataLayers.Lable.Properties.Resources.Element_PrecisionOfAngle);
					undo.SetValue = new Fennerel.Undo.SetValue(set_PrecisionOfAngle);
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
					_PrecisionOfAngle = value;
					this.OnPropertyReplaced(args);
					OnBringUnitUndo(new Fennerel.Undo.UnitUndoEventArgs(undo));
				}
			}
		}

		private object set_PrecisionOfAngle(object o)
		{
			// Mirrors set_Precision: a boxed double is applied and the old value returned, while
			// any other type leaves the field as it is and returns null.
			if(o is double)
			{
				double c = this._PrecisionOfAngle;
				if(this._PrecisionOfAngle != (double)o)
				{
					Fennerel.PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
					this._PrecisionOfAngle = (double)o;
					this.OnPropertyReplaced(args);
				}
				return c;
			}
			return null;
		}
	}
}
