/*
 * Holds the editable settings of a PDF417 barcode layer: placement (anchor point, two side
 * vectors, fixed and origin sizes), symbol parameters (module width, bar width ratio,
 * error-correction level, rows, columns), colors, content strings and data-binding details. Every
 * public setter runs one sequence: return on an equal value, build an undo unit holding the old
 * value and a private callback, build the change arguments, assign, raise OnPropertyReplaced, then
 * pass the unit to OnBringUnitUndo. Each private set_ callback type-checks a boxed value, assigns
 * it and raises OnPropertyReplaced without producing a unit, returning the replaced value or null.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using Fennerel.DataLayers.Lable.Properties;
using Fennerel.Undo;
namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// 扩展PDF417层
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public sealed class Pdf417DataLayer : DataLayer
    {
        #region Field
        /// <summary>
        /// Added in serialization version 5 together with _IsFixedSize, so a stream written before
        /// that version lacks both; after such a read they keep their type's default value, which
        /// for _IsFixedSize is false.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        private Size _FixedSize;
        [OptionalField(VersionAdded = 5)]
        private Boolean _IsFixedSize;
        /// <summary>
        /// Marked as version 4, so layers read from older streams come back with a null SQL code
        /// rather than failing deserialization.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private String _SQLCode;
        /// <summary>
        /// Unlike the fields tagged OptionalField, this one carries no version marker, so the
        /// serializer expects it in every stream it reads; only tagged members may be absent.
        /// </summary>
        private String _RuleString;

        private String _BaseString;

        /// <summary>
        /// Optional since version 2; a layer read from an earlier stream is unlocked, because a
        /// missing bool field stays false.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private bool _IsLocked;

        private bool _IsSelected;

        private bool _IsBackground;

        private Size _OriginSize;
        private Color _BackgroundColor;
        private Color _ForegroundColor;
        private String _Code;

        private Point _AnchorPoint;
        private Vector _Side0;

        private Vector _Side1;

        private float _ModuleWidth;
        private String _DataSourceName;
        private String _BindingName;
        private Boolean _FillDataValid;

        private Int32 _ErrorCorrect;

        private Single _BarWidthRatio;

        private Int32 _Columns;

        private Int32 _Rows;


        /// <summary>
        /// This field and the four after it form the version 2 group; when absent from a stream the
        /// three strings stay null and both precision values stay 0.0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _DataSourceType;

        [OptionalField(VersionAdded = 2)]
        private string _ConnectionString;

        [OptionalField(VersionAdded = 2)]
        private string _TableName;

        [OptionalField(VersionAdded = 2)]
        private double _Precision;

        [OptionalField(VersionAdded = 2)]
        private double _PrecisionOfAngle;
        #endregion

        #region Property
        /// <summary>
        /// 获取或设置固定大小
        /// </summary>
        public Size FixedSize
        {
            get { return _FixedSize; }
            set
            {
                // An equal value returns at once, so assigning the current size again records no
                // undo unit and raises no event.
                if (_FixedSize != value)
                {
                    // The unit captures the size as it is before the change plus set_FixedSize as
                    // its callback; every property here passes the same TemporaryProperty and
                    // Common kinds and -1 to UnitUndo, differing only in old value, resource text
                    // and callback.
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _FixedSize, -1, Resources.Pdf417DataLayer_FixedSize) { SetValue = set_FixedSize };
                    // Built before the assignment so the arguments hold the old value next to the
                    // new one; moving this line after the assignment would report the new size as
                    // both.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FixedSize", _FixedSize, value);
                    _FixedSize = value;
                    // Listeners hear about the change before the undo unit is handed on, so at the
                    // time OnBringUnitUndo runs the field already holds the new size.
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Applies a boxed Size; any other argument, null included, returns null and leaves the
        /// field alone. A Size argument always returns the value held before the call, even when it
        /// equals the argument and no event fires. Example: field A, argument B gives field B, an
        /// event A to B, and a return of A.
        /// </summary>
        private object set_FixedSize(object value)
        {
            if (value is Size)
            {
                // Taken before the comparison so the pre-call value can be returned on both the
                // changed and the unchanged path.
                Size i = _FixedSize;
                if (_FixedSize != (Size)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FixedSize", _FixedSize, value);
                    _FixedSize = (Size)value;
                    OnPropertyReplaced(e);
                }
                return i;
            }
            return null;
        }
        /// <summary>
        /// 获取或设置是否为固定大小
        /// </summary>
        public Boolean IsFixedSize
        {
            get { return _IsFixedSize; }
            set
            {
                // Same guard as the other setters: true assigned over true produces neither an
                // event nor a unit.
                if (_IsFixedSize != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _IsFixedSize, -1, Resources.Pdf417DataLayer_IsFixedSize) { SetValue = set_IsFixedSize };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsFixedSize", _IsFixedSize, value);
                    _IsFixedSize = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Restores a boxed bool without creating an undo unit. A boxed int such as 1 fails the
        /// is-bool test and returns null, while a boxed true over a field already true returns true
        /// and raises nothing.
        /// </summary>
        private object set_IsFixedSize(object value)
        {
            if (value is bool)
            {
                bool i = _IsFixedSize;
                if (_IsFixedSize != (bool)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsFixedSize", _IsFixedSize, value);
                    _IsFixedSize = (Boolean)value;
                    OnPropertyReplaced(e);
                }
                return i;
            }
            return null;
        }
        /// <summary>
        /// 获取或设置这个层的SQL代码
        /// </summary>
        public String SQLCode
        {
            get { return _SQLCode; }
            set
            {
                // String inequality compares characters, not references, so a different instance
                // with the same text records nothing; null and the empty string do count as
                // different values.
                if (_SQLCode != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _SQLCode, -1, Resources.Element_SQLCode) { SetValue = set_SQLCode };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
                    _SQLCode = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo callback for SQLCode.
        /// </summary>
        private object set_SQLCode(object o)
        {
            // Null is accepted as a real value because casting null to String succeeds; any other
            // non-string type returns null with no change. A null return therefore means either a
            // rejected argument or an old value that was itself null.
            if (o == null || o is String)
            {
                String old = _SQLCode;
                // The comparison follows the type check, so the cast to String cannot throw here.
                if (_SQLCode != (String)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
                    _SQLCode = (String)o;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
        }

        public String RuleString
        {
            get { return _RuleString; }
            set
            {
                // Assigning null over a non-null rule string, or the reverse, passes this guard
                // and records a unit whose stored value may be null.
                if (_RuleString != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _RuleString, -1, Resources.Pdf417DataLayer_SetRuleString) { SetValue = set_RuleString };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("RuleString", _RuleString, value);
                    _RuleString = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo callback for RuleString. Unlike the Size and bool callbacks, it returns null
        /// when the value is already current, so a no-op restore yields
        /// null instead of the old value.
        /// </summary>
        private object set_RuleString(object o)
        {
            // The as cast turns any non-string into null; the test that follows keeps such an
            // argument from being treated as a request to clear the field. Example: argument 5
            // gives s null with o non-null, so the method returns null and the field stays.
            String s = o as String;
            if ((o == null || s != null) && _RuleString != s)
            {
                String old = _RuleString;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("RuleString", _RuleString, s);
                _RuleString = s;
                OnPropertyReplaced(e);
                return old;
            }
            return null;
        }
        public String BaseString
        {
            get { return _BaseString; }
            set
            {
                // Same string-equality guard as RuleString; only a change in text, or between null
                // and a string, produces an undo unit.
                if (_BaseString != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _BaseString, -1, Resources.Pdf417DataLayer_SetBaseString) { SetValue = set_BaseString };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BaseString", _BaseString, value);
                    _BaseString = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo callback for BaseString; returns the replaced string, or null when the argument is
        /// already equal.
        /// </summary>
        private object set_BaseString(object o)
        {
            // Example: field "A", argument "B" sets the field to "B" and returns "A"; calling
            // again with "B" returns null and raises nothing.
            String s = o as String;
            if ((o == null || s != null) && _BaseString != s)
            {
                String old = _BaseString;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BaseString", _BaseString, s);
                _BaseString = s;
                OnPropertyReplaced(e);
                return old;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置是否禁止编辑
        /// </summary>
        public bool IsLocked
        {
            get { return _IsLocked; }
            set
            {
                if (_IsLocked != value)
                {
                    // The unit takes the current lock state before it flips, so its callback can
                    // be handed back that bool later.
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _IsLocked, -1, Resources.Pdf417DataLayer_IsLocked) { SetValue = set_IsLocked };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Mirrors set_IsFixedSize: a boxed bool always returns the previous state, a non-bool
        /// returns null without touching the field.
        /// </summary>
        private object set_IsLocked(object value)
        {
            if (value is bool)
            {
                bool i = _IsLocked;
                if (_IsLocked != (bool)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = (bool)value;
                    OnPropertyReplaced(e);
                }
                return i;
            }
            return null;
        }

        /// <summary>
        /// 是否已经选择
        /// </summary>
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected != value)
                {
                    // Built the same way as every other unit here, but adjusted on the next line
                    // before it is raised.
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _IsSelected, -1, Resources.Pdf417DataLayer_IsSelected) { SetValue = set_IsSelected };
                    // IsSelected is the only property in this class that sets Accessary on its
                    // unit; every other property leaves that member as the UnitUndo constructor
                    // sets it.
                    unit.Accessary = true;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Changes the selection through the same path as the setter minus the unit, so restoring
        /// it raises OnPropertyReplaced but passes nothing to OnBringUnitUndo.
        /// </summary>
        private object set_IsSelected(object value)
        {
            if (value is bool)
            {
                bool i = _IsSelected;
                if (_IsSelected != (bool)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = (bool)value;
                    OnPropertyReplaced(e);
                }
                return i;
            }
            return null;
        }

        public bool IsBackground
        {
            get { return _IsBackground; }
            set
            {
                if (_IsBackground != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _IsBackground, -1, Resources.Pdf417DataLayer_IsBackground) { SetValue = set_IsBackground };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
                    _IsBackground = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// A boxed false over a field already false returns false with no event; a non-bool returns
        /// null.
        /// </summary>
        private object set_IsBackground(object o)
        {
            if (o is bool)
            {
                bool old = _IsBackground;
                if (_IsBackground != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);
                    _IsBackground = (bool)o;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        public Size OriginSize
        {
            get { return _OriginSize; }
            set
            {
                // No code here links OriginSize to FixedSize or IsFixedSize; each of the three
                // changes, and is undone, on its own.
                if (_OriginSize != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _OriginSize, -1, Resources.Pdf417DataLayer_OriginSize) { SetValue = set_OriginSize };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Same contract as set_FixedSize: the pre-call size is returned for any Size argument,
        /// null for anything else.
        /// </summary>
        private object set_OriginSize(object value)
        {
            if (value is Size)
            {
                Size i = _OriginSize;
                if (_OriginSize != (Size)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = (Size)value;
                    OnPropertyReplaced(e);
                }
                return i;
            }
            return null;
        }

        public Color BackgroundColor
        {
            get { return _BackgroundColor; }
            set
            {
                if (_BackgroundColor != value)
                {
                    // BackgroundColor and ForegroundColor both pass
                    // Resources.Pdf417DataLayer_SetFillColor, so their units carry the same
                    // resource text and differ only in callback and stored color.
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _BackgroundColor, -1, Resources.Pdf417DataLayer_SetFillColor) { SetValue = set_BackgroundColor };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BackgroundColor", _BackgroundColor, value);
                    _BackgroundColor = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Returns the color held before the call for every Color argument, equal or not; only a
        /// non-Color argument yields null.
        /// </summary>
        private object set_BackgroundColor(object value)
        {
            if (value is Color)
            {
                Color i = _BackgroundColor;
                if (_BackgroundColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BackgroundColor", _BackgroundColor, value);
                    _BackgroundColor = (Color)value;
                    OnPropertyReplaced(e);
                }
                return i;
            }
            return null;
        }

        public Color ForegroundColor
        {
            get { return _ForegroundColor; }
            set
            {
                if (_ForegroundColor != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty, UndoKind.
                        Common, _ForegroundColor, -1, Resources.Pdf417DataLayer_SetFillColor) { SetValue = set_ForegroundColor };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ForegroundColor", _ForegroundColor, value);
                    _ForegroundColor = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Same contract as set_BackgroundColor, writing _ForegroundColor and naming
        /// "ForegroundColor" in the event.
        /// </summary>
        private object set_ForegroundColor(object value)
        {
            if (value is Color)
            {
                Color i = _ForegroundColor;
                if (_ForegroundColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ForegroundColor", _ForegroundColor, value);
                    _ForegroundColor = (Color)value;
                    OnPropertyReplaced(e);
                }
                return i;
            }
            return null;
        }



        public String Code
        {
            get { return _Code; }
            set
            {
                // The content string uses the same character comparison as the other strings, so
                // re-entering identical text records nothing.
                if (_Code != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _Code, -1, Resources.Pdf417DataLayer_SetCode) { SetValue = set_Code };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Code", _Code, value);
                    _Code = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo callback for Code; returns null for an unchanged value,
        /// otherwise the replaced content.
        /// </summary>
        private object set_Code(object o)
        {
            // Follows set_RuleString: a non-string non-null argument returns null, and an equal
            // value also returns null, so only a real change returns the replaced content.
            String s = o as String;
            if ((o == null || s != null) && _Code != s)
            {
                String old = _Code;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Code", _Code, s);
                _Code = s;
                OnPropertyReplaced(e);
                return old;
            }
            return null;
        }
        /// <summary>
        /// Only Name and ID are assigned, so every field of this class starts at its type default,
        /// for example _ModuleWidth 0, _Rows 0 and null strings. Deserialization through the
        /// formatter attributes used here does not run this constructor.
        /// </summary>
        public Pdf417DataLayer()
        {
            Name = Resources.Pdf417DataLayer;
            ID = "PDF417";
        }

        public Point AnchorPoint
        {
            get { return _AnchorPoint; }
            set
            {
                if (_AnchorPoint != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _AnchorPoint, -1, Resources.Pdf417DataLayer_SetAnchor) { SetValue = set_AnchorPoint };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, value);
                    _AnchorPoint = value;
                    // Two statements share this line but keep the usual order: the event first,
                    // then the unit.
                    OnPropertyReplaced(e); OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Returns the old point only when it differs from the argument; an equal point or a
        /// non-Point argument both return null. That differs from set_FixedSize, which returns the
        /// old value on an equal argument too. Example: field P, argument Q gives field Q and
        /// returns P; a second call with Q returns null.
        /// </summary>
        private object set_AnchorPoint(object o)
        {
            if (o is Point)
            {
                // The argument is unboxed once and reused for the comparison, the event and the
                // assignment.
                Point i = (Point)o;
                if (_AnchorPoint != i)
                {
                    Point old = _AnchorPoint;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, i);
                    _AnchorPoint = i;
                    OnPropertyReplaced(e);
                    return old;
                }
            }
            return null;
        }
        public Vector Side0
        {
            get { return _Side0; }
            set
            {
                if (_Side0 != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _Side0, -1, Resources.Pdf417DataLayer_SetSide0) { SetValue = set_Side0 };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", _Side0, value);
                    _Side0 = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Same contract as set_AnchorPoint, for the first side vector: the old vector is returned
        /// only on a real change.
        /// </summary>
        private object set_Side0(object o)
        {
            if (o is Vector)
            {
                Vector i = (Vector)o;
                if (_Side0 != i)
                {
                    Vector old = _Side0;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", _Side0, i);
                    _Side0 = i;
                    OnPropertyReplaced(e);
                    return old;
                }
            }
            return null;
        }
        public Vector Side1
        {
            get { return _Side1; }
            set
            {
                if (_Side1 != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _Side1, -1, Resources.Pdf417DataLayer_SetSide1) { SetValue = set_Side1 };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", _Side1, value);
                    _Side1 = value;
                    OnPropertyReplaced(e); OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Same contract as set_Side0, writing _Side1; equal or non-Vector arguments return null.
        /// </summary>
        private object set_Side1(object o)
        {
            if (o is Vector)
            {
                Vector i = (Vector)o;
                if (_Side1 != i)
                {
                    Vector old = _Side1;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", _Side1, i);
                    _Side1 = i;
                    OnPropertyReplaced(e);
                    return old;
                }
            }
            return null;
        }

        public float ModuleWidth
        {
            get { return _ModuleWidth; }
            set
            {
                // Float inequality is exact, and NaN never equals itself, so assigning float.NaN
                // passes this guard every time and records a new unit each time.
                if (_ModuleWidth != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _ModuleWidth, -1, Resources.Pdf417DataLayer_SetModuleWidth) { SetValue = set_ModuleWidth };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ModuleWidth", _ModuleWidth, value);
                    _ModuleWidth = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Only a boxed float is accepted; a boxed double such as 2.0 fails the is-float test and
        /// returns null. The old width is returned only when it differs from the argument.
        /// </summary>
        private object set_ModuleWidth(object o)
        {
            if (o is float)
            {
                float p = (float)o;
                if (_ModuleWidth != p)
                {
                    float i = _ModuleWidth;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ModuleWidth", _ModuleWidth, p);
                    _ModuleWidth = p;
                    OnPropertyReplaced(e);
                    return i;
                }
            }
            return null;
        }

        public String DataSourceName
        {
            get { return _DataSourceName; }
            set
            {
                if (_DataSourceName != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _DataSourceName, -1, Resources.ElementDataLayer_SetDataSourceName) { SetValue = set_DataSourceName };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
                    _DataSourceName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// There is no type test here: any non-string argument becomes null through the as cast.
        /// Example: field "orders", argument 42 sets the field to null and returns "orders"; with
        /// the field already null the same call returns null.
        /// </summary>
        private object set_DataSourceName(object o)
        {
            String p = o as String;
            if (_DataSourceName != p)
            {
                String i = _DataSourceName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, p);
                _DataSourceName = p;
                OnPropertyReplaced(e);
                return i;
            }
            return null;
        }
        public String BindingName
        {
            get { return _BindingName; }
            set
            {
                if (_BindingName != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _BindingName, -1, Resources.ElementDataLayer_SetBindingName) { SetValue = set_BindingName };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
                    _BindingName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Behaves like set_DataSourceName: a non-string argument clears a non-null binding name,
        /// and an equal value returns null.
        /// </summary>
        private object set_BindingName(object o)
        {
            String p = o as String;
            if (_BindingName != p)
            {
                String i = _BindingName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, p);
                _BindingName = p;
                OnPropertyReplaced(e);
                return i;
            }
            return null;
        }
        public bool FillDataValid
        {
            get { return _FillDataValid; }
            set
            {
                if (_FillDataValid != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _FillDataValid, -1, Resources.ElementDataLayer_FillDataValid) { SetValue = set_FillDataValid };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
                    _FillDataValid = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// A boxed bool always returns the previous flag; anything else returns null with no
        /// change.
        /// </summary>
        private object set_FillDataValid(object o)
        {
            if (o is bool)
            {
                bool old = _FillDataValid;
                if (_FillDataValid != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);
                    _FillDataValid = (bool)o;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// 获取或设置错误更正等级
        /// </summary>
        public int ErrorCorrect
        {
            get { return _ErrorCorrect; }
            set
            {
                // Any int is stored, negative or large, since no range is checked here; only
                // equality decides whether a unit is recorded.
                if (_ErrorCorrect != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _ErrorCorrect, -1, Resources.Pdf417DataLayer_ErrorCorrect) { SetValue = set_ErrorCorrect };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ErrorCorrect", _ErrorCorrect, value);
                    _ErrorCorrect = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Accepts a boxed int only, so a boxed long or short with the same number returns null and
        /// leaves the level unchanged.
        /// </summary>
        private object set_ErrorCorrect(object o)
        {
            if (o is int)
            {
                int old = _ErrorCorrect;
                if (_ErrorCorrect != (int)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ErrorCorrect", _ErrorCorrect, o);
                    _ErrorCorrect = (int)o;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        public float BarWidthRatio
        {
            get { return _BarWidthRatio; }
            set
            {
                // Like ModuleWidth, the comparison is exact, so 0.5f over 0.5f records nothing
                // while NaN always passes; zero and negative ratios are stored as given.
                if (_BarWidthRatio != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _BarWidthRatio, -1, Resources.Pdf417DataLayer_SetBarWidthRatio) { SetValue = set_BarWidthRatio };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BarWidthRatio", _BarWidthRatio, value);
                    _BarWidthRatio = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// A boxed float is required; the previous ratio is returned whether or not it changed.
        /// </summary>
        private object set_BarWidthRatio(object o)
        {
            if (o is float)
            {
                float old = _BarWidthRatio;
                if (_BarWidthRatio != (float)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BarWidthRatio", _BarWidthRatio, o);
                    _BarWidthRatio = (Single)o;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        public int Columns
        {
            get { return _Columns; }
            set
            {
                // No limit is applied to the column count here; 0 or a negative value is stored
                // and recorded like any other.
                if (_Columns != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _Columns, -1, Resources.Pdf417DataLayer_SetColumns) { SetValue = set_Columns };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Columns", _Columns, value);
                    _Columns = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Same boxed-int rule as set_ErrorCorrect: the old column count is returned for any int
        /// argument, null otherwise.
        /// </summary>
        private object set_Columns(object o)
        {
            if (o is int)
            {
                int old = _Columns;
                if (_Columns != (int)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Columns", _Columns, o);
                    _Columns = (Int32)o;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        public int Rows
        {
            get { return _Rows; }
            set
            {
                // As with Columns, the row count is stored unchecked.
                if (_Rows != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _Rows, -1, Resources.Pdf417DataLayer_SetRows) { SetValue = set_Rows };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Rows", _Rows, value);
                    _Rows = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Returns the previous row count for any boxed int, equal or not.
        /// </summary>
        private object set_Rows(object o)
        {
            if (o is int)
            {
                int old = _Rows;
                if (_Rows != (int)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Rows", _Rows, o);
                    _Rows = (int)o;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        public String DataSourceType
        {
            get { return _DataSourceType; }
            set
            {
                if (_DataSourceType != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _DataSourceType, -1, Resources.DataElementDataLayer_DataSourceType) { SetValue = set_DataSourceType };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
                    _DataSourceType = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo callback for DataSourceType.
        /// </summary>
        private object set_DataSourceType(object o)
        {
            // Null and strings are both accepted; the old value is returned even when nothing
            // changes, so a null return can also mean the field was null.
            if (o == null || o is String)
            {
                string old = _DataSourceType;
                if (_DataSourceType != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
                    _DataSourceType = (string)o;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        public String ConnectionString
        {
            get { return _ConnectionString; }
            set
            {
                if (_ConnectionString != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _ConnectionString, -1, Resources.DataElementDataLayer_ConnectionString) { SetValue = set_ConnectionString };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
                    _ConnectionString = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Undo callback for ConnectionString.
        /// </summary>
        private object set_ConnectionString(object o)
        {
            // Same contract as set_DataSourceType, applied to the connection string.
            if (o == null || o is String)
            {
                string old = _ConnectionString;
                if (_ConnectionString != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
                    _ConnectionString = (string)o;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }
        /// <summary>
        /// 获取或设置空间表名称
        /// </summary>
        public String TableName
        {
            get { return _TableName; }
            set
            {
                if (_TableName != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _TableName, -1, Resources.DataSource_TableName) { SetValue = set_TableName };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, value);
                    _TableName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo callback for TableName.
        /// </summary>
        private object set_TableName(object o)
        {
            // Same contract as set_SQLCode: null or a string is applied, any other type returns
            // null with the table name kept.
            if (o == null || o is String)
            {
                String old = _TableName;
                if (_TableName != (String)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, o);
                    _TableName = (String)o;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }
        public double Precision
        {
            get { return _Precision; }
            set
            {
                // Double comparison is exact, so values that print alike can still differ: 0.1 +
                // 0.2 assigned over 0.3 counts as a change and records a unit.
                if (_Precision != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _Precision, -1, Resources.Element_Precision) { SetValue = set_Precision };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, value);
                    _Precision = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// A boxed float such as 0.5f fails the is-double test and returns null; a boxed double
        /// always returns the previous precision.
        /// </summary>
        private object set_Precision(object o)
        {
            if (o is double)
            {
                double old = _Precision;
                if (_Precision != (Double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, o);
                    _Precision = (double)o;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        public double PrecisionOfAngle
        {
            get { return _PrecisionOfAngle; }
            set
            {
                // Exact comparison as in Precision; any bit-level difference in the angle
                // precision records a unit.
                if (_PrecisionOfAngle != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.TemporaryProperty,
                        UndoKind.Common, _PrecisionOfAngle, -1, Resources.Element_PrecisionOfAngle) { SetValue = set_PrecisionOfAngle };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
                    _PrecisionOfAngle = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Same contract as set_Precision: the previous angle precision is returned for any boxed
        /// double, null for any other type.
        /// </summary>
        private object set_PrecisionOfAngle(object o)
        {
            if (o is double)
            {
                double old = _PrecisionOfAngle;
                if (_PrecisionOfAngle != (Double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
                    _PrecisionOfAngle = (double)o;
                    OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }
        #endregion
    }
}
