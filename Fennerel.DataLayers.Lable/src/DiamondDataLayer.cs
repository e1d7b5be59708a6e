/*
 * Holds the editable state of a diamond layer: its geometry (anchor point, two side vectors,
 * origin size, line width and type, fillet radius), colors, font and text, several flags, and
 * data-binding and database settings. Every public setter follows the same sequence: ignore equal
 * values, build a UnitUndo that stores the old value and a private set_ callback, capture old and
 * new values in PropertyReplaceEventArgs, assign the field, raise OnPropertyReplaced, then pass
 * the unit to OnBringUnitUndo. The set_ callbacks receive a value as object, check its type,
 * reassign the field and raise OnPropertyReplaced, but none of them calls OnBringUnitUndo, so
 * applying a stored value produces no further undo unit.
 */
namespace Fennerel.DataLayers.Lable
{
	using System;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Security;
	using Fennerel.Undo;
	
	/// <summary>
	/// DiamondDataLayer 提供了对Diamond对象的支持。
	/// </summary>
	[Serializable()]
	[Obfuscation(Exclude=true)]  
	public sealed class DiamondDataLayer : DataLayer
	{
		/// <summary>
		/// Added in serialization version 4, the latest of the optional fields here. A stream that
		/// lacks it deserializes with the field left null instead of failing.
		/// </summary>
		[OptionalField(VersionAdded=4)]
		private string _SQLCode;
	
