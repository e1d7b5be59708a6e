/*
 * Holds the editable state of a rectangle layer: its geometry, stroke and fill styling, text with
 * font and alignment, state flags, and data-binding settings. Every public setter follows one
 * order. When the new value differs, it builds a UnitUndo from the old value and wires in a
 * matching private set_ callback. It then creates a PropertyReplaceEventArgs with the old and new
 * values, stores the field, raises OnPropertyReplaced, and last hands the unit on through
 * OnBringUnitUndo. The set_ callbacks take a boxed object, check its type, store it and raise the
 * same replaced event, but none of them creates a unit, so replaying a step never adds to the
 * history. A setter and its callback share nothing but the backing field.
 */
using System;
using System.Drawing;
using Fennerel.DataLayers;
using System.Reflection;
using Fennerel.Undo;
using Fennerel.DataLayers.Lable.Properties;
using System.Runtime.Serialization;

namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// Serializable means the runtime serializer writes every backing field below. Fields marked
    /// OptionalField may be missing from a stream without making deserialization fail.
    /// </summary>
    [Serializable, Obfuscation(Exclude = true)]
    public sealed class RectangleDataLayer : DataLayer
    {
        /// <summary>
        /// OptionalField lets a stream that lacks this field still deserialize. The field is then
        /// left null, and the getter returns null.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        string _SQLCode;
        public string SQLCode
        {
            get { return _SQLCode; }
            set
            {
                // String inequality compares contents, so assigning an equal string that is a
                // different instance records no step and raises no event.
                if (_SQLCode != value)
                {
                    // The unit is built from the value before the change, together with the
                    // callback wired in on the next line. That callback can store a value without
                    // recording another step.
                    UnitUndo unit = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _SQLCode, -1, Resources.Element_SQLCode);
                    unit.SetValue = set_SQLCode;
                    PropertyReplaceEventArgs argument = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
                    // The field is assigned before OnPropertyReplaced so that handlers reading
                    // SQLCode already see the new value. The unit is handed on only after that
                    // event has run.
                    _SQLCode = value;
                    OnPropertyReplaced(argument);
                    OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo and redo callback. It changes the field and raises the change, but records no new
        /// undo unit, so replaying a step does not add to the history. It returns the value it
        /// replaced. A null argument restores null; any other non-string argument changes nothing
        /// and returns null.
        /// </summary>
        private object set_SQLCode(object o)
        {
            // The as operator yields null both for a null argument and for a non-string one, so
            // the test below checks o itself to tell the two apart.
            string case_value = o as string;
            if (o == null || case_value != null)
            {
                string ret_value = _SQLCode;
                // When the value is already equal, nothing is raised, but the current value is
                // still returned. set_Text behaves differently and returns null in that case.
                if (_SQLCode != case_value)
                {
                    PropertyReplaceEventArgs argument = new PropertyReplaceEventArgs("SQLCode", _SQLCode, case_value);
                    _SQLCode = case_value;
                    OnPropertyReplaced(argument);
                }
                return ret_value;
            }
            return null;
        }
        Size _OriginSize;
        public Size OriginSize
        {
            get
            {
                return _OriginSize;
            }
            set
            {
                // Size equality compares Width and Height, so assigning 100x50 over 100x50 records
                // no step.
                if (_OriginSize != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo,_OriginSize,-1, Resources.RectangleDataLayer_OriginSize);
                    u.SetValue = set_OriginSize;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Only a boxed Size is accepted. Null or any other type returns null and leaves the field
        /// alone. With a Size, it returns the previous size even when nothing changed: restoring
        /// 80x40 while the field is already 80x40 returns 80x40 and raises no event.
        /// </summary>
        private object set_OriginSize(object value)
        {
            if (value is Size)
            {
                Size _v = _OriginSize;
                if (_OriginSize != (Size)value)
                {
                    // The new value goes into the event args as the boxed argument, not as the
                    // unboxed Size.
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = (Size)value;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }

        Alignment _TextAlignment;
        public Alignment TextAlignment
        {
            get
            {
                return _TextAlignment;
            }
            set
            {
                // Setting the alignment it already has does nothing. Any other value records one
                // step carrying the old alignment.
                if (_TextAlignment != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _TextAlignment, -1, Resources.RectangleDataLayer_TextAlignment);
                    u.SetValue = set_TextAlignment;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
                    _TextAlignment = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Only a boxed Alignment is accepted. The previous alignment comes back whether or not it
        /// changed, and any other argument returns null.
        /// </summary>
        private object set_TextAlignment(object value)
        {
            if (value is Alignment)
            {
                Alignment _v = _TextAlignment;
                if (_TextAlignment != (Alignment)value)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
                    _TextAlignment = (Alignment)value;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }

        /// <summary>
        /// OptionalField lets a stream without this field still deserialize, leaving the lock flag
        /// false.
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
                // Flipping the flag twice in a row records two separate steps, one for each
                // change.
                if (_IsLocked != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _IsLocked, -1, Resources.RectangleDataLayer_IsLocked);
                    u.SetValue = set_IsLocked;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// A boxed bool is required. Null or another type returns null without touching the flag.
        /// With a bool, the previous flag is returned even when it is unchanged.
        /// </summary>
        private object set_IsLocked(object value)
        {
            if (value is bool)
            {
                bool _v = _IsLocked;
                if (_IsLocked != (bool)value)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = (bool)value;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }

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
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _IsSelected, -1, Resources.RectangleDataLayer_IsSelected);
                    u.SetValue = set_IsSelected;
                    // IsSelected is the only property in this class that marks its unit as
                    // Accessary. Every other setter here leaves that member unset.
                    u.Accessary = true;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// The callback itself does not touch Accessary. It only swaps the flag and raises the
        /// replaced event, just like the other bool callbacks.
        /// </summary>
        private object set_IsSelected(object value)
        {
            if (value is bool)
            {
                bool _v = _IsSelected;
                if (_IsSelected != (bool)value)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = (bool)value;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }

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
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _IsBackground, -1, Resources.RectangleDataLayer_IsBackground);
                    u.SetValue = set_IsBackground;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
                    _IsBackground = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Restoring false while the flag is true stores false, raises one event and returns true.
        /// Restoring true while it is already true returns true and raises nothing.
        /// </summary>
        private object set_IsBackground(object o)
        {
            if (o is bool)
            {
                bool _v = _IsBackground;
                if (_IsBackground != (bool)o)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);
                    _IsBackground = (bool)o;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }

        /// <summary>
        /// Color equality compares the four ARGB channels.
        /// </summary>
        Color _FontColor;
        public Color FontColor
        {
            get
            {
                return _FontColor;
            }
            set
            {
                if (_FontColor != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _FontColor, -1, Resources.RectangleDataLayer_FontColor);
                    u.SetValue = set_FontColor;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                    _FontColor = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Only a boxed Color is accepted. For example, restoring Color.Red while the field holds
        /// Color.Blue stores red and returns blue.
        /// </summary>
        private object set_FontColor(object value)
        {
            if (value is Color)
            {
                Color _v = _FontColor;
                if (_FontColor != (Color)value)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                    _FontColor = (Color)value;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }

        bool _AutoAdjectFontSize;
        public bool AutoAdjectFontSize
        {
            get
            {
                return _AutoAdjectFontSize;
            }
            set
            {
                if (_AutoAdjectFontSize != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _AutoAdjectFontSize, -1, Resources.BarcodeDataLayer_AutoAdjectFontSize);
                    u.SetValue = set_AutoAdjectFontSize;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, value);
                    _AutoAdjectFontSize = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// This follows the same bool rules as set_IsLocked. A boxed bool is stored if it differs,
        /// the previous value is returned, and anything else returns null.
        /// </summary>
        private object set_AutoAdjectFontSize(object o)
        {
            if (o is bool)
            {
                bool _v = _AutoAdjectFontSize;
                if (_AutoAdjectFontSize != (bool)o)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, o);
                    _AutoAdjectFontSize = (bool)o;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }

        Font _Font;
        public Font Font
        {
            get
            {
                return _Font;
            }
            set
            {
                // This compares Font values, so assigning a new but identical Font records no
                // undo step.
                if (_Font != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _Font, -1, Resources.RectangleDataLayer_Font);
                    u.SetValue = set_Font;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("Font", _Font, value);
                    _Font = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Callback for Font. A null argument sets the font back to null; any other non-Font
        /// argument changes nothing.
        /// </summary>
        private object set_Font(object value)
        {
            // Null passes this test. The cast of null to Font on the next lines yields null rather
            // than throwing.
            if (value == null || value is Font)
            {
                // The previous font is returned even when the argument equals it. That return
                // value can be null when no font was set.
                Font _f = _Font;
                if (_Font != (Font)value)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("Font", _Font, value);
                    _Font = (Font)value;
                    OnPropertyReplaced(arg);
                }
                return _f;
            }
            return null;
        }

        Color _StrokeColor;
        public Color StrokeColor
        {
            get
            {
                return _StrokeColor;
            }
            set
            {
                // An unchanged color records nothing. A changed one records a step that carries
                // the old color.
                if (_StrokeColor != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _StrokeColor, -1, Resources.RectangleDataLayer_SetStrokeColor);
                    u.SetValue = set_StrokeColor;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
                    _StrokeColor = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Only a boxed Color is accepted. The previous stroke color comes back whether or not it
        /// changed, and any other argument returns null.
        /// </summary>
        private object set_StrokeColor(object value)
        {
            if (value is Color)
            {
                Color _v = _StrokeColor;
                if (_StrokeColor != (Color)value)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
                    _StrokeColor = (Color)value;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }

        Color _FillColor;
        public Color FillColor
        {
            get
            {
                return _FillColor;
            }
            set
            {
                // This follows the same rule as StrokeColor, but against its own field, event name
                // and resource label.
                if (_FillColor != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _FillColor, -1, Resources.RectangleDataLayer_SetFillColor);
                    u.SetValue = set_FillColor;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
                    _FillColor = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// This behaves like set_StrokeColor: with a boxed Color, the old fill color is returned
        /// even when unchanged.
        /// </summary>
        private object set_FillColor(object value)
        {
            if (value is Color)
            {
                Color _v = _FillColor;
                if (_FillColor != (Color)value)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
                    _FillColor = (Color)value;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }

        string _Text;
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                // Assigning null over a set text counts as a change and records a step holding the
                // old text.
                if (_Text != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _Text, -1, Resources.RectangleDataLayer_SetText);
                    u.SetValue = set_Text;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("Text", _Text, value);
                    _Text = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Unlike most callbacks here, this returns null both for a non-null, non-string argument and when
        /// the text is already equal. It returns the previous text only when it actually changed
        /// something.
        /// </summary>
        private object set_Text(object o)
        {
            string str = o as string;
            // Two examples. With _Text "abc" and argument "abc", the condition fails and null is
            // returned. With argument null and _Text "abc", the text is cleared, one event is
            // raised, and "abc" is returned.
            if ((o == null || str != null) && _Text != str)
            {
                string _v = _Text;
                PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("Text", _Text, str);
                _Text = str;
                OnPropertyReplaced(arg);
                return _v;
            }
            return null;
        }

        /// <summary>
        /// All fields not set here start at their defaults: null strings and Font, empty Size and
        /// Point, zero numbers, false flags, and Color.Empty for all three colors.
        /// </summary>
        public RectangleDataLayer()
        {
            this.Name = Resources.RectangleDataLayer;
            // ID is set to a fixed key, while Name comes from the resource table.
            this.ID = "Rectangle";
        }


        Point _AnchorPoint;
        public Point AnchorPoint
        {
            get { return _AnchorPoint; }
            set
            {
                // Point equality compares X and Y, so moving the anchor to the same coordinates
                // records nothing.
                if (this._AnchorPoint != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _AnchorPoint, -1, Resources.RectangleDataLayer_SetAnchor);
                    u.SetValue = set_AnchorPoint;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, value);
                    this._AnchorPoint = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Unlike set_OriginSize, this returns null when the point is already equal. Example: with
        /// the anchor at (30,40), restoring (10,20) moves it and returns (30,40). Calling again
        /// with (10,20) then returns null and raises nothing.
        /// </summary>
        private object set_AnchorPoint(object o)
        {
            if (o is Point)
            {
                // The argument is unboxed once into a local, and that local is used for the
                // comparison, the event args and the store.
                Point a = (Point)o;
                if (_AnchorPoint != a)
                {
                    Point lastValue = _AnchorPoint;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, a);
                    _AnchorPoint = a;
                    OnPropertyReplaced(arg);
                    return lastValue;
                }
            }
            return null;
        }

        Vector _Side0;
        public Vector Side0
        {
            get { return _Side0; }
            set
            {
                // A change to the side vector records one step holding the previous vector.
                if (this._Side0 != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _Side0, -1, Resources.RectangleDataLayer_SetSide0);
                    u.SetValue = set_Side0;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("Side0", _Side0, value);
                    this._Side0 = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// This has the same shape as set_AnchorPoint. A differing Vector is stored and the old one
        /// returned, while an equal Vector or any other type returns null.
        /// </summary>
        private object set_Side0(object o)
        {
            if (o is Vector)
            {
                Vector a = (Vector)o;
                if (_Side0 != a)
                {
                    Vector lastValue = _Side0;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("Side0", _Side0, a);
                    _Side0 = a;
                    OnPropertyReplaced(arg);
                    return lastValue;
                }
            }
            return null;
        }

        Vector _Side1;
        public Vector Side1
        {
            get { return _Side1; }
            set
            {
                // This follows the same rule as Side0, but against its own field, event name and
                // resource label.
                if (this._Side1 != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _Side1, -1, Resources.RectangleDataLayer_SetSide1);
                    u.SetValue = set_Side1;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("Side1", _Side1, value);
                    this._Side1 = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// This mirrors set_Side0 for the second side: previous value on a change, otherwise null.
        /// </summary>
        private object set_Side1(object o)
        {
            if (o is Vector)
            {
                Vector a = (Vector)o;
                if (_Side1 != a)
                {
                    Vector lastValue = _Side1;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("Side1", _Side1, a);
                    _Side1 = a;
                    OnPropertyReplaced(arg);
                    return lastValue;
                }
            }
            return null;
        }

        double _LineWidth;

        public double LineWidth
        {
            get { return _LineWidth; }
            set
            {
                // Double inequality is true whenever either side is NaN, so assigning NaN over NaN
                // still records a step and raises an event.
                if (_LineWidth != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _LineWidth, -1, Resources.RectangleDataLayer_SetLineWidth);
                    u.SetValue = set_LineWidth;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("LineWidth", _LineWidth, value);
                    _LineWidth = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// The type test is exact. A boxed int such as 2 is not a double, so nothing changes and
        /// null is returned, while a boxed 2.0 is accepted.
        /// </summary>
        private object set_LineWidth(object o)
        {
            if (o is double)
            {
                double a = (double)o;
                // An equal width returns null rather than the current width. For example, with a
                // width of 1.5, restoring 1.5 returns null.
                if (_LineWidth != a)
                {
                    double lastValue = _LineWidth;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("LineWidth", _LineWidth, a);
                    _LineWidth = a;
                    OnPropertyReplaced(arg);
                    return lastValue;
                }
            }
            return null;
        }

        int _LineType;

        public int LineType
        {
            get { return _LineType; }
            set
            {
                // Any change in the integer records a step holding the previous number.
                if (_LineType != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _LineType, -1, Resources.RectangleDataLayer_SetLineType);
                    u.SetValue = set_LineType;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("LineType", _LineType, value);
                    _LineType = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Only a boxed int is accepted, so a boxed long or short returns null. Example: with
        /// LineType 2, restoring 0 stores 0, raises one event and returns 2.
        /// </summary>
        private object set_LineType(object o)
        {
            if (o is int)
            {
                int a = (int)o;
                if (_LineType != a)
                {
                    int lastValue = _LineType;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("LineType", _LineType, a);
                    _LineType = a;
                    OnPropertyReplaced(arg);
                    return lastValue;
                }
            }
            return null;
        }

        string _DataSourceName;

        public string DataSourceName
        {
            get
            {
                return _DataSourceName;
            }
            set
            {
                // String inequality compares contents. Replacing a name with null counts as a
                // change.
                if (_DataSourceName != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _DataSourceName, -1, Resources.ElementDataLayer_SetDataSourceName);
                    u.SetValue = set_DataSourceName;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
                    _DataSourceName = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// This accepts null: a null or non-string argument
        /// clears the name when one is set. It returns the previous name on a change, otherwise
        /// null.
        /// </summary>
        private object set_DataSourceName(object o)
        {
            String str = o as string;
            if (_DataSourceName != str)
            {
                String lastValue = _DataSourceName;
                PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, str);
                _DataSourceName = str;
                OnPropertyReplaced(arg);
                return lastValue;
            }
            return null;
        }

        /// <summary>
        /// BindingName follows the same undo pattern as DataSourceName, with its own field, event
        /// name and resource label.
        /// </summary>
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
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _BindingName, -1, Resources.ElementDataLayer_SetBindingName);
                    u.SetValue = set_BindingName;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
                    _BindingName = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// This works like set_DataSourceName. Any non-string argument is read as null, so passing
        /// a number clears a set binding name and returns the old name. If the name is already
        /// null, it returns null.
        /// </summary>
        private object set_BindingName(object o)
        {
            String str = o as string;
            // There is no separate type test: the comparison alone decides whether the callback
            // changes anything.
            if (_BindingName != str)
            {
                String lastValue = _BindingName;
                PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("BindingName", _BindingName, str);
                _BindingName = str;
                OnPropertyReplaced(arg);
                return lastValue;
            }
            return null;
        }

        bool _FillDataValid;

        public bool FillDataValid
        {
            get
            {
                return _FillDataValid;
            }
            set
            {
                // Setting the flag it already holds does nothing.
                if (_FillDataValid != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _FillDataValid, -1, Resources.ElementDataLayer_FillDataValid);
                    u.SetValue = set_FillDataValid;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
                    _FillDataValid = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Boolean is the same type as bool, so this follows the bool callback rules. It returns
        /// the previous flag on any boxed bool, and null otherwise.
        /// </summary>
        private object set_FillDataValid(object value)
        {
            if (value is Boolean)
            {
                Boolean _v = _FillDataValid;
                if (_FillDataValid != (Boolean)value)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
                    _FillDataValid = (Boolean)value;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }

        /// <summary>
        /// OptionalField lets a stream without this field still deserialize, leaving the format
        /// null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _DataFormat;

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
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _DataFormat, -1, Resources.DataElementDataLayer_DataFormat);
                    u.SetValue = set_DataFormat;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("DataFormat", _DataFormat, value);
                    _DataFormat = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Callback for DataFormat.
        /// </summary>
        private object set_DataFormat(object o)
        {
            // A non-null argument that is not a string returns null and leaves the format alone.
            // Null or a string returns the previous format, even when that format is unchanged.
            if (o == null || o is String)
            {
                String _v = _DataFormat;
                // Casting null to String yields null, so a null argument is compared against the
                // current value like any string.
                if (_DataFormat != (String)o)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("DataFormat", _DataFormat, o);
                    _DataFormat = (String)o;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }

        /// <summary>
        /// OptionalField lets a stream without this field still deserialize, leaving the source
        /// type null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _DataSourceType;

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
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _DataSourceType, -1, Resources.DataElementDataLayer_DataSourceType);
                    u.SetValue = set_DataSourceType;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
                    _DataSourceType = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Callback for DataSourceType.
        /// </summary>
        private object set_DataSourceType(object o)
        {
            // This follows the same rules as set_DataFormat. With the type set to "A", restoring
            // "A" returns "A" with no event, and restoring null clears it and returns "A".
            if (o == null || o is String)
            {
                String _v = _DataSourceType;
                if (_DataSourceType != (String)o)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
                    _DataSourceType = (String)o;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }
        /// <summary>
        /// OptionalField lets a stream without this field still deserialize, leaving the connection
        /// string null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _ConnectionString;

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
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _ConnectionString, -1, Resources.DataElementDataLayer_ConnectionString);
                    u.SetValue = set_ConnectionString;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
                    _ConnectionString = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Callback for ConnectionString. It returns the
        /// previous value.
        /// </summary>
        private object set_ConnectionString(object o)
        {
            // Only null or a string gets past this test. Any other type returns null and leaves
            // the connection string unchanged.
            if (o == null || o is String)
            {
                String _v = _ConnectionString;
                // The comparison uses the cast string, so null and a set value count as different,
                // while two equal strings do not.
                if (_ConnectionString != (String)o)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
                    _ConnectionString = (String)o;
                    OnPropertyReplaced(arg);

                }
                return _v;
            }
            return null;
        }
        /// <summary>
        /// OptionalField lets a stream without this field still deserialize, leaving the table name
        /// null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _TableName;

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
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _TableName, -1, Resources.DataSource_TableName);
                    u.SetValue = set_TableName;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("TableName", _TableName, value);
                    _TableName = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Callback for TableName.
        /// </summary>
        private object set_TableName(object o)
        {
            // This follows the same rules as the other nullable string callbacks. The previous
            // table name is returned on null or a string, whether or not it changed.
            if (o == null || o is String)
            {
                String _v = _TableName;
                if (_TableName != (String)o)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("TableName", _TableName, o);
                    _TableName = (String)o;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }

        /// <summary>
        /// OptionalField lets a stream without this field still deserialize, leaving the precision
        /// at 0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        double _Precision;
        public double Precision
        {
            get { return _Precision; }
            set
            {
                // As with LineWidth, double inequality is true whenever NaN is involved, so a NaN
                // assignment always records a step.
                if (_Precision != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _Precision, -1, Resources.Element_Precision);
                    u.SetValue = set_Precision;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("Precision", _Precision, value);
                    _Precision = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        private object set_Precision(object o)
        {
            // Only a boxed double is accepted. Unlike set_LineWidth, this returns the previous
            // precision even when the argument equals it.
            if (o is double)
            {
                double _v = _Precision;
                if (_Precision != (double)o)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("Precision", _Precision, o);
                    _Precision = (double)o;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }
        /// <summary>
        /// OptionalField lets a stream without this field still deserialize, leaving the value at
        /// 0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        double _PrecisionOfAngle;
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
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _PrecisionOfAngle, -1, Resources.Element_PrecisionOfAngle);
                    u.SetValue = set_PrecisionOfAngle;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
                    _PrecisionOfAngle = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        private object set_PrecisionOfAngle(object o)
        {
            // This follows the same rules as set_Precision. Example: with the field at 0.5,
            // restoring 1.0 stores 1.0 and returns 0.5.
            if (o is double)
            {
                double _v = _PrecisionOfAngle;
                if (_PrecisionOfAngle != (double)o)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
                    _PrecisionOfAngle = (double)o;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }
        /// <summary>
        /// OptionalField lets a stream without this field still deserialize, leaving the radius at
        /// 0.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        double _FilletRadius;
        public double FilletRadius
        {
            get
            {
                return _FilletRadius;
            }
            set
            {
                // Any differing double, including a negative one, is stored and recorded.
                if (_FilletRadius != value)
                {
                    UnitUndo u = new UnitUndo(UndoKind.UndoRedo, UndoKind.UndoRedo, _FilletRadius, -1, Resources.Element_FilletRadius);
                    u.SetValue = set_FilletRadius;
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("FilletRadius", _FilletRadius, value);
                    _FilletRadius = value;
                    OnPropertyReplaced(arg);
                    OnBringUnitUndo(new UnitUndoEventArgs(u));
                }
            }
        }

        /// <summary>
        /// Only a boxed double is accepted, and a boxed int returns null. With a double, the
        /// previous radius is returned whether or not it changed.
        /// </summary>
        private object set_FilletRadius(object o)
        {
            if (o is double)
            {
                double _v = _FilletRadius;
                if (_FilletRadius != (double)o)
                {
                    PropertyReplaceEventArgs arg = new PropertyReplaceEventArgs("FilletRadius", _FilletRadius, o);
                    _FilletRadius = (double)o;
                    OnPropertyReplaced(arg);
                }
                return _v;
            }
            return null;
        }


    }
}
