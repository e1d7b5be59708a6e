/*
 * Holds the editable state of a polyline element (its point list, stroke, fill, label text and
 * font, and fields that tie it to a data source) and makes each property change undoable. Every
 * public setter that receives a different value first captures the old value in a UnitUndo, then
 * updates the backing field, raises OnPropertyReplaced and passes the unit on through
 * OnBringUnitUndo. The unit's SetValue delegate calls a private set_ helper that applies a
 * replayed value and raises the same event, but records no new unit, and then hands back the value
 * it displaced. The Points collection is registered as a child undo source both on construction
 * and after deserialization, because formatter deserialization skips the constructor.
 */
using System;
using System.Runtime.Serialization;
using Fennerel.Undo;

namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// Every instance field, including _Points and each backing field, goes through the runtime
    /// formatter. Fields added after the first layout carry OptionalField, so streams written
    /// before them still load and leave those fields at their defaults.
    /// </summary>
    [Serializable]
    [global::System.Reflection.Obfuscation(Exclude = true)]
    public sealed class PolylineDataLayer : DataLayer
    {
        /// <summary>
        /// The display name comes from the resource table and the ID is the fixed text "Polyline".
        /// The _Points field initializer has already run before this body, so Points is not null
        /// when it is registered.
        /// </summary>
        public PolylineDataLayer()
        {
            this.Name = Properties.Resources.PolylineDataLayer;
            this.ID = "Polyline";
            // Registers the point list with the base class's child undo handling. The same call is
            // repeated in OnDeserialized; an object built in only one of the two ways must not
            // miss it.
            this.AddChildUndo(this.Points);

        }
        /// <summary>
        /// Formatter deserialization creates the object without running the constructor or field
        /// initializers, so the child undo registration made in the constructor would be absent.
        /// This callback runs once all fields are restored, so _Points already holds the
        /// deserialized list when it is registered.
        /// </summary>
        [OnDeserialized]
        void OnDeserialized(StreamingContext context)
        {
            this.AddChildUndo(this.Points);
        }

        /// <summary>
        /// VersionAdded = 4 is the newest marker in this class. A stream that lacks this field
        /// loads with _SQLCode left null instead of failing.
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        string _SQLCode;
        /// <summary>
        /// Shows the pattern every undoable property here follows: compare, build the undo unit
        /// from the old value, build event args, assign, raise PropertyReplaced, then hand the unit
        /// to OnBringUnitUndo.
        /// </summary>
        public string SQLCode
        {
            get { return _SQLCode; }
            set
            {
                // String != compares contents, so assigning an equal string from another instance
                // records nothing. Null and "" differ, so changing null to "" raises the event and
                // records a unit.
                if (_SQLCode != value)
                {
                    // The unit is created before the field changes, so the value it carries is the
                    // one an undo should restore. For example, changing "A" to "B" stores "A"
                    // here.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _SQLCode, -1, Properties.Resources.Element_SQLCode);
                    // Replay goes through set_SQLCode, not through this setter, so undoing or
                    // redoing raises PropertyReplaced without pushing another undo unit onto the
                    // history.
                    unit.SetValue = delegate(object o)
                    {
                        return set_SQLCode(o);
                    };
                    // The args are built before the assignment so that they hold both the old
                    // value and the new one.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);
                    // The field is assigned before the event is raised, so handlers that read
                    // SQLCode already see the new value.
                    _SQLCode = value;
                    this.OnPropertyReplaced(e);
                    // The unit is handed on last, after listeners have reacted to the change. If
                    // the value was unchanged, the method has already skipped this whole block and
                    // nothing is recorded.
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Applies a value coming from undo or redo and returns the value it replaced, which the
        /// undo system can keep for the reverse step. A non-string argument changes nothing
        /// and returns null.
        /// </summary>
        object set_SQLCode(object o)
        {
            // as yields null for both a null argument and a non-string one, so the next test needs
            // o itself to tell them apart.
            string str = o as String;
            if (o == null || str != null)
            {
                // old is captured whether or not the value changes. Replaying "A" while the field
                // holds "A" returns "A" and raises no event.
                string old = this._SQLCode;
                if (this._SQLCode != str)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, str);
                    _SQLCode = str;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// Not marked OptionalField, so the formatter expects this field in every stream it reads
        /// for this class.
        /// </summary>
        double _Angle;
        public double Angle
        {
            get { return _Angle; }
            set
            {
                // Plain double comparison. NaN never equals itself, so assigning NaN while the
                // field already holds NaN still raises the event and records a new unit each time.
                if (_Angle != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _Angle, -1, Properties.Resources.PolylineDataLayer_SetAngle);
                    unit.SetValue = delegate(object o)
                    {
                        return set_Angle(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Angle", _Angle, value);
                    _Angle = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        object set_Angle(object o)
        {
            // The is test matches only a boxed double. A boxed int such as 30 fails it, so the
            // method returns null and leaves the angle unchanged.
            if (o is double)
            {
                double value = (double)o;
                // Unlike set_SQLCode, this helper returns null when the value already matches.
                // With _Angle at 30, replaying 30.0 returns null, while replaying 0.0 sets 0 and
                // returns 30.
                if (this._Angle != value)
                {
                    double old = this._Angle;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Angle", _Angle, value);
                    _Angle = value;
                    this.OnPropertyReplaced(e);
                    return old;
                }
            }
            return null;
        }

        /// <summary>
        /// Not OptionalField, so this field must be present in every stream, like _Angle and
        /// _TextAlignment.
        /// </summary>
        Size _OriginSize;
        public Size OriginSize
        {
            get { return _OriginSize; }
            set
            {
                // Equality here is the Size type's own != operator. Only a difference by that test
                // produces an event and an undo unit.
                if (_OriginSize != value)
                {
                    // _OriginSize is passed as object, so the unit receives a boxed snapshot of
                    // the old size.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _OriginSize, -1, Properties.Resources.PolylineDataLayer_OriginSize);
                    unit.SetValue = delegate(object o)
                    {
                        return set_OriginSize(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// After the is test, each (Size) cast unboxes safely. The method returns the old size even
        /// when it equals the argument, so the undo system gets a value back in both cases.
        /// </summary>
        object set_OriginSize(object value)
        {
            if (value is Size)
            {
                Size old = this._OriginSize;
                if (this._OriginSize != (Size)value)
                {
                    // value goes into the args still boxed, as object, where the public setter
                    // passes the typed size.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = (Size)value;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// The Alignment field is not OptionalField and is expected in every stream.
        /// </summary>
        Alignment _TextAlignment;
        public Alignment TextAlignment
        {
            get { return _TextAlignment; }
            set
            {
                if (_TextAlignment != value)
                {
                    // The old alignment is captured before assignment so undo restores exactly the
                    // previous setting.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _TextAlignment, -1, Properties.Resources.PolylineDataLayer_TextAlignment);
                    unit.SetValue = delegate(object o)
                    {
                        return set_TextAlignment(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
                    _TextAlignment = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Only a boxed Alignment passes the is test. Any other type, including a plain boxed int,
        /// returns null with no change.
        /// </summary>
        object set_TextAlignment(object value)
        {
            if (value is Alignment)
            {
                // old is returned whether or not the alignment changed, which matches the pattern
                // of set_OriginSize.
                Alignment old = this._TextAlignment;
                if (this._TextAlignment != (Alignment)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
                    _TextAlignment = (Alignment)value;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// Streams written before version 2 lack this field and load with the element unlocked
        /// (false).
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        bool _IsLocked;
        /// <summary>
        /// No other member in this class reads IsLocked; its value is stored, raised and recorded
        /// like any other property.
        /// </summary>
        public bool IsLocked
        {
            get { return _IsLocked; }
            set
            {
                if (_IsLocked != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _IsLocked, -1, Properties.Resources.PolylineDataLayer_IsLocked);
                    unit.SetValue = delegate(object o)
                    {
                        return set_IsLocked(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Returns the previous flag even when the argument matches it. A non-bool argument returns
        /// null and leaves the flag alone.
        /// </summary>
        object set_IsLocked(object value)
        {
            if (value is bool)
            {
                bool old = this._IsLocked;
                if (this._IsLocked != (bool)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = (bool)value;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// The collection is created once, by the field initializer, and is the instance passed to
        /// AddChildUndo. Because there is no setter, the instance is never swapped out.
        /// </summary>
        DataLayerCollection<Point> _Points = new DataLayerCollection<Point>();
        /// <summary>
        /// Read-only: callers change points inside the returned collection. The undo unit pattern
        /// used by the other properties does not apply to this member.
        /// </summary>
        public DataLayerCollection<Point> Points
        {
            get
            {
                return _Points;
            }
        }

        /// <summary>
        /// Not OptionalField, so this field must be present in every stream.
        /// </summary>
        bool _IsBackground;
        public bool IsBackground
        {
            get { return _IsBackground; }
            set
            {
                if (_IsBackground != value)
                {
                    // The old flag is boxed into the unit, so the unit holds a snapshot of the
                    // previous value.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _IsBackground, -1, Properties.Resources.PolylineDataLayer_IsBackground);
                    unit.SetValue = delegate(object o)
                    {
                        return set_IsBackground(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, value);
                    _IsBackground = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// For example, with the flag false, replaying true sets it, raises the event and returns
        /// false. Replaying false returns false without an event.
        /// </summary>
        object set_IsBackground(object o)
        {
            if (o is bool)
            {
                bool old = this._IsBackground;
                if (this._IsBackground != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);
                    _IsBackground = (bool)o;
                    this.OnPropertyReplaced(e);
                }
                return old;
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
                    // Selection changes are recorded as undo units like every other property, with
                    // the same constructor arguments as the rest.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _IsSelected, -1, Properties.Resources.PolylineDataLayer_IsSelected);
                    unit.SetValue = delegate(object o)
                    {
                        return set_IsSelected(o);
                    };
                    // Only this setter marks its unit with Accessary = true. Every other setter in
                    // the class leaves the unit as constructed.
                    unit.Accessary = true;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// A null or non-bool argument fails the is test and returns null, so a replay with the
        /// wrong type changes nothing.
        /// </summary>
        object set_IsSelected(object value)
        {
            if (value is bool)
            {
                // bValue is the previous selection state, returned to the undo system even when no
                // change occurs.
                bool bValue = this._IsSelected;
                if (this._IsSelected != (bool)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = (bool)value;
                    this.OnPropertyReplaced(e);
                }
                return bValue;
            }
            return null;
        }

        /// <summary>
        /// Not OptionalField, like the other colour fields, so it must be present in every stream.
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
                    // The current colour goes into the unit as a boxed value before the field is
                    // overwritten.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _FontColor, -1, Properties.Resources.PolylineDataLayer_FontColor);
                    unit.SetValue = delegate(object o)
                    {
                        return set_FontColor(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                    _FontColor = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Requires a boxed Color. Any other argument, null included, returns null without touching
        /// the field.
        /// </summary>
        object set_FontColor(object value)
        {
            if (value is Color)
            {
                // The previous colour is returned in both branches, so an unchanged replay still
                // yields a value.
                Color bValue = this._FontColor;
                if (this._FontColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                    _FontColor = (Color)value;
                    this.OnPropertyReplaced(e);
                }
                return bValue;
            }
            return null;
        }

        /// <summary>
        /// A flag without OptionalField, so it must appear in every stream.
        /// </summary>
        bool _AutoAdjectFontSize;
        public bool AutoAdjectFontSize
        {
            get { return _AutoAdjectFontSize; }
            set
            {
                if (_AutoAdjectFontSize != value)
                {
                    // The unit's description comes from a resource entry with a different prefix
                    // from the other PolylineDataLayer entries. It only labels the unit and does
                    // not affect which value is stored.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _AutoAdjectFontSize, -1, Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize);
                    unit.SetValue = delegate(object o)
                    {
                        return set_AutoAdjectFontSize(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, value);
                    _AutoAdjectFontSize = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Same contract as the other bool helpers: a boxed bool is applied, and the old flag is
        /// returned whether or not it changed.
        /// </summary>
        object set_AutoAdjectFontSize(object o)
        {
            if (o is bool)
            {
                bool old = this._AutoAdjectFontSize;
                if (this._AutoAdjectFontSize != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, o);
                    _AutoAdjectFontSize = (bool)o;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// The field holds a reference, so after the assignment a caller and this object refer to
        /// the same Font instance.
        /// </summary>
        Font _Font;
        public Font Font
        {
            get { return _Font; }
            set
            {
                // Font is a reference type and is compared by the == operator, by face, size and
                // style. The field keeps the given instance.
                if (_Font != value)
                {
                    // The unit keeps a reference to the old Font, which undo puts back as the
                    // current font.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _Font, -1, Properties.Resources.PolylineDataLayer_Font);
                    unit.SetValue = delegate(object o)
                    {
                        return set_Font(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);
                    _Font = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo or redo entry for Font. A null argument is accepted, so undo can bring the font
        /// back to null; any other non-Font argument returns null.
        /// </summary>
        object set_Font(object value)
        {
            // The null test lets (Font)value run on a null argument, because casting null to a
            // reference type is allowed. Other types never reach the cast.
            if (value == null || value is Font)
            {
                // The previous font, possibly null, is returned in both branches. Replaying null
                // onto a null font returns null with no event.
                Font bValue = this._Font;
                if (this._Font != (Font)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);
                    _Font = (Font)value;
                    this.OnPropertyReplaced(e);
                }
                return bValue;
            }
            return null;
        }

        /// <summary>
        /// Not OptionalField, so every stream must contain it.
        /// </summary>
        Color _StrokeColor;
        public Color StrokeColor
        {
            get { return _StrokeColor; }
            set
            {
                if (_StrokeColor != value)
                {
                    // The previous stroke colour is boxed into the unit before assignment, so undo
                    // can restore it.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _StrokeColor, -1, Properties.Resources.PolylineDataLayer_SetStrokeColor);
                    unit.SetValue = delegate(object o)
                    {
                        return set_StrokeColor(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
                    _StrokeColor = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Same contract as set_FontColor, applied to the stroke colour field.
        /// </summary>
        object set_StrokeColor(object value)
        {
            if (value is Color)
            {
                Color bValue = this._StrokeColor;
                if (this._StrokeColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("StrokeColor", _StrokeColor, value);
                    _StrokeColor = (Color)value;
                    this.OnPropertyReplaced(e);
                }
                return bValue;
            }
            return null;
        }

        /// <summary>
        /// The field starts null. The Text setter and set_Text both accept null.
        /// </summary>
        string _Text;
        public string Text
        {
            get { return _Text; }
            set
            {
                if (_Text != value)
                {
                    // The unit's description comes from a resource entry outside the
                    // PolylineDataLayer names. Only the label of the unit is affected.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _Text, -1, Properties.Resources.ActiveVisual_Control);
                    unit.SetValue = delegate(object o)
                    {
                        return set_Text(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", _Text, value);
                    _Text = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo or redo entry for Text. A null argument clears the text. A non-string argument, or
        /// one equal to the current text, returns null and changes nothing.
        /// </summary>
        object set_Text(object o)
        {
            // as maps a non-string argument to null, and the condition then rejects it unless o
            // itself was null.
            string str = o as String;
            if (str != null || o == null)
            {
                // Unlike set_SQLCode, a replay equal to the current text returns null. With the
                // text "A", replaying "B" returns "A", and replaying "A" returns null.
                if (this._Text != str)
                {
                    string old = this._Text;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", _Text, str);
                    _Text = str;
                    this.OnPropertyReplaced(e);
                    return old;
                }
            }
            return null;
        }

        /// <summary>
        /// Not OptionalField, so every stream must contain it.
        /// </summary>
        double _LineWidth;
        public double LineWidth
        {
            get { return _LineWidth; }
            set
            {
                // No range check: zero, negative, NaN or infinite widths are stored and recorded
                // as given.
                if (_LineWidth != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _LineWidth, -1, Properties.Resources.PolylineDataLayer_SetLineWidth);
                    unit.SetValue = delegate(object o)
                    {
                        return set_LineWidth(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineWidth", _LineWidth, value);
                    _LineWidth = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Accepts only a boxed double. A width boxed as float or int returns null and is ignored.
        /// </summary>
        object set_LineWidth(object o)
        {
            if (o is double)
            {
                double value = (double)o;
                // A value equal to the current width returns null, following the set_Angle pattern
                // rather than set_IsLocked.
                if (this._LineWidth != value)
                {
                    double old = this._LineWidth;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineWidth", _LineWidth, value);
                    _LineWidth = value;
                    this.OnPropertyReplaced(e);
                    return old;
                }
            }
            return null;
        }

        /// <summary>
        /// An integer code with no range check here. Any int is stored and recorded.
        /// </summary>
        int _LineType;
        public int LineType
        {
            get { return _LineType; }
            set
            {
                // An unchanged value raises nothing and records nothing, so setting the same code
                // twice adds a single undo unit.
                if (_LineType != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _LineType, -1, Properties.Resources.PolylineDataLayer_SetLineType);
                    unit.SetValue = delegate(object o)
                    {
                        return set_LineType(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineType", _LineType, value);
                    _LineType = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Only a boxed int passes the test. Boxed long, short or enum values return null and leave
        /// the field unchanged.
        /// </summary>
        object set_LineType(object o)
        {
            if (o is int)
            {
                int value = (int)o;
                // For example, with _LineType at 0, replaying 2 sets 2 and returns 0, and
                // replaying 0 returns null.
                if (this._LineType != value)
                {
                    int old = this._LineType;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("LineType", _LineType, value);
                    _LineType = value;
                    this.OnPropertyReplaced(e);
                    return old;
                }
            }
            return null;
        }

        /// <summary>
        /// Not OptionalField, so this field must be present in every stream.
        /// </summary>
        string _DataSourceName;
        public string DataSourceName
        {
            get { return _DataSourceName; }
            set
            {
                if (_DataSourceName != value)
                {
                    // The old name, possibly null, is stored in the unit for undo.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _DataSourceName, -1, Properties.Resources.ElementDataLayer_SetDataSourceName);
                    unit.SetValue = delegate(object o)
                    {
                        return set_DataSourceName(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);
                    _DataSourceName = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        object set_DataSourceName(object o)
        {
            // There is no type test here. Any non-string argument becomes null through as, so a
            // replay with, say, a boxed int sets the name to null if it was not already null.
            string str = o as String;
            // A replay equal to the current name returns null, and so does a replay of null onto a
            // null name.
            if (this._DataSourceName != str)
            {
                string old = this._DataSourceName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, str);
                _DataSourceName = str;
                this.OnPropertyReplaced(e);
                return old;
            }
            return null;
        }

        /// <summary>
        /// Not OptionalField, so this field must be present in every stream.
        /// </summary>
        string _BindingName;
        public string BindingName
        {
            get { return _BindingName; }
            set
            {
                if (_BindingName != value)
                {
                    // The previous binding name goes into the unit before the field changes.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _BindingName, -1, Properties.Resources.ElementDataLayer_SetBindingName);
                    unit.SetValue = delegate(object o)
                    {
                        return set_BindingName(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);
                    _BindingName = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        object set_BindingName(object o)
        {
            // Same handling as set_DataSourceName: the as conversion means any non-string argument
            // is applied as null.
            string str = o as String;
            if (this._BindingName != str)
            {
                string old = this._BindingName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, str);
                _BindingName = str;
                this.OnPropertyReplaced(e);
                return old;
            }
            return null;
        }

        /// <summary>
        /// A flag without OptionalField, so it must appear in every stream.
        /// </summary>
        bool _FillDataValid;
        public bool FillDataValid
        {
            get { return _FillDataValid; }
            set
            {
                if (_FillDataValid != value)
                {
                    // The previous flag is boxed into the unit for undo.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _FillDataValid, -1, Properties.Resources.ElementDataLayer_FillDataValid);
                    unit.SetValue = delegate(object o)
                    {
                        return set_FillDataValid(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, value);
                    _FillDataValid = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Returns the old flag whether or not it changed. A non-bool argument returns null.
        /// </summary>
        object set_FillDataValid(object o)
        {
            if (o is bool)
            {
                bool old = this._FillDataValid;
                if (this._FillDataValid != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);
                    _FillDataValid = (bool)o;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// Streams written before version 2 leave _DataFormat null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _DataFormat;
        public string DataFormat
        {
            get { return _DataFormat; }
            set
            {
                // Any string, including empty or null, is accepted without validation.
                if (_DataFormat != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _DataFormat, -1, Properties.Resources.DataElementDataLayer_DataFormat);
                    unit.SetValue = delegate(object o)
                    {
                        return set_DataFormat(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, value);
                    _DataFormat = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo or redo entry for DataFormat.
        /// </summary>
        object set_DataFormat(object o)
        {
            // The null test lets (string)o run on a null argument. A non-string, non-null argument
            // returns null before any cast.
            if (o == null || o is string)
            {
                // The previous format, possibly null, is returned in both branches.
                string old = this._DataFormat;
                if (this._DataFormat != (string)o)
                {
                    // o is passed to the args as object, while the field receives the cast string.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, o);
                    _DataFormat = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// Streams written before version 2 leave this field null.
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
                    // The previous source type is stored in the unit before assignment.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _DataSourceType, -1, Properties.Resources.DataElementDataLayer_DataSourceType);
                    unit.SetValue = delegate(object o)
                    {
                        return set_DataSourceType(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, value);
                    _DataSourceType = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo or redo entry for DataSourceType.
        /// </summary>
        object set_DataSourceType(object o)
        {
            // Same null-or-string rule as set_DataFormat. Other types return null without a
            // change.
            if (o == null || o is string)
            {
                string old = this._DataSourceType;
                if (this._DataSourceType != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
                    _DataSourceType = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// Streams written before version 2 leave this field null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _ConnectionString;
        public string ConnectionString
        {
            get { return _ConnectionString; }
            set
            {
                // The text is stored and compared as given. This setter does not parse or check
                // it.
                if (_ConnectionString != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _ConnectionString, -1, Properties.Resources.DataElementDataLayer_ConnectionString);
                    unit.SetValue = delegate(object o)
                    {
                        return set_ConnectionString(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, value);
                    _ConnectionString = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo or redo entry for ConnectionString.
        /// </summary>
        object set_ConnectionString(object o)
        {
            // Accepts null or a string. The previous value is returned even when nothing changes.
            if (o == null || o is string)
            {
                string old = this._ConnectionString;
                if (this._ConnectionString != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
                    _ConnectionString = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// Streams written before version 2 leave this field null.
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
                    // The previous table name is captured in the unit for undo.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _TableName, -1, Properties.Resources.DataSource_TableName);
                    unit.SetValue = delegate(object o)
                    {
                        return set_TableName(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, value);
                    _TableName = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo or redo entry for TableName.
        /// </summary>
        object set_TableName(object o)
        {
            // Null clears the table name. A non-string argument returns null and changes nothing.
            if (o == null || o is string)
            {
                string old = this._TableName;
                if (this._TableName != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, o);
                    _TableName = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// Streams written before version 2 load with a precision of 0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        double _Precision;
        public double Precision
        {
            get { return _Precision; }
            set
            {
                // No range check: negative, zero or NaN precision is accepted. NaN assigned over
                // NaN records a new unit, because NaN != NaN.
                if (_Precision != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _Precision, -1, Properties.Resources.Element_Precision);
                    unit.SetValue = delegate(object o)
                    {
                        return set_Precision(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, value);
                    _Precision = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Unlike set_Angle, this helper returns the old value even when the replayed value is
        /// equal to it.
        /// </summary>
        object set_Precision(object o)
        {
            if (o is double)
            {
                // For example, with _Precision at 0.5, replaying 0.5 returns 0.5 and raises
                // nothing, and replaying 1.0 returns 0.5 after the change.
                double old = this._Precision;
                if (this._Precision != (double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, o);
                    _Precision = (double)o;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// Streams written before version 2 load with 0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        double _PrecisionOfAngle;
        public double PrecisionOfAngle
        {
            get { return _PrecisionOfAngle; }
            set
            {
                // Plain double comparison, with the same NaN behaviour as Precision.
                if (_PrecisionOfAngle != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _PrecisionOfAngle, -1, Properties.Resources.Element_PrecisionOfAngle);
                    unit.SetValue = delegate(object o)
                    {
                        return set_PrecisionOfAngle(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);
                    _PrecisionOfAngle = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// A boxed double is required. Other types return null, and the stored value is left as it
        /// was.
        /// </summary>
        object set_PrecisionOfAngle(object o)
        {
            if (o is double)
            {
                double old = this._PrecisionOfAngle;
                if (this._PrecisionOfAngle != (double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
                    _PrecisionOfAngle = (double)o;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// Streams written before version 2 load with IsClosed false.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        bool _IsClosed;
        public bool IsClosed
        {
            get { return _IsClosed; }
            set
            {
                // Only a real change records a unit, so toggling twice adds two units and setting
                // the same flag again adds none.
                if (_IsClosed != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _IsClosed, -1, Properties.Resources.PolylineDataLayer_IsClosed);
                    unit.SetValue = delegate(object o)
                    {
                        return set_IsClosed(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsClosed", _IsClosed, value);
                    _IsClosed = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Returns the old flag in both branches. A non-bool argument returns null.
        /// </summary>
        object set_IsClosed(object o)
        {
            if (o is bool)
            {
                bool old = this._IsClosed;
                if (this._IsClosed != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsClosed", _IsClosed, o);
                    _IsClosed = (bool)o;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// Not OptionalField, so every stream must contain it.
        /// </summary>
        Color _FillColor;
        public Color FillColor
        {
            get { return _FillColor; }
            set
            {
                if (_FillColor != value)
                {
                    // The previous fill colour is boxed into the unit before assignment.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _FillColor, -1, Properties.Resources.PolylineDataLayer_SetFillColor);
                    unit.SetValue = delegate(object o)
                    {
                        return set_FillColor(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
                    _FillColor = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Same contract as set_StrokeColor, applied to the fill colour field.
        /// </summary>
        object set_FillColor(object value)
        {
            if (value is Color)
            {
                Color bValue = this._FillColor;
                if (this._FillColor != (Color)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
                    _FillColor = (Color)value;
                    this.OnPropertyReplaced(e);
                }
                return bValue;
            }
            return null;
        }

        /// <summary>
        /// A free-form string with no validation: the setter stores any text, or null.
        /// </summary>
        string _FillMode;
        public string FillMode
        {
            get { return _FillMode; }
            set
            {
                if (_FillMode != value)
                {
                    // The previous mode string is captured in the unit for undo.
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _FillMode, -1, Properties.Resources.PolylineDataLayer_SetFillMode);
                    unit.SetValue = delegate(object o)
                    {
                        return set_FillMode(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillMode", _FillMode, value);
                    _FillMode = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Undo or redo entry for FillMode; non-string input returns null.
        /// </summary>
        object set_FillMode(object value)
        {
            // The null test lets (string)value run on null. Other non-string types return null
            // before any cast.
            if (value == null || value is String)
            {
                // The previous mode is returned even when unchanged.
                string old = this._FillMode;
                if (this._FillMode != (string)value)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillMode", _FillMode, value);
                    _FillMode = (string)value;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }

        /// <summary>
        /// Added in version 3; older streams load with a radius of 0.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        double _FilletRadius;
        public double FilletRadius
        {
            get { return _FilletRadius; }
            set
            {
                // No range check: a negative or NaN radius is stored and recorded as given.
                if (_FilletRadius != value)
                {
                    UnitUndo unit = new UnitUndo(UndoKind.NormalUndo, UndoKind.NormalUndo, _FilletRadius, -1, Properties.Resources.Element_FilletRadius);
                    unit.SetValue = delegate(object o)
                    {
                        return set_FilletRadius(o);
                    };
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FilletRadius", _FilletRadius, value);
                    _FilletRadius = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }
        /// <summary>
        /// Accepts only a boxed double. Other types return null.
        /// </summary>
        object set_FilletRadius(object o)
        {
            if (o is double)
            {
                // Reads through the FilletRadius getter, which returns _FilletRadius unchanged, so
                // this matches reading the field directly.
                double old = this.FilletRadius;
                if (this.FilletRadius != (double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FilletRadius", _FilletRadius, o);
                    _FilletRadius = (double)o;
                    this.OnPropertyReplaced(e);
                }
                return old;
            }
            return null;
        }
    }
}