		/// <summary>
		/// SQL语句
		/// </summary>
		public string SQLCode
		{
			get
			{	
				return _SQLCode;
			}
			set
			{
				// String != compares contents, so assigning an equal string held in a different
				// instance records nothing. Null and "" still count as different.
				if(this._SQLCode != value)
				{
					// The unit is built before the field changes, so it captures the outgoing
					// value. The -1 and the two UndoKind.DesignProperty arguments are the same in
					// every setter in this class; only the stored value and the resource
					// description differ.
					UnitUndo tempUnitUndo=new UnitUndo(UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._SQLCode,
						-1,
						Properties.Resources.Element_SQLCode);
					// The callback is bound to this instance, so the unit can restore the value on
					// this layer without holding a separate reference to it.
					tempUnitUndo.SetValue=new SetValue(this.set_SQLCode);

					// The event args are created before the assignment, which is the only point
					// where both the old and new values are available.
					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("SQLCode",this._SQLCode,value);
					this._SQLCode=value;
					// The field is already assigned here, so any handler that reads SQLCode during
					// the event sees the new value.
					this.OnPropertyReplaced(e);
					// The unit is handed on only after the event, and only when the value actually
					// changed. Because of the equality check above, a no-op assignment never
					// produces an undo step.
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// This is the undo callback. It accepts only a string; anything else
		/// changes nothing and returns null. Otherwise it returns the value it replaced, even when
		/// the value was equal and nothing changed.
		/// </summary>
		private object set_SQLCode(object o)
		{
			// Null passes this check on purpose, because the field may legitimately hold null and
			// restoring null has to work. The (string) casts below are safe for null.
			if(o == null || o is string)
			{
				string tempValue=this._SQLCode;
				// Example: with _SQLCode = "a", passing "b" raises the event and returns "a";
				// passing "a" again raises nothing and still returns "a".
				if(this._SQLCode!=(string)o)
				{
					PropertyReplaceEventArgs e=new PropertyReplaceEventArgs("SQLCode",_SQLCode,o);
					this._SQLCode=(string)o;
					this.OnPropertyReplaced(e);
				}
				return tempValue;
			}
			return null;
		}

		/// <summary>
		/// Has no OptionalField attribute, so a serialized stream is expected to contain it.
		/// </summary>
		private Size _OriginSize;

		/// <summary>
		/// OriginSize属性
		/// </summary>
		public Size OriginSize
		{
			get{return this._OriginSize;}
			set
			{
				// Compared with Size's own != operator. An equal size returns before any unit or
				// event is created.
				if(this._OriginSize != value)
				{
					UnitUndo tempUnitUndo=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._OriginSize,
						-1,
						Properties.Resources.DiamondDataLayer_OriginSize);
					tempUnitUndo.SetValue=new SetValue(this.set_OriginSize);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize",this._OriginSize, value);
					this._OriginSize = value;
					OnPropertyReplaced(e);

					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Undo callback for OriginSize. A boxed Size is applied; null or any other type changes
		/// nothing and returns null. An equal Size still returns the current value, matching
		/// SQLCode's convention.
		/// </summary>
		private object set_OriginSize(object value)
		{
			if(value is Size)
			{
				// The old value is copied before the comparison, so it can be returned whether or
				// not the field changes.
				Size temp=_OriginSize;
				
				if(this._OriginSize != (Size) value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize",this._OriginSize, value);
					this._OriginSize = (Size) value;
					OnPropertyReplaced(e);
				}
				
				return temp;
			}
			return null;
		}

		
		/// <summary>
		/// Default value of Alignment until a setter runs, because the constructor does not assign
		/// it.
		/// </summary>
		private Alignment _TextAlignment;

		/// <summary>
		/// TextAlignment属性
		/// </summary>
		public Alignment TextAlignment
		{
			get{return this._TextAlignment;}
			set
			{
				if(this._TextAlignment != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._TextAlignment,
						-1,Properties.Resources.DiamondDataLayer_TextAlignment);
					tempUnitUndo.SetValue=new SetValue(this.set_TextAlignment);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment",this._TextAlignment, value);
					this._TextAlignment = value;
					OnPropertyReplaced(e);

					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Same contract as set_OriginSize, but the argument has to be a boxed Alignment. Null is
		/// rejected because the is check fails for it.
		/// </summary>
		private object set_TextAlignment(object value)
		{
			if(value is Alignment)
			{
				Alignment temp=_TextAlignment;
				
				if(this._TextAlignment != (Alignment) value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment",this._TextAlignment, value);
					this._TextAlignment = (Alignment) value;
					OnPropertyReplaced(e);
				}
				
				return temp;
			}
			return null;
		}

		/// <summary>
		/// Added in serialization version 2. Older streams deserialize with it left false.
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private bool _IsLocked;
		/// <summary>
		/// IsLocked属性
		/// </summary>
		public bool IsLocked
		{
			get{return this._IsLocked;}
			set
			{
				if(this._IsLocked != value)
				{
					UnitUndo tempUnitUndo=new UnitUndo(UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._IsLocked,
						-1,Properties.Resources.DiamondDataLayer_IsLocked);
					tempUnitUndo.SetValue=new SetValue(this.set_IsLocked);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked",this._IsLocked, value);
					this._IsLocked = value;
					OnPropertyReplaced(e);

					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));

				}
			}
		}

		/// <summary>
		/// Example: with _IsLocked false, passing true raises the event and returns false. Passing
		/// true again raises nothing and returns true. Passing a string returns null.
		/// </summary>
		private object set_IsLocked(object value)
		{
			if(value is bool)
			{
				bool tempValue=this._IsLocked;
				if(this._IsLocked != (bool) value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked",this._IsLocked, value);
					this._IsLocked = (bool) value;
					OnPropertyReplaced(e);
				}
				return tempValue;
			}
			return null;
		}
		
		/// <summary>
		/// Has no OptionalField attribute, unlike _SQLCode, and the constructor leaves it null.
		/// </summary>
		private string _Text;
		/// <summary>
		/// Text属性
		/// </summary>
		public string Text
		{
			get{return this._Text;}
			set
			{
				if(this._Text != value)
				{
					UnitUndo tempUnitUndo = new UnitUndo(UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._Text,-1,
						Properties.Resources.DiamondDataLayer_SetText);
					tempUnitUndo.SetValue=new SetValue(this.set_Text);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text",this._Text, value);
					this._Text = value;
					OnPropertyReplaced(e);

					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));

				}
			}
		}

		/// <summary>
		/// Unlike most callbacks here, this one returns the old text only when the text actually
		/// changed. An equal string gives null and leaves the text untouched; a null argument
		/// clears the text.
		/// </summary>
		private object set_Text(object o)
		{
			// The as-cast gives null both for a null argument and for a non-string one, so the
			// next line uses o == null to tell the two apart.
			string text=o as string;
			// Example: with _Text = "A", o = 7 gives text null with o non-null, so nothing changes
			// and the method returns null. o = null clears the field and returns "A".
			if(o==null || text!=null)
			{
				if(this._Text != text)
				{
					string tempValue=this._Text;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text",this._Text, text);
					this._Text = text;
					OnPropertyReplaced(e);
					// This is the only path that returns a value; every other outcome falls
					// through to null.
					return tempValue;
				}
			}
			return null;
		}
		
		private bool _IsBackground;
		/// <summary>
		/// IsBackground属性
		/// </summary>
		public bool IsBackground
		{
			get{return this._IsBackground;}
			set
			{
				if(this._IsBackground != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._IsBackground,
						-1,
						Properties.Resources.DiamondDataLayer_IsBackground);
					tempUnitUndo.SetValue=new SetValue(this.set_IsBackground);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground",this._IsBackground, value);
					this._IsBackground = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Same convention as set_IsLocked: a boxed bool is applied, the previous value is returned
		/// even when it was equal, and any other argument returns null.
		/// </summary>
		private object set_IsBackground(object o)
		{
			if(o is bool)
			{
				bool temp=_IsBackground;
				if(this._IsBackground!=(bool) o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground",this._IsBackground, o);
					this._IsBackground = (bool) o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		private bool _IsSelected;
		/// <summary>
		/// IsSelected属性
		/// </summary>
		public bool IsSelected
		{
			get{return this._IsSelected;}
			set
			{
				if(this._IsSelected != value)
				{
					UnitUndo tempUnitUndo=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._IsSelected,
						-1,
						Properties.Resources.DiamondDataLayer_IsSelected);
					// This is the only setter in this class that sets Accessary on its unit; every
					// other property leaves it untouched.
					tempUnitUndo.SetValue=new SetValue(set_IsSelected);
					tempUnitUndo.Accessary=true;

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected",this._IsSelected, value);
					this._IsSelected = value;
					OnPropertyReplaced(e);

					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// A boxed bool restores the selection state without passing through the IsSelected setter,
		/// so no new unit is created and Accessary is not set again.
		/// </summary>
		private object set_IsSelected(object value)
		{
			if(value is bool)
			{
				bool temp=this._IsSelected;
				if(this._IsSelected != (bool) value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected",this._IsSelected, value);
					this._IsSelected = (bool) value;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// The constructor does not initialize this field, so it starts at Color's default value.
		/// </summary>
		private Color _FontColor;
		/// <summary>
		/// FontColor属性
		/// </summary>
		public Color FontColor
		{
			get{return this._FontColor;}
			set
			{
				// Color equality compares the four ARGB channels.
				if(this._FontColor != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._FontColor,
						-1,
						Properties.Resources.DiamondDataLayer_FontColor);
					tempUnitUndo.SetValue=new SetValue(this.set_FontColor);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor",this._FontColor, value);
					this._FontColor = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// A boxed Color is applied; null or any other type returns null. Equal colors return the
		/// current value without raising the event.
		/// </summary>
		private object set_FontColor(object value)
		{
			if(value is Color)
			{
				Color temp=this._FontColor;
				if(this._FontColor != (Color) value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor",this._FontColor, value);
					this._FontColor = (Color) value;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// Like the other bool flags here, it starts false and has no OptionalField attribute.
		/// </summary>
		private bool _AutoAdjectFontSize;
		/// <summary>
		/// AutoAdjectFontSize属性
		/// </summary>
		public bool AutoAdjectFontSize
		{
			get{return this._AutoAdjectFontSize;}
			set
			{
				if(this._AutoAdjectFontSize != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._AutoAdjectFontSize,
						-1,
						Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize);
					tempUnitUndo.SetValue=new SetValue(this.set_AutoAdjectFontSize);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize",this._AutoAdjectFontSize, value);
					this._AutoAdjectFontSize = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Follows the bool-callback pattern: the prior value is returned even when nothing
		/// changed, and null is returned for anything that is not a boxed bool.
		/// </summary>
		private object set_AutoAdjectFontSize(object o)
		{
			if(o is bool)
			{
				bool temp=this._AutoAdjectFontSize;
				if(this._AutoAdjectFontSize != (bool) o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize",this._AutoAdjectFontSize, o);
					this._AutoAdjectFontSize = (bool) o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// Starts null because the constructor does not assign it.
		/// </summary>
		private Font _Font;
		/// <summary>
		/// Font属性
		/// </summary>
		public Font Font
		{
			get{return this._Font;}
			set
			{
				// Font is a reference type whose != compares values. A new Font with the same
				// face, size and style counts as no change.
				if(this._Font != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._Font,
						-1,
						Properties.Resources.DiamondDataLayer_Font);
					tempUnitUndo.SetValue=new SetValue(this.set_Font);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font",this._Font, value);
					this._Font = value;
					OnPropertyReplaced(e);

					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// The is check is false for null, so a null argument returns null and leaves the font as
		/// it is. A Font equal to the current one returns the current instance.
		/// </summary>
		private object set_Font(object value)
		{
			if(value is Font)
			{
				// The current reference is copied before the field is overwritten, so the caller
				// gets back the same instance that was replaced.
				Font temp=this._Font;
				if(this._Font != (Font) value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font",this._Font, value);
					this._Font = (Font) value;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}
		
		private Color _StrokeColor;
		/// <summary>
		/// StrokeColor属性
		/// </summary>
		public Color StrokeColor
		{
			get{return this._StrokeColor;}
			set
			{
				if(this._StrokeColor != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._StrokeColor,
						-1,
						Properties.Resources.DiamondDataLayer_SetStrokeColor);
					tempUnitUndo.SetValue=new SetValue(this.set_StrokeColor);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor",this._StrokeColor, value);
					this._StrokeColor = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Same contract as set_FontColor, applied to the stroke color.
		/// </summary>
		private object set_StrokeColor(object value)
		{
			if(value is Color)
			{
				Color temp=this._StrokeColor;
				if(this._StrokeColor != (Color) value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor",this._StrokeColor, value);
					this._StrokeColor = (Color) value;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		private Color _FillColor;
		/// <summary>
		/// FillColor属性
		/// </summary>
		public Color FillColor
		{
			get{return this._FillColor;}
			set
			{
				if(this._FillColor != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._FillColor,
						-1,
						Properties.Resources.DiamondDataLayer_SetFillColor);
					tempUnitUndo.SetValue=new SetValue(this.set_FillColor);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor",this._FillColor, value);
					this._FillColor = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Same contract as set_FontColor, applied to the fill color. Because the returned value is
		/// boxed, it is a copy of the field rather than a reference to it.
		/// </summary>
		private object set_FillColor(object value)
		{
			if(value is Color)
			{
				Color temp=this._FillColor;
				
				if(this._FillColor != (Color) value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor",this._FillColor, value);
					this._FillColor = (Color) value;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

        /// <summary>
        /// Only the layer's Name and ID are set. Every field declared here keeps its language
        /// default: null references, false flags, zero numbers and default structs.
        /// </summary>
        public DiamondDataLayer()
        {
            // The display name comes from the resource table, so it can differ between cultures.
            Name = Properties.Resources.DiamondDataLayer;
            // Unlike Name, this identifier is a fixed literal that does not depend on culture.
            ID = "Diamond";
        }

		private Point _AnchorPoint;

		/// <summary>
		/// AnchorPoint属性
		/// </summary>
		public Point AnchorPoint
		{
			get{return this._AnchorPoint;}
			set
			{
				if(this._AnchorPoint != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._AnchorPoint,
						-1,
						Properties.Resources.DiamondDataLayer_SetAnchor);
					tempUnitUndo.SetValue=new SetValue(this.set_AnchorPoint);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint",this._AnchorPoint, value);
					this._AnchorPoint = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Unlike set_OriginSize, this callback returns the old point only when the value actually
		/// changes. An equal point, null or any other type all return null.
		/// </summary>
		private object set_AnchorPoint(object o)
		{
			if(o is Point)
			{
				// The argument is unboxed once and the result reused for the comparison, the event
				// args and the assignment.
				Point newValue=(Point) o;
				if(this._AnchorPoint!=newValue)
				{
					Point temp=this._AnchorPoint;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint",this._AnchorPoint,newValue);
					this._AnchorPoint = newValue;
					OnPropertyReplaced(e);
					// The captured old point is returned only on this branch.
					return temp;
				}
			}
			return null;
		}
		
		
		/// <summary>
		/// Side0 and Side1 are two independent vectors with identical handling; the class does not
		/// enforce any relation between them or between them and AnchorPoint.
		/// </summary>
		private Vector _Side0;

		/// <summary>
		/// Side0属性
		/// </summary>
		public Vector Side0
		{
			get{return this._Side0;}
			set
			{
				if(this._Side0 != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._Side0,
						-1,
						Properties.Resources.DiamondDataLayer_SetSide0);
					tempUnitUndo.SetValue=new SetValue(this.set_Side0);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0",this._Side0, value);
					this._Side0 = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Returns the old vector only when the value changes. An equal vector or an argument that
		/// is not a boxed Vector returns null.
		/// </summary>
		private object set_Side0(object o)
		{
			if(o is Vector)
			{
				Vector newValue=(Vector) o;
				if(this._Side0!=newValue)
				{
					Vector temp=this._Side0;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0",this._Side0,newValue);
					this._Side0 = newValue;
					OnPropertyReplaced(e);
					return temp;
				}
			}
			return null;
		}

		private Vector _Side1;

		/// <summary>
		/// Side1属性
		/// </summary>
		public Vector Side1
		{
			get{return this._Side1;}
			set
			{
				if(this._Side1 != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._Side1,
						-1,
						Properties.Resources.DiamondDataLayer_SetSide1);
					tempUnitUndo.SetValue=new SetValue(this.set_Side1);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1",this._Side1, value);
					this._Side1 = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Mirror of set_Side0 for the second vector, with the same return-only-on-change rule.
		/// </summary>
		private object set_Side1(object o)
		{
			if(o is Vector)
			{
				Vector newValue=(Vector) o;
				if(this._Side1!=newValue)
				{
					Vector temp=this._Side1;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1",this._Side1,newValue);
					this._Side1 = newValue;
					OnPropertyReplaced(e);
					return temp;
				}
			}
			return null;
		}

		/// <summary>
		/// No range check is applied here, so zero, negative and NaN widths are all stored as
		/// given.
		/// </summary>
		private double _LineWidth;
		/// <summary>
		/// LineWidth属性
		/// </summary>
		public double LineWidth
		{
			get{return this._LineWidth;}
			set
			{
				// Double != treats NaN as unequal to itself, so assigning NaN when the field
				// already holds NaN still records an undo unit and raises the event.
				if(this._LineWidth != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._LineWidth,
						-1,
						Properties.Resources.DiamondDataLayer_SetLineWidth);
					tempUnitUndo.SetValue=new SetValue(this.set_LineWidth);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineWidth",this._LineWidth, value);
					this._LineWidth = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// The is check requires a boxed double exactly. Example: a boxed int 2 or a float 2f fails
		/// it and returns null, whereas 2.0 is applied.
		/// </summary>
		private object set_LineWidth(object o)
		{
			if(o is Double)
			{
				Double value=(Double) o;
				// The old width is returned only when it differs; an equal width returns null.
				if(this._LineWidth!=value)
				{
					double temp=this._LineWidth;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineWidth",this._LineWidth,value);
					this._LineWidth = value;
					OnPropertyReplaced(e);
					return temp;
				}
			}
			return null;
		}

	
		/// <summary>
		/// An int with no range check. Any integer is stored, and the class itself gives no meaning
		/// to particular values.
		/// </summary>
		private int _LineType;

		/// <summary>
		/// LineType属性
		/// </summary>
		public int LineType
		{
			get{return this._LineType;}
			set
			{
				if(this._LineType != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._LineType,
						-1,
						Properties.Resources.DiamondDataLayer_SetLineType);
					tempUnitUndo.SetValue=new SetValue(this.set_LineType);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineType",this._LineType, value);
					this._LineType = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Only a boxed int is accepted. A boxed long or short fails the is check, and the method
		/// returns null without changing anything.
		/// </summary>
		private object set_LineType(object o)
		{
			if(o is int)
			{
				int newValue=(int) o;
				if(this._LineType!=newValue)
				{
					int temp=this._LineType;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineType",this._LineType,newValue);
					this._LineType = newValue;
					OnPropertyReplaced(e);
					return temp;
				}
			}
			return null;
		}

		/// <summary>
		/// Has no OptionalField attribute, unlike the database fields further down.
		/// </summary>
		private string _DataSourceName;
		/// <summary>
		/// DataSourceName属性
		/// </summary>
		public string DataSourceName
		{
			get
			{
				return this._DataSourceName;
			}
			set
			{
				if(this._DataSourceName != value)
				{					
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._DataSourceName,
						-1,
						Properties.Resources.ElementDataLayer_SetDataSourceName);
					tempUnitUndo.SetValue=new SetValue(this.set_DataSourceName);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName",this._DataSourceName, value);
					this._DataSourceName = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// This callback has no type guard. The as-cast turns any non-string argument into null, so
		/// that argument is treated as a request to clear the field.
		/// </summary>
		private object set_DataSourceName(object o)
		{
			string value=o as string;
			// Example: with _DataSourceName = "S", passing 5 makes value null, clears the field,
			// raises the event and returns "S". Passing "S" returns null.
			if(this._DataSourceName != value)
			{
				string temp=this._DataSourceName;
				PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName",this._DataSourceName, value);
				this._DataSourceName = value;
				OnPropertyReplaced(e);
				return temp;
			}
			return null;
		}

		private string _BindingName;
		/// <summary>
		/// BindingName属性
		/// </summary>
		public string BindingName
		{
			get
			{
				return this._BindingName;
			}
			set
			{
				if(this._BindingName != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._BindingName,
						-1,
						Properties.Resources.ElementDataLayer_SetBindingName);
					tempUnitUndo.SetValue=new SetValue(this.set_BindingName);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName",this._BindingName, value);
					this._BindingName = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Behaves the same way as set_DataSourceName. A non-string argument clears BindingName,
		/// and the old name is returned only when something changed.
		/// </summary>
		private object set_BindingName(object o)
		{
			string value=o as string;
			if(this._BindingName != value)
			{
				string temp=this._BindingName;
				PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName",this._BindingName, value);
				this._BindingName = value;
				OnPropertyReplaced(e);
				return temp;
			}
			return null;
		}

		/// <summary>
		/// Has no OptionalField attribute, so it is expected in every serialized stream.
		/// </summary>
		private bool _FillDataValid;

		/// <summary>
		/// FillDataValid属性
		/// </summary>
		public bool FillDataValid
		{
			get{return this._FillDataValid;}
			set
			{
				if(this._FillDataValid != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._FillDataValid,
						-1,
						Properties.Resources.ElementDataLayer_FillDataValid);
					tempUnitUndo.SetValue=new SetValue(this.set_FillDataValid);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid",this._FillDataValid, value);
					this._FillDataValid = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// A boxed bool is applied, and the previous value is returned even when nothing changed.
		/// </summary>
		private object set_FillDataValid(object o)
		{
			if(o is bool)
			{
				bool temp=this._FillDataValid;
				if(this._FillDataValid != (bool) o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid",this._FillDataValid, o);
					this._FillDataValid = (bool) o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

	

		/// <summary>
		/// Added in serialization version 2, together with the data source type, connection string,
		/// table name and both precision fields.
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private string _DataFormat;

		
		/// <summary>
		/// 数据格式
		/// </summary>
		public string DataFormat
		{
			get
			{
				return this._DataFormat;
			}
			set
			{
				if(this._DataFormat != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._DataFormat,
						-1,
						Properties.Resources.DataElementDataLayer_DataFormat);
					tempUnitUndo.SetValue=new SetValue(this.set_DataFormat);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat",this._DataFormat, value);
					this._DataFormat = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// This is the undo callback for DataFormat. Only a string is applied; null is returned
		/// otherwise.
		/// </summary>
		private object set_DataFormat(object o)
		{
			// Null passes this guard and clears the field. Example: with _DataFormat = "0.00",
			// passing null raises the event and returns "0.00".
			if(o == null || o is string)
			{
				string tempValue=this._DataFormat;
				if(this._DataFormat != (string) o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat",this._DataFormat, o);
					this._DataFormat = (string) o;
					OnPropertyReplaced(e);
				}
				// The previous format is returned whether or not it changed.
				return tempValue;
			}
			return null;
		}
		/// <summary>
		/// 数据源类型
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private string _DataSourceType;
		
		/// <summary>
		/// 数据源类型
		/// </summary>
		public string DataSourceType
		{
			get
			{
				return this._DataSourceType;
			}
			set
			{
				if(this._DataSourceType != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._DataSourceType,
						-1,
						Properties.Resources.DataElementDataLayer_DataSourceType);
					tempUnitUndo.SetValue=new SetValue(this.set_DataSourceType);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType",this._DataSourceType, value);
					this._DataSourceType = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		private object set_DataSourceType(object o)
		{
			// Null or a string is accepted, and the previous value is returned either way. Any
			// other type returns null and leaves the field unchanged.
			if(o == null || o is string)
			{
				string tempValue=this._DataSourceType;
				if(this._DataSourceType != (string) o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType",this._DataSourceType, o);
					this._DataSourceType = (string) o;
					OnPropertyReplaced(e);
				}
				return tempValue;
			}
			return null;
		}

		/// <summary>
		/// 连接字符串
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private string _ConnectionString;
		
		/// <summary>
		/// 连接字符串
		/// </summary>
		public string ConnectionString
		{
			get
			{
				return this._ConnectionString;
			}
			set
			{
				// The value is stored exactly as given. This class does not parse, validate or
				// open it.
				if(this._ConnectionString != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._ConnectionString,
						-1,
						Properties.Resources.DataElementDataLayer_ConnectionString);
					tempUnitUndo.SetValue=new SetValue(this.set_ConnectionString);

					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString",this._ConnectionString, value);
					this._ConnectionString = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));

				}
			}
		}

		/// <summary>
		/// Same contract as set_DataSourceType: null clears the field and the old value is returned
		/// even when it was equal.
		/// </summary>
		private object set_ConnectionString(object o)
		{
			if(o == null || o is string)
			{
				string tempValue=this._ConnectionString;
				if(this._ConnectionString != (string) o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString",this._ConnectionString, o);
					this._ConnectionString = (string) o;
					OnPropertyReplaced(e);
				}
				return tempValue;
			}
			return null;
		}

		/// <summary>
		/// 数据表名称
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private string _TableName;
		
		/// <summary>
		/// 表名称
		/// </summary>
		public string TableName
		{
			get
			{
				return this._TableName;
			}
			set
			{
				// Uses the same comparison and unit sequence as the other string properties. An
				// equal table name produces no unit.
				if(this._TableName != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._TableName,
						-1,
						Properties.Resources.DataSource_TableName);
					tempUnitUndo.SetValue=new SetValue(this.set_TableName);
				
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName",this._TableName, value);
					this._TableName = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Same contract as set_DataSourceType, applied to the table name.
		/// </summary>
		private object set_TableName(object o)
		{
			if(o == null || o is string)
			{
				string tempValue=this._TableName;
				if(this._TableName != (string) o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName",this._TableName, o);
					this._TableName = (string) o;
					OnPropertyReplaced(e);
				}
				return tempValue;
			}
			return null;
		}

		/// <summary>
		/// 设计精度
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private double _Precision;
		
		/// <summary>
		/// 设计精度
		/// </summary>
		public double Precision
		{
			get
			{
				return this._Precision;
			}
			set
			{
				// No range is enforced, so zero or negative precision is stored as given. The NaN
				// rule noted for LineWidth applies here as well.
				if(this._Precision != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._Precision,
						-1,
						Properties.Resources.Element_Precision);
					tempUnitUndo.SetValue=new SetValue(this.set_Precision);
				
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision",this._Precision, value);
					this._Precision = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Unlike set_LineWidth, this callback returns the previous precision even when it was
		/// equal. Only a boxed double is accepted.
		/// </summary>
		private object set_Precision(object o)
		{
			if(o is double)
			{
				double temp=this._Precision;
				if(this._Precision != (double) o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision",this._Precision, o);
					this._Precision = (double) o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// 设计角度精度
		/// </summary>
		[OptionalField(VersionAdded=2)]
		private double _PrecisionOfAngle;
		
		/// <summary>
		/// 设计角度精度
		/// </summary>
		public double PrecisionOfAngle
		{
			get
			{
				return this._PrecisionOfAngle;
			}
			set
			{
				if(this._PrecisionOfAngle != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._PrecisionOfAngle,
						-1,
						Properties.Resources.Element_PrecisionOfAngle);
					tempUnitUndo.SetValue=new SetValue(this.set_PrecisionOfAngle);
				
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle",this._PrecisionOfAngle, value);
					this._PrecisionOfAngle = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Same contract as set_Precision, applied to the angle precision field.
		/// </summary>
		private object set_PrecisionOfAngle(object o)
		{
			if(o is double)
			{
				double temp=this._PrecisionOfAngle;
				if(this._PrecisionOfAngle != (double) o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle",this._PrecisionOfAngle, o);
					this._PrecisionOfAngle = (double) o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}

		/// <summary>
		/// 圆角半径
		/// </summary>
		[OptionalField(VersionAdded=3)]
		private double _FilletRadius;
		
		/// <summary>
		/// 圆角半径
		/// </summary>
		public double FilletRadius
		{
			// The field behind this property was added in serialization version 3. Streams written
			// earlier deserialize it as 0.
			get
			{
				return this._FilletRadius;
			}
			set
			{
				if(this._FilletRadius != value)
				{
					UnitUndo tempUnitUndo
						=new UnitUndo(
						UndoKind.DesignProperty,
						UndoKind.DesignProperty,
						this._FilletRadius,
						-1,
						Properties.Resources.Element_FilletRadius);
					tempUnitUndo.SetValue=new SetValue(this.set_FilletRadius);
				
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FilletRadius",this._FilletRadius, value);
					this._FilletRadius = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(tempUnitUndo));
				}
			}
		}

		/// <summary>
		/// Accepts a boxed double only and returns the previous radius whether or not it changed.
		/// Any other argument type returns null.
		/// </summary>
		private object set_FilletRadius(object o)
		{
			if(o is double)
			{
				double temp=this._FilletRadius;
				if(this._FilletRadius != (double) o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FilletRadius",this._FilletRadius, o);
					this._FilletRadius = (double) o;
					OnPropertyReplaced(e);
				}
				return temp;
			}
			return null;
		}
	}
}
