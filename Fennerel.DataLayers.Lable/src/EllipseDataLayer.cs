/*
 * Holds the settings of an ellipse element: its geometry, its colours, font and text, and
 * data-binding fields, with every public property declared here undoable. Each setter compares the
 * new value with its field. On a change it builds a UnitUndo from the old value and builds
 * PropertyReplaceEventArgs with the old and new values. It then stores the new value, calls
 * OnPropertyReplaced and finally passes the unit to OnBringUnitUndo. Each unit's SetValue points
 * at a private set_ helper. The helper writes a value straight into the field, calls only
 * OnPropertyReplaced, and hands back the value it displaced or null. The class is marked for
 * binary serialization, and fields tagged OptionalField may be missing from older streams.
 */
using System;
using System.Reflection;
using System.Xml.Serialization;

using Fennerel;
using Fennerel.Undo;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// Serializable makes a formatter store every instance field below, including the Font
    /// reference. A stream written before an OptionalField field existed still loads, with that
    /// field left at its default.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true)]
    public sealed class EllipseDataLayer : DataLayer
    {
        #region 属性
        /// <summary>
        /// This is the only field tagged VersionAdded = 4, and the other optional fields are tagged
        /// 2. A stream from before version 4 loads with _SQLCode null.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        string _SQLCode;
        /// <summary>
        /// This setter shows the pattern every public setter in the class repeats. Only the field,
        /// the helper, the name string and the resource caption differ from one property to the
        /// next.
        /// </summary>
        public string SQLCode
        {
            get { return _SQLCode; }
            set
            {
                // String inequality compares contents. Null and the empty string differ, so going
                // from null to "" still records an undo step.
                if (_SQLCode != value)
                {
                    // The unit is built from the value before assignment. Both kind arguments and
                    // the -1 are the same in every setter of this class.
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _SQLCode, -1, Fennerel.DataLayers.Lable.Properties.Resources.Element_SQLCode);
                    // The lambda goes to set_SQLCode rather than back through this setter.
                    // Replaying a change therefore calls OnPropertyReplaced but never produces a
                    // second UnitUndo.
                    unit.SetValue = o => set_SQLCode(o);
                    // The event arguments are created before the field is overwritten, so they
                    // hold both the old and the new value. If this line moved below the
                    // assignment, both slots would hold the new value.
                    var e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
                    _SQLCode = value;
                    // The replace notice comes before the undo unit is handed on. Both calls
                    // happen only after the field already holds the new value.
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo/redo helper. It takes the value to apply and returns the value it replaced, so the
        /// caller can swap it back the other way. A non-string is ignored and
        /// yields null.
        /// </summary>
        object set_SQLCode(object o)
        {
            // Null passes this test as a real value for the string, so a replay can set SQLCode
            // back to null.
            if (o == null || o is string)
            {
                string ret = _SQLCode;
                if (_SQLCode != (string)o)
                {
                    var e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
                    _SQLCode = (string)o;
                    OnPropertyReplaced(e);
                }
                // The old value comes back even when nothing changed. For example, with _SQLCode
                // "a", replaying "a" returns "a" and raises no notice.
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Has no OptionalField tag, unlike _SQLCode or _IsLocked.
        /// </summary>
        Size _OriginSize;
        public Size OriginSize
        {
            get { return _OriginSize; }
            set
            {
                // Size inequality compares Width and Height. A size of 0×0 compared with 0×0
                // counts as no change.
                if (_OriginSize != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _OriginSize, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_OriginSize);
                    unit.SetValue = o => set_OriginSize(o);
                    var e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Only a boxed Size passes. A boxed Point with the same numbers fails the is test, returns
        /// null and leaves the field as it was.
        /// </summary>
        object set_OriginSize(object value)
        {
            if (value is Size)
            {
                Size ret = _OriginSize;
                if (_OriginSize != (Size)value)
                {
                        var e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                        _OriginSize = (Size)value;
                    OnPropertyReplaced(e);
                }
                // As with set_SQLCode, the prior value is returned whether or not it differed from
                // the argument.
                return ret;
            }
            return null;
        }


        Alignment _TextAlignment;
        public Alignment TextAlignment
        {
            get { return _TextAlignment; }
            set
            {
                if (_TextAlignment != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _TextAlignment, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_TextAlignment);
                    unit.SetValue = o => set_TextAlignment(o);
                    var e = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
                    _TextAlignment = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        object set_TextAlignment(object value)
        {
            // Any argument that is not an Alignment, null included, returns null and changes
            // nothing.
            if (value is Alignment)
            {
                Alignment ret = _TextAlignment;
                if (_TextAlignment != (Alignment)value)
                {
                        var e = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
                        _TextAlignment = (Alignment)value;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// A stream from before version 2 loads with _IsLocked false, the bool default.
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
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _IsLocked, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_IsLocked);
                    unit.SetValue = o => set_IsLocked(o);
                    var e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        object set_IsLocked(object value)
        {
            if (value is bool)
            {
                // The old flag is captured before the compare, so a replay of the current value
                // returns that same value.
                bool ret = _IsLocked;
                if (_IsLocked != (bool)value)
                {
                        var e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                        _IsLocked = (bool)value;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        bool _IsSelected;
        public bool IsSelected
        {
            get { return _IsSelected; }
            set
            {
                if (_IsSelected != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _IsSelected, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_IsSelected);
                    unit.SetValue = o => set_IsSelected(o);
                    // This is the only unit in the class whose Accessary flag is set. Every other
                    // setter leaves it as UnitUndo's constructor sets it.
                    unit.Accessary = true;
                    var e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Selection replay uses the same bool test and return rules as set_IsLocked.
        /// </summary>
        object set_IsSelected(object value)
        {
            if (value is bool)
            {
                bool ret = _IsSelected;
                if (_IsSelected != (bool)value)
                {
                        var e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                        _IsSelected = (bool)value;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        bool _IsBackground;
        public bool IsBackground
        {
            get { return _IsBackground; }
            set
            {
                if (_IsBackground != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _IsBackground, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_IsBackground);
                    unit.SetValue = o => set_IsBackground(o);
                    var e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
                    _IsBackground = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        object set_IsBackground(object o)
        {
            // A boxed bool is required. Null or any other type returns null, and the flag keeps
            // its state.
            if (o is bool)
            {
                bool ret = _IsBackground;
                if (_IsBackground != (bool)o)
                {
                    var e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);
                    _IsBackground = (bool)o;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Until assigned, this struct field holds the default Color, which equals Color.Empty.
        /// </summary>
        Color _FontColor;
        public Color FontColor
        {
            get { return _FontColor; }
            set
            {
                // Color equality compares the four ARGB channels.
                if (_FontColor != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _FontColor, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_FontColor);
                    unit.SetValue = o => set_FontColor(o);
                    var e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                    _FontColor = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// The argument must be a boxed Color. Null or a colour given by name as a string returns
        /// null.
        /// </summary>
        object set_FontColor(object value)
        {
            if (value is Color)
            {
                Color ret = _FontColor;
                if (_FontColor != (Color)value)
                {
                        var e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                        _FontColor = (Color)value;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Declared without OptionalField, like _IsBackground and _FontColor.
        /// </summary>
        private bool _AutoAdjectFontSize;
        public bool AutoAdjectFontSize
        {
            get { return _AutoAdjectFontSize; }
            set
            {


                if (_AutoAdjectFontSize != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _AutoAdjectFontSize, -1, Fennerel.DataLayers.Lable.Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize);
                    unit.SetValue = o => set_AutoAdjectFontSize(o);
                    var e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, value);
                    _AutoAdjectFontSize = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        object set_AutoAdjectFontSize(object o)
        {
            // For example, with the flag false, replaying true stores true, calls
            // OnPropertyReplaced and returns false.
            if (o is bool)
            {
                bool ret = _AutoAdjectFontSize;
                if (_AutoAdjectFontSize != (bool)o)
                {
                    var e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, o);
                    _AutoAdjectFontSize = (bool)o;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// The setter stores the caller's Font reference as it is. Nothing in this class copies or
        /// disposes it.
        /// </summary>
        Font _Font;
        public Font Font
        {
            get { return _Font; }
            set
            {
                // Font's == compares values. A distinct Font instance with identical settings
                // counts as no change and records no undo step.
                if (_Font != value)
                {
                    // The unit keeps a reference to the previous Font object, not a copy of its
                    // settings.
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _Font, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_Font);
                    unit.SetValue = o => set_Font(o);
                    var e = new PropertyReplaceEventArgs("Font", _Font, value);
                    _Font = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Font replay follows the set_FontColor pattern: a Font argument is stored only if it
        /// differs, and the prior font is returned either way.
        /// </summary>
        object set_Font(object value)
        {
            if (value is Font)
            {
                Font ret = _Font;
                if (_Font != (Font)value)
                {
                    var e = new PropertyReplaceEventArgs("Font", _Font, value);
                    _Font = (Font)value;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        Color _StrokeColor;
        public Color StrokeColor
        {
            get { return _StrokeColor; }
            set
            {
                if (_StrokeColor != value)
                {
                    // Same kind arguments and -1 as every other setter. Only the captured colour
                    // and the caption resource are specific to this property.
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _StrokeColor, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_SetStrokeColor);
                    unit.SetValue = o => set_StrokeColor(o);
                    var e = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
                    _StrokeColor = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Colour replay helper. Colours compare by their four ARGB channels, as for FontColor.
        /// </summary>
        object set_StrokeColor(object value)
        {
            if (value is Color)
            {
                Color ret = _StrokeColor;
                if (_StrokeColor != (Color)value)
                {
                        var e = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
                        _StrokeColor = (Color)value;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Has no OptionalField tag, like the other colour fields.
        /// </summary>
        Color _FillColor;
        public Color FillColor
        {
            get { return this._FillColor; }
            set
            {
                if (_FillColor != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _FillColor, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_SetFillColor);
                    unit.SetValue = o => set_FillColor(o);
                    var e = new PropertyReplaceEventArgs("FillColor", this._FillColor, value);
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
                // The fill colour before the call is returned even when the argument equals it.
                Color ret = _FillColor;
                if (_FillColor != (Color)value)
                {
                        var e = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
                        _FillColor = (Color)value;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Text is compared and stored by reference to the same string object. No copy is made.
        /// </summary>
        string _Text;
        public string Text
        {
            get { return _Text; }
            set
            {
                if (_Text != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _Text, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_SetText);
                    unit.SetValue = o => set_Text(o);
                    var e = new PropertyReplaceEventArgs("Text", _Text, value);
                    _Text = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// A non-string or
        /// unchanged argument returns null and leaves the text as it is.
        /// </summary>
        object set_Text(object o)
        {
            // The as cast turns any non-string into null. The o == null check then separates a
            // genuine null from a failed cast.
            string str = o as string;
            if ((o == null || str != null) && _Text != str)
            {
                string ret = _Text;
                var e = new PropertyReplaceEventArgs("Text", _Text, str);
                _Text = str;
                OnPropertyReplaced(e);
                // The old text is returned only on a real change. For example, with _Text "A",
                // replaying "B" returns "A", and replaying "B" again returns null.
                return ret;
            }
            return null;
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// Name comes from the assembly resources and ID is the fixed string "Ellipse". Every other
        /// field keeps its default: doubles 0, colours Empty, Font and strings null. A formatter
        /// restoring a saved instance does not run this constructor.
        /// </summary>
        public EllipseDataLayer()
        {
            Name = Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer;
            ID = "Ellipse";
        }
        #endregion

        #region 位置大小形状等几何属性及函数
        /// <summary>
        /// Point is a struct, so reading Origin returns a copy. Changing X on that copy never
        /// reaches this field or records an undo.
        /// </summary>
        Point _Origin;
        public Point Origin
        {
            get { return _Origin; }
            set
            {
                //可撤销
                if (_Origin != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _Origin, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_SetOrigin);
                    unit.SetValue = o => set_Origin(o);
                    var e = new PropertyReplaceEventArgs("Origin", _Origin, value);
                    _Origin = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        object set_Origin(object o)
        {
            if (o is Point)
            {
                // The argument is unboxed once, so the compare, the event and the store all use
                // the same value.
                Point p = (Point)o;
                // For example, with the origin at (10,20), replaying (10,20) returns null, and
                // replaying (30,40) returns (10,20).
                if (_Origin != p)
                {
                    Point ret = _Origin;
                    var e = new PropertyReplaceEventArgs("Origin", _Origin, p);
                    _Origin = p;
                    OnPropertyReplaced(e);
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// The double compare means NaN never equals itself. Assigning NaN records a step and calls
        /// OnPropertyReplaced every time, even when the field already holds NaN.
        /// </summary>
        double _LongAxesRadii;
        public double LongAxesRadii
        {
            get { return _LongAxesRadii; }
            set
            {
                //可撤销
                if (_LongAxesRadii != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _LongAxesRadii, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_SetLongAxesRadii);
                    unit.SetValue = o => set_LongAxesRadii(o);
                    var e = new PropertyReplaceEventArgs("LongAxesRadii", _LongAxesRadii, value);
                    _LongAxesRadii = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        object set_LongAxesRadii(object o)
        {
            // A boxed int such as 5 is not a double, so it fails this test and returns null. The
            // caller must box 5.0.
            if (o is double)
            {
                double d = (double)o;
                if (_LongAxesRadii != d)
                {
                    double ret = _LongAxesRadii;
                    var e = new PropertyReplaceEventArgs("LongAxesRadii", _LongAxesRadii, d);
                    _LongAxesRadii = d;
                    OnPropertyReplaced(e);
                    // The prior radius is returned only on a change. Replaying the current value
                    // returns null.
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// The value is stored exactly as given, with no range check or wrapping, so 370 stays 370.
        /// </summary>
        double _Angle;
        public double Angle
        {
            get { return _Angle; }
            set
            {
                //可撤销
                if (_Angle != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _Angle, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_SetAngle);
                    unit.SetValue = o => set_Angle(o);
                    var e = new PropertyReplaceEventArgs("Angle", _Angle, value);
                    _Angle = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Angle replay follows set_LongAxesRadii: it needs a boxed double and returns the old
        /// angle only when the value changes.
        /// </summary>
        object set_Angle(object o)
        {
            if (o is double)
            {
                double d = (double)o;
                if (_Angle != d)
                {
                    double ret = _Angle;
                    var e = new PropertyReplaceEventArgs("Angle", _Angle, d);
                    _Angle = d;
                    OnPropertyReplaced(e);
                    return ret;
                }
            }
            return null;
        }

        /// <summary>
        /// The two radii are separate fields. Setting one never touches the other, and each change
        /// is a separate undo unit.
        /// </summary>
        double _ShortAxesRadii;
        public double ShortAxesRadii
        {
            get { return _ShortAxesRadii; }
            set
            {
                //可撤销
                if (_ShortAxesRadii != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _ShortAxesRadii, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_SetShortAxesRadii);
                    unit.SetValue = o => set_ShortAxesRadii(o);
                    var e = new PropertyReplaceEventArgs("ShortAxesRadii", _ShortAxesRadii, value);
                    _ShortAxesRadii = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        object set_ShortAxesRadii(object o)
        {
            if (o is double)
            {
                double d = (double)o;
                if (_ShortAxesRadii != d)
                {
                    // The old value is read inside the change branch, so a replay with no change
                    // reaches the final return null.
                    double ret = _ShortAxesRadii;
                    var e = new PropertyReplaceEventArgs("ShortAxesRadii", _ShortAxesRadii, d);
                    _ShortAxesRadii = d;
                    OnPropertyReplaced(e);
                    return ret;
                }
            }
            return null;
        }



        /// <summary>
        /// Shares the NaN behaviour of the other double properties, since it uses the same !=
        /// compare.
        /// </summary>
        double _LineWidth;
        public double LineWidth
        {
            get { return _LineWidth; }
            set
            {
                //可撤销
                if (_LineWidth != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _LineWidth, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_SetLineWidth);
                    unit.SetValue = o => set_LineWidth(o);
                    var e = new PropertyReplaceEventArgs("LineWidth", _LineWidth, value);
                    _LineWidth = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// For example, with the width at 1.0, replaying 2.0 stores 2.0 and returns 1.0, while a
        /// boxed int 2 returns null.
        /// </summary>
        object set_LineWidth(object o)
        {
            if (o is double)
            {
                double d = (double)o;
                if (_LineWidth != d)
                {
                    double ret = _LineWidth;
                    var e = new PropertyReplaceEventArgs("LineWidth", _LineWidth, d);
                    _LineWidth = d;
                    OnPropertyReplaced(e);
                    return ret;
                }
            }
            return null;
        }


        /// <summary>
        /// The int is stored and compared as a plain number, with no range check.
        /// </summary>
        int _LineType;
        public int LineType
        {
            get { return _LineType; }
            set
            {
                //可撤销
                if (_LineType != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _LineType, -1, Fennerel.DataLayers.Lable.Properties.Resources.EllipseDataLayer_SetLineType);
                    unit.SetValue = o => set_LineType(o);
                    var e = new PropertyReplaceEventArgs("LineType", _LineType, value);
                    _LineType = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        object set_LineType(object o)
        {
            // Only a boxed int passes. A boxed long, short or enum value fails the test even when
            // its number fits.
            if (o is int)
            {
                int i = (int)o;
                if (_LineType != i)
                {
                    int ret = _LineType;
                    var e = new PropertyReplaceEventArgs("LineType", _LineType, i);
                    _LineType = i;
                    OnPropertyReplaced(e);
                    return ret;
                }
            }
            return null;
        }

        #endregion

        #region 编辑管理
        string _DataSourceName; 
        public string DataSourceName
        {
            get { return _DataSourceName; }
            set
            {
                //可撤销
                if (_DataSourceName != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _DataSourceName, -1, Fennerel.DataLayers.Lable.Properties.Resources.ElementDataLayer_SetDataSourceName);
                    unit.SetValue = o => set_DataSourceName(o);
                    var e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
                    _DataSourceName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// There is no type test here. The as cast turns any non-string into null, so replaying a
        /// boxed 5 clears a name that was set and returns the old name.
        /// </summary>
        object set_DataSourceName(object o)
        {
            string value = o as string;
            if (_DataSourceName != value)
            {
                string ret = _DataSourceName;
                var e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
                _DataSourceName = value;
                OnPropertyReplaced(e);
                // A result of null means either that nothing changed or that the previous name was
                // null.
                return ret;
            }
            return null;
        }

        string _BindingName;
        public string BindingName
        {
            get { return _BindingName; }
            set
            {
                //可撤销
                if (_BindingName != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _BindingName, -1, Fennerel.DataLayers.Lable.Properties.Resources.ElementDataLayer_SetBindingName);
                    unit.SetValue = o => set_BindingName(o);
                    var e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
                    _BindingName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Follows the set_DataSourceName rules: a non-string argument becomes null, and the old
        /// value is returned only on a change.
        /// </summary>
        object set_BindingName(object o)
        {
            string value = o as string;
            if (_BindingName != value)
            {
                string ret = _BindingName;
                var e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
                _BindingName = value;
                OnPropertyReplaced(e);
                return ret;
            }
            return null;
        }

        bool _FillDataValid;
        public bool FillDataValid
        {
            get { return _FillDataValid; }
            set
            {
                if (_FillDataValid != value)
                {
                    // The caption comes from an ElementDataLayer resource, as for the two binding
                    // names above.
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _FillDataValid, -1, Fennerel.DataLayers.Lable.Properties.Resources.ElementDataLayer_FillDataValid);
                    unit.SetValue = o => set_FillDataValid(o);
                    var e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
                    _FillDataValid = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Unlike the binding-name helpers, a non-bool argument is rejected rather than converted.
        /// </summary>
        object set_FillDataValid(object o)
        {
            if (o is bool)
            {
                bool ret = _FillDataValid;
                if (_FillDataValid != (bool)o)
                {
                    var e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);
                    _FillDataValid = (bool)o;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Loads as null from streams written before version 2.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _DataFormat;
        public string DataFormat
        {
            get { return _DataFormat; }
            set
            {
                if (_DataFormat != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _DataFormat, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataElementDataLayer_DataFormat);
                    unit.SetValue = o => set_DataFormat(o);
                    var e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, value);
                    _DataFormat = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Null is accepted as a value. Other types return null without touching the format.
        /// </summary>
        object set_DataFormat(object o)
        {
            if (o == null || o is string)
            {
                string ret = _DataFormat;
                if (_DataFormat != (string)o)
                {
                    var e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, o);
                    _DataFormat = (string)o;
                    OnPropertyReplaced(e);
                }
                // The old format is returned even when the argument matched it.
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Tagged VersionAdded = 2 like the other data-source fields, and null when a stream lacks
        /// it.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _DataSourceType;
        public string DataSourceType
        {
            get { return _DataSourceType; }
            set
            {
                if (_DataSourceType != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _DataSourceType, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataElementDataLayer_DataSourceType);
                    unit.SetValue = o => set_DataSourceType(o);
                    var e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
                    _DataSourceType = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// As with DataFormat, replay ignores non-string arguments.
        /// </summary>
        object set_DataSourceType(object o)
        {
            if (o == null || o is string)
            {
                string ret = _DataSourceType;
                if (_DataSourceType != (string)o)
                {
                    var e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
                    _DataSourceType = (string)o;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// The connection string is kept as given. Being an ordinary instance field, it is written
        /// out with the rest of the instance when serialized.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _ConnectionString;
        public string ConnectionString
        {
            get { return _ConnectionString; }
            set
            {
                if (_ConnectionString != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _ConnectionString, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataElementDataLayer_ConnectionString);
                    unit.SetValue = o => set_ConnectionString(o);
                    var e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
                    _ConnectionString = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Replay helper. An unchanged string returns the current
        /// value without a notice.
        /// </summary>
        object set_ConnectionString(object o)
        {
            // Only null and strings get through. Any other argument returns null with the field
            // unchanged.
            if (o == null || o is string)
            {
                string ret = _ConnectionString;
                if (_ConnectionString != (string)o)
                {
                    var e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
                    _ConnectionString = (string)o;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Like the fields around it, tagged VersionAdded = 2, so it loads as null from older data.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _TableName;
        public string TableName
        {
            get { return _TableName; }
            set
            {
                if (_TableName != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _TableName, -1, Fennerel.DataLayers.Lable.Properties.Resources.DataSource_TableName);
                    unit.SetValue = o => set_TableName(o);
                    var e = new PropertyReplaceEventArgs("TableName", _TableName, value);
                    _TableName = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// For example, with the table "T1", replaying "T2" stores "T2" and returns "T1", and
        /// replaying "T2" again returns "T2" without a notice.
        /// </summary>
        object set_TableName(object o)
        {
            if (o == null || o is string)
            {
                string ret = _TableName;
                if (_TableName != (string)o)
                {
                    var e = new PropertyReplaceEventArgs("TableName", _TableName, o);
                    _TableName = (string)o;
                    OnPropertyReplaced(e);
                }
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Loads as 0 from streams that predate it, since double defaults to 0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        double _Precision;
        public double Precision
        {
            get { return _Precision; }
            set
            {
                if (_Precision != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _Precision, -1, Fennerel.DataLayers.Lable.Properties.Resources.Element_Precision);
                    unit.SetValue = o => set_Precision(o);
                    var e = new PropertyReplaceEventArgs("Precision", _Precision, value);
                    _Precision = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// The argument must be a boxed double. A boxed int such as 2 returns null and leaves the
        /// precision unchanged.
        /// </summary>
        object set_Precision(object o)
        {
            if (o is double)
            {
                double ret = _Precision;
                if (_Precision != (double)o)
                {
                    var e = new PropertyReplaceEventArgs("Precision", _Precision, o);
                    _Precision = (double)o;
                    OnPropertyReplaced(e);
                }
                // The prior precision is returned whether or not the value changed.
                return ret;
            }
            return null;
        }

        /// <summary>
        /// Separate from Precision, with its own undo unit and caption resource.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        double _PrecisionOfAngle;
        public double PrecisionOfAngle
        {
            get { return _PrecisionOfAngle; }
            set
            {
                if (_PrecisionOfAngle != value)
                {
                    UnitUndo unit = new Fennerel.Undo.UnitUndo(UndoKind.SetProperyKind, UndoKind.SetProperyKind, _PrecisionOfAngle, -1, Fennerel.DataLayers.Lable.Properties.Resources.Element_PrecisionOfAngle);
                    unit.SetValue = o => set_PrecisionOfAngle(o);
                    var e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
                    _PrecisionOfAngle = value;
                    OnPropertyReplaced(e);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Angle precision replay follows set_Precision: boxed doubles only, with the old value
        /// returned even without a change.
        /// </summary>
        object set_PrecisionOfAngle(object o)
        {
            if (o is double)
            {
                double ret = _PrecisionOfAngle;
                if (_PrecisionOfAngle != (double)o)
                {
                    var e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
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
