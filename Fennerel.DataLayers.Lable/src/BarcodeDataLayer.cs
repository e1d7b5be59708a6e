/*
 * Holds the editable settings of a barcode layer on a label: the encoded text and its data
 * binding, font, colours, geometry, sizing and display flags. Each property uses the same pattern.
 * The public setter ignores an unchanged value. Otherwise it builds an undo unit holding the old
 * value, stores the new value, raises a property-replaced notification and then publishes the
 * unit. A private set_ callback attached to that unit reapplies a stored value during undo or redo
 * without publishing another unit. The class is binary-serializable: fields added later are marked
 * optional, and a deserializing hook seeds two defaults for older streams.
 */
using Fennerel.Undo;
using System;
using System.Reflection;
using System.Runtime.Serialization;

namespace Fennerel.DataLayers.Lable
{
	/// <summary>
	/// Because the class is marked serializable and none of its fields is marked non-serialized,
	/// each field below goes into the stream with the layer, selection state included. Fields
	/// marked OptionalField may be missing from a stream, and their VersionAdded numbers record the
	/// stream version that introduced each one.
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude = true)]
	public sealed class BarcodeDataLayer : DataLayer
	{
		/// <summary>
		/// OptionalField lets streams written before this field existed still deserialize; the
		/// field then keeps its default, an empty Size, since no OnDeserializing default is set for
		/// it.
		/// </summary>
		[OptionalField(VersionAdded = 5)]
		private Size _FixedSize;
		/// <summary>
		/// FixedSize and IsFixedSize are stored separately. Neither setter reads or changes the
		/// other, so any link between the two is kept by the callers.
		/// </summary>
		public Size FixedSize
		{
			get { return _FixedSize; }
			set
			{
				if (_FixedSize != value)
				{
					// The undo unit captures the value before assignment; on undo the framework
					// hands that old value to set_FixedSize, which returns the value it displaced
					// so the step can be redone.
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _FixedSize, -1, Properties.Resources.BarcodeDataLayer_FixedSize);
					// SetValue is attached before the unit is published, so the receiver of
					// OnBringUnitUndo already has a working callback. For example, with FixedSize
					// at 100×40, assigning 100×40 again does nothing. Assigning 120×40 publishes a
					// unit holding 100×40; undo then calls set_FixedSize(100×40), which restores
					// it and returns 120×40 for redo.
					unit.SetValue = set_FixedSize;
					// The event args are built before the assignment so they capture the old
					// value. Building them after it would report the new value as both old and
					// new.
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FixedSize", _FixedSize, value);
					_FixedSize = value;
					// The notification fires after the field is updated, so handlers reading
					// FixedSize see the new value while the event args still carry the old one.
					OnPropertyReplaced(e);
					// The undo step is published last, after listeners have seen the change; a
					// setter call that leaves the value unchanged publishes nothing, so no empty
					// undo steps are recorded.
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Undo and redo callback. It applies the value without recording a new undo step, and
		/// returns the value it replaced so the caller can swap it back. A value of the wrong type
		/// returns null and changes nothing.
		/// </summary>
		private object set_FixedSize(object value)
		{
			// The is test rejects null and any boxed value of another type. Any Size passes,
			// whether or not it differs from the current one.
			if (value is Size)
			{
				Size old_lgValue = _FixedSize;
				if (_FixedSize != (Size)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FixedSize", _FixedSize, (Size)value);
					_FixedSize = (Size)value;
					OnPropertyReplaced(e);
				}
				// Returns the previous value even when it equals the incoming one, so an undo of a
				// no-op still yields a usable value for redo.
				return old_lgValue;
			}
			// Null tells the undo machinery the argument was not a Size; nothing was changed.
			return null;
		}

		/// <summary>
		/// Added in the same stream version as _FixedSize, so streams without these fields load
		/// with the flag false and the size empty.
		/// </summary>
		[OptionalField(VersionAdded = 5)]
		private bool _IsFixedSize;
		public bool IsFixedSize
		{
			get { return _IsFixedSize; }
			set
			{
				if (_IsFixedSize != value)
				{
					// Example: false to true publishes a unit holding false. Undo calls
					// set_IsFixedSize(false), which raises a notification and returns true for
					// redo.
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _IsFixedSize, -1, Properties.Resources.BarcodeDataLayer_IsFixedSize);
					unit.SetValue = set_IsFixedSize;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsFixedSize", _IsFixedSize, value);
					_IsFixedSize = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_IsFixedSize(object value)
		{
			if (value is bool)
			{
				Boolean old_lgValue = _IsFixedSize;
				if (_IsFixedSize != (bool)value)
				{
					// The notification receives the boxed argument rather than the cast bool; both
					// carry the same value.
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsFixedSize", _IsFixedSize, value);
					_IsFixedSize = (bool)value;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		/// <summary>
		/// A version 4 field, so streams written before it existed load it as null.
		/// </summary>
		[OptionalField(VersionAdded = 4)]
		private String _SQLCode;
		public String SQLCode
		{
			get { return _SQLCode; }
			set
			{
				// String inequality compares by content, so null and an empty string count as
				// different. Assigning "" over null records a step.
				if (_SQLCode != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _SQLCode, -1, Properties.Resources.Element_SQLCode);
					unit.SetValue = set_SQLCode;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
					_SQLCode = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		private object set_SQLCode(object o)
		{
			// Null passes the check, so undo can restore a null SQLCode; the cast then yields null
			// as well. Unlike set_RuleString, this returns the old value even when nothing
			// changes.
			if (o == null || o is String)
			{
				String old_lgValue = _SQLCode;
				if (_SQLCode != (String)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
					_SQLCode = (String)o;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		/// <summary>
		/// Runs before the stream's fields are applied, so these values survive only when the
		/// stream lacks the field: files written before CodePosition and CodeAlignment existed load
		/// with position 1 and alignment 2, while newer files overwrite both. Because the
		/// properties are used rather than the fields, this also raises change notifications and
		/// undo steps during load.
		/// </summary>
		[OnDeserializing]
		private void OnDeserializing(StreamingContext context)
		{
			// Goes through the property setter, so the change is raised as a notification and
			// pushed as an undo step while the object is being deserialized, not only assigned.
			this.CodePosition = 1;
			// The two assignments do not depend on each other. Their order only sets the order of
			// the two notifications and undo steps.
			this.CodeAlignment = 2;
		}

		/// <summary>
		/// Unlike the version-tagged fields above, this field and _BaseString carry no
		/// OptionalField marker.
		/// </summary>
		private String _RuleString;
		public String RuleString
		{
			get { return _RuleString; }
			set
			{
				if (_RuleString != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _RuleString, -1, Properties.Resources.BarcodeDataLayer_SetRuleString);
					unit.SetValue = set_RuleString;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("RuleString", _RuleString, value);
					_RuleString = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_RuleString(object o)
		{
			String oValue = o as String;
			// Example: with _RuleString at "A", an argument of "B" stores "B" and returns "A". An
			// argument of "A" or a boxed 5 returns null and changes nothing. A null argument
			// clears the field and returns "A".
			if ((o == null || oValue != null) && _RuleString != oValue)
			{
				String old_lgValue = _RuleString;
				PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("RuleString", _RuleString, oValue);
				_RuleString = oValue;
				OnPropertyReplaced(e);
				return old_lgValue;
			}
			return null;
		}

		private String _BaseString;
		public String BaseString
		{
			get { return _BaseString; }
			set
			{
				// Uses the same change test as RuleString, so null to "" counts as a change and
				// records a step.
				if (_BaseString != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _BaseString, -1, Properties.Resources.BarcodeDataLayer_SetBaseString);
					unit.SetValue = set_BaseString;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BaseString", _BaseString, value);
					_BaseString = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_BaseString(object o)
		{
			// Same rule as set_RuleString: an unchanged value returns null and leaves
			// the field as is.
			String oValue = o as String;
			if ((o == null || oValue != null) && _BaseString != oValue)
			{
				String old_lgValue = _BaseString;
				PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BaseString", _BaseString, oValue);
				_BaseString = oValue;
				OnPropertyReplaced(e);
				return old_lgValue;
			}
			return null;
		}

		/// <summary>
		/// Streams without this field load the layer unlocked. No setter in this class checks the
		/// flag, so it does not stop any property here from changing.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private bool _IsLocked;
		public bool IsLocked
		{
			get { return _IsLocked; }
			set
			{
				if (_IsLocked != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _IsLocked, -1, Properties.Resources.BarcodeDataLayer_IsLocked);
					unit.SetValue = set_IsLocked;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
					_IsLocked = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		private object set_IsLocked(object value)
		{
			if (value is bool)
			{
				// Example: with the layer unlocked, set_IsLocked(true) locks it and returns false;
				// a second call with true leaves it locked and still returns true.
				Boolean old_lgValue = _IsLocked;
				if (_IsLocked != (bool)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
					_IsLocked = (bool)value;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		/// <summary>
		/// Selection state lives in the layer and is serialized with it like any other field.
		/// </summary>
		private bool _IsSelected;
		public bool IsSelected
		{
			get { return _IsSelected; }
			set
			{
				if (_IsSelected != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _IsSelected, -1, Properties.Resources.BarcodeDataLayer_IsSelected);
					unit.SetValue = set_IsSelected;
					// Marks selection changes as accessory undo steps, set apart from the other
					// properties of this class, which record ordinary steps.
					unit.Accessary = true;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
					_IsSelected = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Unlike the setter, this callback does not touch Accessary; that flag belongs only to the
		/// unit created in the setter.
		/// </summary>
		private object set_IsSelected(object value)
		{
			if (value is bool)
			{
				Boolean old_lgValue = _IsSelected;
				if (_IsSelected != (bool)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
					_IsSelected = (bool)value;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		private bool _IsBackground;
		public bool IsBackground
		{
			get { return _IsBackground; }
			set
			{
				// Changing IsBackground records an ordinary undo step, unlike IsSelected whose
				// unit is marked accessory.
				if (_IsBackground != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _IsBackground, -1, Properties.Resources.BarcodeDataLayer_IsBackground);
					unit.SetValue = set_IsBackground;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
					_IsBackground = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_IsBackground(object o)
		{
			if (o is bool)
			{
				bool old_lgValue = _IsBackground;
				if (_IsBackground != (bool)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);
					_IsBackground = (bool)o;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		/// <summary>
		/// This flag is only stored here. Nothing in this class resizes Font when it changes.
		/// </summary>
		private bool _AutoAdjectFontSize;
		public bool AutoAdjectFontSize
		{
			get { return _AutoAdjectFontSize; }
			set
			{
				if (_AutoAdjectFontSize != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _AutoAdjectFontSize, -1, Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize);
					unit.SetValue = set_AutoAdjectFontSize;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, value);
					_AutoAdjectFontSize = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_AutoAdjectFontSize(object o)
		{
			if (o is bool)
			{
				bool old_lgValue = _AutoAdjectFontSize;
				if (_AutoAdjectFontSize != (bool)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, o);
					_AutoAdjectFontSize = (bool)o;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		private Font _Font;
		public Font Font
		{
			get { return _Font; }
			set
			{
				// Font is compared by value through the != operator, so assigning an equal but
				// distinct Font instance records no undo step.
				if (_Font != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _Font, -1, Properties.Resources.BarcodeDataLayer_Font);
					unit.SetValue = set_Font;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);
					_Font = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_Font(object value)
		{
			// The is test excludes null, so this callback can only reapply an actual Font
			// instance.
			if (value is Font)
			{
				Font old_lgValue = _Font;
				// Compared with the Font != operator, which compares by value.
				if (_Font != (Font)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);
					_Font = (Font)value;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		private Color _FontColor;
		public Color FontColor
		{
			get { return _FontColor; }
			set
			{
				// Color inequality is tested on the Color values, so assigning an equal colour
				// records nothing.
				if (_FontColor != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _FontColor, -1, Properties.Resources.BarcodeDataLayer_FontColor);
					unit.SetValue = set_FontColor;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
					_FontColor = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_FontColor(object value)
		{
			if (value is Color)
			{
				Color old_lgValue = _FontColor;
				if (_FontColor != (Color)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
					_FontColor = (Color)value;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		/// <summary>
		/// OriginSize, FixedSize and ZoomFactor are separate fields. No setter here derives one of
		/// them from another.
		/// </summary>
		private Size _OriginSize;
		public Size OriginSize
		{
			get { return _OriginSize; }
			set
			{
				if (_OriginSize != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _OriginSize, -1, Properties.Resources.BarcodeDataLayer_OriginSize);
					unit.SetValue = set_OriginSize;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
					_OriginSize = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_OriginSize(object value)
		{
			if (value is Size)
			{
				Size old_lgValue = _OriginSize;
				if (_OriginSize != (Size)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
					_OriginSize = (Size)value;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		private Color _BackgroundColor;
		public Color BackgroundColor
		{
			get { return _BackgroundColor; }
			set
			{
				if (_BackgroundColor != value)
				{
					// Shares its undo caption with ForegroundColor, so both colour changes show
					// the same text in the undo list.
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _BackgroundColor, -1, Properties.Resources.BarcodeDataLayer_SetFillColor);
					unit.SetValue = set_BackgroundColor;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BackgroundColor", _BackgroundColor, value);
					_BackgroundColor = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_BackgroundColor(object value)
		{
			if (value is Color)
			{
				// Like the other typed callbacks in the first group, this returns the old colour
				// even when the incoming one matches it.
				Color old_lgValue = _BackgroundColor;
				if (_BackgroundColor != (Color)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BackgroundColor", _BackgroundColor, value);
					_BackgroundColor = (Color)value;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		private Color _ForegroundColor;
		public Color ForegroundColor
		{
			get { return _ForegroundColor; }
			set
			{
				if (_ForegroundColor != value)
				{
					// Uses the same caption resource as BackgroundColor.
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _ForegroundColor, -1, Properties.Resources.BarcodeDataLayer_SetFillColor);
					unit.SetValue = set_ForegroundColor;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ForegroundColor", _ForegroundColor, value);
					_ForegroundColor = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_ForegroundColor(object value)
		{
			if (value is Color)
			{
				// ForegroundColor and BackgroundColor are separate fields despite their shared
				// caption, so each keeps its own value through undo.
				Color old_lgValue = _ForegroundColor;
				if (_ForegroundColor != (Color)value)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ForegroundColor", _ForegroundColor, value);
					_ForegroundColor = (Color)value;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		private string _Code;
		public string Code
		{
			get { return _Code; }
			set
			{
				if (_Code != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _Code, -1, Properties.Resources.BarcodeDataLayer_SetCode);
					unit.SetValue = set_Code;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Code", _Code, value);
					_Code = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_Code(object o)
		{
			string str = o as string;
			// Same acceptance rule as set_RuleString: null clears the value, a different string is
			// applied, and an unchanged or non-string argument returns null with no change.
			if ((o == null || str != null) && _Code != str)
			{
				string oldValue = _Code;
				PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Code", _Code, str);
				_Code = str;
				OnPropertyReplaced(args);
				return oldValue;
			}
			return null;
		}

		private bool _DrawCodeFlag;
		public bool DrawCodeFlag
		{
			get { return _DrawCodeFlag; }
			set
			{
				if (_DrawCodeFlag != value)
				{
					// Example: DrawCodeFlag false to true publishes a unit holding false, and
					// undo's set_DrawCodeFlag(false) returns true for redo.
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _DrawCodeFlag, -1, Properties.Resources.BarcodeDataLayer_SetDrawCodeFlag);
					unit.SetValue = set_DrawCodeFlag;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DrawCodeFlag", _DrawCodeFlag, value);
					_DrawCodeFlag = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_DrawCodeFlag(object o)
		{
			if (o is bool)
			{
				bool value = (bool)o;
				// Returns null both for a non-bool argument and for an unchanged value; callers
				// cannot rely on getting the old value back when nothing changed.
				if (_DrawCodeFlag != value)
				{
					bool oldValue = _DrawCodeFlag;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DrawCodeFlag", _DrawCodeFlag, value);
					_DrawCodeFlag = value;
					OnPropertyReplaced(args);
					return oldValue;
				}
			}
			return null;
		}

		/// <summary>
		/// The int has no range check, so any value, negatives included, is stored and recorded.
		/// </summary>
		private int _Type;
		public int Type
		{
			get { return _Type; }
			set
			{
				if (_Type != value)
				{
					// Example: Type 3 changed to 7 publishes a unit holding 3. Undo calls
					// set_Type(3), which returns 7 so redo can apply it again.
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _Type, -1, Properties.Resources.BarcodeDataLayer_SetType);
					unit.SetValue = set_Type;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Type", _Type, value);
					_Type = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_Type(object o)
		{
			// A boxed long or short fails the is int test and is ignored, so undo values must be
			// boxed ints.
			if (o is int)
			{
				int value = (int)o;
				// As with the other typed callbacks here, null comes back when the type matches
				// but the value is already current.
				if (_Type != value)
				{
					int oldValue = _Type;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("Type", _Type, value);
					_Type = value;
					OnPropertyReplaced(args);
					return oldValue;
				}
			}
			return null;
		}

		/// <summary>
		/// New layers start with all flags false, sizes empty, colours empty and strings null; only
		/// the display name and the fixed identifier "Barcode" are set here.
		/// </summary>
		public BarcodeDataLayer()
		{
			// Formatter deserialization does not run this constructor, so defaults needed on load
			// are set in OnDeserializing instead. As a result, a layer created here starts with
			// CodePosition 0 and CodeAlignment 0, while a layer loaded from a stream lacking those
			// fields gets 1 and 2.
			Name = Properties.Resources.BarcodeDataLayer;
			// The identifier is a fixed string shared by every barcode layer, not a per-instance
			// key.
			ID = "Barcode";
		}

		private Point _AnchorPoint;
		public Point AnchorPoint
		{
			get { return _AnchorPoint; }
			set
			{
				// Point inequality compares the coordinates, so assigning the same location
				// records nothing.
				if (_AnchorPoint != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _AnchorPoint, -1, Properties.Resources.BarcodeDataLayer_SetAnchor);
					unit.SetValue = set_AnchorPoint;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, value);
					_AnchorPoint = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_AnchorPoint(object o)
		{
			// Returns the old point only when it actually changes. An equal point, like a
			// non-Point argument, gives null.
			if (o is Point)
			{
				Point value = (Point)o;
				if (_AnchorPoint != value)
				{
					Point oldValue = _AnchorPoint;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, value);
					_AnchorPoint = value;
					OnPropertyReplaced(e);
					return oldValue;
				}
			}
			return null;
		}

		/// <summary>
		/// Side0 and Side1 are stored separately, each with its own caption, so changing both
		/// records two undo steps rather than one.
		/// </summary>
		private Vector _Side0;
		public Vector Side0
		{
			get { return _Side0; }
			set
			{
				if (_Side0 != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _Side0, -1, Properties.Resources.BarcodeDataLayer_SetSide0);
					unit.SetValue = set_Side0;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", _Side0, value);
					_Side0 = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_Side0(object o)
		{
			// A Vector equal to the current one returns null, the same as an argument of another
			// type.
			if (o is Vector)
			{
				Vector value = (Vector)o;
				if (_Side0 != value)
				{
					Vector oldValue = _Side0;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", _Side0, value);
					_Side0 = value;
					OnPropertyReplaced(e);
					return oldValue;
				}
			}
			return null;
		}

		private Vector _Side1;
		public Vector Side1
		{
			get { return _Side1; }
			set
			{
				if (_Side1 != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _Side1, -1, Properties.Resources.BarcodeDataLayer_SetSide1);
					unit.SetValue = set_Side1;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", _Side1, value);
					_Side1 = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Mirrors set_Side0 for the second vector: the field changes only when the value differs,
		/// and only then is the old vector returned.
		/// </summary>
		private object set_Side1(object o)
		{
			if (o is Vector)
			{
				Vector value = (Vector)o;
				if (_Side1 != value)
				{
					Vector oldValue = _Side1;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", _Side1, value);
					_Side1 = value;
					OnPropertyReplaced(e);
					return oldValue;
				}
			}
			return null;
		}

		/// <summary>
		/// Held as a Size, so its Width and Height are kept apart. No value is checked, and an
		/// empty Size is accepted.
		/// </summary>
		private Size _ZoomFactor;
		public Size ZoomFactor
		{
			get { return _ZoomFactor; }
			set
			{
				if (_ZoomFactor != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _ZoomFactor, -1, Properties.Resources.BarcodeDataLayer_SetZoomFactor);
					unit.SetValue = set_ZoomFactor;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ZoomFactor", _ZoomFactor, value);
					_ZoomFactor = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_ZoomFactor(object o)
		{
			if (o is Size)
			{
				Size value = (Size)o;
				// Returns null when the factor is unchanged, unlike set_OriginSize, which returns
				// the old Size in that case.
				if (_ZoomFactor != value)
				{
					Size oldValue = _ZoomFactor;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ZoomFactor", _ZoomFactor, value);
					_ZoomFactor = value;
					OnPropertyReplaced(e);
					return oldValue;
				}
			}
			return null;
		}

		/// <summary>
		/// Streams without this field keep 1 from OnDeserializing, while a layer made by the
		/// constructor starts at 0.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private int _CodePosition;
		public int CodePosition
		{
			get
			{
				return _CodePosition;
			}
			set
			{
				if (_CodePosition != value)
				{
					// CodePosition and CodeAlignment share a generic caption resource rather than
					// one named after the property.
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _CodePosition, -1, Properties.Resources.ActiveVisual_Control);
					unit.SetValue = set_CodePosition;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("CodePosition", _CodePosition, value);
					_CodePosition = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_CodePosition(object o)
		{
			if (o is int)
			{
				int value = (int)o;
				// A value equal to the current position returns null and raises no notification.
				if (_CodePosition != value)
				{
					int oldValue = _CodePosition;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("CodePosition", _CodePosition, value);
					_CodePosition = value;
					OnPropertyReplaced(e);
					return oldValue;
				}
			}
			return null;
		}

		/// <summary>
		/// Added one stream version after CodePosition. A version 2 stream has CodePosition but not
		/// CodeAlignment, so it loads its own stored position together with alignment 2 from
		/// OnDeserializing.
		/// </summary>
		[OptionalField(VersionAdded = 3)]
		private int _CodeAlignment;
		public int CodeAlignment
		{
			get
			{
				return _CodeAlignment;
			}
			set
			{
				if (_CodeAlignment != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _CodeAlignment, -1, Properties.Resources.ActiveVisual_Control);
					unit.SetValue = set_CodeAlignment;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("CodeAlignment", _CodeAlignment, value);
					_CodeAlignment = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_CodeAlignment(object o)
		{
			if (o is int)
			{
				int value = (int)o;
				// Same rule as set_CodePosition: the old alignment comes back only when the value
				// actually changes.
				if (_CodeAlignment != value)
				{
					int oldValue = _CodeAlignment;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("CodeAlignment", _CodeAlignment, value);
					_CodeAlignment = value;
					OnPropertyReplaced(e);
					return oldValue;
				}
			}
			return null;
		}

		private double _WordSpacing;
		public double WordSpacing
		{
			get { return _WordSpacing; }
			set
			{
				// Exact double comparison: a value differing only by rounding still counts as a
				// change and records an undo step; NaN always compares unequal, so assigning NaN
				// records a step on every call.
				if (_WordSpacing != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _WordSpacing, -1, Properties.Resources.BarcodeDataLayer_SetWordSpacing);
					unit.SetValue = set_WordSpacing;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("WordSpacing", _WordSpacing, value);
					_WordSpacing = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// Compares exactly, like the setter. A stored NaN never equals the incoming value, so undo
		/// to or from NaN always applies and returns the old value.
		/// </summary>
		private object set_WordSpacing(object o)
		{
			if (o is double)
			{
				double value = (double)o;
				if (_WordSpacing != value)
				{
					double oldValue = _WordSpacing;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("WordSpacing", _WordSpacing, value);
					_WordSpacing = value;
					OnPropertyReplaced(e);
					return oldValue;
				}
			}
			return null;
		}

		private string _DataSourceName;
		public string DataSourceName
		{
			get { return _DataSourceName; }
			set
			{
				// Differing strings, including null against "", each record a step. The binding
				// itself is not checked or resolved here.
				if (_DataSourceName != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _DataSourceName, -1, Properties.Resources.ElementDataLayer_SetDataSourceName);
					unit.SetValue = set_DataSourceName;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
					_DataSourceName = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		/// <summary>
		/// This one accepts null, so undo can restore an unbound
		/// state. A non-string argument is also turned into null by the as-cast and clears the
		/// name.
		/// </summary>
		private object set_DataSourceName(object o)
		{
			string str = o as String;
			// Any differing value, including null, is applied, and the old value is returned; a
			// result of null is ambiguous because the old name itself may have been null.
			if (_DataSourceName != str)
			{
				string oldValue = _DataSourceName;
				PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, str);
				_DataSourceName = str;
				OnPropertyReplaced(args);
				return oldValue;
			}
			return null;
		}

		private string _BindingName;
		public string BindingName
		{
			get { return _BindingName; }
			set
			{
				// Changing BindingName does not touch DataSourceName; the two binding fields are
				// set and undone separately.
				if (_BindingName != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _BindingName, -1, Properties.Resources.ElementDataLayer_SetBindingName);
					unit.SetValue = set_BindingName;
					PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
					_BindingName = value;
					OnPropertyReplaced(args);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_BindingName(object o)
		{
			// Same rule as set_DataSourceName: null and non-string arguments both clear the
			// binding.
			string str = o as String;
			if (_BindingName != str)
			{
				string oldValue = _BindingName;
				PropertyReplaceEventArgs args = new PropertyReplaceEventArgs("BindingName", _BindingName, str);
				_BindingName = str;
				OnPropertyReplaced(args);
				return oldValue;
			}
			return null;
		}

		/// <summary>
		/// FillDataValid is only stored. Setting it does not validate any data inside this class.
		/// </summary>
		private bool _FillDataValid;
		public bool FillDataValid
		{
			get { return _FillDataValid; }
			set
			{
				if (_FillDataValid != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _FillDataValid, -1, Properties.Resources.ElementDataLayer_FillDataValid);
					unit.SetValue = set_FillDataValid;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
					_FillDataValid = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_FillDataValid(object o)
		{
			if (o is bool)
			{
				Boolean old_lgValue = _FillDataValid;
				if (_FillDataValid != (bool)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);
					_FillDataValid = (bool)o;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		private bool _ShowStartStopChar;
		public bool ShowStartStopChar
		{
			get { return _ShowStartStopChar; }
			set
			{
				if (_ShowStartStopChar != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _ShowStartStopChar, -1, Properties.Resources.BarcodeDataLayer_ShowStartStopChar);
					unit.SetValue = set_ShowStartStopChar;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ShowStartStopChar", _ShowStartStopChar, value);
					_ShowStartStopChar = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}

		private object set_ShowStartStopChar(object o)
		{
			if (o is bool)
			{
				// Example: with the flag on, set_ShowStartStopChar(false) turns it off and returns
				// true. A boxed int argument returns null and changes nothing.
				Boolean old_lgValue = _ShowStartStopChar;
				if (_ShowStartStopChar != (bool)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ShowStartStopChar", _ShowStartStopChar, o);
					_ShowStartStopChar = (bool)o;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		/// <summary>
		/// DataSourceType, ConnectionString and TableName all arrived in stream version 2 and load
		/// as null from older streams.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private string _DataSourceType;
		public string DataSourceType
		{
			get { return _DataSourceType; }
			set
			{
				if (_DataSourceType != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _DataSourceType, -1, Properties.Resources.DataElementDataLayer_DataSourceType);
					unit.SetValue = set_DataSourceType;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
					_DataSourceType = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		private object set_DataSourceType(object o)
		{
			if (o == null || o is string)
			{
				string old_lgValue = _DataSourceType;
				if (_DataSourceType != (string)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
					_DataSourceType = (string)o;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		[OptionalField(VersionAdded = 2)]
		private string _ConnectionString;
		public string ConnectionString
		{
			get { return _ConnectionString; }
			set
			{
				if (_ConnectionString != value)
				{
					// Like every field here, the previous connection string is kept as the old
					// value in the undo unit each change publishes.
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _ConnectionString, -1, Properties.Resources.DataElementDataLayer_ConnectionString);
					unit.SetValue = set_ConnectionString;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
					_ConnectionString = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		private object set_ConnectionString(object o)
		{
			// Null is accepted so undo can restore a cleared connection string. The old value is
			// returned even when it equals the argument.
			if (o == null || o is string)
			{
				string old_lgValue = _ConnectionString;
				if (_ConnectionString != (string)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
					_ConnectionString = (string)o;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		[OptionalField(VersionAdded = 2)]
		private string _TableName;
		public string TableName
		{
			get { return _TableName; }
			set
			{
				if (_TableName != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _TableName, -1, Properties.Resources.DataSource_TableName);
					unit.SetValue = set_TableName;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, value);
					_TableName = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		private object set_TableName(object o)
		{
			// Same rule as set_ConnectionString: null or a string is applied when it differs, and
			// anything else returns null.
			if (o == null || o is string)
			{
				string old_lgValue = _TableName;
				if (_TableName != (string)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, o);
					_TableName = (string)o;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		/// <summary>
		/// Older streams load 0 for both Precision and PrecisionOfAngle. Neither setter enforces a
		/// range.
		/// </summary>
		[OptionalField(VersionAdded = 2)]
		private double _Precision;
		public double Precision
		{
			get { return _Precision; }
			set
			{
				// Exact double comparison, so NaN is always treated as a change.
				if (_Precision != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _Precision, -1, Properties.Resources.Element_Precision);
					unit.SetValue = set_Precision;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, value);
					_Precision = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		private object set_Precision(object o)
		{
			if (o is double)
			{
				double old_lgValue = _Precision;
				// Exact comparison: 0.1 and a rounding neighbour of 0.1 count as different and
				// raise a notification.
				if (_Precision != (double)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, o);
					_Precision = (double)o;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		[OptionalField(VersionAdded = 2)]
		private double _PrecisionOfAngle;
		public double PrecisionOfAngle
		{
			get { return _PrecisionOfAngle; }
			set
			{
				// Like Precision, a NaN assignment always counts as a change and records a step.
				if (_PrecisionOfAngle != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _PrecisionOfAngle, -1, Properties.Resources.Element_PrecisionOfAngle);
					unit.SetValue = set_PrecisionOfAngle;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
					_PrecisionOfAngle = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		private object set_PrecisionOfAngle(object o)
		{
			if (o is double)
			{
				double old_lgValue = _PrecisionOfAngle;
				if (_PrecisionOfAngle != (double)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
					_PrecisionOfAngle = (double)o;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		/// <summary>
		/// A version 5 field, like FixedSize, so streams without it load it as null.
		/// </summary>
		[OptionalField(VersionAdded = 5)]
		private String _CharacterTemplate;
		public String CharacterTemplate
		{
			get { return _CharacterTemplate; }
			set
			{
				if (_CharacterTemplate != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _CharacterTemplate, -1, Properties.Resources.DataSource_CharacterTemplate);
					unit.SetValue = set_CharacterTemplate;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("CharacterTemplate", _CharacterTemplate, value);
					_CharacterTemplate = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		private object set_CharacterTemplate(object o)
		{
			if (o == null || o is String)
			{
				String old_lgValue = _CharacterTemplate;
				if (_CharacterTemplate != (String)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("CharacterTemplate", _CharacterTemplate, o);
					_CharacterTemplate = (String)o;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}

		/// <summary>
		/// Streams written before this field existed deserialize with a bar width of 0.
		/// </summary>
		[OptionalField(VersionAdded = 6)]
		private double _BarWidth;
		/// <summary>
		/// There is no lower bound: 0, negative values and NaN are all stored and recorded.
		/// </summary>
		public double BarWidth
		{
			get { return _BarWidth; }
			set
			{
				if (_BarWidth != value)
				{
					UnitUndo unit = new UnitUndo(UndoKind.Property, UndoKind.Property, _BarWidth, -1, Properties.Resources.BarcodeDataLayer_SetBarWidth);
					unit.SetValue = set_BarWidth;
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BarWidth", _BarWidth, value);
					_BarWidth = value;
					OnPropertyReplaced(e);
					OnBringUnitUndo(new UnitUndoEventArgs(unit));
				}
			}
		}
		private object set_BarWidth(object o)
		{
			// A boxed value of another numeric type, such as an int or float, fails the type test
			// and is ignored; undo values must be boxed doubles.
			if (o is double)
			{
				// The old width is returned even when the incoming width is equal, so a redo of a
				// no-op still has a value.
				double old_lgValue = _BarWidth;
				if (_BarWidth != (double)o)
				{
					PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BarWidth", _BarWidth, o);
					_BarWidth = (double)o;
					OnPropertyReplaced(e);
				}
				return old_lgValue;
			}
			return null;
		}
	}
}
