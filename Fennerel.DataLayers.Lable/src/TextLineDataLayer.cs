/*
 * Stores the editable state of a text layer: the text with its font, colours, alignment and
 * direction flags, an anchor point with two side vectors, a collection of frame lines, and a group
 * of data-related strings and numbers that the class only stores. Every public setter follows one
 * path. When the new value differs, it builds a UnitUndo that holds the old value and a private
 * set_ callback, captures the change event args, writes the field, raises OnPropertyReplaced and
 * then passes the unit to OnBringUnitUndo. Each set_ callback takes a boxed value, checks its
 * type, writes the field and raises only OnPropertyReplaced, returning the value it replaced or
 * null, so it never records a further undo step. The class is serializable; fields added later are
 * marked optional so older streams still load, and the frame collection is passed to AddChildUndo
 * both in the constructor and after deserialization.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Runtime.Serialization;
using Fennerel.Undo;
using Fennerel.DataLayers;

namespace Fennerel.DataLayers.Lable
{
    /// <summary>
    /// 单行文本数据层
    /// </summary>
    [Obfuscation(Exclude = true)]
    [Serializable]
    public sealed class TextLineDataLayer : DataLayer
    {
        #region 字段

        /// <summary>
        /// The backing fields below are written only by their matching property setter and its set_
        /// callback. Each callback compares against and replaces exactly one field, so undoing one
        /// property never touches another.
        /// </summary>
        private Alignment _TextAlignment;

        /// <summary>
        /// OptionalField lets the binary formatter load a stream saved before this field existed
        /// without throwing. The field is then left at its default, so a layer from such a stream
        /// comes back with IsLocked false.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private bool _IsLocked;

        /// <summary>
        /// The initializer runs only when the constructor is used. During deserialization the value
        /// stored in the stream is restored instead, because the field is serialized like the
        /// others.
        /// </summary>
        private bool _IsSelected = false;

        private bool _DirectionVertical;

        private bool _IsBackground;

        private bool _FrameIsBackground;
 
        private Color _FontColor;

        /// <summary>
        /// Size is a struct of two ints, so its default is 0 by 0, and the setter compares it by
        /// Width and Height rather than by reference.
        /// </summary>
        private Size _OriginSize;

        private bool _AutoAdjectFontSize;

        /// <summary>
        /// Font is a reference type, so null is a possible value. The public setter accepts null,
        /// but the set_Font callback rejects it.
        /// </summary>
        private Font _Font;

        private Color _FillColor;

        /// <summary>
        /// This can be null. In every comparison here, null and the empty string count as different
        /// values.
        /// </summary>
        private string _Text;

        private Point _AnchorPoint;

        private Vector _Side0;

        private Vector _Side1;

        /// <summary>
        /// New objects get this collection from the initializer. A deserialized object gets the
        /// instance stored in the stream, because initializers do not run then. Either way the
        /// instance is passed to AddChildUndo afterwards.
        /// </summary>
        private DataLayerCollection<Line> _SideFrames = new DataLayerCollection<Line>(4);

        private string _DataSourceName;

        private string _BindingName;

        private bool _FillDataValid;

        /// <summary>
        /// The version 2 fields run from here to _PrecisionOfAngle. _ScalingFactor and
        /// _Presentation are version 3, and _SQLCode is version 4. When loaded from an older
        /// stream, a missing string comes back null, a missing double comes back 0 and a missing
        /// Size comes back 0 by 0.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _DataFormat;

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

        /// <summary>
        /// A layer loaded from a stream older than version 3 has this as 0 by 0 until it is set.
        /// </summary>
        [OptionalField(VersionAdded = 3)]
        private Size _ScalingFactor;

        [OptionalField(VersionAdded = 3)]
        private string _Presentation;

        [OptionalField(VersionAdded = 4)]
        private string _SQLCode;

        private double _WordSpacing;

        #endregion

        #region 公共属性

        public Alignment TextAlignment
        {
            get
            {
                return _TextAlignment;
            }
            set
            {
                // Only a real change does anything. Assigning the current value raises no event
                // and records no undo step.
                if (_TextAlignment != value)
                {
                    // The unit is given the old value, not the new one, so it carries what the
                    // property had before this assignment.
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _TextAlignment,
                        -1,
                        Properties.Resources.TextDataLayer_TextAlignment);
                    // This gives the unit a way back into this object. set_TextAlignment writes a
                    // boxed value without going through this setter, so applying it creates no
                    // second undo unit.
                    unit.SetValue = set_TextAlignment;
                    // The event args are built before the field is written so that they capture
                    // the old value. If this line came after the assignment, the args would report
                    // the new value as both old and new.
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);

                    // The field is written before the event, so PropertyReplaced handlers that
                    // read the property see the new value. The undo unit is passed on only after
                    // those handlers have run.
                    _TextAlignment = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// For any Alignment argument, this returns the value held before the call, whether or not
        /// it changed. For example, calling it with the current value returns that same value and
        /// raises nothing. A value of another type, including null, returns null and leaves the
        /// field alone.
        /// </summary>
        private object set_TextAlignment(object value)
        {
            if (value is Alignment)
            {
                Alignment result = _TextAlignment;
                if (_TextAlignment != (Alignment)value)
                {
                    PropertyReplaceEventArgs eventArgs = new PropertyReplaceEventArgs("TextAlignment", _TextAlignment, value);
                    _TextAlignment = (Alignment)value;
                    this.OnPropertyReplaced(eventArgs);
                }
                return result;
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
                // Changing the flag from true to false builds one undo unit holding true.
                // Assigning false a second time is a no-op.
                if (_IsLocked != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _IsLocked,
                        -1,
                        Properties.Resources.TextDataLayer_IsLocked);
                    unit.SetValue = set_IsLocked;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);

                    _IsLocked = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Any boxed bool returns the old flag. If the flag is true and true is passed in, it
        /// returns true and raises no event. Any other type yields null.
        /// </summary>
        private object set_IsLocked(object value)
        {
            if (value is bool)
            {
                bool result = _IsLocked;
                if (_IsLocked != (bool)value)
                {
                    PropertyReplaceEventArgs eventArgs = new PropertyReplaceEventArgs("IsLocked", _IsLocked, value);
                    _IsLocked = (bool)value;
                    this.OnPropertyReplaced(eventArgs);
                }
                return result;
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
                // Selection changes go through the same event and undo path as content changes.
                if (_IsSelected != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _IsSelected,
                        -1,
                        Properties.Resources.TextDataLayer_IsSelected);
                    unit.SetValue = set_IsSelected;
                    // IsSelected is the only property in this class whose undo unit is marked
                    // Accessary. Every other setter leaves that member at UnitUndo's default.
                    unit.Accessary = true;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);

                    _IsSelected = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// The callback writes only the flag. Accessary is a setting on the unit, not on the value,
        /// so restoring through here does not involve it.
        /// </summary>
        private object set_IsSelected(object value)
        {
            if (value is bool)
            {
                bool result = _IsSelected;
                if (_IsSelected != (bool)value)
                {
                    PropertyReplaceEventArgs eventArgs = new PropertyReplaceEventArgs("IsSelected", _IsSelected, value);
                    _IsSelected = (bool)value;
                    this.OnPropertyReplaced(eventArgs);
                }
                return result;
            }
            return null;
        }

        public bool DirectionVertical
        {
            get
            {
                return _DirectionVertical;
            }
            set
            {
                // The direction is one flag, so undoing it always restores the other orientation
                // value that was held before.
                if (_DirectionVertical != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _DirectionVertical,
                        -1,
                        Properties.Resources.TextDataLayer_DirectionVertical);
                    unit.SetValue = set_DirectionVertical;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs(
                        "DirectionVertical",
                        _DirectionVertical,
                        value);

                    _DirectionVertical = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// The parameter and local names differ from the callbacks above, but the contract is the
        /// same: a bool goes in, the previous bool comes out, and any other type gives null.
        /// </summary>
        private object set_DirectionVertical(object o)
        {
            if (o is bool)
            {
                bool p = _DirectionVertical;
                if (_DirectionVertical != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DirectionVertical", _DirectionVertical, o);
                    _DirectionVertical = (bool)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
            }
            return null;
        }

        public bool IsBackground
        {
            get
            {
                return _IsBackground;
            }
            set
            {
                // Changing IsBackground records its own unit and leaves FrameIsBackground as it
                // is.
                if (_IsBackground != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _IsBackground,
                        -1,
                        Properties.Resources.TextDataLayer_IsBackground);
                    unit.SetValue = set_IsBackground;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs(
                        "IsBackground",
                        _IsBackground,
                        value);

                    _IsBackground = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Example: with the flag false, calling this with a boxed true sets the flag, raises
        /// PropertyReplaced with old false and new true, and returns false.
        /// </summary>
        private object set_IsBackground(object o)
        {
            if (o is bool)
            {
                bool p = _IsBackground;
                if (_IsBackground != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("IsBackground", _IsBackground, o);
                    _IsBackground = (bool)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
            }
            return null;
        }

        public bool FrameIsBackground
        {
            get
            {
                return _FrameIsBackground;
            }
            set
            {
                // FrameIsBackground is independent of IsBackground. Changing one neither reads nor
                // writes the other.
                if (_FrameIsBackground != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _FrameIsBackground,
                        -1,
                        Properties.Resources.TextDataLayer_FrameIsBackground);
                    unit.SetValue = set_FrameIsBackground;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs(
                        "FrameIsBackground",
                        _FrameIsBackground,
                        value);

                    _FrameIsBackground = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Same bool contract as set_IsBackground, applied to the frame flag.
        /// </summary>
        private object set_FrameIsBackground(object o)
        {
            if (o is bool)
            {
                bool p = _FrameIsBackground;
                if (_FrameIsBackground != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FrameIsBackground", _FrameIsBackground, o);
                    _FrameIsBackground = (bool)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
            }
            return null;
        }

        /// <summary>
        /// This is get-only, and the field is assigned only by its initializer or by
        /// deserialization. The instance passed to AddChildUndo is therefore the one callers get.
        /// Edits to the lines go through the collection itself, not through the setters of this
        /// class.
        /// </summary>
        public DataLayerCollection<Line> SideFrames
        {
            get
            {
                return _SideFrames;
            }
        }

        public Color FontColor
        {
            get
            {
                return _FontColor;
            }
            set
            {
                // Color equality compares the four ARGB channels.
                if (_FontColor != value)
                {
                    // The old Color is boxed into the unit. Color is a struct, so boxing copies
                    // it, and later writes to _FontColor cannot change the stored copy.
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _FontColor,
                        -1,
                        Properties.Resources.TextDataLayer_FontColor);
                    unit.SetValue = set_FontColor;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FontColor", _FontColor, value);

                    _FontColor = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Example: while holding one colour and given another, it stores the new one, raises the
        /// event with the first colour as old and returns the first colour. Given the current
        /// colour again, it returns that colour and raises no event.
        /// </summary>
        private object set_FontColor(object value)
        {
            if (value is Color)
            {
                Color result = _FontColor;
                if (_FontColor != (Color)value)
                {
                    PropertyReplaceEventArgs eventArgs = new PropertyReplaceEventArgs("FontColor", _FontColor, value);
                    _FontColor = (Color)value;
                    this.OnPropertyReplaced(eventArgs);
                }
                return result;
            }
            return null;
        }

        public Size OriginSize
        {
            get
            {
                return _OriginSize;
            }
            set
            {
                // Size compares Width and Height. Replacing 100 by 20 with 100 by 20 does nothing,
                // while 100 by 21 records one undo step.
                if (_OriginSize != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _OriginSize,
                        -1,
                        Properties.Resources.TextDataLayer_OriginSize);
                    unit.SetValue = set_OriginSize;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);

                    _OriginSize = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// For any Size argument this returns the previous Size boxed. A Point or any other type
        /// returns null, even though a Point also holds two ints.
        /// </summary>
        private object set_OriginSize(object value)
        {
            if (value is Size)
            {
                Size result = _OriginSize;
                if (_OriginSize != (Size)value)
                {
                    PropertyReplaceEventArgs eventArgs = new PropertyReplaceEventArgs("OriginSize", _OriginSize, value);
                    _OriginSize = (Size)value;
                    this.OnPropertyReplaced(eventArgs);
                }
                return result;
            }
            return null;
        }

        public bool AutoAdjectFontSize
        {
            get
            {
                return _AutoAdjectFontSize;
            }
            set
            {
                // Within this class the flag is only stored and returned; no member here reads it
                // to change Font.
                if (_AutoAdjectFontSize != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _AutoAdjectFontSize,
                        -1,
                        Properties.Resources.BarcodeDataLayer_AutoAdjectFontSize);
                    unit.SetValue = set_AutoAdjectFontSize;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs(
                        "AutoAdjectFontSize",
                        _AutoAdjectFontSize,
                        value);

                    _AutoAdjectFontSize = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// The contract matches the other flag callbacks: the old value for a bool, null for
        /// anything else.
        /// </summary>
        private object set_AutoAdjectFontSize(object o)
        {
            if (o is bool)
            {
                bool p = _AutoAdjectFontSize;
                if (_AutoAdjectFontSize != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AutoAdjectFontSize", _AutoAdjectFontSize, o);
                    _AutoAdjectFontSize = (bool)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
            }
            return null;
        }

        public Font Font
        {
            get
            {
                return _Font;
            }
            set
            {
                // Font's == and != operators compare values, so assigning a new Font that is
                // equal to the current one in every way raises no event and records no undo step.
                if (_Font != value)
                {
                    // The unit holds a reference to the replaced Font object. This class does not
                    // dispose that object, so it can still be handed back through set_Font.
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _Font,
                        -1,
                        Properties.Resources.TextDataLayer_Font);
                    unit.SetValue = set_Font;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Font", _Font, value);

                    _Font = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// A null argument fails the is test, so this callback cannot clear the font: it returns
        /// null and leaves _Font unchanged. The public setter, by contrast, accepts null.
        /// </summary>
        private object set_Font(object value)
        {
            if (value is Font)
            {
                Font result = _Font;
                // This is a value comparison, as in the setter. A distinct but equal Font
                // instance is not swapped in.
                if (_Font != (Font)value)
                {
                    PropertyReplaceEventArgs eventArgs = new PropertyReplaceEventArgs("Font", _Font, value);
                    _Font = (Font)value;
                    this.OnPropertyReplaced(eventArgs);
                }
                return result;
            }
            return null;
        }

        public Color FillColor
        {
            get
            {
                return _FillColor;
            }
            set
            {
                // FillColor and FontColor are stored and undone separately, each with its own unit
                // and resource text.
                if (_FillColor != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _FillColor,
                        -1,
                        Properties.Resources.TextDataLayer_SetFillColor);
                    unit.SetValue = set_FillColor;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillColor", _FillColor, value);

                    _FillColor = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// This returns the previous fill colour for any Color, even when the colour is unchanged.
        /// </summary>
        private object set_FillColor(object value)
        {
            if (value is Color)
            {
                Color result = _FillColor;
                if (_FillColor != (Color)value)
                {
                    PropertyReplaceEventArgs eventArgs = new PropertyReplaceEventArgs("FillColor", _FillColor, value);
                    _FillColor = (Color)value;
                    this.OnPropertyReplaced(eventArgs);
                }
                return result;
            }
            return null;
        }

        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                // String != compares characters ordinally. Null, the empty string and a string
                // differing only in case are each distinct values here, and each such change
                // records a step.
                if (_Text != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _Text,
                        -1,
                        Properties.Resources.TextDataLayer_SetText);
                    unit.SetValue = set_Text;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", _Text, value);

                    _Text = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Unlike most callbacks here, this one returns null both when the argument is neither a
        /// string nor null and when it equals the current text. A return value is produced only
        /// when the text actually changes.
        /// </summary>
        private object set_Text(object o)
        {
            // The as operator yields null for both a null argument and a non-string one. The o ==
            // null test tells the two apart, so only a real null can clear the text, and an
            // argument of another type is ignored.
            string s = o as string;
            if (s != null || o == null)
                if (_Text != s)
                {
                    // The old text is read before the write because it serves as both the return
                    // value and the old value in the event.
                    string r = _Text;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Text", _Text, s);
                    _Text = s;
                    this.OnPropertyReplaced(e);
                    return r;
                }
            return null;
        }
        #endregion

        #region 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        public TextLineDataLayer()
        {
            // Name comes from the resources, while ID is the fixed string TextLine for every
            // instance.
            this.Name = Fennerel.DataLayers.Lable.Properties.Resources.TextDataLayer;
            this.ID = "TextLine";
            // This passes the frame collection to AddChildUndo. Binary deserialization does not
            // run constructors, so OnDeserialized repeats the call.
            this.AddChildUndo(this.SideFrames);
        }

        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            // The formatter calls this after every field, including _SideFrames, has been
            // restored. Without it, a loaded layer's frame collection would never be passed to
            // AddChildUndo.
            this.AddChildUndo(this.SideFrames);
        }

        public Point AnchorPoint
        {
            get
            {
                return _AnchorPoint;
            }
            set
            {
                // Point equality compares X and Y, so moving the anchor back to its exact current
                // coordinates records nothing.
                if (_AnchorPoint != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _AnchorPoint,
                        -1,
                        Properties.Resources.TextDataLayer_SetAnchor);
                    unit.SetValue = set_AnchorPoint;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, value);

                    _AnchorPoint = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Unlike the bool and Size callbacks, this returns the old point only on a real change. A
        /// Point equal to the current one returns null, as does any other type. Example: with the
        /// anchor at (10, 5), calling this with (12, 5) raises the event and returns (10, 5).
        /// </summary>
        private object set_AnchorPoint(object o)
        {
            if (o is Point)
            {
                // The argument is unboxed once here and reused for the comparison, the event and
                // the write.
                Point point = (Point)o;
                if (_AnchorPoint != point)
                {
                    Point result = _AnchorPoint;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("AnchorPoint", _AnchorPoint, point);
                    _AnchorPoint = point;
                    this.OnPropertyReplaced(e);
                    return result;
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
                // Whether two Vectors count as equal is decided by Vector's != operator, which
                // controls when a step is recorded.
                if (_Side0 != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _Side0,
                        -1,
                        Properties.Resources.TextDataLayer_SetSide0);
                    unit.SetValue = set_Side0;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", _Side0, value);

                    _Side0 = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// This returns the replaced Vector only on a change, and null when the value is equal or
        /// of another type.
        /// </summary>
        private object set_Side0(object o)
        {
            if (o is Vector)
            {
                Vector v = (Vector)o;
                if (_Side0 != v)
                {
                    Vector r = _Side0;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side0", _Side0, v);
                    _Side0 = v;
                    this.OnPropertyReplaced(e);
                    return r;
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
                // Side1 is handled like Side0 but on its own field, so undoing one side leaves the
                // other untouched.
                if (_Side1 != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _Side1,
                        -1,
                        Properties.Resources.TextDataLayer_SetSide1);
                    unit.SetValue = set_Side1;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", _Side1, value);

                    _Side1 = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Same contract as set_Side0: the previous Side1 is returned only when the value changes.
        /// </summary>
        private object set_Side1(object o)
        {
            if (o is Vector)
            {
                Vector v = (Vector)o;
                if (_Side1 != v)
                {
                    Vector r = _Side1;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Side1", _Side1, v);
                    _Side1 = v;
                    this.OnPropertyReplaced(e);
                    return r;
                }
            }
            return null;
        }

        public string DataSourceName
        {
            get
            {
                return _DataSourceName;
            }
            set
            {
                // Null and the empty string are different names here, so switching between them
                // records a step.
                if (_DataSourceName != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _DataSourceName,
                        -1,
                        Properties.Resources.ElementDataLayer_SetDataSourceName);
                    unit.SetValue = set_DataSourceName;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, value);

                    _DataSourceName = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// There is no type check here: as turns any non-string into null. A boxed number passed in
        /// therefore clears a non-null name and returns the old one. An equal string, or null when
        /// the name is already null, returns null.
        /// </summary>
        private object set_DataSourceName(object o)
        {
            string s = o as string;
            if (_DataSourceName != s)
            {
                string r = _DataSourceName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceName", _DataSourceName, s);
                _DataSourceName = s;
                this.OnPropertyReplaced(e);
                return r;
            }
            return null;
        }

        public string BindingName
        {
            get
            {
                return _BindingName;
            }
            set
            {
                // The binding name is stored and undone separately from DataSourceName.
                if (_BindingName != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _BindingName,
                        -1,
                        Properties.Resources.ElementDataLayer_SetBindingName);
                    unit.SetValue = set_BindingName;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, value);

                    _BindingName = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// As in set_DataSourceName, a non-string argument is treated as null rather than rejected,
        /// and the old value is returned only on a change.
        /// </summary>
        private object set_BindingName(object o)
        {
            string s = o as string;
            if (_BindingName != s)
            {
                string r = _BindingName;
                PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("BindingName", _BindingName, s);
                _BindingName = s;
                this.OnPropertyReplaced(e);
                return r;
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
                // Changing the flag records one unit whose description text comes from the
                // ElementDataLayer resource group.
                if (_FillDataValid != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _FillDataValid,
                        -1,
                        Properties.Resources.ElementDataLayer_FillDataValid);
                    unit.SetValue = set_FillDataValid;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs(
                        "FillDataValid",
                        _FillDataValid,
                        value);

                    _FillDataValid = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// This returns the old flag for any bool, matching the other bool callbacks rather than
        /// the two string callbacks just above.
        /// </summary>
        private object set_FillDataValid(object o)
        {
            if (o is bool)
            {
                bool p = _FillDataValid;
                if (_FillDataValid != (bool)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("FillDataValid", _FillDataValid, o);
                    _FillDataValid = (bool)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
            }
            return null;
        }

        public string DataFormat
        {
            get
            {
                return _DataFormat;
            }
            set
            {
                // Ordinal string comparison decides whether a format change is recorded.
                if (_DataFormat != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _DataFormat,
                        -1,
                        Properties.Resources.DataElementDataLayer_DataFormat);
                    unit.SetValue = set_DataFormat;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs(
                        "DataFormat",
                        _DataFormat,
                        value);

                    _DataFormat = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// For any string it returns the
        /// previous value, even when that string is unchanged.
        /// </summary>
        private object set_DataFormat(object o)
        {
            // The null test comes first, so the casts below are reached only for null or a string;
            // casting null to string is allowed and yields null.
            if (o == null || o is string)
            {
                string p = _DataFormat;
                if (_DataFormat != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataFormat", _DataFormat, o);
                    _DataFormat = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
            }
            return null;
        }

        public string DataSourceType
        {
            get
            {
                return _DataSourceType;
            }
            set
            {
                // This follows the same record-only-on-change rule as DataFormat.
                if (_DataSourceType != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _DataSourceType,
                        -1,
                        Properties.Resources.DataElementDataLayer_DataSourceType);
                    unit.SetValue = set_DataSourceType;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs(
                        "DataSourceType",
                        _DataSourceType,
                        value);

                    _DataSourceType = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Any string returns the previous value.
        /// </summary>
        private object set_DataSourceType(object o)
        {
            if (o == null || o is string)
            {
                string p = _DataSourceType;
                if (_DataSourceType != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("DataSourceType", _DataSourceType, o);
                    _DataSourceType = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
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
                // The value is stored as given, and the same value goes into the undo unit and the
                // event args.
                if (_ConnectionString != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _ConnectionString,
                        -1,
                        Properties.Resources.DataElementDataLayer_ConnectionString);
                    unit.SetValue = set_ConnectionString;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs(
                        "ConnectionString",
                        _ConnectionString,
                        value);

                    _ConnectionString = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Example: while holding null and called with null, this returns null and raises no event,
        /// which a caller cannot tell apart from a rejected type. Called with a new string, it also
        /// returns null, because null was the old value.
        /// </summary>
        private object set_ConnectionString(object o)
        {
            if (o == null || o is string)
            {
                string p = _ConnectionString;
                if (_ConnectionString != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ConnectionString", _ConnectionString, o);
                    _ConnectionString = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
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
                // Same rule as the other string properties: a case-only difference in the table
                // name counts as a change.
                if (_TableName != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _TableName,
                        -1,
                        Properties.Resources.DataSource_TableName);
                    unit.SetValue = set_TableName;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, value);

                    _TableName = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// This accepts null or a string and returns the previous table name in both cases.
        /// </summary>
        private object set_TableName(object o)
        {
            if (o == null || o is string)
            {
                string p = _TableName;
                if (_TableName != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("TableName", _TableName, o);
                    _TableName = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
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
                // For doubles, != is true when both values are NaN. Assigning NaN while the value
                // is already NaN therefore records a new undo step each time.
                if (_Precision != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _Precision,
                        -1,
                        Properties.Resources.Element_Precision);
                    unit.SetValue = set_Precision;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, value);

                    _Precision = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Only a boxed double passes. A boxed int or float fails the is test and returns null, so
        /// a value of 1 must arrive as 1.0.
        /// </summary>
        private object set_Precision(object o)
        {
            if (o is double)
            {
                double p = _Precision;
                if (_Precision != (double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Precision", _Precision, o);
                    _Precision = (double)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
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
                // The comparison is exact. For example, 0.1 + 0.2 is not equal to 0.3 as a double,
                // so assigning one where the other is stored counts as a change.
                if (_PrecisionOfAngle != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _PrecisionOfAngle,
                        -1,
                        Properties.Resources.Element_PrecisionOfAngle);
                    unit.SetValue = set_PrecisionOfAngle;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, value);

                    _PrecisionOfAngle = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// This returns the previous angle precision for any double, including one equal to the
        /// current value.
        /// </summary>
        private object set_PrecisionOfAngle(object o)
        {
            if (o is double)
            {
                double p = _PrecisionOfAngle;
                if (_PrecisionOfAngle != (double)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("PrecisionOfAngle", _PrecisionOfAngle, o);
                    _PrecisionOfAngle = (double)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
            }
            return null;
        }

        public Size ScalingFactor
        {
            get
            {
                return _ScalingFactor;
            }
            set
            {
                // Size holds whole numbers, so both parts of the factor are integers; comparing 2
                // by 2 with 2 by 2 records nothing.
                if (_ScalingFactor != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _ScalingFactor,
                        -1,
                        Properties.Resources.Element_ScalingFactor);
                    unit.SetValue = set_ScalingFactor;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ScalingFactor", _ScalingFactor, value);

                    _ScalingFactor = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// For any Size this returns the previous factor. On a layer loaded from a stream older
        /// than version 3, the first call returns 0 by 0.
        /// </summary>
        private object set_ScalingFactor(object o)
        {
            if (o is Size)
            {
                Size p = _ScalingFactor;
                if (_ScalingFactor != (Size)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("ScalingFactor", _ScalingFactor, o);
                    _ScalingFactor = (Size)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
            }
            return null;
        }

        public string Presentation
        {
            get
            {
                return _Presentation;
            }
            set
            {
                // Presentation is stored and undone like the other version 3 string, independent
                // of ScalingFactor.
                if (_Presentation != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _Presentation,
                        -1,
                        Properties.Resources.Element_Presentation);
                    unit.SetValue = set_Presentation;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs(
                        "Presentation",
                        _Presentation,
                        value);

                    _Presentation = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// Presentation follows the string-callback rule used here: a string returns the
        /// old value, and another type returns null with no change.
        /// </summary>
        private object set_Presentation(object o)
        {
            if (o == null || o is string)
            {
                string p = _Presentation;
                if (_Presentation != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("Presentation", _Presentation, o);
                    _Presentation = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
            }
            return null;
        }

        public string SQLCode
        {
            get
            {
                return _SQLCode;
            }
            set
            {
                // The SQL text is only stored here. Changing it records one undo step with the old
                // text.
                if (_SQLCode != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _SQLCode,
                        -1,
                        Properties.Resources.Element_SQLCode);
                    unit.SetValue = set_SQLCode;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, value);

                    _SQLCode = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// SQLCode follows the same rule: a string returns the old value, and
        /// another type returns null with no change.
        /// </summary>
        private object set_SQLCode(object o)
        {
            if (o == null || o is string)
            {
                string p = _SQLCode;
                if (_SQLCode != (string)o)
                {
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("SQLCode", _SQLCode, o);
                    _SQLCode = (string)o;
                    this.OnPropertyReplaced(e);
                }
                return p;
            }
            return null;
        }

        public double WordSpacing
        {
            get
            {
                return _WordSpacing;
            }
            set
            {
                // This uses the same exact double comparison as Precision, so the NaN behaviour
                // described there applies here too.
                if (_WordSpacing != value)
                {
                    UnitUndo unit = new UnitUndo(
                        UndoKind.Set,
                        UndoKind.Set,
                        _WordSpacing,
                        -1,
                        Properties.Resources.DataLayer_SetWordSpacing);
                    unit.SetValue = set_WordSpacing;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("WordSpacing", _WordSpacing, value);

                    _WordSpacing = value;
                    this.OnPropertyReplaced(e);
                    this.OnBringUnitUndo(new UnitUndoEventArgs(unit));
                }
            }
        }

        /// <summary>
        /// This follows the AnchorPoint style: it returns the old spacing only on a real change,
        /// and null when the value is equal or is not a boxed double. Example: with spacing 1.5, a
        /// call with 2.0 raises the event and returns 1.5.
        /// </summary>
        private object set_WordSpacing(object o)
        {
            if (o is double)
            {
                double v = (double)o;
                if (_WordSpacing != v)
                {
                    double r = _WordSpacing;
                    PropertyReplaceEventArgs e = new PropertyReplaceEventArgs("WordSpacing", _WordSpacing, v);
                    _WordSpacing = v;
                    this.OnPropertyReplaced(e);
                    return r;
                }
            }
            return null;
        }

        #endregion
    }
}
